// Stand-in for the NDI runtime (namespace NewTek, class NDIlib): no registry serves it. It holds
// only the members NDISources and NDIChannel call, and does their work over TCP: a finder asks
// each address it is given (127.0.0.1 from NDISources) on the discovery port for the sources
// published there, one "name<TAB>host:port" a line; a receiver connects to a source's host:port
// and reads frames, each a type byte ('V' video, 'A' audio, 'M' metadata), a 32-bit length and
// the payload; it sends 'M' (metadata) and 'T' (tally) frames back. The discovery port is 5960,
// or NDI_DISCOVERY_PORT where that is set. stubs/Recorder publishes sources this way.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace NewTek
{
    public static class NDIlib
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct source_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_url_address;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct find_create_t
        {
            public bool show_local_sources;
            public IntPtr p_groups;
            public IntPtr p_extra_ips;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct tally_t
        {
            public bool on_program;
            public bool on_preview;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct recv_create_v3_t
        {
            public source_t source_to_connect_to;
            public IntPtr p_ndi_recv_name;
        }

        /// <summary>32-bit BGRA lines.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct video_frame_v2_t
        {
            /// <summary>
            /// The NDI runtime's video frame also carries FourCC, frame rate, aspect ratio, format
            /// type and timecode fields and places p_data before line_stride_in_bytes, so this
            /// struct's layout does not match it.
            /// </summary>
            public int xres;
            public int yres;
            public int line_stride_in_bytes;
            public IntPtr p_data;
        }

        /// <summary>Interleaved 16-bit samples.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct audio_frame_v2_t
        {
            /// <summary>
            /// The NDI runtime's version 2 audio frame holds 32-bit float samples in one plane per
            /// channel and has further fields, unlike the interleaved 16-bit samples this stub
            /// delivers.
            /// </summary>
            public int sample_rate;
            public int no_channels;
            public int no_samples;
            public IntPtr p_data;
        }

        /// <summary>Zero-ended UTF-8 text.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct metadata_frame_t
        {
            public int length;
            public IntPtr p_data;
        }

        public enum frame_type_e
        {
            frame_type_none = 0,
            frame_type_video = 1,
            frame_type_audio = 2,
            frame_type_metadata = 3,
            frame_type_error = 4
        }

        private static readonly Dictionary<IntPtr, object> Handles = new Dictionary<IntPtr, object>();
        private static int NextHandle = 0;

        private static IntPtr AddHandle(object o)
        {
            lock (Handles)
            {
                IntPtr h = new IntPtr(++NextHandle);
                Handles[h] = o;
                return h;
            }
        }

        private static T GetHandle<T>(IntPtr h) where T : class
        {
            lock (Handles)
            {
                object o;
                return Handles.TryGetValue(h, out o) ? o as T : null;
            }
        }

        private static T RemoveHandle<T>(IntPtr h) where T : class
        {
            lock (Handles)
            {
                T o = GetHandle<T>(h);
                Handles.Remove(h);
                return o;
            }
        }

        private static string PtrToString(IntPtr p)
        {
            if (p == IntPtr.Zero) return "";
            List<byte> b = new List<byte>();
            for (int i = 0; Marshal.ReadByte(p, i) != 0; i++) b.Add(Marshal.ReadByte(p, i));
            return Encoding.UTF8.GetString(b.ToArray());
        }

        private static IntPtr StringToPtr(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s + "\0");
            IntPtr p = Marshal.AllocHGlobal(b.Length);
            Marshal.Copy(b, 0, p, b.Length);
            return p;
        }

        public static bool initialize()
        {
            // Always reports success in this stub, whereas the NDI runtime returns false on a CPU
            // it does not support.
            return true;
        }

        /// <summary>
        /// The body is empty in this stub; the NDI runtime releases its resources here.
        /// </summary>
        public static void destroy()
        {
        }

        #region Finder
        private class Finder
        {
            public string[] Hosts;
            public volatile bool Stop;
            public List<KeyValuePair<string, string>> Found = new List<KeyValuePair<string, string>>();
            public IntPtr Native = IntPtr.Zero;
            public List<IntPtr> NativeStrings = new List<IntPtr>();

            public void Run()
            {
                int port = 5960;
                int.TryParse(Environment.GetEnvironmentVariable("NDI_DISCOVERY_PORT") ?? "", out port);
                if (port == 0) port = 5960;
                while (!Stop)
                {
                    List<KeyValuePair<string, string>> found = new List<KeyValuePair<string, string>>();
                    foreach (string host in Hosts)
                    {
                        try
                        {
                            using (TcpClient c = new TcpClient())
                            {
                                c.Connect(host, port);
                                StreamReader r = new StreamReader(c.GetStream(), Encoding.UTF8);
                                string line;
                                while ((line = r.ReadLine()) != null)
                                {
                                    string[] parts = line.Split('\t');
                                    if (parts.Length == 2) found.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
                                }
                            }
                        }
                        catch { }
                    }
                    lock (this) Found = found;
                    Thread.Sleep(250);
                }
            }

            public void FreeNative()
            {
                foreach (IntPtr p in NativeStrings) Marshal.FreeHGlobal(p);
                NativeStrings.Clear();
                if (Native != IntPtr.Zero) Marshal.FreeHGlobal(Native);
                Native = IntPtr.Zero;
            }
        }

        public static IntPtr find_create_v2(ref find_create_t create)
        {
            Finder f = new Finder();
            // Only p_extra_ips is used here, read as a comma-separated host list.
            // show_local_sources and p_groups, which the NDI runtime uses to choose the sources it
            // reports, are ignored.
            f.Hosts = PtrToString(create.p_extra_ips).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Thread t = new Thread(f.Run);
            t.IsBackground = true;
            t.Start();
            return AddHandle(f);
        }

        public static void find_destroy(IntPtr p_instance)
        {
            Finder f = RemoveHandle<Finder>(p_instance);
            if (f == null) return;
            f.Stop = true;
            lock (f) f.FreeNative();
        }

        /// <summary>
        /// An array of source_t that stays valid until the next call or find_destroy.
        /// </summary>
        public static IntPtr find_get_current_sources(IntPtr p_instance, ref uint p_no_sources)
        {
            p_no_sources = 0;
            Finder f = GetHandle<Finder>(p_instance);
            if (f == null) return IntPtr.Zero;
            lock (f)
            {
                f.FreeNative();
                int size = Marshal.SizeOf(typeof(source_t));
                f.Native = Marshal.AllocHGlobal(Math.Max(1, f.Found.Count) * size);
                for (int i = 0; i < f.Found.Count; i++)
                {
                    source_t s = new source_t { p_ndi_name = StringToPtr(f.Found[i].Key), p_url_address = StringToPtr(f.Found[i].Value) };
                    f.NativeStrings.Add(s.p_ndi_name);
                    f.NativeStrings.Add(s.p_url_address);
                    Marshal.StructureToPtr(s, IntPtr.Add(f.Native, i * size), false);
                }
                p_no_sources = (uint)f.Found.Count;
                return f.Native;
            }
        }
        #endregion

        #region Receiver
        private class Receiver
        {
            public TcpClient Client;
            public NetworkStream Stream;
            public BlockingCollection<KeyValuePair<byte, byte[]>> Frames = new BlockingCollection<KeyValuePair<byte, byte[]>>(64);

            public void Run()
            {
                try
                {
                    BinaryReader r = new BinaryReader(Stream);
                    while (true)
                    {
                        byte type = r.ReadByte();
                        byte[] payload = r.ReadBytes(r.ReadInt32());
                        // Video and audio are dropped when the receiver falls behind; messages never.
                        if (type == (byte)'M') Frames.Add(new KeyValuePair<byte, byte[]>(type, payload));
                        else Frames.TryAdd(new KeyValuePair<byte, byte[]>(type, payload));
                    }
                }
                catch { }
                Frames.CompleteAdding();
            }

            public bool Send(byte type, byte[] payload)
            {
                try
                {
                    lock (this)
                    {
                        byte[] head = new byte[5];
                        head[0] = type;
                        BitConverter.GetBytes(payload.Length).CopyTo(head, 1);
                        Stream.Write(head, 0, 5);
                        Stream.Write(payload, 0, payload.Length);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static IntPtr recv_create_v3(ref recv_create_v3_t create)
        {
            string url = PtrToString(create.source_to_connect_to.p_url_address);
            int colon = url.LastIndexOf(':');
            // An address that has no port, or a source that cannot be reached, gives a zero handle
            // in this stub, while the NDI runtime hands back a receiver that connects in the
            // background.
            if (colon < 0) return IntPtr.Zero;
            Receiver rc = new Receiver();
            try
            {
                rc.Client = new TcpClient();
                rc.Client.Connect(url.Substring(0, colon), int.Parse(url.Substring(colon + 1)));
                rc.Stream = rc.Client.GetStream();
            }
            catch
            {
                return IntPtr.Zero;
            }
            Thread t = new Thread(rc.Run);
            t.IsBackground = true;
            t.Start();
            return AddHandle(rc);
        }

        public static void recv_destroy(IntPtr p_instance)
        {
            Receiver rc = RemoveHandle<Receiver>(p_instance);
            if (rc != null) rc.Client.Close();
        }

        public static bool recv_set_tally(IntPtr p_instance, ref tally_t p_tally)
        {
            Receiver rc = GetHandle<Receiver>(p_instance);
            return rc != null && rc.Send((byte)'T', new[] { (byte)(p_tally.on_program ? 1 : 0), (byte)(p_tally.on_preview ? 1 : 0) });
        }

        public static bool recv_send_metadata(IntPtr p_instance, ref metadata_frame_t p_metadata)
        {
            Receiver rc = GetHandle<Receiver>(p_instance);
            return rc != null && rc.Send((byte)'M', Encoding.UTF8.GetBytes(PtrToString(p_metadata.p_data)));
        }

        /// <summary>
        /// Waits up to the timeout for the next frame; the frame's data stays until its free call.
        /// A receiver whose source has gone answers frame_type_error.
        /// </summary>
        public static frame_type_e recv_capture_v2(IntPtr p_instance, ref video_frame_v2_t p_video_data,
            ref audio_frame_v2_t p_audio_data, ref metadata_frame_t p_metadata, uint timeout_in_ms)
        {
            Receiver rc = GetHandle<Receiver>(p_instance);
            if (rc == null) return frame_type_e.frame_type_error;
            KeyValuePair<byte, byte[]> f;
            try
            {
                if (!rc.Frames.TryTake(out f, (int)timeout_in_ms))
                    return rc.Frames.IsAddingCompleted ? frame_type_e.frame_type_error : frame_type_e.frame_type_none;
            }
            catch (InvalidOperationException)
            {
                return frame_type_e.frame_type_error;
            }
            byte[] b = f.Value;
            if (f.Key == (byte)'V')
            {
                p_video_data.xres = BitConverter.ToInt32(b, 0);
                p_video_data.yres = BitConverter.ToInt32(b, 4);
                p_video_data.line_stride_in_bytes = p_video_data.xres * 4;
                p_video_data.p_data = Marshal.AllocHGlobal(b.Length - 8);
                Marshal.Copy(b, 8, p_video_data.p_data, b.Length - 8);
                return frame_type_e.frame_type_video;
            }
            if (f.Key == (byte)'A')
            {
                p_audio_data.sample_rate = BitConverter.ToInt32(b, 0);
                p_audio_data.no_channels = BitConverter.ToInt32(b, 4);
                p_audio_data.no_samples = BitConverter.ToInt32(b, 8);
                p_audio_data.p_data = Marshal.AllocHGlobal(b.Length - 12);
                Marshal.Copy(b, 12, p_audio_data.p_data, b.Length - 12);
                return frame_type_e.frame_type_audio;
            }
            p_metadata.p_data = StringToPtr(Encoding.UTF8.GetString(b));
            p_metadata.length = b.Length;
            return frame_type_e.frame_type_metadata;
        }

        public static void recv_free_video_v2(IntPtr p_instance, ref video_frame_v2_t p_video_data)
        {
            Marshal.FreeHGlobal(p_video_data.p_data);
            p_video_data.p_data = IntPtr.Zero;
        }

        public static void recv_free_audio_v2(IntPtr p_instance, ref audio_frame_v2_t p_audio_data)
        {
            Marshal.FreeHGlobal(p_audio_data.p_data);
            p_audio_data.p_data = IntPtr.Zero;
        }

        public static void recv_free_metadata(IntPtr p_instance, ref metadata_frame_t p_metadata)
        {
            Marshal.FreeHGlobal(p_metadata.p_data);
            p_metadata.p_data = IntPtr.Zero;
        }
        #endregion
    }
}
