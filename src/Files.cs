using System;
using System.IO;
using System.Windows.Forms;

namespace Screener_Remote
{
    /// <summary>
    /// Reads a storage folder's clips into a clip panel, keeps each clip's .xml, and lists the
    /// drives clips can be copied to.
    /// </summary>
    public class Files
    {
        private string ProgramName = "";
        private ClipDir ClipDirPanel;

        public void Init(string programName, ClipDir clipDir)
        {
            ProgramName = programName;
            ClipDirPanel = clipDir;
        }

        /// <summary>
        /// Hands each clip in the folder that fits the pattern to the clip panel, with the write
        /// time, duration, thumbnail, start timecode and colour that its .xml holds.
        /// </summary>
        public void GetFilesWork(string path, string folder, string pattern)
        {
            bool hidden = pattern.EndsWith(".hidden");
            string[] clips;
            try
            {
                clips = Directory.GetFiles(path, pattern);
            }
            catch
            {
                return;
            }
            foreach (string clip in clips)
            {
                string name = Misc.ClipNameFromFullPathName(clip.Replace('/', '\\'));
                string baseName = path + Misc.ClearExt(name);
                string xml = ReadTextFile(baseName + ".xml" + (hidden ? ".hidden" : ""));
                ClipDirPanel.AddClip(name,
                    File.GetLastWriteTime(clip).ToString("yyyy-MM-dd HH:mm:ss"),
                    Misc.ParseXmlTag("<Duration>", xml),
                    Misc.ClearExt(name) + ".jpg",
                    Misc.ParseXmlTag("<StartTc>", xml),
                    Misc.ValInt(Misc.ParseXmlTag("<Color>", xml)),
                    path,
                    folder,
                    hidden);
            }
        }

        public static string ReadTextFile(string path)
        {
            return Misc.ReadTextFile(path);
        }

        /// <summary>
        /// Writes the given values into the clip's .xml; an empty value leaves its tag as it was.
        /// </summary>
        public static void SaveClipInfo(string clip, string duration, string startTc, string color, int paused, bool hidden)
        {
            string file = Misc.ClearExt(clip) + ".xml" + (hidden ? ".hidden" : "");
            string xml = ReadTextFile(file);
            if (string.IsNullOrEmpty(xml)) xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<VlcPlayerOptions>\r\n</VlcPlayerOptions>";
            xml = SetTag(xml, "Duration", duration);
            xml = SetTag(xml, "StartTc", startTc);
            xml = SetTag(xml, "Color", color);
            if (paused != 0) xml = SetTag(xml, "Paused", paused > 0 ? "true" : "false");
            Misc.WriteTextFile(file, xml);
        }

        private static string SetTag(string xml, string tag, string value)
        {
            if (string.IsNullOrEmpty(value)) return xml;
            string open = "<" + tag + ">", close = "</" + tag + ">";
            int start = xml.IndexOf(open, StringComparison.Ordinal);
            int end = start < 0 ? -1 : xml.IndexOf(close, start, StringComparison.Ordinal);
            if (end < 0)
            {
                int root = xml.LastIndexOf("</", StringComparison.Ordinal);
                return xml.Insert(root, "  " + open + value + close + "\r\n");
            }
            return xml.Substring(0, start + open.Length) + value + xml.Substring(end);
        }

        /// <summary>
        /// Lists the removable and fixed drives, and network drives when Show Network Drives is
        /// set, keeping the chosen one where it is still there.
        /// </summary>
        public static void PopulateDriveList(ComboBox combo)
        {
            string old = combo.Text;
            combo.Items.Clear();
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (!d.IsReady) continue;
                bool ok = d.DriveType == DriveType.Removable || d.DriveType == DriveType.Fixed;
                if (d.DriveType == DriveType.Network) ok = Misc.gShowNetDrives;
                if (ok) combo.Items.Add(d.Name);
            }
            int i = combo.Items.IndexOf(old);
            if (i >= 0) combo.SelectedIndex = i;
            else if (combo.Items.Count > 0) combo.SelectedIndex = 0;
        }
    }
}
