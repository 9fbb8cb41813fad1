/*
 * Runs as a hidden tray icon whose right-click menu opens the startup setup dialog, backs up the
 * data files or exits. Meanwhile a background thread periodically checks the data folder and
 * restarts the machine when corruption is reported.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace CheckDiskXPEmbedded
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Counted in 100 ms steps: 10000 × 100 ms = 1000 s, about 16.7 minutes between disk
        /// checks.
        /// </summary>
        int timeout = 10000;

        Thread checkDiskThread;
        bool formClose;

        public FormMain()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            this.Visible = false;
            formClose = false;
            checkDiskThread = new Thread(checkDisk);
            checkDiskThread.Start();

            


        }

        void checkDisk()
        {
            while (!formClose)
            {
                // Sleeping in short steps lets a set formClose end the wait within 100 ms instead
                // of after the full interval.
                for (int i = 0; i < timeout && !formClose; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                if (!DiskCorruptionManager.CheckFilesFromFolder())
                {
                    DiskCorruptionManager.RebootForDiskIssue();
                }
            }

        }

        private void notifyIconSetup_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set before Close so the check thread leaves its loop; FormClosing sets it again for
            // other ways of closing.
            formClose = true;
            Close();
        }

        private void startUpSoftwaresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormStartupSetup setup = new FormStartupSetup();
            setup.ShowDialog();
            setup.Dispose();
        }

        private void backupFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiskCorruptionManager.BackupDataFiles();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            formClose = true;
            // Mono's NotifyIcon doesn't join components, so the form's Dispose misses it; hidden here,
            // its finalizer no longer reaches the closed display at exit.
            notifyIconSetup.Visible = false;
        }
    }
}
