/*
 * Builds and drives a DirectShow filter graph that plays one clip file into a preview window,
 * while sample-grabber callbacks tap the decoded streams. LoadClip calls BuildGraph to wire the
 * splitter, decoders, grabbers, tees and renderers, then pauses the graph to read its duration and
 * frame count. The transport methods (PlayClip, Pause, Stop, Cue2Frame, UpdateTc and the rest) act
 * only after LoadClip has stored the graph's control and seeking interfaces. The video grabber
 * calls SampleCB, which saves one thumbnail once GrabThisFrame has armed it, and the audio grabber
 * calls BufferCB, which feeds each buffer to a native routine that updates LeftChn and RightChn;
 * both run off the UI thread and post ProcPlayerStatus back to the form.
 */
using DirectShowLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Screener_Remote
{
    public sealed class PlayerGraph : ISampleGrabberCB, IDisposable
    {
        #region GUIDS
        /// <summary>
        /// Class IDs by which BuildGraph creates filters through COM.
        /// </summary>
        private readonly Guid CLSID_VideoRenderer = new Guid("{6BC1CFFA-8FC1-4261-AC22-CFB4CC38DB50}");
        private readonly Guid CLSID_AudioRenderers = new Guid("{E0F158E1-CB04-11D0-BD4E-00A0C911CE86}");
        private readonly Guid CLSID_AudioRenderer = new Guid("{E30629D1-27E5-11CE-875D-00608CB78066}");
        private readonly Guid CLSID_LAVVideoDecoder = new Guid("{EE30215D-164F-4A92-A4EB-9D4C13390F9F}");
        private readonly Guid CLSID_LAVAudioDecoder = new Guid("{E8E73B6B-4CB3-44A4-BE99-4F7BCB96E491}");
        private readonly Guid CLSID_LAVSplitterSource = new Guid("{B98D13E7-55DB-4385-A33D-09FD1BA26338}");
        private readonly Guid CLSID_SampleGrabber = new Guid("{C1F400A0-3F08-11D3-9F0B-006008039E37}");
        private readonly Guid CLSID_ExternalRenderers = new Guid("{CC7BFB41-F175-11D1-A392-00E0291F3959}");
        private readonly Guid CLSID_e2eSoftVideoResizer = new Guid("{618C8D2A-3BCC-4FF3-B4D8-D989F1B05F4D}");
        private readonly Guid CLSID_YUVTransform = new Guid("{B179A682-641B-11D2-A4D9-0060080BA634}");
        private readonly Guid CLSID_NullRenderer = new Guid("{C1F400A4-3F08-11D3-9F0B-006008039E37}");
        #endregion GUIDS

        #region Variables
        private IGraphBuilder graph = null;
        private IMediaControl mediaControl = null;
        private IMediaEvent mediaEvent = null;
        private IMediaSeeking mediaSeeking = null;
        private IMediaFilter mediafilter = null;
        private IBasicAudio AudioInfo = null;
        private IBaseFilter pLAVVideoDecoder = null;
        private IBaseFilter pLAVAudioDecoder = null;
        private IBaseFilter pSampleGrabber = null;
        private IBaseFilter pAudSampleGrabber = null;
        private ISampleGrabber pAudSampGrab = null;
        private IBaseFilter pVideoRenderer = null;
        /// <summary>
        /// One-shot flag set by GrabThisFrame and cleared by SampleCB on the streaming thread;
        /// volatile so each thread sees the other's write without a lock.
        /// </summary>
        private volatile bool GrabFrame = false;
        /// <summary>
        /// Re-entry guard for Cue2Frame and Cue2Sample, which pump messages with
        /// Application.DoEvents and could otherwise be entered again mid-seek.
        /// </summary>
        public volatile bool Cueing = false;
        /// <summary>
        /// Audio format filled by reference from the audio grabber in BuildGraph and passed to the
        /// native level routine with every buffer.
        /// </summary>
        private short nChannels;
        private short wBitsPerSample;
        /// <summary>
        /// Frame size and stride filled by Misc.GetAvgTimePerFrame at the end of BuildGraph;
        /// CopyDataToBitmap sizes its bitmap from width and height.
        /// </summary>
        private int width;
        private int height;
        private int stride;
        /// <summary>
        /// Length of one frame in DirectShow's 100-nanosecond units; the initial 333667 matches the
        /// 29.97 default in frmrate (10,000,000 / 333667 ≈ 29.97), and BuildGraph overwrites it
        /// from the grabber.
        /// </summary>
        public long AvgTimePerFrame = 333667L;
        /// <summary>
        /// Clip length in the same units, read in LoadClip; ClipDurFrms is ClipDur divided by
        /// AvgTimePerFrame.
        /// </summary>
        private long ClipDur;
        private int ClipDurFrms;
        public float frmrate = 29.97f;
        /// <summary>
        /// Destination of the next grabbed frame, stored by GrabThisFrame before the flag is
        /// raised.
        /// </summary>
        private string BmpFileName = "";
        /// <summary>
        /// Channel levels written through ref by the native routine in BufferCB; LoadClip resets
        /// both to -100 before each build.
        /// </summary>
        public float LeftChn = -100f;
        public float RightChn = -100f;
        #endregion Variables

        public long gClipDur { get { return ClipDur; } }
        public int gClipDurFrms { get { return ClipDurFrms; } }
        /// <summary>
        /// Native routine taking the audio buffer address as an int plus its length and format,
        /// writing both channel levels through the ref arguments.
        /// </summary>
        [DllImport("pronproc.dll")]
        private static extern float PROCAUDSAMPLES2(int ipSource, int BufLen, ref float lft, ref float rght, short nChannels, short wBitsPerSample);

        public float gLeftChn { get { return LeftChn; } set { LeftChn = value; } }
        public float gRightChn { get { return RightChn; } set { RightChn = value; } }

        //We grab a frame as a jpeg here...
        int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
        {
            // Runs for every video sample because BuildGraph registered this object with callback
            // type 0. Only the first sample after GrabThisFrame is saved; the flag is cleared
            // first so later samples skip this block.
            if (GrabFrame)
            {
                GrabFrame = false; //don't grab any more frames
                if (mediaControl != null)
                {
                    Application.DoEvents();
                    // Pausing the graph stops further samples from arriving while the thumbnail is
                    // written.
                    mediaControl.Pause();
                    Application.DoEvents();
                }
                IntPtr data;
                // The sample's buffer belongs to the graph, so its bytes are copied into a managed
                // array before the bitmap is built from them.
                pSample.GetPointer(out data);
                int datasize = pSample.GetSize();
                byte[] myBuf = new byte[datasize]; //We'll store the frame data here...
                Marshal.Copy(data, myBuf, 0, datasize);
                Bitmap gBitmap = this.CopyDataToBitmap(myBuf);
                // Rotate180FlipX amounts to a vertical flip, turning DirectShow's bottom-row-first
                // RGB frame upright.
                gBitmap.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
                // Scaled to 95 by 54 pixels before being written as JPEG to BmpFileName.
                gBitmap = Misc.ResizeImage(gBitmap, 95, 54);
                if (gBitmap != null)
                {
                    gBitmap.Save(BmpFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                // The same path with .jpg swapped for Misc.ClipExt names the clip-info file saved
                // next; the name is then cleared for the next grab.
                BmpFileName = BmpFileName.Replace(".jpg", Misc.ClipExt);
                Files.SaveClipInfo(BmpFileName, "", "", "", 0, false);
                BmpFileName = "";
                gBitmap.Dispose();
                // Invoke blocks this streaming thread until the UI thread has enabled the refresh
                // control.
                Misc.gMain.Invoke(new MethodInvoker(() => { Misc.gMain.PushClipListRefresh.Enabled = true; }));
            }
            // Releases the sample's runtime wrapper on every call, grabbed or not.
            Marshal.ReleaseComObject(pSample);

            // BeginInvoke posts the status update without waiting, so the streaming thread isn't
            // held up by the UI.
            Misc.gMain.BeginInvoke(new MethodInvoker(() => { Misc.gMain.ClipPlayer.ProcPlayerStatus(); }));
            return 0;
        }

        int ISampleGrabberCB.BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
        {
            int ipSource = 0;
            // Registered with callback type 1, so it gets each audio buffer's pointer and length;
            // the lock keeps overlapping calls from running the native routine over LeftChn and
            // RightChn at the same time.
            lock (this)
            {
                ipSource = pBuffer.ToInt32();
                PlayerGraph.PROCAUDSAMPLES2(ipSource, BufferLen, ref LeftChn, ref RightChn, this.nChannels, this.wBitsPerSample);
            }
            Misc.gMain.ClipPlayer.BeginInvoke(new MethodInvoker(() => { Misc.gMain.ClipPlayer.ProcPlayerStatus(); }));
            return 0;
        }

        #region Check Functions
        /// <summary>
        /// A negative HRESULT is a failure: the user sees msg, then ThrowExceptionForHR throws,
        /// which LoadClip's outer catch turns into a false return.
        /// </summary>
        private static void checkHR(int hr, string msg)
        {
            if (hr < 0)
            {
                MessageBox.Show(msg);
                DsError.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Shows msg and returns false for a null object, leaving the caller to decide whether to
        /// stop.
        /// </summary>
        private static bool CheckObj(object myObj, string msg)
        {
            if (myObj == null)
            {

                MessageBox.Show(msg);
                return false;
            }
            return true;
        }
        #endregion Check Functions

        #region Grab Functions
        /// <summary>
        /// Copies the data straight into a 32-bit bitmap, at most the locked area's size: a larger
        /// buffer (the allocator's, bigger than one frame) is cut there, a shorter one leaves the
        /// rest blank. Rows are taken as unpadded.
        /// </summary>
        private Bitmap CopyDataToBitmap(byte[] data)
        {
            //Here we process the frame data into a bitmap
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(
                                                        new Rectangle(0, 0, bmp.Width, bmp.Height),
                                                        System.Drawing.Imaging.ImageLockMode.WriteOnly, bmp.PixelFormat);

            // For a 1920x1080 frame the stride is 7680 bytes, so at most 7680 × 1080 = 8,294,400
            // bytes are copied.
            Marshal.Copy(data, 0, bmpData.Scan0, Math.Min(data.Length, bmpData.Stride * bmp.Height));

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        #endregion Grab Functions
        #region Build Graph

        /// <summary>
        /// Returns at once when there is no graph, so a second call does nothing. Interface fields
        /// are cleared so the transport methods become no-ops, DShowUtils.RemoveAllFilters runs,
        /// then the graph's wrapper is released; any exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            if (graph == null)
            {
                return;
            }
            try
            {
                mediaControl = null;
                mediaEvent = null;
                mediaSeeking = null;
                mediafilter = null;

                //try to break the connections first...
                DShowUtils.RemoveAllFilters(graph);
                Marshal.ReleaseComObject(graph);
                graph = null;
            }
            catch { }
        }

        /// <summary>
        /// Re-fits the video output to hWin using the frame size from the last build.
        /// </summary>
        public void ResetPreview(Control hWin)
        {
            if (graph == null)
            {
                return;
            }
            DShowUtils.SetVideoWindow(graph, hWin, width, height);
        }

        /// <summary>
        /// Order matters: the player is stopped, the file name stored, and only then is the
        /// volatile flag set, so SampleCB never sees the flag without a destination; running the
        /// graph delivers the sample that gets saved.
        /// </summary>
        public void GrabThisFrame(string dest)
        {
            Misc.gMain.ClipPlayer.StopDaPlayer();
            BmpFileName = dest;
            GrabFrame = true;
            this.PlayClip();
        }

        /// <summary>
        /// Returns false if building, casting or the first pause throws. Pausing cues the graph so
        /// duration and frame count are known before playback; e.g. ClipDur 100,100,100 over
        /// AvgTimePerFrame 333667 gives 300 frames, shown in clipdur as a timecode.
        /// </summary>
        public bool LoadClip(string filename, Control hWin, Label clipdur)
        {
            try
            {
                LeftChn = -100;
                RightChn = -100;
                Application.DoEvents();
                this.BuildGraph(filename, hWin);
                mediaControl = (IMediaControl)graph;
                mediaEvent = (IMediaEvent)graph;
                mediaSeeking = (IMediaSeeking)graph;
                mediafilter = (IMediaFilter)graph;
                // With Misc.gPlayerResolution at 1 the frame time just read from the grabber is
                // doubled, halving the count: 333667 becomes 667334 and the 300-frame clip counts
                // as 150.
                if (Misc.gPlayerResolution == 1) AvgTimePerFrame *= 2;
                Application.DoEvents();
                try
                {
                    mediaControl.Pause();
                    Application.DoEvents();
                    mediaSeeking.GetDuration(out ClipDur);
                    ClipDurFrms = (int)(ClipDur / AvgTimePerFrame);
                    float tfps = Misc.AvgTimePerFrame2Fps(AvgTimePerFrame);
                    // The frame rate is truncated to an int before the separator is chosen, so
                    // 29.97 is passed as 29.
                    TcMath.gFCodeSep = TcMath.Fps2Sep((int)tfps);
                    clipdur.Text = TcMath.Frames2Tc(ClipDurFrms);
                    // The as cast yields null when the graph lacks IBasicAudio, which leaves
                    // SetVolume a no-op.
                    AudioInfo = (object)graph as IBasicAudio;
                }
                catch { return false; }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Video path: splitter Video pin, decoder, sample grabber, tee, colour converter,
        /// renderer. The audio path is wired only when the splitter has an Audio pin. checkHR
        /// failures throw out to LoadClip; a failed converter-to-renderer link returns early,
        /// skipping the audio path and leaving width, height and AvgTimePerFrame as they were.
        /// </summary>
        private void BuildGraph(string srcFile1, Control hWin)
        {
            int hr = 0;
            IPin VidOutPin;
            // A graph kept from an earlier load is reused rather than created again.
            if (graph == null)
            {
                graph = (IGraphBuilder)new FilterGraph();
            }
            IBaseFilter pLAVSplitterSource = DShowUtils.AddFilterFromClsid(graph, CLSID_LAVSplitterSource, "LAV Splitter Source");
            if (!CheckObj(pLAVSplitterSource, "Can't add LAV Splitter Source to graph"))
            {
                // E_FAIL: LoadClip's catch then reports the load as failed.
                DsError.ThrowExceptionForHR(unchecked((int)0x80004005));
            }
            Application.DoEvents();
            // DoEvents pumps pending UI messages, then the thread sleeps 16 ms before the next
            // step.
            System.Threading.Thread.Sleep(16);
            //create a FileSource filter for source file
            IFileSourceFilter fileSource = pLAVSplitterSource as IFileSourceFilter;
            // When the splitter lacks the file-source interface, the negative HRESULT makes
            // checkHR report and throw, so Load never runs on null.
            if (fileSource == null) checkHR(unchecked((int)0x80004002), "Can't get IFileSourceFilter");
            hr = fileSource.Load(srcFile1, null);
            checkHR(hr, "Can't load file");
            Application.DoEvents();
            System.Threading.Thread.Sleep(16);
            //create LAV video decoder
            pLAVVideoDecoder = (IBaseFilter)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_LAVVideoDecoder));
            hr = graph.AddFilter(pLAVVideoDecoder, "LAV Video Decoder");
            checkHR(hr, "Can't add LAV Video Decoder to graph");
            IBaseFilter pInfTeeFilter = (IBaseFilter)new InfTee();
            hr = graph.AddFilter(pInfTeeFilter, "Infinite Pin Tee Filter");
            checkHR(hr, "Can't add Infinite Pin Tee Filter to graph");
            IBaseFilter pColorSpaceConverter = (IBaseFilter)new DirectShowLib.Colour();
            hr = graph.AddFilter(pColorSpaceConverter, "Color Space Converter");
            checkHR(hr, "Can't add Color Space Converter to graph");
            //create Video Renderer
            pVideoRenderer = (IBaseFilter)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_VideoRenderer));
            hr = graph.AddFilter(pVideoRenderer, "Video Renderer");
            checkHR(hr, "Can't add Video Renderer to graph");
            //Connect LAV Video Decoder Output
            hr = graph.ConnectDirect(DShowUtils.GetPin(pLAVSplitterSource, "Video"), DShowUtils.GetPin(pLAVVideoDecoder, "Input"), null);
            checkHR(hr, "Can't connect LAV Splitter Source and LAV Video Decoder");


            // CreateSampleGrabber
            pSampleGrabber = DShowUtils.AddFilterFromClsid(graph, CLSID_SampleGrabber, "SampleGrabber");
            checkHR(hr, "Can't add SampleGrabber to graph");
            // Callback type 0 routes each video sample to SampleCB.
            ISampleGrabber videoSampleGrabber = DShowUtils.SetVideoSampleGrabber(pSampleGrabber);
            if (videoSampleGrabber != null) videoSampleGrabber.SetCallback(this, 0);
            videoSampleGrabber = null;
            hr = DShowUtils.Connectfilters(graph, pLAVVideoDecoder, "Output", pSampleGrabber, "Input", "Can't connect Lav Decoder to Sample Grabber");
            // The tee sits after the grabber, so the grabber sees every frame passed on to the
            // renderer.
            hr = DShowUtils.Connectfilters(graph, pSampleGrabber, "Output", pInfTeeFilter, "Input", "Can't Sample Grabber to Tee Filter");
            hr = graph.ConnectDirect(DShowUtils.GetPin(pInfTeeFilter, "Output1"), DShowUtils.GetPin(pColorSpaceConverter, "Input"), null);
            checkHR(hr, "Can't connect Infinite Pin Tee Filter and Color Space Converter");
            hr = DShowUtils.Connectfilters(graph, pColorSpaceConverter, "XForm Out", pVideoRenderer, "VMR Input0", "Can't connect Color Space Converter and Video Renderer");
            if (hr < 0) return;

            //create LAV audio decoder
            pLAVAudioDecoder = (IBaseFilter)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_LAVAudioDecoder));
            hr = graph.AddFilter(pLAVAudioDecoder, "LAV Audio Decoder");
            checkHR(hr, "Can't add LAV Audio Decoder to graph");

            // The audio tee isn't necessary unless previewing audio is desired
            pAudSampleGrabber = (IBaseFilter)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_SampleGrabber));
            hr = graph.AddFilter(pAudSampleGrabber, "Audio SampleGrabber");
            checkHR(hr, "Can't add SampleGrabber to graph");
            IBaseFilter pAudInfTfilter = (IBaseFilter)new InfTee();
            hr = graph.AddFilter(pAudInfTfilter, "Infinite Pin Tee Filter");
            checkHR(hr, "Can't add Infinite Pin Tee Filter to graph");
            Application.DoEvents();
            //Create AudioRenderer
            IBaseFilter pAudioRenderer = DShowUtils.AddFilterFromClsid(graph, CLSID_AudioRenderer, "Audio Renderer");

            //Connect LAV Audio Decoder Output
            VidOutPin = (IPin)DShowUtils.GetPin(pLAVSplitterSource, "Audio");
            // Without an Audio pin the audio filters stay in the graph unconnected; a failed
            // splitter-to-decoder link is skipped silently as well.
            if (VidOutPin != null)
            {
                hr = graph.ConnectDirect(VidOutPin, DShowUtils.GetPin(pLAVAudioDecoder, "Input"), null);
                if (hr >= 0)
                {
                    hr = graph.ConnectDirect(DShowUtils.GetPin(pLAVAudioDecoder, "Output"), DShowUtils.GetPin(pAudSampleGrabber, "Input"), null);
                    checkHR(hr, "Can't connect LAV Audio Decoder and Sample Grabber");

                    // nChannels and wBitsPerSample are filled here by reference; callback type 1
                    // routes audio buffers to BufferCB.
                    pAudSampGrab = DShowUtils.SetAudioSampleGrabber(pAudSampleGrabber, ref nChannels, ref wBitsPerSample);
                    if (pAudSampGrab != null) pAudSampGrab.SetCallback(this, 1);
                    Application.DoEvents();

                    hr = graph.ConnectDirect(DShowUtils.GetPin(pAudSampleGrabber, "Output"), DShowUtils.GetPin(pAudInfTfilter, "Input"), null);
                    checkHR(hr, "Can't connect Sample Grabber and Infinite Pin Tee Filter");
                    // If the audio renderer couldn't be added, the tee output is left unconnected.
                    if (pAudioRenderer != null)
                    {
                        hr = graph.ConnectDirect(DShowUtils.GetPin(pAudInfTfilter, "Output1"), DShowUtils.GetPin(pAudioRenderer, "Audio Input pin (rendered)"), null);
                        checkHR(hr, "Can't connect Infinite Pin Tee Filter and Default DirectSound Device");
                    }
                }
            }


            // Configure the samplegrabber
            frmrate = 29.97f;
            // frmrate is reset to 29.97 just before this call updates it, along with the frame
            // size and stride, by reference from the connected grabber.
            AvgTimePerFrame = Misc.GetAvgTimePerFrame(pSampleGrabber, ref frmrate, ref width, ref height, ref stride);
            DShowUtils.SetVideoWindow(graph, hWin, width, height);
        }
        #endregion Build Graph

        #region Controls
        /// <summary>
        /// Does nothing until LoadClip has set mediaControl; errors from Run are swallowed.
        /// </summary>
        public void PlayClip()
        {
            if (graph == null) return;
            if (mediaControl == null) return;
            try
            {
                mediaControl.Run();
            }
            catch { }
        }

        public void Pause()
        {
            if (graph == null) return;
            if (mediaControl == null) return;
            try
            {
                Application.DoEvents();
                mediaControl.Pause();
            }
            catch { }

        }

        public void Stop()
        {
            if (graph == null) return;
            if (mediaControl == null) return;
            try
            {
                Application.DoEvents();
                mediaControl.Stop();
                Application.DoEvents();
            }
            catch { }
        }

        public void StopWhenReady()
        {
            if (graph == null) return;
            if (mediaControl == null) return;
            try
            {
                Application.DoEvents();
                FilterState fs;
                // GetState blocks up to 1000 ms for any pending state change to finish before
                // StopWhenReady is called.
                mediaControl.GetState(1000, out fs); //makes sure the last few frames are played
                mediaControl.StopWhenReady();
                Application.DoEvents();
            }
            catch { }
        }

        /// <summary>
        /// Restarts from frame 0 only when the player is playing, looping is checked and
        /// Misc.CompareTc matches the two timecodes; returns whether it looped.
        /// </summary>
        public bool LoopClip(string Curtc, string TargetTc, CheckBox LoopPlay)
        {
            if (!Misc.gPlayerPlaying) return false;
            if (!LoopPlay.Checked) return false;
            if (!Misc.CompareTc(Curtc, TargetTc)) return false;
            this.Cue2Frame(0);
            this.PlayClip();
            return true;
        }
        /// <summary>
        /// Seeks to mpos without scaling it, unlike Cue2Frame. The seek runs on a worker task while
        /// this thread polls every 33 ms until it finishes; the stop position is one frame before
        /// the clip's end.
        /// </summary>
        public void Cue2Sample(long mpos)
        {
            //We need to be able to seek  while playing

            if (graph == null) return;
            if (mediaSeeking == null) return;
            if (mediaControl == null) return;
            if (Cueing) return;
            Cueing = true; //prevents overlapping events
            try
            {
                Action act = delegate
                {
                    if (Misc.gPlayerPlaying)
                    {
                        Application.DoEvents();
                        mediaControl.Pause();
                        Application.DoEvents();
                    }
                    if (mpos < 0) mpos = 0;
                    DirectShowLib.AMSeekingSeekingFlags dwSeekStop = DirectShowLib.AMSeekingSeekingFlags.AbsolutePositioning;
                    mediaSeeking.SetPositions((DsLong)mpos, dwSeekStop, (DsLong)(ClipDur - AvgTimePerFrame), dwSeekStop);
                };
                System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(act);
                t.Start(); //Start the call that could hang...
                           //But wait till the tread is done
                while (!t.IsCompleted)
                {
                    System.Threading.Thread.Sleep(33);
                }
            }
            catch { }
            Cueing = false;
        }

        /// <summary>
        /// Clamps mpos to 0..ClipDurFrms and converts frames to time, e.g. frame 45 × 333667 =
        /// 15,015,015; the stop is one frame before ClipDur. Seek errors are swallowed and Cueing
        /// is cleared either way.
        /// </summary>
        public void Cue2Frame(long mpos)
        {
            //We need to be able to seek  while playing

            if (graph == null) return;
            if (mediaSeeking == null) return;
            if (mediaControl == null) return;
            if (Cueing) return;
            Cueing = true; //prevents overlapping events
            try

            {
                if (Misc.gPlayerPlaying)
                {
                    Application.DoEvents();
                    mediaControl.Pause();
                    Application.DoEvents();
                }
                if (mpos < 0) mpos = 0;
                if (mpos > ClipDurFrms) mpos = ClipDurFrms;
                mpos *= AvgTimePerFrame;
                DirectShowLib.AMSeekingSeekingFlags dwSeekStop = DirectShowLib.AMSeekingSeekingFlags.AbsolutePositioning;
                mediaSeeking.SetPositions((DsLong)mpos, dwSeekStop, (DsLong)(ClipDur - AvgTimePerFrame), dwSeekStop);
            }
            catch { }
            Cueing = false;
        }

        /// <summary>
        /// Waits at most 100 rounds of 100 ms, about 10 seconds, stopping early on the completion
        /// event; the last event code stays in Misc.WaitCueEvent.
        /// </summary>
        public void Wait4CueUp()
        {
            if (mediaEvent == null) return;
            // Wait for completion
            for (int i = 0; i < 100; i++)
            {
                mediaEvent.WaitForCompletion(100, out Misc.WaitCueEvent);
                if (Misc.WaitCueEvent == EventCode.Complete) break;
            }
        }

        /// <summary>
        /// Current frame by integer division, e.g. 15,300,000 / 333667 = 45; -1 when seeking is
        /// unavailable or fails.
        /// </summary>
        public long UpdateTc()
        {
            if (mediaSeeking == null) return -1;
            try
            {
                long tframe;
                long t;
                mediaSeeking.GetPositions(out tframe, out t);
                return (tframe / AvgTimePerFrame); //flooring it
            }
            catch { return -1; }

        }

        /// <summary>
        /// Raw position from GetCurrentPosition, not divided by AvgTimePerFrame as UpdateTc does;
        /// -1 when unavailable or failing.
        /// </summary>
        public long GetCurrentSampleNumber()
        {
            if (mediaSeeking == null) return -1;
            try
            {
                long frameNum;
                mediaSeeking.GetCurrentPosition(out frameNum);
                return frameNum;
            }
            catch { return -1; }
        }
        #endregion Controls

        #region Misc
        /// <summary>
        /// Passes Volume to IBasicAudio unchanged; has no effect until LoadClip has found that
        /// interface.
        /// </summary>
        public void SetVolume(int Volume)
        {
            if (AudioInfo == null) return;
            try
            {
                AudioInfo.put_Volume(Volume);
            }
            catch { }

        }
        #endregion Misc

        /// <summary>
        /// Returns false unless both decoders exist, e.g. when BuildGraph returned before creating
        /// the audio decoder; otherwise shows each decoder's property pages with Handle as owner.
        /// </summary>
        public bool SetDecoderProperties(IntPtr Handle)
        {
            if (pLAVVideoDecoder == null) return false;
            if (pLAVAudioDecoder == null) return false;
            DShowUtils.DisplayPropertyPages(Handle, pLAVVideoDecoder, "Video Decoder");
            DShowUtils.DisplayPropertyPages(Handle, pLAVAudioDecoder, "Audio Decoder");
            return true;
        }
    }
}
