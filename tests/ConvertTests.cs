/*
 * A folder tree converts to ZIP, encrypted ZIP and ePub through the main window,
 * and an existing archive is left alone when skipping is chosen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace MangaZip.Tests
{
    /// <summary>
    /// Builds a temporary folder tree, converts it through MainForm with options chosen by control
    /// name, and then reads the output back with ZipArchive, the external unzip tool or XDocument
    /// to check names, order, bytes and compression. The constructor writes folders a and b with
    /// three distinct pages each, plus a folder holding only a text file. Dispose deletes the whole
    /// tree. Each test calls OpenWith to pick its options and then FormHelper.Convert, which
    /// returns only once the task view's button reads Back, so every output is complete before it
    /// is read.
    /// </summary>
    public class ConvertTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the Guid gives every test its own tree.
        /// Format "N" is 32 hex digits with no hyphens.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "mangazip-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The constructor never creates to, so the conversion must make it, except where a test
        /// creates it itself.
        /// </summary>
        readonly string from, to;

        // from/a and from/b hold three pages each, under names that sort as p1, p10, p2;
        // from/empty holds no image.
        public ConvertTests()
        {
            from = Path.Combine(root, "from");
            to = Path.Combine(root, "to");
            foreach (var dir in new[] { "a", "b" })
            {
                Directory.CreateDirectory(Path.Combine(from, dir));
                // Ordinal order is p1.gif, p10.jpg, p2.png, because '.' sorts before '0' and '1'
                // before '2'. The archives are expected in that order, not in the order written
                // here.
                foreach (var name in new[] { "p2.png", "p10.jpg", "p1.gif" })
                {
                    // The seed joins folder and file name, so no two pages share content and a
                    // misplaced entry fails the byte comparison.
                    File.WriteAllBytes(Path.Combine(from, dir, name), Page(dir + name));
                }
            }
            // This folder has no image, so no archive is expected for it: the list of outputs
            // holds only a.zip, b.zip and from.zip.
            Directory.CreateDirectory(Path.Combine(from, "empty"));
            File.WriteAllText(Path.Combine(from, "empty", "notes.txt"), "no pages here");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Repeats seed plus " page data " 200 times. For example, "ap2.png" gives 7 + 11 = 18
        /// characters, times 200, for 3600 bytes. The repetition lets deflate shrink it, which the
        /// compressed-length check relies on.
        /// </summary>
        static byte[] Page(string seed)
        {
            return Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat(seed + " page data ", 200)));
        }

        byte[] Source(string dir, string name)
        {
            return File.ReadAllBytes(Path.Combine(from, dir, name));
        }

        /// <summary>
        /// Fills both path boxes, then checks each named control. Any control that is not a
        /// RadioButton is cast to CheckBox, so naming a control of another type throws. Checking a
        /// radio button clears the others in its group.
        /// </summary>
        MainForm OpenWith(params string[] options)
        {
            var form = FormHelper.Open();
            form.Find<TextBox>("txtFrom").Text = from;
            form.Find<TextBox>("txtTo").Text = to;
            foreach (var name in options)
            {
                var option = form.Find<Control>(name);
                if (option is RadioButton)
                {
                    ((RadioButton)option).Checked = true;
                }
                else
                {
                    ((CheckBox)option).Checked = true;
                }
            }
            return form;
        }

        /// <summary>
        /// Copies the whole entry stream into memory so its bytes can be compared with the source
        /// file.
        /// </summary>
        static byte[] Read(ZipArchiveEntry entry)
        {
            using (var s = entry.Open())
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Fact]
        public void ZipHasOneArchivePerImageFolderSortedRenumberedAndDeflated()
        {
            // A page right in the source folder goes into an archive named after that folder.
            File.WriteAllBytes(Path.Combine(from, "cover.png"), Page("cover"));
            // rdoCompAll turns compression on for every entry, and chkFileNum renumbers the pages
            // from 1 in sorted order while keeping each extension.
            using (var form = OpenWith("rdoCompAll", "chkFileNum"))
            {
                FormHelper.Convert(form);

                foreach (var dir in new[] { "a", "b" })
                {
                    using (var zip = new ZipArchive(File.OpenRead(Path.Combine(to, dir + ".zip"))))
                    {
                        // p1.gif, p10.jpg and p2.png become 1.gif, 2.jpg and 3.png. This shows the
                        // ordinal sort rather than a numeric one.
                        Assert.Equal(new[] { "1.gif", "2.jpg", "3.png" }, zip.Entries.Select(e => e.FullName));
                        Assert.Equal(Source(dir, "p1.gif"), Read(zip.Entries[0]));
                        Assert.Equal(Source(dir, "p10.jpg"), Read(zip.Entries[1]));
                        Assert.Equal(Source(dir, "p2.png"), Read(zip.Entries[2]));
                        // Each compressed length below the full length shows the entry was
                        // deflated and not stored.
                        Assert.All(zip.Entries, e => Assert.True(e.CompressedLength < e.Length));
                    }
                }
                // from.zip holds the cover page placed directly in the source folder. The names
                // are sorted because Directory.GetFiles gives no set order.
                Assert.Equal(new[] { "a.zip", "b.zip", "from.zip" }, Directory.GetFiles(to).Select(Path.GetFileName).OrderBy(n => n));

                var lines = form.Find<ListBox>("lstTask").Items.Cast<TaskData>().Select(t => t.message).ToList();
                Assert.Contains("a.zip Finished", lines);
                Assert.Contains("b.zip Finished", lines);
            }
        }

        /// <summary>
        /// Runs unzip with -p, which writes the entry to standard output, and -P, which supplies
        /// the password. It returns the exit code. Standard output is read to the end before
        /// WaitForExit. The entry name is not quoted, so it must have no spaces.
        /// </summary>
        static int Unzip(string password, string zip, string entry, out byte[] data)
        {
            var info = new ProcessStartInfo("unzip", string.Format("-p -P {0} \"{1}\" {2}", password, zip, entry))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var p = Process.Start(info))
            using (var m = new MemoryStream())
            {
                p.StandardOutput.BaseStream.CopyTo(m);
                p.WaitForExit();
                data = m.ToArray();
                return p.ExitCode;
            }
        }

        [Fact]
        public void EncryptedZipLocksTheFirstPageOnly()
        {
            // rdoEncTop encrypts only the first page. The archive is read only after the form is
            // disposed.
            using (var form = OpenWith("rdoEncTop"))
            {
                form.Find<TextBox>("txtPswd").Text = "secret";
                FormHelper.Convert(form);
            }

            var zip = Path.Combine(to, "a.zip");
            var pages = new[] { "p1.gif", "p10.jpg", "p2.png" };
            byte[] data;
            // With the right password every page extracts to exactly its source bytes.
            foreach (var page in pages)
            {
                Assert.Equal(0, Unzip("secret", zip, page, out data));
                Assert.Equal(Source("a", page), data);
            }
            // A wrong password fails on p1.gif, the first page in sorted order, but p10.jpg still
            // extracts intact. So only the first entry is encrypted.
            Assert.NotEqual(0, Unzip("wrong", zip, pages[0], out data));
            Assert.Equal(0, Unzip("wrong", zip, pages[1], out data));
            Assert.Equal(Source("a", pages[1]), data);
        }

        [Fact]
        public void EpubHoldsContainerPackageIndexAndPages()
        {
            // Names with '&' in them: the folder (the title), the category and a page.
            Directory.Move(Path.Combine(from, "b"), Path.Combine(from, "b & c"));
            File.Move(Path.Combine(from, "b & c", "p1.gif"), Path.Combine(from, "b & c", "p&1.gif"));
            using (var form = OpenWith("rdoTypeEPub", "rdoCateDefine", "rdoCompAll"))
            {
                form.Find<TextBox>("txtCate").Text = "Comics & more";
                form.Find<TextBox>("txtLang").Text = "en";
                FormHelper.Convert(form);
            }

            using (var epub = new ZipArchive(File.OpenRead(Path.Combine(to, "a.epub"))))
            {
                // mimetype must be the first entry, stored uncompressed (equal lengths), and must
                // hold exactly application/epub+zip.
                var mimetype = epub.Entries[0];
                Assert.Equal("mimetype", mimetype.FullName);
                Assert.Equal(mimetype.Length, mimetype.CompressedLength);
                Assert.Equal("application/epub+zip", Encoding.ASCII.GetString(Read(mimetype)));

                Func<string, XDocument> xml = name => XDocument.Parse(Encoding.UTF8.GetString(Read(epub.GetEntry(name))));
                // container.xml points readers to the package file through the rootfile's
                // full-path attribute.
                var rootfile = xml("META-INF/container.xml").Descendants().Single(e => e.Name.LocalName == "rootfile");
                Assert.Equal("contents/metadata.opf", (string)rootfile.Attribute("full-path"));

                XNamespace dc = "http://purl.org/dc/elements/1.1/", opf = "http://www.idpf.org/2007/opf";
                var package = xml("contents/metadata.opf");
                Assert.Equal("a", package.Descendants(dc + "title").Single().Value);
                Assert.Equal("Comics & more", package.Descendants(dc + "type").Single().Value);
                Assert.Equal("en", package.Descendants(dc + "language").Single().Value);
                // The manifest lists index.ncx and style.css, then each page's image followed by
                // its HTML, in sorted page order. The images keep their original names because
                // chkFileNum is off.
                var hrefs = package.Descendants(opf + "item").Select(e => (string)e.Attribute("href")).ToList();
                Assert.Equal(new[] { "index.ncx", "style.css", "p1.gif", "page1.html", "p10.jpg", "page2.html", "p2.png", "page3.html" }, hrefs);
                // The spine reads the pages through the ids of their HTML items, page1 to page3.
                Assert.Equal(new[] { "page1", "page2", "page3" }, package.Descendants(opf + "itemref").Select(e => (string)e.Attribute("idref")));

                // The package's dc:identifier must equal the dtb:uid meta in index.ncx.
                var uid = package.Descendants(dc + "identifier").Single().Value;
                var meta = xml("contents/index.ncx").Descendants().Where(e => e.Name.LocalName == "meta");
                Assert.Equal(uid, meta.Single(e => (string)e.Attribute("name") == "dtb:uid").Attribute("content").Value);

                var images = new[] { "p1.gif", "p10.jpg", "p2.png" };
                for (var i = 0; i < images.Length; i++)
                {
                    // pageN.html shows the Nth image in sorted order, and the image entry holds
                    // the source bytes unchanged.
                    var img = xml("contents/page" + (i + 1) + ".html").Descendants().Single(e => e.Name.LocalName == "img");
                    Assert.Equal(images[i], (string)img.Attribute("src"));
                    Assert.Equal(Source("a", images[i]), Read(epub.GetEntry("contents/" + images[i])));
                }
                Assert.NotNull(epub.GetEntry("contents/style.css"));
            }

            // The archive name comes from the folder "b & c". The title, docTitle and img src must
            // read back with a plain '&'.
            using (var epub = new ZipArchive(File.OpenRead(Path.Combine(to, "b & c.epub"))))
            {
                Func<string, XDocument> xml = name => XDocument.Parse(Encoding.UTF8.GetString(Read(epub.GetEntry(name))));
                Assert.Equal("b & c", xml("contents/metadata.opf").Descendants().Single(e => e.Name.LocalName == "title").Value);
                Assert.Equal("b & c", xml("contents/index.ncx").Descendants().Single(e => e.Name.LocalName == "docTitle").Value);
                Assert.Equal("p&1.gif", (string)xml("contents/page1.html").Descendants().Single(e => e.Name.LocalName == "img").Attribute("src"));
            }
        }

        [Fact]
        public void ParentFolderNameLeadsTheFileName()
        {
            // chkAddPName puts the parent folder's name, here "from", directly before the folder
            // name with no separator, giving froma.zip.
            using (var form = OpenWith("chkAddPName"))
            {
                FormHelper.Convert(form);
            }
            Assert.Equal(new[] { "froma.zip", "fromb.zip" }, Directory.GetFiles(to).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void DestinationThatCannotBeMadeEndsWithAnErrorLine()
        {
            // A regular file sits where a folder is needed, so the destination's parent cannot be
            // created.
            var file = Path.Combine(root, "file");
            File.WriteAllText(file, "not a folder");
            using (var form = OpenWith())
            {
                form.Find<TextBox>("txtTo").Text = Path.Combine(file, "to");
                FormHelper.Convert(form);
                // Single also requires that no per-folder line was added after the error. The one
                // line must name the blocking file.
                Assert.Contains(file, form.Find<ListBox>("lstTask").Items.Cast<TaskData>().Single().message);
            }
        }

        [Fact]
        public void SkipLeavesAnExistingArchiveUntouched()
        {
            // a.zip exists before the conversion. With rdoExtSkip it keeps its "old" text, while
            // b.zip, which did not exist, is still written.
            Directory.CreateDirectory(to);
            File.WriteAllText(Path.Combine(to, "a.zip"), "old");
            using (var form = OpenWith("rdoExtSkip"))
            {
                FormHelper.Convert(form);
            }
            Assert.Equal("old", File.ReadAllText(Path.Combine(to, "a.zip")));
            Assert.True(File.Exists(Path.Combine(to, "b.zip")));
        }
    }
}
