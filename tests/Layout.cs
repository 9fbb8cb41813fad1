using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckDiskXPEmbedded.Tests
{
    /// <summary>
    /// A fresh install folder for one test, holding the stand-ins from stubs/. Under Mono,
    /// Application.ExecutablePath is the command line's first argument, so that is pointed into the
    /// folder. The folder is also the working directory (where COM2 is linked) and comes first on
    /// PATH (shutdown.exe), and Settings.Init takes its defaults from it.
    /// </summary>
    class Layout
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "vgasign-" + Guid.NewGuid().ToString("N"));

        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public Layout()
        {
            Directory.CreateDirectory(Dir);
            foreach (string stub in new[] { "bin/signend.exe", "bin/KeepAlive.exe", "bin/DlMgr.exe", "docommit.bat", "shutdown.exe" })
                File.Copy(Path.Combine(Stubs, stub), At(Path.GetFileName(stub)));
            mono_runtime_set_main_args(1, new[] { At("CheckDiskXPEmbedded.exe") });
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.CurrentDirectory = Dir;
            Settings.Init();
        }

        public string At(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>Starts the display controller's stand-in, which links COM2 in the folder.</summary>
        public Process StartController()
        {
            Process controller = Process.Start(new ProcessStartInfo(Path.Combine(Stubs, "v2ss"), Dir) { UseShellExecute = false });
            WaitFor(() => File.Exists(At("COM2")));
            return controller;
        }

        public static void WaitFor(Func<bool> done, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.True(done());
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs body on a UI thread of its own and waits for that thread to end.</summary>
        public static void RunUI(ThreadStart body, int seconds = 60)
        {
            Thread ui = new Thread(body);
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(seconds * 1000));
        }

        /// <summary>
        /// Runs start on a UI thread until the tray monitor is up, hands the monitor to atTray on
        /// that thread, and waits for the thread to end.
        /// </summary>
        public static void RunToTray(ThreadStart start, Action<FormMain> atTray)
        {
            FormMain main = null;
            RunUI(() =>
            {
                new Thread(() =>
                {
                    WaitFor(() => (main = Application.OpenForms.OfType<FormMain>().FirstOrDefault()) != null && main.IsHandleCreated, 60);
                    main.BeginInvoke(new Action(() => atTray(main)));
                }).Start();
                start();
            }, 90);
        }
    }
}
