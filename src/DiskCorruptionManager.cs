/*
 * Keeps spare copies of five data files (signend.ini, SignInfo.ini, userend.ini, Bright.brs,
 * KeepAlive.ini) in the executable's folder and watches the data folder for damage.
 * BackupDataFiles copies them out of Settings.DataPath and runs docommit.bat. RestoreBackedFiles
 * copies them back when the data folder has to be recreated. CheckFilesFromFolder probes the
 * folder, and a false result makes FormMain's worker thread call RebootForDiskIssue, which logs,
 * counts down and calls Utils.Restart. Settings.Init must have run first so the paths point at the
 * configured locations.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace CheckDiskXPEmbedded
{
    class DiskCorruptionManager
    {



        /// <summary>
        /// Waits at least millisecond ms by checking the clock every 5 ms. DoEvents runs between
        /// sleeps so messages queued for the calling thread are still handled. RebootForDiskIssue
        /// uses this for its one-second countdown steps.
        /// </summary>
        public static void delay(uint millisecond)
        {
            DateTime t0 = DateTime.Now;
            while ((DateTime.Now.Subtract(t0)).TotalMilliseconds < millisecond)
            {
                Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
            }

        }

        /// <summary>
        /// Copies the file into the executable's folder under its own name, overwriting any earlier
        /// copy. Any exception, such as a missing source, just yields false.
        /// </summary>
        public static bool BackupFile(string srcFileName)
        {
            bool ret = false;
            try
            {
                string dstPath= System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), System.IO.Path.GetFileName(srcFileName));
                System.IO.File.Copy(srcFileName, dstPath, true);
                ret = true;
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// Copies srcFileName into the folder dstPath, keeping the file name and overwriting.
        /// Returns false on any exception; RestoreBackedFiles ignores the result, so a backup that
        /// was never made is simply skipped.
        /// </summary>
        public static bool RestoreFile( string srcFileName,string dstPath)
        {
            bool ret = false;
            try
            {
                
                string dstFileName = System.IO.Path.Combine(dstPath, System.IO.Path.GetFileName(srcFileName));
                System.IO.File.Copy(srcFileName, dstFileName, true);
                ret = true;
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        public static void RestoreBackedFiles()
        {
            RestoreFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "signend.ini"), Settings.DataPath);
            RestoreFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "SignInfo.ini"), Settings.DataPath);
            RestoreFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "userend.ini"), Settings.DataPath);
            RestoreFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Bright.brs"), Settings.DataPath);
            RestoreFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "KeepAlive.ini"), Settings.DataPath);
        }

        public static void BackupDataFiles()
        {
            BackupFile( System.IO.Path.Combine(Settings.DataPath, "signend.ini"));
            BackupFile( System.IO.Path.Combine(Settings.DataPath, "SignInfo.ini"));
            BackupFile( System.IO.Path.Combine(Settings.DataPath, "userend.ini"));
            BackupFile( System.IO.Path.Combine(Settings.DataPath, "Bright.brs"));
            BackupFile( System.IO.Path.Combine(Settings.DataPath, "KeepAlive.ini"));


            try
            {
                // Started after the five copies. A missing batch file or a failed start is
                // swallowed, and the copies already made stay in place.
                Process.Start(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "docommit.bat"));
            }
            catch (System.Exception ex2)
            {
            }
        }

        public static bool CheckFilesFromFolder()
        {
            try
            {
                // A missing data folder is recreated and refilled from the backups before the
                // probe below, so that case counts as healthy.
                if (!Directory.Exists(Settings.DataPath))
                {
                    Directory.CreateDirectory(Settings.DataPath);
                    RestoreBackedFiles();
                }
                // The listing is discarded; the call only checks whether the folder can be read at
                // all.
                Directory.GetFiles(Settings.DataPath);
  
            }
            catch (IOException ioe)
            {
                string str=ioe.Message.ToLower();
                Console.WriteLine(ioe.Message);

                // Only an IOException whose lowercased message contains "corrupt" reports damage.
                // Every other failure is written to the console and treated as healthy, so
                // checkDisk keeps polling.
                if (str.Contains("corrupt"))
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return true;
        }

        public static void RebootForDiskIssue()
        {

            using (var stream = new FileStream(Settings.LogPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                stream.Seek(0, SeekOrigin.End);
                using (TextWriter writer = new StreamWriter(stream))
                {
                    writer.WriteLine(System.DateTime.Now + " Folder Corruption Detected!");
                    Console.WriteLine("Folder Corruption Detected!");
                    Console.Clear();
                }
            }

            // Counts i from 9 down to 0 with a one-second delay before each message, so the
            // restart comes about ten seconds after detection.
            for (int i = 9; i >= 0; i--)
            {

                delay(1000);
                Console.Clear();
                Console.WriteLine("Folder Corruption Detected!");
                Console.WriteLine("Reboot system in " + i + " seconds");
            }
            Utils.Restart();
        }
    }
}
