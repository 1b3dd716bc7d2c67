namespace Screener_Remote
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Settings = new System.Windows.Forms.Button();
            this.SelectNone = new System.Windows.Forms.Button();
            this.SelectAll = new System.Windows.Forms.Button();
            this.Stop = new System.Windows.Forms.Button();
            this.Record = new System.Windows.Forms.Button();
            this.ActivityBox = new System.Windows.Forms.ListBox();
            this.ScreenerDG = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReScan = new System.Windows.Forms.Button();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PushClipListRefresh = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PauseRecording = new System.Windows.Forms.Button();
            this.ChanOrder = new System.Windows.Forms.Button();
            this.CheckOk2Pause = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ScreenerDG)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Settings
            // 
            this.Settings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Settings.Location = new System.Drawing.Point(482, 16);
            this.Settings.Name = "Settings";
            this.Settings.Size = new System.Drawing.Size(64, 48);
            this.Settings.TabIndex = 32;
            this.Settings.Text = "Settings";
            this.Settings.UseVisualStyleBackColor = true;
            this.Settings.Click += new System.EventHandler(this.SettingsClick);
            this.Settings.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.Settings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.Settings.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.Settings.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.Settings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // SelectNone
            // 
            this.SelectNone.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectNone.ForeColor = System.Drawing.Color.Black;
            this.SelectNone.Location = new System.Drawing.Point(12, 42);
            this.SelectNone.Name = "SelectNone";
            this.SelectNone.Size = new System.Drawing.Size(82, 24);
            this.SelectNone.TabIndex = 24;
            this.SelectNone.Text = "Select None";
            this.SelectNone.UseVisualStyleBackColor = true;
            this.SelectNone.Click += new System.EventHandler(this.SelectNoneClick);
            this.SelectNone.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.SelectNone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.SelectNone.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.SelectNone.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.SelectNone.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // SelectAll
            // 
            this.SelectAll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectAll.ForeColor = System.Drawing.Color.Black;
            this.SelectAll.Location = new System.Drawing.Point(12, 16);
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.Size = new System.Drawing.Size(82, 24);
            this.SelectAll.TabIndex = 23;
            this.SelectAll.Text = "Select All";
            this.SelectAll.UseVisualStyleBackColor = true;
            this.SelectAll.Click += new System.EventHandler(this.SelectAllClick);
            this.SelectAll.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.SelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.SelectAll.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.SelectAll.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.SelectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // Stop
            // 
            this.Stop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Stop.BackgroundImage")));
            this.Stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Stop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Stop.Location = new System.Drawing.Point(192, 16);
            this.Stop.Name = "Stop";
            this.Stop.Size = new System.Drawing.Size(82, 52);
            this.Stop.TabIndex = 21;
            this.Stop.UseVisualStyleBackColor = true;
            this.Stop.Click += new System.EventHandler(this.StopClick);
            // 
            // Record
            // 
            this.Record.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Record.BackgroundImage")));
            this.Record.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Record.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Record.Location = new System.Drawing.Point(106, 16);
            this.Record.Name = "Record";
            this.Record.Size = new System.Drawing.Size(82, 52);
            this.Record.TabIndex = 20;
            this.Record.UseVisualStyleBackColor = true;
            this.Record.Click += new System.EventHandler(this.RecordClick);
            // 
            // ActivityBox
            // 
            this.ActivityBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ActivityBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivityBox.ForeColor = System.Drawing.Color.White;
            this.ActivityBox.FormattingEnabled = true;
            this.ActivityBox.Location = new System.Drawing.Point(11, 72);
            this.ActivityBox.Name = "ActivityBox";
            this.ActivityBox.Size = new System.Drawing.Size(536, 56);
            this.ActivityBox.TabIndex = 19;
            this.ActivityBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ActivityBoxMouseUp);
            // 
            // ScreenerDG
            // 
            this.ScreenerDG.AllowUserToAddRows = false;
            this.ScreenerDG.AllowUserToDeleteRows = false;
            this.ScreenerDG.AllowUserToResizeColumns = false;
            this.ScreenerDG.AllowUserToResizeRows = false;
            this.ScreenerDG.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ScreenerDG.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.ScreenerDG.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.ScreenerDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ScreenerDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.ScreenerDG.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.ScreenerDG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ScreenerDG.EnableHeadersVisualStyles = false;
            this.ScreenerDG.Location = new System.Drawing.Point(0, 0);
            this.ScreenerDG.MultiSelect = false;
            this.ScreenerDG.Name = "ScreenerDG";
            this.ScreenerDG.RowHeadersVisible = false;
            this.ScreenerDG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ScreenerDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ScreenerDG.ShowCellErrors = false;
            this.ScreenerDG.ShowCellToolTips = false;
            this.ScreenerDG.ShowEditingIcon = false;
            this.ScreenerDG.ShowRowErrors = false;
            this.ScreenerDG.Size = new System.Drawing.Size(554, 550);
            this.ScreenerDG.TabIndex = 33;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.Width = 720;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.Width = 720;
            // 
            // ReScan
            // 
            this.ReScan.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReScan.Location = new System.Drawing.Point(384, 16);
            this.ReScan.Name = "ReScan";
            this.ReScan.Size = new System.Drawing.Size(88, 24);
            this.ReScan.TabIndex = 33;
            this.ReScan.Text = "Re-Scan";
            this.ReScan.UseVisualStyleBackColor = true;
            this.ReScan.Click += new System.EventHandler(this.ReScanClick);
            this.ReScan.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.ReScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.ReScan.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.ReScan.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.ReScan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(560, 0);
            this.vScrollBar1.Maximum = 7;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(20, 336);
            this.vScrollBar1.TabIndex = 35;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VScrollBar1Scroll);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ScreenerDG);
            this.panel1.Location = new System.Drawing.Point(4, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 560);
            this.panel1.TabIndex = 36;
            // 
            // PushClipListRefresh
            // 
            this.PushClipListRefresh.Interval = 2000;
            this.PushClipListRefresh.Tick += new System.EventHandler(this.PushClipListRefreshTick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PauseRecording);
            this.groupBox1.Controls.Add(this.ChanOrder);
            this.groupBox1.Controls.Add(this.ReScan);
            this.groupBox1.Controls.Add(this.ActivityBox);
            this.groupBox1.Controls.Add(this.SelectAll);
            this.groupBox1.Controls.Add(this.Stop);
            this.groupBox1.Controls.Add(this.Record);
            this.groupBox1.Controls.Add(this.Settings);
            this.groupBox1.Controls.Add(this.SelectNone);
            this.groupBox1.Location = new System.Drawing.Point(8, 620);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 136);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            // 
            // PauseRecording
            // 
            this.PauseRecording.Enabled = false;
            this.PauseRecording.Font = new System.Drawing.Font("Webdings", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.PauseRecording.ForeColor = System.Drawing.Color.Black;
            this.PauseRecording.Location = new System.Drawing.Point(280, 18);
            this.PauseRecording.Name = "PauseRecording";
            this.PauseRecording.Size = new System.Drawing.Size(78, 48);
            this.PauseRecording.TabIndex = 103;
            this.PauseRecording.TabStop = false;
            this.PauseRecording.Text = ";";
            this.PauseRecording.UseVisualStyleBackColor = true;
            this.PauseRecording.Click += new System.EventHandler(this.PauseRecordingClick);
            this.PauseRecording.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.PauseRecording.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.PauseRecording.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.PauseRecording.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.PauseRecording.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // ChanOrder
            // 
            this.ChanOrder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChanOrder.Location = new System.Drawing.Point(384, 40);
            this.ChanOrder.Name = "ChanOrder";
            this.ChanOrder.Size = new System.Drawing.Size(88, 24);
            this.ChanOrder.TabIndex = 34;
            this.ChanOrder.Text = "Chan Order";
            this.ChanOrder.UseVisualStyleBackColor = true;
            this.ChanOrder.Click += new System.EventHandler(this.ChanOrderClick);
            this.ChanOrder.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.ChanOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.ChanOrder.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.ChanOrder.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.ChanOrder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // CheckOk2Pause
            // 
            this.CheckOk2Pause.Interval = 300;
            this.CheckOk2Pause.Tick += new System.EventHandler(this.CheckOk2PauseTick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(1274, 750);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.vScrollBar1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(1280, 766);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Screener Remote powered by Lormeza";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
            this.Shown += new System.EventHandler(this.MainFormShown);
            this.Resize += new System.EventHandler(this.MainFormResize);
            ((System.ComponentModel.ISupportInitialize)(this.ScreenerDG)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Settings;
        private System.Windows.Forms.Button SelectNone;
        private System.Windows.Forms.Button SelectAll;
        private System.Windows.Forms.Button Stop;
        private System.Windows.Forms.Button Record;
        internal System.Windows.Forms.ListBox ActivityBox;
        internal System.Windows.Forms.DataGridView ScreenerDG;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button ReScan;
        internal System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Timer PushClipListRefresh;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button ChanOrder;
        private System.Windows.Forms.Timer CheckOk2Pause;
        internal System.Windows.Forms.Button PauseRecording;
    }
}
