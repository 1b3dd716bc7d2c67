// Stand-in for the recorders on the network (a host program, not rebuilt here). One computer
// publishes its channels, named "COMPUTER (Channel)", the way stubs/NDIlib.cs finds and receives
// them: a discovery listener on 127.0.0.1 (port 5960, or NDI_DISCOVERY_PORT) and a port a channel.
// Each channel has its own storage folder, sends a moving test picture and a tone, answers the program's messages from its
// own state and records: a clip is X.mp4 (placeholder bytes, not video), X.jpg (the picture) and
// X.xml (start timecode, duration, colour) in the storage folder. The computer's folder "D:\CLIPS\"
// is /COMPUTER/D$/CLIPS/ here, which is where \\COMPUTER\D$\CLIPS\ reaches under MONO_IOMAP=all.
// Usage: mono Recorder.exe COMPUTER "Channel 1" "Channel 2" ...
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Main puts default values and each channel's name into Setup, a dictionary that every channel
/// shares, and then starts each Channel. A Channel takes a free loopback port and starts three
/// kinds of thread: one accepts connections, one per connection reads what comes in, and one sends
/// every ten seconds' worth of frames. The discovery loop then answers each connection with one
/// line per channel, holding the name, a tab and the address, and closes it. Every message on a
/// channel port is a type byte, a four-byte length and a payload. Setup is locked while discovery
/// lists it and while Setup messages change it; each channel's recording state is guarded by
/// lock(this), and drawing and saving the picture by DrawLock. Timecodes count 30 frames a second
/// from the time of day.
/// </summary>
class Recorder
{
    static string Computer;
    static readonly Dictionary<string, string> Setup = new Dictionary<string, string>();
    static readonly List<Channel> Channels = new List<Channel>();
    // libgdiplus draws text from one thread at a time.
    static readonly object DrawLock = new object();

