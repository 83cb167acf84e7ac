/*
 * Samples network interface statistics by having cmd.exe run a generated batch file that redirects
 * "netstat -e" output into traffic.txt. Run repeats this fifteen times, 2000 ms apart. Each round
 * first deletes the previous batch and result files, waiting until nothing else holds them, then
 * rewrites the batch and runs it to completion. Both files are resolved against the current
 * working directory.
 */
using System.Text;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace NetSurfer
{
    class SpeedMonitor
    {
        public const string strSpeedBatFile="speed.bat";
        public const string strTrafficResultFile="traffic.txt";
        /// <summary>
        /// This is the pause in milliseconds after each round, so fifteen rounds add 30 s of sleep
        /// on top of netstat's own run time.
        /// </summary>
        public const int TimeMargin=2000;

        public SpeedMonitor()
        {
        }

        public void Run()
        {
            for (int i = 0; i < 15; i++)
            {
                if (TrafficGenerate() == false)
                    return;
                RUNBatFile();
                Thread.Sleep(TimeMargin);
            }
        }

        private bool TrafficGenerate()
        {
            FileInfo fileInfo = new FileInfo(strSpeedBatFile);
            if (fileInfo.Exists)
            {
                while (IsFileInUse(fileInfo.Name)) ;
                fileInfo.Delete();
            }
            fileInfo = new FileInfo(strTrafficResultFile);
            if (fileInfo.Exists)
            {
                while (IsFileInUse(fileInfo.Name)) ;
                fileInfo.Delete();
            }
            // Append mode meets a freshly deleted file here, so the batch always holds exactly one
            // line.
            StreamWriter streamWriter = new StreamWriter(strSpeedBatFile, true, Encoding.ASCII);
            streamWriter.WriteLine("netstat -e > " + strTrafficResultFile);
            streamWriter.Close();
            return true;
        }

        private void RUNBatFile()
        {
            Process p = new Process();
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.Arguments = "/c " + strSpeedBatFile;
            p.Start();
            // Waiting for exit ensures traffic.txt is fully written before the sleep and before
            // the next round deletes it.
            p.WaitForExit();
        }

        /// <summary>
        /// Reports a file as in use whenever an exclusive read open fails for any reason. A missing
        /// file counts as not in use, which ends the wait loops in TrafficGenerate.
        /// </summary>
        private bool IsFileInUse(string fileName)
        {
            bool inUse = true;

            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    inUse = false;
                }
                catch
                {
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
                return inUse;
            }
            else
                return false;
        }    
    }
}
