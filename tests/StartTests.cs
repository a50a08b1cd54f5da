/*
 * The main window opens with its settings panel laid out and its options wired.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MangaZip.Tests
{
    /// <summary>
    /// Opens the main window once and checks that the settings panel shows every control with a
    /// size, inside the panel and clear of its siblings. It then checks the language and thread
    /// defaults, and that choosing category and encryption options enables or disables the matching
    /// text boxes.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithEveryControlInPlace()
        {
            using (var form = FormHelper.Open())
            {
                var panel = form.Find<Panel>("pnlConfig");
                Assert.True(panel.Visible);
                CheckChildren(panel, panel);

                Assert.Matches(new Regex("^[a-z]{2}$"), form.Find<TextBox>("txtLang").Text);
                // The thread count can go as high as the number of processors.
                Assert.Equal(Environment.ProcessorCount, (int)form.Find<NumericUpDown>("numThread").Maximum);

                var category = form.Find<TextBox>("txtCate");
                var password = form.Find<TextBox>("txtPswd");
                // Both boxes start disabled. The category box is enabled only under rdoCateDefine,
                // and the password box is enabled under rdoEncTop but not under rdoEncNone.
                Assert.False(category.Enabled);
                Assert.False(password.Enabled);
                form.Find<RadioButton>("rdoCateParent").Checked = true;
                Assert.False(category.Enabled);
                form.Find<RadioButton>("rdoCateDefine").Checked = true;
                Assert.True(category.Enabled);
                form.Find<RadioButton>("rdoEncTop").Checked = true;
                Assert.True(password.Enabled);
                form.Find<RadioButton>("rdoEncNone").Checked = true;
                Assert.False(password.Enabled);
            }
        }

        // Each control has a size, lies inside the settings panel and overlaps none of its siblings;
        // labels, options and buttons say what they are.
        static void CheckChildren(Panel panel, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                Assert.True(c.Width > 0 && c.Height > 0, c.Name);
                // c.Bounds is in its parent's coordinates, so it goes through screen coordinates
                // into the panel's client area. Nested controls are then checked against the panel
                // itself.
                var inPanel = panel.RectangleToClient(parent.RectangleToScreen(c.Bounds));
                Assert.True(panel.ClientRectangle.Contains(inPanel), c.Name + " " + inPanel);
                if (c is Label || c is ButtonBase || c is GroupBox)
                {
                    Assert.False(string.IsNullOrEmpty(c.Text), c.Name);
                }
                // Only siblings are compared for overlap. Controls inside a Panel or GroupBox are
                // checked on the recursive call.
                foreach (Control other in parent.Controls)
                {
                    Assert.True(other == c || !other.Bounds.IntersectsWith(c.Bounds), c.Name + " / " + other.Name);
                }
                if (c is Panel || c is GroupBox)
                {
                    CheckChildren(panel, c);
                }
            }
        }
    }
}
