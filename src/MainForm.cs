/*
 * Runs FTP download and upload speed tests from a Windows Forms window and shows the machine's
 * network traffic while they run. Each test button checks its required text boxes, builds an
 * FtpOperation from the form's fields and passes a delegate to StartTest. StartTest saves the
 * settings, starts the traffic monitor and runs the delegate on a background thread. Results go
 * through ShowResult, which logs them and uses Invoke to update the label and raise a notification
 * on the UI thread. A timer polls the traffic result file and turns changes in the byte counters
 * into receive and send rates.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NetSurfer
{
    public partial class MainForm : Form
    {
        private string strSelection = string.Empty;   // 自动模式下要下载的文件
        /// <summary>
        /// Static, so every MainForm instance checks the same thread before StartMonitor starts
        /// another one.
        /// </summary>
        private static Thread threadMonitor;           // 流量监测线程, speed.bat与traffic.txt全程序只有一份
        /// <summary>
        /// Starting at -1 makes the first ReadTraffic only record a baseline, so it does not show a
        /// rate measured from zero.
        /// </summary>
        private long lngLastReceived = -1;             // 上次读到的接收字节数, -1为尚未读到
        private long lngLastSent = 0;                  // 上次读到的发送字节数

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A non-empty selection makes MainForm_Load start a download as soon as the form loads.
        /// </summary>
        public MainForm(string strSelection) : this()
        {
            this.strSelection = strSelection;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 读取上次运行的服务器设置
            textBoxFTPServer.Text = Properties.Settings.Default.FTPServer;
            textBoxUser.Text = Properties.Settings.Default.FTPUser;
            textBoxPassword.Text = Properties.Settings.Default.FTPPassword;
            textBoxFTPDir.Text = Properties.Settings.Default.FTPDir;
            textBoxLocalDir.Text = Properties.Settings.Default.LocalDir;
            textBoxULFile.Text = Properties.Settings.Default.ULFile;
            // 自动模式: 立即下载所给文件
            if (strSelection.Length > 0)
            {
                textBoxFTPDLFiles.Text = strSelection;
                // Uses the settings just loaded; if a required field is empty, CheckFields shows a
                // message and no download starts.
                buttonDownload_Click(sender, e);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (!CheckFields(textBoxFTPServer, textBoxUser, textBoxFTPDir)) return;
            FtpFileShow ftpFileShow = new FtpFileShow(textBoxFTPServer.Text.Trim(), textBoxUser.Text, textBoxPassword.Text, textBoxFTPDir.Text.Trim());
            ftpFileShow.mainForm = this;
            ftpFileShow.ShowDialog();
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (!CheckFields(textBoxFTPServer, textBoxUser, textBoxFTPDir, textBoxFTPDLFiles, textBoxLocalDir)) return;
            // The FtpOperation and the field values are read here on the UI thread, so the worker
            // delegate never touches the controls.
            FtpOperation ftpOprt = NewFtpOperation();
            string strLocalDir = textBoxLocalDir.Text.Trim();
            // FtpFileShow以','分隔, FormFTPFileBrowser以';'分隔
            string[] strFiles = textBoxFTPDLFiles.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            StartTest("Download", delegate()
            {
                foreach (string strItem in strFiles)
                {
                    // Entries are trimmed here because the split keeps surrounding spaces. For
                    // example, "a.txt, b.txt;" gives "a.txt" and " b.txt", which becomes "b.txt".
                    string strFile = strItem.Trim();
                    DateTime dtStart = DateTime.Now;
                    // Each file is timed on its own, so every rate covers only that transfer;
                    // GetLocalFileInfo supplies the byte count.
                    if (ftpOprt.Download(strLocalDir, strFile) == EnumFtpRnt.OP_OK)
                        ShowSpeed("Download " + strFile, ftpOprt.GetLocalFileInfo(), DateTime.Now - dtStart);
                    else
                        ShowResult("Download " + strFile + " failed: " + ftpOprt.GetLastErrorMsg());
                }
            });
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            if (!CheckFields(textBoxFTPServer, textBoxUser, textBoxFTPDir, textBoxULFile)) return;
            FtpOperation ftpOprt = NewFtpOperation();
            string strULFile = textBoxULFile.Text.Trim();
            string strFileName = Path.GetFileName(strULFile);
            StartTest("Upload", delegate()
            {
                DateTime dtStart = DateTime.Now;
                EnumFtpRnt rnt = ftpOprt.Upload(strULFile, strFileName);
                // The time is taken before the size check, so the server query is not counted in
                // the speed.
                TimeSpan tsTaken = DateTime.Now - dtStart;
                if (rnt == EnumFtpRnt.OP_NOFILE)
                {
                    ShowResult("Upload file not found: " + strULFile);
                    return;
                }
                if (rnt == EnumFtpRnt.OP_EXCEPTION)
                {
                    ShowResult("Upload " + strFileName + " failed: " + ftpOprt.GetLastErrorMsg());
                    return;
                }
                // 核对服务器上的文件大小
                long lngFtpSize = ftpOprt.SizeOfULFile(strFileName);
                // Any result other than OP_NOFILE and OP_EXCEPTION reaches this check; the upload
                // succeeds only if the server size equals the expected upload size.
                if (lngFtpSize == ftpOprt.GetFtpULFileSize())
                    ShowSpeed("Upload " + strFileName, lngFtpSize, tsTaken);
                else
                    ShowResult("Upload " + strFileName + " failed: the server holds " + lngFtpSize + " of " + ftpOprt.GetFtpULFileSize() + " bytes");
            });
        }

        /// <summary>
        /// 检查测试所需的输入
        /// </summary>
        private bool CheckFields(params TextBox[] textBoxNeeded)
        {
            foreach (TextBox textBox in textBoxNeeded)
            {
                // A box holding only spaces counts as empty. Its Tag names the field in the
                // message, and checking stops at the first empty box, so only one message appears.
                if (textBox.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please fill in " + textBox.Tag + "!");
                    return false;
                }
            }
            return true;
        }

        private FtpOperation NewFtpOperation()
        {
            return new FtpOperation(textBoxFTPServer.Text.Trim(), textBoxUser.Text, textBoxPassword.Text, textBoxFTPDir.Text.Trim());
        }

        /// <summary>
        /// 保存设置, 记日志, 启动流量监测, 在后台线程中运行测试
        /// </summary>
        private void StartTest(string strTest, ThreadStart threadTest)
        {
            Properties.Settings.Default.FTPServer = textBoxFTPServer.Text.Trim();
            Properties.Settings.Default.FTPUser = textBoxUser.Text;
            Properties.Settings.Default.FTPPassword = textBoxPassword.Text;
            Properties.Settings.Default.FTPDir = textBoxFTPDir.Text.Trim();
            Properties.Settings.Default.LocalDir = textBoxLocalDir.Text.Trim();
            Properties.Settings.Default.ULFile = textBoxULFile.Text.Trim();
            // Saved at the start of every test, so the next MainForm_Load restores these values.
            Properties.Settings.Default.Save();

            new LogFile();
            ShowResult(strTest + " test started");
            StartMonitor();
            // An exception thrown by the test is only logged. It does not reach ShowResult, so the
            // label keeps its last text.
            Thread newThread = new Thread(delegate()
            {
                try
                {
                    threadTest();
                }
                catch (Exception ex)
                {
                    new LogFile(strTest + " test stopped: " + ex.ToString());
                }
            });
            // As a background thread, an unfinished test does not keep the process alive once the
            // window closes.
            newThread.IsBackground = true;
            newThread.Start();
        }

        private void ShowSpeed(string strTest, long lngBytes, TimeSpan tsTaken)
        {
            // For example, 2048000 bytes in 2 s gives 2048000 / 1024 / 2 = 1000.00 KB/s.
            ShowResult(strTest + ": " + lngBytes + " bytes in " + tsTaken.TotalSeconds.ToString("0.000") + " s, "
                + (lngBytes / 1024.0 / tsTaken.TotalSeconds).ToString("0.00") + " KB/s");
        }

        /// <summary>
        /// 结果写入日志, 显示在窗口及屏幕右下角的通知中
        /// </summary>
        private void ShowResult(string strResult)
        {
            new LogFile(strResult);
            // ShowResult is called from the test thread, so the control updates are marshalled to
            // the UI thread; Invoke waits until they finish.
            Invoke(new MethodInvoker(delegate()
            {
                // Only the first line appears in the label; the full text was written to the log
                // above.
                labelResult.Text = strResult.Split('\n')[0];
                // 通知的次序号: 正显示的通知数, 通知退出时减一
                int intSN = 0;
                // The count file is shared by all notifications; if it is missing or unparsable,
                // TryParse leaves intSN at 0.
                if (File.Exists(InfomationFlash.strInformationFlashNum))
                    int.TryParse(File.ReadAllText(InfomationFlash.strInformationFlashNum).Trim(), out intSN);
                new InfomationFlash(labelResult.Text, intSN);
                // The count is raised after the notification is created, so the next notification
                // gets the following number.
                File.WriteAllText(InfomationFlash.strInformationFlashNum, (intSN + 1).ToString());
            }));
        }

        private void StartMonitor()
        {
            if (threadMonitor == null || !threadMonitor.IsAlive)
            {
                threadMonitor = new Thread(new ThreadStart(new SpeedMonitor().Run));
                threadMonitor.IsBackground = true;
                threadMonitor.Start();
                // The baseline is reset only when a new monitor thread starts, so the first
                // reading afterwards does not yield a rate spanning the idle gap.
                lngLastReceived = -1;
            }
            // Matching the timer to TimeMargin makes each tick's counter difference cover one
            // interval, which is what TrafficRate divides by.
            timerTraffic.Interval = SpeedMonitor.TimeMargin;
            timerTraffic.Start();
        }

        private void timerTraffic_Tick(object sender, EventArgs e)
        {
            ReadTraffic(SpeedMonitor.strTrafficResultFile);
            // The tick still reads the file once more before stopping, so the last values written
            // before the monitor thread ended are shown.
            if (!threadMonitor.IsAlive) timerTraffic.Stop();
        }

        /// <summary>
        /// 读netstat -e结果的Bytes行, 与上次读数相减得收发速率
        /// </summary>
        /// <param name="strTrafficFile">netstat -e结果文件</param>
        internal void ReadTraffic(string strTrafficFile)
        {
            string[] sLines;
            try
            {
                sLines = File.ReadAllLines(strTrafficFile);
            }
            catch (IOException)
            {
                return;   // 文件不存在或正被使用, 本次跳过
            }
            foreach (string strLine in sLines)
            {
                string[] sArray = strLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Only a line of exactly three tokens starting with "Bytes" is used; long.Parse
                // throws if either count is not an integer.
                if (sArray.Length == 3 && sArray[0] == "Bytes")
                {
                    long lngReceived = long.Parse(sArray[1]);
                    long lngSent = long.Parse(sArray[2]);
                    if (lngLastReceived >= 0)
                        labelTraffic.Text = "Receive: " + TrafficRate(lngReceived - lngLastReceived) + " KB/s    Send: " + TrafficRate(lngSent - lngLastSent) + " KB/s";
                    lngLastReceived = lngReceived;
                    lngLastSent = lngSent;
                }
            }
        }

        private string TrafficRate(long lngBytes)
        {
            // Converts a byte difference over one TimeMargin in milliseconds into KB/s. For
            // example, with 2000 ms, 1024000 bytes gives 1024000 * 1000 / 2000 / 1024 = 500.00.
            return (lngBytes * 1000.0 / SpeedMonitor.TimeMargin / 1024).ToString("0.00");
        }
    }
}
