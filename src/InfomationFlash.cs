/*
 * Shows a borderless notification near the bottom-right of the working area that stays briefly,
 * fades, and closes itself. It is driven by System.Timers timers marshalled onto the form thread.
 * From 1 s, each tick of tmrStartDisappear starts a timer that lowers opacity by 0.1 every 250 ms,
 * and at 3.5 s FormQuit stops the timers and closes the window. The two-argument constructor
 * stacks windows upward by a slot number. FormQuit decrements a counter kept in a shared text
 * file, using helpers that wait for the file to be free.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO;

namespace NetSurfer
{
    public partial class InfomationFlash : Form
    {
        /// <summary>
        /// Relative file name; its first line holds a single integer.
        /// </summary>
        public const string strInformationFlashNum = "InformationFlashNum.txt";   // 通知的次序号

        private System.Timers.Timer tmrFlash; //窗口显示定时器
        private System.Timers.Timer tmrShadow; //显示逐渐淡出定时器
        private System.Timers.Timer tmrStartDisappear; //开始淡出定时器

        private string strInfo;
        /// <summary>
        /// Holds the last count read or written; ReadInformationFlashNum leaves it unchanged when
        /// the file is locked.
        /// </summary>
        private int intNFNum = 0;

        public InfomationFlash()
        {
            InitializeComponent();
        }
        public InfomationFlash(string strInformation)
        {
            strInfo = strInformation;
            // Width and height are used directly as coordinates: on a 1920x1040 working area the
            // window goes to (1520, 912).
            Rectangle rect = Screen.GetWorkingArea(this);
            int x = rect.Width;
            int y = rect.Height;
            InitializeComponent();

            labelInformation.Text = strInformation;
            this.FormBorderStyle = FormBorderStyle.None;

            this.Opacity = 1.0;			//设置初始透明度
            this.StartPosition = FormStartPosition.Manual;		//窗体显示位置自定义
            this.Location = new Point(x - 400, y - 128);		//显示在屏幕右下角
            this.pictureBoxIcon.Image = global::NetSurfer.Properties.Resources.InfomationFlash;

            // The window becomes visible during construction, before any Show call.
            this.Visible = true;		//显示自身

            //窗口显示定时器，到时间后窗口执行自我隐藏
            tmrFlash = new System.Timers.Timer(3500);  //停留时间
            tmrFlash.Elapsed += new ElapsedEventHandler(FormQuit);
            tmrFlash.AutoReset = true;
            tmrFlash.SynchronizingObject = this;  // 在窗体线程中执行
            tmrFlash.Enabled = true;

            //显示是否开始淡出
            tmrStartDisappear = new System.Timers.Timer(1000);  //停留时间
            tmrStartDisappear.Elapsed += new ElapsedEventHandler(FormStartDisappear);
            tmrStartDisappear.AutoReset = true;
            tmrStartDisappear.SynchronizingObject = this;  // 在窗体线程中执行
            tmrStartDisappear.Enabled = true;
        }
        /// <summary>
        /// 开始淡出
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void FormStartDisappear(object source, ElapsedEventArgs e)
        {
            //显示逐渐淡出定时器
            tmrShadow = new System.Timers.Timer(250);
            // tmrShadow keeps only the most recently created fade timer, because this runs on
            // every one-second tick.
            tmrShadow.Elapsed += new ElapsedEventHandler(FormShadow);
            tmrShadow.AutoReset = true;
            tmrShadow.SynchronizingObject = this;  // 在窗体线程中执行
            tmrShadow.Enabled = true;
        }
        public InfomationFlash(string strInformation,int intSN)
        {
            strInfo = strInformation;
            Rectangle rect = Screen.GetWorkingArea(this);
            int x = rect.Width;
            int y = rect.Height;
            InitializeComponent();

            labelInformation.Text = strInformation;
            this.FormBorderStyle = FormBorderStyle.None;

            this.Opacity = 1.0;			//设置初始透明度
            this.StartPosition = FormStartPosition.Manual;		//窗体显示位置自定义
            // Each slot moves the window up by 128 pixels: intSN 0 matches the one-argument
            // constructor, and intSN 2 gives y - 384.
            this.Location = new Point(x - 400, y - (intSN + 1) * 128);		//显示在屏幕右下角
            this.pictureBoxIcon.Image = global::NetSurfer.Properties.Resources.InfomationFlash;

            this.Visible = true;		//显示自身

            //窗口显示定时器，到时间后窗口执行自我隐藏
            tmrFlash = new System.Timers.Timer(3500);  //停留时间
            tmrFlash.Elapsed += new ElapsedEventHandler(FormQuit);
            tmrFlash.AutoReset = true;
            tmrFlash.SynchronizingObject = this;  // 在窗体线程中执行
            tmrFlash.Enabled = true;

            //显示是否开始淡出
            tmrStartDisappear = new System.Timers.Timer(1000);  //停留时间
            tmrStartDisappear.Elapsed += new ElapsedEventHandler(FormStartDisappear);
            tmrStartDisappear.AutoReset = true;
            tmrStartDisappear.SynchronizingObject = this;  // 在窗体线程中执行
            tmrStartDisappear.Enabled = true;
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void FormQuit(object source, ElapsedEventArgs e)
        {
            // A file holding 3 is rewritten as 2. A missing file reads as 0 and is written as -1,
            // and a negative value is treated as 1, so it is written back as 0.
            intNFNum = ReadInformationFlashNum();
            if (intNFNum < 0) intNFNum = 1;
            intNFNum--;
            WriteInformationFlashNum();
            // Stopping the timers before Close keeps further ticks from being marshalled onto the
            // closed form.
            tmrFlash.Enabled = false;
            tmrShadow.Enabled = false;
            tmrStartDisappear.Enabled = false;
            this.Close();
        }
        /// <summary>
        /// 变浅
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void FormShadow(object source, ElapsedEventArgs e)
        {
            try
            {
                double dblOpa = this.Opacity;
                dblOpa = dblOpa - 0.1;
                // Rounding through a two-decimal string stops binary drift such as
                // 0.7000000000000001 from building up; ten steps take 1.0 to 0. Errors are
                // ignored.
                dblOpa = double.Parse(dblOpa.ToString("0.00"));
                this.Opacity = dblOpa;
            }
            catch
            {
            }
        }
        private int ReadInformationFlashNum()
        {
            System.IO.FileInfo fiFile = new FileInfo(strInformationFlashNum);
            if (fiFile.Exists)   // 如文件存在
            {
                string strLine;
                if (!IsFileInUse(fiFile.Name))
                {
                    StreamReader objFileStream = new StreamReader(strInformationFlashNum, System.Text.Encoding.ASCII);
                    strLine = objFileStream.ReadLine();
                    // int.Parse throws if the first line is not an integer.
                    intNFNum = int.Parse(strLine);
                    objFileStream.Close();
                }
            }
            else
            {
                intNFNum = 0;
            }
            return intNFNum;
        }
        /// <summary>
        /// 写InformationFlashNum文件
        /// </summary>
        private void WriteInformationFlashNum()
        {
            // The file is deleted first because the writer appends, and the append then creates a
            // fresh one-line file. IsFileInUse on the just-deleted name returns false, so the
            // write goes ahead.
            DeleteFile(strInformationFlashNum);
            System.IO.FileInfo fiFile = new FileInfo(strInformationFlashNum);
            if (!IsFileInUse(fiFile.Name))
            {
                StreamWriter objWriter = new StreamWriter(strInformationFlashNum, true, System.Text.Encoding.ASCII);
                objWriter.WriteLine(intNFNum);
                objWriter.Close();
            }
        }
        private void DeleteFile(string strFileName)
        {
            // Same busy wait as in the browser form: it loops until an exclusive open succeeds.
            System.IO.FileInfo fiFile = new FileInfo(strFileName);
            if (fiFile.Exists)   // 如文件存在
            {
                while (IsFileInUse(fiFile.Name)) { }//如文件被使用，等待，直至被释放为止
                fiFile.Delete();//释放并删除
            }
        }
        private bool IsFileInUse(string fileName)
        {
            // Free only if an exclusive read open succeeds; any exception counts as in use.
            bool inUse = true;
            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileStream fs = null;
                try
                {
                    fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read, System.IO.FileShare.None);

                    inUse = false;
                }
                catch { }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
                return inUse;//true表示正在使用,false没有使用
            }
            else
            {
                return false;//文件不存在则返回false 

            }
        }

        /// <summary>
        /// Empty handler wired by the designer's Load event.
        /// </summary>
        private void InfomationFlash_Load(object sender, EventArgs e)
        {

        }
    }
}
