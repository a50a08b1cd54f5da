/*
 * Opens MainForm as Program.Main does and finds its controls by name, for the tests that drive the
 * program through its window.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MangaZip.Tests
{
    static class FormHelper
    {
        static bool styled;

        public static MainForm Open()
        {
            if (!styled)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                styled = true;
            }
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Clicks Convert and pumps the window until the task view's button reads Back.
        public static void Convert(MainForm form)
        {
            form.Find<Button>("btnConvert").PerformClick();
            var button = form.Find<Button>("btnCancel");
            var until = DateTime.Now.AddSeconds(60);
            while (button.Text != "Back")
            {
                Assert.True(DateTime.Now < until, "the conversion did not end");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(this Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
