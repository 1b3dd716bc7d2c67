/*
 * A drop target that copies a clip to a chosen drive and can eject that drive. A drag is accepted
 * only while Misc.DragString holds something, and the drop calls CopyClip. CopyClip marks the box
 * busy through UsbCopyJob and runs CopyWork on a background thread, which copies the clip, its
 * .xml and its .jpg with CopyFileEx and feeds the progress bar through CopyProgress. EjectClick
 * first asks the clip list whether the drive may go, then sends the storage eject request and has
 * the main form refill its drive lists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Screener_Remote
{
    /// <summary>
    /// A drive box under the clip list: a clip dropped on it is copied, with its .xml and .jpg,
    /// to the chosen drive.
    /// </summary>
    public class UsbControl : UserControl
    {
        public ComboBox DriveCombo = new ComboBox();
        public string UsbCopyJob = "";
        public string dfilename = "";
        private ProgressBar Progress = new ProgressBar();
        private Button Eject = new Button();
        private ClipDir ClipDirPanel;
        /// <summary>
        /// The delegate is held in a field so it stays referenced, and is not collected, while
        /// CopyFileEx may still call it from native code.
        /// </summary>
        private MainForm.CopyProgressRoutine ProgressRoutine;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CopyFileEx(string lpExistingFileName, string lpNewFileName,
            MainForm.CopyProgressRoutine lpProgressRoutine, IntPtr lpData, ref int pbCancel, MainForm.CopyFileFlags dwCopyFlags);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize,
            IntPtr lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        private const uint IOCTL_STORAGE_EJECT_MEDIA = 0x2D4808;

        public UsbControl(ClipDir clipDir)
        {
            ClipDirPanel = clipDir;
            ProgressRoutine = CopyProgress;
            Height = 60;
            BackColor = Color.FromArgb(60, 60, 60);
            AllowDrop = true;
            DriveCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            DriveCombo.AllowDrop = true;
            Eject.Text = "Eject";
            Eject.Click += EjectClick;
            Eject.Paint += Misc.ButtonPaint;
            Eject.MouseEnter += Misc.ButtonMouseEnter;
            Eject.MouseLeave += Misc.ButtonMouseLeave;
            Eject.MouseDown += Misc.ButtonMouseDown;
            Eject.MouseUp += Misc.ButtonMouseUp;
            Controls.AddRange(new Control[] { DriveCombo, Progress, Eject });
            // Both the box and its combo take the drag events, because the combo covers most of
            // the box's top row.
            foreach (Control c in new Control[] { this, DriveCombo })
            {
                c.DragEnter += UsbDragEnter;
                c.DragDrop += UsbDragDrop;
            }
        }

        /// <summary>
        /// Lays the children out from the current Width. For a 300-wide box, the combo is 236 wide
        /// from x 4, Eject starts at 244 leaving a 4-pixel gap, and the bar spans 292 below them.
        /// </summary>
        public void ResizeUsb()
        {
            DriveCombo.SetBounds(4, 4, Width - 64, 24);
            Eject.SetBounds(Width - 56, 4, 52, 24);
            Progress.SetBounds(4, 34, Width - 8, 18);
        }

        private void UsbDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = string.IsNullOrEmpty(Misc.DragString) ? DragDropEffects.None : DragDropEffects.Copy;
        }

        private void UsbDragDrop(object sender, DragEventArgs e)
        {
            CopyClip(Misc.DragString);
        }

        /// <summary>
        /// Copies the clip and its .xml and .jpg to the drive's root on a thread of its own; one
        /// copy at a time a box.
        /// </summary>
        public void CopyClip(string clip)
        {
            // Nothing happens when there is no clip, when a copy is already running in this box,
            // or when no drive is chosen. A drop during a copy is ignored, not queued.
            if (string.IsNullOrEmpty(clip) || !string.IsNullOrEmpty(UsbCopyJob)) return;
            string drive = DriveCombo.Text;
            if (string.IsNullOrEmpty(drive)) return;
            UsbCopyJob = clip;
            Thread t = new Thread(() => CopyWork(clip, drive));
            t.IsBackground = true;
            t.Start();
        }

        private void CopyWork(string clip, string drive)
        {
            string baseName = Misc.ClearExt(clip);
            string destBase = Path.Combine(drive, Misc.ClearExt(Misc.ClipNameFromFullPathName(clip)));
            bool ok = true;
            foreach (string ext in new[] { Misc.ClipExt, ".xml", ".jpg" })
            {
                // A missing side file is skipped and not counted as an error. ok turns false only
                // when a CopyFileEx call fails, and a failure still lets the remaining files be
                // copied.
                if (!File.Exists(baseName + ext)) continue;
                dfilename = destBase + ext;
                int cancel = 0;
                Misc.UpdateActivity("Copying " + baseName + ext + " to " + dfilename);
                // A flags value of 0 lets CopyFileEx overwrite a file of the same name already at
                // the destination.
                ok &= CopyFileEx(baseName + ext, dfilename, ProgressRoutine, IntPtr.Zero, ref cancel, 0);
            }
            Misc.UpdateActivity(ok ? "Copied " + clip + " to " + drive : "Error copying " + clip + " to " + drive);
            dfilename = "";
            UsbCopyJob = "";
            Misc.ForceScreenerGetFiles();
        }

        private int CopyProgress(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred,
            int streamNumber, int callbackReason, IntPtr sourceFile, IntPtr destinationFile, int data)
        {
            // This is the percentage of the current file: 50 of 200 bytes gives 25, and a
            // zero-length file gives 100. The value is posted to the UI thread because this runs
            // on the copy thread, and returning 0 lets the copy go on.
            int pc = totalFileSize > 0 ? (int)(totalBytesTransferred * 100 / totalFileSize) : 100;
            Progress.BeginInvoke(new MethodInvoker(() => Progress.Value = pc));
            return 0;
        }

        private void EjectClick(object sender, EventArgs e)
        {
            string drive = DriveCombo.Text;
            if (string.IsNullOrEmpty(drive)) return;
            // Only the drive letter, the first character of the combo text, goes to the clip
            // list's check.
            if (!ClipDirPanel.Ok2EjectUsb(drive.Substring(0, 1)))
            {
                MessageBox.Show("Cannot Eject while Copying Clips!", Misc.gProgramName);
                return;
            }
            // Opens the volume as \\.\E: (the combo text without its trailing backslash) for
            // reading and writing, sharing read and write and requiring the device to exist; the
            // eject request is sent through this handle.
            IntPtr h = CreateFile(@"\\.\" + drive.TrimEnd('\\'), 0xC0000000, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
            uint n;
            bool ok = h != new IntPtr(-1) && DeviceIoControl(h, IOCTL_STORAGE_EJECT_MEDIA, IntPtr.Zero, 0, IntPtr.Zero, 0, out n, IntPtr.Zero);
            CloseHandle(h);
            Misc.UpdateActivity(ok ? "Ejected " + drive : "Could not eject " + drive);
            Misc.gMain.PopulateDriveCombos();
        }
    }
}
