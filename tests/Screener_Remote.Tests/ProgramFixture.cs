using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Screener_Remote;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Screener_Remote.Tests
{
    /// <summary>
    /// The program as a user starts it: Program.Main on a UI thread of its own, in run/ beside the
    /// helpers that stubs/build.sh puts there, with a recorder stand-in (computer TESTREC, channels
    /// "Cam A" and "Cam B") on a discovery port of its own.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public const string Computer = "TESTREC";
        public static readonly string ClipFolder = "/" + Computer + "/D$/CLIPS/";
        public MainForm Form;
        /// <summary>What the recorder stand-in printed: the messages it received, one a line.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> RecorderLog = new System.Collections.Concurrent.ConcurrentQueue<string>();
        private readonly Process Recorder;

        public ProgramFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Screener_Remote.csproj"))) root = Path.GetDirectoryName(root);
            string run = Path.Combine(root, "run");
            Directory.SetCurrentDirectory(run);
            if (Directory.Exists(ClipFolder)) Directory.Delete(ClipFolder, true);
            Environment.SetEnvironmentVariable("NDI_DISCOVERY_PORT", "5961");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "Recorder.exe " + Computer + " \"Cam A\" \"Cam B\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = run
            };
            Recorder = Process.Start(psi);
            Recorder.OutputDataReceived += (o, e) => { if (e.Data != null) RecorderLog.Enqueue(e.Data); };
            Recorder.BeginOutputReadLine();
            Assert.True(WaitFor(() => RecorderLog.Count > 0, 10000));

            Thread ui = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(WaitFor(() => (Form = Misc.gMain) != null && Form.IsHandleCreated && Form.ChanUIs[1] != null && Form.ChanUIs[1].Active, 30000));
            Assert.True(WaitFor(() => Form.ClipDirPanel.FWatchers.Count > 0 && !Form.ChanUIs[0].ndiChannel.StoragePath.Equals(""), 10000));
        }

        public void Dispose()
        {
            // Under Mono, Application.Run on this thread at times stays in its message loop after
            // the main form is closed and disposed, and the test domain then never unloads.
            try { Ui(() => { Form.Close(); if (Form.IsDisposed) Application.ExitThread(); }); } catch { }
            try { Recorder.Kill(); } catch { }
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Starts the action on the UI thread without waiting: for dialogs.</summary>
        public void UiAsync(Action a)
        {
            Form.BeginInvoke(a);
        }

        public bool WaitFor(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                try
                {
                    if (done()) return true;
                }
                catch { }
                Thread.Sleep(100);
            }
            return false;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>An open form of the given type, once it is shown.</summary>
        public T OpenForm<T>() where T : Form
        {
            T found = null;
            WaitFor(() => (found = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, 10000);
            return found;
        }

        /// <summary>
        /// Waits for a message box and presses its button; returns the box's text.
        /// </summary>
        public string Answer(string button)
        {
            Form box = null;
            WaitFor(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox")))) != null, 10000);
            Assert.NotNull(box);
            return Ui(() =>
            {
                string text = Field<string>(box, "msgbox_text");
                Button b = box.Controls.OfType<Button>().First(x => x.Text.Replace("&", "") == button);
                b.PerformClick();
                return text;
            });
        }

        public string[] ClipNames()
        {
            return Ui(() => Form.ClipDirPanel.CliplistLv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
