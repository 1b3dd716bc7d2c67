namespace Screener_Remote
{
    /// <summary>
    /// One clip of a storage folder, as the clip panel lists it.
    /// </summary>
    public class ClipType
    {
        public string ClipName = "";
        public string FileCreationTime = "";
        public string Duration = "";
        public string PiconFileName = "";
        public string StartTc = "";
        public int Clr;
        public string ClipPath = "";
        public string StorageFolder = "";
    }

    /// <summary>
    /// The element type of ClipDir.ClipUcs.
    /// </summary>
    public class ClipUC : System.Windows.Forms.UserControl
    {
    }
}
