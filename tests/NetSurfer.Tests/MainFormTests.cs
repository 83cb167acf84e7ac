/*
 * Each test starts NetSurfer through ProgramDriver, types into its fields and clicks its buttons,
 * then judges the outcome by the text of labelResult, by message boxes, by files written to a
 * fresh local folder or by note windows. Settings and command-line arguments are set before the
 * form starts, because the tests expect the form to pick them up when it opens. The expected sizes
 * assume the FTP server at strServer serves test256K.bin (262144 bytes) and test1M.bin (1048576
 * bytes) from its pub folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NetSurfer.Tests.ProgramDriver;

namespace NetSurfer.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The finally block closes the program even when an assertion throws, so the next test
        /// does not find forms left open by this one.
        /// </summary>
        static void Run(Action<MainForm> test, params string[] args)
        {
            MainForm mainForm = Start(args);
            try
            {
                test(mainForm);
            }
            finally
            {
                CloseProgram(mainForm);
            }
        }

        [Fact]
        public void Start_ShowsTheFieldsOfTheLastRun_AndWaitsForTheUser()
        {
            // These values are set only in memory, not saved; with NS_AUTO_MODE but no file list,
            // the form is expected to show them and stay at Ready.
            Properties.Settings.Default.FTPDir = "pub";
            Properties.Settings.Default.ULFile = "/tmp/last-run.bin";
            Run(mainForm =>
            {
                Assert.Equal("pub", Text(mainForm, "textBoxFTPDir"));
                Assert.Equal("/tmp/last-run.bin", Text(mainForm, "textBoxULFile"));
                Assert.NotNull(mainForm.Icon);
                Assert.Equal("Ready", Text(mainForm, "labelResult"));
            }, "NS_AUTO_MODE");
        }

        [Fact]
        public void AutoMode_DownloadsTheSelectionAtOnce_WithTheServerFieldsOfTheLastRun()
        {
            string strLocalDir = NewLocalDir();
            Properties.Settings.Default.FTPServer = strServer;
            Properties.Settings.Default.FTPUser = "anonymous";
            Properties.Settings.Default.FTPDir = "pub";
            Properties.Settings.Default.LocalDir = strLocalDir;
            // Save stores the values as the last run's fields, and Reload then refreshes the
            // in-memory copy from that store.
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            Run(mainForm =>
            {
                // Waits only for the message for the last file in the list, then expects both
                // files to be on disk in full.
                WaitForResult(mainForm, "Download test1M.bin: 1048576 bytes in ");
                Assert.Equal(262144, new FileInfo(Path.Combine(strLocalDir, "test256K.bin")).Length);
                Assert.Equal(1048576, new FileInfo(Path.Combine(strLocalDir, "test1M.bin")).Length);
            }, "NS_AUTO_MODE", "test256K.bin,test1M.bin");
        }

        [Fact]
        public void Browse_PutsTheCheckedServerFilesIntoTheDownloadField()
        {
            Run(mainForm =>
            {
                Fill(mainForm, "pub");
                Click(mainForm, "buttonBrowse");
                FtpFileShow ftpFileShow = null;
                WaitFor(() => (ftpFileShow = OpenForm<FtpFileShow>()) != null, "FtpFileShow");
                CheckedListBox listBox = Find<CheckedListBox>(ftpFileShow, "FTPFileListBox");
                // The listing fills in after the dialog opens, so the test waits for a known file
                // before checking any items.
                WaitFor(() => listBox.Items.Contains("test256K.bin"), "the server's files");
                // Items are checked on the dialog's own thread, because ProgramDriver makes any
                // cross-thread control access throw.
                ftpFileShow.Invoke(new MethodInvoker(() =>
                {
                    listBox.SetItemChecked(listBox.Items.IndexOf("test1M.bin"), true);
                    listBox.SetItemChecked(listBox.Items.IndexOf("test256K.bin"), true);
                    Find<Button>(ftpFileShow, "buttonDLOk").PerformClick();
                }));
                Assert.Equal("test1M.bin,test256K.bin", Text(mainForm, "textBoxFTPDLFiles"));
            });
        }

        [Fact]
        public void Browse_ListsAnEmptyServerFolderAsEmpty_ReportsAMissingOne_AndAsksForAFileWhenNoneIsChecked()
        {
            // The folder must exist on the server so that its listing is empty rather than
            // missing.
            Directory.CreateDirectory("/tmp/netsurfer-ftp/empty");   // under the server's root, see ftp/vsftpd.conf
            Run(mainForm =>
            {
                Fill(mainForm, "empty");
                Click(mainForm, "buttonBrowse");
                FtpFileShow ftpFileShow = null;
                WaitFor(() => (ftpFileShow = OpenForm<FtpFileShow>()) != null, "FtpFileShow");
                // The listing is treated as finished once labelList is hidden, and Visible is read
                // on the dialog's own thread.
                WaitFor(() => !(bool)ftpFileShow.Invoke(new Func<bool>(() => Find<Label>(ftpFileShow, "labelList").Visible)), "the listing");
                Assert.Empty(Find<CheckedListBox>(ftpFileShow, "FTPFileListBox").Items);
                Click(ftpFileShow, "buttonDLOk");
                // CloseMessageBox returns caption, then "|", then text, so an empty caption leaves
                // the bar at the start.
                Assert.Equal("|Please choose your download file!", CloseMessageBox());
                Click(ftpFileShow, "Cancel");
                WaitFor(() => OpenForm<FtpFileShow>() == null, "FtpFileShow to close");

                Fill(mainForm, "nosuchdir");
                Click(mainForm, "buttonBrowse");
                // For a missing folder, the message box's caption carries the error and its text
                // follows the bar.
                Assert.StartsWith("Cannot get files' information!|", CloseMessageBox());
                Click(OpenForm<FtpFileShow>(), "Cancel");
                WaitFor(() => OpenForm<FtpFileShow>() == null, "FtpFileShow to close");
            });
        }

        [Fact]
        public void Download_SavesEachChosenFile_AndShowsItsSpeed()
        {
            string strLocalDir = NewLocalDir();
            Run(mainForm =>
            {
                // The download field is split here on ";", while auto mode is given a
                // ","-separated list.
                Fill(mainForm, "pub", "textBoxFTPDLFiles", "test1M.bin;test256K.bin", "textBoxLocalDir", strLocalDir);
                Click(mainForm, "buttonDownload");
                Assert.EndsWith(" KB/s", WaitForResult(mainForm, "Download test256K.bin: 262144 bytes in "));
                Assert.Equal(1048576, new FileInfo(Path.Combine(strLocalDir, "test1M.bin")).Length);
            });
        }

        [Fact]
        public void Download_OfAMissingServerFile_IsReportedAndLoggedInFull()
        {
            // The size of the log before the run marks where this test's lines begin.
            long lngLogSize = File.Exists("log.asc") ? new FileInfo("log.asc").Length : 0;
            Run(mainForm =>
            {
                Fill(mainForm, "pub", "textBoxFTPDLFiles", "nosuch.bin", "textBoxLocalDir", NewLocalDir());
                Click(mainForm, "buttonDownload");
                WaitForResult(mainForm, "Download nosuch.bin failed: System.Net.WebException");
            });
            // Lines are split on "\n", and Trim removes a trailing "\r" before the exact
            // comparison.
            string[] strLog = File.ReadAllText("log.asc").Substring((int)lngLogSize).Split('\n');
            // DateTime.Parse throws if the first logged line is not a timestamp, which fails the
            // test.
            DateTime.Parse(strLog[0]);
            Assert.Equal("Download test started", strLog[1].Trim());
            Assert.StartsWith("Download nosuch.bin failed: System.Net.WebException", strLog[2]);
            // The full exception text is expected in the log, including a stack frame from the
            // download code.
            Assert.Contains(strLog, strLine => strLine.Contains("at NetSurfer.FtpOperation.Download"));
        }

        [Fact]
        public void Upload_SendsTheFile_AndConfirmsItsSizeOnTheServer()
        {
            string strULFile = Path.Combine(NewLocalDir(), "netsurfer-upload.bin");
            File.WriteAllBytes(strULFile, new byte[100000]);
            Run(mainForm =>
            {
                Fill(mainForm, "pub", "textBoxULFile", strULFile);
                Click(mainForm, "buttonUpload");
                Assert.EndsWith(" KB/s", WaitForResult(mainForm, "Upload netsurfer-upload.bin: 100000 bytes in "));
            });
        }

        /// <summary>
        /// A missing counter file counts as 0.
        /// </summary>
        static int NoteCount()
        {
            try
            {
                return File.Exists(InfomationFlash.strInformationFlashNum) ? int.Parse(File.ReadAllText(InfomationFlash.strInformationFlashNum)) : 0;
            }
            catch (IOException)
            {
                // Returns -1 when the file cannot be read at that moment, which matches no
                // expected count, so a WaitFor polling this keeps retrying; a FormatException from
                // non-numeric text is not caught.
                return -1;
            }
        }

        static InfomationFlash[] Notes()
        {
            return Application.OpenForms.OfType<InfomationFlash>().ToArray();
        }

        [Fact]
        public void Upload_OfAMissingLocalFile_ShowsNotesInTheCornerThatCloseAndCountDown()
        {
            // Both the count and the already open notes are captured first, so the asserts only
            // look at what this upload adds.
            int intCount = NoteCount();
            InfomationFlash[] earlierNotes = Notes();
            Run(mainForm =>
            {
                Fill(mainForm, "pub", "textBoxULFile", "/nonexistent/none.bin");
                Click(mainForm, "buttonUpload");
                WaitForResult(mainForm, "Upload file not found: /nonexistent/none.bin");
                // A single failed upload is expected to raise the counter by 2; for example, from
                // 0 to 2.
                Assert.Equal(intCount + 2, NoteCount());
                InfomationFlash[] notes = Notes().Except(earlierNotes).ToArray();
                Assert.Equal(2, notes.Length);
                // The two notes are stacked 128 pixels apart vertically.
                Assert.Equal(128, Math.Abs(notes[0].Top - notes[1].Top));
                // Both notes are expected to close by themselves within 10 seconds and to bring
                // the counter back to its starting value.
                WaitFor(() => Notes().Except(earlierNotes).Count() == 0 && NoteCount() == intCount, "the notes to close and count down", 10);
            });
        }

        [Fact]
        public void Download_WithAnEmptyField_AsksToFillItIn()
        {
            Run(mainForm =>
            {
                Fill(mainForm, "", "textBoxFTPDLFiles", "test1M.bin");
                Click(mainForm, "buttonDownload");
                // An empty textBoxFTPDir gives this message, whose wording matches that box's Tag,
                // and labelResult staying at Ready shows no download started.
                Assert.Equal("|Please fill in Server Folder!", CloseMessageBox());
                Assert.Equal("Ready", Text(mainForm, "labelResult"));
            });
        }
    }
}
