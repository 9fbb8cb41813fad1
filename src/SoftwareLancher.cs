using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ini;

namespace CheckDiskXPEmbedded
{
    class SoftwareLancher
    {
        /// <summary>
        /// Starts, without waiting, each program in path whose switch in the startup section of
        /// config.ini is "on" in any case; one that fails to start is skipped. Then shows the
        /// start-up overlay and runs the tray monitor until its Exit item.
        /// </summary>
        public static void StartSoftware(string path)
        {
            string[] keys = { "vgasign", "keepalive", "dlmgr" };
            string[] programs = { "signend.exe", "KeepAlive.exe", "DlMgr.exe" };
            IniFile ini = new IniFile(Settings.IniPath);

            for (int i = 0; i < keys.Length; i++)
            {
                if (String.Compare(ini.IniReadValue("startup", keys[i]), "on", true) == 0)
                {
                    try
                    {
                        Process.Start(Path.Combine(path, programs[i]));
                    }
                    catch (Exception e)
                    {
                    }
                }
            }

            FormStartUp startUp = new FormStartUp();
            startUp.ShowDialog();
            Application.Run(new FormMain());
        }
    }
}
