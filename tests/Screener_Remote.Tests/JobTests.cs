/*
 * Drives the running MainForm through each user job, with xUnit facts that share one
 * ProgramFixture. Every step that touches controls runs through P.Ui, or through P.UiAsync when a
 * modal dialog would block the call, and P.WaitFor polls for results that arrive later from the
 * recorder. Private controls and handlers are reached by name through ProgramFixture.Field and
 * ProgramFixture.Call. The collection shares one form and one clip folder, so tests that change
 * settings, channel order or drives put them back, and RecordClip leaves its channel stopped.
 * Checked boxes carry over from one test to the next, so each test sets the checks it relies on.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Screener_Remote;
using Xunit;

namespace Screener_Remote.Tests
{
    /// <summary>
    /// The jobs, run through MainForm as the program joins it, against the recorder stand-in.
    /// </summary>
    [Collection("Program")]
    public class JobTests
    {
        /// <summary>
        /// The shared fixture; F caches its form so every test addresses the same MainForm.
        /// </summary>
        private readonly ProgramFixture P;
        private readonly MainForm F;

        public JobTests(ProgramFixture p)
        {
            P = p;
            F = p.Form;
        }

        /// <summary>
        /// Indexes F.ChanUIs directly; the tests expect slots 0 and 1 to hold the channels named
        /// Cam A and Cam B, and slot 2 to be inactive.
        /// </summary>
        private ChanUI Chan(int i)
        {
            return F.ChanUIs[i];
        }

        /// <summary>Records a clip on the channel for a second and returns its name.</summary>
        private string RecordClip(int c = 0)
        {
            // Checks only channel c so that Record starts exactly one recording; a c other than 0
            // or 1 leaves both unchecked, and the wait below then fails.
            P.Ui(() => { Chan(0).Chked = c == 0; Chan(1).Chked = c == 1; });
            P.Ui(() => ProgramFixture.Field<Button>(F, "Record").PerformClick());
            Assert.True(P.WaitFor(() => Chan(c).isRecording, 5000));
            // Taken while recording, because myClipName holds the full path and the clip list
            // shows only the file name.
            string clip = Misc.ClipNameFromFullPathName(Chan(c).myClipName);
            // A second of recording gives the clip some length before Stop.
            System.Threading.Thread.Sleep(1000);
            P.Ui(() => ProgramFixture.Field<Button>(F, "Stop").PerformClick());
            Assert.True(P.WaitFor(() => !Chan(c).isRecording, 5000));
            // Returns only once the clip is in the listing, so callers can select it straight
            // away.
            Assert.True(P.WaitFor(() => P.ClipNames().Contains(clip), 10000));
            return clip;
        }

        private void SelectClip(ListView lv, string clip)
        {
            // HighLightFile selects the row by name in whichever list it is given, so this one
            // helper serves the main clip list and both ClipMaint lists.
            P.Ui(() => Misc.HighLightFile(clip, lv));
        }

        [Fact]
        public void StartShowsEachChannelWithPictureAndLevel()
        {
            Assert.Equal("Cam A", P.Ui(() => Chan(0).ChanName.Text));
            Assert.Equal("Cam B", P.Ui(() => Chan(1).ChanName.Text));
            Assert.False(Chan(2).Active);
            // The preview waits because frames reach the channel only after the form has started.
            Assert.True(P.WaitFor(() => Chan(0).Preview.Image != null, 5000));
            // The pictures and ring frames that newer ones replace are disposed.
            Image shown = P.Ui(() => Chan(0).Preview.Image);
            // Cloned so the check below compares against the frames held now, not against the live
            // array the channel keeps replacing.
            Bitmap[] ring = (Bitmap[])ProgramFixture.Field<Bitmap[]>(Chan(0), "VBmp").Clone();
            Assert.True(P.WaitFor(() => P.Ui(() => Chan(0).Preview.Image) != shown && ProgramFixture.Field<Bitmap[]>(Chan(0), "VBmp")[0] != ring[0], 5000));
            // A disposed GDI+ image throws ArgumentException when Width is read, so these two
            // lines prove the old picture and ring frame were freed.
            Assert.Throws<ArgumentException>(() => shown.Width);
            Assert.Throws<ArgumentException>(() => ring[0].Width);
            // Reads i16 under Locki16, and a peak above 1000 shows that audio samples are arriving
            // on channel 1.
            Assert.True(P.WaitFor(() => { lock (Chan(1).ndiChannel.Locki16) return Chan(1).ndiChannel.i16.Max() > 1000; }, 5000));
            Assert.Equal(@"\\TESTREC\D$\CLIPS\", Chan(0).ndiChannel.StoragePath);

            // Scrolled down, then resized: the grid goes back to the top with the scroll bar, and
            // the player stays in view.
            VScrollBar bar = ProgramFixture.Field<VScrollBar>(F, "vScrollBar1");
            DataGridView grid = ProgramFixture.Field<DataGridView>(F, "ScreenerDG");
            P.Ui(() =>
            {
                // Setting Value does not raise Scroll, so the handler is called by hand with a
                // one-step increment before the resize.
                bar.Value = 1;
                ProgramFixture.Call(F, "VScrollBar1Scroll", bar, new ScrollEventArgs(ScrollEventType.SmallIncrement, 1));
                ProgramFixture.Call(F, "ResizeMain");
            });
            // Whatever value ResizeMain leaves on the bar, the grid's Top must be -136 times it:
            // value 0 gives Top 0, and value 1 would give -136.
            Assert.Equal(-136 * P.Ui(() => bar.Value), P.Ui(() => grid.Top));
            Assert.Equal(0, P.Ui(() => F.ClipPlayer.Top));
        }

        [Fact]
        public void SelectAllAndNoneCheckOnlyTheShownChannels()
        {
            // Only active channels are checked, so the inactive slot 2 stays unchecked.
            P.Ui(() => ProgramFixture.Field<Button>(F, "SelectAll").PerformClick());
            Assert.True(Chan(0).Chked && Chan(1).Chked);
            Assert.False(Chan(2).Chked);
            P.Ui(() => ProgramFixture.Field<Button>(F, "SelectNone").PerformClick());
            Assert.False(Chan(0).Chked || Chan(1).Chked);
        }

        [Fact]
        public void ReScanConnectsTheChannelsAgain()
        {
            // The old channel object is kept to prove that ReScan builds a new one rather than
            // reusing it.
            NDIChannel before = Chan(0).ndiChannel;
            P.Ui(() => ProgramFixture.Field<Button>(F, "ReScan").PerformClick());
            Assert.NotSame(before, Chan(0).ndiChannel);
            Assert.True(Chan(0).Active && Chan(1).Active);
            // StoragePath is filled in only when the recorder answers, so it is polled.
            Assert.True(P.WaitFor(() => Chan(1).ndiChannel.StoragePath == @"\\TESTREC\D$\CLIPS\", 5000));
            // After the finder is shut down, a source is looked for with a new one.
            P.Ui(() => NDISources.ShutDownNdi());
            Assert.True(P.WaitFor(() => P.Ui(() => NDISources.GetSourceIndex(Chan(0).NdiChannelName)) >= 0, 5000));
        }

        [Fact]
        public void ChanOrderPutsSwitchedOffChannelsLastInTheirOrder()
        {
            try
            {
                // Starts from the identity order with both named channels switched off, so the
                // dialog's Ok must hide both previews.
                P.Ui(() => { for (int i = 0; i < 8; i++) F.ChannelOrder[i] = i; F.ChansOff[0] = "Cam A"; F.ChansOff[1] = "Cam B"; });
                // UiAsync because the button opens ChanOrderForm modally, which would hold the UI
                // call until it closes; OpenForm then finds the open dialog.
                P.UiAsync(() => ProgramFixture.Field<Button>(F, "ChanOrder").PerformClick());
                ChanOrderForm order = P.OpenForm<ChanOrderForm>();
                Assert.NotNull(order);
                P.Ui(() => ProgramFixture.Field<Button>(order, "Ok").PerformClick());
                Assert.True(P.WaitFor(() => P.Ui(() => !Chan(0).Preview.Visible && !Chan(1).Preview.Visible), 5000));
                // ChannelOrder itself is left as 0 to 7.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, F.ChannelOrder);
            }
            finally
            {
                // Runs even when an assert fails: it clears both entries, lets
                // TurnOffInactiveChans show the channels again and saves, so that later tests and
                // the settings file see both channels on.
                P.Ui(() =>
                {
                    F.ChansOff[0] = F.ChansOff[1] = "";
                    ProgramFixture.Call(F, "TurnOffInactiveChans");
                    Misc.SaveSettings();
                });
            }
        }

        [Fact]
        public void ClosingTellsEachRecorderThePlayerIsGone()
        {
            P.Ui(() => F.SendAllEjected());
            // The recorder log must hold at least two empty RemotePlayer messages after
            // SendAllEjected.
            Assert.True(P.WaitFor(() => P.RecorderLog.Count(l => l.Contains("<- <RemotePlayer></RemotePlayer>")) >= 2, 3000));
        }

        [Fact]
        public void RecordPauseAndStopTheCheckedChannel()
        {
            // Only the hotkeys are taken; other shortcuts go on to the controls.
            Assert.False((bool)P.Ui(() => ProgramFixture.Call(F, "ProcessCmdKey", new Message(), Keys.Control | Keys.C)));
            P.Ui(() => { Chan(0).Chked = true; Chan(1).Chked = false; });
            P.Ui(() => ProgramFixture.Field<Button>(F, "Record").PerformClick());
            Assert.True(P.WaitFor(() => Chan(0).isRecording, 5000));
            Assert.False(Chan(1).isRecording);
            string path = Chan(0).myClipName;
            string clip = Misc.ClipNameFromFullPathName(path);
            // The clip path is the channel's storage path, then the channel name and an
            // underscore.
            Assert.StartsWith(@"\\TESTREC\D$\CLIPS\Cam A_", path);
            // The same file must exist under ClipFolder, the local folder whose contents the tests
            // read for that storage path.
            Assert.True(File.Exists(ProgramFixture.ClipFolder + clip));
            Assert.True(P.WaitFor(() => P.ClipNames().Contains(clip), 10000));
            // IsFileNameInRecord is true while recording and false after Stop.
            Assert.True(Misc.IsFileNameInRecord(path));
            Assert.True(P.WaitFor(() => P.Ui(() => F.PauseRecording.Enabled), 2000));
            // A running duration shows the recording time is being updated.
            Assert.True(P.WaitFor(() => P.Ui(() => Chan(0).RecDur.Text) != "00:00:00;00", 3000));

            P.Ui(() => F.PauseRecording.PerformClick());
            // IsPaused is set as soon as the click is handled, while the recorder's paused state
            // has to be polled.
            Assert.True(Chan(0).IsPaused);
            Assert.True(P.WaitFor(() => Misc.IsRecordingPaused(path), 3000));
            P.Ui(() => F.PauseRecording.PerformClick());
            Assert.True(P.WaitFor(() => !Misc.IsRecordingPaused(path), 3000));

            P.Ui(() => ProgramFixture.Field<Button>(F, "Stop").PerformClick());
            Assert.True(P.WaitFor(() => !Chan(0).isRecording, 5000));
            Assert.False(Misc.IsFileNameInRecord(path));
            Assert.True(P.WaitFor(() => !P.Ui(() => F.PauseRecording.Enabled), 2000));
            // After Stop, the clip's xml sidecar must hold a duration other than zero.
            Assert.DoesNotContain("<Duration>00:00:00;00</Duration>", File.ReadAllText(ProgramFixture.ClipFolder + Misc.ClearExt(clip) + ".xml"));
        }

        [Fact]
        public void ARecordingClipRenamedIsRenamedWhenItStops()
        {
            // Both boxes are cleared so that only the channel's own RecStop button acts, toggling
            // recording on channel 1 alone.
            P.Ui(() => { Chan(0).Chked = false; Chan(1).Chked = false; });
            P.Ui(() => ProgramFixture.Field<Button>(Chan(1), "RecStop").PerformClick());
            Assert.True(P.WaitFor(() => Chan(1).isRecording, 5000));
            // Set while recording, as a full storage-path name; on stop the mp4, jpg and xml must
            // all carry the new name.
            Chan(1).RenameClipName = Chan(1).ndiChannel.StoragePath + "Renamed Take.mp4";
            P.Ui(() => ProgramFixture.Field<Button>(Chan(1), "RecStop").PerformClick());
            Assert.True(P.WaitFor(() => !Chan(1).isRecording, 5000));
            foreach (string ext in new[] { ".mp4", ".jpg", ".xml" })
                Assert.True(File.Exists(ProgramFixture.ClipFolder + "Renamed Take" + ext), ext);
        }

        [Fact]
        public void DoubleClickedClipPlaysInThePlayer()
        {
            string clip = RecordClip();
            // The sidecar is read first so that the expected start timecode and duration come from
            // it.
            string xml = File.ReadAllText(ProgramFixture.ClipFolder + Misc.ClearExt(clip) + ".xml");
            SelectClip(F.ClipDirPanel.CliplistLv, clip);
            // The double-click handler acts on the selected row, so the clip is selected first.
            P.Ui(() => ProgramFixture.Call(F.ClipDirPanel, "CliplistLvDoubleClick", F.ClipDirPanel, EventArgs.Empty));
            Assert.EndsWith(clip, P.Ui(() => F.ClipPlayer.PlayerTitle.Text));
            Assert.Equal(Misc.ParseXmlTag("<StartTc>", xml), P.Ui(() => F.ClipPlayer.CurrentTc.Text));
            Assert.Equal(Misc.ParseXmlTag("<Duration>", xml), P.Ui(() => F.ClipPlayer.ClipDur.Text));

            // Once playing, both the timecode and the scrub bar must move away from their starting
            // values.
            VLcPlayer.PlayerPlay();
            Assert.True(P.WaitFor(() => P.Ui(() => F.ClipPlayer.CurrentTc.Text) != Misc.ParseXmlTag("<StartTc>", xml), 3000));
            Assert.True(P.WaitFor(() => P.Ui(() => F.ClipPlayer.LScrubBar.Text) != "000", 3000));
            // EjectPlayer(true) clears the title and resets the duration to zero timecode.
            P.Ui(() => F.ClipPlayer.EjectPlayer(true));
            Assert.Equal("", P.Ui(() => F.ClipPlayer.PlayerTitle.Text));
            Assert.Equal("00:00:00;00", P.Ui(() => F.ClipPlayer.ClipDur.Text));

            // A clip with an upper-case extension reads the settings file beside it.
            string upper = ProgramFixture.ClipFolder + "Upper";
            // The copy is loaded through the storage path with .MP4 in capitals, and the files are
            // deleted before the assert because GetClipInfo has already read them.
            File.Copy(ProgramFixture.ClipFolder + clip, upper + ".MP4");
            File.Copy(ProgramFixture.ClipFolder + Misc.ClearExt(clip) + ".xml", upper + ".xml");
            P.Ui(() => VLcPlayer.GetClipInfo(Chan(0).ndiChannel.StoragePath + "Upper.MP4"));
            File.Delete(upper + ".MP4");
            File.Delete(upper + ".xml");
            Assert.Equal(Misc.ParseXmlTag("<Duration>", xml), VLcPlayer.Duration);
        }

        [Fact]
        public void AClipStillRecordingIsNotLoaded()
        {
            // The player is ejected first, so that an empty title below can only mean the load was
            // refused.
            P.Ui(() => F.ClipPlayer.EjectPlayer(true));
            P.Ui(() => { Chan(0).Chked = true; Chan(1).Chked = false; });
            P.Ui(() => ProgramFixture.Field<Button>(F, "Record").PerformClick());
            Assert.True(P.WaitFor(() => Chan(0).isRecording, 5000));
            string clip = Misc.ClipNameFromFullPathName(Chan(0).myClipName);
            Assert.True(P.WaitFor(() => P.ClipNames().Contains(clip), 10000));
            SelectClip(F.ClipDirPanel.CliplistLv, clip);
            P.Ui(() => ProgramFixture.Call(F.ClipDirPanel, "CliplistLvDoubleClick", F.ClipDirPanel, EventArgs.Empty));
            Assert.Equal("", P.Ui(() => F.ClipPlayer.PlayerTitle.Text));
            // Stopped so that the recording does not carry into later tests.
            P.Ui(() => ProgramFixture.Field<Button>(F, "Stop").PerformClick());
            Assert.True(P.WaitFor(() => !Chan(0).isRecording, 5000));
        }

        private Setup OpenSettings()
        {
            // UiAsync because Setup opens modally; the form counts as ready only when both
            // Waiting4Setup and DontGetSetup are false.
            P.UiAsync(() => ProgramFixture.Field<Button>(F, "Settings").PerformClick());
            Setup s = P.OpenForm<Setup>();
            Assert.NotNull(s);
            Assert.True(P.WaitFor(() => !ProgramFixture.Field<bool>(s, "Waiting4Setup") && !ProgramFixture.Field<bool>(s, "DontGetSetup"), 10000));
            return s;
        }

        /// <summary>Closed and disposed while the main form's fonts are still there.</summary>
        private void CloseSettings(Setup s)
        {
            // Both calls run on the UI thread that owns the form.
            P.Ui(() =>
            {
                s.Close();
                s.Dispose();
            });
        }

        [Fact]
        public void SettingsFetchEditUpdateRoundTrip()
        {
            Setup s = OpenSettings();
            TextBox field = ProgramFixture.Field<TextBox>(s, "FieldText1");
            // The dialog opens on channel 0's settings.
            Assert.Equal("Act", P.Ui(() => field.Text));
            Assert.Equal("Cam A", P.Ui(() => ProgramFixture.Field<TextBox>(s, "ChanName").Text));
            P.Ui(() => field.Text = "Episode");
            // UpdateClick sends the edit; reopening fetches the settings again, so the wait below
            // proves the round trip.
            P.Ui(() => ProgramFixture.Call(s, "UpdateClick", s, EventArgs.Empty));
            CloseSettings(s);

            s = OpenSettings();
            field = ProgramFixture.Field<TextBox>(s, "FieldText1");
            Assert.True(P.WaitFor(() => P.Ui(() => field.Text) == "Episode", 3000));
            // Choosing the image watermark turns the text one's controls off, and they stay off.
            P.Ui(() => ProgramFixture.Field<RadioButton>(s, "UseWaterMarkText").Checked = true);
            P.Ui(() => ProgramFixture.Field<RadioButton>(s, "UseWaterMarkFile").Checked = true);
            System.Threading.Thread.Sleep(600);
            Assert.False(P.Ui(() => ProgramFixture.Field<TextBox>(s, "WaterMarkText").Enabled));
            // Index 1 loads the second channel's settings.
            P.Ui(() => ProgramFixture.Field<ComboBox>(s, "ChannelSelect").SelectedIndex = 1);
            Assert.True(P.WaitFor(() => P.Ui(() => ProgramFixture.Field<TextBox>(s, "ChanName").Text) == "Cam B", 5000));
            CloseSettings(s);
        }

        [Fact]
        public void ADuplicateChannelNameIsRefused()
        {
            Setup s = OpenSettings();
            TextBox name = ProgramFixture.Field<TextBox>(s, "ChanName");
            // Renames channel A to a name channel B already has.
            P.Ui(() => name.Text = "Cam B");
            // UiAsync because a message box blocks; P.Answer returns its text and presses OK.
            P.UiAsync(() => ProgramFixture.Call(s, "UpdateClick", s, EventArgs.Empty));
            Assert.Equal("Channels Must Have Unique Names!", P.Answer("OK"));
            // The name reverts and ChanNameChanged stays false.
            Assert.True(P.WaitFor(() => P.Ui(() => name.Text) == "Cam A", 3000));
            Assert.False(s.ChanNameChanged);
            CloseSettings(s);
        }

        [Fact]
        public void ColourFromTheRightClickMenuGoesToTheClipUnderThePointer()
        {
            // Two clips make at least two rows, so the menu must act on row 1 rather than on row
            // 0.
            RecordClip(0);
            RecordClip(1);
            ClipDir cd = F.ClipDirPanel;
            string[] rows = P.ClipNames();
            string first = ProgramFixture.ClipFolder + Misc.ClearExt(rows[0]) + ".xml";
            string firstColour = Misc.ParseXmlTag("<Color>", File.ReadAllText(first));
            P.Ui(() =>
            {
                // The pointer is moved to the centre of row 1, while the event's coordinates are
                // zero, so the row can be found only from the cursor position.
                Rectangle b = cd.CliplistLv.Items[1].Bounds;
                Cursor.Position = cd.CliplistLv.PointToScreen(new Point(b.X + b.Width / 2, b.Y + b.Height / 2));
                ProgramFixture.Call(cd, "CliplistLvMouseDown", cd.CliplistLv, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                ContextMenuStrip menu = ProgramFixture.Field<ContextMenuStrip>(cd, "contextMenuStrip1");
                menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Red").PerformClick();
                menu.Close();
            });
            // Red is written as 1 to the second clip's sidecar, and the first clip's colour is
            // unchanged.
            Assert.Equal("1", Misc.ParseXmlTag("<Color>", File.ReadAllText(ProgramFixture.ClipFolder + Misc.ClearExt(rows[1]) + ".xml")));
            Assert.Equal(firstColour, Misc.ParseXmlTag("<Color>", File.ReadAllText(first)));
            P.Ui(() => cd.RefreshClipList.PerformClick());
            // After a refresh, column 5 of the list reads the new colour back.
            Assert.Equal("1", P.Ui(() => cd.CliplistLv.Items.Cast<ListViewItem>().First(i => i.Text == rows[1]).SubItems[5].Text));
        }

        [Fact]
        public void ClipMaintenanceHidesAndDeletesAClip()
        {
            string clip = RecordClip();
            // UiAsync because ClipMaint opens modally.
            P.UiAsync(() => ProgramFixture.Call(F.ClipDirPanel, "ClipMaintClick", F.ClipDirPanel, EventArgs.Empty));
            ClipMaint cm = P.OpenForm<ClipMaint>();
            Assert.NotNull(cm);
            Assert.True(P.WaitFor(() => P.Ui(() => cm.CliplistLv.Items.Cast<ListViewItem>().Any(i => i.Text == clip)), 10000));
            SelectClip(cm.CliplistLv, clip);
            // With one clip selected, the clipboard text is its name without the extension,
            // followed by CRLF.
            Assert.Equal(Misc.ClearExt(clip) + "\r\n", P.Ui(() =>
            {
                ProgramFixture.Call(cm, "Copy2ClipboardClick", cm, EventArgs.Empty);
                return Clipboard.GetText();
            }));
            // Hiding appends .hidden to all three files and moves the row into HideListLv.
            P.Ui(() => ProgramFixture.Call(cm, "ToHideClick", cm, EventArgs.Empty));
            string hidden = ProgramFixture.ClipFolder + Misc.ClearExt(clip);
            Assert.True(File.Exists(hidden + ".mp4.hidden") && File.Exists(hidden + ".xml.hidden") && File.Exists(hidden + ".jpg.hidden"));
            Assert.True(P.WaitFor(() => P.Ui(() => cm.HideListLv.Items.Cast<ListViewItem>().Any(i => i.Text == clip + ".hidden")), 5000));

            SelectClip(cm.HideListLv, clip + ".hidden");
            // Deleting asks for confirmation, and Yes removes the hidden files.
            P.UiAsync(() => ProgramFixture.Call(cm, "DeleteClipClick", cm, EventArgs.Empty));
            Assert.Equal("Delete Selected Clip(s)?", P.Answer("Yes"));
            Assert.True(P.WaitFor(() => !File.Exists(hidden + ".mp4.hidden") && !File.Exists(hidden + ".xml.hidden"), 5000));
            P.Ui(() =>
            {
                // After a click on the clip list, Ctrl+A must select every row in it, and Escape
                // hides the form.
                ProgramFixture.Call(cm, "CliplistLvMouseDown", cm, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                ProgramFixture.Call(cm, "ClipMaintKeyDown", cm, new KeyEventArgs(Keys.Control | Keys.A));
            });
            Assert.Equal(P.Ui(() => cm.CliplistLv.Items.Count), P.Ui(() => cm.CliplistLv.SelectedItems.Count));
            P.Ui(() => ProgramFixture.Call(cm, "ClipMaintKeyDown", cm, new KeyEventArgs(Keys.Escape)));
            Assert.False(P.Ui(() => cm.Visible));
        }

        [Fact]
        public void ClipIsCopiedToADriveAndClosingAndEjectWaitForTheCopy()
        {
            string clip = RecordClip();
            // A unique temp folder, with a trailing slash, serves as the drive; its first
            // character is what Ok2EjectUsb is given.
            string drive = Path.Combine(Path.GetTempPath(), "usbdrive" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(drive);
            UsbControl usb = F.ClipDirPanel.UsbControls[0];
            P.Ui(() => { usb.DriveCombo.Items.Add(drive); usb.DriveCombo.SelectedItem = drive; });
            P.Ui(() => usb.CopyClip(Chan(0).ndiChannel.StoragePath + clip));
            // UsbCopyJob goes back to empty when the copy ends.
            Assert.True(P.WaitFor(() => usb.UsbCopyJob == "", 10000));
            foreach (string ext in new[] { ".mp4", ".jpg", ".xml" })
                Assert.True(File.Exists(drive + Misc.ClearExt(clip) + ext), ext);
            // With no copy running, eject is allowed.
            Assert.True(F.ClipDirPanel.Ok2EjectUsb(drive.Substring(0, 1)));

            // The two fields are set as if a copy were running, so both eject and closing must
            // refuse; they are cleared again and the folder removed afterwards.
            usb.UsbCopyJob = clip;
            usb.dfilename = drive + clip;
            Assert.False(F.ClipDirPanel.Ok2EjectUsb(drive.Substring(0, 1)));
            P.UiAsync(() => F.Close());
            Assert.Equal("Cannot Close while Copying Clips!", P.Answer("OK"));
            Assert.True(P.Ui(() => F.Visible));
            usb.UsbCopyJob = "";
            usb.dfilename = "";
            Directory.Delete(drive, true);
        }
    }
}
