/*
 * Lists a remote FTP directory by writing a command script and a batch file that runs the Windows
 * ftp client, redirecting its console output into a result file, then lets the user tick entries
 * and passes the chosen names back to the main form. On load, WriteBatchCommand writes both files
 * and runs the batch, waiting for it to exit. A timer then polls for the result file, and
 * GetFTPFiles turns its listing lines into "size\tname" items using GetSize and GetName. OK and
 * Cancel both delete the three working files, which use relative names and so resolve against the
 * current directory.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.IO;

namespace NetSurfer
{
    public partial class FormFTPFileBrowser : Form
    {
        /// <summary>
        /// Must be assigned by the caller before OK is clicked, because buttonOK_Click writes into
        /// its textBoxFTPDLFiles.
        /// </summary>
        public MainForm MainForm = null;
        /// <summary>
        /// Filled from the constructor; WriteBatchCommand may rewrite strIP, replacing a colon with
        /// a space.
        /// </summary>
        private string strIP = "", strUser = "", strPasswd = "";
        /// <summary>
        /// Output for the caller: ticked file names joined with ';', or empty after Cancel or a
        /// network error.
        /// </summary>
        public string strFileNames = "";
        /// <summary>
        /// GetFTPFiles appends ";" plus a size for every listing line, and buttonOK_Click resets it
        /// and rebuilds it from the ticked items only.
        /// </summary>
        private string strFileSize = "";
        private string strScriptFile = "FTPScript.txt";
        private string strFTPBatFile = "FTPRun.bat";
        private string strFTPResult = "FTPResult.dat";
        private string strDownloadDir = "";
        /// <summary>
        /// Set to false by GetFTPFiles when the ftp output contains "Not connected"; FTPResultCheck
        /// reads it right after parsing.
        /// </summary>
        private bool bolNetConnection = true;

        private System.Timers.Timer tmrFTPChecker;  // 定时器，FTP结果检测

        public FormFTPFileBrowser(string sIP, string sUser, string sPasswd, string strDLDir)
        {
            strIP = sIP;
            strUser = sUser;
            strPasswd = sPasswd;
            strDownloadDir = strDLDir;
            InitializeComponent();
        }

        /// <summary>
        /// WriteBatchCommand runs ftp to completion before the timer is created, so the form's load
        /// blocks until the ftp process exits.
        /// </summary>
        private void FormFTPFileBrowser_Load(object sender, EventArgs e)
        {
            // 写执行命令批处理文件
            WriteBatchCommand();
            // 创建FTP结果检测定时器
            tmrFTPChecker = new System.Timers.Timer(1200);
            tmrFTPChecker.Elapsed += new ElapsedEventHandler(FTPResultCheck);
            tmrFTPChecker.AutoReset = true;
            // Without this, Elapsed would run on a thread-pool thread and adding items to the
            // CheckedListBox would be a cross-thread call.
            tmrFTPChecker.SynchronizingObject = this;  // 在窗体线程中检测, 以便填写列表
            tmrFTPChecker.Enabled = true;
        }
        #region 数据处理
        /// <summary>
        /// Splitting on single spaces turns runs of spaces into empty tokens, which the count
        /// skips; from the fourth non-empty token onward the rest is rejoined, so spaces inside
        /// names survive. For "01-02-20  10:00AM   1234 my file.txt" the tokens counted are date,
        /// time, 1234 and "my", giving "my file.txt". Returns "" if there are fewer than four
        /// fields.
        /// </summary>
        private string GetName(string strLine)
        {
            string[] sArray = strLine.Split(' ');
            string line = "";
            int intCount = 0;
            for (int i = 0; i < sArray.Length; i++)
            {
                if (sArray[i].Length > 0) intCount++;
                if (intCount >= 4)
                {
                    line = String.Join(" ", sArray, i, sArray.Length - i);
                    // Setting i past the end stops the loop after the first match.
                    i = sArray.Length;
                }
            }
            return line;
        }
        /// <summary>
        /// Returns the third non-empty token, which is "1234" for the example above or
        /// "&lt;DIR&gt;" for a directory line, and "" if there are fewer than three.
        /// </summary>
        private string GetSize(string strLine)
        {
            string[] sArray = strLine.Split(' ');
            string line = "";
            int intCount = 0;
            for (int i = 0; i < sArray.Length; i++)
            {
                if (sArray[i].Length > 0) intCount++;
                if (intCount == 3)
                {
                    line = sArray[i];
                    i = sArray.Length;
                }
            }
            return line;
        }
        /// <summary>
        /// 获取FTP文件列表
        /// </summary>
        /// <param name="strFTPResultsFile">FTP返回文件</param>
        /// <returns></returns>
        private string GetFTPFiles(string strFTPResultsFile)
        {
            // bolItem is true only between the data-connection opening reply and "Transfer
            // complete", which is where the listing lines fall.
            bool bolItem = false;
            string strLine = "";
            string strFile = "";
            string strFileName;
            System.Text.Encoding objFileEncoding = System.Text.Encoding.GetEncoding("GB2312");
            //获取FTP返回结果的内容 
            StreamReader objFileStream = new StreamReader(strFTPResultsFile, objFileEncoding);
            // The flags are updated before bolItem is tested, so the "Transfer complete" line
            // itself is never treated as an entry. The opening line would be, so the continue
            // below skips it.
            while (strLine != null)
            {
                strLine = objFileStream.ReadLine();
                if (strLine != null && strLine.IndexOf("Opening ASCII mode data connection") >= 0) bolItem = true;
                if (strLine != null && strLine.IndexOf("Transfer complete") >= 0) bolItem = false;
                if (strLine != null && strLine.IndexOf("Not connected") >= 0) bolNetConnection = false;

                if (bolItem)
                {
                    if (strLine.IndexOf("Opening ASCII mode data connection") >= 0) continue;
                    strFileName = GetSize(strLine) + "\t" + GetName(strLine);
                    strFileSize = strFileSize + ";" + GetSize(strLine);
                    // Lines whose size field contains "DIR" are left out, so only files are
                    // offered, although their sizes still go into strFileSize. Kept entries are
                    // joined with ';', as in "1234\tmy file.txt;56\tb.bin".
                    if (!(strFileName.Length > 1 && GetSize(strLine).IndexOf("DIR") >= 0))
                    {
                        if (strFile.Length < 1) strFile = strFileName;
                        else strFile = strFile + ";" + strFileName;
                    }
                }
            }
            objFileStream.Close();
            return strFile;
        }
        #endregion
        /// <summary>
        /// 检测FTP隐藏的结果文件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void FTPResultCheck(object source, ElapsedEventArgs e)
        {
            string strFileFound = "";
            System.IO.FileInfo fiFile = new FileInfo(strFTPResult);
            // Disabling the timer first makes the parse run only once. If the batch never produced
            // the file, the timer keeps polling.
            if (fiFile.Exists)
            {
                tmrFTPChecker.Enabled = false;
                strFileFound = GetFTPFiles(strFTPResult);
                if (!bolNetConnection)
                {
                    MessageBox.Show("Netwrok connection error!");
                    Form_Exit();
                    return;
                }
                // An empty result splits into one empty string, so an empty listing adds one blank
                // item.
                string[] sFiles = strFileFound.Split(';');
                
                for (int i = 0; i < sFiles.Length; i++)
                {
                    checkedListBoxFileList.Items.Add(sFiles[i]);
                }
            }
        }
        /// <summary>
        /// 写FTP命令脚本及批处理运行脚本
        /// </summary>
        private void WriteBatchCommand()
        {
            // The writer below opens in append mode, so without this delete the old commands would
            // stay in front of the new ones.
            DeleteFile(strScriptFile);  // 删除原有脚本文件
            // 写FTP命令脚本
            StreamWriter objWriter = new StreamWriter(strScriptFile, true, System.Text.Encoding.ASCII);
            // "host:port" becomes "host port", which the ftp open command reads as a host followed
            // by a port.
            if (strIP.IndexOf(':') >= 0) strIP = strIP.Replace(':', ' ');
            objWriter.WriteLine("open " + strIP);
            // The two lines after open answer the user and password prompts, so their order
            // matters.
            objWriter.WriteLine(strUser);
            objWriter.WriteLine(strPasswd);
            // 切换directory
            strDownloadDir = strDownloadDir.Trim();
            if (strDownloadDir.Length != 0)
            {
                objWriter.WriteLine("cd " + strDownloadDir);
            }
            objWriter.WriteLine("bin");
            objWriter.WriteLine("dir");
            // bye ends the session so the ftp process exits, which lets RUNBatFile's wait return.
            objWriter.WriteLine("bye");
            objWriter.Close();
            // 写执行命令批处理文件
            DeleteFile(strFTPBatFile);
            // Deleting the old result keeps the polling timer from parsing stale output.
            DeleteFile(strFTPResult);
            objWriter = new StreamWriter(strFTPBatFile, true, System.Text.Encoding.ASCII);
            // The ">" redirection captures ftp's console output into the file that GetFTPFiles
            // parses.
            objWriter.WriteLine("ftp -s:" + strScriptFile + " > " + strFTPResult);
            objWriter.Close();
            RUNBatFile(strFTPBatFile, false);  // 执行批处理
        }
        /// <summary>
        /// 运行批处理
        /// </summary>
        /// <param name="strFileName">批处理文件名</param>
        /// <param name="bolVisiable">批处理运行界面是否可视</param>
        private void RUNBatFile(string strFileName, bool bolVisiable)
        {
            // Blocks the caller until the process exits. Start failures are swallowed, so in that
            // case no result file appears. When bolVisiable is false, CreateNoWindow hides the
            // console.
            Process p = new Process();
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = strFileName;
            processStartInfo.UseShellExecute = false;
            if (bolVisiable)
            {
                processStartInfo.CreateNoWindow = false;
            }
            else processStartInfo.CreateNoWindow = true;
            p.StartInfo = processStartInfo;
            try
            {
                if (p.Start())
                {
                    p.WaitForExit();
                }
            }
            catch
            {
            }
            finally
            {
                if (p != null) p.Close();
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="strFileName">被删除文件名</param>
        private void DeleteFile(string strFileName)
        {
            // Spins on IsFileInUse until the file can be opened exclusively, then deletes it; a
            // missing file is ignored. fiFile.Name drops any directory, which matches here because
            // the callers pass bare names.
            System.IO.FileInfo fiFile = new FileInfo(strFileName);
            if (fiFile.Exists)   // 如文件存在
            {
                while (IsFileInUse(fiFile.Name)) { }//如文件被使用，等待，直至被释放为止
                fiFile.Delete();//释放并删除
            }
        }
        /// <summary>
        /// 判断文件是否被使用
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        private bool IsFileInUse(string fileName)
        {
            // The file counts as free only if it can be opened with FileShare.None. Any exception,
            // including access denied, counts as in use, and a missing file returns false.
            bool inUse = true;
            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileStream fs = null;
                try
                {
                    fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    inUse = false;
                }
                catch { }
                finally
                {
                    if (fs != null) fs.Close();
                }
                return inUse;
            }
            else
            {
                return false;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int intS = 0;
            string strItem = "", strSize = "";
            strFileNames = "";
            strFileSize = "";
            // 获得checked文件列表
            for (intS = 0; intS < checkedListBoxFileList.CheckedItems.Count; intS++)
            {
                // Items are "size\tname", so the last tab field is the name and the one before it
                // is the size.
                strItem = checkedListBoxFileList.CheckedItems[intS].ToString();
                string[] sArray = strItem.Split('\t');
                strItem = sArray[sArray.Length - 1];
                strSize = sArray[sArray.Length - 2];
                if (strFileNames.Length < 1)
                {
                    strFileNames = strItem;
                    strFileSize = strSize;
                }
                else
                {
                    strFileNames = strFileNames + ";" + strItem;
                    strFileSize = strFileSize + ";" + strSize;
                }
            }
            DeleteFile(strScriptFile);  // 删除脚本文件
            DeleteFile(strFTPBatFile);  // 删除执行批处理文件
            DeleteFile(strFTPResult);   // 删除返回结果文件
            MainForm.textBoxFTPDLFiles.Text = strFileNames;
            this.Close();
        }
        /// <summary>
        /// 计算文件总大小
        /// </summary>
        /// <param name="files">以;号分隔</param>
        /// <returns></returns>
        private long FilesSize(string files)
        {
            // Adds up ';'-separated sizes, so "1234;56" gives 1290; long.Parse must succeed on
            // every part.
            long FilesSize = 0;
            string[] sFileSize = files.Split(';');
            for (int i = 0; i < sFileSize.Length; i++)
            {
                FilesSize += long.Parse(sFileSize[i]);
            }
            return FilesSize;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Form_Exit();
        }
        /// <summary>
        /// 窗体退出
        /// </summary>
        private void Form_Exit()
        {
            // Clearing strFileNames tells the caller nothing was chosen; used by Cancel and on a
            // network error.
            strFileNames = "";
            DeleteFile(strScriptFile);  // 删除脚本文件
            DeleteFile(strFTPBatFile);  // 删除执行批处理文件
            DeleteFile(strFTPResult);   // 删除返回结果文件
            this.Close();
        }
    }
}
