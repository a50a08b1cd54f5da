/*
 * Opens MainForm as Program.Main does and finds its controls by name, for the tests that drive the
 * program through its window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
            WaitForBack(form);
        }

        public static void WaitForBack(MainForm form)
        {
            var button = form.Find<Button>("btnCancel");
            PumpUntil(() => button.Text == "Back");
        }

        // Pumps the window until done holds, for a minute at the most.
        public static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Runs open, which shows a modal box or dialog over the main window, and answers that box
        // by clicking its button with the given text. Returns the box's caption and the strings
        // it holds, its message among them; none when no box opened.
        public static List<string> Answer(MainForm main, string button, Action open)
        {
            var seen = new List<string>();
            var ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != main && f.Visible);
                if (box == null)
                {
                    Assert.True(++ticks < 400, "no box to answer");
                    return;
                }
                timer.Stop();
                seen.Add(box.Text);
                for (var t = box.GetType(); t != typeof(Form); t = t.BaseType)
                {
                    seen.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                }
                box.Find<Button>(b => b.Text == button).PerformClick();
            };
            timer.Start();
            open();
            timer.Dispose();
            return seen;
        }

        public static T Find<T>(this Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                var found = c as T;
                if (found != null && match(found))
                {
                    return found;
                }
                found = c.Find(match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static T Find<T>(this Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
