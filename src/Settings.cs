/*
 * Holds the data folder, log file and config.ini paths that the other classes read. Init must run
 * first, replacing the defaults with paths beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ini;

namespace CheckDiskXPEmbedded
{
    class Settings
    {
        public static string DataPath = @"D:\VgaSign\";
        public static string LogPath = @"D:\fsMonitorLog.txt";
        public static string IniPath = "config.ini";

        public static void Init()
        {
            DataPath = Path.GetDirectoryName(Application.ExecutablePath);
            LogPath = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "fsMonitorLog.txt");
            IniPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "config.ini");
            //read the parameters of the app
            IniFile iniFile = new IniFile(IniPath);
            DateTime dt = new DateTime(2000,1,1);

            string str = iniFile.IniReadValue("Setup", "MonitorPath");
            // A non-empty MonitorPath or LogPath under [Setup] in config.ini overrides the
            // executable-folder default.
            if (str.Length > 0) DataPath = str;
            str = iniFile.IniReadValue("Setup", "LogPath");
            if (str.Length > 0) LogPath = str;
            str = iniFile.IniReadValue("Setup", "Reboot");
            if (str.Length > 0)
            {
                // A Reboot value that DateTime.Parse rejects is ignored.
                try
                {
                    dt = DateTime.Parse(str);

                }
                catch (Exception e)
                {
                }
            }

        }
    }
}
