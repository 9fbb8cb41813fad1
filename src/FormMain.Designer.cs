namespace CheckDiskXPEmbedded
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.notifyIconSetup = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startUpSoftwaresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIconSetup
            // 
            this.notifyIconSetup.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconSetup.Icon")));
            this.notifyIconSetup.Text = "VgaSign Monitor";
            this.notifyIconSetup.Visible = true;
            this.notifyIconSetup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconSetup_MouseClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startUpSoftwaresToolStripMenuItem,
            this.backupFilesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(202, 98);
            // 
            // startUpSoftwaresToolStripMenuItem
            // 
            this.startUpSoftwaresToolStripMenuItem.Name = "startUpSoftwaresToolStripMenuItem";
            this.startUpSoftwaresToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.startUpSoftwaresToolStripMenuItem.Text = "Start Up Software";
            this.startUpSoftwaresToolStripMenuItem.Click += new System.EventHandler(this.startUpSoftwaresToolStripMenuItem_Click);
            // 
            // backupFilesToolStripMenuItem
            // 
            this.backupFilesToolStripMenuItem.Name = "backupFilesToolStripMenuItem";
            this.backupFilesToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.backupFilesToolStripMenuItem.Text = "Backup Sign Parameters";
            this.backupFilesToolStripMenuItem.Click += new System.EventHandler(this.backupFilesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(198, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(101, 58);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon notifyIconSetup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem startUpSoftwaresToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupFilesToolStripMenuItem;
    }
}
