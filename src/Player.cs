/*
 * A user control that lays out the clip player: a black panel for the video, a title, two timecode
 * labels, and a hidden group holding Play, Stop and Eject buttons and a scrub label. The buttons
 * call VLcPlayer directly. LoadClip passes VLcPlayer the path the clip list left in
 * Misc.DragString. EjectPlayer has VLcPlayer eject, then clears the scrub text and hides the
 * button group, and also blanks the panel text and the title when asked to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Screener_Remote
{
    /// <summary>
    /// The clip player panel: the player helper's window is put in PlayerPanel, and VLcPlayer
    /// writes the loaded clip's timecode, duration and position here.
    /// </summary>
    public class Player : UserControl
    {
        public Panel PlayerPanel = new Panel();
        public Label PlayerTitle = new Label();
        public Label CurrentTc = new Label();
        public Label ClipDur = new Label();
        public Label LScrubBar = new Label();
        public GroupBox SubClipGroup = new GroupBox();
        private Button Play = new Button();
        private Button StopPlay = new Button();
        private Button Eject = new Button();

        public Player()
        {
            Size = new Size(660, 333);
            BackColor = Color.FromArgb(48, 48, 48);
            ForeColor = Color.White;
            BorderStyle = BorderStyle.Fixed3D;
            Font = new Font("Segoe UI", 9.75F);

            PlayerTitle.SetBounds(8, 4, 640, 20);
            PlayerTitle.TextAlign = ContentAlignment.MiddleCenter;
            PlayerPanel.SetBounds(8, 26, 400, 225);
            PlayerPanel.BackColor = Color.Black;
            CurrentTc.SetBounds(420, 40, 220, 30);
            CurrentTc.Font = Misc.TCFont;
            ClipDur.SetBounds(420, 80, 220, 30);
            ClipDur.Font = Misc.TCFont;
            CurrentTc.Text = ClipDur.Text = "00:00:00;00";

            SubClipGroup.SetBounds(8, 256, 640, 68);
            SubClipGroup.ForeColor = Color.White;
            // The group, and with it every transport button, starts hidden. EjectPlayer hides it
            // again, and nothing in this control shows it.
            SubClipGroup.Visible = false;
            AddButton(Play, "Play", 8, (s, e) => VLcPlayer.PlayerPlay());
            AddButton(StopPlay, "Stop", 96, (s, e) => VLcPlayer.PlayerStop());
            // The Eject button always passes true, so it clears the title as well, unlike a call
            // to EjectPlayer(false).
            AddButton(Eject, "Eject", 184, (s, e) => EjectPlayer(true));
            LScrubBar.SetBounds(280, 24, 120, 30);
            LScrubBar.Enabled = false;
            SubClipGroup.Controls.Add(LScrubBar);

            Controls.AddRange(new Control[] { PlayerTitle, PlayerPanel, CurrentTc, ClipDur, SubClipGroup });
        }

        /// <summary>
        /// Puts a 80 by 40 button on the group's single row at the given left edge and hands its
        /// paint and mouse events to the shared Misc handlers.
        /// </summary>
        private void AddButton(Button b, string text, int left, EventHandler click)
        {
            b.Text = text;
            b.SetBounds(left, 20, 80, 40);
            b.Click += click;
            b.Paint += Misc.ButtonPaint;
            b.MouseEnter += Misc.ButtonMouseEnter;
            b.MouseLeave += Misc.ButtonMouseLeave;
            b.MouseDown += Misc.ButtonMouseDown;
            b.MouseUp += Misc.ButtonMouseUp;
            SubClipGroup.Controls.Add(b);
        }

        /// <summary>
        /// Loads the clip that the clip list handed over in Misc.DragString.
        /// </summary>
        public void LoadClip()
        {
            VLcPlayer.LoadClip(Misc.DragString);
        }

        /// <summary>
        /// Ejects the clip from the helper; ClearTitle also forgets which clip was loaded.
        /// </summary>
        public void EjectPlayer(bool ClearTitle)
        {
            VLcPlayer.EjectClip();
            Misc.SetText(LScrubBar, "");
            Misc.SetCtlVisible(SubClipGroup, false);
            // With false the panel text and the title stay, so the clip's name remains on screen
            // after the eject.
            if (!ClearTitle) return;
            Misc.SetText(PlayerPanel, "");
            Misc.SetText(PlayerTitle, "");
        }
    }
}
