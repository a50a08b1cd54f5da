/*
 * Opens MainForm as Program.Main does and finds its controls by name, for the tests that drive the
 * program through its window.
 */
using System;
using System.Windows.Forms;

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

        public static T Find<T>(this Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
