namespace Screener_Remote
{
    partial class Setup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup));
            this.label3 = new System.Windows.Forms.Label();
            this.ShowNetworkDrives = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Selfkey = new System.Windows.Forms.RadioButton();
            this.Overlay = new System.Windows.Forms.RadioButton();
            this.WaterMarkFiles = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.WaterMark = new System.Windows.Forms.TextBox();
            this.BMDDisplayMode = new System.Windows.Forms.ComboBox();
            this.ChanName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ShowFrames = new System.Windows.Forms.CheckBox();
            this.TcPos = new System.Windows.Forms.ComboBox();
            this.TcBurnIn = new System.Windows.Forms.ComboBox();
            this.ClipStoragePath = new System.Windows.Forms.TextBox();
            this.SetClipStoragePath = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.TimeCodeGroup = new System.Windows.Forms.GroupBox();
            this.SetLTCInput = new System.Windows.Forms.Button();
            this.ShowLtc = new System.Windows.Forms.CheckBox();
            this.TimeOfDay = new System.Windows.Forms.RadioButton();
            this.LTC = new System.Windows.Forms.RadioButton();
            this.WMOpacity = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.WMScale = new System.Windows.Forms.TrackBar();
            this.label9 = new System.Windows.Forms.Label();
            this.CompressionQuality = new System.Windows.Forms.ComboBox();
            this.WaterMarkText = new System.Windows.Forms.TextBox();
            this.TextPos = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.WaterMarkGroup = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.WmFullFrame = new System.Windows.Forms.CheckBox();
            this.UseWaterMarkText = new System.Windows.Forms.RadioButton();
            this.UseWaterMarkFile = new System.Windows.Forms.RadioButton();
            this.TextOpacity = new System.Windows.Forms.TrackBar();
            this.TextScale = new System.Windows.Forms.TrackBar();
            this.FieldOnOff1 = new System.Windows.Forms.CheckBox();
            this.FieldText1 = new System.Windows.Forms.TextBox();
            this.FieldText2 = new System.Windows.Forms.TextBox();
            this.FieldOnOff2 = new System.Windows.Forms.CheckBox();
            this.FieldText3 = new System.Windows.Forms.TextBox();
            this.FieldOnOff3 = new System.Windows.Forms.CheckBox();
            this.DefaultClipNaming = new System.Windows.Forms.Button();
            this.TemplateNaming = new System.Windows.Forms.CheckBox();
            this.ResSel = new System.Windows.Forms.ComboBox();
            this.RecResolutionLabel = new System.Windows.Forms.Label();
            this.ChannelSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.UpdateSettings = new System.Windows.Forms.Button();
            this.Exit = new System.Windows.Forms.Button();
            this.FieldUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.FieldUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.FieldUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.CheckInRecord = new System.Windows.Forms.Timer(this.components);
            this.ShowClipPathInCL = new System.Windows.Forms.CheckBox();
            this.ChanInfoPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.RecChanType = new System.Windows.Forms.ComboBox();
            this.BuildDateLabel = new System.Windows.Forms.Label();
            this.ChanNameFirst = new System.Windows.Forms.CheckBox();
            this.AppendDateTime = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TimeCodeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WMOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMScale)).BeginInit();
            this.WaterMarkGroup.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown2)).BeginInit();
            this.ChanInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 20);
            this.label3.TabIndex = 82;
            this.label3.Text = "Chan Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ShowNetworkDrives
            // 
            this.ShowNetworkDrives.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ShowNetworkDrives.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShowNetworkDrives.ForeColor = System.Drawing.Color.White;
            this.ShowNetworkDrives.Location = new System.Drawing.Point(552, 394);
            this.ShowNetworkDrives.Name = "ShowNetworkDrives";
            this.ShowNetworkDrives.Size = new System.Drawing.Size(218, 27);
            this.ShowNetworkDrives.TabIndex = 97;
            this.ShowNetworkDrives.Text = "Network Drives in USB Combos";
            this.ShowNetworkDrives.UseVisualStyleBackColor = false;
            this.ShowNetworkDrives.CheckedChanged += new System.EventHandler(this.ShowNetworkDrivesCheckedChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(280, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 20);
            this.label11.TabIndex = 106;
            this.label11.Text = "Resolution";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Selfkey
            // 
            this.Selfkey.BackColor = System.Drawing.Color.Transparent;
            this.Selfkey.Checked = true;
            this.Selfkey.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Selfkey.ForeColor = System.Drawing.Color.White;
            this.Selfkey.Location = new System.Drawing.Point(8, 2);
            this.Selfkey.Name = "Selfkey";
            this.Selfkey.Size = new System.Drawing.Size(80, 20);
            this.Selfkey.TabIndex = 88;
            this.Selfkey.TabStop = true;
            this.Selfkey.Text = "Self Key";
            this.Selfkey.UseVisualStyleBackColor = false;
            this.Selfkey.CheckedChanged += new System.EventHandler(this.SelfkeyCheckedChanged);
            // 
            // Overlay
            // 
            this.Overlay.BackColor = System.Drawing.Color.Transparent;
            this.Overlay.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Overlay.ForeColor = System.Drawing.Color.White;
            this.Overlay.Location = new System.Drawing.Point(99, 2);
            this.Overlay.Name = "Overlay";
            this.Overlay.Size = new System.Drawing.Size(72, 20);
            this.Overlay.TabIndex = 89;
            this.Overlay.Text = "Overlay";
            this.Overlay.UseVisualStyleBackColor = false;
            this.Overlay.CheckedChanged += new System.EventHandler(this.SelfkeyCheckedChanged);
            // 
            // WaterMarkFiles
            // 
            this.WaterMarkFiles.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaterMarkFiles.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.WaterMarkFiles.Location = new System.Drawing.Point(384, 32);
            this.WaterMarkFiles.Name = "WaterMarkFiles";
            this.WaterMarkFiles.Size = new System.Drawing.Size(30, 25);
            this.WaterMarkFiles.TabIndex = 114;
            this.WaterMarkFiles.Text = "...";
            this.WaterMarkFiles.UseVisualStyleBackColor = true;
            this.WaterMarkFiles.Visible = false;
            this.WaterMarkFiles.Click += new System.EventHandler(this.WaterMarkFilesClick);
            this.WaterMarkFiles.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.WaterMarkFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.WaterMarkFiles.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.WaterMarkFiles.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.WaterMarkFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // WaterMark
            // 
            this.WaterMark.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.WaterMark.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.WaterMark.ForeColor = System.Drawing.Color.White;
            this.WaterMark.Location = new System.Drawing.Point(88, 30);
            this.WaterMark.Name = "WaterMark";
            this.WaterMark.ReadOnly = true;
            this.WaterMark.Size = new System.Drawing.Size(258, 25);
            this.WaterMark.TabIndex = 115;
            this.WaterMark.TextChanged += new System.EventHandler(this.WaterMarkTextChanged);
            // 
            // BMDDisplayMode
            // 
            this.BMDDisplayMode.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.BMDDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BMDDisplayMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BMDDisplayMode.ForeColor = System.Drawing.Color.White;
            this.BMDDisplayMode.FormattingEnabled = true;
            this.BMDDisplayMode.Items.AddRange(new object[] {
            "1080i 59.94",
            "720p 59.94",
            "1080i 50",
            "720p 50",
            "1080p 29.97",
            "1080p 25",
            "1080p 23.98"});
            this.BMDDisplayMode.Location = new System.Drawing.Point(280, 18);
            this.BMDDisplayMode.Name = "BMDDisplayMode";
            this.BMDDisplayMode.Size = new System.Drawing.Size(101, 23);
            this.BMDDisplayMode.TabIndex = 149;
            this.BMDDisplayMode.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // ChanName
            // 
            this.ChanName.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ChanName.ForeColor = System.Drawing.Color.White;
            this.ChanName.Location = new System.Drawing.Point(5, 19);
            this.ChanName.MaxLength = 30;
            this.ChanName.Name = "ChanName";
            this.ChanName.Size = new System.Drawing.Size(134, 20);
            this.ChanName.TabIndex = 147;
            this.ChanName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ChanName.TextChanged += new System.EventHandler(this.FixTextFields);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(575, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.TabIndex = 146;
            this.label12.Text = "TC Position";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(417, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 20);
            this.label6.TabIndex = 145;
            this.label6.Text = "TC Burn In";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ShowFrames
            // 
            this.ShowFrames.BackColor = System.Drawing.Color.Transparent;
            this.ShowFrames.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShowFrames.ForeColor = System.Drawing.Color.White;
            this.ShowFrames.Location = new System.Drawing.Point(711, 2);
            this.ShowFrames.Name = "ShowFrames";
            this.ShowFrames.Size = new System.Drawing.Size(79, 44);
            this.ShowFrames.TabIndex = 143;
            this.ShowFrames.Text = "Show Frames";
            this.ShowFrames.UseVisualStyleBackColor = false;
            this.ShowFrames.CheckedChanged += new System.EventHandler(this.ShowNetworkDrivesCheckedChanged);
            // 
            // TcPos
            // 
            this.TcPos.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.TcPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TcPos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TcPos.ForeColor = System.Drawing.Color.White;
            this.TcPos.FormattingEnabled = true;
            this.TcPos.Items.AddRange(new object[] {
            "Upper Center",
            "Upper Left",
            "Upper Right",
            "Lower Center",
            "Lower Left",
            "Lower Right",
            "Center"});
            this.TcPos.Location = new System.Drawing.Point(575, 18);
            this.TcPos.Name = "TcPos";
            this.TcPos.Size = new System.Drawing.Size(100, 23);
            this.TcPos.TabIndex = 141;
            this.TcPos.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // TcBurnIn
            // 
            this.TcBurnIn.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.TcBurnIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TcBurnIn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TcBurnIn.ForeColor = System.Drawing.Color.White;
            this.TcBurnIn.FormattingEnabled = true;
            this.TcBurnIn.Items.AddRange(new object[] {
            "Off",
            "Overlay",
            "Translucent 1",
            "Translucent 2",
            "No BG"});
            this.TcBurnIn.Location = new System.Drawing.Point(417, 18);
            this.TcBurnIn.Name = "TcBurnIn";
            this.TcBurnIn.Size = new System.Drawing.Size(116, 23);
            this.TcBurnIn.TabIndex = 139;
            this.TcBurnIn.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // ClipStoragePath
            // 
            this.ClipStoragePath.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClipStoragePath.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ClipStoragePath.ForeColor = System.Drawing.Color.White;
            this.ClipStoragePath.Location = new System.Drawing.Point(137, 429);
            this.ClipStoragePath.Name = "ClipStoragePath";
            this.ClipStoragePath.ReadOnly = true;
            this.ClipStoragePath.Size = new System.Drawing.Size(633, 25);
            this.ClipStoragePath.TabIndex = 137;
            this.ClipStoragePath.TextChanged += new System.EventHandler(this.ClipStoragePathTextChanged);
            // 
            // SetClipStoragePath
            // 
            this.SetClipStoragePath.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetClipStoragePath.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.SetClipStoragePath.Location = new System.Drawing.Point(776, 429);
            this.SetClipStoragePath.Name = "SetClipStoragePath";
            this.SetClipStoragePath.Size = new System.Drawing.Size(30, 25);
            this.SetClipStoragePath.TabIndex = 136;
            this.SetClipStoragePath.Text = "...";
            this.SetClipStoragePath.UseVisualStyleBackColor = true;
            this.SetClipStoragePath.Visible = false;
            this.SetClipStoragePath.Click += new System.EventHandler(this.SetClipStoragePathClick);
            this.SetClipStoragePath.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.SetClipStoragePath.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.SetClipStoragePath.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.SetClipStoragePath.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.SetClipStoragePath.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(20, 429);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 25);
            this.label4.TabIndex = 135;
            this.label4.Text = "Clip Storage Path";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeCodeGroup
            // 
            this.TimeCodeGroup.Controls.Add(this.SetLTCInput);
            this.TimeCodeGroup.Controls.Add(this.ShowLtc);
            this.TimeCodeGroup.Controls.Add(this.TimeOfDay);
            this.TimeCodeGroup.Controls.Add(this.LTC);
            this.TimeCodeGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeCodeGroup.ForeColor = System.Drawing.Color.White;
            this.TimeCodeGroup.Location = new System.Drawing.Point(370, 552);
            this.TimeCodeGroup.Name = "TimeCodeGroup";
            this.TimeCodeGroup.Size = new System.Drawing.Size(181, 68);
            this.TimeCodeGroup.TabIndex = 141;
            this.TimeCodeGroup.TabStop = false;
            this.TimeCodeGroup.Text = "Timecode";
            this.TimeCodeGroup.Visible = false;
            // 
            // SetLTCInput
            // 
            this.SetLTCInput.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetLTCInput.ForeColor = System.Drawing.Color.Black;
            this.SetLTCInput.Location = new System.Drawing.Point(124, 18);
            this.SetLTCInput.Name = "SetLTCInput";
            this.SetLTCInput.Size = new System.Drawing.Size(48, 42);
            this.SetLTCInput.TabIndex = 165;
            this.SetLTCInput.Text = "LTC Input";
            this.SetLTCInput.UseVisualStyleBackColor = true;
            this.SetLTCInput.Click += new System.EventHandler(this.SetLTCInputClick);
            this.SetLTCInput.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.SetLTCInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.SetLTCInput.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.SetLTCInput.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.SetLTCInput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // ShowLtc
            // 
            this.ShowLtc.ForeColor = System.Drawing.Color.White;
            this.ShowLtc.Location = new System.Drawing.Point(65, 39);
            this.ShowLtc.Name = "ShowLtc";
            this.ShowLtc.Size = new System.Drawing.Size(58, 24);
            this.ShowLtc.TabIndex = 164;
            this.ShowLtc.Text = "Show";
            this.ShowLtc.UseVisualStyleBackColor = true;
            // 
            // TimeOfDay
            // 
            this.TimeOfDay.BackColor = System.Drawing.Color.Transparent;
            this.TimeOfDay.Checked = true;
            this.TimeOfDay.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeOfDay.ForeColor = System.Drawing.Color.White;
            this.TimeOfDay.Location = new System.Drawing.Point(12, 16);
            this.TimeOfDay.Name = "TimeOfDay";
            this.TimeOfDay.Size = new System.Drawing.Size(98, 20);
            this.TimeOfDay.TabIndex = 88;
            this.TimeOfDay.TabStop = true;
            this.TimeOfDay.Text = "Time of Day";
            this.TimeOfDay.UseVisualStyleBackColor = false;
            this.TimeOfDay.CheckedChanged += new System.EventHandler(this.TimeOfDayCheckedChanged);
            // 
            // LTC
            // 
            this.LTC.BackColor = System.Drawing.Color.Transparent;
            this.LTC.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LTC.ForeColor = System.Drawing.Color.White;
            this.LTC.Location = new System.Drawing.Point(12, 40);
            this.LTC.Name = "LTC";
            this.LTC.Size = new System.Drawing.Size(50, 20);
            this.LTC.TabIndex = 89;
            this.LTC.Text = "LTC";
            this.LTC.UseVisualStyleBackColor = false;
            this.LTC.CheckedChanged += new System.EventHandler(this.LTCCheckedChanged);
            // 
            // WMOpacity
            // 
            this.WMOpacity.AutoSize = false;
            this.WMOpacity.BackColor = System.Drawing.Color.DimGray;
            this.WMOpacity.Location = new System.Drawing.Point(643, 24);
            this.WMOpacity.Maximum = 100;
            this.WMOpacity.Minimum = 5;
            this.WMOpacity.Name = "WMOpacity";
            this.WMOpacity.Size = new System.Drawing.Size(136, 28);
            this.WMOpacity.SmallChange = 5;
            this.WMOpacity.TabIndex = 142;
            this.WMOpacity.TickFrequency = 10;
            this.WMOpacity.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.WMOpacity.Value = 100;
            this.WMOpacity.ValueChanged += new System.EventHandler(this.TextOpacityValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(667, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 20);
            this.label2.TabIndex = 143;
            this.label2.Text = "Opacity";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WMScale
            // 
            this.WMScale.AutoSize = false;
            this.WMScale.BackColor = System.Drawing.Color.DimGray;
            this.WMScale.Location = new System.Drawing.Point(472, 24);
            this.WMScale.Maximum = 100;
            this.WMScale.Minimum = 30;
            this.WMScale.Name = "WMScale";
            this.WMScale.Size = new System.Drawing.Size(136, 28);
            this.WMScale.SmallChange = 10;
            this.WMScale.TabIndex = 144;
            this.WMScale.TickFrequency = 10;
            this.WMScale.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.WMScale.Value = 100;
            this.WMScale.Scroll += new System.EventHandler(this.WMScaleScroll);
            this.WMScale.ValueChanged += new System.EventHandler(this.TextOpacityValueChanged);
            this.WMScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WMScaleMouseUp);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(22, 292);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(134, 20);
            this.label9.TabIndex = 147;
            this.label9.Text = "Compression Quality";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CompressionQuality
            // 
            this.CompressionQuality.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.CompressionQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompressionQuality.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompressionQuality.ForeColor = System.Drawing.Color.White;
            this.CompressionQuality.FormattingEnabled = true;
            this.CompressionQuality.Items.AddRange(new object[] {
            "3 Mbs (Low)",
            "4 Mbs (Default)",
            "5 Mbs (High)",
            "6 Mbs (Highest)"});
            this.CompressionQuality.Location = new System.Drawing.Point(176, 292);
            this.CompressionQuality.Name = "CompressionQuality";
            this.CompressionQuality.Size = new System.Drawing.Size(122, 23);
            this.CompressionQuality.TabIndex = 148;
            this.CompressionQuality.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // WaterMarkText
            // 
            this.WaterMarkText.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.WaterMarkText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.WaterMarkText.ForeColor = System.Drawing.Color.White;
            this.WaterMarkText.Location = new System.Drawing.Point(88, 90);
            this.WaterMarkText.Name = "WaterMarkText";
            this.WaterMarkText.Size = new System.Drawing.Size(260, 25);
            this.WaterMarkText.TabIndex = 150;
            this.WaterMarkText.TextChanged += new System.EventHandler(this.WaterMarkTextChanged);
            // 
            // TextPos
            // 
            this.TextPos.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.TextPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TextPos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextPos.ForeColor = System.Drawing.Color.White;
            this.TextPos.FormattingEnabled = true;
            this.TextPos.Items.AddRange(new object[] {
            "Top",
            "Middle",
            "Bottom"});
            this.TextPos.Location = new System.Drawing.Point(352, 91);
            this.TextPos.Name = "TextPos";
            this.TextPos.Size = new System.Drawing.Size(64, 23);
            this.TextPos.TabIndex = 152;
            this.TextPos.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(500, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 20);
            this.label17.TabIndex = 158;
            this.label17.Text = "Scale";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaterMarkGroup
            // 
            this.WaterMarkGroup.Controls.Add(this.panel1);
            this.WaterMarkGroup.Controls.Add(this.WmFullFrame);
            this.WaterMarkGroup.Controls.Add(this.UseWaterMarkText);
            this.WaterMarkGroup.Controls.Add(this.UseWaterMarkFile);
            this.WaterMarkGroup.Controls.Add(this.TextOpacity);
            this.WaterMarkGroup.Controls.Add(this.TextScale);
            this.WaterMarkGroup.Controls.Add(this.label17);
            this.WaterMarkGroup.Controls.Add(this.WaterMark);
            this.WaterMarkGroup.Controls.Add(this.WMOpacity);
            this.WaterMarkGroup.Controls.Add(this.label2);
            this.WaterMarkGroup.Controls.Add(this.WMScale);
            this.WaterMarkGroup.Controls.Add(this.WaterMarkText);
            this.WaterMarkGroup.Controls.Add(this.TextPos);
            this.WaterMarkGroup.Controls.Add(this.WaterMarkFiles);
            this.WaterMarkGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaterMarkGroup.ForeColor = System.Drawing.Color.White;
            this.WaterMarkGroup.Location = new System.Drawing.Point(16, 111);
            this.WaterMarkGroup.Name = "WaterMarkGroup";
            this.WaterMarkGroup.Size = new System.Drawing.Size(801, 132);
            this.WaterMarkGroup.TabIndex = 160;
            this.WaterMarkGroup.TabStop = false;
            this.WaterMarkGroup.Text = "Water Marks";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Overlay);
            this.panel1.Controls.Add(this.Selfkey);
            this.panel1.Location = new System.Drawing.Point(88, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 26);
            this.panel1.TabIndex = 181;
            // 
            // WmFullFrame
            // 
            this.WmFullFrame.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.WmFullFrame.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WmFullFrame.ForeColor = System.Drawing.Color.White;
            this.WmFullFrame.Location = new System.Drawing.Point(354, 26);
            this.WmFullFrame.Name = "WmFullFrame";
            this.WmFullFrame.Size = new System.Drawing.Size(91, 30);
            this.WmFullFrame.TabIndex = 177;
            this.WmFullFrame.Text = "Fill Frame";
            this.WmFullFrame.UseVisualStyleBackColor = false;
            this.WmFullFrame.CheckedChanged += new System.EventHandler(this.WmFullFrameCheckedChanged);
            // 
            // UseWaterMarkText
            // 
            this.UseWaterMarkText.BackColor = System.Drawing.Color.Transparent;
            this.UseWaterMarkText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UseWaterMarkText.ForeColor = System.Drawing.Color.White;
            this.UseWaterMarkText.Location = new System.Drawing.Point(10, 92);
            this.UseWaterMarkText.Name = "UseWaterMarkText";
            this.UseWaterMarkText.Size = new System.Drawing.Size(56, 20);
            this.UseWaterMarkText.TabIndex = 176;
            this.UseWaterMarkText.Text = "Text";
            this.UseWaterMarkText.UseVisualStyleBackColor = false;
            this.UseWaterMarkText.CheckedChanged += new System.EventHandler(this.WaterMarkOrTextCheckedChanged);
            // 
            // UseWaterMarkFile
            // 
            this.UseWaterMarkFile.BackColor = System.Drawing.Color.Transparent;
            this.UseWaterMarkFile.Checked = true;
            this.UseWaterMarkFile.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UseWaterMarkFile.ForeColor = System.Drawing.Color.White;
            this.UseWaterMarkFile.Location = new System.Drawing.Point(8, 22);
            this.UseWaterMarkFile.Name = "UseWaterMarkFile";
            this.UseWaterMarkFile.Size = new System.Drawing.Size(64, 38);
            this.UseWaterMarkFile.TabIndex = 175;
            this.UseWaterMarkFile.TabStop = true;
            this.UseWaterMarkFile.Text = "Water Mark";
            this.UseWaterMarkFile.UseVisualStyleBackColor = false;
            this.UseWaterMarkFile.CheckedChanged += new System.EventHandler(this.WaterMarkOrTextCheckedChanged);
            // 
            // TextOpacity
            // 
            this.TextOpacity.AutoSize = false;
            this.TextOpacity.BackColor = System.Drawing.Color.DimGray;
            this.TextOpacity.Location = new System.Drawing.Point(645, 90);
            this.TextOpacity.Maximum = 100;
            this.TextOpacity.Minimum = 5;
            this.TextOpacity.Name = "TextOpacity";
            this.TextOpacity.Size = new System.Drawing.Size(136, 28);
            this.TextOpacity.SmallChange = 5;
            this.TextOpacity.TabIndex = 161;
            this.TextOpacity.TickFrequency = 10;
            this.TextOpacity.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.TextOpacity.Value = 100;
            this.TextOpacity.ValueChanged += new System.EventHandler(this.TextOpacityValueChanged);
            // 
            // TextScale
            // 
            this.TextScale.AutoSize = false;
            this.TextScale.BackColor = System.Drawing.Color.DimGray;
            this.TextScale.Location = new System.Drawing.Point(472, 90);
            this.TextScale.Maximum = 100;
            this.TextScale.Minimum = 30;
            this.TextScale.Name = "TextScale";
            this.TextScale.Size = new System.Drawing.Size(136, 28);
            this.TextScale.SmallChange = 10;
            this.TextScale.TabIndex = 159;
            this.TextScale.TickFrequency = 10;
            this.TextScale.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.TextScale.Value = 100;
            this.TextScale.ValueChanged += new System.EventHandler(this.TextOpacityValueChanged);
            this.TextScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Text1ScaleMouseUp);
            // 
            // FieldOnOff1
            // 
            this.FieldOnOff1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.FieldOnOff1.Enabled = false;
            this.FieldOnOff1.ForeColor = System.Drawing.Color.White;
            this.FieldOnOff1.Location = new System.Drawing.Point(156, 328);
            this.FieldOnOff1.Name = "FieldOnOff1";
            this.FieldOnOff1.Size = new System.Drawing.Size(20, 24);
            this.FieldOnOff1.TabIndex = 0;
            this.FieldOnOff1.UseVisualStyleBackColor = false;
            this.FieldOnOff1.CheckedChanged += new System.EventHandler(this.FieldOnOff1CheckedChanged);
            // 
            // FieldText1
            // 
            this.FieldText1.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldText1.Enabled = false;
            this.FieldText1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FieldText1.ForeColor = System.Drawing.Color.White;
            this.FieldText1.Location = new System.Drawing.Point(176, 333);
            this.FieldText1.MaxLength = 40;
            this.FieldText1.Name = "FieldText1";
            this.FieldText1.Size = new System.Drawing.Size(96, 25);
            this.FieldText1.TabIndex = 138;
            this.FieldText1.Text = "Act";
            this.FieldText1.TextChanged += new System.EventHandler(this.FixTextFields);
            // 
            // FieldText2
            // 
            this.FieldText2.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldText2.Enabled = false;
            this.FieldText2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FieldText2.ForeColor = System.Drawing.Color.White;
            this.FieldText2.Location = new System.Drawing.Point(377, 333);
            this.FieldText2.MaxLength = 40;
            this.FieldText2.Name = "FieldText2";
            this.FieldText2.Size = new System.Drawing.Size(96, 25);
            this.FieldText2.TabIndex = 164;
            this.FieldText2.Text = "Scene";
            this.FieldText2.TextChanged += new System.EventHandler(this.FixTextFields);
            // 
            // FieldOnOff2
            // 
            this.FieldOnOff2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.FieldOnOff2.Enabled = false;
            this.FieldOnOff2.ForeColor = System.Drawing.Color.White;
            this.FieldOnOff2.Location = new System.Drawing.Point(357, 333);
            this.FieldOnOff2.Name = "FieldOnOff2";
            this.FieldOnOff2.Size = new System.Drawing.Size(20, 24);
            this.FieldOnOff2.TabIndex = 163;
            this.FieldOnOff2.UseVisualStyleBackColor = false;
            this.FieldOnOff2.CheckedChanged += new System.EventHandler(this.FieldOnOff1CheckedChanged);
            // 
            // FieldText3
            // 
            this.FieldText3.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldText3.Enabled = false;
            this.FieldText3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FieldText3.ForeColor = System.Drawing.Color.White;
            this.FieldText3.Location = new System.Drawing.Point(565, 331);
            this.FieldText3.MaxLength = 40;
            this.FieldText3.Name = "FieldText3";
            this.FieldText3.Size = new System.Drawing.Size(96, 25);
            this.FieldText3.TabIndex = 166;
            this.FieldText3.Text = "Take";
            this.FieldText3.TextChanged += new System.EventHandler(this.FixTextFields);
            // 
            // FieldOnOff3
            // 
            this.FieldOnOff3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.FieldOnOff3.Enabled = false;
            this.FieldOnOff3.ForeColor = System.Drawing.Color.White;
            this.FieldOnOff3.Location = new System.Drawing.Point(545, 331);
            this.FieldOnOff3.Name = "FieldOnOff3";
            this.FieldOnOff3.Size = new System.Drawing.Size(20, 24);
            this.FieldOnOff3.TabIndex = 165;
            this.FieldOnOff3.UseVisualStyleBackColor = false;
            this.FieldOnOff3.CheckedChanged += new System.EventHandler(this.FieldOnOff1CheckedChanged);
            // 
            // DefaultClipNaming
            // 
            this.DefaultClipNaming.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DefaultClipNaming.Location = new System.Drawing.Point(669, 331);
            this.DefaultClipNaming.Name = "DefaultClipNaming";
            this.DefaultClipNaming.Size = new System.Drawing.Size(110, 52);
            this.DefaultClipNaming.TabIndex = 167;
            this.DefaultClipNaming.Text = "Default Clip Name Fields";
            this.DefaultClipNaming.UseVisualStyleBackColor = true;
            this.DefaultClipNaming.Visible = false;
            this.DefaultClipNaming.Click += new System.EventHandler(this.DefaultClipNamingClick);
            this.DefaultClipNaming.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.DefaultClipNaming.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.DefaultClipNaming.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.DefaultClipNaming.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.DefaultClipNaming.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // TemplateNaming
            // 
            this.TemplateNaming.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.TemplateNaming.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TemplateNaming.ForeColor = System.Drawing.Color.White;
            this.TemplateNaming.Location = new System.Drawing.Point(20, 331);
            this.TemplateNaming.Name = "TemplateNaming";
            this.TemplateNaming.Size = new System.Drawing.Size(132, 24);
            this.TemplateNaming.TabIndex = 168;
            this.TemplateNaming.Text = "Template Naming";
            this.TemplateNaming.UseVisualStyleBackColor = false;
            this.TemplateNaming.CheckedChanged += new System.EventHandler(this.TemplateNamingCheckedChanged);
            // 
            // ResSel
            // 
            this.ResSel.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ResSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResSel.DropDownWidth = 120;
            this.ResSel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResSel.ForeColor = System.Drawing.Color.White;
            this.ResSel.FormattingEnabled = true;
            this.ResSel.Items.AddRange(new object[] {
            "960x540 (default)",
            "Native Resolution"});
            this.ResSel.Location = new System.Drawing.Point(236, 541);
            this.ResSel.Name = "ResSel";
            this.ResSel.Size = new System.Drawing.Size(118, 23);
            this.ResSel.TabIndex = 169;
            this.ResSel.Visible = false;
            this.ResSel.SelectedIndexChanged += new System.EventHandler(this.BMDDisplayModeSelectedIndexChanged);
            // 
            // RecResolutionLabel
            // 
            this.RecResolutionLabel.BackColor = System.Drawing.Color.Transparent;
            this.RecResolutionLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecResolutionLabel.ForeColor = System.Drawing.Color.White;
            this.RecResolutionLabel.Location = new System.Drawing.Point(112, 543);
            this.RecResolutionLabel.Name = "RecResolutionLabel";
            this.RecResolutionLabel.Size = new System.Drawing.Size(120, 20);
            this.RecResolutionLabel.TabIndex = 170;
            this.RecResolutionLabel.Text = "Record  Resolution";
            this.RecResolutionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RecResolutionLabel.Visible = false;
            // 
            // ChannelSelect
            // 
            this.ChannelSelect.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ChannelSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelSelect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChannelSelect.ForeColor = System.Drawing.Color.White;
            this.ChannelSelect.FormattingEnabled = true;
            this.ChannelSelect.Location = new System.Drawing.Point(376, 12);
            this.ChannelSelect.Name = "ChannelSelect";
            this.ChannelSelect.Size = new System.Drawing.Size(180, 29);
            this.ChannelSelect.TabIndex = 171;
            this.ChannelSelect.DropDown += new System.EventHandler(this.ChannelSelectDropDown);
            this.ChannelSelect.SelectedIndexChanged += new System.EventHandler(this.ChannelSelectSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(245, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 26);
            this.label1.TabIndex = 172;
            this.label1.Text = "Select Channel";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpdateSettings
            // 
            this.UpdateSettings.Enabled = false;
            this.UpdateSettings.Location = new System.Drawing.Point(14, 474);
            this.UpdateSettings.Name = "UpdateSettings";
            this.UpdateSettings.Size = new System.Drawing.Size(68, 44);
            this.UpdateSettings.TabIndex = 173;
            this.UpdateSettings.Text = "Update";
            this.UpdateSettings.UseVisualStyleBackColor = true;
            this.UpdateSettings.Click += new System.EventHandler(this.UpdateClick);
            this.UpdateSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.UpdateSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.UpdateSettings.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.UpdateSettings.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.UpdateSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // Exit
            // 
            this.Exit.Location = new System.Drawing.Point(743, 472);
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(68, 44);
            this.Exit.TabIndex = 174;
            this.Exit.Text = "Exit";
            this.Exit.UseVisualStyleBackColor = true;
            this.Exit.Click += new System.EventHandler(this.ExitClick);
            this.Exit.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPaint);
            this.Exit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.Exit.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
            this.Exit.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.Exit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseUp);
            // 
            // FieldUpDown3
            // 
            this.FieldUpDown3.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldUpDown3.ForeColor = System.Drawing.Color.White;
            this.FieldUpDown3.Location = new System.Drawing.Point(565, 361);
            this.FieldUpDown3.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.FieldUpDown3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown3.Name = "FieldUpDown3";
            this.FieldUpDown3.Size = new System.Drawing.Size(98, 20);
            this.FieldUpDown3.TabIndex = 177;
            this.FieldUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FieldUpDown3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown3.ValueChanged += new System.EventHandler(this.FieldUpDown3ValueChanged);
            // 
            // FieldUpDown1
            // 
            this.FieldUpDown1.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldUpDown1.ForeColor = System.Drawing.Color.White;
            this.FieldUpDown1.Location = new System.Drawing.Point(176, 361);
            this.FieldUpDown1.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.FieldUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown1.Name = "FieldUpDown1";
            this.FieldUpDown1.Size = new System.Drawing.Size(98, 20);
            this.FieldUpDown1.TabIndex = 175;
            this.FieldUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FieldUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown1.ValueChanged += new System.EventHandler(this.FieldUpDown1ValueChanged);
            // 
            // FieldUpDown2
            // 
            this.FieldUpDown2.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.FieldUpDown2.ForeColor = System.Drawing.Color.White;
            this.FieldUpDown2.Location = new System.Drawing.Point(377, 361);
            this.FieldUpDown2.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.FieldUpDown2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown2.Name = "FieldUpDown2";
            this.FieldUpDown2.Size = new System.Drawing.Size(98, 20);
            this.FieldUpDown2.TabIndex = 176;
            this.FieldUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FieldUpDown2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.FieldUpDown2.ValueChanged += new System.EventHandler(this.FieldUpDown2ValueChanged);
            // 
            // CheckInRecord
            // 
            this.CheckInRecord.Enabled = true;
            this.CheckInRecord.Interval = 250;
            this.CheckInRecord.Tick += new System.EventHandler(this.CheckInRecordTick);
            // 
            // ShowClipPathInCL
            // 
            this.ShowClipPathInCL.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ShowClipPathInCL.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ShowClipPathInCL.ForeColor = System.Drawing.Color.White;
            this.ShowClipPathInCL.Location = new System.Drawing.Point(330, 394);
            this.ShowClipPathInCL.Name = "ShowClipPathInCL";
            this.ShowClipPathInCL.Size = new System.Drawing.Size(178, 22);
            this.ShowClipPathInCL.TabIndex = 178;
            this.ShowClipPathInCL.Text = "Show Clip Path in Cliplist";
            this.ShowClipPathInCL.UseVisualStyleBackColor = false;
            // 
            // ChanInfoPanel
            // 
            this.ChanInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.ChanInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ChanInfoPanel.Controls.Add(this.label7);
            this.ChanInfoPanel.Controls.Add(this.RecChanType);
            this.ChanInfoPanel.Controls.Add(this.label11);
            this.ChanInfoPanel.Controls.Add(this.ChanName);
            this.ChanInfoPanel.Controls.Add(this.TcBurnIn);
            this.ChanInfoPanel.Controls.Add(this.TcPos);
            this.ChanInfoPanel.Controls.Add(this.ShowFrames);
            this.ChanInfoPanel.Controls.Add(this.BMDDisplayMode);
            this.ChanInfoPanel.Controls.Add(this.label6);
            this.ChanInfoPanel.Controls.Add(this.label12);
            this.ChanInfoPanel.Controls.Add(this.label3);
            this.ChanInfoPanel.Location = new System.Drawing.Point(14, 53);
            this.ChanInfoPanel.Name = "ChanInfoPanel";
            this.ChanInfoPanel.Size = new System.Drawing.Size(801, 53);
            this.ChanInfoPanel.TabIndex = 179;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(152, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 20);
            this.label7.TabIndex = 154;
            this.label7.Text = "Source";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RecChanType
            // 
            this.RecChanType.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.RecChanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RecChanType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecChanType.ForeColor = System.Drawing.Color.White;
            this.RecChanType.FormattingEnabled = true;
            this.RecChanType.Items.AddRange(new object[] {
            "DeckLink",
            "NDI"});
            this.RecChanType.Location = new System.Drawing.Point(152, 18);
            this.RecChanType.Name = "RecChanType";
            this.RecChanType.Size = new System.Drawing.Size(93, 23);
            this.RecChanType.TabIndex = 152;
            this.RecChanType.SelectedIndexChanged += new System.EventHandler(this.RecChanTypeSelectedIndexChanged);
            this.RecChanType.MouseEnter += new System.EventHandler(this.RecChanTypeMouseEnter);
            // 
            // BuildDateLabel
            // 
            this.BuildDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.BuildDateLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BuildDateLabel.ForeColor = System.Drawing.Color.White;
            this.BuildDateLabel.Location = new System.Drawing.Point(98, 482);
            this.BuildDateLabel.Name = "BuildDateLabel";
            this.BuildDateLabel.Size = new System.Drawing.Size(298, 25);
            this.BuildDateLabel.TabIndex = 180;
            this.BuildDateLabel.Text = "Build Date:";
            this.BuildDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChanNameFirst
            // 
            this.ChanNameFirst.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ChanNameFirst.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ChanNameFirst.ForeColor = System.Drawing.Color.White;
            this.ChanNameFirst.Location = new System.Drawing.Point(126, 385);
            this.ChanNameFirst.Name = "ChanNameFirst";
            this.ChanNameFirst.Size = new System.Drawing.Size(180, 40);
            this.ChanNameFirst.TabIndex = 181;
            this.ChanNameFirst.Text = "Channel Name in Front";
            this.ChanNameFirst.UseVisualStyleBackColor = false;
            this.ChanNameFirst.CheckedChanged += new System.EventHandler(this.FieldOnOff1CheckedChanged);
            // 
            // AppendDateTime
            // 
            this.AppendDateTime.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.AppendDateTime.ForeColor = System.Drawing.Color.White;
            this.AppendDateTime.Location = new System.Drawing.Point(585, 525);
            this.AppendDateTime.Name = "AppendDateTime";
            this.AppendDateTime.Size = new System.Drawing.Size(221, 42);
            this.AppendDateTime.TabIndex = 182;
            this.AppendDateTime.Text = "Append Date/Time to Clip Name";
            this.AppendDateTime.UseVisualStyleBackColor = true;
            this.AppendDateTime.Visible = false;
            this.AppendDateTime.CheckedChanged += new System.EventHandler(this.FieldOnOff1CheckedChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label5.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(20, 256);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(793, 24);
            this.label5.TabIndex = 183;
            this.label5.Text = "Global Settings";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(16, 252);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(801, 214);
            this.panel2.TabIndex = 184;
            // 
            // Setup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(829, 530);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.AppendDateTime);
            this.Controls.Add(this.ChanNameFirst);
            this.Controls.Add(this.BuildDateLabel);
            this.Controls.Add(this.ShowClipPathInCL);
            this.Controls.Add(this.FieldUpDown3);
            this.Controls.Add(this.FieldUpDown1);
            this.Controls.Add(this.FieldUpDown2);
            this.Controls.Add(this.Exit);
            this.Controls.Add(this.UpdateSettings);
            this.Controls.Add(this.ChannelSelect);
            this.Controls.Add(this.RecResolutionLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ResSel);
            this.Controls.Add(this.DefaultClipNaming);
            this.Controls.Add(this.FieldText3);
            this.Controls.Add(this.FieldOnOff3);
            this.Controls.Add(this.FieldText2);
            this.Controls.Add(this.FieldOnOff2);
            this.Controls.Add(this.FieldText1);
            this.Controls.Add(this.FieldOnOff1);
            this.Controls.Add(this.CompressionQuality);
            this.Controls.Add(this.WaterMarkGroup);
            this.Controls.Add(this.TimeCodeGroup);
            this.Controls.Add(this.ClipStoragePath);
            this.Controls.Add(this.SetClipStoragePath);
            this.Controls.Add(this.ShowNetworkDrives);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.TemplateNaming);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ChanInfoPanel);
            this.Controls.Add(this.panel2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupFormClosing);
            this.Load += new System.EventHandler(this.SetupLoad);
            this.Shown += new System.EventHandler(this.SetupShown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SetupKeyUp);
            this.TimeCodeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WMOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMScale)).EndInit();
            this.WaterMarkGroup.ResumeLayout(false);
            this.WaterMarkGroup.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldUpDown2)).EndInit();
            this.ChanInfoPanel.ResumeLayout(false);
            this.ChanInfoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button SetClipStoragePath;
        private System.Windows.Forms.TextBox ClipStoragePath;
        private System.Windows.Forms.TextBox WaterMark;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button WaterMarkFiles;
        private System.Windows.Forms.RadioButton Overlay;
        private System.Windows.Forms.RadioButton Selfkey;
        private System.Windows.Forms.RadioButton UseWaterMarkFile;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox ShowNetworkDrives;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ShowFrames;
        private System.Windows.Forms.ComboBox TcPos;
        private System.Windows.Forms.ComboBox TcBurnIn;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox TimeCodeGroup;
        private System.Windows.Forms.RadioButton TimeOfDay;
        private System.Windows.Forms.RadioButton LTC;
        private System.Windows.Forms.TrackBar WMOpacity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar WMScale;
        private System.Windows.Forms.ComboBox CompressionQuality;
        private System.Windows.Forms.TextBox WaterMarkText;
        private System.Windows.Forms.RadioButton UseWaterMarkText;
        private System.Windows.Forms.ComboBox TextPos;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox WaterMarkGroup;
        private System.Windows.Forms.TrackBar TextOpacity;
        private System.Windows.Forms.TrackBar TextScale;
        private System.Windows.Forms.CheckBox FieldOnOff1;
        private System.Windows.Forms.TextBox FieldText1;
        private System.Windows.Forms.TextBox FieldText2;
        private System.Windows.Forms.CheckBox FieldOnOff2;
        private System.Windows.Forms.TextBox FieldText3;
        private System.Windows.Forms.CheckBox FieldOnOff3;
        private System.Windows.Forms.Button DefaultClipNaming;
        private System.Windows.Forms.CheckBox TemplateNaming;
        private System.Windows.Forms.TextBox ChanName;
        private System.Windows.Forms.ComboBox BMDDisplayMode;
        private System.Windows.Forms.ComboBox ResSel;
        private System.Windows.Forms.Label RecResolutionLabel;
        private System.Windows.Forms.CheckBox ShowLtc;
        private System.Windows.Forms.Button SetLTCInput;
        private System.Windows.Forms.ComboBox ChannelSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button UpdateSettings;
        private System.Windows.Forms.Button Exit;
        private System.Windows.Forms.NumericUpDown FieldUpDown3;
        private System.Windows.Forms.NumericUpDown FieldUpDown1;
        private System.Windows.Forms.NumericUpDown FieldUpDown2;
        private System.Windows.Forms.Timer CheckInRecord;
        private System.Windows.Forms.CheckBox WmFullFrame;
        private System.Windows.Forms.CheckBox ShowClipPathInCL;
        private System.Windows.Forms.Panel ChanInfoPanel;
        private System.Windows.Forms.Label BuildDateLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ChanNameFirst;
        private System.Windows.Forms.CheckBox AppendDateTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox RecChanType;
        private System.Windows.Forms.Panel panel2;
    }
}
