/*
 * Runs one recorder channel over NDI. Connect looks the source up in NDISources, creates a
 * receiver for it and starts a background thread. That thread polls for frames with a 100 ms
 * timeout and sends each kind to a different place: video frames to the channel's ChanUI row,
 * audio samples into i16, and messages to ProcessMsg. ProcessMsg turns the recorder's replies into
 * the storage path, the user name, the setup text and the recording state on screen.
 * SendPrivateMsg sends messages back through the same receiver. Disconnect must stop the thread
 * before it destroys the receiver the thread is using.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NewTek;

namespace Screener_Remote
{
    /// <summary>
    /// One recorder channel: receives its video, audio and messages for its row
    /// (Misc.gMain.ChanUIs[myChan]) and sends it messages.
    /// </summary>
    public class NDIChannel
    {
        public string NdiChannelName = "";
        public string StoragePath = "";
        public string StorageFolder = "";
        public string UserName = "";
        /// <summary>
        /// The latest audio samples, never fewer than 200. The receive thread swaps in a new array
        /// under Locki16 rather than changing the old one, so readers should lock, take the
        /// reference and use it.
        /// </summary>
        public short[] i16 = new short[200];
        public readonly object Locki16 = new object();

        private readonly int myChan;
        private readonly ClipDir ClipDirPanel;
        private IntPtr _recvInstancePtr = IntPtr.Zero;
        private Thread hRecv;
        private volatile bool _exitThread;

        public NDIChannel(int chan, ClipDir clipDir)
        {
            myChan = chan;
            ClipDirPanel = clipDir;
        }

        public bool Connect(string name)
        {
            int idx = NDISources.GetSourceIndex(name);
            // Fails when the name is not in NDISources' current source list or when the receiver
            // cannot be created.
            if (idx < 0) return false;
            NDIlib.recv_create_v3_t desc = new NDIlib.recv_create_v3_t
            {
                source_to_connect_to = NDISources.SourceList[idx]
            };
            _recvInstancePtr = NDIlib.recv_create_v3(ref desc);
            if (_recvInstancePtr == IntPtr.Zero) return false;
            NdiChannelName = name;
            // Turns on the source's tally indicators as soon as the receiver exists.
            NDISources.SetTallyIndicators(_recvInstancePtr, true, false);
            _exitThread = false;
            hRecv = new Thread(ReceiveThread);
            // A background thread does not keep the process alive at exit.
            hRecv.IsBackground = true;
            hRecv.Start();
            return true;
        }

        public void Disconnect()
        {
            _exitThread = true;
            // Waits up to 1 s for the loop, which checks _exitThread at least every 100 ms. The
            // join is skipped when Disconnect runs on the receive thread itself, since a thread
            // cannot join itself.
            if (hRecv != null && hRecv != Thread.CurrentThread) hRecv.Join(1000);
            hRecv = null;
            // Destroyed only after the loop has stopped capturing from it.
            if (_recvInstancePtr != IntPtr.Zero) NDIlib.recv_destroy(_recvInstancePtr);
            _recvInstancePtr = IntPtr.Zero;
        }

        public void SendPrivateMsg(string xml)
        {
            // Does nothing while not connected.
            if (_recvInstancePtr == IntPtr.Zero) return;
            NDIlib.metadata_frame_t frame = new NDIlib.metadata_frame_t { p_data = Misc.StringToUtf8(xml) };
            NDIlib.recv_send_metadata(_recvInstancePtr, ref frame);
            // The UTF-8 copy is freed right after the send.
            Marshal.FreeHGlobal(frame.p_data);
        }

        private void ReceiveThread()
        {
            NDIlib.video_frame_v2_t video = new NDIlib.video_frame_v2_t();
            NDIlib.audio_frame_v2_t audio = new NDIlib.audio_frame_v2_t();
            NDIlib.metadata_frame_t meta = new NDIlib.metadata_frame_t();
            while (!_exitThread && !Misc.gShutdown)
            {
                switch (NDIlib.recv_capture_v2(_recvInstancePtr, ref video, ref audio, ref meta, 100))
                {
                    case NDIlib.frame_type_e.frame_type_video:
                        // The bitmap only wraps the frame's native buffer, and that buffer is
                        // freed right after SetImg returns.
                        using (Bitmap bmp = new Bitmap(video.xres, video.yres, video.line_stride_in_bytes, PixelFormat.Format32bppRgb, video.p_data))
                            Misc.gMain.ChanUIs[myChan].SetImg(bmp);
                        NDIlib.recv_free_video_v2(_recvInstancePtr, ref video);
                        break;
                    case NDIlib.frame_type_e.frame_type_audio:
                        // Sized for samples times channels but never below 200 entries; for
                        // example 100 samples on 1 channel give a 200-entry array with the tail
                        // left at zero.
                        short[] samples = new short[Math.Max(200, audio.no_samples * audio.no_channels)];
                        Marshal.Copy(audio.p_data, samples, 0, audio.no_samples * audio.no_channels);
                        lock (Locki16) i16 = samples;
                        NDIlib.recv_free_audio_v2(_recvInstancePtr, ref audio);
                        break;
                    case NDIlib.frame_type_e.frame_type_metadata:
                        string msg = Misc.Utf82String(meta.p_data);
                        // The text is copied before the frame is freed, so the native buffer is
                        // released before ProcessMsg runs.
                        NDIlib.recv_free_metadata(_recvInstancePtr, ref meta);
                        ProcessMsg(msg);
                        break;
                    case NDIlib.frame_type_e.frame_type_error:
                        // After a receiver error, sleeps 100 ms before polling again.
                        Thread.Sleep(100);
                        break;
                }
            }
        }

        /// <summary>
        /// The recorder's replies: its storage folder ("D:\CLIPS\", reached here as
        /// \\COMPUTER\D$\CLIPS\), its user name, its setup, and its recording status.
        /// </summary>
        private void ProcessMsg(string msg)
        {
            ChanUI ui = Misc.gMain.ChanUIs[myChan];
            if (msg.StartsWith("<StoragePath>"))
            {
                // "D:\CLIPS\" becomes "D$\CLIPS\", and the computer name from the NDI name makes
                // it the share path "\\COMPUTER\D$\CLIPS\".
                StorageFolder = Misc.ParseXmlTag("<StoragePath>", msg).Replace(":", "$");
                StoragePath = @"\\" + Misc.ComputerNameFromNdiName(NdiChannelName) + @"\" + StorageFolder;
                ClipDirPanel.AddAFolder(StoragePath, StorageFolder);
                Misc.gMain.BeginInvoke(new MethodInvoker(() => Misc.gMain.PushClipListRefresh.Enabled = true));
            }
            else if (msg.StartsWith("<UserName>"))
            {
                UserName = Misc.ParseXmlTag("<UserName>", msg);
                Misc.UpdateActivity(NdiChannelName + " User: " + UserName);
            }
            else if (msg.StartsWith("<Setup>"))
            {
                Setup setup = Misc.gMain.gSetup;
                // The raw setup reply is only stored once the setup window exists; earlier replies
                // are dropped.
                if (setup != null) setup.gSettingsXml = msg;
            }
            else if (msg.StartsWith("<Status>"))
            {
                bool rec = Misc.ParseXmlTag("<Recording>", msg) == "1";
                string clip = Misc.ClipNameFromFullPathName(Misc.ParseXmlTag("<ClipName>", msg));
                // Computed before the row is updated, so it catches a start, a stop, or a new clip
                // while recording.
                bool changed = rec != ui.isRecording || (rec && ui.myClipName != StoragePath + clip);
                ui.IsPaused = Misc.ParseXmlTag("<Paused>", msg) == "1";
                // An empty clip name keeps the last known path, so RecordingChan can still match
                // it.
                if (clip.Length > 0) ui.myClipName = StoragePath + clip;
                if (rec != ui.isRecording) ui.isRecording = rec;
                Misc.SetText(ui.ClipName, Misc.ClearExt(clip));
                Misc.SetText(ui.CurTc, Misc.ParseXmlTag("<Tc>", msg));
                Misc.SetText(ui.RecDur, Misc.ParseXmlTag("<Dur>", msg));
                ui.BeginInvoke(new MethodInvoker(() => ui.Invalidate(true)));
                if (changed)
                {
                    Misc.UpdateActivity(NdiChannelName + (rec ? " Recording " + clip : " Stopped"));
                    // Only real changes are logged and refresh the clip list, not every status
                    // tick.
                    Misc.gMain.BeginInvoke(new MethodInvoker(() => Misc.gMain.PushClipListRefresh.Enabled = true));
                }
            }
            else Misc.UpdateDebugActivity(NdiChannelName + " " + msg);
        }
    }
}
