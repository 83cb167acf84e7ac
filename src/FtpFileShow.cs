/*
 * Shows a dialog that lists the files in a remote FTP directory, lets the user tick some of them,
 * and writes the ticked names back to the main form. When the form loads, it starts a background
 * thread. That thread builds an FtpOperation from the host, credentials and directory given to the
 * constructor, then fetches the listing. It then marshals onto mainForm's UI thread to fill the
 * checked list and hide the "Connecting" label. mainForm must be assigned before the form is
 * shown, because both the listing thread and the Ok handler use it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetSurfer
{
    public class FtpFileShow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox FTPFileListBox;
        private System.Windows.Forms.Button buttonDLOk;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label labelList;
        /// <summary>
        /// Must be set by the caller before Load fires: threadGetFileList invokes through it, and
        /// buttonDLOk_Click writes into its textBoxFTPDLFiles.
        /// </summary>
        public MainForm mainForm;

        System.Threading.Thread newThread;
        /// <summary>
        /// Passed to FtpOperation as the remote directory part of the listing URL.
        /// </summary>
        string strDownloadDir = string.Empty;
        string strIP = string.Empty;
        string strUser = string.Empty;
        string strPasswd = string.Empty;
        /// <summary>
        /// Comma-joined names built by the Ok handler and returned by GetStrCheckedItem; it is
        /// appended to, never reset.
        /// </summary>
        string strCheckedItem = string.Empty;

        public FtpFileShow(string sIP, string sUser, string sPasswd, string sDLDir)
        {
            strDownloadDir = sDLDir;
            strIP = sIP;
            strUser = sUser;
            strPasswd = sPasswd;
            InitializeComponent();
        }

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
            this.FTPFileListBox = new System.Windows.Forms.CheckedListBox();
            this.buttonDLOk = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.labelList = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // FTPFileListBox
            // 
            this.FTPFileListBox.FormattingEnabled = true;
            this.FTPFileListBox.Location = new System.Drawing.Point(2, 2);
            this.FTPFileListBox.Name = "FTPFileListBox";
            this.FTPFileListBox.Size = new System.Drawing.Size(246, 292);
            this.FTPFileListBox.TabIndex = 0;
            // 
            // buttonDLOk
            // 
            this.buttonDLOk.Location = new System.Drawing.Point(21, 317);
            this.buttonDLOk.Name = "buttonDLOk";
            this.buttonDLOk.Size = new System.Drawing.Size(73, 24);
            this.buttonDLOk.TabIndex = 1;
            this.buttonDLOk.Text = "Ok";
            this.buttonDLOk.UseVisualStyleBackColor = true;
            this.buttonDLOk.Click += new System.EventHandler(this.buttonDLOk_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(156, 317);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(73, 24);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // labelList
            // 
            this.labelList.AutoSize = true;
            this.labelList.Location = new System.Drawing.Point(50, 215);
            this.labelList.Name = "labelList";
            this.labelList.Size = new System.Drawing.Size(149, 24);
            this.labelList.TabIndex = 3;
            this.labelList.Text = "Connecting to FTP Server\r\n  Please wait a second";
            // 
            // FtpFileShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 353);
            this.Controls.Add(this.labelList);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.buttonDLOk);
            this.Controls.Add(this.FTPFileListBox);
            this.Name = "FtpFileShow";
            this.Text = "FtpFileShow";
            this.Load += new System.EventHandler(this.FtpFileShow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string GetStrCheckedItem()
        {
            return strCheckedItem;
        }

        private void buttonDLOk_Click(object sender, EventArgs e)
        {
            string strTemp = string.Empty;

            if (FTPFileListBox.CheckedItems.Count != 0)
            {
                // The comma is skipped after the last item, so ticking "a.txt" and "b.bin" gives
                // "a.txt,b.bin" with no trailing separator.
                for (int i = 0; i < FTPFileListBox.CheckedItems.Count; i++)
                {
                    strTemp = FTPFileListBox.CheckedItems[i].ToString();
                    if (i != FTPFileListBox.CheckedItems.Count - 1)
                    {
                        strTemp += ",";
                    }
                    strCheckedItem += strTemp;
                }
                mainForm.textBoxFTPDLFiles.Text = strCheckedItem;
                Close();
            }
            else
            {
                // With nothing ticked, the dialog stays open and strCheckedItem keeps its value.
                MessageBox.Show("Please choose your download file!");
            }
        }

        private void FtpFileShow_Load(object sender, EventArgs e)
        {
            // The listing runs off the UI thread, so the dialog can paint and show the
            // "Connecting" label while the server answers.
            newThread = new System.Threading.Thread(new System.Threading.ThreadStart(threadGetFileList));
            newThread.Start();
        }

        public void threadGetFileList()
        {
            string[] downloadFiles;
              
            FtpOperation ftpOprt = new FtpOperation(strIP, strUser, strPasswd, strDownloadDir);
            // GetFileList returns null on any failure; downloadFiles.Length then throws
            // NullReferenceException inside the invoked delegate, and the catch below turns it
            // into a message box.
            downloadFiles = ftpOprt.GetFileList();

            // 以下在窗体线程中修改控件及显示消息; 本窗体先被关闭时mainForm仍在
            mainForm.Invoke(new MethodInvoker(delegate
            {
                try
                {
                    for (int i = 0; i < downloadFiles.Length; i++)
                    {
                        FTPFileListBox.Items.Add(downloadFiles[i]);
                    }
                }
                catch (System.NullReferenceException nrf)
                {
                    MessageBox.Show(nrf.ToString(), "Cannot get files' information!");
                }

                // The label is hidden whether the listing succeeded or failed.
                labelList.Visible = false;
            }));
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            newThread.Abort();
            Close();
        }
    }
}
