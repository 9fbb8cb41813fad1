/*
 * Shows a borderless, topmost banner at the sign's rectangle that scrolls one line of text from
 * right to left once and then closes itself. The constructor gathers the text and rectangle.
 * glControlCanvas_Load sizes the form, builds the GLText and hands the GL context to
 * displayThread. dispLock guards the context: whichever thread holds it makes the context current
 * and releases it before unlocking. The render thread signals the end through formClose, which
 * timer1 turns into Close on the UI thread.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Net.Sockets;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Threading;
using Ini;
using System.IO;


namespace CheckDiskXPEmbedded
{
    public partial class FormStartUp : Form
    {
        String SignEndDirectory;
        String SignEndFileName = "signend.exe";
        String SignInfoFileName = "signend.ini";

        String mIP = "";
        String mVersion = "";
        String mPosition = "";
        String mOutput = "";

        bool showIp = true;
        bool showRect = true;
        bool showVersion = true;

        Rectangle mRect;
        /// <summary>
        /// Set by the Load handler; Resize and Paint do nothing until it is true.
        /// </summary>
        bool loaded = false;

        Thread displayThread;
        object dispLock=new object();
        /// <summary>
        /// Written by the render thread when the text has scrolled off; read by timer1 on the UI
        /// thread.
        /// </summary>
        bool formClose = false;

        GLText outputText;

        public FormStartUp()
        {
            InitializeComponent();//沒有這行Load事件不會發生
            SignEndDirectory = Settings.DataPath;

            GetIniSettings();

            mIP = "IP: "+ReadValidIpAddress();//Get the valid IP Address

            mVersion = "Version: " + ReadVgaSignInfo();

            mRect = ReadSignRect();
            // StartPosition is Manual, so this places the form's top-left corner at the
            // rectangle's origin.
            Location = new Point(mRect.Left, mRect.Top);
            mPosition = "Pos: "+mRect.X+"x"+mRect.Y+" Size: "+mRect.Width+"x"+mRect.Height;

            // showIp adds the version text, showVersion the position text and showRect the IP
            // text, each followed by three spaces. With all three set, mOutput reads version,
            // position, then IP.
            if (showIp)
            {
                mOutput += mVersion + "   ";
            }
            if (showVersion)
            {
                mOutput += mPosition + "   ";
            }
            if(showRect){
                mOutput += mIP + "   ";
            }
            TopMost = true;

        }

        public void GetIniSettings()
        {
            IniFile ini = new IniFile(System.IO.Path.Combine(Settings.DataPath, "startup.ini"));
            // Only a value of exactly "1" changes a flag; an empty or other value leaves the field
            // as initialised.
            if (ini.IniReadValue("settings", "ShowIP").CompareTo("1") == 0)
                showIp = true;
            if (ini.IniReadValue("settings", "ShowVersion").CompareTo("1") == 0)
                showVersion = true;
            if (ini.IniReadValue("settings", "ShowRect").CompareTo("1") == 0)
                showRect = true;
        }


        /// <summary>
        /// Reads four little-endian Int32 values, X, Y, width and height in that order, from the
        /// first 16 bytes of NewState2.cmd in the data folder. A missing file, or one shorter than
        /// 16 bytes, throws, and the whole rectangle falls back to 0,0 with size 96x48.
        /// </summary>
        public Rectangle ReadSignRect()
        {
            Rectangle rect = new Rectangle();
            try
            {
                using (FileStream fileStream = new FileStream(System.IO.Path.Combine(Settings.DataPath, "NewState2.cmd"), FileMode.Open, FileAccess.Read))
                using (BinaryReader bReader = new BinaryReader(fileStream))
                {
                    rect.X = bReader.ReadInt32();
                    rect.Y = bReader.ReadInt32();
                    rect.Width = bReader.ReadInt32();
                    rect.Height = bReader.ReadInt32();
                }
            }
            catch (Exception ex)
            {
                
                rect.X = 0;
                rect.Y = 0;
                rect.Width = 96;
                rect.Height = 48;
            }
            return rect;
        }

        /// <summary>
        /// Reads the file version of signend.exe beside the executable. A missing file or an absent
        /// version makes the call throw and the result stays empty, so the banner shows "Version: "
        /// alone.
        /// </summary>
        public String ReadVgaSignInfo()
        {
            String info = "";
            try
            {

                String SignEndFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), SignEndFileName);

                info = System.Diagnostics.FileVersionInfo.GetVersionInfo(SignEndFile).FileVersion.ToString();
            }
            catch (Exception e)
            {
            }
            return info;
        }

        public String ReadValidIpAddress()
        {
            // Get a list of all network interfaces (usually one per network card, dialup, etc.) 
            NetworkInterface[] Interfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Returns the first IPv4 unicast address of the first interface that is up, in the
            // order the system lists them; nothing excludes a loopback adapter. With none found
            // the banner shows "IP: " alone.
            foreach (NetworkInterface n in Interfaces)
            {
                // Check to see if this adapter is up. (left-click on the connection icon in the task tray, then click on Status) 
                if (n.OperationalStatus == OperationalStatus.Up)
                {

                    // Fetch the properties of this adapter                 
                    IPInterfaceProperties adapterProperties = n.GetIPProperties();

                    // Iterate over all your available unicast addresses 
                    foreach (IPAddressInformation x in adapterProperties.UnicastAddresses)
                    {
                        if (x.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            return x.Address.ToString();
                        }
                    }

                }
            }
            return "";
        }

        /// <summary>
        /// Maps one GL unit to one canvas pixel with the origin at the bottom left. Callers must
        /// already have made the context current on their thread.
        /// </summary>
        private void SetupViewport()
        {
            int w = glControlCanvas.Width;
            int h = glControlCanvas.Height;
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(0, w, 0, h, -1, 1); // Bottom-left corner pixel has coordinate (0, 0)
            GL.Viewport(0, 0, w, h); // Use all of the glControlCanvas
        }

        /// <summary>
        /// Runs on displayThread. Each pass takes dispLock and the GL context, draws, then releases
        /// the context so Resize on the UI thread can take it. The text starts at the right edge
        /// and moves one pixel per frame, and VSync limits frames to the display refresh. The loop
        /// ends once the text's right end passes the left edge, and formClose then lets the timer
        /// close the form.
        /// </summary>
        private void OpenGLRender()
        {
            lock (dispLock)
            {
                glControlCanvas.MakeCurrent();
                GL.ClearColor(System.Drawing.Color.SkyBlue);
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit); // Clear the background to the ClearColor
                glControlCanvas.Context.MakeCurrent(null);
            }

            int outputPosX = glControlCanvas.Width;
            RectangleF textRect = new RectangleF();
            textRect.X = 0;
            while (true)
            {
                lock (dispLock)
                {
                    // Holding dispLock while sleeping here blocks Resize. loaded is already true
                    // once this thread runs, because the Load handler sets it before starting the
                    // thread.
                    if (loaded==false)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    glControlCanvas.MakeCurrent();

                    GL.ClearColor(System.Drawing.Color.Black);
                    GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit); // Clear the background to the ClearColor

                    GL.MatrixMode(MatrixMode.Modelview);
                    GL.Color4(1.0f, 1.0f, 1.0f, 1.0f);
                    GL.Enable(EnableCap.Texture2D);
                    if (outputText!=null)
                    {
                        // Scales the text to fill the canvas height. With a 48-pixel canvas and
                        // text 50 pixels high, ratio is 0.96, and text 400 pixels wide is drawn
                        // 384 pixels wide.
                        float ratio = (float)glControlCanvas.Height / outputText.Height;
                        textRect = new RectangleF(outputPosX, 0, outputText.Width * ratio, glControlCanvas.Height);

                       
                        outputText.Draw(new RectangleF(0, 0, outputText.Width, outputText.Height), textRect);
                    }
                    GL.Disable(EnableCap.Texture2D);


                    glControlCanvas.SwapBuffers();
                    GL.Finish();
                    glControlCanvas.Context.MakeCurrent(null);

                    outputPosX -= 1;
                    // On a 96-pixel canvas with 384-pixel-wide text, outputPosX falls from 96 by
                    // one per frame, and the loop ends after 481 frames, when it reaches -385.
                    if (outputPosX + textRect.Width < 0) break;
                }

            }


            formClose = true;
        }


        private void glControlCanvas_Load(object sender, EventArgs e)
        {
            // Setting Width and Height resizes the docked canvas while loaded is still false, so
            // the Resize handler skips those events.
            this.Width = mRect.Width;
            this.Height = mRect.Height;
            this.Refresh();
            loaded = true;
            SetupViewport();
  
            // The font height is the banner height minus 3 pixels, for example 45 pixels for a
            // 48-pixel banner.
            outputText = new GLText(mOutput, new Font("Tahoma", mRect.Height-3, GraphicsUnit.Pixel), new SolidBrush(System.Drawing.Color.White));

            // Load runs with the context current on the UI thread. A GL context can be current on
            // only one thread at a time, so it must be released before the render thread calls
            // MakeCurrent.
            glControlCanvas.Context.MakeCurrent(null); //Release the context.
            displayThread = new Thread(OpenGLRender);
            displayThread.Start();

        }

        private void glControlCanvas_Resize(object sender, EventArgs e)
        {
            if (loaded == false)
            {
                return;
            }
            lock (dispLock)
            {
                glControlCanvas.MakeCurrent();
                SetupViewport();
                glControlCanvas.Context.MakeCurrent(null); //Release the context.
            }

        }

        private void glControlCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (loaded == false)
            {
                return;
            }
        }


        private void FormStartUp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks the UI thread until the render loop has finished; when timer1 started the
            // close, the thread is already past its loop.
            while (displayThread.IsAlive) 
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 polls formClose at the WinForms default interval of 100 ms, so Close runs on
            // the UI thread rather than on the render thread that set the flag.
            if (formClose == true)
                Close();
        }

    }
}
