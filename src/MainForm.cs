/*
 * Packs each folder of images under a chosen source folder into one ZIP or EPUB archive under a
 * destination folder, with one status line per folder in the task list. OnClickConvert checks the
 * inputs, copies every option into a ConvParam on the UI thread and starts a worker thread on
 * CreateThread. That thread first lists every folder recursively, then runs Parallel.ForEach over
 * them, and each pass sorts its images, works out the archive path and calls CreateZipFile or
 * CreateEpubFile. The worker threads report through SetProgressMax and SetProgressVal, which hop
 * onto the UI thread with Invoke and also drive the taskbar when it is available. Cancel aborts
 * the worker thread and cancels the token that every parallel pass checks.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MangaZip
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Signature that SetProgressMax and SetProgressVal use to re-invoke themselves on the
		/// progress bar's thread.
		/// </summary>
		delegate void PGBValHandler(int n);

		/// <summary>
		/// Window handle cached in OnLoad, so the worker threads can pass it to the taskbar and to
		/// TaskbarFlash without touching the form.
		/// </summary>
		IntPtr handle;
		/// <summary>
		/// Null when the taskbar object could not be created in OnLoad; every use checks for null
		/// first.
		/// </summary>
		ITaskbarList3 taskbar;

		ListBoxEx lstTask;
		ProgressBar pgb;

		Thread thread;
		/// <summary>
		/// Token source for the current run; its token goes into ConvParam, and OnCancelButtonClick
		/// cancels it.
		/// </summary>
		CancellationTokenSource cancel;

		public MainForm()
		{
			InitializeComponent();

			// Default EPUB language is the user's culture code, for example "en".
			txtLang.Text = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

			// The designer sets the minimum to 1, so the parallel degree stays between 1 and the
			// processor count.
			numThread.Maximum = Environment.ProcessorCount;

			lstTask = ctrlTask.lstTask;
			pgb = ctrlTask.pgb;
			ctrlTask.Visible = false;
			// The task view takes the settings panel's exact place, and the two swap visibility
			// between runs.
			ctrlTask.Bounds = pnlConfig.Bounds;
			ctrlTask.btnCancel.Click += OnCancelButtonClick;

			// Only the height changes, so the window ends 10 pixels below the settings panel.
			ClientSize = new Size(ClientSize.Width, pnlConfig.Bottom + 10);

			// Runs both handlers once to set the starting enabled state; with the designer's
			// defaults (no category, no encryption), the category and password boxes start
			// disabled.
			OnCateCheckChanged(null, null);
			OnEncCheckChanged(null, null);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			try
			{
				// Reading Handle here creates the window handle, which the taskbar calls need.
				handle = Handle;
				taskbar = new TaskbarListClass();
				taskbar.SetProgressState(Handle, TBPFLAG.TBPF_NORMAL);
			}
			catch (Exception)
			{
				// Any failure creating the taskbar object just turns taskbar progress off.
				taskbar = null;
			}
		}

		void OnCateCheckChanged(object sender, EventArgs e)
		{
			if (rdoCateNone.Checked)
			{
				txtCate.Enabled = false;
			}
			else
			{
				txtCate.Enabled = true;
			}
		}

		void OnEncCheckChanged(object sender, EventArgs e)
		{
			if (rdoEncNone.Checked)
			{
				txtPswd.Enabled = false;
			}
			else
			{
				txtPswd.Enabled = true;
			}
		}

		void OnFolderDragEnter(object sender, DragEventArgs e)
		{
			// Only the first dropped item is checked; if it is not an existing folder, Effect
			// stays unset and the drop is refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] dr = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (dr.Length > 0 && Directory.Exists(dr[0]))
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		void OnFolderDragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] dr = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (dr.Length > 0 && Directory.Exists(dr[0]))
				{
					(sender as TextBox).Text = dr[0];
					// A source folder dropped onto the source box also becomes the destination,
					// and the destination can then be changed separately.
					if (sender == txtFrom)
					{
						txtTo.Text = txtFrom.Text;
					}
				}
			}
		}

		void OnFolderClick(object sender, EventArgs e)
		{
			string path;
			if (sender == btnFrom)
			{
				path = txtFrom.Text;
			}
			else
			{
				path = txtTo.Text;
			}

			var dlg = new FolderBrowserDialog();
			// The dialog opens on the current box's folder only if that folder still exists.
			if (Directory.Exists(path))
			{
				dlg.SelectedPath = path;
			}

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			// Ensures exactly one trailing separator, so "D:\in" and "D:\in\\" both become
			// "D:\in\".
			var fp = dlg.SelectedPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

			// As with drag and drop, picking a source also sets the destination, while picking a
			// destination leaves the source alone.
			if (sender == btnFrom)
			{
				txtFrom.Text = fp;
			}
			txtTo.Text = fp;
		}

		enum CategoryType
		{
			None,
			Parent,
			Define,
		}

		enum FileType
		{
			Zip,
			ePub,
		}

		enum CompressType
		{
			None,
			Page,
			All
		}

		enum ZipEncryptoType
		{
			None,
			Top,
			All
		}

		enum EpubEncryptoType
		{
			None,
			Page,
			All
		}

		/// <summary>
		/// When neither the Parent nor the Define button is checked, this falls back to None.
		/// </summary>
		CategoryType SelectCategoryType
		{
			get
			{
				if (rdoCateParent.Checked)
				{
					return CategoryType.Parent;
				}
				else if (rdoCateDefine.Checked)
				{
					return CategoryType.Define;
				}
				else
				{
					return CategoryType.None;
				}
			}
		}

		FileType SelectFileType
		{
			get
			{
				if (rdoTypeEPub.Checked)
				{
					return FileType.ePub;
				}
				else
				{
					return FileType.Zip;
				}
			}
		}

		/// <summary>
		/// The Page option is reported only for rdoCompPage; in CreateZipFile it compresses
		/// nothing, and in CreateEpubFile it compresses only the text entries.
		/// </summary>
		CompressType CompressTarget
		{
			get
			{
				if (rdoCompPage.Checked)
				{
					return CompressType.Page;
				}
				else if (rdoCompAll.Checked)
				{
					return CompressType.All;
				}
				else
				{
					return CompressType.None;
				}
			}
		}

		ZipEncryptoType EncryptTarget
		{
			get
			{
				if (rdoEncTop.Checked)
				{
					return ZipEncryptoType.Top;
				}
				else if (rdoEncAll.Checked)
				{
					return ZipEncryptoType.All;
				}
				else
				{
					return ZipEncryptoType.None;
				}
			}
		}

		/// <summary>
		/// Called from the worker thread; Invoke blocks until the UI thread has applied the value.
		/// </summary>
		void SetProgressMax(int m)
		{
			if (pgb.InvokeRequired)
			{
				pgb.Invoke(new PGBValHandler(SetProgressMax), new object[] { m });
				return;
			}
			pgb.Maximum = m;
		}

		/// <summary>
		/// Also mirrors the bar onto the taskbar; 0 clears the taskbar progress, and any other
		/// value is sent as value out of the bar's Maximum.
		/// </summary>
		void SetProgressVal(int n)
		{
			if (pgb.InvokeRequired)
			{
				pgb.Invoke(new PGBValHandler(SetProgressVal), new object[] { n });
				return;
			}
			pgb.Value = n;
			if (taskbar != null)
			{
				if (n == 0)
				{
					taskbar.SetProgressState(handle, TBPFLAG.TBPF_NOPROGRESS);
				}
				else
				{
					taskbar.SetProgressValue(handle, (ulong)pgb.Value, (ulong)pgb.Maximum);
				}
			}
		}

		/// <summary>
		/// Appends dir and then, depth first, each folder beneath it, so the source folder is
		/// always result[0] and a parent comes before its children.
		/// </summary>
		static bool EnumDirs(string dir, List<string> result, TaskData td)
		{
			try
			{
				result.Add(dir);

				//dirs

				foreach (string d in Directory.GetDirectories(dir))
				{
					td.message = string.Format(Properties.Resources.str_SearchFiles, d);
					td.target.RefreshLine(td);

					EnumDirs(d, result, td);
				}
			}
			catch (ThreadAbortException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				// GetDirectories throws before any child is added, so removing this one entry
				// leaves out just the unreadable folder while the search goes on.
				result.Remove(dir);
				return true;
			}

			return true;
		}

		void SetProgressText(TaskData task, string text)
		{
			// -1 goes with text-only states here and on every finished, skipped or failed line;
			// the archive loops set 0 to 1000 instead.
			task.progress = -1;
			task.icon = Properties.Resources.img_prog;
			task.message = text;
			lstTask.RefreshLine(task);
		}

		void OnClickConvert(object sender, EventArgs e)
		{
			string orgpath = txtFrom.Text;
			string destpath = txtTo.Text;
			string pswd = null;
			string err = null;

			// The checks run in order, and only the first failure is shown.
			if (!Directory.Exists(orgpath))
			{
				err = string.Format(Properties.Resources.str_NoFolder, orgpath);
			}
			else if (string.IsNullOrEmpty(destpath))
			{
				err = Properties.Resources.str_DestFolder;
			}
			else if (SelectFileType == FileType.Zip && EncryptTarget != ZipEncryptoType.None)
			{
				// A password is required and passed on only for ZIP output with encryption;
				// otherwise ConvParam.password stays null.
				pswd = txtPswd.Text;
				if (string.IsNullOrEmpty(pswd))
				{
					err = Properties.Resources.str_InputPswd;
				}
			}
			if (err != null)
			{
				MessageBox.Show(err, Properties.Resources.str_Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Clears the lines left from the previous run.
			lstTask.Items.Clear();

			ctrlTask.SetCancelButtonText(Properties.Resources.str_Cancel);
			ctrlTask.Visible = true;
			pnlConfig.Visible = false;

			// Both paths get exactly one trailing separator, which the relative-path Substring in
			// CreateThread depends on.
			orgpath = orgpath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			destpath = destpath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

			thread = new Thread(CreateThread);
			cancel = new CancellationTokenSource();
			// Captures every control value on the UI thread, so the worker threads read only this
			// object and never the controls.
			var p = new ConvParam()
			{
				org = orgpath,
				dest = destpath,
				filetype = SelectFileType,
				ctype = SelectCategoryType,
				category = txtCate.Text,
				compress = CompressTarget,
				encrypt = EncryptTarget,
				password = pswd,
				overwrite = rdoExtWrite.Checked,
				lang = txtLang.Text,
				addparent = chkAddPName.Checked,
				defenc = chkUseDefEnc.Checked,
				arczip = chkZipArc.Checked,
				filenum = chkFileNum.Checked,
				threads = (int)numThread.Value,
				token = cancel.Token
			};
			thread.Start(p);
		}

		private class ConvParam
		{
			public string org;
			public string dest;
			public FileType filetype;
			public bool overwrite;
			public CompressType compress;
			public ZipEncryptoType encrypt;
			public string password;
			public CategoryType ctype;
			public string category;
			public string lang;
			public bool arczip;
			public bool defenc;
			public bool addparent;
			public bool filenum;
			public int threads;
			public CancellationToken token;
		}

		/// <summary>
		/// Pairs an image's source path with its name inside the archive; it also serves as its own
		/// comparer, and the comparer instance's fields are never read.
		/// </summary>
		private class FileData : IComparer<FileData>
		{
			public string fullpath;
			public string filename;

			public FileData() { }
			public FileData(string path) { Init(path, -1); }
			public FileData(string path, int num) { Init(path, num); }

			void Init(string path, int num)
			{
				fullpath = path;
				if (num == -1)
				{
					filename = Path.GetFileName(path);
				}
				else
				{
					// With a number, the name becomes five zero-padded digits plus the original
					// extension, for example 7 and "a.png" give "00007.png".
					filename = string.Format("{0:00000}", num) + Path.GetExtension(path);
				}
			}

			/// <summary>
			/// Orders by archive name with string.Compare, which is culture-aware.
			/// </summary>
			public int Compare(FileData x, FileData y)
			{
				return string.Compare(x.filename, y.filename);
			}
		}

		void CreateThread(object o)
		{
			try
			{
				var p = (ConvParam)o;
				var dirlist = new List<string>();

				TaskData td = lstTask.AppendTask(Properties.Resources.img_file);
				SetProgressText(td, Properties.Resources.str_GetDirs);
				// A false result means the listing was aborted, and the thread leaves without the
				// end-of-run steps.
				if (!EnumDirs(p.org, dirlist, td))
				{
					return;
				}

				// The search line is removed once listing ends; each folder then gets its own
				// line.
				lstTask.RemoveTask(td);

				// One step per folder; a folder counts when its files are listed and sorted, not
				// when its archive is written.
				SetProgressMax(dirlist.Count);
				var n = 0;

				var popt = new ParallelOptions();
				popt.MaxDegreeOfParallelism = p.threads;
				popt.CancellationToken = p.token;

				// Creates the destination root once before the workers start; a failure here goes
				// to the final catch as an error line.
				Directory.CreateDirectory(p.dest);

				Parallel.ForEach(dirlist, popt, (dir, pls) =>
				{
					var task = lstTask.AppendTask(Properties.Resources.img_prog);
					SetProgressText(task, Properties.Resources.str_SortFiles);

					var files = new List<FileData>();
					// Only the folder's own files are taken; subfolders are separate items of
					// dirlist.
					foreach (var f in Directory.GetFiles(dir))
					{
						if (IsGraphicFile(f, p.arczip))
						{
							files.Add(new FileData(f));
						}
					}

					// A folder with no matching files still advances the bar, so the bar can reach
					// dirlist.Count.
					if (files.Count == 0)
					{
						task.progress = -1;
						task.icon = Properties.Resources.img_finish;
						task.message = string.Format(Properties.Resources.str_NoFile, dir);
						lstTask.RefreshLine(task);
						SetProgressVal(Interlocked.Increment(ref n));
						return;
					}

					// Sorting happens before renumbering, so the sequence numbers follow the
					// original name order.
					files.Sort(new FileData(null));

					// The number of digits is taken from the file count: for 120 files rest goes
					// 120, 12, 1, 0, giving 3 digits, format "{0:000}" and names 001.jpg to
					// 120.jpg.
					if (p.filenum)
					{
						var rest = files.Count;
						var digits = 0;
						while (rest > 0)
						{
							rest /= 10;
							digits++;
						}
						var num = 1;
						var fmt = string.Format("{{0:{0}}}", new string('0', digits));
						foreach (var f in files)
						{
							f.filename = string.Format(fmt, num++) + Path.GetExtension(f.fullpath);
						}
					}

					// Interlocked keeps the shared counter correct when several workers finish
					// listing at once.
					SetProgressVal(Interlocked.Increment(ref n));

					string dirname, pdirname;
					// dirname and pdirname are the last two parts of the folder path; pdirname is
					// null when there is no parent part.
					SplitDir(Path.GetDirectoryName(files[0].fullpath), out dirname, out pdirname);

					// A category is set only for EPUB; Parent can still give null, which the later
					// IsNullOrEmpty checks handle.
					var type = string.Empty;
					if (p.filetype == FileType.ePub)
					{
						if (p.ctype == CategoryType.Define)
						{
							type = p.category;
						}
						else if (p.ctype == CategoryType.Parent)
						{
							type = pdirname;
						}
					}

					// The source root is named by its own folder name, and subfolders keep their
					// relative path: with org "D:\in\" and dest "D:\out\", "D:\in" gives
					// "D:\out\in.zip" and "D:\in\v1\c2" gives "D:\out\v1\c2.zip".
					var arcpath = p.dest + (dir == p.org ? dirname : dir.Substring(p.org.Length)) + ((p.filetype == FileType.ePub) ? ".epub" : ".zip");
					if (p.addparent && pdirname != null)
					{
						// Puts the parent name before the file name: "D:\out\v1\c2.zip" with
						// pdirname "v1" becomes "D:\out\v1\v1c2.zip".
						arcpath = Path.GetDirectoryName(arcpath) + Path.DirectorySeparatorChar + pdirname + Path.GetFileName(arcpath);
					}
					// In skip mode an existing archive is left untouched.
					if (!p.overwrite && File.Exists(arcpath))
					{
						task.progress = -1;
						task.icon = Properties.Resources.img_finish;
						task.message = Path.GetFileName(arcpath) + " : " + Properties.Resources.str_Skipped;
						lstTask.RefreshLine(task);
						return;
					}
					// Subfolder archives need their own nested output folders.
					Directory.CreateDirectory(Path.GetDirectoryName(arcpath));

					if (p.filetype == FileType.ePub)
					{
						CreateEpubFile(task, p, arcpath, dirname, type, files);
					}
					else
					{
						CreateZipFile(task, p, arcpath, files);
					}
				});
			}
			catch (ThreadAbortException) { }
			catch (Exception ex) when (ex.InnerException is ThreadAbortException)
			{
				// Mono's Parallel.ForEach hands the abort of Cancel on wrapped in another exception
				// and ends the abort there, so the thread leaves here as the abort would have.
				return;
			}
			catch (Exception ex)
			{
				// A failure outside the archives' own catches, such as a destination that can't be made,
				// ends the conversion with an error line.
				var task = lstTask.AppendTask(Properties.Resources.img_error);
				task.progress = -1;
				task.message = ex.Message;
				lstTask.RefreshLine(task);
			}

			// Reached when the loop ends or after the error line; the runtime re-raises a plain
			// abort at the end of its catch, so an aborted run skips these steps.
			SetProgressVal(0);
			lstTask.Invalidate();
			ctrlTask.SetCancelButtonText(Properties.Resources.str_Back);

			TaskbarFlash.Flash(handle);

			thread = null;
		}

		void CreateZipFile(TaskData task, ConvParam cp, string zippath, List<FileData> ifiles)
		{
			FileStream fs = null;
			try
			{
				fs = new FileStream(zippath, FileMode.Create, FileAccess.Write);

				var filename = Path.GetFileName(zippath);
				// The password is null unless ZIP encryption was chosen.
				var zip = new ZipFile(fs, cp.defenc, cp.password);

				var i = 1;
				var cnt = ifiles.Count;

				SetProgressText(task, filename + " " + Properties.Resources.str_ArchiveFiles);

				foreach (var f in ifiles)
				{
					cp.token.ThrowIfCancellationRequested();
					// Progress is in thousandths of the file count, taken before the file is
					// written: with 4 files, the third file shows 500.
					task.progress = (i - 1) * 1000 / cnt;
					lstTask.RefreshLine(task);

					var enc = false;
					// Top encrypts only the first entry in sorted order.
					if (cp.encrypt == ZipEncryptoType.All || (cp.encrypt == ZipEncryptoType.Top && i == 1))
					{
						enc = true;
					}
					var data = File.ReadAllBytes(f.fullpath);
					// Images are compressed only when All is chosen.
					zip.WriteZipData(f.filename, data, cp.compress == CompressType.All, enc);
					i++;
				}
				zip.Flush();

				task.icon = Properties.Resources.img_finish;
				task.progress = -1;
				task.message = filename + " " + Properties.Resources.str_Finished;
			}
			catch (Exception ex)
			{
				task.icon = Properties.Resources.img_error;
				task.progress = -1;
				task.message = Path.GetFileName(zippath) + " : " + ex.Message;
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}

			lstTask.RefreshLine(task);
		}

		void CreateEpubFile(TaskData task, ConvParam cp, string epubpath, string title, string type, List<FileData> ifiles)
		{
			FileStream fs = null;
			try
			{
				fs = new FileStream(epubpath, FileMode.Create, FileAccess.Write);
				// EPUB output never gets a password.
				var zip = new ZipFile(fs, cp.defenc, null);
				var comp_txt = (cp.compress != CompressType.None);

				// mimetype is written first, the EPUB container and package entries follow, and
				// the pages come last.
				zip.WriteZipData("mimetype", Encoding.ASCII.GetBytes("application/epub+zip"), comp_txt, false);
				SetProgressText(task, Properties.Resources.str_WriteManifest);
				zip.WriteZipData("META-INF/container.xml", Properties.Resources.xml_container, comp_txt, false);
				// The returned GUID goes into index.ncx, so both files carry the same identifier.
				var id = WriteMetaData(EpubEncryptoType.None, comp_txt, zip, title, type, cp.lang, ifiles);

				var indexncx = string.Format(Properties.Resources.ncx_index, cp.lang, id, SecurityElement.Escape(title));
				zip.WriteZipData("contents/index.ncx", indexncx, comp_txt, false);

				zip.WriteZipData("contents/style.css", Properties.Resources.css_style, comp_txt, false);

				var filename = Path.GetFileName(epubpath);
				// The category is added only to the name shown on the task line, not to the file
				// name on disk.
				if (!string.IsNullOrEmpty(type))
				{
					filename += "(" + type + ")";
				}
				var i = 1;
				var cnt = ifiles.Count;

				SetProgressText(task, filename + " " + Properties.Resources.str_ArchiveFiles);

				foreach (var f in ifiles)
				{
					cp.token.ThrowIfCancellationRequested();
					// WriteMetaData lists images alone, so only they get a page.
					if (!IsGraphicFile(f.fullpath, false))
					{
						continue;
					}
					task.progress = (i - 1) * 1000 / cnt;
					lstTask.RefreshLine(task);

					var html = string.Format(Properties.Resources.xhtml_page, SecurityElement.Escape(f.filename), i);
					zip.WriteZipData("contents/page" + i + ".html", html, comp_txt, false);

					var data = File.ReadAllBytes(f.fullpath);
					// The page number i counts images alone, the same way as in WriteMetaData, so
					// page{i}.html matches the manifest and spine entries.
					zip.WriteZipData("contents/" + f.filename, data, cp.compress == CompressType.All, false);
					i++;
				}
				zip.Flush();

				task.icon = Properties.Resources.img_finish;
				task.progress = -1;
				task.message = filename + " " + Properties.Resources.str_Finished;
			}
			catch (Exception ex)
			{
				task.icon = Properties.Resources.img_error;
				task.progress = -1;
				task.message = Path.GetFileName(epubpath) + " : " + ex.Message;
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}

			lstTask.RefreshLine(task);
		}

		void OnCancelButtonClick(object sender, EventArgs e)
		{
			// Null when no run is going or the run has ended; then the button acts as Back and
			// only swaps the panels.
			if (thread != null)
			{
				// Aborting the coordinating thread and waiting for it stops new folders from
				// starting, and the token cancel then makes each running archive loop throw at its
				// next file; that archive's own catch records it as an error line.
				thread.Abort();
				thread.Join();
				// The Parallel.ForEach workers are not the aborted thread: they stop at their next page.
				cancel.Cancel();
				thread = null;
			}
			pnlConfig.Visible = true;
			ctrlTask.Visible = false;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			if (thread != null)
			{
				if (MessageBox.Show(Properties.Resources.str_CloseMsg, Properties.Resources.str_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					// Only the coordinating thread is aborted here; the token is not cancelled.
					thread.Abort();
				}
			}
		}

		#region ePub

		/// <summary>
		/// Builds the EPUB 2 package file: title, an optional dc:type, a new GUID and the language,
		/// then a manifest and spine covering every jpg, jpeg, png and gif, numbered in the file
		/// order.
		/// </summary>
		string WriteMetaData(EpubEncryptoType encrypt, bool comp_txt, ZipFile zip, string title, string type, string lang, List<FileData> files)
		{
			var uuid = Guid.NewGuid().ToString("D");
			var map = new StringBuilder();

			map.Append(
				"<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n" +
				"<package xmlns=\"http://www.idpf.org/2007/opf\" version=\"2.0\" unique-identifier=\"guid\">\n" +
				"<metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:opf=\"http://www.idpf.org/2007/opf\">\n" +
				"<dc:title>" + SecurityElement.Escape(title) + "</dc:title>\n"
			);
			if (!string.IsNullOrEmpty(type))
			{
				map.Append("<dc:type>" + SecurityElement.Escape(type) + "</dc:type>\n");
			}
			map.Append(
				"<dc:identifier id=\"guid\" opf:scheme=\"GUID\">" + uuid + "</dc:identifier>\n" +
				"<dc:language>" + lang + "</dc:language>\n" +
				"</metadata>\n" +
				"<manifest>\n" +
				"<item id=\"ncx\" href=\"index.ncx\" media-type=\"application/x-dtbncx+xml\" />\n" +
				"<item id=\"css\" href=\"style.css\" media-type=\"text/css\" />\n"
			);

			// Files with other extensions are skipped without using up a number, so the image and
			// page ids stay consecutive from 1.
			var i = 1;
			foreach (var f in files)
			{
				var ext = Path.GetExtension(f.fullpath).ToLower();
				string media;
				if (ext == ".jpg" || ext == ".jpeg")
				{
					media = "image/jpeg";
				}
				else if (ext == ".png")
				{
					media = "image/png";
				}
				else if (ext == ".gif")
				{
					media = "image/gif";
				}
				else
				{
					continue;
				}

				map.AppendFormat("<item id=\"img{0}\" href=\"{1}\" media-type=\"{2}\" />\n", i, SecurityElement.Escape(f.filename), media);
				map.AppendFormat("<item id=\"page{0}\" href=\"page{0}.html\" media-type=\"application/xhtml+xml\" />\n", i);
				i++;
			}
			map.Append("</manifest>\n");

			map.Append("<spine toc=\"ncx\">\n");
			// After the loop, i is one past the last page, so the spine lists page1 to page(i-1)
			// in reading order.
			for (var n = 1; n < i; n++)
			{
				map.AppendFormat("<itemref idref=\"page{0}\" />\n", n);
			}
			map.Append("</spine>\n");
			map.Append("</package>");

			zip.WriteZipData("contents/metadata.opf", map.ToString(), comp_txt, false);

			return uuid;
		}

		void WriteEncryptFiles(EpubEncryptoType encrypt, bool comp_txt, ZipFile zip, List<FileData> files)
		{
			if (encrypt == EpubEncryptoType.None)
			{
				return;
			}

			string encrypto = Properties.Resources.xml_encryption;
			// The resource template is cut at its first '*', and the reference lines go in where
			// the '*' was.
			int divPoint = encrypto.IndexOf('*');
			string prefix = encrypto.Substring(0, divPoint);
			string suffix = encrypto.Substring(divPoint + 1);

			var sb = new StringBuilder(prefix);

			int c = 1;
			string refBef = "<enc:CipherReference URI=\"contents/";
			string refAfter = "\"/>\n";
			foreach (var f in files)
			{
				if (encrypt == EpubEncryptoType.All)
				{
					sb.Append(refBef + f.filename + refAfter);
				}
				sb.Append(refBef + "page" + c + ".xhtml" + refAfter);
				c++;
			}
			sb.Append(suffix);

			zip.WriteZipData("META-INF/encryption.xml", sb.ToString(), comp_txt, false);
		}

		#endregion

		/// <summary>
		/// Extensions are lowercased first, so "A.JPG" counts; .zip files count only when arczip is
		/// on.
		/// </summary>
		static bool IsGraphicFile(string file, bool arczip)
		{
			var ext = Path.GetExtension(file).ToLower();
			if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif")
			{
				return true;
			}

			if (arczip && ext == ".zip")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// "C:\a\b\c" gives dirname "c" and pdirname "b"; "C:\c" gives dirname "c" and pdirname
		/// null; a path with no separator leaves both null.
		/// </summary>
		void SplitDir(string dir, out string dirname, out string pdirname)
		{
			dirname = pdirname = null;

			dir = dir.TrimEnd(Path.DirectorySeparatorChar);

			var i = dir.LastIndexOf(Path.DirectorySeparatorChar);
			if (i != -1)
			{
				dirname = dir.Substring(i + 1);

				// i moves onto the last character of the parent name, and j finds the separator
				// before that name: in "C:\a\b\c", i=5 and j=4 give Substring(5, 1) = "b".
				i--;
				var j = (i > 0) ? dir.LastIndexOf(Path.DirectorySeparatorChar, i - 1) : -1;
				if (j != -1)
				{
					pdirname = dir.Substring(j + 1, i - j);
				}
			}
		}

		void OnEpubCategoryChanged(object sender, EventArgs e)
		{
			// The category text is used only for Define, so the box is enabled just for that
			// option.
			txtCate.Enabled = rdoCateDefine.Checked;
		}

		void OnZipEncryptoCheckChanged(object sender, EventArgs e)
		{
			// Any encryption option other than None needs the password box.
			txtPswd.Enabled = !rdoEncNone.Checked;
		}

		private void btnBuy_Click(object sender, EventArgs e)
		{
			Process.Start(Properties.Resources.str_BuyUrl);
		}

		void OnClickFanbox(object sender, EventArgs e)
		{
			// Mono's shell execute does not hand a URL on to the desktop's handler, so off Windows
			// the page goes to xdg-open directly.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", "https://support.example/creator");
			}
			else
			{
				Process.Start("https://support.example/creator");
			}
		}
	}
}
