namespace CheckDiskXPEmbedded
{
    partial class FormStartupSetup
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
            this.checkBoxSignEnd = new System.Windows.Forms.CheckBox();
            this.checkBoxKeepAlive = new System.Windows.Forms.CheckBox();
            this.checkBoxDlMgr = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxSignEnd
            // 
            this.checkBoxSignEnd.AutoSize = true;
            this.checkBoxSignEnd.Location = new System.Drawing.Point(54, 25);
            this.checkBoxSignEnd.Name = "checkBoxSignEnd";
            this.checkBoxSignEnd.Size = new System.Drawing.Size(69, 17);
            this.checkBoxSignEnd.TabIndex = 0;
            this.checkBoxSignEnd.Text = "Sign End";
            this.checkBoxSignEnd.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeepAlive
            // 
            this.checkBoxKeepAlive.AutoSize = true;
            this.checkBoxKeepAlive.Location = new System.Drawing.Point(54, 47);
            this.checkBoxKeepAlive.Name = "checkBoxKeepAlive";
            this.checkBoxKeepAlive.Size = new System.Drawing.Size(77, 17);
            this.checkBoxKeepAlive.TabIndex = 1;
            this.checkBoxKeepAlive.Text = "Keep Alive";
            this.checkBoxKeepAlive.UseVisualStyleBackColor = true;
            // 
            // checkBoxDlMgr
            // 
            this.checkBoxDlMgr.AutoSize = true;
            this.checkBoxDlMgr.Location = new System.Drawing.Point(54, 69);
            this.checkBoxDlMgr.Name = "checkBoxDlMgr";
            this.checkBoxDlMgr.Size = new System.Drawing.Size(119, 17);
            this.checkBoxDlMgr.TabIndex = 2;
            this.checkBoxDlMgr.Text = "Download Manager";
            this.checkBoxDlMgr.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Start Up List:";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(39, 93);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(152, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Save && Docommit";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormStartupSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 130);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxDlMgr);
            this.Controls.Add(this.checkBoxKeepAlive);
            this.Controls.Add(this.checkBoxSignEnd);
            this.Name = "Form1";
            this.Text = "Start Up Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxSignEnd;
        private System.Windows.Forms.CheckBox checkBoxKeepAlive;
        private System.Windows.Forms.CheckBox checkBoxDlMgr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSave;
    }
}
