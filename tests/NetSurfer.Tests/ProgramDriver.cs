using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetSurfer.Tests
{
    /// <summary>
    /// Starts NetSurfer through its own Main on a UI thread of its own and uses its windows as a user does.
    /// Needs what run.sh sets up: the FTP server on 127.0.0.1:2121, a DISPLAY, stubs/ on PATH, MONO_IOMAP=all.
    /// </summary>
    static class ProgramDriver
    {
        public const string strServer = "127.0.0.1:2121";

        public static MainForm Start(params string[] args)
        {
            Control.CheckForIllegalCrossThreadCalls = true;   // as under a debugger: a control touched off its own thread throws
            // Runs the assembly's own Main, so its setup happens as in a real start. The thread is
            // STA, as Windows Forms needs.
            Thread threadUI = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            threadUI.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the program hangs.
            threadUI.IsBackground = true;
            threadUI.Start();
            MainForm mainForm = null;
            // mono's Form notes when Shown is raised, after Load: input given before that would run inside Load
            FieldInfo shownRaised = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);
            WaitFor(() => (mainForm = OpenForm<MainForm>()) != null && (bool)shownRaised.GetValue(mainForm), "MainForm shown");
            return mainForm;
        }

        /// <summary>Closes the program once its notes have closed: a note closes itself on the program's UI thread, which ends with MainForm.</summary>
        public static void CloseProgram(MainForm mainForm)
        {
            WaitFor(() => OpenForm<InfomationFlash>() == null, "the notes to close", 10);
            Close(mainForm);
        }

        public static void Close(Form form)
        {
            // Close must run on the form's own thread.
            form.Invoke(new MethodInvoker(form.Close));
        }

        public static T Find<T>(Form form, string strName) where T : Control
        {
            // The search includes nested controls. An unknown name throws, since [0] is taken from
            // an empty array.
            return (T)form.Controls.Find(strName, true)[0];
        }

        public static string Text(Form form, string strName)
        {
            // The text is read on the form's thread, because cross-thread calls throw.
            return (string)form.Invoke(new Func<string>(() => Find<Control>(form, strName).Text));
        }

        /// <summary>Fills the server fields and the given ones, as a user types them.</summary>
        public static void Fill(Form form, string strDir, params string[] strNameValues)
        {
            form.Invoke(new MethodInvoker(() =>
            {
                Find<TextBox>(form, "textBoxFTPServer").Text = strServer;
                Find<TextBox>(form, "textBoxUser").Text = "anonymous";
                Find<TextBox>(form, "textBoxFTPDir").Text = strDir;
                // Names and values come in pairs. An odd count throws at i + 1.
                for (int i = 0; i < strNameValues.Length; i += 2)
                    Find<TextBox>(form, strNameValues[i]).Text = strNameValues[i + 1];
            }));
        }

        /// <summary>Clicks without waiting, so that a dialog that the click opens does not block the test.</summary>
        public static void Click(Form form, string strButton)
        {
            form.BeginInvoke(new MethodInvoker(Find<Button>(form, strButton).PerformClick));
        }

        public static string WaitForResult(Form form, string strPart)
        {
            string strResult = null;
            WaitFor(() => (strResult = Text(form, "labelResult")).Contains(strPart), "result with \"" + strPart + "\"");
            return strResult;
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault();
        }

        /// <summary>Waits for a message box, closes it and returns its caption and text.</summary>
        public static string CloseMessageBox()
        {
            Form messageBox = null;
            // Mono's message box type is not public, so it is matched by name.
            WaitFor(() => (messageBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, "a message box");
            // Gives "caption|text". The text is only held in a private field.
            string strText = messageBox.Text + "|" + messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(messageBox);
            Close(messageBox);
            return strText;
        }

        public static void WaitFor(Func<bool> condition, string strWhat, int intSeconds = 20)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(intSeconds);
            // The condition is always checked at least once. The deadline only fails the test
            // after a miss.
            while (!condition())
            {
                Assert.True(DateTime.Now < dtEnd, "timed out waiting for " + strWhat);
                Thread.Sleep(100);
            }
        }

        public static string NewLocalDir()
        {
            // The 32 hex digits make every directory new; none are deleted.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "netsurfer-test-" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
