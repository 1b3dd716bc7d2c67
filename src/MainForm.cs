/*
 * Runs the main window that remotely controls up to eight NDI channels. It finds NDI sources on
 * the LAN, binds each one to one of eight ChanUI rows hosted in a DataGridView, and sends Record,
 * Stop, Pause and eject messages to the checked channels. MainFormShown fixes the startup order:
 * shared Misc references, channel objects, layout, drive lists, libVLC, NDI discovery, settings,
 * row visibility, and then a delayed clip-list refresh. ResizeMain and the scroll bar share a
 * 136-pixel row height, and scrolling works by moving the grid inside panel1. Closing is refused
 * while a USB copy runs; otherwise it tears down the channels, NDI, VLC and the shared fonts and
 * pens in sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace Screener_Remote
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Declaration
        /// <summary>
        /// Stays false until NDIInit.InitNDI succeeds, so every rescan retries initialisation until
        /// it works once.
        /// </summary>
        public bool NdiInitialized = false;
        /// <summary>
        /// Fixed at eight slots; many loops below hard-code 8 rather than reading Length, so the
        /// size must change everywhere together.
        /// </summary>
        public ChanUI[] ChanUIs = new ChanUI[8];
        public ClipDir ClipDirPanel = new ClipDir();
        
        public Player ClipPlayer = new Player();
        /// <summary>
        /// Indexed by grid row, holding the ChanUIs index shown in that row; the identity default
        /// puts channel i in row i.
        /// </summary>
        public int[] ChannelOrder = new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 };
        public string[] ChansOff = new string[8];// Holds counterpart ChanName that's turned off - e.g Chan1Off = "Chan2"
        public Setup gSetup;
        private ToolTip ToolTip1;
        /// <summary>
        /// Non-null only while the wait window is open; UnLoadWait closes it and clears it.
        /// </summary>
        public Wait gWait;

        /// <summary>
        /// Standard Windows device-change message and event codes, matched against m.Msg and
        /// m.WParam in WndProc.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 2;
        #endregion

        public MainForm()
        {
            // The designer builds the controls first; double buffering is then applied to the
            // finished form.
            InitializeComponent();
            Misc.SetDoubleBuffered(this);
        }

        #region WinProc and Keys
        ////////////////////////////////////////////
        protected override void WndProc(ref Message m)
        {
            
            switch (m.Msg)
            {
                // Both branches rebuild the USB drive lists; base.WndProc still runs afterwards
                // for every message, device ones included.
                case WM_DEVICECHANGE:
                    switch ((int)m.WParam)
                    {
                        case DBT_DEVICEARRIVAL:
                            // LParam points at a DEV_BROADCAST_HDR, whose device-type field sits
                            // at byte offset 4; only volume arrivals refresh the drive lists.
                            int vol = Marshal.ReadInt32(m.LParam + 4);
                            if (vol == DBT_DEVTYP_VOLUME)
                            {
                                Debug.WriteLine("USB device attached");
                                PopulateDriveCombos();
                            }
                            break;
                        // Removal does not check the device type, so any device removal
                        // repopulates the lists.
                        case DBT_DEVICEREMOVECOMPLETE:
                            Debug.WriteLine("USB device removed");
                            PopulateDriveCombos();
                            break;
                    }
                    break;

                default:
                    break;
            }
            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys k)
        {
            // The untouched key value is kept so keys that are not handled reach the base handler
            // with their modifiers intact.
            Keys keyData = k;
            bool bControl = false;
            bool bAlt = false;

            if ((k & Keys.Control) == Keys.Control)
            {
                bControl = true;
                // Clearing the modifier bits leaves the bare key for the switch; a key with Shift
                // also held keeps its Shift bit and so matches no case.
                k -= Keys.Control;
            }

            if ((k & Keys.Alt) == Keys.Alt)
            {
                bAlt = true;
                k -= Keys.Alt;
            }

            // With neither Ctrl nor Alt held, k still equals keyData, so the key passes through
            // unchanged.
            if ((!bControl) && (!bAlt))
            {
                return base.ProcessCmdKey(ref msg, k);
            }


            switch (k)
            {
                case Keys.F1: //Rec
                    // F1 and F2 act only with Ctrl; with Alt alone they drop out of the switch and
                    // reach the base handler.
                    if (bControl)
                    {
                        Record.PerformClick();
                        return true;
                    }
                    break;
                case Keys.F2: //Stop
                    if (bControl)
                    {
                        Stop.PerformClick();
                        return true;
                    }
                    break;
                
                // F3 has no modifier test, so Ctrl+F3 and Alt+F3 both toggle pause; returning true
                // marks the key as handled.
                case Keys.F3: //Pause
                    PauseRecording.PerformClick();
                    return true;
                
            }

            // Only the hotkeys above are handled here; any other key, such as Alt+F4 or Ctrl+C,
            // goes on to the base handler as it came.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region MainForm
        ////////////////////////////////////////////
        private void MainFormShown(object sender, EventArgs e)
        { //// Start program flow Here

            // The first three watermark slots start at 100 for both opacity and size.
            for(int i=0; i<3; i++)
            {
                Misc.gWatermarkOpacity[i] = 100;
                Misc.gWaterMarkSize[i] = 100;
            }
            for (int i = 0; i < 8; i++)
            {
                // Empty strings, not nulls, mark channels that have no turned-off counterpart.
                ChansOff[i] = "";
            }

            ScreenerDG.ColumnHeadersVisible = false;
            ScreenerDG.Cursor = Cursors.Default;

            // Misc.gMain and Misc.Activity are set before anything that logs or reaches the form
            // through Misc.
            Misc.gMain = this;
            Misc.Activity = ActivityBox; // The window at the bottom left
            for (int i = 0; i < 8; i++)
            { // Add the 8 ChanUI boxes to the dataGid
                // The ChanUIs must exist before ResizeMain, because it calls FillScreenerDG, which
                // dereferences ChanUIs through ChannelOrder.
                ChanUIs[i] = new ChanUI(ClipDirPanel);
            }

            ClipDirPanel.Left = 0;
            // ResizeMain, called below, replaces this position.
            ClipDirPanel.Top = this.ClientRectangle.Height / 2;
            this.Controls.Add(ClipDirPanel);
            this.Controls.Add(ClipPlayer);

            ResizeMain(); // Position the screen buttons and lsitviews and scrollbar
            PopulateDriveCombos(); // Fill the Usb, and Local drive lists on the clip directory
            // Ends any leftover process with the libVLC executable name before a fresh one is
            // started.
            Misc.KillProcess(VLcPlayer.LibVlcExe);
            VLcPlayer.StartLibVlc(); // Shuts down at EOF

            GetNdiSources();// Search the LAN for NDI sources.

            Misc.GetSettings(); // Load the settings from the settings.ini file (if there is one)

            // Runs again after the settings have loaded, so the rows follow whatever ChannelOrder
            // holds now.
            FillScreenerDG(); // This puts the channel order in play.

            
            // Visibility is decided only after NDI discovery has set Active on each channel and
            // the settings are in place.
            int RowNum = TurnOffInactiveChans(); // Returns a count of open channels

            ScreenerDG.Refresh();

            this.AutoScrollPosition = new Point(0, 0);

            this.UseWaitCursor = false;

            // Starts the 300 ms poll that enables the Pause button whenever a shown channel is
            // recording.
            CheckOk2Pause.Enabled = true;

            // Assign tooltips to buttons
            ToolTip1 = new ToolTip();
            ToolTip1.IsBalloon = true;
            ToolTip1.SetToolTip(this.Record, "Ctl/F1 = Record all Checked Channels");
            ToolTip1.SetToolTip(this.Stop, "Ctl/F2 = Stop all Checked Channels");
            ToolTip1.SetToolTip(this.PauseRecording, "Alt/F3 = Toggle Pause all Checked Channels");


            // With no channel shown there is nothing to ask for a clip list, so the timer stays
            // off.
            if (RowNum > 0)
            {
                // Get rmote clip list
                ClipDirPanel.RefreshClipList.Enabled = false;
                // Wait until VLC is initialized to refresh VLC player.
                PushClipListRefresh.Enabled = true;
                // The timer's first tick, 2000 ms later, re-enables and clicks RefreshClipList.
                ClipDirPanel.ClipListLvLabel.Text = "Waiting For Clip List";
            }

        }
        public void UnLoadWait()
        {
            // Returns quietly when no wait window is open, so callers may call it on any path.
            if (gWait == null)
            {
                return;
            }

            gWait.Close();

            gWait = null;
        }
        private void GetNdiSources()
        {
            // The wait window is owned by the form and kept topmost while discovery blocks the UI
            // thread.
            gWait = new Wait("Finding Screeners");
            gWait.TopMost = true;
            gWait.Show(this);

            if (!NdiInitialized)
            {
                NdiInitialized = NDIInit.InitNDI();
            }
            // When NDI cannot initialise, the window is closed and the channels are left as they
            // were.
            if (!NdiInitialized)
            {
                UnLoadWait();
                return;
            }
            ActivityBox.Items.Clear();
            NDIInit.InitFindNdiSources();

            for (int i = 0; i < 8; i++)
            {
                // Exceptions are swallowed so that one failing channel does not stop the loop; a
                // slot that throws in Disconnect keeps its old Active value.
                try
                {
                    ChanUIs[i].ndiChannel.Disconnect();
                    ChanUIs[i].Active = false;
                }
                catch { }
            }


            // Lets the wait window paint before the connect loop blocks again.
            Application.DoEvents();
            int cnt = 0;
            // cnt advances only when a connection succeeds, so a failed source's slot is reused;
            // for sources A, B, C with B failing, A goes to slot 0 and C to slot 1. The loop stops
            // once all eight slots hold a connection.
            for (int i = 0; i < NDIInit.SourceNames.Count && cnt < ChanUIs.Length; i++)
            {
                ChanUIs[cnt].NdiChannelName = NDIInit.SourceNames[i];
                bool ok = ChanUIs[cnt].ConnectNdi(); // Displays via act
                if (ok)
                {
                    cnt++;
                }
            }

            UnLoadWait();
            ScreenerDG.Refresh();
        }
        private void MainFormResize(object sender, EventArgs e)
        {
            ResizeMain();
        }
        private int TurnOffInactiveChans()
        { // Any chans that are not active, have no preview, and hide the whole row.
            int i, j;
            for (i = 0; i < 8; i++)
            {
                if (!ChanUIs[i].Active)
                {
                    ChanUIs[i].Preview.Visible = false;
                }
                else
                {
                    ChanUIs[i].Preview.Visible = true; // Turn on if active - we'll check next

                    // Do counterparts for chans that should be turned off - usually _Off in the name
                    j = Misc.CompareChanName2Offs(ChanUIs[i].ChanName.Text);
                    // Misc.CompareChanName2Offs returning anything other than -1 means this name
                    // matches a turned-off entry, so the row is hidden even though it is active.
                    if (j != -1)
                    {
                        ChanUIs[i].Preview.Visible = false;
                    }
                }
            }

            // Turn on or off the UI parts
            int RowNum = 0;
            bool ok;
            for (i = 0; i < 8; i++)
            {
                // The second pass copies the Preview decision onto every other control in the row.
                ok = ChanUIs[i].Preview.Visible;
                ChanUIs[i].ChanName.Visible = ok;
                ChanUIs[i].Check.Visible = ok;
                ChanUIs[i].RecStop.Visible = ok;
                ChanUIs[i].ClipName.Visible = ok;
                ChanUIs[i].CurTc.Visible = ok;
                ChanUIs[i].RecDur.Visible = ok;
                ChanUIs[i].label1.Visible = ok;
                ChanUIs[i].label2.Visible = ok;
                ChanUIs[i].label3.Visible = ok;
                ChanUIs[i].label4.Visible = ok;

                if (ok)
                { // Count it
                    RowNum++;
                }
            }
            // For example, three active channels with one named in an off entry return 2.
            return RowNum;
        }

        private void ResizeMain()
        {
            int RowsCanShow, RowsCanShowPx;
            Rectangle r = this.ClientRectangle;

            // For a client height of 750: 750 / 136 = 5 rows, minus one gives 4, so the panel is 4
            // × 136 + 8 = 552 pixels tall.
            RowsCanShow = r.Height / 136;
            RowsCanShow = RowsCanShow - 1; // so the activity box is tall enough to see.
            RowsCanShowPx = RowsCanShow * 136;

            panel1.Width = 574;
            panel1.Height = RowsCanShowPx + 8;
            panel1.BorderStyle = BorderStyle.Fixed3D;

            // A height of 1088 keeps all eight rows inside the grid so their cell rectangles can
            // be measured in FillScreenerDG.
            ScreenerDG.Height = 136 * 8;
            // The scroll bar goes back to 0 below, so the grid goes back to its top with it.
            ScreenerDG.Top = 0;

            ClipPlayer.Height = 333;
            ClipPlayer.Top = ScreenerDG.Top;
            // The player is right-aligned with a 4-pixel margin, and the grid takes the remaining
            // width less 26 pixels.
            ClipPlayer.Left = this.ClientRectangle.Width - ClipPlayer.Width - 4;
            ClipDirPanel.Left = ClipPlayer.Left;

            ClipDirPanel.Top = this.ClientRectangle.Bottom - ClipDirPanel.Height - 6;
            ScreenerDG.Width = this.ClientRectangle.Width - ClipPlayer.Width - 26;

            panel1.Width = ScreenerDG.Width;

            vScrollBar1.Top = 0;
            vScrollBar1.Left = ScreenerDG.Right;
            vScrollBar1.Height = panel1.Height;

            // The value is reset because the grid's Top was just set back to 0.
            vScrollBar1.Value = 0;
            // With LargeChange at 1 the scroll value can reach Maximum; for 4 visible rows,
            // Maximum is 4, and scrolling to it moves the grid up 544 pixels to show rows 4 to 7.
            // From a client height of 1224 upward, all eight rows fit and Maximum becomes 0.
            vScrollBar1.Maximum = 8 - RowsCanShow;

            FillScreenerDG();

            ClipDirPanel.BringToFront();
            vScrollBar1.BringToFront();

            // In the 750-pixel example: 750 − 552 − 10 = 188 for the group box, and 188 − 52 − 20
            // = 116 for the activity box.
            groupBox1.Height = this.ClientRectangle.Height - panel1.Height;
            groupBox1.Height = groupBox1.Height - 10;

            groupBox1.Left = panel1.Left;
            groupBox1.Top = this.ClientRectangle.Bottom - groupBox1.Height - 6;
            groupBox1.Width = panel1.Width + vScrollBar1.Width - 4;

            ActivityBox.Height = groupBox1.Height - Record.Height;
            ActivityBox.Height = ActivityBox.Height - 20;
            ActivityBox.Top = groupBox1.Height - (ActivityBox.Height + 4);
            ActivityBox.Width = groupBox1.Width - 8;
            ActivityBox.Left = 4;


            //////////////////////////////////////////////
            //Buttons
            Settings.Left = groupBox1.Width - Settings.Width - 10;

            ReScan.Top = SelectAll.Top;
            ChanOrder.Top = SelectNone.Top;
            Settings.Top = ReScan.Top;

            ReScan.Left = Settings.Left - ReScan.Width - 12;

            ChanOrder.Left = ReScan.Left;
            /////////////////////////////////////////////////

            ClipDirPanel.Top = ClipPlayer.Bottom + 10;
            // The clip directory fills the space under the player, leaving a 16-pixel gap at the
            // bottom.
            int j = this.ClientRectangle.Height - ClipPlayer.Bottom;
            ClipDirPanel.Height = j-16;
            this.AutoScrollPosition = new Point(0, 0);

        }

        private void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Prevent closing if copying.
            for (int i=0; i<ClipDirPanel.UsbControls.Length; i++)
            {
                // Any USB control with a non-empty copy job cancels the close and returns before
                // anything has been shut down.
                if(ClipDirPanel.UsbControls[i] != null)
                {
                    if(!string.IsNullOrEmpty(ClipDirPanel.UsbControls[i].UsbCopyJob))
                    {
                        e.Cancel = true;
                        MessageBox.Show("Cannot Close while Copying Clips!", Misc.gProgramName);
                        return;
                    }
                }
            }
           
            // Remote players are told to eject while the NDI channels can still carry the message.
            SendAllEjected();

            this.Cursor = Cursors.WaitCursor;
            // gShutdown is set before each channel's waitPreview is signalled, and the sleeps with
            // DoEvents give other work time to notice it.
            Misc.gShutdown = true;

            Thread.Sleep(200);
            Application.DoEvents();

            for (int i = 0; i < 8; i++)
            {
                if (ChanUIs[i]!=null)
                {
                    ChanUIs[i].waitPreview.Set();
                }

            }

            Thread.Sleep(100);
            List<Task> disconnects = new List<Task>();
            for (int i = 0; i < 8; i++)
            {

                // Only active channels that have an NDI object are disconnected.
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].ndiChannel != null)
                {
                    // A copy is captured because the for loop's i is one shared variable; a lambda
                    // capturing i directly could read it after the loop had changed it.
                    int chan = i;
                    // Disconnects run on the thread pool, side by side, and are waited for before
                    // NDI is shut down.
                    disconnects.Add(Task.Run(() => ChanUIs[chan].ndiChannel.Disconnect()));
                }

            }
            // If any disconnect throws, WaitAll throws an AggregateException and the remaining
            // shutdown steps are skipped.
            Task.WaitAll(disconnects.ToArray());

            VLcPlayer.EjectClip();
            // NDI is shut down only after every disconnect task has finished.
            NDIInit.ShutDown();

            Thread.Sleep(200);
            Application.DoEvents();
            // Settings are saved before the clip lists are cleared and libVLC is stopped.
            Misc.SaveSettings();
            ClipDirPanel.ClearAll();
            VLcPlayer.ShutDownLibVlc();

            try
            {
                // Removes the libVLC executable file; any error, such as the file being in use, is
                // ignored.
                System.IO.File.Delete(VLcPlayer.LibVlcExe + ".exe");
            }
            catch { }


            // The shared Misc fonts and pens are disposed last, after every part that might draw
            // with them has stopped.
            Misc.TCFont.Dispose();
            Misc.ChanFnt.Dispose();
            Misc.ClipNameFnt.Dispose();
            Misc.SmallFnt.Dispose();
            Misc.MedFnt.Dispose();
            Misc.LrgFnt.Dispose();

            Misc.RedPen.Dispose();
            Misc.WhitePen.Dispose();
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Button Stuff
        ///////////////////////////////////

        [FlagsAttribute]
        public enum CopyFileFlags : uint
        {
            COPY_FILE_FAIL_IF_EXISTS = 0x00000001,
            COPY_FILE_RESTARTABLE = 0x00000002,
            COPY_FILE_OPEN_SOURCE_FOR_WRITE = 0x00000004,
            COPY_FILE_ALLOW_DECRYPTED_DESTINATION = 0x00000008,
            COPY_FILE_COPY_SYMLINK = 0x00000800,
            COPY_FILE_NO_BUFFERING = 0x00001000
        }

        /// <summary>
        /// Has the same parameter layout as the Win32 CopyProgressRoutine callback used by
        /// CopyFileEx, carrying total and transferred byte counts.
        /// </summary>
        public delegate int CopyProgressRoutine(long totalFileSize, long TotalBytesTransferred, long streamSize, long streamBytesTransferred, int streamNumber, int callbackReason, IntPtr sourceFile, IntPtr destinationFile, int data);

        ///////////////////////////////////
        #endregion
        #region DataGridView
        ///////////////////////////////////
        public void FillScreenerDG()
        {
            // Lays the grid out as one column of eight rows, 136 pixels each, matching the row
            // height used by ResizeMain and the scroll handler.
            Misc.SetDataGrid(ScreenerDG, 1, 8, 136);

            // cell interface: width = 528-8, height = 130   136 6 242
            Rectangle r;

            for (int i = 0; i < 8; i++)
            {
                r = ScreenerDG.GetCellDisplayRectangle(0, i, false);
                // Row i shows ChanUIs[ChannelOrder[i]]; with ChannelOrder starting {2, 0, ...},
                // channel 2 sits in the top row.
                int chan = ChannelOrder[i];
                ChanUIs[chan].Left = r.Left;
                ChanUIs[chan].Top = r.Top;
                ChanUIs[chan].Width = r.Width - 8;
                ChanUIs[chan].Preview.Left = ChanUIs[chan].Width - ChanUIs[chan].Preview.Width - 7;
                ChanUIs[chan].Height = r.Height;
                // myChan is the channel's own index, not its row, so code on the ChanUI side keeps
                // its identity after a reorder.
                ChanUIs[chan].myChan = chan;

                ScreenerDG.Controls.Add(ChanUIs[chan]);
            }

            r = ScreenerDG.GetCellDisplayRectangle(0, 7, false);
            // The grid is trimmed to end 4 pixels below the last row.
            ScreenerDG.Height = r.Bottom + 4;
        }

        #endregion
        #region Buttons DrawItem
        private void ButtonPaint(object sender, PaintEventArgs e)
        { // All buttons, assign FlatStyle System

            Button b = (Button)sender;
            // Tag carries the paint state: 0 normal, 1 hover, 2 pressed. A button never hovered
            // has a null Tag, which Convert.ToInt32 turns into 0.
            Misc.DrawDefaultButton(b, e.Graphics, b.Text, Convert.ToInt32(b.Tag), b.Font);

        }
        private void ButtonMouseEnter(object sender, EventArgs e)
        { // All buttons
            Button b = (Button)sender;
            b.Tag = 1;
            b.Invalidate();
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        { // All buttons
            Button b = (Button)sender;
            b.Tag = 0;
            b.Invalidate();
        }
        private void ButtonMouseDown(object sender, MouseEventArgs e)
        { // All buttons
            Button b = (Button)sender;
            b.Tag = 2;
            b.Invalidate();
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        { // All buttons, return to highlight
            Button b = (Button)sender;
            // Releasing the button returns it to hover (1) rather than normal, since the pointer
            // is still over it.
            b.Tag = 1;
            b.Invalidate();
        }

        #endregion
        #region UsbDriveChange
        // WM_DEV_BROADCAST  WM_DEVICECHANGE DBT_DEVNODES_CHANGED 
        // See https://learn.microsoft.com/en-us/windows/win32/devio/wm-devicechange

        public void PopulateDriveCombos()
        {
            // Slots that are null in UsbControls are skipped.
            for (int i = 0; i < ClipDirPanel.UsbControls.Length; i++)
            {
                if (ClipDirPanel.UsbControls[i] != null)
                {
                    Files.PopulateDriveList(ClipDirPanel.UsbControls[i].DriveCombo);
                }
            }
        }
        #endregion

        #region Bottom Controls

        private void SelectAllClick(object sender, EventArgs e)
        {
            for (int i = 0; i < ChanUIs.Length; i++)
            {
                // Only shown, active channels change, so hidden rows keep their check state.
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible)
                {

                    ChanUIs[i].Chked = true;
                    ChanUIs[i].Check.Invalidate();
                }
            }
        }

        private void SelectNoneClick(object sender, EventArgs e)
        {
            for (int i = 0; i < ChanUIs.Length; i++)
            {
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible)
                {
                    ChanUIs[i].Chked = false;
                    ChanUIs[i].Check.Invalidate();
                }
            }
        }
        private void ActivityBoxMouseUp(object sender, MouseEventArgs e)
        {// Right Mouse - clear
            if (e.Button == MouseButtons.Right)
            {
                // A right-click clears the log; other buttons do nothing.
                ActivityBox.Items.Clear();
            }
        }

        private void ReScanClick(object sender, EventArgs e)
        {
            GetNdiSources();
            TurnOffInactiveChans();
        }
        private void VScrollBar1Scroll(object sender, ScrollEventArgs e)
        {
            int rowin = e.NewValue;
            // The grid moves up by whole 136-pixel rows inside panel1, so scroll value 2 puts row
            // 2 at the top.
            ScreenerDG.Top = -(rowin * 136);
        }
        private void RecordClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // NoAutoClipRefresh is set true here and left set when the method ends.
            Misc.NoAutoClipRefresh = true;
            int cnt = 0;
            string oldPC = "";
            for (int i = 0; i < ChanUIs.Length; i++)
            {
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible && ChanUIs[i].Chked)
                {
                    ChanUIs[i].ndiChannel.SendPrivateMsg("<Record></Record>");
                    // The 300 ms pause follows a send whose computer, taken from the NDI name,
                    // matches the previous send's, so one computer does not get its messages back
                    // to back.
                    if (oldPC == Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[i].ndiChannel.NdiChannelName))
                    {
                        Thread.Sleep(300);
                    }
                    oldPC = Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[i].ndiChannel.NdiChannelName);
                    // DoEvents keeps the window painting during the sleeps.
                    Application.DoEvents();
                    cnt++;
                }
            }
            if (cnt > 0)
            {
                // After sending, the UI waits 200 ms per channel; three channels wait 600 ms.
                Thread.Sleep(cnt * 200);
            }
            this.Cursor = Cursors.Default;
        }

        private void StopClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Misc.NoAutoClipRefresh = true;
            string oldPC = "";

            for (int i = 0; i < ChanUIs.Length; i++)
            {
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible && ChanUIs[i].Chked)
                {
                    // Same pacing as RecordClick, but without the trailing per-channel wait.
                    ChanUIs[i].ndiChannel.SendPrivateMsg("<Stop></Stop>");
                    if (oldPC == Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[i].ndiChannel.NdiChannelName))
                    {
                        Thread.Sleep(300);
                    }
                    oldPC = Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[i].ndiChannel.NdiChannelName);
                    Application.DoEvents();
                }
            }
            
            this.Cursor = Cursors.Default;
        }

        private void PushClipListRefreshTick(object sender, EventArgs e)
        {
            // Disabling the timer makes each enable fire once; later enables, such as the one in
            // ChanOrderClick, wait the shorter 1000 ms.
            PushClipListRefresh.Enabled = false;
            PushClipListRefresh.Interval = 1000;
            // The flag is set only around the programmatic click and cleared afterwards.
            Misc.NoAutoClipRefresh = true;
            ClipDirPanel.RefreshClipList.Enabled = true;
            ClipDirPanel.RefreshClipList.PerformClick();
            Misc.NoAutoClipRefresh = false;
        }

        private void SettingsClick(object sender, EventArgs e)
        {
            gSetup = new Setup(Misc.gProgramName);
            // The dialog is modal, so ChanNameChanged is read only after the user closes it.
            gSetup.ShowDialog(this);
            var ChanNameChanged = gSetup.ChanNameChanged;
            gSetup = null;

            for (int i = 0; i < ClipDirPanel.UsbControls.Length; i++)
            {
                if (ClipDirPanel.UsbControls[i] != null)
                {
                    Files.PopulateDriveList(ClipDirPanel.UsbControls[i].DriveCombo);
                }
            }
            ClipDirPanel.CliplistLv.Refresh();
            if (ChanNameChanged)
            {
                // A name change triggers a full rescan through ReScanClick, which also recomputes
                // row visibility.
                ReScan.PerformClick();
            }
        }

        private void ChanOrderClick(object sender, EventArgs e)
        {
            ChanOrderForm COF = new ChanOrderForm();
            COF.ShowDialog(this);
            // Rows are laid out again from the possibly changed ChannelOrder, then visibility is
            // recomputed and the order saved.
            FillScreenerDG();
            TurnOffInactiveChans();
            Misc.SaveSettings();
            // The clip list refreshes on the timer's next tick rather than at once.
            Misc.gMain.PushClipListRefresh.Enabled = true;
        }

        #endregion

        

        private void CheckOk2PauseTick(object sender, EventArgs e)
        {
            bool rec = false;
            for (int i = 0; i < ChanUIs.Length; i++)
            {
                // Any recording channel that is shown enables Pause, whether or not it is checked;
                // the click then acts only on checked ones.
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible && ChanUIs[i].isRecording)
                {
                    rec = true;
                }
            }
            PauseRecording.Enabled = rec;
        }

        private void PauseRecordingClick(object sender, EventArgs e)
        {

            for (int i = 0; i < ChanUIs.Length; i++)
            {
                if (ChanUIs[i] != null && ChanUIs[i].Active && ChanUIs[i].Preview.Visible && ChanUIs[i].Chked && ChanUIs[i].isRecording)
                {
                    // Toggle
                    bool val = ChanUIs[i].IsPaused = !ChanUIs[i].IsPaused;
                    string msg = "<Pause>" + val.ToString() + "</Pause>";
                    Misc.UpdateDebugActivity(msg);
                    ChanUIs[i].ndiChannel.SendPrivateMsg(msg);

                }
            }
            // Focus moves to the grid, away from the Pause button.
            ScreenerDG.Focus();
            ScreenerDG.Refresh();
            ClipDirPanel.CliplistLv.Refresh();
        }
        public void SendAllEjected()
        {
            for (int i = 0; i < 8; i++)
            {
                // Sends to every channel that has an NDI object, active or not.
                if (ChanUIs[i] != null && ChanUIs[i].ndiChannel != null)
                {
                    ChanUIs[i].ndiChannel.SendPrivateMsg("<RemotePlayer></RemotePlayer>");
                }
            }
        }
    }
}
