/*
 * Exercises the tray monitor and its menu, the start-up switches dialog, the parameter backup and
 * the disk-check helpers, each in a fresh Layout folder. Menu actions are reached through private
 * fields and handlers by reflection, on the monitor's UI thread inside RunToTray, and results are
 * read afterwards from the files the actions leave behind: config.ini, copied parameter files and
 * .ran marker files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CheckDiskXPEmbedded.Tests
{
    public class TrayTests
    {
        [Fact]
        public void RightClickOnTheIconOpensTheMenu()
        {
            Layout layout = new Layout();
            bool leftOpens = true, rightOpens = false;
            string[] items = null;
            Layout.RunToTray(() => SoftwareLancher.StartSoftware(layout.Dir), main =>
            {
                ContextMenuStrip menu = Layout.Field<ContextMenuStrip>(main, "contextMenuStrip");
                // The handler is called directly with a null sender; the two calls differ only in
                // the mouse button.
                MethodInfo click = typeof(FormMain).GetMethod("notifyIconSetup_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(main, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                // Visible is read right after each call on the UI thread, so a left click is
                // expected to leave the menu hidden.
                leftOpens = menu.Visible;
                click.Invoke(main, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                rightOpens = menu.Visible;
                // Separators are dropped so that only the command items are compared, in menu
                // order.
                items = menu.Items.Cast<ToolStripItem>().Where(item => !(item is ToolStripSeparator)).Select(item => item.Text).ToArray();
                menu.Close();
                main.Close();
            });
            Assert.False(leftOpens);
            Assert.True(rightOpens);
            Assert.Equal(new[] { "Start Up Software", "Backup Sign Parameters", "Exit" }, items);
        }

        [Fact]
        public void StartUpSoftwareDialogShowsAndSavesTheSwitches()
        {
            Layout layout = new Layout();
            // Section names differ in case from those the code asks for, "On" should count as
            // checked, "yes" should not, and dlmgr has no line yet.
            File.WriteAllText(layout.At("config.ini"), "; sign\n[Setup]\nMonitorPath=\n[STARTUP]\nvgasign=On\nkeepalive=yes\n\n[other]\nx=1\n");
            bool[] shown = null;
            Layout.RunUI(() =>
            {
                FormStartupSetup setup = new FormStartupSetup();
                CheckBox[] boxes = new[] { "checkBoxSignEnd", "checkBoxKeepAlive", "checkBoxDlMgr" }.Select(name => (CheckBox)setup.Controls[name]).ToArray();
                // Read before the dialog is shown, so these are the states the constructor took
                // from config.ini.
                shown = boxes.Select(box => box.Checked).ToArray();
                setup.Shown += (s, e) =>
                {
                    // Shown fires once the dialog is visible; ticking DlMgr and pressing Save
                    // there should write the file and close the dialog so ShowDialog returns.
                    boxes[2].Checked = true;
                    ((Button)setup.Controls["buttonSave"]).PerformClick();
                };
                setup.ShowDialog();
            });
            Assert.Equal(new[] { true, false, false }, shown);
            // Existing switches are rewritten in place as lowercase on/off, dlmgr is inserted
            // after the section's last non-blank line and so before the blank line ahead of
            // [other], and the comment and other sections are kept as they were.
            Assert.Equal("; sign\n[Setup]\nMonitorPath=\n[STARTUP]\nvgasign=on\nkeepalive=off\ndlmgr=on\n\n[other]\nx=1\n", File.ReadAllText(layout.At("config.ini")));
            Layout.WaitFor(() => File.Exists(layout.At("docommit.ran")));
        }

        [Fact]
        public void BackupCopiesTheParameterFilesAndCommits()
        {
            Layout layout = new Layout();
            // Set after Layout's Settings.Init, which would otherwise reset it.
            Settings.DataPath = layout.At("data");
            Directory.CreateDirectory(Settings.DataPath);
            string[] names = { "signend.ini", "SignInfo.ini", "userend.ini", "Bright.brs" };
            foreach (string name in names)
                File.WriteAllText(Path.Combine(Settings.DataPath, name), name);
            Layout.RunToTray(() => SoftwareLancher.StartSoftware(layout.Dir), main =>
            {
                Layout.Field<ContextMenuStrip>(main, "contextMenuStrip").Items["backupFilesToolStripMenuItem"].PerformClick();
                main.Close();
            });
            foreach (string name in names)
                Assert.Equal(name, File.ReadAllText(layout.At(name)));
            // KeepAlive.ini was never created in the data folder, so nothing by that name is
            // expected in the install folder.
            Assert.False(File.Exists(layout.At("KeepAlive.ini")));
            Layout.WaitFor(() => File.Exists(layout.At("docommit.ran")));
        }

        [Fact]
        public void CheckRefillsAMissingDataFolderFromTheBackups()
        {
            Layout layout = new Layout();
            // The data folder itself is not created; the check is expected to return true after
            // rebuilding it from the copy in the install folder.
            Settings.DataPath = layout.At("data");
            File.WriteAllText(layout.At("SignInfo.ini"), "backup");
            Assert.True(DiskCorruptionManager.CheckFilesFromFolder());
            Assert.Equal("backup", File.ReadAllText(Path.Combine(Settings.DataPath, "SignInfo.ini")));
        }

        [Fact]
        public void RebootForDiskIssueLogsAndRequestsOneRestart()
        {
            Layout layout = new Layout();
            DiskCorruptionManager.RebootForDiskIssue();
            Assert.Contains("Folder Corruption Detected!", File.ReadAllText(Settings.LogPath));
            Layout.WaitFor(() => File.Exists(layout.At("shutdown.ran")));
            // A single line with "-r -t 0" shows that one immediate restart was requested.
            Assert.Equal(new[] { "-r -t 0" }, File.ReadAllLines(layout.At("shutdown.ran")));
        }

        [Fact]
        public void ExitEndsTheCheckThreadAndTheProgram()
        {
            Layout layout = new Layout();
            Thread check = null;
            Layout.RunToTray(() => SoftwareLancher.StartSoftware(layout.Dir), main =>
            {
                // Taken before Exit so that the thread can still be joined after the UI thread has
                // ended.
                check = Layout.Field<Thread>(main, "checkDiskThread");
                Layout.Field<ContextMenuStrip>(main, "contextMenuStrip").Items["exitToolStripMenuItem"].PerformClick();
            });
            // Fails if the check thread is still running 5 seconds after Exit.
            Assert.True(check.Join(5000));
        }
    }
}
