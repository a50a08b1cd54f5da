namespace MangaZip
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.pnlConfig = new System.Windows.Forms.Panel();
			this.numThread = new System.Windows.Forms.NumericUpDown();
			this.lblThread = new System.Windows.Forms.Label();
			this.chkFileNum = new System.Windows.Forms.CheckBox();
			this.chkZipArc = new System.Windows.Forms.CheckBox();
			this.chkUseDefEnc = new System.Windows.Forms.CheckBox();
			this.lblExist = new System.Windows.Forms.Label();
			this.pnlExists = new System.Windows.Forms.Panel();
			this.rdoExtSkip = new System.Windows.Forms.RadioButton();
			this.rdoExtWrite = new System.Windows.Forms.RadioButton();
			this.chkAddPName = new System.Windows.Forms.CheckBox();
			this.grpZip = new System.Windows.Forms.GroupBox();
			this.pnlEncrypt = new System.Windows.Forms.Panel();
			this.rdoEncAll = new System.Windows.Forms.RadioButton();
			this.rdoEncTop = new System.Windows.Forms.RadioButton();
			this.rdoEncNone = new System.Windows.Forms.RadioButton();
			this.lblEncrypt = new System.Windows.Forms.Label();
			this.txtPswd = new System.Windows.Forms.TextBox();
			this.lblPswd = new System.Windows.Forms.Label();
			this.pnlFileType = new System.Windows.Forms.Panel();
			this.rdoTypeEPub = new System.Windows.Forms.RadioButton();
			this.rdoTypeZip = new System.Windows.Forms.RadioButton();
			this.lblFileType = new System.Windows.Forms.Label();
			this.grpEpub = new System.Windows.Forms.GroupBox();
			this.lblCateName = new System.Windows.Forms.Label();
			this.txtLang = new System.Windows.Forms.TextBox();
			this.lblLang = new System.Windows.Forms.Label();
			this.txtCate = new System.Windows.Forms.TextBox();
			this.pnlCategory = new System.Windows.Forms.Panel();
			this.rdoCateParent = new System.Windows.Forms.RadioButton();
			this.rdoCateDefine = new System.Windows.Forms.RadioButton();
			this.rdoCateNone = new System.Windows.Forms.RadioButton();
			this.lblCategory = new System.Windows.Forms.Label();
			this.pnlCompress = new System.Windows.Forms.Panel();
			this.rdoCompAll = new System.Windows.Forms.RadioButton();
			this.rdoCompPage = new System.Windows.Forms.RadioButton();
			this.rdoCompNone = new System.Windows.Forms.RadioButton();
			this.lblCompress = new System.Windows.Forms.Label();
			this.btnConvert = new System.Windows.Forms.Button();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.btnTo = new System.Windows.Forms.Button();
			this.lblTo = new System.Windows.Forms.Label();
			this.btnFrom = new System.Windows.Forms.Button();
			this.ctrlTask = new MangaZip.TaskControl();
			this.pctFanbox = new System.Windows.Forms.PictureBox();
			this.pnlConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numThread)).BeginInit();
			this.pnlExists.SuspendLayout();
			this.grpZip.SuspendLayout();
			this.pnlEncrypt.SuspendLayout();
			this.pnlFileType.SuspendLayout();
			this.grpEpub.SuspendLayout();
			this.pnlCategory.SuspendLayout();
			this.pnlCompress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pctFanbox)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlConfig
			// 
			this.pnlConfig.Controls.Add(this.pctFanbox);
			this.pnlConfig.Controls.Add(this.numThread);
			this.pnlConfig.Controls.Add(this.lblThread);
			this.pnlConfig.Controls.Add(this.chkFileNum);
			this.pnlConfig.Controls.Add(this.chkZipArc);
			this.pnlConfig.Controls.Add(this.chkUseDefEnc);
			this.pnlConfig.Controls.Add(this.lblExist);
			this.pnlConfig.Controls.Add(this.pnlExists);
			this.pnlConfig.Controls.Add(this.chkAddPName);
			this.pnlConfig.Controls.Add(this.grpZip);
			this.pnlConfig.Controls.Add(this.pnlFileType);
			this.pnlConfig.Controls.Add(this.lblFileType);
			this.pnlConfig.Controls.Add(this.grpEpub);
			this.pnlConfig.Controls.Add(this.pnlCompress);
			this.pnlConfig.Controls.Add(this.lblCompress);
			this.pnlConfig.Controls.Add(this.btnConvert);
			this.pnlConfig.Controls.Add(this.txtFrom);
			this.pnlConfig.Controls.Add(this.lblFrom);
			this.pnlConfig.Controls.Add(this.txtTo);
			this.pnlConfig.Controls.Add(this.btnTo);
			this.pnlConfig.Controls.Add(this.lblTo);
			this.pnlConfig.Controls.Add(this.btnFrom);
			resources.ApplyResources(this.pnlConfig, "pnlConfig");
			this.pnlConfig.Name = "pnlConfig";
			// 
			// numThread
			// 
			resources.ApplyResources(this.numThread, "numThread");
			this.numThread.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numThread.Name = "numThread";
			this.numThread.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lblThread
			// 
			resources.ApplyResources(this.lblThread, "lblThread");
			this.lblThread.Name = "lblThread";
			// 
			// chkFileNum
			// 
			resources.ApplyResources(this.chkFileNum, "chkFileNum");
			this.chkFileNum.Name = "chkFileNum";
			this.chkFileNum.UseVisualStyleBackColor = true;
			// 
			// chkZipArc
			// 
			resources.ApplyResources(this.chkZipArc, "chkZipArc");
			this.chkZipArc.Name = "chkZipArc";
			this.chkZipArc.UseVisualStyleBackColor = true;
			// 
			// chkUseDefEnc
			// 
			resources.ApplyResources(this.chkUseDefEnc, "chkUseDefEnc");
			this.chkUseDefEnc.Name = "chkUseDefEnc";
			this.chkUseDefEnc.UseVisualStyleBackColor = true;
			// 
			// lblExist
			// 
			resources.ApplyResources(this.lblExist, "lblExist");
			this.lblExist.Name = "lblExist";
			// 
			// pnlExists
			// 
			this.pnlExists.Controls.Add(this.rdoExtSkip);
			this.pnlExists.Controls.Add(this.rdoExtWrite);
			resources.ApplyResources(this.pnlExists, "pnlExists");
			this.pnlExists.Name = "pnlExists";
			// 
			// rdoExtSkip
			// 
			resources.ApplyResources(this.rdoExtSkip, "rdoExtSkip");
			this.rdoExtSkip.Name = "rdoExtSkip";
			this.rdoExtSkip.UseVisualStyleBackColor = true;
			// 
			// rdoExtWrite
			// 
			this.rdoExtWrite.Checked = true;
			resources.ApplyResources(this.rdoExtWrite, "rdoExtWrite");
			this.rdoExtWrite.Name = "rdoExtWrite";
			this.rdoExtWrite.TabStop = true;
			this.rdoExtWrite.UseVisualStyleBackColor = true;
			// 
			// chkAddPName
			// 
			resources.ApplyResources(this.chkAddPName, "chkAddPName");
			this.chkAddPName.Name = "chkAddPName";
			this.chkAddPName.UseVisualStyleBackColor = true;
			// 
			// grpZip
			// 
			this.grpZip.Controls.Add(this.pnlEncrypt);
			this.grpZip.Controls.Add(this.lblEncrypt);
			this.grpZip.Controls.Add(this.txtPswd);
			this.grpZip.Controls.Add(this.lblPswd);
			resources.ApplyResources(this.grpZip, "grpZip");
			this.grpZip.Name = "grpZip";
			this.grpZip.TabStop = false;
			// 
			// pnlEncrypt
			// 
			this.pnlEncrypt.Controls.Add(this.rdoEncAll);
			this.pnlEncrypt.Controls.Add(this.rdoEncTop);
			this.pnlEncrypt.Controls.Add(this.rdoEncNone);
			resources.ApplyResources(this.pnlEncrypt, "pnlEncrypt");
			this.pnlEncrypt.Name = "pnlEncrypt";
			// 
			// rdoEncAll
			// 
			resources.ApplyResources(this.rdoEncAll, "rdoEncAll");
			this.rdoEncAll.Name = "rdoEncAll";
			this.rdoEncAll.UseVisualStyleBackColor = true;
			this.rdoEncAll.CheckedChanged += new System.EventHandler(this.OnZipEncryptoCheckChanged);
			// 
			// rdoEncTop
			// 
			resources.ApplyResources(this.rdoEncTop, "rdoEncTop");
			this.rdoEncTop.Name = "rdoEncTop";
			this.rdoEncTop.UseVisualStyleBackColor = true;
			this.rdoEncTop.CheckedChanged += new System.EventHandler(this.OnZipEncryptoCheckChanged);
			// 
			// rdoEncNone
			// 
			this.rdoEncNone.Checked = true;
			resources.ApplyResources(this.rdoEncNone, "rdoEncNone");
			this.rdoEncNone.Name = "rdoEncNone";
			this.rdoEncNone.TabStop = true;
			this.rdoEncNone.UseVisualStyleBackColor = true;
			this.rdoEncNone.CheckedChanged += new System.EventHandler(this.OnZipEncryptoCheckChanged);
			// 
			// lblEncrypt
			// 
			resources.ApplyResources(this.lblEncrypt, "lblEncrypt");
			this.lblEncrypt.Name = "lblEncrypt";
			// 
			// txtPswd
			// 
			resources.ApplyResources(this.txtPswd, "txtPswd");
			this.txtPswd.Name = "txtPswd";
			// 
			// lblPswd
			// 
			resources.ApplyResources(this.lblPswd, "lblPswd");
			this.lblPswd.Name = "lblPswd";
			// 
			// pnlFileType
			// 
			this.pnlFileType.Controls.Add(this.rdoTypeEPub);
			this.pnlFileType.Controls.Add(this.rdoTypeZip);
			resources.ApplyResources(this.pnlFileType, "pnlFileType");
			this.pnlFileType.Name = "pnlFileType";
			// 
			// rdoTypeEPub
			// 
			resources.ApplyResources(this.rdoTypeEPub, "rdoTypeEPub");
			this.rdoTypeEPub.Name = "rdoTypeEPub";
			this.rdoTypeEPub.UseVisualStyleBackColor = true;
			// 
			// rdoTypeZip
			// 
			this.rdoTypeZip.Checked = true;
			resources.ApplyResources(this.rdoTypeZip, "rdoTypeZip");
			this.rdoTypeZip.Name = "rdoTypeZip";
			this.rdoTypeZip.TabStop = true;
			this.rdoTypeZip.UseVisualStyleBackColor = true;
			// 
			// lblFileType
			// 
			resources.ApplyResources(this.lblFileType, "lblFileType");
			this.lblFileType.Name = "lblFileType";
			// 
			// grpEpub
			// 
			this.grpEpub.Controls.Add(this.lblCateName);
			this.grpEpub.Controls.Add(this.txtLang);
			this.grpEpub.Controls.Add(this.lblLang);
			this.grpEpub.Controls.Add(this.txtCate);
			this.grpEpub.Controls.Add(this.pnlCategory);
			this.grpEpub.Controls.Add(this.lblCategory);
			resources.ApplyResources(this.grpEpub, "grpEpub");
			this.grpEpub.Name = "grpEpub";
			this.grpEpub.TabStop = false;
			// 
			// lblCateName
			// 
			resources.ApplyResources(this.lblCateName, "lblCateName");
			this.lblCateName.Name = "lblCateName";
			// 
			// txtLang
			// 
			resources.ApplyResources(this.txtLang, "txtLang");
			this.txtLang.Name = "txtLang";
			// 
			// lblLang
			// 
			resources.ApplyResources(this.lblLang, "lblLang");
			this.lblLang.Name = "lblLang";
			// 
			// txtCate
			// 
			this.txtCate.AllowDrop = true;
			resources.ApplyResources(this.txtCate, "txtCate");
			this.txtCate.Name = "txtCate";
			// 
			// pnlCategory
			// 
			this.pnlCategory.Controls.Add(this.rdoCateParent);
			this.pnlCategory.Controls.Add(this.rdoCateDefine);
			this.pnlCategory.Controls.Add(this.rdoCateNone);
			resources.ApplyResources(this.pnlCategory, "pnlCategory");
			this.pnlCategory.Name = "pnlCategory";
			// 
			// rdoCateParent
			// 
			resources.ApplyResources(this.rdoCateParent, "rdoCateParent");
			this.rdoCateParent.Name = "rdoCateParent";
			this.rdoCateParent.UseVisualStyleBackColor = true;
			this.rdoCateParent.CheckedChanged += new System.EventHandler(this.OnEpubCategoryChanged);
			// 
			// rdoCateDefine
			// 
			resources.ApplyResources(this.rdoCateDefine, "rdoCateDefine");
			this.rdoCateDefine.Name = "rdoCateDefine";
			this.rdoCateDefine.UseVisualStyleBackColor = true;
			this.rdoCateDefine.CheckedChanged += new System.EventHandler(this.OnEpubCategoryChanged);
			// 
			// rdoCateNone
			// 
			this.rdoCateNone.Checked = true;
			resources.ApplyResources(this.rdoCateNone, "rdoCateNone");
			this.rdoCateNone.Name = "rdoCateNone";
			this.rdoCateNone.TabStop = true;
			this.rdoCateNone.UseVisualStyleBackColor = true;
			this.rdoCateNone.CheckedChanged += new System.EventHandler(this.OnEpubCategoryChanged);
			// 
			// lblCategory
			// 
			resources.ApplyResources(this.lblCategory, "lblCategory");
			this.lblCategory.Name = "lblCategory";
			// 
			// pnlCompress
			// 
			this.pnlCompress.Controls.Add(this.rdoCompAll);
			this.pnlCompress.Controls.Add(this.rdoCompPage);
			this.pnlCompress.Controls.Add(this.rdoCompNone);
			resources.ApplyResources(this.pnlCompress, "pnlCompress");
			this.pnlCompress.Name = "pnlCompress";
			// 
			// rdoCompAll
			// 
			resources.ApplyResources(this.rdoCompAll, "rdoCompAll");
			this.rdoCompAll.Name = "rdoCompAll";
			this.rdoCompAll.UseVisualStyleBackColor = true;
			// 
			// rdoCompPage
			// 
			this.rdoCompPage.Checked = true;
			resources.ApplyResources(this.rdoCompPage, "rdoCompPage");
			this.rdoCompPage.Name = "rdoCompPage";
			this.rdoCompPage.TabStop = true;
			this.rdoCompPage.UseVisualStyleBackColor = true;
			// 
			// rdoCompNone
			// 
			resources.ApplyResources(this.rdoCompNone, "rdoCompNone");
			this.rdoCompNone.Name = "rdoCompNone";
			this.rdoCompNone.UseVisualStyleBackColor = true;
			// 
			// lblCompress
			// 
			resources.ApplyResources(this.lblCompress, "lblCompress");
			this.lblCompress.Name = "lblCompress";
			// 
			// btnConvert
			// 
			resources.ApplyResources(this.btnConvert, "btnConvert");
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.UseVisualStyleBackColor = true;
			this.btnConvert.Click += new System.EventHandler(this.OnClickConvert);
			// 
			// txtFrom
			// 
			this.txtFrom.AllowDrop = true;
			resources.ApplyResources(this.txtFrom, "txtFrom");
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFolderDragDrop);
			this.txtFrom.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFolderDragEnter);
			// 
			// lblFrom
			// 
			resources.ApplyResources(this.lblFrom, "lblFrom");
			this.lblFrom.Name = "lblFrom";
			// 
			// txtTo
			// 
			this.txtTo.AllowDrop = true;
			resources.ApplyResources(this.txtTo, "txtTo");
			this.txtTo.Name = "txtTo";
			this.txtTo.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFolderDragDrop);
			this.txtTo.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFolderDragEnter);
			// 
			// btnTo
			// 
			resources.ApplyResources(this.btnTo, "btnTo");
			this.btnTo.Name = "btnTo";
			this.btnTo.UseVisualStyleBackColor = true;
			this.btnTo.Click += new System.EventHandler(this.OnFolderClick);
			// 
			// lblTo
			// 
			resources.ApplyResources(this.lblTo, "lblTo");
			this.lblTo.Name = "lblTo";
			// 
			// btnFrom
			// 
			resources.ApplyResources(this.btnFrom, "btnFrom");
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.UseVisualStyleBackColor = true;
			this.btnFrom.Click += new System.EventHandler(this.OnFolderClick);
			// 
			// ctrlTask
			// 
			resources.ApplyResources(this.ctrlTask, "ctrlTask");
			this.ctrlTask.Name = "ctrlTask";
			// 
			// pctFanbox
			// 
			resources.ApplyResources(this.pctFanbox, "pctFanbox");
			this.pctFanbox.BackgroundImage = global::MangaZip.Properties.Resources.img_donate;
			this.pctFanbox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctFanbox.Name = "pctFanbox";
			this.pctFanbox.TabStop = false;
			this.pctFanbox.Click += new System.EventHandler(this.OnClickFanbox);
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctrlTask);
			this.Controls.Add(this.pnlConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.pnlConfig.ResumeLayout(false);
			this.pnlConfig.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numThread)).EndInit();
			this.pnlExists.ResumeLayout(false);
			this.grpZip.ResumeLayout(false);
			this.grpZip.PerformLayout();
			this.pnlEncrypt.ResumeLayout(false);
			this.pnlFileType.ResumeLayout(false);
			this.grpEpub.ResumeLayout(false);
			this.grpEpub.PerformLayout();
			this.pnlCategory.ResumeLayout(false);
			this.pnlCompress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pctFanbox)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlConfig;
		private System.Windows.Forms.Panel pnlCompress;
		private System.Windows.Forms.RadioButton rdoCompAll;
		private System.Windows.Forms.RadioButton rdoCompPage;
		private System.Windows.Forms.RadioButton rdoCompNone;
		private System.Windows.Forms.Label lblCompress;
		private System.Windows.Forms.Button btnConvert;
		private System.Windows.Forms.TextBox txtFrom;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblEncrypt;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Button btnTo;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Button btnFrom;
		private System.Windows.Forms.Label lblPswd;
		private System.Windows.Forms.TextBox txtPswd;
		private System.Windows.Forms.TextBox txtLang;
		private System.Windows.Forms.Label lblLang;
		private System.Windows.Forms.GroupBox grpZip;
		private System.Windows.Forms.Panel pnlEncrypt;
		private System.Windows.Forms.RadioButton rdoEncAll;
		private System.Windows.Forms.RadioButton rdoEncTop;
		private System.Windows.Forms.RadioButton rdoEncNone;
		private System.Windows.Forms.Panel pnlFileType;
		private System.Windows.Forms.RadioButton rdoTypeEPub;
		private System.Windows.Forms.RadioButton rdoTypeZip;
		private System.Windows.Forms.Label lblFileType;
		private System.Windows.Forms.GroupBox grpEpub;
		private System.Windows.Forms.Label lblCateName;
		private System.Windows.Forms.TextBox txtCate;
		private System.Windows.Forms.Panel pnlCategory;
		private System.Windows.Forms.RadioButton rdoCateParent;
		private System.Windows.Forms.RadioButton rdoCateDefine;
		private System.Windows.Forms.RadioButton rdoCateNone;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.CheckBox chkAddPName;
		private TaskControl ctrlTask;
		private System.Windows.Forms.Label lblExist;
		private System.Windows.Forms.Panel pnlExists;
		private System.Windows.Forms.RadioButton rdoExtSkip;
		private System.Windows.Forms.RadioButton rdoExtWrite;
		private System.Windows.Forms.CheckBox chkUseDefEnc;
		private System.Windows.Forms.CheckBox chkZipArc;
		private System.Windows.Forms.CheckBox chkFileNum;
		private System.Windows.Forms.Label lblThread;
		private System.Windows.Forms.NumericUpDown numThread;
		private System.Windows.Forms.PictureBox pctFanbox;
	}
}
