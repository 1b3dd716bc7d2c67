/*
 * A dialog for maintaining clips, with a visible list on the left and a hidden list on the right.
 * Hiding a clip renames its media, .xml and .jpg files by appending ".hidden", and unhiding strips
 * that suffix again. Both lists are filled, scanned and drawn through the ClipDir panel passed in,
 * which also owns the Clips and HiddenClips collections that MovingClips clears and reloads after
 * each move. Deleting a hidden clip either recycles local files through DeleteClipClass on a task
 * the UI thread waits for, or sends a DeleteClip message over a matching channel. The list clicked
 * last is marked by its border panel turning LightBlue, and Ctrl+A reads that colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace Screener_Remote {
  public sealed class ClipMaint : Form {
    /// <summary>
    /// Used only to reach the clip player, so that a clip being hidden can be ejected first.
    /// </summary>
    MainForm parent;
    /// <summary>
    /// DeleteClipTask and dlc are set only for the length of one DeleteWork call and are null
    /// otherwise.
    /// </summary>
    System.Threading.Tasks.Task DeleteClipTask;
    DeleteClipClass dlc;
    ClipDir ClipDirPanel;

    private IContainer components = null;
    private Button DeleteClip;
    private Button Rename;
    private Panel HideListFakePanel;
    private Panel ClipListFakePanel;
    private Button Exit;
    private Button Copy2Clipboard;
    private Button FromHide;
    private Button ToHide;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader1;
    public ListView HideListLv;
    private Label HideListLabel;
    private ColumnHeader Date;
    private ColumnHeader FileSize;
    private ColumnHeader Clipname;
    internal ListView CliplistLv;
    private Label ClipListLvLabel;

    /// <summary>
    /// clpdirpanel supplies the list filling, the hidden-file scan and the item drawing used by
    /// both lists.
    /// </summary>
    public ClipMaint(MainForm prnt, ClipDir clpdirpanel) {
      parent = prnt;
      ClipDirPanel = clpdirpanel;
      InitializeComponent();

      // Both lists are invalidated on every mouse move, so they get double buffering here.
      Misc.SetDoubleBuffered(CliplistLv);
      Misc.SetDoubleBuffered(HideListLv);
    }

    /// <summary>
    /// Tiles take the full list width, so each clip is one row 54 pixels high. The fake panels sit
    /// behind the lists as coloured borders, 2 pixels wide around the clip list and 4 pixels around
    /// the hide list.
    /// </summary>
    void ClipMaintLoad(object sender, EventArgs e) {
      HideListFakePanel.BackColor = Color.FromArgb(48, 48, 48);
      CliplistLv.TileSize = new Size(this.CliplistLv.Width, 54);
      HideListLv.TileSize = new Size(this.HideListLv.Width, 54);
      ClipListFakePanel.Left = CliplistLv.Left - 2;
      ClipListFakePanel.Top = CliplistLv.Top - 2;
      ClipListFakePanel.Width = CliplistLv.Width + 4;
      ClipListFakePanel.Height = CliplistLv.Height + 4;
      HideListFakePanel.Left = HideListLv.Left - 4;
      HideListFakePanel.Top = HideListLv.Top - 4;
      HideListFakePanel.Width = HideListLv.Width + 8;
      HideListFakePanel.Height = HideListLv.Height + 8;
    }

    /// <summary>
    /// Fills the visible list from ClipDir's current data, then scans the hidden files and fills
    /// the hide list. With 3 hidden items the label reads "Hide List (3 Clips)". Finally it
    /// highlights whatever is selected in ClipDir's own list.
    /// </summary>
    void FillClipLvs() {
      Misc.SetSortParams(CliplistLv);
      ClipDirPanel.FillClipLv(CliplistLv, false);

      ClipDirPanel.GetHiddenFiles();
      Misc.SetSortParams(HideListLv);
     ClipDirPanel.FillClipLv(HideListLv, true);
      if (HideListLv.Items.Count == 0) {
        HideListLabel.Text = "Hide List";
      } else {
        HideListLabel.Text = "Hide List (" + HideListLv.Items.Count.ToString() + " Clips)";
      }
      this.Refresh();
      string clipfname = "";
      try {
        // SelectedItems[0] throws when ClipDir has no selection, and the empty catch turns that
        // into a no-op.
        clipfname = ClipDirPanel.CliplistLv.SelectedItems[0].Text;
        if (clipfname.Length > 0) {
          Misc.HighLightFile(clipfname, CliplistLv);
        }
      } catch {
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Fills the lists once the form has been shown, then repeats the highlight of ClipDir's
    /// selected clip.
    /// </summary>
    void ClipMaintShown(object sender, EventArgs e) {
      FillClipLvs();
      try {
        string clipfname = ClipDirPanel.CliplistLv.SelectedItems[0].Text;
        if (clipfname.Length > 0) {
          Misc.HighLightFile(clipfname, CliplistLv);
        }
      } catch {
      }
    }

    /// <summary>
    /// KeyPreview is set, so these keys reach the form even while a list has focus.
    /// </summary>
    void ClipMaintKeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        Close();
      }

      if (e.Control && e.KeyCode == Keys.A) {
        // Load never sets the clip panel to LightBlue, so Ctrl+A picks the hide list until the
        // clip list has been clicked.
        if (ClipListFakePanel.BackColor == Color.LightBlue) {
          Misc.SelectAllLv(CliplistLv);
          Misc.SelectNoneLv(HideListLv);
        } else {
          Misc.SelectAllLv(HideListLv);
          Misc.SelectNoneLv(CliplistLv);
        }
      }
    }

    void ClipMaintPaint(object sender, PaintEventArgs e) {
      Misc.DrawFormBg(e.Graphics, this);
    }

    void ExitClick(object sender, EventArgs e) {
      // Clears the hidden-clip collection that lives on ClipDir before the form closes.
      ClipDirPanel.HiddenClips.Clear();
      Close();
    }

    void Copy2ClipboardClick(object sender, EventArgs e) {
      // Builds one line per selected clip, each name passed through Misc.ClearExt and ended with
      // CRLF.
      string names = "";
      foreach (ListViewItem item in CliplistLv.SelectedItems) {
        names += Misc.ClearExt(item.Text) + "\r\n";
      }
      // Clipboard.SetText throws on an empty string, so nothing is copied when no item is
      // selected.
      if (names.Length > 0) {
        Clipboard.SetText(names);
      }
    }

    void CliplistLvDrawItem(object sender, DrawListViewItemEventArgs e) {
      // Both lists share ClipDir's drawer, which is told which list it is drawing.
      ClipDirPanel.CliplistLvDrawItem(CliplistLv, e);
    }

    void HideListLvDrawItem(object sender, DrawListViewItemEventArgs e) {
      ClipDirPanel.CliplistLvDrawItem(HideListLv, e);
    }

    /// <summary>
    /// Hides each selected clip whose name has at least 4 characters, using the folder from
    /// sub-item 6. If the clip is the one loaded in the player, compared with extensions removed,
    /// the player is ejected first. The .xml and .jpg renames run only when the media rename
    /// succeeds. Lists reload only if at least one clip was renamed.
    /// </summary>
    void ToHideClick(object sender, EventArgs e) {
      string clifstr = "";
      ListView.SelectedListViewItemCollection crs = CliplistLv.SelectedItems;
      if (crs.Count == 0) {
        return;
      }

      this.Cursor = Cursors.WaitCursor;
      bool somedone = false;
      for (int i = 0; i < crs.Count; i++) {
        clifstr = crs[i].Text;
        if (clifstr.Length >= 4) {
          string fullclipfolder = CliplistLv.Items[crs[i].Index].SubItems[6].Text;
          if (!string.IsNullOrEmpty(fullclipfolder)) {
            clifstr = fullclipfolder + clifstr;
            if (File.Exists(clifstr)) {
              string playfile = parent.ClipPlayer.PlayerPanel.Text;
              string deletefile = clifstr;
              playfile = Misc.ClearExt(playfile);
              deletefile = Misc.ClearExt(deletefile);
              if (playfile == deletefile) {
                parent.ClipPlayer.EjectPlayer(true);
               }
              string pifn = Misc.ClearExt(clifstr);
              // Example: base "C:\Clips\Intro" renames "C:\Clips\Intro" + ClipExt to the same name
              // with ".hidden" appended.
              if (Misc.RenameFile(pifn + Misc.ClipExt, pifn + Misc.ClipExt + ".hidden")) {
                Misc.RenameFile(pifn + ".xml", pifn + ".xml.hidden");
                Misc.RenameFile(pifn + ".jpg", pifn + ".jpg.hidden");
                somedone = true;
              }
            }
          }
        }
      }
      // The selection is in the clip list now, so the delete button, which acts on the hide list,
      // is hidden.
      DeleteClip.Visible = false;
      if (somedone == false) {
        this.Cursor = Cursors.Default;
        return;
      }
      MovingClips();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Unhides the selected hidden clips, skipping any for which Misc.IsFileNameInRecord is true.
    /// Rename results are ignored, and the lists reload in every case.
    /// </summary>
    void FromHideClick(object sender, EventArgs e) {
      ListView.SelectedListViewItemCollection crs = HideListLv.SelectedItems;
      if (crs.Count == 0) {
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      string clifstr = "";
      for (int i = crs.Count - 1; i >= 0; i--) {//we MUST count backwords
        clifstr = crs[i].Text;
        if (clifstr.Length >= 4) {
          string fullclipfolder = HideListLv.Items[crs[i].Index].SubItems[6].Text;
          if ((fullclipfolder != null) && (Misc.IsFileNameInRecord(clifstr) == false)) {
            // Adds a missing trailing backslash, so "D:\Clips" and "D:\Clips\" both give
            // "D:\Clips\" + name.
            if (fullclipfolder.Substring(fullclipfolder.Length - 1) != @"\") {
              fullclipfolder += @"\";
            }
            clifstr = fullclipfolder + clifstr;
            // Every ".hidden" is removed before the extension is cleared, so the three renames are
            // built from the bare base name.
            string newname = clifstr.Replace(".hidden", "");
            newname = Misc.ClearExt(newname);
            Misc.RenameFile(newname + Misc.ClipExt + ".hidden", newname + Misc.ClipExt);
            Misc.RenameFile(newname + ".xml.hidden", newname + ".xml");
            Misc.RenameFile(newname + ".jpg.hidden", newname + ".jpg");
          }
        }
      }
      MovingClips();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Clears both ClipDir collections, rescans visible and then hidden files, and refills each
    /// list. DoEvents lets each list repaint in between. The labels go back to plain titles without
    /// a count.
    /// </summary>
    void MovingClips() {
      ClipDirPanel.Clips.Clear();
      ClipDirPanel.HiddenClips.Clear();

      ClipDirPanel.GetFiles();
      ClipDirPanel.FillClipLv(CliplistLv, false);
      Application.DoEvents();
      ClipDirPanel.GetHiddenFiles();
      ClipDirPanel.FillClipLv(HideListLv, true);
      Application.DoEvents();
      Misc.SetText(ClipListLvLabel, "Clip List");
      Misc.SetText(HideListLabel, "Hide List");
      CliplistLv.Refresh();
      Misc.ForceScreenerGetFiles();
     }

    /// <summary>
    /// Runs on a thread-pool task and reads dlc, which DeleteWork sets before starting the task.
    /// </summary>
    void DeleteClipWork() {
      dlc.DeleteDaClip();
    }

    /// <summary>
    /// Task.Wait blocks the UI thread until recycling ends, and an exception from DeleteDaClip
    /// comes back from Wait as an AggregateException. After a three-frame pause, row j is removed,
    /// and the catch ignores an index that is no longer valid.
    /// </summary>
    void DeleteWork(string filename, int j) {
      this.Cursor = Cursors.WaitCursor;
      Application.DoEvents();
      dlc = new DeleteClipClass();
      dlc.filename = filename;
      DeleteClipTask = new System.Threading.Tasks.Task(DeleteClipWork);
      this.Cursor = Cursors.WaitCursor;
      DeleteClipTask.Start();
      DeleteClipTask.Wait();
      dlc = null;
      DeleteClipTask = null;
      Misc.SleepXFrames(3);
      try {
        HideListLv.Items.RemoveAt(j);
      } catch {
      }
      Application.DoEvents();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Only Yes proceeds; No and Cancel both return. Removing a row also shrinks the live
    /// SelectedItems collection, so walking from the end leaves the earlier positions unchanged.
    /// </summary>
    void DeleteClipClick(object sender, EventArgs e) {
      ListView.SelectedListViewItemCollection crs = HideListLv.SelectedItems;
      if (crs.Count == 0) {
        return;
      }
      DialogResult dr = MessageBox.Show("Delete Selected Clip(s)?"
                                          , Misc.gProgramName
                                          , MessageBoxButtons.YesNoCancel
                                          , MessageBoxIcon.Question);
      Application.DoEvents();
      if (dr != DialogResult.Yes) {
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      bool somedone = false;
      string clifstr = "";
      string command = "";
      for (int j = crs.Count - 1; j >= 0; j--) {//we MUST count back wards
      try {//There is a jack up someplace and index can be out of range
          clifstr = crs[j].Text;
        } catch {
          continue;
        }


        if (clifstr.Length >= 4) {
          int itemindex = crs[j].Index;
          string fullclipfolder = HideListLv.Items[itemindex].SubItems[6].Text;
          if ((fullclipfolder != null) && (Misc.IsFileNameInRecord(clifstr) == false)) {
            if (fullclipfolder.Substring(fullclipfolder.Length - 1) != @"\") {
              fullclipfolder += @"\";
            }
            clifstr = fullclipfolder + clifstr;
            // Collapsing doubled backslashes also turns "\\host\share\x" into "\host\share\x". Mid
            // is 1-based, so for "C:\..." characters 2 and 3 are ":\". Any other path gets a
            // leading backslash back, giving "\\host\share\x" again.
            clifstr = clifstr.Replace(@"\\", @"\");
            if (Strings.Mid(clifstr, 2, 2) != @":\") {
              clifstr = @"\" + clifstr;
            }
            // Only active channels with a visible preview are considered, and each clip is handled
            // by the first one that matches. With no such channel, the clip is left alone. A local
            // path is recycled; a remote path is matched by case-sensitive search for the
            // channel's computer name.
            for (int i = 0; i < Misc.gMain.ChanUIs.Length; i++) {
              if ((Misc.gMain.ChanUIs[i] != null) && Misc.gMain.ChanUIs[i].Active && Misc.gMain.ChanUIs[i].Preview.Visible) {
                if (Strings.Mid(clifstr, 2, 2) == @":\") {
                  DeleteWork(clifstr, itemindex);
                  somedone = true;
                  break;
                } else {
                  string compname = Misc.ComputerNameFromNdiName(Misc.gMain.ChanUIs[i].NdiChannelName);
                  if (Strings.InStr(clifstr, compname, CompareMethod.Binary) != 0) {
                    clifstr = Misc.ClipNameFromFullPathName(clifstr);
                    // Only the clip name goes in the message, and its row is removed without
                    // waiting for a reply.
                    command = "<DeleteClip>" + clifstr + "</DeleteClip>";
                    Misc.UpdateDebugActivity(command);
                    Misc.gMain.ChanUIs[i].ndiChannel.SendPrivateMsg(command);
                    try {
                      HideListLv.Items.RemoveAt(itemindex);
                    } catch {
                    }
                    somedone = true;
                    break;
                  }
                }
              }
            }
          }
        }
      }
      // The hide list is not refilled here, because deleted rows were removed directly.
      if (somedone) {
        Misc.ForceScreenerGetFiles();
      }
      this.Cursor = Cursors.Default;
    }

    void RenameClick(object sender, System.EventArgs e) {
      Misc.RenameClip(CliplistLv, this);
    }

    void HideListLvSelectedIndexChanged(object sender, EventArgs e) {
      // The delete button stays visible only while the hide list has a selection.
      DeleteClip.Visible = true;
      ListView.SelectedListViewItemCollection crs = HideListLv.SelectedItems;
      if (crs.Count == 0) {
        DeleteClip.Visible = false;
      }
    }

    void CliplistLvSelectedIndexChanged(object sender, EventArgs e) {
      DeleteClip.Visible = false;
    }

    /// <summary>
    /// Marks the hide list as active and clears the other list's selection, so only one list holds
    /// a selection at a time.
    /// </summary>
    void HideListLvMouseDown(object sender, MouseEventArgs e) {
      DeleteClip.Visible = true;
      ClipListFakePanel.BackColor = Color.FromArgb(48, 48, 48);
      HideListFakePanel.BackColor = Color.LightBlue;
      Misc.SelectNoneLv(CliplistLv);
    }

    void CliplistLvMouseDown(object sender, MouseEventArgs e) {
      DeleteClip.Visible = false;
      ClipListFakePanel.BackColor = Color.LightBlue;
      HideListFakePanel.BackColor = Color.FromArgb(48, 48, 48);
      Misc.SelectNoneLv(HideListLv);
    }
//***************************************************Buttons******************
    void ButtonPaint(object sender, PaintEventArgs e) {
      // Tag holds the drawing state: 1 for hover, 2 for pressed, 0 after leaving, and a null Tag
      // converts to 0.
      Button btn = (Button)sender;
      Misc.DrawDefaultButton(btn, e.Graphics, btn.Text, Convert.ToInt32(btn.Tag), btn.Font);
    }

    void ButtonMouseEnter(object sender, EventArgs e) {
      Button btn = (Button)sender;
      btn.Tag = 1;
      btn.Invalidate();
    }

    void ButtonMouseLeave(object sender, EventArgs e) {
      Button btn = (Button)sender;
      btn.Tag = 0;
      btn.Invalidate();
    }

    void ButtonMouseDown(object sender, MouseEventArgs e) {
      Button btn = (Button)sender;
      btn.Tag = 2;
      btn.Invalidate();
    }

    void ButtonMouseUp(object sender, MouseEventArgs e) {
      Button btn = (Button)sender;
      btn.Tag = 1;
      btn.Invalidate();
    }

    void CliplistLvMouseMove(object sender, MouseEventArgs e) {
      // Each mouse move forces a full owner-draw pass of the list.
      CliplistLv.Invalidate();
    }

    void CliplistLvMouseLeave(object sender, EventArgs e) {
      CliplistLv.Invalidate();
    }

    void HideListLvMouseMove(object sender, MouseEventArgs e) {
      HideListLv.Invalidate();
    }

    void HideListLvMouseLeave(object sender, EventArgs e) {
      HideListLv.Invalidate();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each fake panel is added after its list, which places it behind that list in z-order.
    /// Design-time panel bounds are replaced in ClipMaintLoad. Only the first column of each list
    /// has real width, at 1000 pixels.
    /// </summary>
    void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ClipMaint));
      this.ClipListLvLabel = new Label();
      this.CliplistLv = new ListView();
      this.Clipname = new ColumnHeader();
      this.FileSize = new ColumnHeader();
      this.Date = new ColumnHeader();
      this.HideListLabel = new Label();
      this.HideListLv = new ListView();
      this.columnHeader1 = new ColumnHeader();
      this.columnHeader2 = new ColumnHeader();
      this.columnHeader3 = new ColumnHeader();
      this.ToHide = new Button();
      this.FromHide = new Button();
      this.Copy2Clipboard = new Button();
      this.Exit = new Button();
      this.ClipListFakePanel = new Panel();
      this.HideListFakePanel = new Panel();
      this.Rename = new Button();
      this.DeleteClip = new Button();
      this.SuspendLayout();
      //
      // ClipListLvLabel
      //
      this.ClipListLvLabel.BackColor = Color.Transparent;
      this.ClipListLvLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.ClipListLvLabel.ForeColor = Color.White;
      this.ClipListLvLabel.Location = new Point(12, 8);
      this.ClipListLvLabel.Name = "ClipListLvLabel";
      this.ClipListLvLabel.Size = new Size(468, 20);
      this.ClipListLvLabel.TabIndex = 83;
      this.ClipListLvLabel.Text = "Clip List";
      this.ClipListLvLabel.TextAlign = ContentAlignment.MiddleCenter;
      //
      // CliplistLv
      //
      this.CliplistLv.AllowColumnReorder = true;
      this.CliplistLv.BackColor = Color.FromArgb(48, 48, 48);
      this.CliplistLv.Columns.AddRange(new ColumnHeader[] {
        this.Clipname,
        this.FileSize,
        this.Date});
      this.CliplistLv.Font = new Font("Segoe UI", 33.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.CliplistLv.ForeColor = Color.White;
      this.CliplistLv.FullRowSelect = true;
      this.CliplistLv.GridLines = true;
      this.CliplistLv.HideSelection = false;
      this.CliplistLv.Location = new Point(8, 32);
      this.CliplistLv.Name = "CliplistLv";
      this.CliplistLv.OwnerDraw = true;
      this.CliplistLv.Size = new Size(472, 291);
      this.CliplistLv.Sorting = SortOrder.Ascending;
      this.CliplistLv.TabIndex = 82;
      this.CliplistLv.UseCompatibleStateImageBehavior = false;
      this.CliplistLv.View = View.Tile;
      this.CliplistLv.DrawItem += new DrawListViewItemEventHandler(this.CliplistLvDrawItem);
      this.CliplistLv.SelectedIndexChanged += new EventHandler(this.CliplistLvSelectedIndexChanged);
      this.CliplistLv.MouseDown += new MouseEventHandler(this.CliplistLvMouseDown);
      this.CliplistLv.MouseLeave += new EventHandler(this.CliplistLvMouseLeave);
      this.CliplistLv.MouseMove += new MouseEventHandler(this.CliplistLvMouseMove);
      //
      // Clipname
      //
      this.Clipname.Text = "Clip Name";
      this.Clipname.Width = 1000;
      //
      // FileSize
      //
      this.FileSize.Text = "Size";
      this.FileSize.Width = 1;
      //
      // Date
      //
      this.Date.Text = "Date";
      this.Date.Width = 1;
      //
      // HideListLabel
      //
      this.HideListLabel.BackColor = Color.Transparent;
      this.HideListLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.HideListLabel.ForeColor = Color.White;
      this.HideListLabel.Location = new Point(552, 6);
      this.HideListLabel.Name = "HideListLabel";
      this.HideListLabel.Size = new Size(464, 20);
      this.HideListLabel.TabIndex = 85;
      this.HideListLabel.Text = "Hide List";
      this.HideListLabel.TextAlign = ContentAlignment.MiddleCenter;
      //
      // HideListLv
      //
      this.HideListLv.AllowColumnReorder = true;
      this.HideListLv.AllowDrop = true;
      this.HideListLv.BackColor = Color.FromArgb(48, 48, 48);
      this.HideListLv.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2,
        this.columnHeader3});
      this.HideListLv.Font = new Font("Segoe UI", 33.75F);
      this.HideListLv.ForeColor = Color.White;
      this.HideListLv.FullRowSelect = true;
      this.HideListLv.GridLines = true;
      this.HideListLv.HideSelection = false;
      this.HideListLv.Location = new Point(552, 32);
      this.HideListLv.Name = "HideListLv";
      this.HideListLv.OwnerDraw = true;
      this.HideListLv.Size = new Size(466, 291);
      this.HideListLv.Sorting = SortOrder.Ascending;
      this.HideListLv.TabIndex = 84;
      this.HideListLv.UseCompatibleStateImageBehavior = false;
      this.HideListLv.View = View.Tile;
      this.HideListLv.DrawItem += new DrawListViewItemEventHandler(this.HideListLvDrawItem);
      this.HideListLv.SelectedIndexChanged += new EventHandler(this.HideListLvSelectedIndexChanged);
      this.HideListLv.MouseDown += new MouseEventHandler(this.HideListLvMouseDown);
      this.HideListLv.MouseLeave += new EventHandler(this.HideListLvMouseLeave);
      this.HideListLv.MouseMove += new MouseEventHandler(this.HideListLvMouseMove);
      //
      // columnHeader1
      //
      this.columnHeader1.Text = "Clip Name";
      this.columnHeader1.Width = 1000;
      //
      // columnHeader2
      //
      this.columnHeader2.Text = "Size";
      this.columnHeader2.Width = 1;
      //
      // columnHeader3
      //
      this.columnHeader3.Text = "Date";
      this.columnHeader3.Width = 1;
      //
      // ToHide
      //
      this.ToHide.Font = new Font("Webdings", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
      this.ToHide.ForeColor = Color.Black;
      this.ToHide.Location = new Point(490, 60);
      this.ToHide.Name = "ToHide";
      this.ToHide.Size = new Size(50, 34);
      this.ToHide.TabIndex = 86;
      this.ToHide.Text = "4";
      this.ToHide.UseVisualStyleBackColor = true;
      this.ToHide.Click += new EventHandler(this.ToHideClick);
      this.ToHide.Paint += new PaintEventHandler(this.ButtonPaint);
      this.ToHide.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.ToHide.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.ToHide.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.ToHide.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // FromHide
      //
      this.FromHide.Font = new Font("Webdings", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
      this.FromHide.ForeColor = Color.Black;
      this.FromHide.Location = new Point(490, 146);
      this.FromHide.Name = "FromHide";
      this.FromHide.Size = new Size(50, 34);
      this.FromHide.TabIndex = 87;
      this.FromHide.Text = "3";
      this.FromHide.UseVisualStyleBackColor = true;
      this.FromHide.Click += new EventHandler(this.FromHideClick);
      this.FromHide.Paint += new PaintEventHandler(this.ButtonPaint);
      this.FromHide.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.FromHide.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.FromHide.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.FromHide.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // Copy2Clipboard
      //
      this.Copy2Clipboard.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.Copy2Clipboard.ForeColor = Color.Black;
      this.Copy2Clipboard.Location = new Point(400, 336);
      this.Copy2Clipboard.Name = "Copy2Clipboard";
      this.Copy2Clipboard.Size = new Size(78, 45);
      this.Copy2Clipboard.TabIndex = 89;
      this.Copy2Clipboard.Text = "Copy to Clipboard";
      this.Copy2Clipboard.UseVisualStyleBackColor = true;
      this.Copy2Clipboard.Click += new EventHandler(this.Copy2ClipboardClick);
      this.Copy2Clipboard.Paint += new PaintEventHandler(this.ButtonPaint);
      this.Copy2Clipboard.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.Copy2Clipboard.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.Copy2Clipboard.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.Copy2Clipboard.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // Exit
      //
      this.Exit.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.Exit.ForeColor = Color.Black;
      this.Exit.Location = new Point(936, 336);
      this.Exit.Name = "Exit";
      this.Exit.Size = new Size(78, 45);
      this.Exit.TabIndex = 90;
      this.Exit.Text = "Exit";
      this.Exit.UseVisualStyleBackColor = true;
      this.Exit.Click += new EventHandler(this.ExitClick);
      this.Exit.Paint += new PaintEventHandler(this.ButtonPaint);
      this.Exit.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.Exit.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.Exit.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.Exit.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // ClipListFakePanel
      //
      this.ClipListFakePanel.BorderStyle = BorderStyle.Fixed3D;
      this.ClipListFakePanel.Location = new Point(184, 168);
      this.ClipListFakePanel.Name = "ClipListFakePanel";
      this.ClipListFakePanel.Size = new Size(192, 120);
      this.ClipListFakePanel.TabIndex = 106;
      //
      // HideListFakePanel
      //
      this.HideListFakePanel.BorderStyle = BorderStyle.Fixed3D;
      this.HideListFakePanel.Location = new Point(418, 285);
      this.HideListFakePanel.Name = "HideListFakePanel";
      this.HideListFakePanel.Size = new Size(20, 16);
      this.HideListFakePanel.TabIndex = 106;
      //
      // Rename
      //
      this.Rename.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.Rename.ForeColor = Color.Black;
      this.Rename.Location = new Point(8, 336);
      this.Rename.Name = "Rename";
      this.Rename.Size = new Size(78, 45);
      this.Rename.TabIndex = 107;
      this.Rename.Text = "Rename";
      this.Rename.UseVisualStyleBackColor = true;
      this.Rename.Click += new EventHandler(this.RenameClick);
      this.Rename.Paint += new PaintEventHandler(this.ButtonPaint);
      this.Rename.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.Rename.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.Rename.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.Rename.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // DeleteClip
      //
      this.DeleteClip.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.DeleteClip.ForeColor = Color.Black;
      this.DeleteClip.Location = new Point(552, 336);
      this.DeleteClip.Name = "DeleteClip";
      this.DeleteClip.Size = new Size(78, 45);
      this.DeleteClip.TabIndex = 108;
      this.DeleteClip.Text = "Delete Clip";
      this.DeleteClip.UseVisualStyleBackColor = true;
      this.DeleteClip.Visible = false;
      this.DeleteClip.Click += new EventHandler(this.DeleteClipClick);
      this.DeleteClip.Paint += new PaintEventHandler(this.ButtonPaint);
      this.DeleteClip.MouseDown += new MouseEventHandler(this.ButtonMouseDown);
      this.DeleteClip.MouseEnter += new EventHandler(this.ButtonMouseEnter);
      this.DeleteClip.MouseLeave += new EventHandler(this.ButtonMouseLeave);
      this.DeleteClip.MouseUp += new MouseEventHandler(this.ButtonMouseUp);
      //
      // ClipMaint
      //
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.FromArgb(48, 48, 48);
      this.ClientSize = new Size(1030, 402);
      this.Controls.Add(this.DeleteClip);
      this.Controls.Add(this.Rename);
      this.Controls.Add(this.Exit);
      this.Controls.Add(this.Copy2Clipboard);
      this.Controls.Add(this.FromHide);
      this.Controls.Add(this.ToHide);
      this.Controls.Add(this.HideListLv);
      this.Controls.Add(this.HideListFakePanel);
      this.Controls.Add(this.ClipListLvLabel);
      this.Controls.Add(this.HideListLabel);
      this.Controls.Add(this.CliplistLv);
      this.Controls.Add(this.ClipListFakePanel);
      this.DoubleBuffered = true;
      this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = Color.White;
      this.FormBorderStyle = FormBorderStyle.Fixed3D;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Margin = new Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ClipMaint";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Clip Maintenance";
      this.Load += new EventHandler(this.ClipMaintLoad);
      this.Shown += new EventHandler(this.ClipMaintShown);
      this.Paint += new PaintEventHandler(this.ClipMaintPaint);
      this.KeyDown += new KeyEventHandler(this.ClipMaintKeyDown);
      this.ResumeLayout(false);
    }
  }

  public class DeleteClipClass {
    /// <summary>
    /// A full path, which may still end in ".hidden"; DeleteWork sets it before the task starts.
    /// </summary>
    public string filename = "";

    public DeleteClipClass() {
    }

    /// <summary>
    /// ".hidden" and then the extension are stripped, and the hidden media, xml and jpg files are
    /// sent to the recycle bin.
    /// </summary>
    public void DeleteDaClip() {
      // Example: "C:\Clips\Intro" + ClipExt + ".hidden" becomes "C:\Clips\Intro", and the three
      // ".hidden" files are recycled. Results of the recycle calls are ignored.
      string spath = filename.Replace(".hidden", "");
      spath = Misc.ClearExt(spath);
      Misc.DeleteFileRecycle(spath + Misc.ClipExt + ".hidden");
      Misc.DeleteFileRecycle(spath + ".xml.hidden");
      Misc.DeleteFileRecycle(spath + ".jpg.hidden");
    }
  }
}
