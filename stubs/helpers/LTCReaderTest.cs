// Stand-in for LTCReaderTest.exe, the helper that Settings' Set LTC Input starts and waits for.
// There is no LTC input on this machine: the window shows that the helper runs, and ends when
// it is closed.
using System;
using System.Drawing;
using System.Windows.Forms;

class LTCReaderTest : Form
{
    [STAThread]
    static void Main()
    {
        Application.Run(new LTCReaderTest());
    }

    LTCReaderTest()
    {
        Text = "LTC Reader Test";
        ClientSize = new Size(320, 120);
        Label l = new Label { Text = "LTC reader running: no LTC input on this machine.", Dock = DockStyle.Top, Height = 60, TextAlign = ContentAlignment.MiddleCenter };
        Button close = new Button { Text = "Close", Left = 120, Top = 70, Width = 80 };
        close.Click += (s, e) => Close();
        Controls.Add(l);
        Controls.Add(close);
    }
}
