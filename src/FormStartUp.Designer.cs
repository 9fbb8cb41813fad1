namespace CheckDiskXPEmbedded
{
    partial class FormStartUp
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
            this.glControlCanvas = new OpenTK.GLControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // glControlCanvas
            // 
            this.glControlCanvas.BackColor = System.Drawing.Color.Black;
            this.glControlCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControlCanvas.Location = new System.Drawing.Point(0, 0);
            this.glControlCanvas.Name = "glControlCanvas";
            this.glControlCanvas.Size = new System.Drawing.Size(96, 48);
            this.glControlCanvas.TabIndex = 0;
            this.glControlCanvas.VSync = true;
            this.glControlCanvas.Load += new System.EventHandler(this.glControlCanvas_Load);
            this.glControlCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.glControlCanvas_Paint);
            this.glControlCanvas.Resize += new System.EventHandler(this.glControlCanvas_Resize);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormStartUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(96, 48);
            this.Controls.Add(this.glControlCanvas);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormStartUp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStartUp";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStartUp_FormClosing);
            this.ResumeLayout(false);
        }

        private OpenTK.GLControl glControlCanvas;
        private System.Windows.Forms.Timer timer1;
    }
}
