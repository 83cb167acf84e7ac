/*
 * These tests check the traffic readout in labelTraffic: one test feeds ReadTraffic text in the
 * format of netstat -e from a file, and the other runs a download and reads the live label.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static NetSurfer.Tests.ProgramDriver;

namespace NetSurfer.Tests
{
    public class TrafficTests
    {
        /// <summary>
        /// Builds two samples that differ only in the Bytes line, which carries the received and
        /// sent counters.
        /// </summary>
        static string NetstatE(long lngReceived, long lngSent)
        {
            return "Interface Statistics\r\n\r\n                           Received            Sent\r\n\r\n"
                + "Bytes                    " + lngReceived + "      " + lngSent + "\r\n"
                + "Unicast packets             4419006         2728048\r\n";
        }

        [Fact]
        public void ReadTraffic_GivesTheRatesBetweenTwoSamples_AndSkipsAMissingFile()
        {
            string strTrafficFile = Path.Combine(NewLocalDir(), SpeedMonitor.strTrafficResultFile);
            MainForm mainForm = new MainForm();
            Label labelTraffic = Find<Label>(mainForm, "labelTraffic");

            File.WriteAllText(strTrafficFile, NetstatE(3011252052, 1008567470));
            mainForm.ReadTraffic(strTrafficFile);
            // A first sample has nothing to compare with, so no rate is shown.
            Assert.Equal("", labelTraffic.Text);
            File.Delete(strTrafficFile);
            // A missing file is skipped without clearing the first sample, so the next reading is
            // compared against it.
            mainForm.ReadTraffic(strTrafficFile);
            File.WriteAllText(strTrafficFile, NetstatE(3011252052 + 40960, 1008567470 + 10240));
            mainForm.ReadTraffic(strTrafficFile);
            // The expected figures divide each difference in KB by 2: 40960/1024 = 40 KB gives
            // 20.00, and 10240/1024 = 10 KB gives 5.00.
            Assert.Equal("Receive: 20.00 KB/s    Send: 5.00 KB/s", labelTraffic.Text);
        }

        [Fact]
        public void Monitor_StartedWithATest_ShowsTheMachinesRates()
        {
            MainForm mainForm = Start();
            try
            {
                Fill(mainForm, "pub", "textBoxFTPDLFiles", "test1M.bin", "textBoxLocalDir", NewLocalDir());
                Click(mainForm, "buttonDownload");
                // Starting a download is expected to start the monitor, so the test waits until
                // the label holds any text.
                WaitFor(() => Text(mainForm, "labelTraffic").Length > 0, "traffic rates");
                Assert.Matches(new Regex(@"^Receive: \d+\.\d\d KB/s    Send: \d+\.\d\d KB/s$"), Text(mainForm, "labelTraffic"));
            }
            finally
            {
                CloseProgram(mainForm);
            }
        }
    }
}
