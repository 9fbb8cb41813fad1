/*
 * Drives the program's start-up path in a fresh install folder built by Layout: Main through the
 * entry point, the controller link over COM2, Settings.Init, the launcher and the start-up
 * overlay. Each test first writes the INI or command files it needs, then runs the code on a UI
 * thread of its own, then checks what was left on disk: the log and its rotated copy, path.ini,
 * and the .ran files the launched programs write.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Ini;
using Xunit;

namespace CheckDiskXPEmbedded.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Calls the assembly's entry point by reflection with an empty argument array, as the
        /// runtime would start the program.
        /// </summary>
        static void RunMain()
        {
            typeof(Settings).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }

        [Fact]
        public void MainResetsTheControllerLogsRecordsThePathAndLaunches()
        {
            Layout layout = new Layout();
            File.WriteAllText(layout.At("config.ini"), "[startup]\nvgasign=on\n");
            // Started before Main so that COM2 already exists when Main opens it; the finally
            // block kills it even when an assertion fails.
            Process controller = layout.StartController();
            try
            {
                // Closing the monitor as soon as it is up ends Application.Run, so the UI thread
                // finishes and RunToTray returns.
                Layout.RunToTray(RunMain, main => main.Close());
            }
            finally
            {
                controller.Kill();
            }
            string log = File.ReadAllText(layout.At("fsMonitorLog.txt"));
            Assert.Contains(">>Enter debug mode.", log);
            Assert.Contains("V2SS", log);
            Assert.Equal(layout.Dir, new IniFile(layout.At("path.ini")).IniReadValue("content", "path"));
            // Polled, because the launcher does not wait for signend.exe to finish writing its
            // .ran file.
            Layout.WaitFor(() => File.Exists(layout.At("signend.exe.ran")));
        }

        [Fact]
        public void MainWithoutControllerSkipsPathIniButLaunches()
        {
            Layout layout = new Layout();
            File.WriteAllText(layout.At("config.ini"), "[startup]\nvgasign=on\n");
            Layout.RunToTray(RunMain, main => main.Close());
            // With no COM2 linked, path.ini is expected not to appear, while the launch still
            // happens.
            Assert.False(File.Exists(layout.At("path.ini")));
            Layout.WaitFor(() => File.Exists(layout.At("signend.exe.ran")));
        }

        [Fact]
        public void ControllerResetsAgainFromDebugModeAndCloseRotatesABigLog()
        {
            Layout layout = new Layout();
            // 1,000,001 bytes, one over a million; the whole file is expected to move to
            // fsMonitorLog.bak when the log is rotated.
            File.WriteAllText(layout.At("fsMonitorLog.txt"), new string('x', 1000001));
            Process controller = layout.StartController();
            try
            {
                V2ssCtrl first = new V2ssCtrl();
                first.Open();
                Assert.True(first.EnterDebugMode());
                first.Close();

                // A second session on a fresh port must be able to enter debug mode again after
                // the first one closed.
                V2ssCtrl again = new V2ssCtrl();
                again.Open();
                // The && means Reboot is sent only once debug mode is confirmed; its reply is
                // expected to put ">>Unknown command." in the log.
                Assert.True(again.EnterDebugMode() && again.Reboot());
                again.Close();
            }
            finally
            {
                controller.Kill();
            }
            Assert.Equal(1000001, new FileInfo(layout.At("fsMonitorLog.bak")).Length);
            string log = File.ReadAllText(layout.At("fsMonitorLog.txt"));
            Assert.Contains(">>Enter debug mode.", log);
            Assert.Contains(">>Unknown command.", log);
            Assert.Contains("V2SS", log);
        }

        [Fact]
        public void InitTakesSetupPathsAndKeepsDefaultsWhenEmpty()
        {
            Layout layout = new Layout();
            // Section, key and value are written with mixed case and spaces, so " /srv/sign" must
            // be read trimmed, and the empty LogPath must leave the default in the install folder.
            File.WriteAllText(layout.At("config.ini"), "[setup]\nmonitorpath = /srv/sign\nLogPath=\n");
            Settings.Init();
            Assert.Equal("/srv/sign", Settings.DataPath);
            Assert.Equal(layout.At("fsMonitorLog.txt"), Settings.LogPath);
        }

        [Fact]
        public void StartSoftwareStartsJustTheProgramsThatAreOn()
        {
            Layout layout = new Layout();
            File.WriteAllText(layout.At("config.ini"), "[startup]\nvgasign=on\nkeepalive=off\ndlmgr=ON\n");
            // signend.exe is removed although vgasign is on, so its start fails and the launcher
            // must go on to dlmgr, whose "ON" counts as on.
            File.Delete(layout.At("signend.exe"));
            Layout.RunToTray(() => SoftwareLancher.StartSoftware(layout.Dir), main => main.Close());
            Layout.WaitFor(() => File.Exists(layout.At("DlMgr.exe.ran")));
            // KeepAlive's turn comes before dlmgr's, so once DlMgr has run, a missing
            // KeepAlive.exe.ran shows it was skipped.
            Assert.False(File.Exists(layout.At("KeepAlive.exe.ran")));
        }

        [Fact]
        public void OverlayTakesTheSignRectangleScrollsOnceAndCloses()
        {
            Layout layout = new Layout();
            // BinaryWriter writes four 32-bit integers: left 10, top 20, width 200, height 40,
            // which the overlay is expected to take as its bounds.
            using (BinaryWriter writer = new BinaryWriter(File.Create(layout.At("NewState2.cmd"))))
                foreach (int value in new[] { 10, 20, 200, 40 })
                    writer.Write(value);
            File.WriteAllText(layout.At("startup.ini"), "[settings]\nShowIP=1\n");
            string text = null;
            Rectangle shown = Rectangle.Empty, fallback = Rectangle.Empty;
            bool sawText = false;
            Layout.RunUI(() =>
            {
                FormStartUp overlay = new FormStartUp();
                text = Layout.Field<string>(overlay, "mOutput");
                // Bounds are captured while the form is closing, before it is disposed.
                overlay.FormClosing += (s, e) => shown = overlay.Bounds;
                // A 5 ms timer on the same UI thread samples the screen under the overlay while
                // its dialog loop runs.
                System.Windows.Forms.Timer look = new System.Windows.Forms.Timer { Interval = 5, Enabled = true };
                look.Tick += (s, e) =>
                {
                    using (Bitmap screen = new Bitmap(200, 40))
                    {
                        using (Graphics g = Graphics.FromImage(screen))
                            g.CopyFromScreen(10, 20, 0, 0, screen.Size);
                        // Letters give many edges along a line through the text's middle; a filled quad gives one.
                        bool[] lit = Enumerable.Range(0, 200).Select(x => screen.GetPixel(x, 20).R > 127).ToArray();
                        // A change from bright to dark along the row is one edge; 6 or more mean
                        // letters, and |= keeps a single sighting for the rest of the run.
                        sawText |= Enumerable.Range(1, 199).Count(x => lit[x] != lit[x - 1]) >= 6;
                    }
                };
                overlay.ShowDialog();
                look.Dispose();
                // Eight zero bytes give a width and height of 0, and ReadSignRect is expected to
                // fall back to 96x48 at the origin.
                File.WriteAllBytes(layout.At("NewState2.cmd"), new byte[8]);
                fallback = overlay.ReadSignRect();
            });
            Assert.StartsWith("Version: 1.0.0.0   Pos: 10x20 Size: 200x40   IP: ", text);
            Assert.Equal(new Rectangle(10, 20, 200, 40), shown);
            Assert.True(sawText);
            Assert.Equal(new Rectangle(0, 0, 96, 48), fallback);
        }
    }
}
