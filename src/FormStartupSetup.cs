/*
 * Edits three on/off switches in the [startup] section of config.ini. On save it writes them, runs
 * docommit.bat from the executable's folder and closes.
 */
using System;
using System.Windows.Forms;
using Ini;

namespace CheckDiskXPEmbedded
{
    public partial class FormStartupSetup : Form
    {
        Ini.IniFile ini;
        public FormStartupSetup()
        {
            InitializeComponent();
            // Settings.IniPath is the absolute path of config.ini beside the executable only after
            // Settings.Init has run.
            this.ini = new IniFile(Settings.IniPath);

            string str;
            // Each key is compared with "on" ignoring case. "ON" checks the box; an empty, missing
            // or other value leaves it unchecked.
            str = ini.IniReadValue("startup", "vgasign");
            //配置文件有设置啟動就更新checkButton
            if (String.Compare(str, "on", true) == 0)
            {
                checkBoxSignEnd.Checked = true;
            }
            else
            {
                checkBoxSignEnd.Checked = false;
            }

            str = ini.IniReadValue("startup", "keepalive");
            //配置文件有設置啟動就更新checkButton
            if (String.Compare(str, "on", true) == 0)
            {
                checkBoxKeepAlive.Checked=true;
            }
            else
            {
                checkBoxKeepAlive.Checked = false;
            }
            str = ini.IniReadValue("startup", "dlmgr");
            //配置文件有設置啟動就更新checkButton
            if (String.Compare(str, "on", true) == 0)
            {
                checkBoxDlMgr.Checked = true;
            }
            else
            {
                checkBoxDlMgr.Checked = false;
            }

        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Every switch is written back as exactly "on" or "off", so after saving each key
            // holds one of those two values.
            if (checkBoxSignEnd.Checked)
                ini.IniWriteValue("startup", "vgasign","on");
            else 
                ini.IniWriteValue("startup", "vgasign", "off");

            if (checkBoxKeepAlive.Checked)
                ini.IniWriteValue("startup", "keepalive", "on");
            else
                ini.IniWriteValue("startup", "keepalive", "off");

            if (checkBoxDlMgr.Checked)
                ini.IniWriteValue("startup", "dlmgr", "on");
            else
                ini.IniWriteValue("startup", "dlmgr", "off");

            // A failure to start the batch file is swallowed; the settings are already written and
            // the form still closes.
            try
            {
                System.Diagnostics.Process.Start(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "docommit.bat"));
            }
            catch (Exception e1)
            {

            }
            this.Close();
        }
    }
}
