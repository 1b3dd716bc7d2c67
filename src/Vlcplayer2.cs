/*
 * Runs an external video player helper process and talks to it over a local TCP socket, mirroring
 * its status into the main form's clip player controls. LoadClip calls StartLibVlc, which picks
 * the loader matching the installed VLC, launches it on port 6055, embeds its window in the player
 * panel, connects, and starts a background receive thread. GetClipXmlInfo fills the shared static
 * fields from an .xml file beside the clip. Commands go out through LibVlcSendCmd, while the
 * receive thread parses tagged replies for timecode, scrub position, audio levels and duration.
 * ShutDownLibVlc stops the thread, closes the socket and kills the process.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Sockets;
using System.IO;
using MediaInfoLib;

namespace Screener_Remote
{
    /// <summary>
    /// All state is static and shared between the UI thread and the receive thread, so only one
    /// helper connection exists at a time.
    /// </summary>
    public static class VLcPlayer
    {
        
        /// <summary>
        /// Set true by EjectClip and false only at the end of LoadClip.
        /// </summary>
        public static volatile bool Ejected = true;
        /// <summary>
        /// Created by StartLibVlc and closed by ShutDownLibVlc; LibVlcSendCmd and the receive
        /// thread do nothing while it is null.
        /// </summary>
        private static TcpClient LibVlcClient = null;
        private static NetworkStream LibVlcStream = null;
        /// <summary>
        /// Set true once the helper is seen running, and checked by LibVlcSendCmd and
        /// ShutDownLibVlc before doing anything.
        /// </summary>
        public static bool LibVlcInit = false;
        /// <summary>
        /// ".exe" is appended when copying and launching, while process checks and the kill use the
        /// bare name.
        /// </summary>
        public static string LibVlcExe = "LibVlcPlayerRemote";
        public static byte[] VlcAudArray = new byte[4096];
        public static byte[] VlcVidArray = new byte[1920 * 1080];
        public static Thread hLibVlcRcvThread;
        public static Process LibVlcProc;
        /// <summary>
        /// Set by ShutDownLibVlc to end the receive loop, then reset so that a later receive thread
        /// can run.
        /// </summary>
        public static volatile bool _exitThread = false;
        public static string ClipName = "";
        /// <summary>
        /// Added to every LTC value the helper reports, to form CurrentTC.
        /// </summary>
        public static string StartTc = "00:00:00:00";
        public static string Duration = "00:00:00:00";
        public static int VWidth = 1920;
        public static int VHeight = 1080;
        public static int ColorLevel = 0;
        public static bool Paused = false;
        public static Label LScrubBar;
        public static int fps = 29;
        public static string CurrentTC = "00:00:00:00";
        public static GroupBox SubClipGroup;
        /// <summary>
        /// Last audio levels, -100 until the first AudioDb message; a channel missing from a
        /// message keeps its previous value.
        /// </summary>
        public static int leftChn = -100;
        public static int RightChn = -100;

        public const int BMOutput = -1;

        
        /// <summary>
        /// GetClipXmlInfo reads ClipName rather than its own argument, so ClipName must be set
        /// first, as here.
        /// </summary>
        public static void GetClipInfo(string cname)
        {
            ClipName = cname;
            GetClipXmlInfo(cname);
  
            return;
        }
        public static void GetClipXmlInfo(string cname)
        {
            // load XML if it exists.
            StartTc = Misc.GetStartTc(ClipName);
            
            if (string.IsNullOrEmpty(StartTc))
            {
                StartTc =  "00:00:00;00" ;
            }
            // get fps from end of starttc
            if (!string.IsNullOrEmpty(StartTc))
            {

                // Character 8 is the separator between seconds and frames, for example ';' in
                // "00:00:00;00", so StartTc must be at least nine characters long.
                fps = TcMath.FpsSep2Int(StartTc[8].ToString());
            }

            //////// new Xml config file
            ///
            //<?xml version="1.0" encoding="utf-8"?>
            //<VlcPlayerOptions>
            //  <Duration>00:00:03;02</Duration>
            //  <VidWidth>720</VidWidth>
            //  <VidHeight>486</VidHeight>
            //  <Color>1</Color>
            //  <Paused>true</Paused>
            //</VlcPlayerOptions>

            ColorLevel = 0;
            // Reset before reading so that values from the previous clip do not carry over when a
            // tag is missing.
            Paused = false;
            Duration = "00:00:00;00";
            VWidth = 1920;
            VHeight = 1080;
            // The settings file sits beside the clip, its extension, whatever it is, swapped for
            // .xml.
            string cfg = Misc.ClearExt(ClipName) + ".xml";
            string cfgxml = Files.ReadTextFile(cfg);
            if (string.IsNullOrEmpty(cfgxml))
            {
                // With no settings file, Duration, VWidth and VHeight keep the defaults set above,
                // and the on-screen timecode and duration are not refreshed here.
                return;
            }
            // Taken as is; if the tag is missing, Duration may be empty and ClipDur is then not
            // updated below.
            Duration = Misc.ParseXmlTag("<Duration>", cfgxml);
            
            VWidth = Misc.ValInt (Misc.ParseXmlTag("<VidWidth>", cfgxml));
            // Only a width of exactly 1280 selects 1280x720; anything else, such as 720, becomes
            // 1920x1080.
            switch (VWidth)
            {
                case 1280:
                    VWidth = 1280;
                    VHeight = 720;
                    break;
                default:
                    VWidth = 1920;
                    VHeight = 1080;
                    break;
            }
           
            ColorLevel = Misc.ValInt(Misc.ParseXmlTag("<Color>", cfgxml));
            cfg = Misc.ParseXmlTag("<Paused>", cfgxml);
            // Returning here skips the display update below, but LoadClip writes CurrentTc and
            // ClipDur itself after this call.
            if (string.IsNullOrEmpty (cfg))
            {
                return;
            }
            
            
            // Compared case-insensitively; any other text leaves Paused false.
            if (cfg.ToLower() == "true")
                Paused = true;
            //skip setting startTc if paused
            if (Paused)
            {
                // When paused, the start timecode is zeroed, so the receive thread adds no offset
                // to reported LTC values.
                StartTc = "00:00:00;00";
            }
               
            
            Misc.SetText(Misc.gMain.ClipPlayer.CurrentTc, StartTc);

            if (!(string.IsNullOrEmpty(Duration)))
            {
                Misc.SetText(Misc.gMain.ClipPlayer.ClipDur, Duration);
            }
            
            
            return;
        }
        /// <summary>
        /// Sends eject, waits 500 ms, then restores the same defaults the fields start with and
        /// shows them on screen.
        /// </summary>
        public static void EjectClip()
        {
            
            LibVlcSendCmd("eject");
            Ejected = true;
            Thread.Sleep(500);
            StartTc = "00:00:00;00";
            Duration = StartTc;
            ColorLevel = 0;
            Paused = false;
            fps = 29;
            Misc.SetText(Misc.gMain.ClipPlayer.CurrentTc, StartTc);
            Misc.SetText(Misc.gMain.ClipPlayer.ClipDur, Duration);
        }

        /// <summary>
        /// Order matters: the flag is set and Shutdown is sent while the socket is still open, then
        /// the receive thread is awaited before the stream it reads is disposed, and only then is
        /// the process killed by name.
        /// </summary>
        public static void ShutDownLibVlc()
        {
            if (!LibVlcInit)
                return;

            _exitThread = true;
            LibVlcSendCmd("Shutdown");
            if (hLibVlcRcvThread != null)
            {
                // Polls every 100 ms until the receive thread notices _exitThread and returns.
                while (hLibVlcRcvThread.IsAlive)
                {
                    Thread.Sleep(100);
                }
            }

            if (LibVlcStream != null)
                LibVlcStream.Dispose();
            if (LibVlcClient != null)
                LibVlcClient.Close();

            // Clearing the handle lets the next StartLibVlc create a fresh receive thread.
            hLibVlcRcvThread = null;

            LibVlcInit = false;
            Thread.Sleep(100);
            Misc.KillProcess(LibVlcExe);
            _exitThread = false;

        }
        public static void StartLibVlc()
        {
            // this starts whole LibVlc thread and needs to run before each change of clip.
            
            LScrubBar = Misc.gMain.ClipPlayer.LScrubBar;
            SubClipGroup = Misc.gMain.ClipPlayer.SubClipGroup;

            // If the helper is already running, only LibVlcInit is set, and the existing
            // connection and thread are reused.
            bool isproc = Misc.IsProcRunning(LibVlcExe);
            if (isproc)
            {
                LibVlcInit = true;
                return;
            }

            Stopwatch timer = new Stopwatch();
            timer.Start();
            int modbits = 0;
            string LibVlcLoader = "";
            string dllname = @"C:\Program Files (x86)\VideoLAN\VLC\libvlc.dll";

            // The 32-bit install is checked first, so it wins if both are present.
            if (File.Exists(dllname))
            {
                modbits = 32;
                LibVlcLoader = "LibVlcPlayer.exe";
            }
            if (modbits == 0)
            {
                dllname = @"C:\Program Files\VideoLAN\VLC\libvlc.dll";
                if (File.Exists(dllname))
                {
                    modbits = 64;
                    LibVlcLoader = "LibVlcPlayer64.exe";
                }
            }
            // With no VLC found, LibVlcInit stays false and every later command is dropped.
            if (modbits == 0)
            {
                LibVlcInit = false;
                return;
            }
            
            // LibVlc.exe requires specific dll files, The install program should have put the correct one into the program directory 
            // based on vlc install found. Because we avoid path we need to copy the correct exe to libvlc.exe name as it was compiled.
            File.Copy(LibVlcLoader, LibVlcExe + ".exe", true);

            LibVlcProc = new Process();
            LibVlcProc.StartInfo.FileName = LibVlcExe + ".exe";
            // Passes the main form handle with -e and the port with -p, the same 6055 that the
            // connection below uses.
            LibVlcProc.StartInfo.Arguments = "-e " + Misc.gMain.Handle  + " -p " + 6055;

            Misc.UpdateActivity(LibVlcProc.StartInfo.Arguments);
            LibVlcProc.StartInfo.UseShellExecute = false;
            LibVlcProc.StartInfo.CreateNoWindow = true;
            LibVlcProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            Misc.UpdateActivity("launch " + LibVlcExe + " " + timer.ElapsedMilliseconds);
            bool r = LibVlcProc.Start();
            Misc.UpdateActivity("launched " + LibVlcExe + " " + timer.ElapsedMilliseconds);
            if (r == false)
                return;

            Thread.Sleep(300);

            // Polls every 100 ms, up to 100 times, which is about ten seconds after the initial
            // 300 ms wait.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(100);
                isproc = Misc.IsProcRunning(LibVlcExe);
                if (isproc)
                {
                    LibVlcInit = true;
                    break;
                }
            }
            Misc.UpdateActivity("test launced" + LibVlcExe + " " + timer.ElapsedMilliseconds);

            if (!LibVlcInit) return;

            // On a first launch the client is still null here, so LibVlcSendCmd drops this
            // command, and the receive thread sends it again once connected.
            LibVlcSendCmd("<Resize><Width>" + Misc.gMain.ClipPlayer.PlayerPanel.Width.ToString()
                   + "</Width><Height>" + Misc.gMain.ClipPlayer.PlayerPanel.Height.ToString() + "</Height></Resize>");
            // Reparents the helper's main window into the player panel, then sizes it to fill the
            // panel.
            Misc.SetParent(LibVlcProc.MainWindowHandle, Misc.gMain.ClipPlayer.PlayerPanel.Handle);
            Misc.MoveWindow(LibVlcProc.MainWindowHandle, 0, 0, Misc.gMain.ClipPlayer.PlayerPanel.Width, Misc.gMain.ClipPlayer.PlayerPanel.Height, false);
            Misc.gMain.ClipPlayer.PlayerPanel.BringToFront();
          
            // The helper shows up by name before it listens, so a refused connection is tried
            // again, as the name was, for up to about ten seconds.
            LibVlcClient = null;
            for (int i = 0; i < 100 && LibVlcClient == null; i++)
            {
                try { LibVlcClient = new TcpClient("127.0.0.1", 6055); }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // After 100 refused attempts, LibVlcInit stays true with no client, so LibVlcSendCmd
            // drops every command.
            if (LibVlcClient == null) return;
            // Bounds a blocking Read to 300 ms, although the receive thread checks DataAvailable
            // before reading.
            LibVlcClient.ReceiveTimeout = 300;
            LibVlcClient.ReceiveBufferSize = 255;
            LibVlcStream = LibVlcClient.GetStream();

            Misc.UpdateActivity("done launced" + LibVlcExe + " " + timer.ElapsedMilliseconds);


            // A thread is only created when the handle is null, which ShutDownLibVlc ensures
            // before a restart.
            if (hLibVlcRcvThread == null)
            {
                hLibVlcRcvThread = new Thread(VlcRecieveThread);
                hLibVlcRcvThread.IsBackground = true;
                hLibVlcRcvThread.Name = "LibRcvThread";
                hLibVlcRcvThread.Priority = ThreadPriority.Normal;
                hLibVlcRcvThread.Start();
            }
            return;
        }

        
        /// <summary>
        /// Runs on the background thread until _exitThread is set. Each chunk read is parsed on its
        /// own for LTC, PC, AudioDb and Info tags.
        /// </summary>
        public static void VlcRecieveThread()
        {
            LibVlcSendCmd("<Resize><Width>" + Misc.gMain.ClipPlayer.PlayerPanel.Width.ToString()
                    + "</Width><Height>" + Misc.gMain.ClipPlayer.PlayerPanel.Height.ToString() + "</Height></Resize>");
            Application.DoEvents();
            Misc.MoveWindow(LibVlcProc.MainWindowHandle, 0, 0, Misc.gMain.ClipPlayer.PlayerPanel.Width, Misc.gMain.ClipPlayer.PlayerPanel.Height, false);
           
            string rstring = "";
            string t = "";
            string res = "";
            string e = "";
            string l = "";
            string r = "";

            while (!_exitThread)
            {
                if (LibVlcClient == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                if (LibVlcStream == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // Sleeps 10 ms while idle instead of blocking in Read.
                if (!LibVlcStream.DataAvailable)
                {
                    Thread.Sleep(10);
                    continue;
                }
                
                // A fresh buffer each pass leaves the bytes after intBytes zeroed before the whole
                // buffer is converted to a string.
                byte[] VdBytes = new byte[255];
                
                int intBytes = LibVlcStream.Read(VdBytes, 0, VdBytes.Length);
                if (intBytes == 0)
                {
                    Thread.Sleep(15);
                    continue;
                }
                
                rstring = Misc.Bytes2String(VdBytes);
                if (string.IsNullOrEmpty(rstring)) continue;

                t = Misc.ParseXmlTag("<LTC>", rstring);
                // Accepts only 11-character values, the length of "hh:mm:ss:ff", then offsets them
                // by StartTc.
                if (!string.IsNullOrEmpty(t) && t.Length == 11)
                {
                    CurrentTC = TcMath.AddTc(t, StartTc);
                    Misc.SetText(Misc.gMain.ClipPlayer.CurrentTc , CurrentTC);
                }
                // The PC text is shown on the scrub label unchanged.
                res = Misc.ParseXmlTag("<PC>", rstring);
                if (!string.IsNullOrEmpty(res))
                {
                    Misc.SetText(Misc.gMain.ClipPlayer.LScrubBar , res);
                }
            
                // Left and Right are nested inside AudioDb, and the level text is parsed with
                // Convert.ToInt32.
                e = Misc.ParseXmlTag("<AudioDb>", rstring);
                if (!string.IsNullOrEmpty(e))
                {
                    l = Misc.ParseXmlTag("<Left>", e);
                    if (string.IsNullOrEmpty(l))
                        l = leftChn.ToString();
                    r = Misc.ParseXmlTag("<Right>", e);
                    if (string.IsNullOrEmpty(r))
                        r = RightChn.ToString();
                    if(l.Length+ r.Length >1)
                    {
                        leftChn = Convert.ToInt32(l);
                        RightChn = Convert.ToInt32(r);
                    }

                }
                // A duration reported by the helper replaces the one shown from the XML settings.
                if (rstring.IndexOf("<Info>") > -1)
                {

                    string dur = Misc.ParseXmlTag("<Duration>",rstring);
                    if (!(string.IsNullOrEmpty(dur))) { 
                        Misc.SetText(Misc.gMain.ClipPlayer.ClipDur , dur);
                    }

                }

            }

        }
        /// <summary>
        /// Writes are skipped unless the helper is initialised, connected and still running by
        /// name, and the command is non-empty. If the process is gone, the LibVlcProc reference is
        /// dropped.
        /// </summary>
        public static void LibVlcSendCmd(string cmd)
        {
            // needs to bail when vlcplauyer init fails
            if (!LibVlcInit) return;
            if (LibVlcClient == null || LibVlcStream == null) return;
            if (string.IsNullOrEmpty(cmd)) return;
            if (!Misc.IsProcRunning(LibVlcExe))
            {
                LibVlcProc = null;
                return;
            }
                
            
            // Sent as raw UTF-8 with no terminator or length prefix, and any write error is
            // swallowed so callers carry on.
            byte[] data = Encoding.UTF8.GetBytes(cmd);
            try
            {
                if (LibVlcStream == null) return;
                LibVlcStream.Write(data, 0, data.Length);

            }
            catch
            {
            }

        }


        public static void PlayerStop()
        {
            LibVlcSendCmd("stop");
        }

        /// <summary>
        /// Waits 100 ms after sending.
        /// </summary>
        public static void PlayerPlay()
        {
            LibVlcSendCmd("play");
            Thread.Sleep(100);
        }


        /// <summary>
        /// Starts or reuses the helper, reads the clip settings, fills the display, then sends the
        /// Load command with automatic resolution.
        /// </summary>
        public static void  LoadClip(string filename)
        {
            // first start the vlc library in its own thread
            VLcPlayer.StartLibVlc();
            VLcPlayer.GetClipInfo(filename);
            Misc.SetText(Misc.gMain.ClipPlayer.CurrentTc , StartTc);
            Misc.SetText(Misc.gMain.ClipPlayer.ClipDur , Duration);
            Misc.SetText(Misc.gMain.ClipPlayer.PlayerPanel , filename);
            Misc.SetText(Misc.gMain.ClipPlayer.PlayerTitle, filename);
            Misc.SetText(LScrubBar, "000");

            //tell the library to Load
            LibVlcSendCmd("<Load>" + ClipName + "</Load><Resolution>Auto</Resolution><DlChan>-1</DlChan>");

            // Waits 400 ms after Load before marking the clip loaded and enabling the subclip and
            // scrub controls.
            Thread.Sleep(400);
            Ejected = false;
            Misc.SetCtlVisible (SubClipGroup , true);
            Misc.SetCtlEnabled (LScrubBar , true );


        }

    }
}

namespace MediaInfoLib {
    /// <summary>
    /// Values 1, 2 and 4 are separate bits and can be combined.
    /// </summary>
    public enum InfoFileOptions : int
    {
        FileOption_Nothing = 0,
        FileOption_NoRecursive = 0x01,
        FileOption_CloseAll = 0x02,
        FileOption_Max = 0x04,
    };

    /// <summary>
    /// Members number from 0 in order, so reordering them changes their integer values.
    /// </summary>
    public enum InfoKind : int
    {
        Name,
        Text,
        Measure,
        Options,
        NameText,
        MeasureText,
        Info,
        HowTo,
    };

    /// <summary>
    /// Numbered from 0 in the order listed.
    /// </summary>
    public enum StreamKind : int
    {
        General,
        Video,
        Audio,
        Text,
        Chapters,
        Image,
    };

    /// <summary>
    /// Numbered from 0 in the order listed.
    /// </summary>
    public enum InfoOptions : int
    {
        ShowInInform,
        Support,
        ShowInSupported,
        TypeOfValue,
    }
}
