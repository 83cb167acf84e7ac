namespace NetSurfer
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelFTPServer = new System.Windows.Forms.Label();
            this.textBoxFTPServer = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelFTPDir = new System.Windows.Forms.Label();
            this.textBoxFTPDir = new System.Windows.Forms.TextBox();
            this.labelFTPDLFiles = new System.Windows.Forms.Label();
            this.textBoxFTPDLFiles = new System.Windows.Forms.TextBox();
            this.labelLocalDir = new System.Windows.Forms.Label();
            this.textBoxLocalDir = new System.Windows.Forms.TextBox();
            this.labelULFile = new System.Windows.Forms.Label();
            this.textBoxULFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            this.labelTraffic = new System.Windows.Forms.Label();
            this.timerTraffic = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelFTPServer
            // 
            this.labelFTPServer.AutoSize = true;
            this.labelFTPServer.Location = new System.Drawing.Point(12, 18);
            this.labelFTPServer.Name = "labelFTPServer";
            this.labelFTPServer.Size = new System.Drawing.Size(71, 12);
            this.labelFTPServer.TabIndex = 0;
            this.labelFTPServer.Text = "FTP Server:";
            // 
            // textBoxFTPServer
            // 
            this.textBoxFTPServer.Location = new System.Drawing.Point(110, 15);
            this.textBoxFTPServer.Name = "textBoxFTPServer";
            this.textBoxFTPServer.Size = new System.Drawing.Size(200, 21);
            this.textBoxFTPServer.TabIndex = 1;
            this.textBoxFTPServer.Tag = "FTP Server";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(12, 45);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(35, 12);
            this.labelUser.TabIndex = 2;
            this.labelUser.Text = "User:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(110, 42);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(200, 21);
            this.textBoxUser.TabIndex = 3;
            this.textBoxUser.Tag = "User";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 72);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(59, 12);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(110, 69);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxPassword.TabIndex = 5;
            // 
            // labelFTPDir
            // 
            this.labelFTPDir.AutoSize = true;
            this.labelFTPDir.Location = new System.Drawing.Point(12, 99);
            this.labelFTPDir.Name = "labelFTPDir";
            this.labelFTPDir.Size = new System.Drawing.Size(89, 12);
            this.labelFTPDir.TabIndex = 6;
            this.labelFTPDir.Text = "Server Folder:";
            // 
            // textBoxFTPDir
            // 
            this.textBoxFTPDir.Location = new System.Drawing.Point(110, 96);
            this.textBoxFTPDir.Name = "textBoxFTPDir";
            this.textBoxFTPDir.Size = new System.Drawing.Size(200, 21);
            this.textBoxFTPDir.TabIndex = 7;
            this.textBoxFTPDir.Tag = "Server Folder";
            // 
            // labelFTPDLFiles
            // 
            this.labelFTPDLFiles.AutoSize = true;
            this.labelFTPDLFiles.Location = new System.Drawing.Point(12, 126);
            this.labelFTPDLFiles.Name = "labelFTPDLFiles";
            this.labelFTPDLFiles.Size = new System.Drawing.Size(95, 12);
            this.labelFTPDLFiles.TabIndex = 8;
            this.labelFTPDLFiles.Text = "Download Files:";
            // 
            // textBoxFTPDLFiles
            // 
            this.textBoxFTPDLFiles.Location = new System.Drawing.Point(110, 123);
            this.textBoxFTPDLFiles.Name = "textBoxFTPDLFiles";
            this.textBoxFTPDLFiles.Size = new System.Drawing.Size(200, 21);
            this.textBoxFTPDLFiles.TabIndex = 9;
            this.textBoxFTPDLFiles.Tag = "Download Files";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(316, 121);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 10;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelLocalDir
            // 
            this.labelLocalDir.AutoSize = true;
            this.labelLocalDir.Location = new System.Drawing.Point(12, 153);
            this.labelLocalDir.Name = "labelLocalDir";
            this.labelLocalDir.Size = new System.Drawing.Size(83, 12);
            this.labelLocalDir.TabIndex = 11;
            this.labelLocalDir.Text = "Local Folder:";
            // 
            // textBoxLocalDir
            // 
            this.textBoxLocalDir.Location = new System.Drawing.Point(110, 150);
            this.textBoxLocalDir.Name = "textBoxLocalDir";
            this.textBoxLocalDir.Size = new System.Drawing.Size(200, 21);
            this.textBoxLocalDir.TabIndex = 12;
            this.textBoxLocalDir.Tag = "Local Folder";
            // 
            // labelULFile
            // 
            this.labelULFile.AutoSize = true;
            this.labelULFile.Location = new System.Drawing.Point(12, 180);
            this.labelULFile.Name = "labelULFile";
            this.labelULFile.Size = new System.Drawing.Size(77, 12);
            this.labelULFile.TabIndex = 13;
            this.labelULFile.Text = "Upload File:";
            // 
            // textBoxULFile
            // 
            this.textBoxULFile.Location = new System.Drawing.Point(110, 177);
            this.textBoxULFile.Name = "textBoxULFile";
            this.textBoxULFile.Size = new System.Drawing.Size(200, 21);
            this.textBoxULFile.TabIndex = 14;
            this.textBoxULFile.Tag = "Upload File";
            // 
            // buttonDownload
            // 
            this.buttonDownload.Location = new System.Drawing.Point(110, 207);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(75, 23);
            this.buttonDownload.TabIndex = 15;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.Location = new System.Drawing.Point(200, 207);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(75, 23);
            this.buttonUpload.TabIndex = 16;
            this.buttonUpload.Text = "Upload";
            this.buttonUpload.UseVisualStyleBackColor = true;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(12, 243);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(380, 36);
            this.labelResult.TabIndex = 17;
            this.labelResult.Text = "Ready";
            // 
            // labelTraffic
            // 
            this.labelTraffic.AutoSize = true;
            this.labelTraffic.Location = new System.Drawing.Point(12, 285);
            this.labelTraffic.Name = "labelTraffic";
            this.labelTraffic.Size = new System.Drawing.Size(0, 12);
            this.labelTraffic.TabIndex = 18;
            // 
            // timerTraffic
            // 
            this.timerTraffic.Tick += new System.EventHandler(this.timerTraffic_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 310);
            this.Controls.Add(this.labelTraffic);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.textBoxULFile);
            this.Controls.Add(this.labelULFile);
            this.Controls.Add(this.textBoxLocalDir);
            this.Controls.Add(this.labelLocalDir);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFTPDLFiles);
            this.Controls.Add(this.labelFTPDLFiles);
            this.Controls.Add(this.textBoxFTPDir);
            this.Controls.Add(this.labelFTPDir);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxFTPServer);
            this.Controls.Add(this.labelFTPServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::NetSurfer.Properties.Resources.ZTEspeedtest;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "NetSurfer";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFTPServer;
        private System.Windows.Forms.TextBox textBoxFTPServer;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelFTPDir;
        private System.Windows.Forms.TextBox textBoxFTPDir;
        private System.Windows.Forms.Label labelFTPDLFiles;
        public System.Windows.Forms.TextBox textBoxFTPDLFiles;
        private System.Windows.Forms.Label labelLocalDir;
        private System.Windows.Forms.TextBox textBoxLocalDir;
        private System.Windows.Forms.Label labelULFile;
        private System.Windows.Forms.TextBox textBoxULFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelTraffic;
        private System.Windows.Forms.Timer timerTraffic;
    }
}
