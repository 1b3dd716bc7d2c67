namespace Screener_Remote
{
    partial class ChanUI
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Check = new System.Windows.Forms.Button();
            this.RecStop = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ChanName = new System.Windows.Forms.Label();
            this.ClipName = new System.Windows.Forms.Label();
            this.CurTc = new System.Windows.Forms.Label();
            this.RecDur = new System.Windows.Forms.Label();
            this.Preview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Preview)).BeginInit();
            this.SuspendLayout();
            // 
            // Check
            // 
            this.Check.Location = new System.Drawing.Point(8, 40);
            this.Check.Name = "Check";
            this.Check.Size = new System.Drawing.Size(48, 48);
            this.Check.TabIndex = 0;
            this.Check.Text = "Check";
            this.Check.UseVisualStyleBackColor = true;
            this.Check.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckPaint);
            this.Check.Click += new System.EventHandler(this.CheckClick);
            // 
            // RecStop
            // 
            this.RecStop.Location = new System.Drawing.Point(64, 40);
            this.RecStop.Name = "RecStop";
            this.RecStop.Size = new System.Drawing.Size(48, 48);
            this.RecStop.TabIndex = 1;
            this.RecStop.Text = "RecStop";
            this.RecStop.UseVisualStyleBackColor = true;
            this.RecStop.Paint += new System.Windows.Forms.PaintEventHandler(this.RecStopPaint);
            this.RecStop.Click += new System.EventHandler(this.RecStopClick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Channel";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(16, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Clip Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(120, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Current TC";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(120, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 23);
            this.label4.TabIndex = 5;
            this.label4.Text = "Rec Duration";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChanName
            // 
            this.ChanName.BackColor = System.Drawing.Color.Black;
            this.ChanName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ChanName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChanName.ForeColor = System.Drawing.Color.White;
            this.ChanName.Location = new System.Drawing.Point(100, 8);
            this.ChanName.Name = "ChanName";
            this.ChanName.Size = new System.Drawing.Size(224, 24);
            this.ChanName.TabIndex = 6;
            this.ChanName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChanName.Paint += new System.Windows.Forms.PaintEventHandler(this.TextPaint);
            // 
            // ClipName
            // 
            this.ClipName.BackColor = System.Drawing.Color.Black;
            this.ClipName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ClipName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClipName.ForeColor = System.Drawing.Color.White;
            this.ClipName.Location = new System.Drawing.Point(100, 104);
            this.ClipName.Name = "ClipName";
            this.ClipName.Size = new System.Drawing.Size(224, 24);
            this.ClipName.TabIndex = 7;
            this.ClipName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClipName.Paint += new System.Windows.Forms.PaintEventHandler(this.TextPaint);
            // 
            // CurTc
            // 
            this.CurTc.BackColor = System.Drawing.Color.Transparent;
            this.CurTc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CurTc.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurTc.ForeColor = System.Drawing.Color.White;
            this.CurTc.Location = new System.Drawing.Point(219, 40);
            this.CurTc.Name = "CurTc";
            this.CurTc.Size = new System.Drawing.Size(96, 24);
            this.CurTc.TabIndex = 8;
            this.CurTc.Text = "00:00:00:00";
            this.CurTc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CurTc.Paint += new System.Windows.Forms.PaintEventHandler(this.TextPaint);
            // 
            // RecDur
            // 
            this.RecDur.BackColor = System.Drawing.Color.Transparent;
            this.RecDur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.RecDur.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecDur.ForeColor = System.Drawing.Color.White;
            this.RecDur.Location = new System.Drawing.Point(219, 72);
            this.RecDur.Name = "RecDur";
            this.RecDur.Size = new System.Drawing.Size(96, 24);
            this.RecDur.TabIndex = 9;
            this.RecDur.Text = "00:00:00:00";
            this.RecDur.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RecDur.Paint += new System.Windows.Forms.PaintEventHandler(this.TextPaint);
            // 
            // Preview
            // 
            this.Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Preview.Location = new System.Drawing.Point(328, 1);
            this.Preview.Name = "Preview";
            this.Preview.Size = new System.Drawing.Size(240, 135);
            this.Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Preview.TabIndex = 10;
            this.Preview.TabStop = false;
            this.Preview.Visible = false;
            // 
            // ChanUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.Preview);
            this.Controls.Add(this.RecDur);
            this.Controls.Add(this.CurTc);
            this.Controls.Add(this.ClipName);
            this.Controls.Add(this.ChanName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RecStop);
            this.Controls.Add(this.Check);
            this.Name = "ChanUI";
            this.Size = new System.Drawing.Size(570, 136);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChanUIPaint);
            this.Resize += new System.EventHandler(this.ChanUIResize);
            ((System.ComponentModel.ISupportInitialize)(this.Preview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button Check;
        internal System.Windows.Forms.Button RecStop;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label ChanName;
        internal System.Windows.Forms.Label ClipName;
        internal System.Windows.Forms.Label CurTc;
        internal System.Windows.Forms.Label RecDur;
        internal System.Windows.Forms.PictureBox Preview;
    }
}
