/*
 * Lists clip files from watched storage folders in a list view that it draws itself, with colour
 * tags, thumbnails and recording state, and lets the user drag, load, rename, recolour and refresh
 * clips. Folders and FWatchers are parallel lists: index i of one describes index i of the other.
 * GetFiles hands each watched path that an active, previewed channel uses to a Files scanner, and
 * FillClipLv then turns Clips into list rows. The watcher events only request a refresh by
 * enabling a control on the main form, at most once every 2000 ms. Every row carries eight
 * subitems in a fixed order (name, creation time, duration, picon, start timecode, colour code,
 * path, storage folder), and the drawing, drag and colour code read them by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Microsoft.VisualBasic;

namespace Screener_Remote
{
	public sealed class ClipDir : UserControl
	{
		/// <summary>
		/// InitializeComponent must run first, because it creates CliplistLv, which the tooltip is
		/// attached to.
		/// </summary>
		public ClipDir()
		{
			InitializeComponent();
			ToolTip1 = new ToolTip();
			ToolTip1.IsBalloon=true;
			ToolTip1.SetToolTip(CliplistLv, "Double click Clip \r\n to Load in Player");
		}
		/// <summary>
		/// Runs on the finalizer thread when the control is collected and turns off any watchers
		/// still listed.
		/// </summary>
		~ClipDir()
		{
			StopFileWatchers();
		}
#region Clip Lv  
		/// <summary>
		/// The entries stay null until ClipDirLoad fills them, and Ok2EjectUsb reads every entry.
		/// </summary>
		public UsbControl[] UsbControls = new UsbControl[4];
		public Font ClipListFont = new Font("Segoe UI", 11,FontStyle.Bold);
		public Font ClipListFontSmall = new Font("Segoe UI", 10,FontStyle.Regular);
		public Font ClipListFontSmallBold = new Font("Segoe UI", 10,FontStyle.Bold);

		/// <summary>
		/// This lock is static, so one list fill at a time runs across all ClipDir instances.
		/// </summary>
		private static object lockfilllv = new object();
		
		public List<ClipType> Clips = new List<ClipType>(); //Clips Located in live screener set Folders
		public List<ClipType> HiddenClips = new List<ClipType>();//Hidden Clips Located in live screener set Folders
		/// <summary>
		/// Index i here is the storage folder of FWatchers[i]. AddAFolder, DeleteFolder and
		/// GetFiles keep that pairing.
		/// </summary>
		public List<string> Folders = new List<string>();  //Corresponds to each filewatcher
		public List<FileSystemWatcher> FWatchers = new List<FileSystemWatcher>();
		public List<ClipUC> ClipUcs = new List<ClipUC>();
		
		private object LockGetAllClips = new object();
		/// <summary>
		/// Environment.TickCount of the last watcher event that was allowed to request a refresh.
		/// </summary>
		private int lastRefreshTick;
		private object LockDelFolder = new object();
		/// <summary>
		/// Row index of the item that was last right-clicked. It is -1 after a colour has been
		/// applied.
		/// </summary>
		private int Item2Clr = 0;
		private ToolTip ToolTip1;
		private bool CheckingDir=false;

		internal Label ClipListLvLabel;
		internal ListView CliplistLv;
		private ColumnHeader Clipname;
		private ColumnHeader FileSize;
		private ColumnHeader Date;
		private ColumnHeader clipduration;
		private ColumnHeader Picon;
		private Button ClipMaint;
		internal ComboBox ClipListSort;
		private TextBox FindText;
		private Label FindClipLabel;
		private Label SortLabel;
		private Button Rename;
		private Label CopyInstructions;
		internal Button RefreshClipList;
		private ContextMenuStrip contextMenuStrip1;
		
		/// <summary>
		/// Stacks the four USB panels below CopyInstructions with a 12 px gap. The step always uses
		/// panel 0's height, so if CopyInstructions ends at 62 and a panel is 50 high, the tops are
		/// 62, 124, 186 and 248.
		/// </summary>
		private void ClipDirLoad(object sender, EventArgs e)
		{
			Misc.SetDoubleBuffered(CliplistLv);
			CliplistLv.TileSize = new Size(CliplistLv.Width,54);
			int ypos = CopyInstructions.Bottom;
			
			for(int j=0;j<4 ;j++)
			{
				UsbControls[j] = new UsbControl(this);
				UsbControls[j].Parent = this;
				UsbControls[j].Left = CopyInstructions.Left;
				UsbControls[j].Top = ypos;
				UsbControls[j].Width = CopyInstructions.Width;
				ypos += UsbControls[0].Height;
				ypos += 12;
				Controls.Add(UsbControls[j]);
				UsbControls[j].ResizeUsb();
			}			
		}
		/// <summary>
		/// Only the first character of each panel's dfilename is compared, so DriveLetter must be a
		/// bare letter. "E" matches "e:\..." and blocks the eject, but "E:" never matches.
		/// </summary>
		public bool Ok2EjectUsb(string DriveLetter)
		{
			// Do not permit deleteing a flash drive currently copying

			DriveLetter = DriveLetter.ToLower();
			for(int j=0; j<UsbControls.Length; j++)
			{
				string filename = UsbControls[j].dfilename;
				if(!string.IsNullOrEmpty(filename))
				{
					filename = filename.Substring(0,1);
					filename = filename.ToLower();
					if(DriveLetter == filename)
						return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Tag holds the button state that the mouse handlers below set: 0 normal, 1 hover, 2
		/// pressed. A null Tag converts to 0 before any mouse event.
		/// </summary>
		private void ButtonPaint(object sender, PaintEventArgs e)
		{
			
			Button btn = (Button)sender;
			Misc.DrawDefaultButton(btn,e.Graphics,btn.Text,Convert.ToInt32(btn.Tag),btn.Font);
		}
		private void ButtonMouseEnter(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			btn.Tag=1;
			btn.Invalidate();
		}
		private void ButtonMouseLeave(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			btn.Tag=0;
			btn.Invalidate();
		}
		private void ButtonMouseDown(object sender, MouseEventArgs e)
		{
			Button btn = (Button)sender;
			btn.Tag=2;
			btn.Invalidate();
		}
		private void ButtonMouseUp(object sender, MouseEventArgs e)
		{
			Button btn = (Button)sender;
			btn.Tag=1;
			btn.Invalidate();
		}

		/// <summary>
		/// Paints a whole tile. The background is the tag colour, a blue gradient is laid over it
		/// when selected, then come the thumbnail, a fitted name line, and a second line with the
		/// date and either start/duration or the recording state.
		/// </summary>
		public void CliplistLvDrawItem(object sender, DrawListViewItemEventArgs e)
		{
			// GetFiles sets this text, so rows are not painted while the list is being rebuilt.
			if(ClipListLvLabel.Text=="Updating Clip List")
				return;
			
			ListView lv = (ListView)sender;
			bool Sel=false;
			string label = e.Item.Text;
			string cstr = e.Item.SubItems[5].Text;
			string cpath = e.Item.SubItems[6].Text;
			string folder = e.Item.SubItems[7].Text + "\\";
			
			// Codes 1 to 6 select a tag colour. 0, an empty string or any other number keeps the
			// dark grey default.
			int clr =0;
			if(!string.IsNullOrEmpty(cstr))
				clr = Convert.ToInt32(cstr);
			
			int selectedindex = -1;
			int iindex = -1;
			
			Point pnt1 = new Point(e.Bounds.Left,e.Bounds.Top);
			Point pnt2 = new Point(e.Bounds.Left,e.Bounds.Bottom);

			Brush clrbrush = new SolidBrush(Color.FromArgb(48, 48, 48)) ;
			
			switch(clr)
			{
				case 1:// Red
					clrbrush = new SolidBrush(Color.FromArgb(148, 48, 48)) ;
					break;
				case 2: //Green
					clrbrush = new SolidBrush(Color.FromArgb(48, 148, 48)) ;
					break;
				case 3: //Blue
					clrbrush = new SolidBrush(Color.FromArgb(  0,  0,148)) ;
					break;
				case 4: //Cyan
					clrbrush = new SolidBrush(Color.FromArgb(48, 148, 148)) ;
					break;
				case 5: //Magenta
					clrbrush = new SolidBrush(Color.FromArgb(148, 48, 148));
					break;
				case 6: //Yellow
					clrbrush = new SolidBrush(Color.FromArgb(248, 248,  48));
					break;				
					
			}
			e.Graphics.FillRectangle(clrbrush, e.Bounds);  // This will be overidden if selected
			ListView.SelectedListViewItemCollection selected = lv.SelectedItems;
			selectedindex = e.ItemIndex;
			
			for(int i=0; i<selected.Count ; i++)
			{
				iindex = selected[i].Index;
				if(selectedindex == iindex)
				{
					Sel = true;
					pnt1 = new Point(e.Bounds.Left,e.Bounds.Top);
					pnt2 = new Point(e.Bounds.Left,e.Bounds.Top + e.Bounds.Height/2);
					Brush Brush1 = new System.Drawing.Drawing2D.LinearGradientBrush(pnt1,pnt2,Color.FromArgb(48,155,253), Color.FromArgb(55,138,210));
					Rectangle rect = new Rectangle(0,e.Bounds.Y,e.Bounds.Width,e.Bounds.Height/2);
					e.Graphics.FillRectangle(Brush1, rect);
					
					pnt1 = new Point(e.Bounds.Left,e.Bounds.Top  + e.Bounds.Height/2);
					pnt2 = new Point(e.Bounds.Left,e.Bounds.Bottom);			
					Brush1 = new System.Drawing.Drawing2D.LinearGradientBrush(pnt1,pnt2,Color.FromArgb(18,117,202), Color.FromArgb(48,155,253));

					int n = e.Bounds.Height/2;
					rect = new Rectangle(0, e.Bounds.Y+n, e.Bounds.Width,n);
					e.Graphics.FillRectangle(Brush1, rect);
					
					// Repaints the left 84 px in the tag colour so the thumbnail strip keeps it
					// when the row is selected.
					rect = new Rectangle(e.Bounds.X, e.Bounds.Y, 84, e.Bounds.Height);
					e.Graphics.FillRectangle(clrbrush,rect);
					Brush1.Dispose();
				}
			}			
			
			// The thumbnail is the clip's name with Misc.ClipExt swapped for .jpg in the clip's
			// folder. Reading the bytes first means the jpg is closed again before drawing, and a
			// missing or unreadable image is skipped by the empty catch.
			label = label.Replace(Misc.ClipExt,".jpg");
			label = cpath + label;
			try
			{
				Image image1 = Image.FromStream(new MemoryStream(File.ReadAllBytes(label)));

				// With three points DrawImage maps the image onto an 80 x 45 box at x=2, 3 px
				// below the row top.
				Point[] destinationPoints = {
                        new Point(2, e.Bounds.Y+3),           // destination for upper-left point of original
                        new Point(82, e.Bounds.Y+3),           // destination for upper-right point of original
                        new Point(2, 45+e.Bounds.Y+3)
                 };             // destination for lower-left point of original

				e.Graphics.DrawImage(image1, destinationPoints);
				image1.Dispose();
				Rectangle cRect = new Rectangle(e.Bounds.X+2, e.Bounds.Y+3,79,44);
				e.Graphics.DrawRectangle(Pens.AliceBlue, cRect);
			}
			catch{}

			// Builds the display name. For example, with the path shown, cpath \\PC1\Clips\ and
			// folder Clips, the text \\PC1\Clips\Name becomes \\PC1\Name, then PC1\Name after the
			// leading double backslash is cut.
			label = e.Item.Text;			
			label = Misc.ClearExt(label);

			label = label.Replace(".hidden", "");
			if(Misc.ShowPathInClipList)
				label = cpath + label;
			label = label.Replace(folder, "");	
			
			if(Strings.Left(label,2)=="\\\\")
					label = Strings.Mid(label,3);
			label = label.Replace(@"\\", @"\");
			
			Point pnt = new Point(e.Bounds.X + 84, e.Bounds.Y);
			pnt.Y += 2;
			
			// A selected row falls back to code 0, so its text is white on blue. Yellow (6) is the
			// only tag drawn with black text.
			if(Sel)
				clr=0;  // Make text white if Selected;
			
			clrbrush = new SolidBrush(Color.White);
			if(clr == 6)
				clrbrush = new SolidBrush(Color.Black);
			float SmallestFont = Misc.AppropriateFont(e.Graphics, 
					e.Bounds.Width-90, 
					e.Bounds.Height/2,
					6, 
					40,
					label, 
					ClipListFontSmallBold);  // Largest size font, where whole string will still fit
			
			Font font2 = new Font(ClipListFontSmallBold.FontFamily, SmallestFont, ClipListFontSmallBold.Style);
			e.Graphics.DrawString(label, 
					font2,
					clrbrush, 
					pnt);
			
			font2.Dispose();
			
			label = e.Item.SubItems[1].Text;     // cdate
			label = Misc.YYYYDate2MonthDate(label);
			
			pnt.Y+=28;
			
			// Recording state is looked up by the full path. Red means recording and yellow means
			// paused, both on the date line and on the next line, whose text becomes "Recording"
			// or "Paused".
			bool recording = Misc.IsFileNameInRecord(cpath + e.Item.Text);
			bool recordingpaused = Misc.IsRecordingPaused(cpath + e.Item.Text);
			clrbrush = new SolidBrush(Color.White);
			if(clr == 6)
				clrbrush = new SolidBrush(Color.Black);
			if(recording)
			{
				clrbrush = new SolidBrush(Color.Red);
				if(recordingpaused)
					clrbrush = new SolidBrush(Color.Yellow);
			}
			e.Graphics.DrawString(label, ClipListFontSmall, clrbrush, pnt);
			
			label = e.Item.SubItems[2].Text;  // duration
			string starttime = e.Item.SubItems[4].Text;
			pnt.X+=140;
			
			// With no start time the label becomes "   Dur: x" once the "Start: " prefix is cut.
			label = "Start: "  + starttime + "   Dur: " + label;
			if(string.IsNullOrEmpty(starttime))
				label = label.Replace("Start: ","");
			clrbrush = new SolidBrush(Color.White);
			if(clr == 6)
				clrbrush = new SolidBrush(Color.Black);
			
			if(recording)
			{
				clrbrush = new SolidBrush(Color.Red);
				label="Recording";
				if(recordingpaused)
				{
					clrbrush = new SolidBrush(Color.Yellow);
					label = "Paused";
				}
			}
			e.Graphics.DrawString(label, ClipListFontSmall, clrbrush, pnt);
			

			Pen linePen=new Pen(Color.White);
			e.Graphics.DrawLine(linePen,0,e.Bounds.Bottom,e.Bounds.Right,e.Bounds.Bottom);
			linePen.Dispose();
			
			linePen = new Pen(Color.DimGray);
			e.Graphics.DrawLine(linePen,0,e.Bounds.Bottom - 1,e.Bounds.Right,e.Bounds.Bottom -1);
			linePen.Dispose();
			
			e.DrawFocusRectangle();
			clrbrush.Dispose();
		}
		private void ClipListSortSelectedIndexChanged(object sender, EventArgs e)
		{
			Misc.SetSortParams(CliplistLv);
		}

		private void CliplistLvMouseLeave(object sender, EventArgs e)
		{
			CliplistLv.Invalidate();
		}
		/// <summary>
		/// The drag payload is the full path (subitem 6 plus name) in Misc.DragString. A clip that
		/// is being recorded clears it and cannot be dragged. With nothing selected,
		/// SelectedItems[0] throws and the catch leaves without dragging.
		/// </summary>
		private void CliplistLvItemDrag(object sender, ItemDragEventArgs e)
		{
			if(CliplistLv.Items.Count==-1)
				return;
			
			bool recording=false;

			try
			{
				Misc.DragString = CliplistLv.SelectedItems[0].SubItems[6].Text + CliplistLv.SelectedItems[0].SubItems[0].Text;
				
				
				recording = Misc.IsFileNameInRecord(Misc.DragString);
				if(recording)
				{
					Misc.DragString = "";
					return;
				}
				Misc.DragSource = CliplistLv;
			}
			catch
			{
				return;
			}	
			CliplistLv.DoDragDrop(e.Item,DragDropEffects.Copy);
			
		}
		/// <summary>
		/// Puts the same full path in Misc.DragString and asks the main form's player to load the
		/// clip. The list is disabled during the load and re-enabled afterwards, even if the load
		/// throws.
		/// </summary>
		private void CliplistLvDoubleClick(object sender, EventArgs e)
		{
			if(CliplistLv.Items.Count==-1)
				return;

			bool recording=false;

			try
			{
				Misc.DragString = CliplistLv.SelectedItems[0].SubItems[6].Text + CliplistLv.SelectedItems[0].SubItems[0].Text;
				recording = Misc.IsFileNameInRecord(Misc.DragString);
				if(recording)
				{
					Misc.DragString = "";
					return;
				}

				CliplistLv.Enabled=false;
				Misc.gMain.ClipPlayer.LoadClip();
			}
			catch
			{}
			CliplistLv.Enabled=true;
		}
		/// <summary>
		/// Enabled is checked both before and inside the lock, so a click that waited on the lock
		/// returns once the first refresh has disabled the button. The task is waited on, so the
		/// scan finishes before FillClipLv reads Clips.
		/// </summary>
		private void RefreshClipListClick(object sender, EventArgs e)
		{
			if(!RefreshClipList.Enabled)
				return;
			
			lock(LockGetAllClips) 
			{ 
				if(!RefreshClipList.Enabled)
					return;

				CliplistLv.Invoke((MethodInvoker)delegate { CliplistLv.Cursor = Cursors.WaitCursor;} );
				Misc.EnableDisable(RefreshClipList,false);
				Task DoIt;	
				DoIt = new Task(GetFiles);
				DoIt.Start();
				DoIt.Wait();
				DoIt = null;
				FillClipLv(CliplistLv,false);
				CliplistLv.Refresh();
				Misc.EnableDisable(RefreshClipList,true);
				CliplistLv.Invoke((MethodInvoker)delegate { CliplistLv.Cursor = Cursors.Default;} );
			}
		}

		
		/// <summary>
		/// Rows are built through GetClip or GetHiddenClip, which return null for a bad index or a
		/// blank name, and those entries are skipped. Each added row sleeps 5 ms and pumps
		/// messages, so 200 clips take at least a second.
		/// </summary>
		private void FillClipLvWork(ListView lv, bool Hidden)
		{
			lock(lockfilllv)
			{
				// The list is cleared before the count check, so an empty source leaves an empty
				// list, and the label no longer says it is updating.
				lv.Items.Clear();
				int n = Clips.Count;
				if(Hidden)
					n = HiddenClips.Count;
				
				if(n==0)
				{
					Application.DoEvents();
					Misc.SetText(ClipListLvLabel,"Clip List");
					return;
				}
				
				lv.BeginUpdate();
				ClipType tmp = null;
				for(int i=0;i<n;i++)
				{
					if(!Hidden)
						tmp = GetClip(i);
					else
						tmp = GetHiddenClip(i);
					
					if(tmp != null)
					{
						ListViewItem item = new ListViewItem(tmp.ClipName);
						item.SubItems.Add(tmp.FileCreationTime);
						item.SubItems.Add(tmp.Duration);
						item.SubItems.Add(tmp.PiconFileName);
						item.SubItems.Add(tmp.StartTc);
						item.SubItems.Add(tmp.Clr.ToString());
						item.SubItems.Add(tmp.ClipPath);
						item.SubItems.Add(tmp.StorageFolder);
						lv.Items.Add(item);
						Thread.Sleep(5);
						Application.DoEvents();
					}
				}
				lv.EndUpdate();
				lv.Refresh();
				Application.DoEvents();
				Misc.SetText(ClipListLvLabel,"Clip List");
			}
		}
		
		/// <summary>
		/// Marshals to the list view's UI thread when called from elsewhere, such as a worker
		/// thread.
		/// </summary>
		public void FillClipLv(ListView lv,bool Hidden)
		{
			if(lv.InvokeRequired)
			{
				lv.Invoke((MethodInvoker)delegate { FillClipLv(lv,Hidden);} );
				return;
			}
			FillClipLvWork(lv,Hidden);
		}
		
		/// <summary>
		/// Watchers are removed from last to first, so RemoveAt never shifts an entry that has not
		/// been visited yet.
		/// </summary>
		public void ClearAll()
		{
			Clips.Clear();
			Folders.Clear();
	
			if(FWatchers.Count == 0)
				return;

			for(int i = FWatchers.Count - 1; i>=0; i--)
			{
				FWatchers[i].EnableRaisingEvents = false;
				FWatchers[i].Dispose();
				FWatchers[i] = null;
				FWatchers.RemoveAt(i);
			}
		}
		/// <summary>
		/// Removes clips whose ClipPath exactly equals StoragePath, going backwards so each removal
		/// is safe. AddAFolder calls this while already holding lockClear, which works because C#
		/// locks are re-entrant on the same thread.
		/// </summary>
		public void ClearStoragePath(string StoragePath)
		{
			lock(lockClear)
			{
				if(Clips.Count == 0)
					return;
				if(string.IsNullOrEmpty(StoragePath))
					return;

				for(int i = Clips.Count - 1; i>-1 ; i--)
				{
					if(i<0)
						break;
					if(string.Compare(StoragePath,Clips[i].ClipPath)==0)
						Clips.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Disposes the watcher whose Path equals StoragePath and removes the Folders entry at the
		/// same index so the pairing holds, then enables the main form's refresh control.
		/// StorageFolder is only checked for being non-empty.
		/// </summary>
		public void DeleteFolder(string StoragePath, string StorageFolder)
		{
			if(string.IsNullOrEmpty(StoragePath))
				return;
			if(string.IsNullOrEmpty(StorageFolder))
				return;
			
			lock(LockDelFolder)
			{
				if(FWatchers.Count == 0)
					return;
				
				for(int i=0; i<FWatchers.Count; i++)
				{
					if(string.Compare(StoragePath,FWatchers[i].Path)==0)
					{
						FWatchers[i].EnableRaisingEvents=false;
						FWatchers[i].Dispose();
						FWatchers.RemoveAt(i);
						Folders.RemoveAt(i);

						Misc.gMain.Invoke((MethodInvoker)delegate { Misc.gMain.PushClipListRefresh.Enabled=true;} );
					}
				}
			}
		}
		/// <summary>
		/// A path that is already watched is ignored. On failure the message shows the path with
		/// the folder name cut, so \\PC1\\Clips with folder Clips becomes \\PC1\\, which the trim
		/// turns into \\PC1. On success Folders gains an entry right after StartFileWatcher has
		/// added the watcher, keeping both lists in step.
		/// </summary>
		public void AddAFolder(string StoragePath, string StorageFolder)
		{
			lock(lockClear)
			{
				bool Ok = true;	

				for(int i=0;i<FWatchers.Count;i++)
				{
					if(string.Compare(StoragePath,FWatchers[i].Path)==0)
					{
						Ok=false;
						break;
					}
				}
				if(!Ok)
					return;

				bool StartSucceeded=StartFileWatcher(StoragePath);
				if(!StartSucceeded)
				{
					string badpath = StoragePath.Replace(StorageFolder,"");
					if(Strings.Right(badpath,2)=="\\\\")
						badpath = Strings.Left(badpath,badpath.Length - 2);
					MessageBox.Show("Credentials have not be set for remote computer " + badpath + "\r\n\r\nRefer to 'Screener Remote Credentials.pdf' for instructions");
				}

				if(!StartSucceeded)
					return;
			
				Folders.Add(StorageFolder);
				ClearStoragePath(StoragePath);
			}			
		}
		
		/// <summary>
		/// Watches only file-name changes (create, delete, rename) of files matching "*" + ClipExt
		/// directly in that folder. A missing or unreachable path throws when Path is set, and then
		/// the method returns false without adding a watcher.
		/// </summary>
		public bool StartFileWatcher(string StoragePath)
		{
			try
			{
				FileSystemWatcher fwatch = new FileSystemWatcher();
				fwatch.Path = StoragePath;
				fwatch.Filter = "*" + Misc.ClipExt;
				fwatch.NotifyFilter = NotifyFilters.FileName;
				fwatch.Changed += new FileSystemEventHandler(ClipListOnChanged);
				fwatch.Created += new FileSystemEventHandler(ClipListOnChanged);
				fwatch.Deleted += new FileSystemEventHandler(ClipListOnDeleted);
				fwatch.Renamed += new RenamedEventHandler(ClipListOnRenamed);
				fwatch.EnableRaisingEvents = true;
				fwatch.IncludeSubdirectories = false;	
				FWatchers.Add(fwatch);
			}
			catch
			{
				return false;
			}
			return true;	
		}
		/// <summary>
		/// While CheckingDir is true no refresh is allowed at all.
		/// </summary>
		private bool CheckOk2RefreshDir()
		{
			if(CheckingDir)
				return false;
			int now = Environment.TickCount;
			// This allows at most one refresh request per 2000 ms across all watchers. For events
			// at 1000, 2500 and 3100 ms, the first and third pass (gaps of 1000 and 2100 from the
			// last refresh) and the second is dropped (gap 1500).
			if(Math.Abs(now - lastRefreshTick) < 2000)
				return false;
			lastRefreshTick = now;
			return true;
		}
		/// <summary>
		/// The three watcher handlers do no list work. Each only enables the main form's
		/// PushClipListRefresh, and only when auto refresh is on and the throttle allows it.
		/// </summary>
		private void ClipListOnChanged(object sender, FileSystemEventArgs e)
		{
			if(Misc.NoAutoClipRefresh)
				return;
			if(CheckOk2RefreshDir())
				Misc.gMain.PushClipListRefresh.Enabled = true;
		}
		private void ClipListOnDeleted(object sender, FileSystemEventArgs e)
		{
			if(Misc.NoAutoClipRefresh)
				return;
			if(CheckOk2RefreshDir())
				Misc.gMain.PushClipListRefresh.Enabled = true;
		}
		private void ClipListOnRenamed(object sender, RenamedEventArgs e)
		{
			if(Misc.NoAutoClipRefresh)
				return;
			if(CheckOk2RefreshDir())
				Misc.gMain.PushClipListRefresh.Enabled = true;
		}
		
		/// <summary>
		/// True when one of the eight channel UIs is active, has a visible preview, and its
		/// channel's StoragePath equals this path exactly.
		/// </summary>
		private bool CheckClipsPath(string StoragePath)
		{
			bool ClipsPath = false;
			for(int j=0;j<8;j++)
			{
				if(Misc.gMain.ChanUIs[j].Active && Misc.gMain.ChanUIs[j].Preview.Visible)
				{
					if(string.Compare(StoragePath,Misc.gMain.ChanUIs[j].ndiChannel.StoragePath)==0)
					{
						ClipsPath=true;
						break;					
					}
				}
			}
			return ClipsPath;
		}
		/// <summary>
		/// Setting "Updating Clip List" stops CliplistLvDrawItem from painting until FillClipLvWork
		/// sets the label back. Folders used by no active, previewed channel are not scanned, so
		/// their clips drop out of Clips.
		/// </summary>
		public void GetFiles()
		{
			Misc.SetText(ClipListLvLabel,"Updating Clip List");
			string StoragePath="";
			string StorageFolder="";
			Clips.Clear();
			for(int i=0;i<FWatchers.Count;i++)
			{
				StoragePath=FWatchers[i].Path;
				StorageFolder=Folders[i];
				if(CheckClipsPath(StoragePath))
				{
					Files files = new Files();
					files.Init(Misc.gProgramName,this);
					files.GetFilesWork(StoragePath,StorageFolder,"*" + Misc.ClipExt);
					files = null;
				}
			}
			return;
		}
		/// <summary>
		/// Unlike GetFiles, this scans every watched folder whatever the channel state, matching
		/// names ending in ClipExt plus ".hidden", with a 100 ms pause per folder.
		/// </summary>
		public void GetHiddenFiles()
		{
			string StoragePath="";
			string StorageFolder="";
			HiddenClips.Clear();
			for(int i=0;i<FWatchers.Count;i++)
			{
				StoragePath=FWatchers[i].Path;
				StorageFolder=Folders[i];
				
				Files files = new Files();
				files.Init(Misc.gProgramName,this);
				files.GetFilesWork(StoragePath,StorageFolder,"*" + Misc.ClipExt + ".hidden");
				files=null;
				Thread.Sleep(100);
				Application.DoEvents();
			}
			Misc.SetText(Misc.gMain.ClipDirPanel.ClipListLvLabel,"Clip List");
		}
		
		/// <summary>
		/// The entries are set to null but not removed, so FWatchers.Count is unchanged afterwards.
		/// </summary>
		public void StopFileWatchers()
		{
			if(FWatchers.Count == 0)
				return;
			
			for(int i=0; i<FWatchers.Count; i++)
			{
				FWatchers[i].EnableRaisingEvents = false;
				FWatchers[i].Dispose();
				FWatchers[i] = null;
			}
		}
		
		/// <summary>
		/// With 3 clips, row 3 or row -1 returns null, as does a clip whose name is empty.
		/// </summary>
		public ClipType GetClip(int row)
		{
			if(row<0)
				return null;
			
			if(row>Clips.Count-1)
				return null;

			if(Clips[row].ClipName.Length==0)
				return null;

			return Clips[row];
		}
		public ClipType GetHiddenClip(int row)
		{
			if(row<0)
				return null;
			
			if(row>HiddenClips.Count-1)
				return null;
			
			if(HiddenClips[row].ClipName.Length==0)
				return null;
			
			return HiddenClips[row];
		}
		/// <summary>
		/// Serializes the clip's public properties with JavaScriptSerializer, or returns "" for
		/// null.
		/// </summary>
		private string Clip2Json(ClipType tmp)
		{
			if(tmp==null)
				return "";

			JavaScriptSerializer s = new JavaScriptSerializer();
			return s.Serialize(tmp);
		}
		/// <summary>
		/// Appends to Clips or HiddenClips depending on hidden, with no duplicate check.
		/// </summary>
		public void AddClip(
						string clipname, 
						string WriteTime, 
						string duration, 
						string picon,
						string starttc,
						int clr,
						string path,
						string StorageFolder,
						bool hidden)
		{
			ClipType clip = new ClipType();
				clip.ClipName=clipname;
				clip.FileCreationTime=WriteTime;
				clip.Duration=duration;
				clip.PiconFileName = picon;
				clip.StartTc=starttc;
				clip.Clr=clr;
				clip.ClipPath=path;
				clip.StorageFolder=StorageFolder;
			if(!hidden)
				Clips.Add(clip);
			else
				HiddenClips.Add(clip);
		}
		
		private static object lockClear = new object();
		
		/// <summary>
		/// Does nothing when there are no clips or the box has been emptied.
		/// </summary>
		private void FindTextTextChanged(object sender, EventArgs e)
		{
			
			if(Clips.Count ==0)
				return;
			if(string.IsNullOrEmpty(FindText.Text))
				return;

			Misc.FindClipListText(FindText.Text,CliplistLv);
		}
		/// <summary>
		/// Opens the maintenance dialog modally, then refreshes the list through the refresh
		/// button's click.
		/// </summary>
		private void ClipMaintClick(object sender, EventArgs e)
		{

			ClipMaint listform = new ClipMaint(Misc.gMain,this);
			listform.ShowDialog();
			listform.Dispose();
			RefreshClipList.PerformClick();
		}
		private void RenameClick(object sender, EventArgs e)
		{			
			Misc.RenameClip(CliplistLv,Misc.gMain);
		}
		/// <summary>
		/// The menu is rebuilt on every right-click. Its order, Black to Yellow, matches codes 0 to
		/// 6 in SetColor and CliplistLvDrawItem, and Item2Clr records which row the chosen colour
		/// applies to.
		/// </summary>
		private void CliplistLvMouseDown(object sender, MouseEventArgs e)
		{			
			if (e.Button==MouseButtons.Left)
			{
				CliplistLv.HitTest( e.X, e.Y );
			}
			else if (e.Button==MouseButtons.Right)
			{
				ListViewItem tmp = Misc.GetItemFromPoint(CliplistLv, Cursor.Position );
				if(tmp==null)
					return;
				Item2Clr = tmp.Index;
				contextMenuStrip1.Items.Clear();
				
				ToolStripItem item1 = contextMenuStrip1.Items.Add("Black");
				item1.Click += new EventHandler(EditColorBlack);
				
				item1 = contextMenuStrip1.Items.Add("Red");
				item1.Click += new EventHandler(EditColorRed);

				item1 = contextMenuStrip1.Items.Add("Green");
				item1.Click += new EventHandler(EditColorGreen);
				
				item1 = contextMenuStrip1.Items.Add("Blue");
				item1.Click += new EventHandler(EditColorBlue);
				
				item1 = contextMenuStrip1.Items.Add("Cyan");
				item1.Click += new EventHandler(EditColorCyan);
	
				item1 = contextMenuStrip1.Items.Add("Magenta");
				item1.Click += new EventHandler(EditColorMagenta);
				
				item1 = contextMenuStrip1.Items.Add("Yellow");
				item1.Click += new EventHandler(EditColorYellow);
				
				item1 = contextMenuStrip1.Items.Add("Reset All to Black");
				item1.Click += new EventHandler(ResetAll2Black);
				contextMenuStrip1.Show();
				contextMenuStrip1.Left = Cursor.Position.X ;
				contextMenuStrip1.Top = Cursor.Position.Y - 12;
			}
		}
		/// <summary>
		/// Changes subitem 5 so the next paint uses the new colour, saves the code against the
		/// clip's full path, ignores a failed save, then calls Misc.ForceScreenerGetFiles.
		/// </summary>
		private void SetColor(int clr)
		{
			if(Item2Clr<0)
				return;
			if(Item2Clr > CliplistLv.Items.Count-1)
				return;

			CliplistLv.Items[Item2Clr].SubItems[5].Text = clr.ToString();
			string tmp = CliplistLv.Items[Item2Clr].SubItems[0].Text;
			string tmp2 = CliplistLv.Items[Item2Clr].SubItems[6].Text;
			try
			{
				Files.SaveClipInfo(tmp2 + tmp,"","",clr.ToString(),0,false);
			}
			catch{}
			Misc.ForceScreenerGetFiles();
		}
		/// <summary>
		/// Each colour handler resets Item2Clr to -1 afterwards so a stale row index is not reused.
		/// </summary>
		private void EditColorBlack(object sender, EventArgs e)
		{
			SetColor(0);
			Item2Clr = -1;
		}
		private void EditColorRed(object sender, EventArgs e)
		{
			SetColor(1);
			Item2Clr = -1;
		}
		private void EditColorGreen(object sender, EventArgs e)
		{
			SetColor(2);
			Item2Clr = -1;
		}
		private void EditColorBlue(object sender, EventArgs e)
		{
			SetColor(3);
			Item2Clr = -1;
		}
		private void EditColorCyan(object sender, EventArgs e)
		{
			SetColor(4);
			Item2Clr = -1;
		}
		private void EditColorMagenta(object sender, EventArgs e)
		{
			SetColor(5);
			Item2Clr = -1;
		}
		private void EditColorYellow(object sender, EventArgs e)
		{
			SetColor(6);
			Item2Clr = -1;
		}
		/// <summary>
		/// After a Yes, Item2Clr walks every row because SetColor reads it, so each clip is saved
		/// and Misc.ForceScreenerGetFiles runs once per row.
		/// </summary>
		private void ResetAll2Black(object sender, EventArgs e)
		{
			Application.DoEvents();
			DialogResult answer = MessageBox.Show("Reset All Colors to Black?", Misc.gProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			Application.DoEvents();
			if(answer != DialogResult.Yes)
				return;
			
			Item2Clr = 0;
			while(Item2Clr < CliplistLv.Items.Count)
			{
				SetColor(0);
				Item2Clr++;
			}
			Item2Clr = -1;
		}
#region Dispose
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Disposes the designer's component container, which holds the context menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
#endregion
#region Windows Forms Designer generated code
		/// <summary>
		/// The list is an owner-drawn tile view, so CliplistLvDrawItem paints every row. Its five
		/// column headers are hidden and sized near zero, while each row's eight subitems are read
		/// by index.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ClipListLvLabel = new System.Windows.Forms.Label();
			this.CliplistLv = new System.Windows.Forms.ListView();
			this.Clipname = new System.Windows.Forms.ColumnHeader();
			this.FileSize = new System.Windows.Forms.ColumnHeader();
			this.Date = new System.Windows.Forms.ColumnHeader();
			this.clipduration = new System.Windows.Forms.ColumnHeader();
			this.Picon = new System.Windows.Forms.ColumnHeader();
			this.ClipMaint = new System.Windows.Forms.Button();
			this.ClipListSort = new System.Windows.Forms.ComboBox();
			this.FindText = new System.Windows.Forms.TextBox();
			this.FindClipLabel = new System.Windows.Forms.Label();
			this.SortLabel = new System.Windows.Forms.Label();
			this.Rename = new System.Windows.Forms.Button();
			this.CopyInstructions = new System.Windows.Forms.Label();
			this.RefreshClipList = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// ClipListLvLabel
			// 
			this.ClipListLvLabel.BackColor = System.Drawing.Color.Transparent;
			this.ClipListLvLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ClipListLvLabel.ForeColor = System.Drawing.Color.White;
			this.ClipListLvLabel.Location = new System.Drawing.Point(16, 1);
			this.ClipListLvLabel.Name = "ClipListLvLabel";
			this.ClipListLvLabel.Size = new System.Drawing.Size(448, 20);
			this.ClipListLvLabel.TabIndex = 134;
			this.ClipListLvLabel.Text = "Clip List";
			this.ClipListLvLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CliplistLv
			// 
			this.CliplistLv.AllowDrop = true;
			this.CliplistLv.AutoArrange = false;
			this.CliplistLv.BackColor = System.Drawing.SystemColors.GrayText;
			this.CliplistLv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.Clipname,
									this.FileSize,
									this.Date,
									this.clipduration,
									this.Picon});
			this.CliplistLv.Font = new System.Drawing.Font("Segoe UI", 33.75F);
			this.CliplistLv.ForeColor = System.Drawing.Color.White;
			this.CliplistLv.FullRowSelect = true;
			this.CliplistLv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.CliplistLv.HideSelection = false;
			this.CliplistLv.Location = new System.Drawing.Point(8, 24);
			this.CliplistLv.MultiSelect = false;
			this.CliplistLv.Name = "CliplistLv";
			this.CliplistLv.OwnerDraw = true;
			this.CliplistLv.Size = new System.Drawing.Size(456, 328);
			this.CliplistLv.TabIndex = 135;
			this.CliplistLv.TileSize = new System.Drawing.Size(788, 56);
			this.CliplistLv.UseCompatibleStateImageBehavior = false;
			this.CliplistLv.View = System.Windows.Forms.View.Tile;
			this.CliplistLv.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.CliplistLvDrawItem);
			this.CliplistLv.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.CliplistLvItemDrag);
			this.CliplistLv.DoubleClick += new System.EventHandler(this.CliplistLvDoubleClick);
			this.CliplistLv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CliplistLvMouseDown);
			this.CliplistLv.MouseLeave += new System.EventHandler(this.CliplistLvMouseLeave);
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
			// clipduration
			// 
			this.clipduration.Width = 0;
			// 
			// Picon
			// 
			this.Picon.Width = 0;
			// 
			// ClipMaint
			// 
			this.ClipMaint.ForeColor = System.Drawing.Color.Black;
			this.ClipMaint.Location = new System.Drawing.Point(80, 368);
			this.ClipMaint.Name = "ClipMaint";
			this.ClipMaint.Size = new System.Drawing.Size(63, 40);
			this.ClipMaint.TabIndex = 7;
			this.ClipMaint.Text = "Clip Maint";
			this.ClipMaint.UseVisualStyleBackColor = true;
			this.ClipMaint.Click += new System.EventHandler(this.ClipMaintClick);
			this.ClipMaint.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.ClipMaint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.ClipMaint.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.ClipMaint.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.ClipMaint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// ClipListSort
			// 
			this.ClipListSort.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
			this.ClipListSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClipListSort.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ClipListSort.ForeColor = System.Drawing.Color.White;
			this.ClipListSort.FormattingEnabled = true;
			this.ClipListSort.Items.AddRange(new object[] {
									"Clip Name (Asc)",
									"Clip Name (Dec)",
									"Date (Asc)",
									"Date (Dec)",
									"Color (Blk -> Ylw)",
									"Color (Ylw -> Blk)"});
			this.ClipListSort.Location = new System.Drawing.Point(342, 382);
			this.ClipListSort.Name = "ClipListSort";
			this.ClipListSort.Size = new System.Drawing.Size(118, 21);
			this.ClipListSort.TabIndex = 3;
			this.ClipListSort.SelectedIndexChanged += new System.EventHandler(this.ClipListSortSelectedIndexChanged);
			// 
			// FindText
			// 
			this.FindText.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
			this.FindText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FindText.ForeColor = System.Drawing.Color.White;
			this.FindText.Location = new System.Drawing.Point(184, 381);
			this.FindText.Name = "FindText";
			this.FindText.Size = new System.Drawing.Size(121, 25);
			this.FindText.TabIndex = 0;
			this.FindText.TextChanged += new System.EventHandler(this.FindTextTextChanged);
			// 
			// FindClipLabel
			// 
			this.FindClipLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FindClipLabel.ForeColor = System.Drawing.Color.White;
			this.FindClipLabel.Location = new System.Drawing.Point(184, 364);
			this.FindClipLabel.Name = "FindClipLabel";
			this.FindClipLabel.Size = new System.Drawing.Size(121, 16);
			this.FindClipLabel.TabIndex = 6;
			this.FindClipLabel.Text = "Find Clip";
			this.FindClipLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SortLabel
			// 
			this.SortLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SortLabel.ForeColor = System.Drawing.Color.White;
			this.SortLabel.Location = new System.Drawing.Point(344, 364);
			this.SortLabel.Name = "SortLabel";
			this.SortLabel.Size = new System.Drawing.Size(118, 16);
			this.SortLabel.TabIndex = 4;
			this.SortLabel.Text = "Sort";
			this.SortLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Rename
			// 
			this.Rename.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Rename.ForeColor = System.Drawing.Color.Black;
			this.Rename.Location = new System.Drawing.Point(9, 368);
			this.Rename.Name = "Rename";
			this.Rename.Size = new System.Drawing.Size(56, 40);
			this.Rename.TabIndex = 0;
			this.Rename.Text = "Rename";
			this.Rename.UseVisualStyleBackColor = true;
			this.Rename.Click += new System.EventHandler(this.RenameClick);
			this.Rename.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Rename.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Rename.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Rename.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Rename.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// CopyInstructions
			// 
			this.CopyInstructions.BackColor = System.Drawing.Color.Transparent;
			this.CopyInstructions.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CopyInstructions.ForeColor = System.Drawing.Color.White;
			this.CopyInstructions.Location = new System.Drawing.Point(472, 24);
			this.CopyInstructions.Name = "CopyInstructions";
			this.CopyInstructions.Size = new System.Drawing.Size(176, 38);
			this.CopyInstructions.TabIndex = 178;
			this.CopyInstructions.Text = "To Copy Clips, Drag to Storage Drop Down Box";
			this.CopyInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// RefreshClipList
			// 
			this.RefreshClipList.ForeColor = System.Drawing.Color.Black;
			this.RefreshClipList.Location = new System.Drawing.Point(512, 360);
			this.RefreshClipList.Name = "RefreshClipList";
			this.RefreshClipList.Size = new System.Drawing.Size(96, 40);
			this.RefreshClipList.TabIndex = 179;
			this.RefreshClipList.Text = "Refresh Clip List";
			this.RefreshClipList.UseVisualStyleBackColor = true;
			this.RefreshClipList.Click += new System.EventHandler(this.RefreshClipListClick);
			this.RefreshClipList.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.RefreshClipList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.RefreshClipList.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.RefreshClipList.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.RefreshClipList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// ClipDir
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.RefreshClipList);
			this.Controls.Add(this.ClipListSort);
			this.Controls.Add(this.ClipMaint);
			this.Controls.Add(this.FindText);
			this.Controls.Add(this.CopyInstructions);
			this.Controls.Add(this.CliplistLv);
			this.Controls.Add(this.ClipListLvLabel);
			this.Controls.Add(this.Rename);
			this.Controls.Add(this.FindClipLabel);
			this.Controls.Add(this.SortLabel);
			this.DoubleBuffered = true;
			this.Name = "ClipDir";
			this.Size = new System.Drawing.Size(660, 424);
			this.Load += new System.EventHandler(this.ClipDirLoad);
			this.Resize += new System.EventHandler(this.ClipDirResize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
#endregion
		/// <summary>
		/// Keeps the bottom controls 10 px above the lower edge and gives the list the rest of the
		/// height. At height 424 with a 40 px Rename button and a 20 px label, they sit at y=374
		/// and the list is 344 high.
		/// </summary>
		private void ClipDirResize(object sender, EventArgs e)
		{
			int ypos = this.Height - Rename.Height - 10;
			Rename.Top = ypos;
			this.ClipMaint.Top = ypos;
			FindClipLabel.Top = ypos;
			SortLabel.Top = ypos;
			this.RefreshClipList.Top = ypos;
			
			FindText.Top = FindClipLabel.Bottom;
			ClipListSort.Top = SortLabel.Bottom;
			
			CliplistLv.Height = this.Height-Rename.Height-ClipListLvLabel.Height-20;

		}
#endregion
	}
}
