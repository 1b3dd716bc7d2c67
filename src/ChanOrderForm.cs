/*
 * A dialog for reordering eight channels and switching some of them off. On load it copies
 * Misc.gMain.ChannelOrder into a local array, and the list is always rebuilt from that array by
 * FillLv. The Up, Down and Reset buttons and the checkboxes change the local order. OK copies it
 * back and Cancel drops it. Checkbox and Reset edits to Misc.gMain.ChansOff are written straight
 * away, so they stay even after Cancel. FixOrder re-sorts the rows after each checkbox change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Screener_Remote {
	public class ChanOrderForm : System.Windows.Forms.Form{
		#region General Vars and Arrays
		/// <summary>
		/// Row i of the list shows channel pChannelOrder[i]; values are 0-based channel indexes.
		/// </summary>
		int[]		pChannelOrder = new int[]{0,1,2,3,4,5,6,7};
		/// <summary>
		/// Set while FillLv rebuilds the rows, so the check changes it makes are ignored by
		/// ListView1ItemChecked.
		/// </summary>
		bool		FillingLv;
		#endregion
		#region Form Error => RobotsDidIt
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Reset;
		private System.Windows.Forms.Button Up;
		private System.Windows.Forms.Button Down;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		#endregion
		#region Constructor, Events, Functions
		public ChanOrderForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Unchecked rows are sorted to the bottom before the form is first shown.
		/// </summary>
		void ChanOrderFormLoad(object sender, System.EventArgs e) {
			Misc.SetDoubleBuffered(this.listView1);

			for (int i=0; i<8; i++)
				pChannelOrder[i] = Misc.gMain.ChannelOrder[i];

			FixOrder();
		}

		/// <summary>
		/// The Tag holds the mouse state set by the handlers below: 0 normal, 1 hover, 2 pressed. A
		/// null Tag converts to 0.
		/// </summary>
		void ButtonPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Button b = (Button)sender;
			Misc.DrawDefaultButton(b, e.Graphics, b.Text, Convert.ToInt32(b.Tag), b.Font);
		}

		void ButtonMouseEnter(object sender, System.EventArgs e) {
			Button b = (Button)sender;
			b.Tag = 1;
			b.Invalidate();
		}

		void ButtonMouseLeave(object sender, System.EventArgs e) {
			Button b = (Button)sender;
			b.Tag = 0;
			b.Invalidate();
		}

		void ButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			Button b = (Button)sender;
			b.Tag = 2;
			b.Invalidate();
		}

		void ButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			Button b = (Button)sender;
			b.Tag = 1;
			b.Invalidate();
		}

		void CancelClick(object sender, System.EventArgs e) {
			this.Close();
		}

		void OkClick(object sender, System.EventArgs e) {
			for (int i=0; i<8; i++)
				Misc.gMain.ChannelOrder[i] = pChannelOrder[i];

			this.Close();
		}

		void FixOrder() {
			FillLv();

			// Each pass moves every unchecked row below a checked one, so after eight passes the
			// unchecked rows are at the end in their old order. For example, with all channels
			// active and channels 1 and 2 switched off, {0,1,2,3,4,5,6,7} becomes
			// {0,3,4,5,6,7,1,2}. MoveDown refuses swaps involving an inactive channel, so such
			// rows stay where they are.
			for (int pass=0; pass<8; pass++)
				for (int i=0; i<7; i++)
					if (!listView1.Items[i].Checked && listView1.Items[i+1].Checked)
						if (MoveDown(i))
							FillLv();
		}

		/// <summary>
		/// Rebuilds all eight rows from pChannelOrder. Column 0 shows the 1-based number, so
		/// pChannelOrder[2] = 5 shows "6". A row ends up checked only if its channel is active, has
		/// a name, and the name is not listed in ChansOff.
		/// </summary>
		void FillLv() {
			FillingLv = true;
			this.listView1.Items.Clear();

			string name = "";
			int n = 0;
			for (int i=0; i<8; i++) {
				Misc.AddLvRow(listView1, i);
				n = pChannelOrder[i];
				listView1.Items[i].SubItems[0].Text = (n+1).ToString();

				if (!Misc.gMain.ChanUIs[n].Active) {
					listView1.Items[i].Checked = false;
					continue;
				}

				name = Misc.gMain.ChanUIs[n].ChanName.Text;
				if (string.IsNullOrEmpty(name)) {
					listView1.Items[i].Checked = false;
					continue;
				}

				listView1.Items[i].SubItems[1].Text = name;
				listView1.Items[i].Checked = true;

				// The name lookup is skipped when ChansOff[0] is empty; any result other than -1
				// unchecks the row.
				for (int j=0; j<8; j++) {
					if (string.IsNullOrEmpty(Misc.gMain.ChansOff[j]))
						break;

					if ( Misc.CompareChanName2Offs(name) != -1) {
						listView1.Items[i].Checked = false;
						break;
					}
				}
			}

			FillingLv = false;
		}

		void ListView1DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e) {
			Misc.DrawColumnHeader(sender, e);
		}

		void ListView1DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e) {
			e.DrawDefault = true;
		}

		/// <summary>
		/// Resets to the order 0..7 and empties every ChansOff slot in Misc.gMain at once; the rows
		/// are rebuilt without FixOrder.
		/// </summary>
		void ResetClick(object sender, System.EventArgs e) {
			for (int i=0; i<8; i++) {
				pChannelOrder[i] = i;
				Misc.gMain.ChansOff[i] = "";
			}

			FillLv();
		}

		/// <summary>
		/// Only rows 1..7 can move up, and only when both swapped channels are active; the moved
		/// row stays selected.
		/// </summary>
		void UpClick(object sender, System.EventArgs e) {
			int i = Misc.LvGetSelectItem(listView1);
			if (i < 1) return;
			if (i > 7) return;

			int n = pChannelOrder[i];
			if (!Misc.gMain.ChanUIs[n].Active) return;

			n = pChannelOrder[i-1];
			if (!Misc.gMain.ChanUIs[n].Active) return;

			Misc.SwapInt(ref pChannelOrder[i], ref pChannelOrder[i-1]);
			FillLv();
			Misc.LvSelectItem(listView1, i-1);
		}

		/// <summary>
		/// Only rows 0..6 can move down, and MoveDown applies the active check; the moved row stays
		/// selected.
		/// </summary>
		void DownClick(object sender, System.EventArgs e) {
			int i = Misc.LvGetSelectItem(listView1);
			if (i > 6) return;
			if (i < 0) return;

			if (!MoveDown(i)) return;

			FillLv();
			Misc.LvSelectItem(listView1, i+1);
		}

		/// <summary>
		/// Swaps only the array, so callers must run FillLv to show the change. Returns false when
		/// the row is outside 0..6 or either channel is inactive.
		/// </summary>
		bool MoveDown(int row) {
			if (row > 6) return false;
			if (row < 0) return false;

			int n = pChannelOrder[row];
			if (!Misc.gMain.ChanUIs[n].Active) return false;

			n = pChannelOrder[row+1];
			if (!Misc.gMain.ChanUIs[n].Active) return false;

			Misc.SwapInt(ref pChannelOrder[row], ref pChannelOrder[row+1]);

			return true;
		}

		/// <summary>
		/// Unchecking a named row stores its name in the first empty ChansOff slot; if all eight
		/// are full, nothing is stored. Checking a row clears the slot that CompareChanName2Offs
		/// finds. Either way FixOrder then re-sorts and redraws the rows.
		/// </summary>
		void ListView1ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e) {
			if (FillingLv) return;

			int i = e.Item.Index;
			string s = listView1.Items[i].SubItems[1].Text;

			if (!e.Item.Checked) {
				if (string.IsNullOrEmpty(s)) {
					e.Item.Checked = false;
					return;
				}

				for (int j=0; j<8; j++) {
					if (string.IsNullOrEmpty(Misc.gMain.ChansOff[j])) {
						Misc.gMain.ChansOff[j] = s;
						break;
					}
				}

				FixOrder();
				return;
			}

			for (int j=0; j<8; j++) {
				int n = Misc.CompareChanName2Offs(s);
				if (n != -1) {
					Misc.gMain.ChansOff[n] = "";
					break;
				}
			}

			FixOrder();
		}
		#endregion
		#region Dispose, Initialize Component
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("1");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("2");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("3");
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("4");
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("5");
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("6");
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("7");
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("8");
			this.Cancel = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.Reset = new System.Windows.Forms.Button();
			this.Up = new System.Windows.Forms.Button();
			this.Down = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.ForeColor = System.Drawing.Color.Black;
			this.Cancel.Location = new System.Drawing.Point(248, 208);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(68, 44);
			this.Cancel.TabIndex = 175;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.CancelClick);
			this.Cancel.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Cancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Cancel.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Cancel.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Cancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// Ok
			// 
			this.Ok.ForeColor = System.Drawing.Color.Black;
			this.Ok.Location = new System.Drawing.Point(8, 208);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(68, 44);
			this.Ok.TabIndex = 176;
			this.Ok.Text = "OK";
			this.Ok.UseVisualStyleBackColor = true;
			this.Ok.Click += new System.EventHandler(this.OkClick);
			this.Ok.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Ok.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Ok.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Ok.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Ok.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// Reset
			// 
			this.Reset.ForeColor = System.Drawing.Color.Black;
			this.Reset.Location = new System.Drawing.Point(248, 8);
			this.Reset.Name = "Reset";
			this.Reset.Size = new System.Drawing.Size(68, 44);
			this.Reset.TabIndex = 177;
			this.Reset.Text = "Reset";
			this.Reset.UseVisualStyleBackColor = true;
			this.Reset.Click += new System.EventHandler(this.ResetClick);
			this.Reset.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Reset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Reset.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Reset.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Reset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// Up
			// 
			this.Up.Font = new System.Drawing.Font("Webdings", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.Up.ForeColor = System.Drawing.Color.Black;
			this.Up.Location = new System.Drawing.Point(248, 72);
			this.Up.Name = "Up";
			this.Up.Size = new System.Drawing.Size(64, 44);
			this.Up.TabIndex = 178;
			this.Up.Text = "5";
			this.Up.UseVisualStyleBackColor = true;
			this.Up.Click += new System.EventHandler(this.UpClick);
			this.Up.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Up.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Up.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// Down
			// 
			this.Down.Font = new System.Drawing.Font("Webdings", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.Down.ForeColor = System.Drawing.Color.Black;
			this.Down.Location = new System.Drawing.Point(248, 128);
			this.Down.Name = "Down";
			this.Down.Size = new System.Drawing.Size(64, 44);
			this.Down.TabIndex = 179;
			this.Down.Text = "6";
			this.Down.UseVisualStyleBackColor = true;
			this.Down.Click += new System.EventHandler(this.DownClick);
			this.Down.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
			this.Down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
			this.Down.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.Down.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
			this.Down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listView1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listView1.ForeColor = System.Drawing.Color.White;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			listViewItem1.StateImageIndex = 0;
			listViewItem2.StateImageIndex = 0;
			listViewItem3.StateImageIndex = 0;
			listViewItem4.StateImageIndex = 0;
			listViewItem5.StateImageIndex = 0;
			listViewItem6.StateImageIndex = 0;
			listViewItem7.StateImageIndex = 0;
			listViewItem8.StateImageIndex = 0;
			this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
			this.listView1.Location = new System.Drawing.Point(8, 8);
			this.listView1.Name = "listView1";
			this.listView1.OwnerDraw = true;
			this.listView1.Size = new System.Drawing.Size(222, 188);
			this.listView1.TabIndex = 180;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView1DrawColumnHeader);
			this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.ListView1DrawSubItem);
			this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListView1ItemChecked);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Chan Num";
			this.columnHeader1.Width = 85;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Channel Name";
			this.columnHeader2.Width = 132;
			// 
			// ChanOrderForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(323, 268);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.Down);
			this.Controls.Add(this.Up);
			this.Controls.Add(this.Reset);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.Cancel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChanOrderForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Channel Order";
			this.Load += new System.EventHandler(this.ChanOrderFormLoad);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
