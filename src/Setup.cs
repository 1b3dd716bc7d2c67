/*
 * Edits the recording settings of one remote channel at a time and sends them back to it as tagged
 * text. Load lists the active entries of Misc.gMain.ChanUIs in ChannelSelect and keeps their slots
 * in ChanSlots. Shown and each channel change call GetChannelSetup, which sends an empty
 * <Setup></Setup> request and polls until gSettingsXml stores the reply, whose setter runs
 * FillInForm to load the controls. Edits go through EnableUpdate, which lights the Update button;
 * UpdateScreener writes the controls as tags to the selected channel, then UpdateTemplateNaming
 * sends the clip-name template to every listed channel. A 250 ms timer locks controls while a
 * recording could be affected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Screener_Remote
{
    public partial class Setup : Form
    {
        /// <summary>
        /// Receives a channel's settings reply; Ask4ChannelSetup watches SettingsXml turn non-empty
        /// to know the reply arrived.
        /// </summary>
        public string gSettingsXml
        {
            // Only the getter is synchronized; the setter takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return SettingsXml; }

            set
            {
                SettingsXml = value;
                // An empty value is stored but leaves the controls as they are, which is how
                // Ask4ChannelSetup clears the field before asking.
                if (!string.IsNullOrEmpty(SettingsXml)) FillInForm();
            }
        }


        private string ProgramName = "";

        /// <summary>
        /// Public so the owner can read it after the form closes; UpdateScreener sets it from
        /// ChanNameTextChanged and closes the form once a renamed channel has been committed.
        /// </summary>
        public bool ChanNameChanged = false;
        /// <summary>
        /// Set only by user edits of ChanName (FixTextFields skips it while FillingForm) and
        /// cleared whenever a channel's setup is fetched.
        /// </summary>
        private bool ChanNameTextChanged = false;
        private bool isRecording;

        private int[] OldWmOpacity = new int[3];
        private int[] OldWmSize = new int[3];

        /// <summary>
        /// True for the whole of FillInForm, so the change handlers it triggers do not mark the
        /// form as changed.
        /// </summary>
        private bool FillingForm;
        /// <summary>
        /// 0 when the selected channel's name equals the reply's &lt;ChanName0&gt;, otherwise 1; it
        /// picks which numbered tags are read and written for per-channel settings.
        /// </summary>
        private int ChanNum;
        /// <summary>
        /// Stays true until SetupShown has selected the first channel, so that selection does not
        /// start a fetch before the form is ready.
        /// </summary>
        private bool DontGetSetup = true;
        /// <summary>
        /// Set by Ask4ChannelSetup and cleared only at the end of FillInForm, so while no reply has
        /// been filled in the timer tick and EnableUpdate keep ignoring changes.
        /// </summary>
        private volatile bool Waiting4Setup = false;
        private string SettingsXml = "";
        /// <summary>
        /// Dirty flag for the current channel; it drives the Update button and the commit prompts
        /// on Exit and on opening the channel list.
        /// </summary>
        private bool SuggestUpdate = false;
        private ToolTip ToolTip1;
        /// <summary>
        /// Display modes named as the receiving side names them; only the seven modes offered by
        /// BMDDisplayMode are converted to and from text here.
        /// </summary>
        private enum _BMDDisplayMode
        {
            bmdModeNTSC = 1853125475, // 'ntsc'
            bmdModeNTSC2398 = 1853108787, // 'nt23'
            bmdModePAL = 1885432864, // 'pal '
            bmdModeNTSCp = 1853125488, // 'ntsp'
            bmdModePALp = 1885432944, // 'palp'

            bmdModeHD1080p2398 = 842231923, // '23ps'
            bmdModeHD1080p2398Pulldown = 1211249508, // 'Hp23'
            bmdModeHD1080p24 = 842297459, // '24ps'
            bmdModeHD1080p25 = 1215312437, // 'Hp25'
            bmdModeHD1080p2997 = 1215312441, // 'Hp29'
            bmdModeHD1080p30 = 1215312688, // 'Hp30'
            bmdModeHD1080i50 = 1214854448, // 'Hi50'
            bmdModeHD1080i5994 = 1214854457, // 'Hi59'
            bmdModeHD1080i6000 = 1214854704, // 'Hi60'
            bmdModeHD1080p50 = 1215313200, // 'Hp50'
            bmdModeHD1080p5994 = 1215313209, // 'Hp59'
            bmdModeHD1080p6000 = 1215313456, // 'Hp60'
            bmdModeHD720p50 = 1752184112, // 'hp50'
            bmdModeHD720p5994 = 1752184121, // 'hp59'
            bmdModeHD720p60 = 1752184368, // 'hp60'

            bmdMode2k2398 = 845886003, // '2k23'
            bmdMode2k24 = 845886004, // '2k24'
            bmdMode2k25 = 845886005, // '2k25'

            bmdMode2kDCI2398 = 845427251, // '2d23'
            bmdMode2kDCI24 = 845427252, // '2d24'
            bmdMode2kDCI25 = 845427253, // '2d25'

            bmdModeRAW1366p24 = 1920414260, // 'cc24'
            bmdModeRAW1112p24 = 1920414002, // 'cc23'

            bmdMode4K2160p2398 = 879440435, // '4k23'
            bmdMode4K2160p24 = 879440436, // '4k24'
            bmdMode4K2160p25 = 879440437, // '4k25'
            bmdMode4K2160p2997 = 879440441, // '4k29'
            bmdMode4K2160p30 = 879440688, // '4k30'
            bmdMode4K2160p50 = 879441200, // '4k50'
            bmdMode4K2160p5994 = 879441209, // '4k59'
            bmdMode4K2160p60 = 879441456, // '4k60'

            bmdMode4kDCI2398 = 878981683, // '4d23'
            bmdMode4kDCI24 = 878981684, // '4d24'
            bmdMode4kDCI25 = 878981685, // '4d25'

            bmdModeCintelRAW = 1920426857, // 'crwS'
            /// <summary>
            /// Returned by BmdString2Enum for any name it does not list.
            /// </summary>
            bmdModeUnknown = 1769303659
        };

        /// <summary>
        /// Turns a mode name read from the reply into the enum; the names match ToString of the
        /// members, which is what SetBmdResolution writes. Any other text, empty included, gives
        /// bmdModeUnknown, which SetBmdResolutionCombo shows as the first entry.
        /// </summary>
        private _BMDDisplayMode BmdString2Enum(string tmp)
        {

            switch (tmp)
            {
                case "bmdModeHD1080i5994":
                    return _BMDDisplayMode.bmdModeHD1080i5994;
                case "bmdModeHD720p5994":
                    return _BMDDisplayMode.bmdModeHD720p5994;
                case "bmdModeHD1080i50":
                    return _BMDDisplayMode.bmdModeHD1080i50;
                case "bmdModeHD720p50":
                    return _BMDDisplayMode.bmdModeHD720p50;
                case "bmdModeHD1080p2997":
                    return _BMDDisplayMode.bmdModeHD1080p2997;
                case "bmdModeHD1080p25":
                    return _BMDDisplayMode.bmdModeHD1080p25;
                case "bmdModeHD1080p2398":
                    return _BMDDisplayMode.bmdModeHD1080p2398;
                default:
                    return _BMDDisplayMode.bmdModeUnknown;
            }

        }
        /// <summary>
        /// Index into RecChanType (0 DeckLink, 1 NDI), loaded from &lt;ChanType0&gt; or
        /// &lt;ChanType1&gt; and written back unchanged unless the user picks another type.
        /// </summary>
        private int iRecChanType;
        /// <summary>
        /// Carried through from the reply and written back as is, unless a new source is chosen in
        /// RecChanTypeSelectedIndexChanged.
        /// </summary>
        private string NdiSource = "";


        private _BMDDisplayMode DisplayMode = _BMDDisplayMode.bmdModeHD1080i5994;

        /// <summary>
        /// The name is kept in ProgramName; all controls are built by InitializeComponent.
        /// </summary>
        public Setup(string PName)
        {
            ProgramName = PName;
            InitializeComponent();
        }

        /// <summary>
        /// Makes EnableControls and DisableControls run one at a time.
        /// </summary>
        private readonly object EndisCtrlsLock = new object();
        /// <summary>
        /// Serializes CheckOtherChannelInRecord calls.
        /// </summary>
        private readonly object CheckChansLock = new object();
        /// <summary>
        /// The ChanUIs slot of each ChannelSelect entry, which lists only the active channels.
        /// </summary>
        private readonly List<int> ChanSlots = new List<int>();

        /// <summary>
        /// Builds the channel list so that ChannelSelect index n maps to ChanUIs[ChanSlots[n]];
        /// with only slots 0 and 2 active, picking the second entry addresses slot 2. Every later
        /// lookup by SelectedIndex goes through ChanSlots.
        /// </summary>
        private void SetupLoad(object sender, EventArgs e)
        {
            WaterMark.Parent = WaterMarkGroup;
            WaterMarkText.Parent = WaterMarkGroup;
            for (int i = 0; i <= Misc.gMain.ChanUIs.Length - 1; i++)
            {                if (Misc.gMain.ChanUIs[i] != null && Misc.gMain.ChanUIs[i].Active)
                {
                    ChannelSelect.Items.Add(Misc.gMain.ChanUIs[i].NdiChannelName);
                    ChanSlots.Add(i);
                }
            }

            // Shows the build number returned by Misc.GetBuildNum next to the label text.
            Misc.SetText(BuildDateLabel, "Build Date: " + Misc.GetBuildNum());
        }

        /// <summary>
        /// Runs the first fetch only after the form is on screen; the order of steps below matters.
        /// </summary>
        private void SetupShown(object sender, EventArgs e)
        {
            // Lets the form paint before the blocking steps that follow.
            Application.DoEvents();

            // Created here and used by RecChanTypeMouseEnter, which expects it to exist.
            ToolTip1 = new ToolTip();
            ToolTip1.IsBalloon = true;
            ToolTip1.SetToolTip(RecChanType, "");
            Cursor = Cursors.WaitCursor;
            // Raises SelectedIndexChanged, but DontGetSetup is still true, so no fetch starts
            // here.
            if (ChannelSelect.Items.Count > 0) ChannelSelect.SelectedIndex = 0;

            ShowClipPathInCL.Checked = Misc.ShowPathInClipList;
            // From now on the tick locks or unlocks controls every 250 ms.
            CheckInRecord.Start();


            UpdateSettings.Enabled = SuggestUpdate;
            // Blocks the UI thread for one second before the first request is sent.
            Thread.Sleep(1000);
            Enabled = true;
            Cursor = Cursors.Default;
            // Cleared before the explicit fetch so later channel changes fetch on their own.
            DontGetSetup = false;
            GetChannelSetup();
        }

        /// <summary>
        /// Reverse of SetBmdResolutionCombo: maps the visible combo text to a mode name for
        /// &lt;RecNBMDDisplayMode&gt;; with no selection the text matches nothing and an empty
        /// string is written.
        /// </summary>
        private string SetBmdResolution()
        {
            string str = BMDDisplayMode.Text;
            if (str == "1080i 59.94") return _BMDDisplayMode.bmdModeHD1080i5994.ToString();
            if (str == "720p 59.94") return _BMDDisplayMode.bmdModeHD720p5994.ToString();
            if (str == "1080i 50") return _BMDDisplayMode.bmdModeHD1080i50.ToString();
            if (str == "720p 50") return _BMDDisplayMode.bmdModeHD720p50.ToString();
            if (str == "1080p 29.97") return _BMDDisplayMode.bmdModeHD1080p2997.ToString();
            if (str == "1080p 25") return _BMDDisplayMode.bmdModeHD1080p25.ToString();
            if (str == "1080p 23.98") return _BMDDisplayMode.bmdModeHD1080p2398.ToString();
            return "";
        }

        /// <summary>
        /// With all false only resolution, quality and storage path are touched; with all true
        /// every direct child of ChanInfoPanel and WaterMarkGroup and the group itself follow too.
        /// </summary>
        private void EnableControls(bool all)
        {
            // Only redisplay available controls
            // when the channel is finished recording
            lock (EndisCtrlsLock)
            {
                Misc.EnableDisable(ResSel, true);
                Misc.EnableDisable(CompressionQuality, true);
                Misc.EnableDisable(ClipStoragePath, true);
                if (all)
                {
                    // Only one level deep: Selfkey and Overlay sit inside panel1, so only panel1
                    // is switched, not the radios.
                    EnDisGroupCtrls(ChanInfoPanel, true);
                    EnDisGroupCtrls(WaterMarkGroup, true);
                    Misc.EnableDisable(WaterMarkGroup, true);
                }
            }
        }

        /// <summary>
        /// Mirror of EnableControls under the same lock, so a tick and a fetch cannot interleave
        /// their changes.
        /// </summary>
        private void DisableControls(bool all)
        {
            lock (EndisCtrlsLock)
            {
                Misc.EnableDisable(ResSel, false);
                Misc.EnableDisable(CompressionQuality, false);
                Misc.EnableDisable(ClipStoragePath, false);
                if (all)
                {
                    EnDisGroupCtrls(ChanInfoPanel, false);
                    EnDisGroupCtrls(WaterMarkGroup, false);
                    Misc.EnableDisable(WaterMarkGroup, false);
                }
            }
        }

        /// <summary>
        /// Walks the direct children of gb only; nested containers are switched as one control.
        /// </summary>
        private void EnDisGroupCtrls(Control gb, bool enDis)
        {
            foreach (Control ctl in gb.Controls)
                Misc.EnableDisable(ctl, enDis);
        }

        /// <summary>
        /// Index order follows the items of BMDDisplayMode; bmdModeUnknown and any mode not listed
        /// keep i at 0, showing 1080i 59.94.
        /// </summary>
        private void SetBmdResolutionCombo()
        {
            int i = 0;
            switch (DisplayMode)
            {
                case _BMDDisplayMode.bmdModeHD1080i5994:
                    {
                        i = 0;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD720p5994:
                    {
                        i = 1;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD1080i50:
                    {
                        i = 2;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD720p50:
                    {
                        i = 3;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD1080p2997:
                    {
                        i = 4;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD1080p25:
                    {
                        i = 5;
                        break;
                    }
                case _BMDDisplayMode.bmdModeHD1080p2398:
                    {
                        i = 6;
                        break;
                    }
            }
            Misc.SetCombo(BMDDisplayMode, i);
        }

        private void CancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void MidnightCheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void GradientCheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Shows the picker starting at the current image path; any result other than OK leaves
        /// everything unchanged.
        /// </summary>
        private void WaterMarkFilesClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Jpg files (*.jpg)|*.jpg|All Files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.InitialDirectory = WaterMark.Text;
            DialogResult result = openFileDialog1.ShowDialog();
            Cursor.Current = Cursors.Default;
            if (result != DialogResult.OK) return;
            string fileName = openFileDialog1.FileName;
            // A name of one character or less is ignored; otherwise it goes to the box, which
            // raises WaterMarkTextChanged and marks the form changed, and to Misc.gWaterMarkFile.
            if (fileName.Length > 1)
            {
                WaterMark.Text = fileName;
                Misc.gWaterMarkFile = fileName;
            }
        }

        /// <summary>
        /// Before the shared painter runs, the Update button's Tag becomes 4 while it is enabled
        /// and 0 otherwise; other buttons paint with whatever Tag they hold.
        /// </summary>
        private void ButtonPaint(object sender, PaintEventArgs e)
        {
            Button ctl = (Button)sender;
            if (ctl.Name == nameof(UpdateSettings))
            {
                UpdateSettings.Tag = 0;
                if (UpdateSettings.Enabled) UpdateSettings.Tag = 4;
            }
            Misc.ButtonPaint(sender, e);
        }

        /// <summary>
        /// Every owner-drawn button forwards its mouse events to the shared Misc handlers.
        /// </summary>
        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            Misc.ButtonMouseEnter(sender, e);
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            Misc.ButtonMouseLeave(sender, e);
        }

        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            Misc.ButtonMouseDown(sender, e);
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            Misc.ButtonMouseUp(sender, e);
        }

        /// <summary>
        /// Scroll is raised only for user moves of the slider, so values set by FillInForm or
        /// WmFullFrame do not reach Misc.gWaterMarkSize[0] here.
        /// </summary>
        private void WMScaleScroll(object sender, EventArgs e)
        {
            Misc.gWaterMarkSize[0] = WMScale.Value;
        }

        /// <summary>
        /// Marks the form changed on release only when the text watermark is chosen and has text.
        /// </summary>
        private void Text1ScaleMouseUp(object sender, MouseEventArgs e)
        {
            if (UseWaterMarkText.Checked == false) return;
            string msg = WaterMarkText.Text;
            if (string.IsNullOrEmpty(msg)) return;
            EnableUpdate();
        }

        /// <summary>
        /// Same as Text1ScaleMouseUp for the image slider: only with the image watermark chosen and
        /// a file named.
        /// </summary>
        private void WMScaleMouseUp(object sender, MouseEventArgs e)
        {
            if (UseWaterMarkFile.Checked == false) return;
            string msg = WaterMark.Text;
            if (string.IsNullOrEmpty(msg)) return;
            EnableUpdate();
        }

        /// <summary>
        /// Restores the three default field names and turns all fields on; each Checked assignment
        /// also raises FieldOnOff1CheckedChanged.
        /// </summary>
        private void DefaultClipNamingClick(object sender, EventArgs e)
        {
            FieldOnOff1.Checked = true;
            FieldOnOff2.Checked = true;
            FieldOnOff3.Checked = true;
            FieldText1.Text = "Act";
            FieldText2.Text = "Scene";
            FieldText3.Text = "Take";
            EnableUpdate();
        }

        /// <summary>
        /// Turning template naming on checks and enables all three fields and shows the default
        /// button; turning it off unchecks and disables them. The three number boxes are not
        /// touched either way.
        /// </summary>
        private void TemplateNamingCheckedChanged(object sender, EventArgs e)
        {
            EnableUpdate();
            if (TemplateNaming.Checked == false)
            {
                FieldOnOff1.Checked = false;
                FieldOnOff2.Checked = false;
                FieldOnOff3.Checked = false;
                FieldOnOff1.Enabled = false;
                FieldOnOff2.Enabled = false;
                FieldOnOff3.Enabled = false;
                FieldText1.Enabled = false;
                FieldText2.Enabled = false;
                FieldText3.Enabled = false;
                DefaultClipNaming.Visible = false;
            }
            else
            {
                FieldOnOff1.Checked = true;
                FieldOnOff2.Checked = true;
                FieldOnOff3.Checked = true;
                FieldOnOff1.Enabled = true;
                FieldOnOff2.Enabled = true;
                FieldOnOff3.Enabled = true;
                FieldText1.Enabled = true;
                FieldText2.Enabled = true;
                FieldText3.Enabled = true;
                DefaultClipNaming.Visible = true;
            }
        }

        /// <summary>
        /// Misc.FixTextBox runs on every change, even while FillingForm; only user edits count as
        /// changes, and only ChanName edits set ChanNameTextChanged.
        /// </summary>
        private void FixTextFields(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Misc.FixTextBox(tb);
            if (FillingForm) return;
            if (tb == ChanName) ChanNameTextChanged = true;
            EnableUpdate();
        }

        private void SetLTCInputClick(object sender, EventArgs e)
        {
            // Runs the test program from the working directory and blocks this form until it
            // exits.
            Process LTCTest = new Process();
            LTCTest.StartInfo.FileName = "LTCReaderTest.exe";
            LTCTest.StartInfo.RedirectStandardOutput = false;
            LTCTest.StartInfo.CreateNoWindow = true;
            LTCTest.StartInfo.UseShellExecute = false;
            LTCTest.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            LTCTest.Start();

            // Once its window is up, brings the test program to the top (HWND_TOP, no move or
            // size).
            LTCTest.WaitForInputIdle();
            Misc.SetWindowPos(LTCTest.MainWindowHandle, IntPtr.Zero, 0, 0, 0, 0, 3u);
            LTCTest.WaitForExit();
            LTCTest.Dispose();
        }

        /// <summary>
        /// ShowLtc can be used only while LTC is the chosen source; the two radios raise their
        /// handlers on each switch.
        /// </summary>
        private void TimeOfDayCheckedChanged(object sender, EventArgs e)
        {
            ShowLtc.Enabled = false;
        }

        private void LTCCheckedChanged(object sender, EventArgs e)
        {
            ShowLtc.Enabled = true;
        }

        /// <summary>
        /// Returns true when any other slot from 0 to 7 is recording into the same storage path as
        /// slot i; two null paths also compare equal.
        /// </summary>
        private bool CheckOtherChannelInRecord(int i)
        {
            string MyFolder;
            int ChanNum;
            string SomeFolder;
            lock (CheckChansLock)
            {
                if (i < 0)
                    return false;
                if (i > 7)
                    return false;

                // Only slots 0 to 7 are accepted. A slot with no channel connected has no folder.
                MyFolder = Misc.gMain.ChanUIs[i].ndiChannel.StoragePath;
                // This local ChanNum hides the field of that name, so the loop leaves the form's
                // channel index alone.
                for (ChanNum = 0; ChanNum < 8; ChanNum++)
                {
                    {
                        if (i == ChanNum) continue;
                        SomeFolder = Misc.gMain.ChanUIs[ChanNum].ndiChannel?.StoragePath;
                        {
                            // string.Compare is case-sensitive, so paths differing only in letter
                            // case count as different folders.
                            if (string.Compare(MyFolder, SomeFolder) == 0 &&
                                Misc.gMain.ChanUIs[ChanNum].isRecording)
                                return true;
                        }
                    }
                }

                return false;
            }

        }

        /// <summary>
        /// Loads the reply into the controls; per-channel values come from tags chosen by ChanNum,
        /// shared values from fixed tags.
        /// </summary>
        private void FillInForm()
        {
            FillingForm = true;
            Misc.SetCursor(this, Cursors.WaitCursor);

            string tChan = Misc.GetText(ChannelSelect);
            tChan = Misc.ChanNameFromNdiName(tChan);
            Misc.SetText(ChanName, tChan);
            string ChName0 = Misc.ParseXmlTag("<ChanName0>", SettingsXml);
            // Example: if the selected channel's name equals <ChanName0>, ChanNum is 0 and the
            // tags read are <Rec1BMDDisplayMode>, <ChanName0>, <TcBurnIn1>; any other name gives
            // ChanNum 1 and <Rec2BMDDisplayMode>, <ChanName1>, <TcBurnIn2>.
            if (tChan == ChName0)
                ChanNum = 0;
            else ChanNum = 1;

            // Zero-based only - tags will be subscript +1
            int tChanNum = ChanNum + 1;

            string tag = "<Rec1BMDDisplayMode>";
            // Each tag holds a single digit, so Replace changes only that digit.
            if (tChanNum == 2)
                tag = tag.Replace("1", "2");
            DisplayMode = BmdString2Enum(Misc.ParseXmlTag(tag, SettingsXml));
            SetBmdResolutionCombo();

            tag = "<ChanName0>";
            if (tChanNum == 2) tag = tag.Replace("0", "1");
            tag = Misc.ParseXmlTag(tag, SettingsXml);

            // Replaces the name taken from the channel list with the one stored in the reply.
            Misc.SetText(ChanName, tag);
            tag = "<ChanType0>";
            if (tChanNum == 2) tag = tag.Replace("0", "1");
            tag = Misc.ParseXmlTag(tag, SettingsXml);
            // Channel type 0 shows the display-mode combo; any other type hides it.
            iRecChanType = Misc.ValInt(tag);
            Misc.SetCombo(RecChanType, iRecChanType);

            if (iRecChanType == 0)
                Misc.SetCtlVisible(BMDDisplayMode, true);
            else Misc.SetCtlVisible(BMDDisplayMode, false);
            tag = "<NDISource0>";
            if (tChanNum == 2) tag = tag.Replace("0", "1");
            NdiSource = Misc.ParseXmlTag(tag, SettingsXml);

            // Burn-in style and position are stored as combo indexes.
            tag = "<TcBurnIn1>";
            if (tChanNum == 2) tag = "<TcBurnIn2>";
            int tInt = Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml));
            Misc.SetCombo(TcBurnIn, tInt);

            tag = "<TcBurnInPos1>";
            if (tChanNum == 2) tag = "<TcBurnInPos2>";
            tInt = Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml));
            Misc.SetCombo(TcPos, tInt);

            tag = "<ShowFrames1>";
            if (tChanNum == 2) tag = tag.Replace("1", "2");
            tInt = Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml));
            var state = false;
            // Only a value of 1 checks the box; anything else, missing tag included, leaves it
            // unchecked.
            if (tInt == 1) state = true;
            Misc.SetCheck(ShowFrames, state);

            // <UseWaterMark0> drives the image radio and <UseWaterMark1> or <UseWaterMark2> the
            // text radio.
            tInt = Misc.ValInt(Misc.ParseXmlTag("<UseWaterMark0>", SettingsXml));
            Misc.SetRadio(UseWaterMarkFile, tInt);
            tag = "<UseWaterMark1>";
            if (ChanNum == 1) tag = "<UseWaterMark2>";
            tInt = Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml));
            Misc.SetRadio(UseWaterMarkText, tInt);
            Misc.SetText(WaterMark, Misc.ParseXmlTag("<WaterMarkFile>", SettingsXml));
            tag = "<WaterMarkText0>";
            if (ChanNum == 1) tag = "<WaterMarkText1>";

            Misc.SetText(WaterMarkText, Misc.ParseXmlTag(tag, SettingsXml));
            tInt = Misc.ValInt(Misc.ParseXmlTag("<WatermarkOpacity0>", SettingsXml));
            Misc.SetTrackBar(WMOpacity, tInt);
            tag = "<WatermarkOpacity1>";
            if (ChanNum == 1) tag = "<WatermarkOpacity2>";
            tInt = Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml));
            Misc.SetTrackBar(TextOpacity, tInt);

            tag = "<WaterMarkTextPos0>";
            if (ChanNum == 1) tag = "<WaterMarkTextPos1>";
            Misc.SetCombo(TextPos, Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml)));

            Misc.SetTrackBar(WMScale, Misc.ValInt(Misc.ParseXmlTag("<WaterMarkSize0>", SettingsXml)));
            tag = "<WaterMarkSize1>";
            if (ChanNum == 1) tag = "<WaterMarkSize2>";
            Misc.SetTrackBar(TextScale, Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml)));

            Misc.SetTrackBar(WMOpacity, Misc.ValInt(Misc.ParseXmlTag("<WatermarkOpacity0>", SettingsXml)));
            tag = "<WatermarkOpacity1>";
            if (ChanNum == 1) tag = "<WatermarkOpacity2>";
            Misc.SetTrackBar(TextOpacity, Misc.ValInt(Misc.ParseXmlTag(tag, SettingsXml)));

            // KeyType 0 selects Selfkey and 1 selects Overlay; other values leave both radios as
            // they were.
            tInt = Misc.ValInt(Misc.ParseXmlTag("<KeyType>", SettingsXml));
            if (tInt == 0) Misc.SetRadio(Selfkey, 1);
            if (tInt == 1) Misc.SetRadio(Overlay, 1);
            Misc.gFillFrame = false;
            // Only the exact text 1 turns full frame on.
            if (Misc.ParseXmlTag("<WMFullFrame>", SettingsXml) == "1") Misc.gFillFrame = true;

            //Filename Numbering
            Misc.SetCheckEx(TemplateNaming, Misc.ValInt(Misc.ParseXmlTag("<TemplateNaming>", SettingsXml)));
            // If setting TemplateNaming raises its handler, that handler forces all three field
            // checks on or off, so the per-field values are read after it to have the last word.
            Misc.SetCheckEx(FieldOnOff1, Misc.ValInt(Misc.ParseXmlTag("<ClipNameFieldOnOff0>", SettingsXml)));
            Misc.SetCheckEx(FieldOnOff2, Misc.ValInt(Misc.ParseXmlTag("<ClipNameFieldOnOff1>", SettingsXml)));
            Misc.SetCheckEx(FieldOnOff3, Misc.ValInt(Misc.ParseXmlTag("<ClipNameFieldOnOff2>", SettingsXml)));
            Misc.SetText(FieldText1, Misc.ParseXmlTag("<ClipNameField0>", SettingsXml));
            Misc.SetText(FieldText2, Misc.ParseXmlTag("<ClipNameField1>", SettingsXml));
            Misc.SetText(FieldText3, Misc.ParseXmlTag("<ClipNameField2>", SettingsXml));
            Misc.SetText(ClipStoragePath, Misc.ParseXmlTag("<StoragePath>", SettingsXml));
            // Both are stored as combo indexes.
            Misc.SetCombo(ResSel, Misc.ValInt(Misc.ParseXmlTag("<FullRes>", SettingsXml)));
            Misc.SetCombo(CompressionQuality, Misc.ValInt(Misc.ParseXmlTag("<Quality>", SettingsXml)));
            // Comes from Misc.gShowNetDrives, not from the reply.
            Misc.SetCheck(ShowNetworkDrives, Misc.gShowNetDrives);
            // Order matters: a change to the first box resets the second and third to 1, and a
            // change to the second resets the third, so they are filled first to last.
            SetUpDown("<ClipNameNumber0>", SettingsXml, FieldUpDown1);
            SetUpDown("<ClipNameNumber1>", SettingsXml, FieldUpDown2);
            SetUpDown("<ClipNameNumber2>", SettingsXml, FieldUpDown3);
            Misc.SetCheck(WmFullFrame, Misc.gFillFrame);

            tInt = Misc.ValInt(Misc.ParseXmlTag("<ChanNameFront>", SettingsXml));
            Misc.ChanNameInFront = false;
            if (tInt == 1) Misc.ChanNameInFront = true;
            Misc.SetCheck(ChanNameFirst, Misc.ChanNameInFront);

            tInt = Misc.ValInt(Misc.ParseXmlTag("<DateTimeInClipName>", SettingsXml));
            Misc.DateTimeInClipName = false;
            if (tInt == 1) Misc.DateTimeInClipName = true;
            Misc.SetCheck(AppendDateTime, Misc.DateTimeInClipName);

            Misc.SetCursor(this, Cursors.Default);

            // Both flags are cleared only after every control is set, so the handlers raised above
            // neither mark the form changed nor act on the radios.
            FillingForm = false;
            Waiting4Setup = false;
        }

        /// <summary>
        /// Does nothing when the XML, tag or value is empty. A number outside the box's 1 to 999
        /// range makes the Value setter throw; the error is swallowed and the old value stays, so 0
        /// leaves the box as it was.
        /// </summary>
        private void SetUpDown(string tag, string xml, NumericUpDown updown)
        {
            if (string.IsNullOrEmpty(xml)) return;
            if (string.IsNullOrEmpty(tag)) return;
            string tmp = Misc.ParseXmlTag(tag, xml);
            if (string.IsNullOrEmpty(tmp)) return;
            try
            {
                // Invoke runs the assignment on the control's own thread, so this works even when
                // FillInForm is called from another thread.
                updown.Invoke(new MethodInvoker(() => updown.Value = Misc.ValInt(tmp)));
            }
            catch
            {
                // ignored
            }
        }

        private string CheckBox2Int(CheckBox cb)
        {
            string result = "0";
            if (cb.Checked) result = "1";
            return result;
        }

        /// <summary>
        /// Example: MakeTag("&lt;Quality&gt;", "2") gives a tab, &lt;Quality&gt;2&lt;/Quality&gt;
        /// and a line break. The data is inserted as given.
        /// </summary>
        private string MakeTag(string tag, string data)
        {
            string result = tag + data;
            tag = tag.Replace("<", "</");
            result = "\t" + result + tag + "\r\n";
            return result;
        }

        private void UpdateClick(object sender, EventArgs e)
        {
            UpdateScreener();
        }

        /// <summary>
        /// Builds a separate &lt;Setup&gt; block holding only the clip-name template: the three
        /// on/off flags, start numbers and field names.
        /// </summary>
        private void UpdateTemplateNaming()
        {
            string NewSetting = "<Setup>\r\n";

            string tstr = CheckBox2Int(TemplateNaming);
            NewSetting = NewSetting + MakeTag("<TemplateNaming>", tstr);

            tstr = CheckBox2Int(FieldOnOff1);
            NewSetting = NewSetting + MakeTag("<ClipNameFieldOnOff0>", tstr);
            tstr = CheckBox2Int(FieldOnOff2);
            NewSetting = NewSetting + MakeTag("<ClipNameFieldOnOff1>", tstr);
            tstr = CheckBox2Int(FieldOnOff3);
            NewSetting = NewSetting + MakeTag("<ClipNameFieldOnOff2>", tstr);

            // The boxes have no decimal places, so a value of 3 is written as 3.
            NewSetting = NewSetting + MakeTag("<ClipNameNumber0>", FieldUpDown1.Value.ToString());
            NewSetting = NewSetting + MakeTag("<ClipNameNumber1>", FieldUpDown2.Value.ToString());
            NewSetting = NewSetting + MakeTag("<ClipNameNumber2>", FieldUpDown3.Value.ToString());
            NewSetting = NewSetting + MakeTag("<ClipNameField0>", FieldText1.Text);
            NewSetting = NewSetting + MakeTag("<ClipNameField1>", FieldText2.Text);
            NewSetting = NewSetting + MakeTag("<ClipNameField2>", FieldText3.Text);

            NewSetting = NewSetting + "</Setup>";
            // So each channel has the same filename formatting
            for (int i = 0; i < ChannelSelect.Items.Count; i++)
            {
                // Sent to every listed channel so all share one clip-name template.
                Misc.gMain.ChanUIs[ChanSlots[i]].ndiChannel.SendPrivateMsg(NewSetting);
            }
        }

        /// <summary>
        /// Offers to commit only when something changed; the form closes whatever the answer.
        /// </summary>
        private void ExitClick(object sender, EventArgs e)
        {
            if (SuggestUpdate)
            {
                var result = MessageBox.Show("Do you want to Commit the changes?", Misc.gProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                Application.DoEvents();
                if (result == DialogResult.Yes)
                    UpdateScreener();
            }
            Close();
        }

        /// <summary>
        /// Keeps the image and text radios exclusive, except while the form is being filled or a
        /// reply is awaited.
        /// </summary>
        private void UseWaterMarkFileCheckStateChanged(object sender, EventArgs e)
        {
            if (FillingForm) return;
            if (Waiting4Setup) return;
            if (UseWaterMarkFile.Checked) UseWaterMarkText.Checked = false;
        }

        private void UseWaterMarkText1CheckedChanged(object sender, EventArgs e)
        {
            if (FillingForm) return;
            if (Waiting4Setup) return;
            if (UseWaterMarkText.Checked) UseWaterMarkFile.Checked = false;
        }

        /// <summary>
        /// The numbers form a hierarchy: from 2/5/7, raising the first to 3 gives 3/1/1. Assigning
        /// 1 to a box that already shows 1 raises nothing.
        /// </summary>
        private void FieldUpDown1ValueChanged(object sender, EventArgs e)
        {
            FieldUpDown2.Value = 1;
            FieldUpDown3.Value = 1;
            EnableUpdate();
        }

        /// <summary>
        /// Changing the second number restarts only the third.
        /// </summary>
        private void FieldUpDown2ValueChanged(object sender, EventArgs e)
        {
            FieldUpDown3.Value = 1;
            EnableUpdate();
        }

        private void FieldUpDown3ValueChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Clears the previous reply, marks the form as waiting and sends an empty
        /// &lt;Setup&gt;&lt;/Setup&gt; to the selected channel, then checks ten times at 100 ms for
        /// the reply. It returns as soon as one is stored, or after about a second with none,
        /// leaving Waiting4Setup set.
        /// </summary>
        private void Ask4ChannelSetup()
        {
            SettingsXml = "";
            Waiting4Setup = true;
            string tmsg = "<Setup></Setup>";
            Misc.gMain.ChanUIs[ChanSlots[ChannelSelect.SelectedIndex]].ndiChannel.SendPrivateMsg(tmsg);
            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(100);
                Misc.UpdateDebugActivity(i.ToString() + " " + SettingsXml);
                if (!string.IsNullOrEmpty(SettingsXml)) return;
            }
        }

        /// <summary>
        /// Fetches and shows the selected channel's settings, asking twice if needed, so the UI can
        /// block for about two seconds. The channel list is disabled during the fetch so the
        /// selection cannot change meanwhile.
        /// </summary>
        private void GetChannelSetup()
        {
            if (ChannelSelect.Items.Count == 0) return;
            int IDX = ChannelSelect.SelectedIndex;
            if (IDX < 0) return;
            Cursor = Cursors.WaitCursor;
            ChannelSelect.Enabled = false;
            ChanNameTextChanged = false;
            Ask4ChannelSetup();
            // Out of gas? - Try again
            if (string.IsNullOrEmpty(SettingsXml))
                Ask4ChannelSetup();
            // A freshly loaded channel starts unchanged, so any pending edits of the previous
            // channel are dropped here.
            SuggestUpdate = false;
            UpdateSettings.Enabled = false;
            UpdateSettings.Invalidate();
            // Read through ChanSlots because the list holds only active channels.
            isRecording = Misc.gMain.ChanUIs[ChanSlots[IDX]].isRecording;
            if (isRecording)
            {
                // Don't display the settings since they
                // won't take 'til the recording finished
                DisableControls(true);
            }
            else
            {
                // Now that we are not recording there are some
                // controls that need to be on/off based on settings.

                EnableControls(true);
                // Based on which WaterMark to show
                TextPos.Enabled = UseWaterMarkText.Checked;
                // Same rules as WaterMarkOrTextCheckedChanged, since EnableControls(true) has just
                // enabled every control in the group.
                WaterMarkText.Enabled = UseWaterMarkText.Checked;
                WmFullFrame.Enabled = UseWaterMarkFile.Checked;
                WaterMark.Enabled = UseWaterMarkFile.Checked;
            }
            ChannelSelect.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ignored until SetupShown has done the first fetch.
        /// </summary>
        private void ChannelSelectSelectedIndexChanged(object sender, EventArgs e)
        {
            if (DontGetSetup == false)
                GetChannelSetup();
        }

        /// <summary>
        /// Runs every 250 ms and does nothing while a reply is awaited or no channel is selected.
        /// </summary>
        private void CheckInRecordTick(object sender, EventArgs e)
        {
            if (Waiting4Setup) return;
            int IDX = ChannelSelect.SelectedIndex;
            if (IDX < 0) return;
            // A recording on the selected channel locks every setting.
            isRecording = Misc.gMain.ChanUIs[ChanSlots[IDX]].isRecording;
            if (isRecording)
            {
                DisableControls(true);
            }
            else
            {
                // When another channel is recording into this channel's folder, only resolution,
                // quality and storage path are locked (all = false). The groups' controls are
                // enabled again only once a recording had disabled them, so the choices made in
                // them (the text watermark's controls off while the image one is used) stay.
                if (CheckOtherChannelInRecord(ChanSlots[IDX]) == false)
                    EnableControls(!WaterMarkGroup.Enabled);
                else
                {
                    DisableControls(false);
                }
            }
        }

        /// <summary>
        /// Full frame pins the image scale at 100 and locks the slider; the Value change also
        /// raises TextOpacityValueChanged.
        /// </summary>
        private void WmFullFrameCheckedChanged(object sender, EventArgs e)
        {
            // Force 100% of Frame
            if (WmFullFrame.Checked)
            {
                WMScale.Value = 100;
                WMScale.Enabled = false;
            }
            else WMScale.Enabled = true;

            EnableUpdate();
        }

        private void SetupFormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved on every close, even when other changes are not committed.
            Misc.ShowPathInClipList = ShowClipPathInCL.Checked;
        }

        /// <summary>
        /// Both radios use this handler, so it runs twice per switch; it reads both states, so the
        /// outcome is the same. The key type radios follow the image choice.
        /// </summary>
        private void WaterMarkOrTextCheckedChanged(object sender, EventArgs e)
        {
            TextPos.Enabled = UseWaterMarkText.Checked;
            WaterMarkText.Enabled = UseWaterMarkText.Checked;
            WmFullFrame.Enabled = UseWaterMarkFile.Checked;
            WaterMark.Enabled = UseWaterMarkFile.Checked;
            Selfkey.Enabled = UseWaterMarkFile.Checked;
            Overlay.Enabled = Selfkey.Enabled;

            EnableUpdate();
        }

        private void SetupKeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview lets Escape close the form from any control, without the commit prompt
            // that Exit offers.
            if (e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// Swaps data with BrowseForFolder through files in the working directory: it writes the
        /// start path to filepath.tmp, runs the program without a window, waits for it to exit and
        /// reads the choice from filepath1.tmp. The text is trimmed, line breaks are removed and
        /// both files are deleted; the caller treats an empty result as no choice.
        /// </summary>
        private string CallBrowseForFolder(string ClipStoragePath)
        {
            Misc.WriteTextFile("filepath.tmp", ClipStoragePath);
            Process ExtApp = new Process();
            ExtApp.StartInfo.FileName = "BrowseForFolder";
            ExtApp.StartInfo.UseShellExecute = false;
            ExtApp.StartInfo.RedirectStandardOutput = true;
            ExtApp.StartInfo.RedirectStandardError = true;
            ExtApp.EnableRaisingEvents = true;
            ExtApp.StartInfo.CreateNoWindow = true;
            ExtApp.Start();
            ExtApp.WaitForExit();
            ExtApp.Dispose();
            string tmp = Misc.ReadTextFile("filepath1.tmp");
            tmp = Strings.Trim(tmp);
            try
            {
                tmp = tmp.Replace("\r\n", "");
            }
            catch
            {
                // ignored
            }

            try
            {
                File.Delete("filepath.tmp");
            }
            catch
            {
                // ignored
            }

            try
            {
                File.Delete("filepath1.tmp");
            }
            catch
            {
                // ignored
            }

            // Brings this form back to the front after the external program.
            Misc.FormFocus(this);
            return tmp;
        }

        /// <summary>
        /// Changes the selected channel's storage folder at once, separately from the Update
        /// button: the folder list is updated and the channel gets a &lt;NewStorageFolder&gt;
        /// message.
        /// </summary>
        private void SetClipStoragePathClick(object sender, EventArgs e)
        {
            if (ChannelSelect.SelectedIndex < 0) return;
            int IDX = ChanSlots[ChannelSelect.SelectedIndex];
            string oldStoragePath = Misc.gMain.ChanUIs[IDX].ndiChannel.StoragePath;
            if (string.IsNullOrEmpty(oldStoragePath)) return;
            // A path ending in two backslashes loses one, so it compares like the folder chosen in
            // the browser.
            if (Strings.Right(oldStoragePath, 2) == "\\\\")
                oldStoragePath = Strings.Left(oldStoragePath, oldStoragePath.Length - 1);
            string oldStorageFolder = Misc.gMain.ChanUIs[IDX].ndiChannel.StorageFolder;

            string newPath = CallBrowseForFolder(oldStoragePath);
            if (string.IsNullOrEmpty(newPath)) return;
            // uppercase everything first
            string ChanName = Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[IDX].ndiChannel.NdiChannelName);
            oldStoragePath = oldStoragePath.ToUpper();
            oldStorageFolder = oldStorageFolder.ToUpper();
            ChanName = ChanName.ToUpper();
            newPath = newPath.ToUpper();
            newPath += "\\";
            // remove the "\\<COMPUTER_NAME>\
            string newPath1 = newPath;
            // Example: for \\HOST\D$\CLIPS\ with HOST as the computer name, Mid keeps
            // HOST\D$\CLIPS\, removing the name leaves \D$\CLIPS\, and dropping the first
            // character gives D$\CLIPS\.
            int lastPos = Strings.InStr(newPath1, ChanName, CompareMethod.Binary);
            if (lastPos > 0) newPath1 = Strings.Mid(newPath1, lastPos);
            newPath1 = newPath1.Replace(ChanName, "");
            newPath1 = Strings.Mid(newPath1, 2);
            // Both sides are upper case and newPath ends with a backslash, so reselecting the same
            // folder stops here before anything changes.
            if (newPath == oldStoragePath) return; // no change?
            // The folder list gets the full network path plus the share-relative form, still with
            // $.
            Misc.gMain.ClipDirPanel.DeleteFolder(oldStoragePath, oldStorageFolder);
            Misc.gMain.ClipDirPanel.AddAFolder(newPath, newPath1);
            // Turns D$\CLIPS\ into D:\CLIPS\, the local form shown in the box and sent to the
            // channel.
            newPath1 = newPath1.Replace("$", ":");
            ClipStoragePath.Text = newPath1;
            string tnp = "<NewStorageFolder>" + newPath1 + "</NewStorageFolder>";
            Misc.gMain.ChanUIs[IDX].ndiChannel.SendPrivateMsg(tnp);
        }

        /// <summary>
        /// ShowFrames uses this handler too; Misc.gShowNetDrives is updated only when
        /// UpdateScreener runs.
        /// </summary>
        private void ShowNetworkDrivesCheckedChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Every edit handler ends up here; changes made while the form is being filled or a reply
        /// is awaited leave the form unchanged and the Update button off.
        /// </summary>
        private void EnableUpdate()
        {
            SuggestUpdate = true;
            if (FillingForm) SuggestUpdate = false;
            if (Waiting4Setup) SuggestUpdate = false;
            Misc.EnableDisable(UpdateSettings, SuggestUpdate);
        }

        /// <summary>
        /// Also handles TcPos, TcBurnIn, CompressionQuality, TextPos and ResSel.
        /// </summary>
        private void BMDDisplayModeSelectedIndexChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Handles both the image path box and the watermark text box.
        /// </summary>
        private void WaterMarkTextChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        private void SelfkeyCheckedChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Shared by the three field checkboxes, ChanNameFirst and AppendDateTime.
        /// </summary>
        private void FieldOnOff1CheckedChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Empty, so a path set by SetClipStoragePathClick or FillInForm does not mark the form
        /// changed.
        /// </summary>
        private void ClipStoragePathTextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by both scale and both opacity sliders.
        /// </summary>
        private void TextOpacityValueChanged(object sender, EventArgs e)
        {
            EnableUpdate();
        }

        /// <summary>
        /// Runs before the list opens, so pending edits of the current channel can be committed
        /// before switching; answering No lets the next fetch discard them.
        /// </summary>
        private void ChannelSelectDropDown(object sender, EventArgs e)
        {
            if (!SuggestUpdate) return;
            var result = MessageBox.Show("Do you want to Commit the changes?", Misc.gProgramName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            Application.DoEvents();
            if (result != DialogResult.Yes) return;
            UpdateScreener();
        }

        /// <summary>
        /// Serializes all controls into one &lt;Setup&gt; block for the selected channel, then
        /// sends the template block to all channels.
        /// </summary>
        private void UpdateScreener()
        {
            if (ChannelSelect.Items.Count == 0) return;
            if (ChanNameTextChanged)
                ChanNameChanged = true;

            // Strips the computer name, the opening parenthesis and the last character; for HOST
            // (CAM 1), if HOST is its computer name, the result is CAM 1.
            string Chan = Misc.GetText(ChannelSelect);
            string ComputerName = Misc.ComputerNameFromNdiName(Chan);
            Chan = Chan.Replace(ComputerName, "");
            Chan = Chan.Replace(" (", "");
            Chan = Strings.Left(Chan, Chan.Length - 1);

            // Zero-based only - tags will be subscript +1
            int tChanNum = ChanNum + 1;
            Misc.gShowNetDrives = ShowNetworkDrives.Checked;
            string NewSetting = "<Setup>\r\n";
            string tstr;
            if (ChanNameChanged)
            {
                tstr = "<ChanName0>";
                if (tChanNum == 2) tstr = tstr.Replace("0", "1");
                // A new name is rejected when another listed channel on the same computer already
                // has it; the box then shows the current name again and the name tag is left out.
                for (int i = 0; i < ChannelSelect.Items.Count; i++)
                {
                    if (ChannelSelect.SelectedIndex == i) continue;
                    if (Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[ChanSlots[i]].NdiChannelName) != ComputerName)
                        continue;
                    if (Misc.ChanNameFromNdiName(Misc.gMain.ChanUIs[ChanSlots[i]].NdiChannelName) != ChanName.Text)
                        continue;
                    ChanNameChanged = false;
                    ChanName.Text = Misc.ChanNameFromNdiName(Misc.gMain.ChanUIs[ChanSlots[ChannelSelect.SelectedIndex]].NdiChannelName);
                    MessageBox.Show("Channels Must Have Unique Names!", Misc.gProgramName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    break;
                }

                if (ChanNameChanged) NewSetting = NewSetting + MakeTag(tstr, ChanName.Text);
            }

            // tChanNum 2 and ChanNum 1 are the same case, so either picks the second set of tags.
            tstr = "<Rec1BMDDisplayMode>";
            if (tChanNum == 2) tstr = tstr.Replace("1", "2");

            string tmp = SetBmdResolution();
            NewSetting = NewSetting + MakeTag(tstr, tmp);

            tstr = "<TcBurnIn1>";
            if (tChanNum == 2) tstr = "<TcBurnIn2>";
            NewSetting = NewSetting + MakeTag(tstr, TcBurnIn.SelectedIndex.ToString());
            tstr = "<TcBurnInPos1>";
            if (tChanNum == 2) tstr = "<TcBurnInPos2>";
            NewSetting = NewSetting + MakeTag(tstr, TcPos.SelectedIndex.ToString());

            tstr = "<ShowFrames1>";
            if (tChanNum == 2) tstr = "<ShowFrames2>";
            tmp = CheckBox2Int(ShowFrames);
            NewSetting = NewSetting + MakeTag(tstr, tmp);


            tmp = "0";
            if (UseWaterMarkFile.Checked) tmp = "1";
            NewSetting = NewSetting + MakeTag("<UseWaterMark0>", tmp);

            // The text watermark flag is written to both <UseWaterMark1> and <UseWaterMark2>.
            tmp = "0";
            if (UseWaterMarkText.Checked) tmp = "1";
            NewSetting = NewSetting + MakeTag("<UseWaterMark1>", tmp);
            NewSetting = NewSetting + MakeTag("<UseWaterMark2>", tmp);


            NewSetting = NewSetting + MakeTag("<WaterMarkFile>", WaterMark.Text);

            tstr = "<WaterMarkText0>";
            if (ChanNum == 1) tstr = "<WaterMarkText1>";
            NewSetting = NewSetting + MakeTag(tstr, WaterMarkText.Text);

            tstr = "<WaterMarkTextPos0>";
            if (ChanNum == 1) tstr = "<WaterMarkTextPos1>";
            NewSetting = NewSetting + MakeTag(tstr, TextPos.SelectedIndex.ToString());

            NewSetting = NewSetting + MakeTag("<WaterMarkSize0>", WMScale.Value.ToString());

            tstr = "<WaterMarkSize1>";
            if (ChanNum == 1) tstr = "<WaterMarkSize2>";
            NewSetting = NewSetting + MakeTag(tstr, TextScale.Value.ToString());

            NewSetting = NewSetting + MakeTag("<WatermarkOpacity0>", WMOpacity.Value.ToString());

            tstr = "<WatermarkOpacity1>";
            if (ChanNum == 1) tstr = "<WatermarkOpacity2>";
            NewSetting = NewSetting + MakeTag(tstr, TextOpacity.Value.ToString());

            tmp = "0";
            if (Overlay.Checked) tmp = "1";
            NewSetting = NewSetting + MakeTag("<KeyType>", tmp);

            NewSetting = NewSetting + MakeTag("<FullRes>", ResSel.SelectedIndex.ToString());

            NewSetting = NewSetting + MakeTag("<Quality>", CompressionQuality.SelectedIndex.ToString());

            tstr = "<ChanType0>";
            if (ChanNum == 1) tstr = tstr.Replace("0", "1");
            NewSetting = NewSetting + MakeTag(tstr, iRecChanType.ToString());

            tstr = "<NDISource0>";
            if (ChanNum == 1) tstr = tstr.Replace("0", "1");
            NewSetting = NewSetting + MakeTag(tstr, NdiSource);

            tstr = "<ChanNameFront>";
            tmp = CheckBox2Int(ChanNameFirst);
            NewSetting = NewSetting + MakeTag(tstr, tmp);

            tstr = "<DateTimeInClipName>";
            tmp = CheckBox2Int(AppendDateTime);
            NewSetting = NewSetting + MakeTag(tstr, tmp);

            // Written without MakeTag, so this tag gets no tab or line break before </Setup>; the
            // global flag is updated at the same time.
            NewSetting = NewSetting + "<WMFullFrame>";
            Misc.gFillFrame = WmFullFrame.Checked;
            if (Misc.gFillFrame) NewSetting = NewSetting + "1";
            else NewSetting = NewSetting + "0";
            NewSetting = NewSetting + "</WMFullFrame>";

            // close the setup tab
            NewSetting = NewSetting + "</Setup>";

            // Checked only after the block is built; with nothing selected nothing is sent.
            int IDX = ChannelSelect.SelectedIndex;
            if (IDX < 0) return;

            // Should be private message not broadcast @ 01/12/2018
            Misc.gMain.ChanUIs[ChanSlots[IDX]].ndiChannel.SendPrivateMsg(NewSetting);
            // Runs after the main block, so every listed channel gets the template even when only
            // this channel's settings changed.
            UpdateTemplateNaming();
            SuggestUpdate = false;
            UpdateSettings.Enabled = SuggestUpdate;
            // A committed rename closes the form, and the public ChanNameChanged stays true for
            // the owner to read.
            if (ChanNameChanged)
                Close();
        }

        /// <summary>
        /// For NDI the tooltip shows the current source; for DeckLink it is cleared.
        /// </summary>
        private void RecChanTypeMouseEnter(object sender, EventArgs e)
        {
            if (RecChanType.SelectedIndex == 0)
            {
                ToolTip1.SetToolTip(RecChanType, "");
                return;
            }
            ToolTip1.SetToolTip(RecChanType, NdiSource);
        }

        /// <summary>
        /// Ignored while filling or waiting. Choosing the type already stored clears the changed
        /// state; choosing NDI opens the source picker.
        /// </summary>
        private void RecChanTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (FillingForm) return;
            if (Waiting4Setup) return;
            EnableUpdate();
            if (iRecChanType == RecChanType.SelectedIndex)
            {
                SuggestUpdate = false;
                Misc.EnableDisable(UpdateSettings, SuggestUpdate);
            }

            iRecChanType = RecChanType.SelectedIndex;
            // The display-mode combo applies only to DeckLink channels.
            if (iRecChanType == 0)
                BMDDisplayMode.Visible = true;
            else BMDDisplayMode.Visible = false;
            if (iRecChanType == 1)
            {
                var nSc = new NDISourcesChoose(NdiSource);
                nSc.ShowDialog(this);
                // A cancelled or empty choice keeps the old source, while the new type and changed
                // state set above remain.
                if (nSc.SelSource == null) return;
                if (string.IsNullOrEmpty(nSc.SelSource)) return;
                // Picking a different source marks the form changed; the type change has already
                // done so through EnableUpdate.
                if (NdiSource != nSc.SelSource) SuggestUpdate = true;
                NdiSource = nSc.SelSource;
                nSc = null;
                Misc.EnableDisable(UpdateSettings, SuggestUpdate);
            }
        }
    }
}
