/*
 * After a 5-second pause Main loads settings, asks the V2SS device on COM2 to reboot and records
 * the data path in path.ini beside the executable. After another 5 seconds it passes the
 * executable's folder to SoftwareLancher.StartSoftware.
 */
using System;
using System.ServiceProcess;
using Ini;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CheckDiskXPEmbedded
{
    class Program : ServiceBase
    {
        public Program()
        {
            ServiceName = "VgaSign Monitor Service";
        }

        protected override void OnStart(string[] args)
        {
            base.OnStart(args);
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        static void Main(string[] args)
        {
            Thread.Sleep(5000);
            Settings.Init();

            try
            {
                V2ssCtrl v2 = new V2ssCtrl();
                v2.Open();
                int i;
                try
                {
                    // Up to five attempts; && skips Reboot when debug mode was not reached, and
                    // the loop stops at the first full success.
                    for (i = 0; i < 5; i++)
                        if (v2.EnterDebugMode() && v2.Reboot())
                            break;
                }
                finally
                {
                    // Close also appends the collected serial output to the log. If Open throws,
                    // this finally never runs and path.ini is not written.
                    v2.Close();
                }
                IniFile iniFile = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "path.ini"));
                iniFile.IniWriteValue("content", "path", Settings.DataPath);
            }
            catch (Exception e)
            {
            }

             Thread.Sleep(5000);
             SoftwareLancher.StartSoftware(Path.GetDirectoryName(Application.ExecutablePath));
        }
    }
}
