namespace MangaZip
{
    partial class TaskControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal ListBoxEx lstTask;
        internal System.Windows.Forms.ProgressBar pgb;
        internal System.Windows.Forms.Button btnCancel;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lstTask = new MangaZip.ListBoxEx();
            this.pgb = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstTask
            // 
            this.lstTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTask.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstTask.FormattingEnabled = true;
            this.lstTask.IntegralHeight = false;
            this.lstTask.ItemHeight = 16;
            this.lstTask.Location = new System.Drawing.Point(0, 0);
            this.lstTask.Name = "lstTask";
            this.lstTask.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstTask.Size = new System.Drawing.Size(240, 290);
            this.lstTask.TabIndex = 1;
            // 
            // pgb
            // 
            this.pgb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgb.Location = new System.Drawing.Point(0, 290);
            this.pgb.Name = "pgb";
            this.pgb.Size = new System.Drawing.Size(240, 10);
            this.pgb.TabIndex = 27;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(150, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 20);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TaskControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pgb);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstTask);
            this.Name = "TaskControl";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
