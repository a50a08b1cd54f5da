/*
 * Browsing, dropping a folder, the input checks, cancel and back,
 * closing during a conversion, and the donate picture, each through the main window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MangaZip.Tests
{
    /// <summary>
    /// Drives one MainForm, created fresh for each test, through its dialogs, drag-and-drop, input
    /// checks, progress display, cancel, close and donate picture. Every path lives under a
    /// temporary root that Dispose removes along with the form. Modal boxes are answered through
    /// FormHelper.Answer. Protected Control event methods are invoked by reflection through Raise.
    /// LongTree supplies folders of random 1 MiB pages, so a conversion runs long enough to be
    /// observed or interrupted in flight.
    /// </summary>
    public class DialogTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "mangazip-" + Guid.NewGuid().ToString("N"));
        readonly MainForm form;
        readonly TextBox from, to;

        public DialogTests()
        {
            Directory.CreateDirectory(root);
            form = FormHelper.Open();
            from = form.Find<TextBox>("txtFrom");
            to = form.Find<TextBox>("txtTo");
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(root, true);
        }

        string Folder(string name)
        {
            // Returns the full path. CreateDirectory also accepts a folder that already exists.
            return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
        }

        // A tree of folders with pages that do not deflate well, so that converting it takes a while.
        string LongTree(int folders, int pages)
        {
            // The fixed seed makes the tree the same on every run, and random bytes barely
            // deflate. Each page is 1 << 20 = 1,048,576 bytes, and one buffer is refilled for each
            // page. The default of 40 folders times 3 pages writes 120 MiB. The two-digit names
            // vol00 to vol39 sort in numeric order.
            var random = new Random(7);
            var page = new byte[1 << 20];
            for (var i = 0; i < folders; i++)
            {
                var dir = Folder(Path.Combine("long", "vol" + i.ToString("00")));
                for (var p = 0; p < pages; p++)
                {
                    random.NextBytes(page);
                    File.WriteAllBytes(Path.Combine(dir, p + ".jpg"), page);
                }
            }
            return Path.Combine(root, "long");
        }

        int Archives()
        {
            // Gives 0 until the conversion has created out, so it can be polled from the start.
            return Directory.Exists(Path.Combine(root, "out")) ? Directory.GetFiles(Path.Combine(root, "out")).Length : 0;
        }

        // Each archive's name and length.
        string Written()
        {
            // The files are sorted so that two snapshots compare as strings. Any growth in length
            // or any new file changes the result.
            return string.Join(" ", Directory.GetFiles(Path.Combine(root, "out")).OrderBy(f => f).Select(f => f + "=" + new FileInfo(f).Length));
        }

        void StartLongConversion(int folders = 40, int pages = 3)
        {
            from.Text = LongTree(folders, pages);
            to.Text = Path.Combine(root, "out");
            form.Find<RadioButton>("rdoCompAll").Checked = true;
            form.Find<Button>("btnConvert").PerformClick();
            // Returns only once a second archive exists, so the conversion is under way when the
            // caller goes on.
            FormHelper.PumpUntil(() => Archives() > 1);
        }

        static void Raise(Control control, string handler, EventArgs e)
        {
            // Looks up a protected Control method such as OnDragDrop by name and invokes it, so
            // the control's handlers run as they would for a real event.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        [Fact]
        public void BrowseForSourceFillsBothBoxesAndForDestinationOnlyItsOwn()
        {
            var source = Folder("source");
            from.Text = source;
            to.Text = "";
            // OK on the source browser fills both boxes with the chosen folder followed by "/".
            Assert.Contains("Browse For Folder", FormHelper.Answer(form, "OK", form.Find<Button>("btnFrom").PerformClick));
            Assert.Equal(source + "/", from.Text);
            Assert.Equal(source + "/", to.Text);

            var dest = Folder("dest");
            to.Text = dest;
            FormHelper.Answer(form, "OK", form.Find<Button>("btnTo").PerformClick);
            Assert.Equal(source + "/", from.Text);
            Assert.Equal(dest + "/", to.Text);

            // Cancel leaves the destination box unchanged.
            FormHelper.Answer(form, "Cancel", form.Find<Button>("btnTo").PerformClick);
            Assert.Equal(dest + "/", to.Text);
        }

        [Fact]
        public void DroppingAFolderFillsTheBoxAndTheSourceAlsoTheDestination()
        {
            var folder = Folder("dropped");
            var file = Path.Combine(root, "page.jpg");
            File.WriteAllText(file, "not a folder");
            // Each drag carries a single path as FileDrop, allowing all effects, with the effect
            // starting at None.
            Func<string, DragEventArgs> drag = path => new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

            // A file, not a folder, keeps the effect at None, and dropping it leaves the box
            // empty.
            var enter = drag(file);
            Raise(from, "OnDragEnter", enter);
            Assert.Equal(DragDropEffects.None, enter.Effect);
            Raise(from, "OnDragDrop", drag(file));
            Assert.Equal("", from.Text);

            enter = drag(folder);
            Raise(to, "OnDragEnter", enter);
            Assert.Equal(DragDropEffects.Copy, enter.Effect);
            Raise(to, "OnDragDrop", drag(folder));
            Assert.Equal("", from.Text);
            Assert.Equal(folder, to.Text);

            // The destination is cleared first. Dropping a folder on the source then fills both
            // boxes.
            to.Text = "";
            Raise(from, "OnDragDrop", drag(folder));
            Assert.Equal(folder, from.Text);
            Assert.Equal(folder, to.Text);
        }

        [Fact]
        public void InputChecksWarnAndConvertNothing()
        {
            var convert = form.Find<Button>("btnConvert");
            var dest = Path.Combine(root, "out");

            // A source that does not exist, an empty destination, and whole-archive encryption
            // without a password each give a warning.
            from.Text = Path.Combine(root, "missing");
            to.Text = dest;
            Assert.Contains("Folder not specified. Please specify the path by text box.", FormHelper.Answer(form, "OK", convert.PerformClick));

            from.Text = Folder("source");
            to.Text = "";
            var seen = FormHelper.Answer(form, "OK", convert.PerformClick);
            Assert.Contains("Information", seen);
            Assert.Contains("Destination folder not specified.", seen);

            to.Text = dest;
            form.Find<RadioButton>("rdoEncAll").Checked = true;
            Assert.Contains("Input password", FormHelper.Answer(form, "OK", convert.PerformClick));

            // After the warnings the settings panel is still shown, and the destination was never
            // created.
            Assert.True(form.Find<Panel>("pnlConfig").Visible);
            Assert.False(Directory.Exists(dest));
        }

        [Fact]
        public void ProgressMovesInTheBarAndTheTaskList()
        {
            var bar = form.Find<ProgressBar>("pgb");
            StartLongConversion();
            // With 40 folders the bar's maximum is 41.
            Assert.Equal(41, bar.Maximum);
            FormHelper.PumpUntil(() => bar.Value == bar.Maximum);
            var tasks = form.Find<ListBox>("lstTask");
            FormHelper.PumpUntil(() => tasks.Items.Cast<TaskData>().Any(t => t.progress > 0));
            FormHelper.WaitForBack(form);
            // Once the view reads Back the bar returns to 0, and each of the 40 folders has its
            // Finished line.
            Assert.Equal(0, bar.Value);
            Assert.Equal(40, tasks.Items.Cast<TaskData>().Count(t => t.message.EndsWith(".zip Finished")));
        }

        [Fact]
        public void CancelStopsTheConversionAndBackReturnsToTheSettings()
        {
            // Two threads on 4 folders of 12 pages keep a conversion busy long enough to be
            // cancelled.
            form.Find<NumericUpDown>("numThread").Value = 2;
            StartLongConversion(4, 12);
            // Cancel while the conversion is at work rather than waiting on the window.
            var worker = (Thread)typeof(MainForm).GetField("thread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // ThreadState is a flag set, so the WaitSleepJoin bit is masked. Its absence means the
            // private worker thread is running and not blocked.
            FormHelper.PumpUntil(() => (worker.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0);
            form.Find<Button>("btnCancel").PerformClick();
            Assert.True(form.Find<Panel>("pnlConfig").Visible);
            Assert.False(form.Find<TaskControl>("ctrlTask").Visible);
            // A page that was being written at Cancel may still be finished; nothing after it, so the
            // archives begun stay short of their 12 pages.
            var settled = DateTime.Now.AddMilliseconds(500);
            // Half a second lets a page in flight finish, then the snapshot must stay the same for
            // one more second.
            FormHelper.PumpUntil(() => DateTime.Now > settled);
            var written = Written();
            settled = DateTime.Now.AddSeconds(1);
            FormHelper.PumpUntil(() => DateTime.Now > settled);
            Assert.Equal(written, Written());
            // 12 << 20 is the bytes of 12 stored 1 MiB pages, so every archive shorter than that
            // is missing pages.
            Assert.All(Directory.GetFiles(Path.Combine(root, "out")), f => Assert.True(new FileInfo(f).Length < 12 << 20));

            from.Text = Folder("empty");
            // Converting a folder with no image still reaches Back, and the same button then
            // returns to the settings.
            FormHelper.Convert(form);
            form.Find<Button>("btnCancel").PerformClick();
            Assert.True(form.Find<Panel>("pnlConfig").Visible);
            Assert.False(form.Find<TaskControl>("ctrlTask").Visible);
        }

        [Fact]
        public void ClosingDuringAConversionAsksAndCancelKeepsWindowAndWork()
        {
            StartLongConversion();
            // Closing shows a confirmation. Cancel keeps the window open and lets the conversion
            // finish all 40 archives.
            var seen = FormHelper.Answer(form, "Cancel", form.Close);
            Assert.Contains("Confirm", seen);
            Assert.Contains("Are you sure exit?", seen);
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);
            FormHelper.WaitForBack(form);
            Assert.Equal(40, Archives());
        }

        [Fact]
        public void DonatePictureOpensThePageWithTheUrlHandler()
        {
            var bin = Folder("bin");
            var log = Path.Combine(root, "opened");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" > " + log + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Raise(form.Find<PictureBox>("pctFanbox"), "OnClick", EventArgs.Empty);
                FormHelper.PumpUntil(() => File.Exists(log) && File.ReadAllText(log).Length > 0);
            }
            finally
            {
                // PATH is restored even when the wait times out.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Equal("https://support.example/creator", File.ReadAllText(log).Trim());
        }
    }
}
