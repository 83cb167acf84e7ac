using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Text;

namespace NetSurfer
{
    static class Ftpwebreq
    {
        /// <summary>
        /// Windows Forms needs the entry thread to be a single-threaded apartment for its controls
        /// and common dialogs.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            // Cases traced: no arguments, or just "NS_AUTO_MODE", start MainForm(). "NS_AUTO_MODE
            // x" starts MainForm("x"). Anything else, such as "foo" or three arguments, falls
            // through to the parameterless form at the end.
            if (Args.Length < 1)
            {
                NoArgEntryMain();
                return;
            }
            else if (Args.Length == 1 && Args[0].Equals("NS_AUTO_MODE"))
            {
                NoArgEntryMain();
                return;
            }
            else if (Args.Length == 2 && Args[0].Equals("NS_AUTO_MODE"))
            {
                WithArgEntryMain(Args[1]);
                return;
            }
            NoArgEntryMain();
            return;
        }

        /// <summary>
        /// Any exception that escapes the message loop is written to the console, and the process
        /// then ends normally.
        /// </summary>
        static private void NoArgEntryMain()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception exs)
            {
                Console.WriteLine(exs.ToString());
            }
        }

        /// <summary>
        /// Same as NoArgEntryMain, except that the second command-line argument goes to MainForm's
        /// constructor.
        /// </summary>
        static private void WithArgEntryMain(string strSelection)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm(strSelection));
            }
            catch (Exception exs)
            {
                Console.WriteLine(exs.ToString());
            }
        }
    }

    class FtpOperation
    {
        string strIp = "";
        string ftpUserID = "";
        string ftpPassword = "";
        string strDir = "";
        string lastErrorMsg = "";
        /// <summary>
        /// filepath and filename are set only by Download; GetLocalFileInfo reads them, so it gives
        /// a meaningful answer only after a Download call.
        /// </summary>
        string filepath = "";
        string filename = "";
        long ftpfilesize = 0;
        /// <summary>
        /// Set by Upload from the local file's length before the transfer starts, so it holds the
        /// full size even if the upload then fails.
        /// </summary>
        long ftpULfilesize = 0;

        public FtpOperation(string ip, string id, string pw, string dir)
        {
            strIp = ip;
            ftpUserID = id;
            ftpPassword = pw;
            strDir = dir;
        }

        public long GetFtpULFileSize()
        {
            return ftpULfilesize;
        }

        public long GetFtpFileSize()
        {
            return ftpfilesize;
        }

        public string GetLastErrorMsg()
        {
            return lastErrorMsg;
        }

        public EnumFtpRnt Upload(string ULPath, string fileName)
        {   
            FileInfo fileInf;           

            fileInf = new FileInfo(ULPath);
            // A missing local file returns OP_NOFILE without contacting the server, and it leaves
            // ftpULfilesize at its previous value.
            if (!fileInf.Exists)
            {                
                return EnumFtpRnt.OP_NOFILE;
            }

            ftpULfilesize = fileInf.Length;
            string uri = "ftp://" + strIp + "/" + strDir + "/" + fileName;
            Uri URI = new Uri(uri);
            System.Net.FtpWebRequest req = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(URI);
            req.Credentials = new System.Net.NetworkCredential(ftpUserID, ftpPassword);
            // With KeepAlive off, the control connection is closed once the request completes
            // instead of being pooled.
            req.KeepAlive = false;
            req.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
            req.UseBinary = true;
            req.ContentLength = fileInf.Length;
            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;
            FileStream fs = fileInf.OpenRead();
            try
            {
                System.IO.Stream strm = req.GetRequestStream();
                // The file is copied in 2048-byte chunks until Read returns 0; a 5000-byte file
                // goes out as writes of 2048, 2048 and 904 bytes.
                contentLen = fs.Read(buff, 0, buffLength);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                }
                strm.Close();
                fs.Close();
                return EnumFtpRnt.OP_OK;
            }
            catch (Exception ex)
            {
                // The stored text is the full exception, including its stack trace.
                lastErrorMsg = ex.ToString();
                return EnumFtpRnt.OP_EXCEPTION;
                
            }
        }

        /// <summary>
        /// Asks the server for the size of dir/fileName. It returns 0 both for an empty remote file
        /// and for any error, so callers must check GetLastErrorMsg to tell them apart.
        /// </summary>
        public long SizeOfULFile (string fileName)
        {
            System.Net.FtpWebRequest request;
            string  uri = "ftp://" + strIp + "/" + strDir + "/" + fileName;
            Uri ftpsURI = new Uri(uri);
            try
            {
                request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(ftpsURI);
                request.Method = System.Net.WebRequestMethods.Ftp.GetFileSize;
                request.UseBinary = true;
                request.Credentials = new System.Net.NetworkCredential(ftpUserID, ftpPassword);
                System.Net.FtpWebResponse NewUploadFileRespond =(System.Net.FtpWebResponse) request.GetResponse();
    
                return NewUploadFileRespond.ContentLength;
            }
            catch (Exception ex)
            {
                lastErrorMsg = ex.ToString();
                return 0;
            }
        }
            
        public EnumFtpRnt Download(string filePath, string fileName)
        {
            // Stored before the transfer, so GetLocalFileInfo can locate the local copy even if
            // the download fails partway.
            filename = fileName;
            filepath = filePath;

            Uri ftpsURI = new Uri("ftp://" + strIp + "/" + strDir + "/" + fileName);

            try
            {
                // The local file is created or truncated before the request is sent, so a failed
                // request can leave an empty or partial file at filePath\fileName.
                FileStream outputStream = new FileStream(filePath + "\\" + fileName, FileMode.Create);

                System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(ftpsURI);
                request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.Credentials = new System.Net.NetworkCredential(ftpUserID, ftpPassword);
                System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)request.GetResponse();

                System.IO.Stream ftpStream = response.GetResponseStream();

                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                // Uses the same 2048-byte chunk loop as Upload, stopping when the response stream
                // returns 0 bytes.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }

                ftpStream.Close();
                outputStream.Close();
                response.Close();
                return EnumFtpRnt.OP_OK;
            }

            catch (Exception ex)
            {
                lastErrorMsg = ex.ToString();
                return EnumFtpRnt.OP_EXCEPTION;  
            }

        }

        /// <summary>
        /// Returns the length of the local file last named by Download, or 0 when that file is
        /// empty or missing; FileInfo.Length throws FileNotFoundException in the missing case.
        /// </summary>
        public long GetLocalFileInfo()
        {
            FileInfo localFileInfo = new FileInfo(filepath + "\\" + filename);
            try
            {
                if (localFileInfo.Length == 0)
                {
                    return 0;
                }
                else
                {
                    return localFileInfo.Length;
                }
            }
            catch (FileNotFoundException)
            {
                return 0;
            }
        }
 
        public string[] GetFileList()
        {
            // The trailing slash makes the URL name the directory itself, so the request lists its
            // contents.
            System.Uri Dir = new System.Uri("ftp://" + strIp + "/" + strDir + "/");
            StringBuilder result = new StringBuilder();
           
            try
            {
                System.Net.FtpWebRequest Request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(Dir);
                Request.UseBinary = true;
                Request.Credentials = new System.Net.NetworkCredential(ftpUserID, ftpPassword);
                // ListDirectory returns bare names, one per line, with no sizes or dates.
                Request.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                Request.KeepAlive = false;                
                System.Net.WebResponse Response = Request.GetResponse();

                System.Text.Encoding code = System.Text.Encoding.GetEncoding("GB2312");   //chinese encoding
                System.IO.StreamReader reader = new System.IO.StreamReader(Response.GetResponseStream(), code);
                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }
                // Drops the final newline added by the loop so that Split yields no empty last
                // entry; for example, lines "a" and "b" become "a\nb\n", then "a\nb", then
                // ["a","b"].
                if (result.Length > 0) result.Remove(result.ToString().LastIndexOf('\n'), 1);
                reader.Close();
                Response.Close();

                // An empty listing yields an empty array, while a failure yields null.
                return result.Length > 0 ? result.ToString().Split('\n') : new string[0];
               
            }
            catch (Exception e)
            {
                lastErrorMsg = e.ToString();
                return null;
            }
        }
    }
}
