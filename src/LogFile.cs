/*
 * Each constructor appends one line to an ASCII text file and closes it at once, so no writer
 * stays open between entries.
 */
using System;
using System.Text;
using System.IO;

namespace NetSurfer
{
    class LogFile
    {
        public LogFile()
        {
            // Append mode creates log.asc in the working directory if it is absent, and any
            // character outside ASCII is written as a question mark.
            StreamWriter objWriter = new StreamWriter("log.asc", true, System.Text.Encoding.ASCII);
            objWriter.WriteLine(DateTime.Now);
            objWriter.Close();
        }
        public LogFile(string strLine)
        {
            StreamWriter objWriter = new StreamWriter("log.asc", true, System.Text.Encoding.ASCII);
            objWriter.WriteLine(strLine);
            objWriter.Close();
        }
        public LogFile(string strName,string strLine)
        {
            StreamWriter objWriter = new StreamWriter(strName, true, System.Text.Encoding.ASCII);
            objWriter.WriteLine(strLine);
            objWriter.Close();
        }
    }
}
