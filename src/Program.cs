using System;
using System.Windows.Forms;

namespace Screener_Remote
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Tile view needs visual styles on Windows; under Mono they make the clip lists'
            // tile rows overlap, so that a right-click and the drawing find the wrong row.
            if (Type.GetType("Mono.Runtime") == null)
                Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
