using System;
using System.Diagnostics;

namespace CheckDiskXPEmbedded
{
    class Utils
    {
        /// <summary>
        /// Restarts the machine at once through Windows' shutdown.exe, found through PATH. A failure
        /// to start it is ignored.
        /// </summary>
        public static void Restart()
        {
            try
            {
                Process.Start("shutdown.exe", "-r -t 0");
            }
            catch (Exception e)
            {
            }
        }
    }
}
