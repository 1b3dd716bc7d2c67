/*
 * Shows one remote channel as a strip: name, clip name, timecodes, a Record/Stop button, a check
 * box and a live preview with audio level meters. SetImg stores each incoming frame, scaled to the
 * preview size, in a ring and signals waitPreview. The background thread started in the
 * constructor wakes on that signal, scales the newest frame to 224x126, draws a border and meters
 * from the NDI channel's sample buffer, then hands the picture to the PictureBox on the UI thread.
 * ConnectNdi needs NdiChannelName set first, and until it succeeds Active stays false.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Screener_Remote
{
    public sealed partial class ChanUI : UserControl
    {
        public int myChan;
        public bool IsPaused;
        bool pIsRecording;
        /// <summary>
        /// Setting false with both names non-empty renames the clip, then its .jpg and .xml
        /// siblings, by swapping extensions with Replace. Example: "a" + ClipExt becomes "a.jpg",
        /// then "a.xml". Both names are then cleared, so setting false again renames nothing. Only
        /// the first rename's failure is reported.
        /// </summary>
        public bool isRecording
        {
            get { return pIsRecording; }
            set
            {
                pIsRecording = value;
                if (pIsRecording == false)
                {
                    if (string.IsNullOrEmpty(RenameClipName)) return;
                    if (string.IsNullOrEmpty(myClipName)) return;
                    bool bRes = Misc.RenameFile(myClipName, RenameClipName);
                    if (!bRes)
                    {
                        MessageBox.Show("Error Renaming Clip!", Misc.gProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Lets pending window messages run after the dialog closes, before the
                        // companion files are renamed.
                        Application.DoEvents();
                    }
                    myClipName = myClipName.Replace(Misc.ClipExt, ".jpg");
                    RenameClipName = RenameClipName.Replace(Misc.ClipExt, ".jpg");
                    Misc.RenameFile(myClipName, RenameClipName);
                    myClipName = myClipName.Replace(".jpg", ".xml");
                    RenameClipName = RenameClipName.Replace(".jpg", ".xml");
                    Misc.RenameFile(myClipName, RenameClipName);
                    myClipName = string.Empty;
                    RenameClipName = string.Empty;
                }
            }
        }
        public int NumAudChans = 2;
        public string RenameClipName = string.Empty;
        public bool Active;
        public bool Chked;
        public string myClipName = string.Empty;
        private int VIndex;
        /// <summary>
        /// Per-channel pixel offsets from the meter top, sized 16 like Chans, so NumAudChans must
        /// stay at or below 16.
        /// </summary>
        private int[] dispDb = new int[16];
        private Thread hPreview;
        public AutoResetEvent waitPreview = new AutoResetEvent(false);
        private Bitmap[] VBmp = new Bitmap[10];
        private Pen RedPen = new Pen(Color.Red, 4);
        private Pen WhitePen = new Pen(Color.White, 2);
        public NDIChannel ndiChannel;
        public string NdiChannelName = string.Empty;
        private Bitmap PreviewBmp = new Bitmap(224, 126, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
        /// <summary>
        /// Positive full scale for a 16-bit sample, so a peak of 32767 maps to 0 dB.
        /// </summary>
        private const double Div16Bit = 32767;
        private short[] Chans = new short[16];
        private object LockImg = new object();
        private readonly object LockVidPrev = new object();
        private Color c1 = Color.FromArgb(30, 30, 30);
        private Color c2 = Color.FromArgb(60, 60, 60);
        private ClipDir ClipDirPanel;
        /// <summary>
        /// Snapshot of ndiChannel.i16, taken under ndiChannel.Locki16 so the meters read a stable
        /// buffer.
        /// </summary>
        private short[] i16;
        public ChanUI(ClipDir clpdirpanel)
        {
            InitializeComponent();
            ClipDirPanel = clpdirpanel;
            Misc.SetDoubleBuffered(this);
            // Blank frames fill the ring so SetImg can always dispose the slot it overwrites.
            for (int i = 0; i < 10; i++)
            {
                VBmp[i] = new Bitmap(224, 126, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            }
            // Runs until Misc.gShutdown is seen after a wake; a background thread, so it does not
            // keep the process alive.
            hPreview = new Thread(new ThreadStart(PreviewThread));
            hPreview.IsBackground = true;
            hPreview.Priority = ThreadPriority.BelowNormal;
            hPreview.Start();
        }
        ~ChanUI()
        {
            for (int i = 0; i < VBmp.Length; i++)
                VBmp[i].Dispose();
            RedPen.Dispose();
            WhitePen.Dispose();
            waitPreview.Close();
            waitPreview = null;
            PreviewBmp.Dispose();
            ndiChannel = null;
        }
        /// <summary>
        /// Returns false without connecting when no name is set. Otherwise each call builds a new
        /// NDIChannel. On success it shows the display name and the preview, and sends two private
        /// messages asking the remote for its storage path and user name.
        /// </summary>
        public bool ConnectNdi()
        {
            if (string.IsNullOrEmpty(NdiChannelName)) return false;
            ndiChannel = new NDIChannel(myChan, ClipDirPanel);
            Active = ndiChannel.Connect(NdiChannelName);
            if (Active)
            {
                string TName = Misc.ChanNameFromNdiName(NdiChannelName);
                Misc.SetText(ChanName, TName);
                Preview.Visible = true;
                ndiChannel.SendPrivateMsg("<Msg>StoragePath</Msg>");
                ndiChannel.SendPrivateMsg("<Msg>UserName</Msg>");
            }
            return Active;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawMeters(Graphics g, float[] db, int left, int top, int height)
        {
            Brush aBrush = null;
            int yellowline = (int)(height * .5f);
            left -= 6;
            for (int i = 0; i < NumAudChans; i++)
            {
                left += 6;
                dispDb[i] = (int)(height * (Math.Abs(db[i]) / 40.0f));
                if (dispDb[i] == 0) continue;
                Rectangle rect1 = new Rectangle(left, top + dispDb[i], 4, height);
                aBrush = new SolidBrush(Color.FromArgb(100, 220, 100));
                g.FillRectangle(aBrush, rect1);
                aBrush.Dispose();
                if (dispDb[i] < yellowline)
                {
                    int tmp = yellowline - dispDb[i];
                    if (tmp < 1) continue;
                    rect1 = new Rectangle(left, top + dispDb[i], 4, tmp);
                    aBrush = new SolidBrush(Color.Yellow);
                    g.FillRectangle(aBrush, rect1);
                    aBrush.Dispose();
                }
            }
        }
        private void ProcDaAud(Graphics g, int left, int top, int height)
        {
            float[] db = new float[NumAudChans];
            bool l = false;
            try
            {
                // The copy is made inside the lock so the scan below works on a snapshot rather
                // than the live buffer.
                Monitor.Enter(ndiChannel.Locki16, ref l);
                i16 = new short[ndiChannel.i16.Length];
                Array.Copy(ndiChannel.i16, i16, i16.Length);
            }
            finally { if (l) Monitor.Exit(ndiChannel.Locki16); }
            // Samples are interleaved, so sample i+j belongs to channel j. For stereo, i runs 0, 2
            // … 198, covering 100 frames. The buffer must hold at least 200 samples. Chans is
            // reset on the first pass only, giving one peak per channel.
            for (int i = 0; i < 200; i += NumAudChans)
            {
                for (int j = 0; j < NumAudChans; j++)
                {
                    if (i == 0) Chans[j] = 0;
                    if (Chans[j] < i16[i + j]) Chans[j] = i16[i + j];
                }
            }

            for (int i = 0; i < NumAudChans; i++)
            {
                if (Chans[i] <= 0) continue;
                double vol = (Chans[i] / Div16Bit);
                // Example: a peak of 16384 gives 20*log10(0.5), about -6 dB. Non-positive peaks
                // are skipped and their dB stays 0.
                db[i] = (float)(20.0f * Math.Log10(vol));
            }
            //now draw the meters for all channels
            DrawMeters(g, db, left, top, height);
        }
        public void SetImg(Bitmap Img)
        {
            if (Img == null) return;
            bool l = false;
            try
            {
                Monitor.Enter(LockImg, ref l);
                // VBmp is a ring of 10 frames. VIndex always points at the newest one, which is
                // what PreviewThread draws. The frame it replaces is disposed; PreviewThread reads
                // the ring under this lock too.
                VIndex++;
                if (VIndex > VBmp.Length - 1) VIndex = 0;
                VBmp[VIndex].Dispose();
                VBmp[VIndex] = Misc.ResizeImageFast(Img, Preview.Width, Preview.Height);
                waitPreview.Set();
            }
            finally { if (l) Monitor.Exit(LockImg); }
        }
        /// <summary>
        /// Because waitPreview is an AutoResetEvent, several SetImg calls between wakes collapse
        /// into one redraw of the newest frame. Frames are skipped while the Setup form is active.
        /// If reading Form.ActiveForm throws, for example with no active form, the catch ignores it
        /// and the frame is drawn.
        /// </summary>
        private void PreviewThread()
        {
            Rectangle rect = new Rectangle(0, 0, 224, 126);
            while (true)
            {
                waitPreview.WaitOne();
                if (Misc.gShutdown) return;
                try
                {
                    if (Form.ActiveForm.Name == "Setup")
                    {
                        continue;
                    }
                }
                catch { }
                if (VBmp[VIndex] != null)
                {
                    bool l = false;
                    try
                    {
                        Monitor.Enter(LockVidPrev, ref l);
                        // Taking LockImg here keeps SetImg from disposing the source frame while
                        // it is being scaled.
                        lock (LockImg) PreviewBmp = Misc.ResizeImageFast(VBmp[VIndex], 224, 126);
                        using (Graphics g = Graphics.FromImage(PreviewBmp))
                        {
                            g.DrawRectangle(WhitePen, rect);
                            // Meters sit 6 px in and 4 px down, 118 px tall, inside the 126 px
                            // frame.
                            if (ndiChannel != null) ProcDaAud(g, 6, 4, 118);
                        }
                        try
                        {
                            // Invoke runs on the UI thread. Errors such as a destroyed handle are
                            // swallowed so the thread keeps running. The picture it replaces is
                            // disposed there.
                            Preview.Invoke(new MethodInvoker(() =>
                            {
                                Image shown = Preview.Image;
                                Preview.Image = PreviewBmp;
                                if (shown != null) shown.Dispose();
                            }));
                        }
                        catch { }
                    }
                    finally { if (l) Monitor.Exit(LockVidPrev); }
                }
            }
        }
        /// <summary>
        /// c1 and c2 are reset on every paint because SetClr changes them by ref. A red frame marks
        /// recording, yellow marks paused, and neither is drawn unless Active. A light 4 px strip
        /// is drawn at the right edge.
        /// </summary>
        private void ChanUIPaint(object sender, PaintEventArgs e)
        {
            c1 = Color.FromArgb(30, 30, 30);
            c2 = Color.FromArgb(60, 60, 60);
            Misc.SetClr(myChan, 2, ref c1, ref c2, Active, false);
            Rectangle gr = new Rectangle(0, 0, Width, Height);
            Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(gr, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(b, gr);
            if (Active)
            {
                if (isRecording)
                {
                    Pen aPen = new Pen(Color.Red, 7);
                    if (IsPaused)
                    {
                        aPen.Dispose();
                        aPen = new Pen(Color.Yellow, 7);
                    }
                    e.Graphics.DrawRectangle(aPen, 0, 0, Width - 7, Height);
                    aPen.Dispose();
                }
            }
            //draw a bounding rectangle around the entire UserControl
            e.Graphics.DrawRectangle(Pens.Gray, gr);
            gr.Width = 4;
            gr.X = Width - 4;
            c1 = Color.FromArgb(170, 170, 170);
            c2 = Color.FromArgb(160, 160, 160);
            b.Dispose();
            b = new System.Drawing.Drawing2D.LinearGradientBrush(gr, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(b, gr);
            b.Dispose();
        }
        private void TextPaint(object sender, PaintEventArgs e)
        {
            Label lb = (Label)sender;
            Font Fnt = lb.Font;
            // Only the clip name label shrinks its font to fit its box; the other labels keep
            // their own font.
            if ((lb.Name == "ClipName") && (lb.Text.Length > 0))
            {
                Fnt = Misc.FindFont(e.Graphics, lb.Text, new Size(lb.Width, lb.Height), Misc.SmallFnt, .7f);
            }
            int width = lb.Width;
            int height = lb.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            Color c1 = Color.FromArgb(10, 10, 10);
            Color c2 = Color.FromArgb(100, 100, 100);
            Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(rect, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(b, rect);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (Active)
                e.Graphics.DrawString(lb.Text, Fnt, Brushes.White, rect, stringFormat);
            else
                e.Graphics.DrawString(lb.Text, Fnt, Brushes.Gray, rect, stringFormat);
            b.Dispose();
            stringFormat.Dispose();
        }
        /// <summary>
        /// An inactive channel always shows the unchecked image, though clicking still toggles
        /// Chked.
        /// </summary>
        private void CheckPaint(object sender, PaintEventArgs e)
        {
            string tmp = "UnCheckedBox";
            if (Chked) tmp = "CheckedBox";
            if (!Active) tmp = "UnCheckedBox";
            System.Drawing.Image TImg = Misc.ImageFromRC(tmp);
            Rectangle TRect = new Rectangle(0, 0, Check.Width, Check.Height);
            e.Graphics.DrawImage(TImg, TRect);
        }
        private void RecStopPaint(object sender, PaintEventArgs e)
        {
            string tmp = "RecMed";
            if (isRecording) tmp = "StopMed";
            System.Drawing.Image TImg = Misc.ImageFromRC(tmp);
            Rectangle TRect = new Rectangle(0, 0, RecStop.Width, RecStop.Height);
            e.Graphics.DrawImage(TImg, TRect);
        }
        private void CheckClick(object sender, EventArgs e)
        {
            Chked = !Chked;
            Check.Invalidate();
        }
        /// <summary>
        /// Sends Stop or Record only; isRecording is not changed here. The sleeps block the UI
        /// thread, 500 ms after Record and 200 ms after Stop, while NoAutoClipRefresh is held true.
        /// </summary>
        private void RecStopClick(object sender, EventArgs e)
        {
            if (!Active) return;
            Misc.NoAutoClipRefresh = true;
            this.Cursor = Cursors.WaitCursor;
            if (isRecording)
                ndiChannel.SendPrivateMsg("<Stop></Stop>");
            else
            {
                ndiChannel.SendPrivateMsg("<Record></Record>");
                Thread.Sleep(300);
            }
            Thread.Sleep(200);
            this.Cursor = Cursors.Default;
            Misc.NoAutoClipRefresh = false;
        }
        /// <summary>
        /// Name labels fill the gap between their left edge and the preview, less 24 px. The
        /// preview stays 7 px from the right edge. Example with width 570: w1 = 570-240-100 = 230,
        /// the labels become 206 wide, and the preview moves to x 323.
        /// </summary>
        private void ChanUIResize(object sender, EventArgs e)
        {
            int w1 = this.ClientRectangle.Width - this.Preview.Width;
            w1 -= ChanName.Left;
            this.ChanName.Width = w1 - 24;
            this.ClipName.Width = this.ChanName.Width;
            this.Preview.Left = this.Width - this.Preview.Width - 7;
        }
    }
}
