// Stand-in for BrowseForFolder, the helper that Settings' Set Clip Storage Path starts: it reads
// the current folder from filepath.tmp, lets a person choose a folder beside it (or type one) and
// writes it to filepath1.tmp (nothing when cancelled). Paths are \\HOST\SHARE\... to the program
// and /HOST/SHARE/... on this machine.
using System;
using System.IO;
using System.Windows.Forms;

class BrowseForFolder : Form
{
    TextBox Path1 = new TextBox { Left = 8, Top = 8, Width = 384 };
    ListBox Folders = new ListBox { Left = 8, Top = 40, Width = 384, Height = 200 };

    [STAThread]
    static void Main()
    {
        string current = File.Exists("filepath.tmp") ? File.ReadAllText("filepath.tmp").Trim() : "";
        BrowseForFolder f = new BrowseForFolder(current.TrimEnd('\\'));
        File.WriteAllText("filepath1.tmp", f.ShowDialog() == DialogResult.OK ? f.Path1.Text : "");
    }

    static string Local(string win)
    {
        return win.StartsWith(@"\\") ? win.Substring(1).Replace('\\', '/') : win;
    }

    BrowseForFolder(string current)
    {
        Text = "Browse For Folder";
        ClientSize = new System.Drawing.Size(400, 290);
        Path1.Text = current;
        string parent = current.Substring(0, Math.Max(0, current.LastIndexOf('\\')));
        if (Directory.Exists(Local(parent)))
            foreach (string d in Directory.GetDirectories(Local(parent)))
                Folders.Items.Add(parent + "\\" + System.IO.Path.GetFileName(d));
        Folders.SelectedIndexChanged += (s, e) => Path1.Text = (string)Folders.SelectedItem;
        Button ok = new Button { Text = "OK", Left = 224, Top = 250, DialogResult = DialogResult.OK };
        Button cancel = new Button { Text = "Cancel", Left = 312, Top = 250, DialogResult = DialogResult.Cancel };
        AcceptButton = ok;
        CancelButton = cancel;
        Controls.AddRange(new Control[] { Path1, Folders, ok, cancel });
    }
}