    static void Main(string[] args)
    {
        Computer = args.Length > 0 ? args[0] : "RECORDER1";
        string[] names = args.Length > 1 ? args.Skip(1).ToArray() : new[] { "Cam 1", "Cam 2" };
        foreach (string[] kv in new[] {
            new[] { "TemplateNaming", "0" }, new[] { "ClipNameFieldOnOff0", "0" }, new[] { "ClipNameFieldOnOff1", "0" },
            new[] { "ClipNameFieldOnOff2", "0" }, new[] { "ClipNameField0", "Act" }, new[] { "ClipNameField1", "Scene" },
            new[] { "ClipNameField2", "Take" }, new[] { "ClipNameNumber0", "1" }, new[] { "ClipNameNumber1", "1" },
            new[] { "ClipNameNumber2", "1" }, new[] { "FullRes", "0" }, new[] { "Quality", "1" }, new[] { "KeyType", "0" },
            new[] { "WatermarkOpacity0", "100" }, new[] { "WaterMarkSize0", "100" } })
            Setup[kv[0]] = kv[1];
        Directory.CreateDirectory(LocalPath(@"D:\CLIPS\"));
        for (int i = 0; i < names.Length; i++)
        {
            Setup["ChanName" + i] = names[i];
            Setup["ChanType" + i] = "0";
            Setup["Rec" + (i + 1) + "BMDDisplayMode"] = "bmdModeHD1080i5994";
            Channel c = new Channel { Slot = i };
            Channels.Add(c);
            c.Start();
        }
        int port;
        if (!int.TryParse(Environment.GetEnvironmentVariable("NDI_DISCOVERY_PORT") ?? "", out port)) port = 5960;
        TcpListener disc = new TcpListener(IPAddress.Loopback, port);
        disc.Start();
        Console.WriteLine("Recorder " + Computer + " publishing on port " + port + ", clips in " + LocalPath(@"D:\CLIPS\"));
        while (true)
        {
            using (TcpClient c = disc.AcceptTcpClient())
            {
                StringBuilder sb = new StringBuilder();
                lock (Setup)
                    foreach (Channel ch in Channels)
                        sb.Append(Computer + " (" + Setup["ChanName" + ch.Slot] + ")\t127.0.0.1:" + ch.Port + "\n");
                byte[] b = Encoding.UTF8.GetBytes(sb.ToString());
                c.GetStream().Write(b, 0, b.Length);
            }
        }
    }

    /// <summary>"D:\CLIPS\" is /COMPUTER/D$/CLIPS/ on this machine.</summary>
    static string LocalPath(string winPath)
    {
        return "/" + Computer + "/" + winPath.Replace(":", "$").Replace('\\', '/');
    }

    static string Tag(string tag, string xml)
    {
        int a = xml.IndexOf("<" + tag + ">");
        if (a < 0) return null;
        a += tag.Length + 2;
        int b = xml.IndexOf("</" + tag + ">", a);
        return b < 0 ? null : xml.Substring(a, b - a);
    }

    static string Frames2Tc(long n)
    {
        return string.Format("{0:00}:{1:00}:{2:00};{3:00}", n / 108000 % 24, n / 1800 % 60, n / 30 % 60, n % 30);
    }

    class Channel
    {
        public int Slot;
        public int Port;
        string StorageFolder = @"D:\CLIPS\";
        bool Recording, Paused;
        string ClipFile = "";
        DateTime StartTime;
        long StartFrame, PausedFrames, PauseStart;
        readonly List<Conn> Conns = new List<Conn>();
        readonly Bitmap Picture = new Bitmap(224, 126, PixelFormat.Format32bppRgb);

        class Conn
        {
            public NetworkStream Stream;
            public bool Dead;
        }

        public void Start()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    Conn conn = new Conn { Stream = c.GetStream() };
                    lock (Conns) Conns.Add(conn);
                    new Thread(() => Read(conn)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            new Thread(Send) { IsBackground = true }.Start();
        }

        void Write(Conn conn, char type, byte[] payload)
        {
            try
            {
                lock (conn)
                {
                    conn.Stream.WriteByte((byte)type);
                    conn.Stream.Write(BitConverter.GetBytes(payload.Length), 0, 4);
                    conn.Stream.Write(payload, 0, payload.Length);
                }
            }
            catch
            {
                conn.Dead = true;
            }
        }

        void Broadcast(char type, byte[] payload)
        {
            List<Conn> all;
            lock (Conns)
            {
                Conns.RemoveAll(c => c.Dead);
                all = new List<Conn>(Conns);
            }
            foreach (Conn c in all) Write(c, type, payload);
        }

        long Frames()
        {
            long now = (long)(DateTime.Now.TimeOfDay.TotalMilliseconds * 30 / 1000);
            return now - StartFrame - PausedFrames - (Paused ? now - PauseStart : 0);
        }

        string Status()
        {
            lock (this)
                return "<Status><Recording>" + (Recording ? 1 : 0) + "</Recording><Paused>" + (Paused ? 1 : 0)
                    + "</Paused><ClipName>" + ClipFile + "</ClipName><Tc>" + Frames2Tc(Recording ? StartFrame + Frames() : 0)
                    + "</Tc><Dur>" + Frames2Tc(Recording ? Frames() : 0) + "</Dur></Status>";
        }

        /// <summary>Ten pictures, tone and status a second.</summary>
        void Send()
        {
            for (long tick = 0; ; tick++)
            {
                lock (DrawLock)
                using (Graphics g = Graphics.FromImage(Picture))
                {
                    g.Clear(Color.FromArgb(20, 20, 60));
                    int x = (int)(tick * 6 % 224);
                    g.FillRectangle(Brushes.Orange, x, 0, 24, 126);
                    g.DrawString(Setup["ChanName" + Slot] + "  " + DateTime.Now.ToString("HH:mm:ss"), SystemFonts.DefaultFont, Brushes.White, 4, 100);
                }
                BitmapData d = Picture.LockBits(new Rectangle(0, 0, 224, 126), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                byte[] v = new byte[8 + 224 * 126 * 4];
                BitConverter.GetBytes(224).CopyTo(v, 0);
                BitConverter.GetBytes(126).CopyTo(v, 4);
                System.Runtime.InteropServices.Marshal.Copy(d.Scan0, v, 8, 224 * 126 * 4);
                Picture.UnlockBits(d);
                Broadcast('V', v);

                const int samples = 4800;
                byte[] a = new byte[12 + samples * 2 * 2];
                BitConverter.GetBytes(48000).CopyTo(a, 0);
                BitConverter.GetBytes(2).CopyTo(a, 4);
                BitConverter.GetBytes(samples).CopyTo(a, 8);
                double level = 0.2 + 0.15 * Math.Sin(tick / 5.0);
                for (int i = 0; i < samples; i++)
                {
                    short s = (short)(32767 * level * Math.Sin(2 * Math.PI * 1000 * (tick * samples + i) / 48000.0));
                    BitConverter.GetBytes(s).CopyTo(a, 12 + i * 4);
                    BitConverter.GetBytes((short)(s * 0.7)).CopyTo(a, 14 + i * 4);
                }
                Broadcast('A', a);
                if (tick % 3 == 0) Broadcast('M', Encoding.UTF8.GetBytes(Status()));
                Thread.Sleep(100);
            }
        }

        void Read(Conn conn)
        {
            try
            {
                BinaryReader r = new BinaryReader(conn.Stream);
                while (true)
                {
                    char type = (char)r.ReadByte();
                    byte[] payload = r.ReadBytes(r.ReadInt32());
                    if (type == 'T') Console.WriteLine(Setup["ChanName" + Slot] + " tally " + payload[0] + payload[1]);
                    if (type != 'M') continue;
                    string msg = Encoding.UTF8.GetString(payload);
                    Console.WriteLine(Setup["ChanName" + Slot] + " <- " + msg.Replace("\r\n", " "));
                    string reply = Answer(msg);
                    if (reply != null) Write(conn, 'M', Encoding.UTF8.GetBytes(reply));
                }
            }
            catch { }
            conn.Dead = true;
        }

        string Answer(string msg)
        {
            if (msg == "<Msg>StoragePath</Msg>") return "<StoragePath>" + StorageFolder + "</StoragePath>";
            if (msg == "<Msg>UserName</Msg>") return "<UserName>" + Environment.UserName + "</UserName>";
            if (msg.StartsWith("<Record>")) { Record(); return Status(); }
            if (msg.StartsWith("<Stop>")) { StopRec(); return Status(); }
            string t = Tag("Pause", msg);
            if (t != null)
            {
                lock (this)
                {
                    long now = Frames() + StartFrame + PausedFrames;
                    bool p = t == "True" && Recording;
                    if (p && !Paused) PauseStart = now;
                    if (!p && Paused) PausedFrames += now - PauseStart;
                    Paused = p;
                }
                return Status();
            }
            t = Tag("Setup", msg);
            if (t != null)
            {
                StringBuilder sb = new StringBuilder("<Setup>\r\n");
                lock (Setup)
                {
                    foreach (string line in t.Split('\n'))
                    {
                        int a = line.IndexOf('<'), b = line.IndexOf('>');
                        if (a < 0 || b < a) continue;
                        string name = line.Substring(a + 1, b - a - 1);
                        string val = Tag(name, line);
                        if (val != null && !name.StartsWith("/")) Setup[name] = val;
                    }
                    Setup["StoragePath"] = StorageFolder;
                    foreach (KeyValuePair<string, string> kv in Setup)
                        sb.Append("\t<" + kv.Key + ">" + kv.Value + "</" + kv.Key + ">\r\n");
                }
                return t.Trim().Length == 0 ? sb.Append("</Setup>").ToString() : null;
            }
            t = Tag("NewStorageFolder", msg);
            if (t != null)
            {
                StorageFolder = t;
                Directory.CreateDirectory(LocalPath(StorageFolder));
                return "<StoragePath>" + StorageFolder + "</StoragePath>";
            }
            t = Tag("DeleteClip", msg);
            if (t != null)
            {
                string name = t.Replace(".hidden", "");
                name = Path.GetFileNameWithoutExtension(name);
                foreach (string ext in new[] { ".mp4.hidden", ".xml.hidden", ".jpg.hidden" })
                    File.Delete(LocalPath(StorageFolder) + name + ext);
            }
            return null;
        }

        void Record()
        {
            lock (this)
            {
                if (Recording) return;
                StartTime = DateTime.Now;
                StartFrame = (long)(StartTime.TimeOfDay.TotalMilliseconds * 30 / 1000);
                PausedFrames = 0;
                Paused = false;
                string name = Setup["ChanName" + Slot] + "_" + StartTime.ToString("yyyyMMdd_HHmmss");
                ClipFile = StorageFolder + name + ".mp4";
                string local = LocalPath(StorageFolder) + name;
                File.WriteAllBytes(local + ".mp4", new byte[1024 * 1024]);
                lock (DrawLock) Picture.Save(local + ".jpg", ImageFormat.Jpeg);
                File.WriteAllText(local + ".xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<VlcPlayerOptions>\r\n  <StartTc>"
                    + Frames2Tc(StartFrame) + "</StartTc>\r\n  <Duration>00:00:00;00</Duration>\r\n  <Color>0</Color>\r\n</VlcPlayerOptions>");
                Recording = true;
            }
        }

        void StopRec()
        {
            lock (this)
            {
                if (!Recording) return;
                string xml = LocalPath(StorageFolder) + Path.GetFileNameWithoutExtension(ClipFile.Replace('\\', '/')) + ".xml";
                if (File.Exists(xml))
                    File.WriteAllText(xml, File.ReadAllText(xml).Replace("<Duration>00:00:00;00</Duration>", "<Duration>" + Frames2Tc(Frames()) + "</Duration>"));
                Recording = false;
                Paused = false;
            }
        }
    }
}
