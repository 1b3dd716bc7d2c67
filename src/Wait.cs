/*
 * A small tool window with no control box and no taskbar entry, showing the message centred in
 * white on dark grey. It has no button, so whatever shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Screener_Remote
{
    /// <summary>
    /// A small box with a message, shown while the program searches.
    /// </summary>
    public class Wait : Form
    {
        public Wait(string message)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            Text = Misc.gProgramName;
            ClientSize = new Size(300, 80);
            BackColor = Color.FromArgb(48, 48, 48);
            Controls.Add(new Label
            {
                Text = message,
                Dock = DockStyle.Fill,
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 12F),
                TextAlign = ContentAlignment.MiddleCenter
            });
        }
    }
}
