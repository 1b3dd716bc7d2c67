// Stand-in for BrowseForFolder, the helper that Settings' Set Clip Storage Path starts: it reads
// the current folder from filepath.tmp, lets a person choose a folder and writes it to
// filepath1.tmp (nothing when cancelled). Paths are \\HOST\SHARE\... to the program and
// /HOST/SHARE/... on this machine.
using System;
using System.IO;
using System.Windows.Forms;

class BrowseForFolder
{
    [STAThread]
    static void Main()
    {
        string current = File.Exists("filepath.tmp") ? File.ReadAllText("filepath.tmp").Trim() : "";
        FolderBrowserDialog d = new FolderBrowserDialog();
        d.SelectedPath = current.StartsWith(@"\\") ? current.Substring(1).Replace('\\', '/') : current;
        string chosen = "";
        if (d.ShowDialog() == DialogResult.OK)
            chosen = "\\" + d.SelectedPath.TrimEnd('/').Replace('/', '\\');
        File.WriteAllText("filepath1.tmp", chosen);
    }
}
