/*
 * Holds the program-wide state and the helpers that every form and worker thread calls. Setters
 * push control changes onto the UI thread. Other helpers paint owner-drawn buttons, lists and
 * backgrounds, and convert strings to and from UTF-8 for the NDI messages. The rest rename clips
 * and their side files, select and sort ListView rows, and load and save settings.ini. Any helper
 * that reads ChanUIs, ChansOff, ChannelOrder or the clip panel goes through gMain, so gMain must
 * be set before any of them run. Owner-drawn buttons keep their hover or press state in Tag: the
 * mouse handlers write it and ButtonPaint reads it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Screener_Remote
{
    /// <summary>
    /// State, drawing, text and file helpers shared by every form and thread of the program.
    /// </summary>
    public static class Misc
    {
        #region State
        /// <summary>
        /// The main window. Settings, sorting, clip renaming and the channel lookups all reach the
        /// program's state through it.
        /// </summary>
        public static MainForm gMain;
        public static string gProgramName = "Screener Remote";
        /// <summary>
        /// Set once at exit; each NDIChannel receive loop checks it on every pass and leaves. It is
        /// volatile so those threads see the change without a lock.
        /// </summary>
        public static volatile bool gShutdown = false;
        public static volatile bool NoAutoClipRefresh = false;
        public static string DragString = "";
        public static ListView DragSource;
        public static bool ShowPathInClipList = false;
        public static bool gShowNetDrives = false;
        public static bool gFillFrame = false;
        public static bool ChanNameInFront = false;
        public static bool DateTimeInClipName = false;
        public static string gWaterMarkFile = "";
        public static int[] gWaterMarkSize = new int[3];
        public static int[] gWatermarkOpacity = new int[3];
        public static ListBox Activity;
        public static string ClipExt = ".mp4";

        /// <summary>
        /// Shared font and pen instances used by many paint handlers; they live for the whole
        /// process, so callers must not dispose them.
        /// </summary>
        public static Font TCFont = new Font("Segoe UI", 14F, FontStyle.Bold);
        public static Font ChanFnt = new Font("Segoe UI", 12F, FontStyle.Regular);
        public static Font ClipNameFnt = new Font("Segoe UI", 11F, FontStyle.Regular);
        public static Font SmallFnt = new Font("Segoe UI", 12F, FontStyle.Regular);
        public static Font MedFnt = new Font("Segoe UI", 14F, FontStyle.Regular);
        public static Font LrgFnt = new Font("Segoe UI", 18F, FontStyle.Regular);
        public static Pen RedPen = new Pen(Color.Red, 4);
        public static Pen WhitePen = new Pen(Color.White, 2);

        /// <summary>
        /// Cache of embedded images by name, filled by ImageFromRC under a lock on this dictionary.
        /// </summary>
        private static Dictionary<string, Image> RcImages = new Dictionary<string, Image>();
        #endregion

        #region Win32
        /// <summary>
        /// Win32 calls for re-parenting, moving and repositioning windows by handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        #endregion

        #region Thread-safe control setters
        /// <summary>
        /// Runs on the control's thread and waits for it. SetText alone does not wait, so a worker
        /// that the UI thread is waiting on can still report.
        /// </summary>
        private static void OnUi(Control ctl, Action act)
        {
            // A null control is ignored, so callers may pass controls that are not created yet.
            if (ctl == null) return;
            if (ctl.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the action; any exception from a
                // disposed or closing control is swallowed.
                try { ctl.Invoke(act); } catch { }
            }
            else act();
        }

        public static void SetText(Control ctl, string text)
        {
            if (ctl == null) return;
            if (ctl.InvokeRequired)
            {
                // BeginInvoke only queues the change, so a worker can update text even while the
                // UI thread is blocked waiting on that worker.
                try { ctl.BeginInvoke(new MethodInvoker(() => ctl.Text = text)); } catch { }
                return;
            }
            ctl.Text = text;
        }

        public static string GetText(Control ctl)
        {
            string text = "";
            // Runs through OnUi and so waits for the UI thread; the result stays "" if the control
            // is null or the invoke fails.
            OnUi(ctl, () => text = ctl.Text);
            return text;
        }

        public static void EnableDisable(Control ctl, bool enable)
        {
            // Invalidate forces a repaint, so owner-drawn buttons switch between white and dark
            // grey text right away.
            OnUi(ctl, () => { ctl.Enabled = enable; ctl.Invalidate(); });
        }

        public static void SetCtlEnabled(Control ctl, bool enable)
        {
            OnUi(ctl, () => ctl.Enabled = enable);
        }

        public static void SetCtlVisible(Control ctl, bool visible)
        {
            OnUi(ctl, () => ctl.Visible = visible);
        }

        public static void SetCombo(ComboBox cb, int index)
        {
            // An index outside the item list is ignored rather than thrown, so loading a setting
            // the list cannot hold leaves the selection unchanged.
            OnUi(cb, () => { if (index >= 0 && index < cb.Items.Count) cb.SelectedIndex = index; });
        }

        public static void SetCheck(CheckBox cb, bool state)
        {
            OnUi(cb, () => cb.Checked = state);
        }

        public static void SetCheckEx(CheckBox cb, int state)
        {
            // Only 1 means checked; 0, 2 or any other value clears the box.
            SetCheck(cb, state == 1);
        }

        public static void SetRadio(RadioButton rb, int state)
        {
            OnUi(rb, () => rb.Checked = state == 1);
        }

        public static void SetTrackBar(TrackBar tb, int value)
        {
            // The value is clamped into Minimum..Maximum, because TrackBar.Value throws outside
            // that range; for example 150 on a 0..100 bar becomes 100.
            OnUi(tb, () => tb.Value = Math.Max(tb.Minimum, Math.Min(tb.Maximum, value)));
        }

        public static void SetCursor(Control ctl, Cursor cursor)
        {
            OnUi(ctl, () => ctl.Cursor = cursor);
        }

        public static void FormFocus(Form frm)
        {
            OnUi(frm, () => { frm.Activate(); frm.Focus(); });
        }

        /// <summary>
        /// Takes out what a file name or a setup tag can't hold, keeping the caret in place.
        /// </summary>
        public static void FixTextBox(TextBox tb)
        {
            // The invalid file-name characters plus '<' and '>', which would break the "<Tag>"
            // text the value is later wrapped in.
            string bad = new string(Path.GetInvalidFileNameChars()) + "<>";
            StringBuilder sb = new StringBuilder();
            foreach (char c in tb.Text)
                if (bad.IndexOf(c) < 0) sb.Append(c);
            // Returning when nothing was removed avoids re-setting Text, which would raise
            // TextChanged again and move the caret.
            if (sb.ToString() == tb.Text) return;
            // Moves the caret back by the number of removed characters; for example "ab<c" with
            // the caret at 4 loses one character, so the caret goes to 3. Math.Max keeps it at
            // least 0.
            int pos = Math.Max(0, tb.SelectionStart - (tb.Text.Length - sb.Length));
            tb.Text = sb.ToString();
            tb.SelectionStart = pos;
        }
        #endregion

        #region Drawing
        /// <summary>
        /// State: 0 normal, 1 hover, 2 pressed, 4 highlighted (an update is waiting).
        /// </summary>
        public static void DrawDefaultButton(Button b, Graphics g, string text, int state, Font fnt)
        {
            // The states are layered in order: a gradient fill, a one-pixel black border, the
            // BackgroundImage stretched over the whole button, then the centred text.
            Rectangle r = new Rectangle(0, 0, b.Width, b.Height);
            Color c1 = Color.FromArgb(110, 110, 110), c2 = Color.FromArgb(60, 60, 60);
            // Any state other than 1, 2 or 4 keeps the normal grey.
            if (state == 1) { c1 = Color.FromArgb(140, 140, 140); c2 = Color.FromArgb(80, 80, 80); }
            if (state == 2) { c1 = Color.FromArgb(50, 50, 50); c2 = Color.FromArgb(100, 100, 100); }
            if (state == 4) { c1 = Color.FromArgb(48, 155, 253); c2 = Color.FromArgb(18, 117, 202); }
            using (Brush br = new LinearGradientBrush(r, c1, c2, LinearGradientMode.Vertical))
                g.FillRectangle(br, r);
            g.DrawRectangle(Pens.Black, 0, 0, b.Width - 1, b.Height - 1);
            if (b.BackgroundImage != null)
                g.DrawImage(b.BackgroundImage, r);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // A disabled button draws its text dark grey; an enabled one draws white.
                g.DrawString(text, fnt, b.Enabled ? Brushes.White : Brushes.DarkGray, r, sf);
            }
        }

        public static void ButtonPaint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            // Convert.ToInt32 turns a null Tag into 0, so a button that has never been hovered
            // paints in the normal state.
            DrawDefaultButton(b, e.Graphics, b.Text, Convert.ToInt32(b.Tag), b.Font);
        }

        public static void ButtonMouseEnter(object sender, EventArgs e)
        {
            SetButtonState(sender, 1);
        }

        public static void ButtonMouseLeave(object sender, EventArgs e)
        {
            SetButtonState(sender, 0);
        }

        public static void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            SetButtonState(sender, 2);
        }

        public static void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            SetButtonState(sender, 1);
        }

        private static void SetButtonState(object sender, int state)
        {
            Button b = (Button)sender;
            // Tag holds the state that ButtonPaint reads; Invalidate triggers that repaint.
            b.Tag = state;
            b.Invalidate();
        }

        public static void DrawFormBg(Graphics g, Form frm)
        {
            Rectangle r = frm.ClientRectangle;
            // LinearGradientBrush throws on an empty rectangle, which happens while a form is
            // minimised.
            if (r.Width < 1 || r.Height < 1) return;
            using (Brush br = new LinearGradientBrush(r, Color.FromArgb(70, 70, 70), Color.FromArgb(30, 30, 30), LinearGradientMode.Vertical))
                g.FillRectangle(br, r);
        }

        public static void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (Brush br = new SolidBrush(Color.FromArgb(60, 60, 60)))
                e.Graphics.FillRectangle(br, e.Bounds);
            e.Graphics.DrawString(e.Header.Text, e.Font, Brushes.White, e.Bounds);
        }

        /// <summary>
        /// Tints an active channel's row gradient with its own hue; an inactive row keeps the grey.
        /// </summary>
        public static void SetClr(int chan, int strength, ref Color c1, ref Color c2, bool active, bool selected)
        {
            // Inactive channels return with c1 and c2 exactly as passed in.
            if (!active) return;
            Color[] hues = { Color.SteelBlue, Color.SeaGreen, Color.Peru, Color.SlateBlue,
                             Color.CadetBlue, Color.OliveDrab, Color.IndianRed, Color.DarkKhaki };
            // Channels map to eight hues by index modulo 8, so channel 9 reuses channel 1's hue;
            // Math.Abs keeps a negative index in range.
            Color h = hues[Math.Abs(chan) % hues.Length];
            // The divisor sets how far c1 moves toward the hue. With strength 1 a selected row
            // takes the full hue (divide by 1), and an unselected row moves a third of the way
            // (divide by 3).
            int div = Math.Max(1, strength) * (selected ? 1 : 3);
            // Example: a grey c1 of (110,110,110) toward SteelBlue (70,130,180) with divisor 3
            // gives (97,116,133), because the integer division truncates -40/3 to -13.
            c1 = Color.FromArgb(c1.R + (h.R - c1.R) / div, c1.G + (h.G - c1.G) / div, c1.B + (h.B - c1.B) / div);
        }

        /// <summary>
        /// The largest font, at most the given one, whose text fits the size scaled by fill.
        /// </summary>
        public static Font FindFont(Graphics g, string text, Size room, Font fnt, float fill)
        {
            // Both bounds are scaled by fill, and the floor is 6 points; for example room 200×40
            // with fill 0.9 must fit inside 180×36.
            float size = AppropriateFont(g, room.Width * fill, room.Height * fill, 6, fnt.Size, text, fnt);
            return new Font(fnt.FontFamily, size, fnt.Style);
        }

        public static float AppropriateFont(Graphics g, float maxWidth, float maxHeight, float minSize, float maxSize, string text, Font fnt)
        {
            // Tries sizes from maxSize down in 0.5-point steps and returns the first one whose
            // measured text fits both limits. For example, with maxSize 14 and minSize 6 it tries
            // 14, 13.5 … 6.5.
            for (float size = maxSize; size > minSize; size -= 0.5f)
            {
                using (Font f = new Font(fnt.FontFamily, size, fnt.Style))
                {
                    SizeF s = g.MeasureString(text, f);
                    if (s.Width <= maxWidth && s.Height <= maxHeight) return size;
                }
            }
            // Nothing fitted, so the floor is returned even though the text may overflow.
            return minSize;
        }

        public static Bitmap ResizeImageFast(Image img, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Nearest-neighbour trades smoothness for speed; the premultiplied 32-bit target
                // is the fastest format for GDI+ to draw.
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.DrawImage(img, 0, 0, width, height);
            }
            return bmp;
        }

        /// <summary>
        /// An image embedded in the assembly under Resources.
        /// </summary>
        public static Image ImageFromRC(string name)
        {
            // The lock lets worker threads and the UI thread share the cache.
            lock (RcImages)
            {
                if (!RcImages.ContainsKey(name))
                {
                    // Resource names are the default namespace, "Resources.", the given name and
                    // ".png", so the name passed in has no extension.
                    Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("Screener_Remote.Resources." + name + ".png");
                    // A missing resource is cached as a 1×1 bitmap, so later calls do not search
                    // again. The stream is left open because Image.FromStream needs it for the
                    // image's whole lifetime. The cached image is shared, so callers must not
                    // dispose it.
                    RcImages[name] = s == null ? new Bitmap(1, 1) : Image.FromStream(s);
                }
                return RcImages[name];
            }
        }

        public static void SetDoubleBuffered(Control ctl)
        {
            // DoubleBuffered is protected on Control, so it is set through reflection to stop
            // flicker on controls the caller cannot subclass.
            PropertyInfo p = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance);
            p.SetValue(ctl, true, null);
        }

        public static void SetDataGrid(DataGridView dg, int cols, int rows, int rowHeight)
        {
            dg.ColumnCount = cols;
            dg.RowCount = rows;
            // The first column takes the width left over, so cols must be at least 1.
            dg.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewRow r in dg.Rows)
                r.Height = rowHeight;
        }
        #endregion

        #region Text and names
        public static string ParseXmlTag(string tag, string xml)
        {
            if (string.IsNullOrEmpty(xml) || string.IsNullOrEmpty(tag)) return "";
            // Finds the first opening tag with an ordinal search and derives the closing tag by
            // turning "<" into "</"; for example "<A>x</A>" with tag "<A>" gives "x".
            int start = xml.IndexOf(tag, StringComparison.Ordinal);
            if (start < 0) return "";
            start += tag.Length;
            int end = xml.IndexOf(tag.Replace("<", "</"), start, StringComparison.Ordinal);
            // A missing opening or closing tag returns "", so callers cannot tell an absent tag
            // from an empty one.
            if (end < 0) return "";
            return xml.Substring(start, end - start);
        }

        public static int ValInt(string s)
        {
            int i;
            // Null, blank or non-numeric text all give 0, as does a number outside the int range.
            if (int.TryParse((s ?? "").Trim(), out i)) return i;
            return 0;
        }

        public static string Bytes2String(byte[] b)
        {
            // Strips trailing NUL padding, as left by a fixed-size byte buffer.
            return Encoding.UTF8.GetString(b).TrimEnd('\0');
        }

        /// <summary>
        /// A zero-ended UTF-8 copy in unmanaged memory; the caller frees it with Marshal.FreeHGlobal.
        /// </summary>
        public static IntPtr StringToUtf8(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            // One extra byte holds the terminating zero that native string readers look for.
            IntPtr p = Marshal.AllocHGlobal(b.Length + 1);
            Marshal.Copy(b, 0, p, b.Length);
            Marshal.WriteByte(p, b.Length, 0);
            return p;
        }

        public static string Utf82String(IntPtr p)
        {
            if (p == IntPtr.Zero) return "";
            // Counts bytes up to the first zero, so the pointer must point at zero-ended data.
            int len = 0;
            while (Marshal.ReadByte(p, len) != 0) len++;
            byte[] b = new byte[len];
            Marshal.Copy(p, b, 0, len);
            return Encoding.UTF8.GetString(b);
        }

        /// <summary>
        /// NDI names read "COMPUTER (Channel)".
        /// </summary>
        public static string ComputerNameFromNdiName(string name)
        {
            if (string.IsNullOrEmpty(name)) return "";
            int i = name.IndexOf(" (", StringComparison.Ordinal);
            // "PC1 (Cam 2)" gives "PC1"; a name without " (" is returned whole.
            return i < 0 ? name : name.Substring(0, i);
        }

        public static string ChanNameFromNdiName(string name)
        {
            if (string.IsNullOrEmpty(name)) return "";
            int i = name.IndexOf(" (", StringComparison.Ordinal);
            // A name without " (" has no channel part and gives "".
            if (i < 0) return "";
            string chan = name.Substring(i + 2);
            // "PC1 (Cam 2)" gives "Cam 2"; a missing closing parenthesis is tolerated.
            return chan.EndsWith(")") ? chan.Substring(0, chan.Length - 1) : chan;
        }

        public static int CompareChanName2Offs(string name)
        {
            if (string.IsNullOrEmpty(name)) return -1;
            // Returns the slot of the first exact, case-sensitive match in gMain.ChansOff, or -1
            // when there is none.
            for (int i = 0; i < gMain.ChansOff.Length; i++)
                if (gMain.ChansOff[i] == name) return i;
            return -1;
        }

        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss", as Files writes a clip's time, shown as "MM/dd/yyyy HH:mm:ss".
        /// </summary>
        public static string YYYYDate2MonthDate(string date)
        {
            // Strings shorter than the date part come back unchanged.
            if (string.IsNullOrEmpty(date) || date.Length < 10) return date;
            // Month (5-6), day (8-9) and year (0-3) are rearranged, and everything from index 10
            // on (the space and time) is kept as is.
            return date.Substring(5, 2) + "/" + date.Substring(8, 2) + "/" + date.Substring(0, 4) + date.Substring(10);
        }

        public static string GetBuildNum()
        {
            // The build number is the assembly file's last-write date.
            return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd");
        }
        #endregion

        #region Files and processes
        /// <summary>
        /// Drops ".hidden" and then the extension: "X.mp4.hidden" and "X.mp4" both give "X".
        /// </summary>
        public static string ClearExt(string name)
        {
            if (string.IsNullOrEmpty(name)) return "";
            // ".hidden" is 7 characters long.
            if (name.EndsWith(".hidden")) name = name.Substring(0, name.Length - 7);
            int dot = name.LastIndexOf('.');
            // A dot only counts as an extension if it comes after the last path separator, so
            // "C:\a.b\clip" keeps its whole name.
            if (dot > name.LastIndexOf('\\') && dot > name.LastIndexOf('/')) name = name.Substring(0, dot);
            return name;
        }

        public static string ClipNameFromFullPathName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            // With no backslash, LastIndexOf gives -1, so the whole string is returned.
            return path.Substring(path.LastIndexOf('\\') + 1);
        }

        public static bool RenameFile(string oldName, string newName)
        {
            try
            {
                // Never overwrites: a missing source or an existing target returns false without
                // moving anything.
                if (!File.Exists(oldName) || File.Exists(newName)) return false;
                File.Move(oldName, newName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void DeleteFileRecycle(string path)
        {
            try
            {
                // Sends the file to the Recycle Bin and shows only error dialogs; any exception,
                // including a cancelled dialog, is swallowed.
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(path,
                    Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                    Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
            }
            catch { }
        }

        public static string ReadTextFile(string path)
        {
            try
            {
                // A missing or unreadable file reads as "", which callers treat as having no
                // settings or tags.
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
            catch
            {
                return "";
            }
        }

        public static void WriteTextFile(string path, string text)
        {
            // Failures throw to the caller; SaveSettings catches them.
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// The start timecode kept in the clip's .xml beside it.
        /// </summary>
        public static string GetStartTc(string clip)
        {
            // The side file shares the clip's name without its extension, so "X.mp4" reads
            // "X.xml"; a missing file or tag gives "".
            return ParseXmlTag("<StartTc>", ReadTextFile(ClearExt(clip) + ".xml"));
        }

        public static bool IsProcRunning(string name)
        {
            // GetProcessesByName expects the name without ".exe".
            return Process.GetProcessesByName(name).Length > 0;
        }

        public static void KillProcess(string name)
        {
            foreach (Process p in Process.GetProcessesByName(name))
            {
                // A process that has already exited or cannot be killed is skipped.
                try { p.Kill(); } catch { }
            }
        }

        public static void SleepXFrames(int frames)
        {
            // Each frame counts as 33 ms, so 3 frames block for 99 ms; DoEvents then pumps pending
            // window messages on the calling thread.
            Thread.Sleep(frames * 33);
            Application.DoEvents();
        }
        #endregion

        #region Lists
        public static void AddLvRow(ListView lv, int row)
        {
            ListViewItem item = new ListViewItem("");
            // Always adds at least one sub-item, so sub-item 1 exists even on a list with one or
            // no columns.
            for (int i = 1; i < Math.Max(2, lv.Columns.Count); i++) item.SubItems.Add("");
            // A row past the end is clamped so the item is appended.
            lv.Items.Insert(Math.Min(row, lv.Items.Count), item);
        }

        public static int LvGetSelectItem(ListView lv)
        {
            if (lv.SelectedIndices.Count == 0) return -1;
            return lv.SelectedIndices[0];
        }

        public static void LvSelectItem(ListView lv, int row)
        {
            // Rows out of range are ignored.
            if (row < 0 || row >= lv.Items.Count) return;
            // Clearing first leaves a single selection, which LvGetSelectItem and RenameClip rely
            // on.
            SelectNoneLv(lv);
            lv.Items[row].Selected = true;
            lv.Items[row].Focused = true;
            try
            {
                lv.Items[row].EnsureVisible();
            }
            catch (ArgumentOutOfRangeException)
            {
                // Mono's tile view can't scroll to every row; the row stays selected.
            }
        }

        public static void SelectAllLv(ListView lv)
        {
            foreach (ListViewItem item in lv.Items) item.Selected = true;
        }

        public static void SelectNoneLv(ListView lv)
        {
            foreach (ListViewItem item in lv.Items) item.Selected = false;
        }

        public static ListViewItem GetItemFromPoint(ListView lv, Point screen)
        {
            Point p = lv.PointToClient(screen);
            return lv.GetItemAt(p.X, p.Y);
        }

        public static void HighLightFile(string name, ListView lv)
        {
            foreach (ListViewItem item in lv.Items)
            {
                // Exact, case-sensitive match on the item text; only the first match is selected.
                if (item.Text == name)
                {
                    LvSelectItem(lv, item.Index);
                    return;
                }
            }
        }

        public static void FindClipListText(string text, ListView lv)
        {
            foreach (ListViewItem item in lv.Items)
            {
                // A case-insensitive substring search; only the first match is selected.
                if (item.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    LvSelectItem(lv, item.Index);
                    return;
                }
            }
        }

        /// <summary>
        /// Sorts by the order chosen in the clip panel's Sort box: name, date or colour, each up or
        /// down. Dates sort as written ("yyyy-MM-dd HH:mm:ss").
        /// </summary>
        public static void SetSortParams(ListView lv)
        {
            int order = gMain.ClipDirPanel.ClipListSort.SelectedIndex;
            // No selection (-1) falls back to 0, which is name ascending.
            if (order < 0) order = 0;
            // Entries come in pairs, so order/2 picks the key and odd entries sort descending. For
            // example, entry 3 sorts by date, newest first.
            lv.ListViewItemSorter = new ClipSorter(order / 2, order % 2 == 1);
            lv.Sort();
        }

        private class ClipSorter : System.Collections.IComparer
        {
            private readonly int by;
            private readonly bool down;

            public ClipSorter(int by, bool down)
            {
                this.by = by;
                this.down = down;
            }

            public int Compare(object x, object y)
            {
                ListViewItem a = (ListViewItem)x, b = (ListViewItem)y;
                int r;
                // Key 2 compares sub-item 5 as a number and key 1 compares sub-item 1 as ordinal
                // text, which matches date order for "yyyy-MM-dd HH:mm:ss". Any other key compares
                // the item text without regard to case.
                if (by == 2) r = ValInt(a.SubItems[5].Text).CompareTo(ValInt(b.SubItems[5].Text));
                else if (by == 1) r = string.CompareOrdinal(a.SubItems[1].Text, b.SubItems[1].Text);
                else r = string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase);
                // Equal dates or colours fall back to the name, so rows with the same key keep a
                // stable order.
                if (r == 0 && by != 0) r = string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase);
                // Descending negates the whole result, the name tie-break included.
                return down ? -r : r;
            }
        }

        public static void SwapInt(ref int a, ref int b)
        {
            int t = a;
            a = b;
            b = t;
        }
        #endregion

        #region Channels and clips
        private static ChanUI RecordingChan(string path)
        {
            foreach (ChanUI c in gMain.ChanUIs)
            {
                // Matches on the full path that ProcessMsg stores in myClipName (storage path plus
                // clip file name), and only for active channels that are recording.
                if (c != null && c.Active && c.isRecording && c.myClipName == path) return c;
            }
            return null;
        }

        public static bool IsFileNameInRecord(string path)
        {
            return RecordingChan(path) != null;
        }

        public static bool IsRecordingPaused(string path)
        {
            ChanUI c = RecordingChan(path);
            // A clip that is not recording never counts as paused.
            return c != null && c.IsPaused;
        }

        /// <summary>
        /// Renames the selected clip with its .jpg and .xml. A clip still recording is renamed by
        /// its channel when recording stops.
        /// </summary>
        public static void RenameClip(ListView lv, Form owner)
        {
            if (lv.SelectedItems.Count == 0) return;
            ListViewItem item = lv.SelectedItems[0];
            // Sub-item 6 holds the clip's folder, ending in a separator, because names are
            // appended to it directly.
            string path = item.SubItems[6].Text;
            string oldName = ClearExt(item.Text);
            string newName = Interaction.InputBox("New name for " + oldName, gProgramName, oldName);
            // InputBox returns "" on Cancel, so Cancel ends at the length check below.
            newName = newName.Trim();
            if (newName.Length == 0 || newName == oldName) return;
            if (newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || newName.IndexOf('\\') >= 0)
            {
                MessageBox.Show(owner, "Invalid Clip Name!", gProgramName);
                return;
            }
            // The recording channel is looked up by the listed file name (item.Text) in that
            // folder.
            ChanUI rec = RecordingChan(path + item.Text);
            if (rec != null)
            {
                // The file is still open for recording, so the target name is stored on the
                // channel and no file is moved now.
                rec.RenameClipName = path + newName + ClipExt;
                UpdateActivity("Rename of " + oldName + " waits for the recording to stop");
                return;
            }
            if (!RenameFile(path + oldName + ClipExt, path + newName + ClipExt))
            {
                MessageBox.Show(owner, "Error Renaming Clip!", gProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The .jpg and .xml side files follow the clip as a best effort; a missing one just
            // makes RenameFile return false.
            RenameFile(path + oldName + ".jpg", path + newName + ".jpg");
            RenameFile(path + oldName + ".xml", path + newName + ".xml");
            ForceScreenerGetFiles();
        }

        /// <summary>
        /// Asks every connected recorder to read its clips again and refreshes this clip list.
        /// </summary>
        public static void ForceScreenerGetFiles()
        {
            foreach (ChanUI c in gMain.ChanUIs)
            {
                if (c != null && c.Active && c.ndiChannel != null)
                    c.ndiChannel.SendPrivateMsg("<GetFiles></GetFiles>");
            }
            // Enabling PushClipListRefresh happens on the UI thread and waits there.
            OnUi(gMain, () => gMain.PushClipListRefresh.Enabled = true);
        }
        #endregion

        #region Activity
        public static void UpdateActivity(string line)
        {
            // Lines logged before the Activity list box is set are dropped.
            if (Activity == null) return;
            // Queued with BeginInvoke so any thread can log without waiting; the list box's handle
            // must already exist.
            Activity.BeginInvoke(new MethodInvoker(() =>
            {
                Activity.Items.Add(line);
                // Keeps the newest line in view.
                Activity.TopIndex = Activity.Items.Count - 1;
            }));
        }

        public static void UpdateDebugActivity(string line)
        {
            Debug.WriteLine(line);
        }
        #endregion

        #region Settings
        private static string SettingsFile
        {
            // Kept beside the executable, not in a per-user folder.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.ini"); }
        }

        /// <summary>
        /// settings.ini holds one "Name=Value" a line.
        /// </summary>
        public static void GetSettings()
        {
            // A missing file reads as "", so no line contains '=' and every setting keeps its
            // default.
            foreach (string line in ReadTextFile(SettingsFile).Split('\n'))
            {
                int eq = line.IndexOf('=');
                // Lines without '=' and keys that are not listed below are skipped.
                if (eq < 0) continue;
                string key = line.Substring(0, eq);
                // The '\r' of Windows line endings is stripped from the value only, so keys must
                // not carry trailing spaces.
                string val = line.Substring(eq + 1).TrimEnd('\r');
                switch (key)
                {
                    case "ChannelOrder":
                        string[] order = val.Split(',');
                        // Only a full list of 8 values is applied; any other count leaves the
                        // current order untouched.
                        if (order.Length == 8)
                            for (int i = 0; i < 8; i++) gMain.ChannelOrder[i] = ValInt(order[i]);
                        break;
                    case "ChansOff":
                        string[] offs = val.Split('|');
                        // Missing entries become "", so all 8 slots are always rewritten.
                        for (int i = 0; i < 8; i++) gMain.ChansOff[i] = i < offs.Length ? offs[i] : "";
                        break;
                    case "ShowPathInClipList":
                        ShowPathInClipList = val == "1";
                        break;
                    case "ShowNetDrives":
                        gShowNetDrives = val == "1";
                        break;
                }
            }
        }

        public static void SaveSettings()
        {
            StringBuilder sb = new StringBuilder();
            // Writes the same separators that GetSettings splits on: commas for the order and '|'
            // for the channel names.
            sb.Append("ChannelOrder=" + string.Join(",", gMain.ChannelOrder) + "\n");
            sb.Append("ChansOff=" + string.Join("|", gMain.ChansOff) + "\n");
            sb.Append("ShowPathInClipList=" + (ShowPathInClipList ? "1" : "0") + "\n");
            sb.Append("ShowNetDrives=" + (gShowNetDrives ? "1" : "0") + "\n");
            // A failed write is ignored, so the settings are lost silently.
            try { WriteTextFile(SettingsFile, sb.ToString()); } catch { }
        }
        #endregion
    }
}
