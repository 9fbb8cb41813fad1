/*
 * Talks to a V2SS device over a serial port to put it into debug mode and send a reboot command,
 * collecting every line it reads into output. Callers run Open, then EnterDebugMode and Reboot as
 * Program.Main does, and finish with Close. Close appends output to the log before closing the
 * port. Each read waits at most 200 ms, and a timeout throws.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.IO;

namespace CheckDiskXPEmbedded
{
    class V2ssCtrl
    {
        SerialPort serialPort;
        string output = "";
        const string strEnterDebugMode = ">>Enter debug mode.";
        const string strUnknownCommand = ">>Unknown command.";
        const string strProductName = "V2SS";
       

        public V2ssCtrl()
        {

        }


        public void Open() {
            // 115200 baud, 8 data bits, no parity, one stop bit; Open(port) sets up the same on a
            // named port.
            this.serialPort = new System.IO.Ports.SerialPort("COM2", 115200, Parity.None, 8, StopBits.One);
            this.serialPort.ReadTimeout = 200;
            this.serialPort.WriteTimeout = 200;

            this.serialPort.Open();
            
        }

        public void Open(String port)
        {
            this.serialPort = new System.IO.Ports.SerialPort(port, 115200, Parity.None, 8, StopBits.One);
            this.serialPort.ReadTimeout = 200;
            this.serialPort.WriteTimeout = 200;

            this.serialPort.Open();
            
        }

        public void Close(){

                try
                {
                    if (File.Exists(Settings.LogPath))
                    {
                        FileInfo logFile = new FileInfo(Settings.LogPath);
                        // A log over 1,000,000 bytes is renamed to the same name with a .bak
                        // extension, replacing any older .bak, so the entry below starts a new
                        // file.
                        if (logFile.Length > 1000000)
                        {
                            String logBakPath = Path.ChangeExtension(Settings.LogPath, "bak");

                            if (File.Exists(logBakPath))
                            {
                                File.Delete(logBakPath);
                            }
                            File.Move(Settings.LogPath, logBakPath);
                        }
                    }

                    using (var stream = new FileStream(Settings.LogPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                        {
                            stream.Seek(0, SeekOrigin.End);
                            using (TextWriter writer = new StreamWriter(stream))
                            {
                                writer.WriteLine(System.DateTime.Now + " Try to restart V2ss:");
                                writer.WriteLine("$$$");
                                writer.WriteLine(output);
                                writer.WriteLine("");
                                Console.Clear();
                    }

                
                }
            }
            catch (Exception ex)
            { 
            }
                // Outside the try, so a failed log write still closes the port.
                this.serialPort.Close();

        }

        public bool EnterDebugMode(){

            // The reply to "$$$" is expected on the second line read; a read timeout on either
            // line returns false.
            this.serialPort.Write("$$$");

            try
            {
                output += serialPort.ReadLine();
                String str = serialPort.ReadLine();
                output += str;
                if (str.Contains(strEnterDebugMode)) { 
                    this.serialPort.Write("\r");
                    return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }


            // If that line lacked the debug-mode text, "$\r" is sent, and a reply containing
            // ">>Unknown command." is also taken as success.
            this.serialPort.Write("$\r");
             
            try
            {
                String str = serialPort.ReadLine();
                output += str;
                if (str.Contains(strUnknownCommand))
                {
                    this.serialPort.Write("\r");
                    return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return false;
        }
        public bool Reboot()
        {
            this.serialPort.Write("\r");
     
            System.Threading.Thread.Sleep(200);
            this.serialPort.Write("reboot\r");


            // Reads up to 30 lines looking for the product name. Timeouts are swallowed, so with a
            // silent device this takes about 30 × 200 ms = 6 seconds before returning false.
            for (int i = 0; i < 30; i++)
            {
                try
                {
                    string str = serialPort.ReadLine();
                    output += str;
                    if (str.Contains(strProductName))
                        return true;
                }
                catch (Exception e)
                {
                }

            }
            return false;

        }

    }
}
