/*
 * Shows a modal keypad dialog for typing a timecode as a string of digits. Digit buttons and keys
 * append to MyTc, and every change calls DispTc, which keeps the last eight digits and groups them
 * in pairs with colons, putting a + or - in front when a trim sign is chosen. TcInputKeyDown maps
 * keyboard keys onto the buttons through PerformClick, so mouse and keyboard share one path.
 * OkClick pads the digits to eight, renders them, copies the shown text into RetTc and closes with
 * DialogResult.OK. Every button is custom-painted from a 0/1/2 state kept in its Tag by the mouse
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Screener_Remote
{
    public class TcInput : Form
    {
        /// <summary>
        /// Plus and Minus overwrite each other, so at most one sign shows; only ClearClick sets it
        /// back to 0, and backspacing leaves it.
        /// </summary>
        private int trimtype; // 0-Off, 1-plus, 2-minus
        private System.ComponentModel.IContainer components;
        private Button Cancel;
        private Button Ok;
        private Button Clear;
        private Button ClearEntry;
        private Button Zero;
        private Button Nine;
        private Button Eight;
        private Button Seven;
        private Button Six;
        private Button Five;
        private Button Four;
        private Button Three;
        private Button Two;
        private Button One;
        private Label TCDisplay;
        private Button DoubleZero;
        private Button Minus;
        private Button Plus;
        /// <summary>
        /// Set only by OkClick, to the formatted display text such as "+00:01:23:45", not the raw
        /// digits; it is never assigned when the dialog is cancelled.
        /// </summary>
        public string RetTc { get; set; }
        /// <summary>
        /// Raw digits with the newest last and no separators; an append can make it longer than
        /// eight until DispTc trims it.
        /// </summary>
        private string MyTc = "";
        /// <summary>
        /// Used only before the last pair; the other separators are a literal ":", so changing this
        /// alters only the final one.
        /// </summary>
        private string sep = ":";             // separator for display

        public TcInput(string title)
        {
            InitializeComponent();
            // A null or empty title keeps the "TC Input" caption set in InitializeComponent.
            if (!String.IsNullOrEmpty(title))
            {
                Text = title;
            }
        }

        private void TcInputLoad(object sender, EventArgs e)
        {
            TCDisplay.Focus();
        }

        // display numeric timecode, with trim sign if set
        private void DispTc()
        {
            string display;

            // Keeps the newest eight digits, so "123456789" becomes "23456789" and typing past
            // eight scrolls the oldest digits off the left.
            if (MyTc.Length > 8)                                       // limit length
            {
                MyTc = MyTc.Substring(MyTc.Length - 8, 8);
            }

            int i = MyTc.Length;
            // Groups in pairs from the right, so odd lengths get one leading digit: "12345" shows
            // "1:23:45" and "1234" shows "12:34". An empty string falls to default, so a sign can
            // show alone, as "+".
            switch (i)
            {
                case 1:
                    display = MyTc;
                    break;
                case 2:
                    display = MyTc;
                    break;
                case 3:
                    display = MyTc.Substring(0, 1) + sep + MyTc.Substring(1, 2);
                    break;
                case 4:
                    display = MyTc.Substring(0, 2) + sep + MyTc.Substring(2, 2);
                    break;
                case 5:
                    display = MyTc.Substring(0, 1) + ":" + MyTc.Substring(1, 2) + sep + MyTc.Substring(3, 2);
                    break;
                case 6:
                    display = MyTc.Substring(0, 2) + ":" + MyTc.Substring(2, 2) + sep + MyTc.Substring(4, 2);
                    break;
                case 7:
                    display = MyTc.Substring(0, 1) + ":" + MyTc.Substring(1, 2) + ":" + MyTc.Substring(3, 2) + sep + MyTc.Substring(5, 2);
                    break;
                case 8:
                    display = MyTc.Substring(0, 2) + ":" + MyTc.Substring(2, 2) + ":" + MyTc.Substring(4, 2) + sep + MyTc.Substring(6, 2);
                    break;
                default:
                    display = "";
                    break;
            }
            if (trimtype == 1)
            {
                display = "+" + display;
            }
            if (trimtype == 2)
            {
                display = "-" + display;
            }
            TCDisplay.Text = display;
            TCDisplay.Focus();
        }

        // add 0 to encoded
        private void ZeroClick(object sender, EventArgs e)
        {
            MyTc += "0";
            DispTc();
        }

        // add 00 to encoded
        private void DoubleZeroClick(object sender, EventArgs e)
        {
            MyTc += "00";
            DispTc();
        }

        // plustrim
        private void PlusClick(object sender, EventArgs e)
        {
            trimtype = 1;
            DispTc();
        }

        private void MinusClick(object sender, EventArgs e)
        {
            trimtype = 2;
            DispTc();
        }

        // add 1 to encoded
        private void OneClick(object sender, EventArgs e)
        {
            MyTc += "1";
            DispTc();
        }

        // add 2 to encoded
        private void TwoClick(object sender, EventArgs e)
        {
            MyTc += "2";
            DispTc();
        }

        // add 3 to encoded
        private void ThreeClick(object sender, EventArgs e)
        {
            MyTc += "3";
            DispTc();
        }

        // add 4 to encoded
        private void FourClick(object sender, EventArgs e)
        {
            MyTc += "4";
            DispTc();
        }

        // add 5 to encoded
        private void FiveClick(object sender, EventArgs e)
        {
            MyTc += "5";
            DispTc();
        }

        // add 6 to encoded
        private void SixClick(object sender, EventArgs e)
        {
            MyTc += "6";
            DispTc();
        }

        // add 7 to encoded
        private void SevenClick(object sender, EventArgs e)
        {
            MyTc += "7";
            DispTc();
        }

        // add 8 to encoded
        private void EightClick(object sender, EventArgs e)
        {
            MyTc += "8";
            DispTc();
        }

        // add 9 to encoded
        private void NineClick(object sender, EventArgs e)
        {
            MyTc += "9";
            DispTc();
        }

        // remove 1 character
        private void ClearEntryClick(object sender, EventArgs e)
        {
            if (MyTc == null)
            {
                return;
            }

            if (MyTc.Length < 1)
            {
                return;
            }

            // Drops the newest digit, e.g. "1234" becomes "123" and shows "1:23".
            MyTc = MyTc.Substring(0, MyTc.Length - 1);
            DispTc();
        }

        // reset encoded
        private void ClearClick(object sender, EventArgs e)
        {
            MyTc = "";
            trimtype = 0;
            DispTc();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this form handler sees the keys; routing
        /// them through PerformClick runs the same Click handlers the mouse does.
        /// </summary>
        private void TcInputKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1) { One.PerformClick(); }
            if (e.KeyCode == Keys.D2) { Two.PerformClick(); }
            if (e.KeyCode == Keys.D3) { Three.PerformClick(); }
            if (e.KeyCode == Keys.D4) { Four.PerformClick(); }
            if (e.KeyCode == Keys.D5) { Five.PerformClick(); }
            if (e.KeyCode == Keys.D6) { Six.PerformClick(); }
            if (e.KeyCode == Keys.D7) { Seven.PerformClick(); }
            if (e.KeyCode == Keys.D8) { Eight.PerformClick(); }
            if (e.KeyCode == Keys.D9) { Nine.PerformClick(); }
            if (e.KeyCode == Keys.D0) { Zero.PerformClick(); }
            if (e.KeyCode == Keys.NumPad1) { One.PerformClick(); }
            if (e.KeyCode == Keys.NumPad2) { Two.PerformClick(); }
            if (e.KeyCode == Keys.NumPad3) { Three.PerformClick(); }
            if (e.KeyCode == Keys.NumPad4) { Four.PerformClick(); }
            if (e.KeyCode == Keys.NumPad5) { Five.PerformClick(); }
            if (e.KeyCode == Keys.NumPad6) { Six.PerformClick(); }
            if (e.KeyCode == Keys.NumPad7) { Seven.PerformClick(); }
            if (e.KeyCode == Keys.NumPad8) { Eight.PerformClick(); }
            if (e.KeyCode == Keys.NumPad9) { Nine.PerformClick(); }
            if (e.KeyCode == Keys.NumPad0) { Zero.PerformClick(); }
            if (e.KeyCode == Keys.Back) { ClearEntry.PerformClick(); }
            if (e.KeyCode == Keys.Return) { Ok.PerformClick(); }
            if (e.KeyCode == Keys.Return) { Ok.PerformClick(); }
            if (e.KeyCode == Keys.Escape) { Cancel.PerformClick(); }
            // Numpad decimal appends "00" directly, the same effect as the DoubleZero button.
            if (e.KeyCode == Keys.Decimal)
            {
                MyTc += "00";
                DispTc();
            }
            if (e.KeyCode == Keys.OemMinus) { Minus.PerformClick(); }
            if (e.KeyCode == Keys.Oemplus) { Plus.PerformClick(); }
            if (e.KeyCode == Keys.Subtract) { Minus.PerformClick(); }
            if (e.KeyCode == Keys.Add) { Plus.PerformClick(); }
            // Every key, mapped or not, is marked handled, so the focused control does not process
            // it as well.
            e.Handled = true;
        }

        // confirm
        private void OkClick(object sender, EventArgs e)
        {
            // Eight leading zeros plus the trim in DispTc give a full eight-digit value: "1234"
            // becomes "000000001234", is cut to "00001234" and shows "00:00:12:34"; empty input
            // yields "00:00:00:00".
            MyTc = "00000000" + MyTc;
            DispTc();
            // Copies the rendered label text, so the sign and separators are part of the returned
            // value.
            RetTc = TCDisplay.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        // close window
        private void CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ButtonPaint(object sender, PaintEventArgs e)
        {
            Button btn = (Button)sender;
            // The Tag is null until the mouse first touches the button, and Convert.ToInt32 turns
            // null into 0, the same state MouseLeave sets.
            Misc.DrawDefaultButton(btn, e.Graphics, btn.Text, Convert.ToInt32(btn.Tag), btn.Font);
        }

        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            // Enter sets 1, down sets 2, up sets 1 and leave sets 0; Invalidate makes ButtonPaint
            // redraw with the new state.
            Button btn = (Button)sender;
            btn.Tag = 1;
            btn.Invalidate();
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.Tag = 0;
            btn.Invalidate();
        }

        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            btn.Tag = 2;
            btn.Invalidate();
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            // Goes back to 1 rather than 0 because the pointer is still over the button after
            // release.
            btn.Tag = 1;
            btn.Invalidate();
        }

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

        /// <summary>
        /// Creates the label and buttons, places them, and wires each button's Click to its own
        /// handler and every button to the shared paint and mouse handlers; it also turns on
        /// KeyPreview and hooks Load and KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcInput));
            TCDisplay = new Label();
            One = new Button();
            Two = new Button();
            Three = new Button();
            Four = new Button();
            Five = new Button();
            Six = new Button();
            Seven = new Button();
            Eight = new Button();
            Nine = new Button();
            Zero = new Button();
            ClearEntry = new Button();
            Clear = new Button();
            Ok = new Button();
            Cancel = new Button();
            DoubleZero = new Button();
            Minus = new Button();
            Plus = new Button();
            SuspendLayout();
            // 
            // TCDisplay
            // 
            TCDisplay.BackColor = Color.FromArgb(48, 48, 48);
            TCDisplay.BorderStyle = BorderStyle.Fixed3D;
            TCDisplay.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TCDisplay.ForeColor = Color.White;
            TCDisplay.Location = new Point(11, 8);
            TCDisplay.Name = "TCDisplay";
            TCDisplay.Size = new Size(164, 33);
            TCDisplay.TabIndex = 0;
            TCDisplay.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // One
            // 
            One.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            One.Location = new Point(11, 129);
            One.Name = "One";
            One.Size = new Size(45, 32);
            One.TabIndex = 1;
            One.Text = "1";
            One.UseVisualStyleBackColor = true;
            One.Click += new EventHandler(OneClick);
            One.Paint += new PaintEventHandler(ButtonPaint);
            One.MouseDown += new MouseEventHandler(ButtonMouseDown);
            One.MouseEnter += new EventHandler(ButtonMouseEnter);
            One.MouseLeave += new EventHandler(ButtonMouseLeave);
            One.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Two
            // 
            Two.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Two.Location = new Point(72, 129);
            Two.Name = "Two";
            Two.Size = new Size(45, 32);
            Two.TabIndex = 2;
            Two.Text = "2";
            Two.UseVisualStyleBackColor = true;
            Two.Click += new EventHandler(TwoClick);
            Two.Paint += new PaintEventHandler(ButtonPaint);
            Two.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Two.MouseEnter += new EventHandler(ButtonMouseEnter);
            Two.MouseLeave += new EventHandler(ButtonMouseLeave);
            Two.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Three
            // 
            Three.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Three.Location = new Point(130, 129);
            Three.Name = "Three";
            Three.Size = new Size(45, 32);
            Three.TabIndex = 3;
            Three.Text = "3";
            Three.UseVisualStyleBackColor = true;
            Three.Click += new EventHandler(ThreeClick);
            Three.Paint += new PaintEventHandler(ButtonPaint);
            Three.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Three.MouseEnter += new EventHandler(ButtonMouseEnter);
            Three.MouseLeave += new EventHandler(ButtonMouseLeave);
            Three.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Four
            // 
            Four.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Four.Location = new Point(11, 91);
            Four.Name = "Four";
            Four.Size = new Size(45, 32);
            Four.TabIndex = 4;
            Four.Text = "4";
            Four.UseVisualStyleBackColor = true;
            Four.Click += new EventHandler(FourClick);
            Four.Paint += new PaintEventHandler(ButtonPaint);
            Four.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Four.MouseEnter += new EventHandler(ButtonMouseEnter);
            Four.MouseLeave += new EventHandler(ButtonMouseLeave);
            Four.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Five
            // 
            Five.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Five.Location = new Point(72, 91);
            Five.Name = "Five";
            Five.Size = new Size(45, 32);
            Five.TabIndex = 5;
            Five.Text = "5";
            Five.UseVisualStyleBackColor = true;
            Five.Click += new EventHandler(FiveClick);
            Five.Paint += new PaintEventHandler(ButtonPaint);
            Five.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Five.MouseEnter += new EventHandler(ButtonMouseEnter);
            Five.MouseLeave += new EventHandler(ButtonMouseLeave);
            Five.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Six
            // 
            Six.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Six.Location = new Point(130, 91);
            Six.Name = "Six";
            Six.Size = new Size(45, 32);
            Six.TabIndex = 6;
            Six.Text = "6";
            Six.UseVisualStyleBackColor = true;
            Six.Click += new EventHandler(SixClick);
            Six.Paint += new PaintEventHandler(ButtonPaint);
            Six.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Six.MouseEnter += new EventHandler(ButtonMouseEnter);
            Six.MouseLeave += new EventHandler(ButtonMouseLeave);
            Six.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Seven
            // 
            Seven.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Seven.Location = new Point(11, 53);
            Seven.Name = "Seven";
            Seven.Size = new Size(45, 32);
            Seven.TabIndex = 7;
            Seven.Text = "7";
            Seven.UseVisualStyleBackColor = true;
            Seven.Click += new EventHandler(SevenClick);
            Seven.Paint += new PaintEventHandler(ButtonPaint);
            Seven.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Seven.MouseEnter += new EventHandler(ButtonMouseEnter);
            Seven.MouseLeave += new EventHandler(ButtonMouseLeave);
            Seven.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Eight
            // 
            Eight.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Eight.Location = new Point(72, 53);
            Eight.Name = "Eight";
            Eight.Size = new Size(45, 32);
            Eight.TabIndex = 8;
            Eight.Text = "8";
            Eight.UseVisualStyleBackColor = true;
            Eight.Click += new EventHandler(EightClick);
            Eight.Paint += new PaintEventHandler(ButtonPaint);
            Eight.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Eight.MouseEnter += new EventHandler(ButtonMouseEnter);
            Eight.MouseLeave += new EventHandler(ButtonMouseLeave);
            Eight.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Nine
            // 
            Nine.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Nine.Location = new Point(130, 53);
            Nine.Name = "Nine";
            Nine.Size = new Size(45, 32);
            Nine.TabIndex = 9;
            Nine.Text = "9";
            Nine.UseVisualStyleBackColor = true;
            Nine.Click += new EventHandler(NineClick);
            Nine.Paint += new PaintEventHandler(ButtonPaint);
            Nine.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Nine.MouseEnter += new EventHandler(ButtonMouseEnter);
            Nine.MouseLeave += new EventHandler(ButtonMouseLeave);
            Nine.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Zero
            // 
            Zero.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Zero.Location = new Point(11, 168);
            Zero.Name = "Zero";
            Zero.Size = new Size(45, 32);
            Zero.TabIndex = 10;
            Zero.Text = "0";
            Zero.UseVisualStyleBackColor = true;
            Zero.Click += new EventHandler(ZeroClick);
            Zero.Paint += new PaintEventHandler(ButtonPaint);
            Zero.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Zero.MouseEnter += new EventHandler(ButtonMouseEnter);
            Zero.MouseLeave += new EventHandler(ButtonMouseLeave);
            Zero.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // ClearEntry
            // 
            ClearEntry.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ClearEntry.Location = new Point(72, 208);
            ClearEntry.Name = "ClearEntry";
            ClearEntry.Size = new Size(45, 32);
            ClearEntry.TabIndex = 11;
            ClearEntry.Text = "CE";
            ClearEntry.UseVisualStyleBackColor = true;
            ClearEntry.Click += new EventHandler(ClearEntryClick);
            ClearEntry.Paint += new PaintEventHandler(ButtonPaint);
            ClearEntry.MouseDown += new MouseEventHandler(ButtonMouseDown);
            ClearEntry.MouseEnter += new EventHandler(ButtonMouseEnter);
            ClearEntry.MouseLeave += new EventHandler(ButtonMouseLeave);
            ClearEntry.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Clear
            // 
            Clear.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Clear.Location = new Point(11, 208);
            Clear.Name = "Clear";
            Clear.Size = new Size(45, 32);
            Clear.TabIndex = 12;
            Clear.Text = "C";
            Clear.UseVisualStyleBackColor = true;
            Clear.Click += new EventHandler(ClearClick);
            Clear.Paint += new PaintEventHandler(ButtonPaint);
            Clear.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Clear.MouseEnter += new EventHandler(ButtonMouseEnter);
            Clear.MouseLeave += new EventHandler(ButtonMouseLeave);
            Clear.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Ok
            // 
            Ok.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Ok.Location = new Point(11, 248);
            Ok.Name = "Ok";
            Ok.Size = new Size(69, 32);
            Ok.TabIndex = 13;
            Ok.Text = "Ok";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new EventHandler(OkClick);
            Ok.Paint += new PaintEventHandler(ButtonPaint);
            Ok.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Ok.MouseEnter += new EventHandler(ButtonMouseEnter);
            Ok.MouseLeave += new EventHandler(ButtonMouseLeave);
            Ok.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Cancel
            // 
            Cancel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Cancel.Location = new Point(106, 248);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(69, 32);
            Cancel.TabIndex = 14;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            Cancel.Click += new EventHandler(CancelClick);
            Cancel.Paint += new PaintEventHandler(ButtonPaint);
            Cancel.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Cancel.MouseEnter += new EventHandler(ButtonMouseEnter);
            Cancel.MouseLeave += new EventHandler(ButtonMouseLeave);
            Cancel.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // DoubleZero
            // 
            DoubleZero.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            DoubleZero.Location = new Point(72, 168);
            DoubleZero.Name = "DoubleZero";
            DoubleZero.Size = new Size(45, 32);
            DoubleZero.TabIndex = 20;
            DoubleZero.Text = "00";
            DoubleZero.UseVisualStyleBackColor = true;
            DoubleZero.Click += new EventHandler(DoubleZeroClick);
            DoubleZero.Paint += new PaintEventHandler(ButtonPaint);
            DoubleZero.MouseDown += new MouseEventHandler(ButtonMouseDown);
            DoubleZero.MouseEnter += new EventHandler(ButtonMouseEnter);
            DoubleZero.MouseLeave += new EventHandler(ButtonMouseLeave);
            DoubleZero.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Minus
            // 
            Minus.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Minus.Location = new Point(128, 206);
            Minus.Name = "Minus";
            Minus.Size = new Size(45, 32);
            Minus.TabIndex = 19;
            Minus.Text = "-";
            Minus.UseVisualStyleBackColor = true;
            Minus.Click += new EventHandler(MinusClick);
            Minus.Paint += new PaintEventHandler(ButtonPaint);
            Minus.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Minus.MouseEnter += new EventHandler(ButtonMouseEnter);
            Minus.MouseLeave += new EventHandler(ButtonMouseLeave);
            Minus.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // Plus
            // 
            Plus.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Plus.Location = new Point(128, 168);
            Plus.Name = "Plus";
            Plus.Size = new Size(45, 32);
            Plus.TabIndex = 18;
            Plus.Text = "+";
            Plus.UseVisualStyleBackColor = true;
            Plus.Click += new EventHandler(PlusClick);
            Plus.Paint += new PaintEventHandler(ButtonPaint);
            Plus.MouseDown += new MouseEventHandler(ButtonMouseDown);
            Plus.MouseEnter += new EventHandler(ButtonMouseEnter);
            Plus.MouseLeave += new EventHandler(ButtonMouseLeave);
            Plus.MouseUp += new MouseEventHandler(ButtonMouseUp);
            // 
            // TcInput
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(48, 48, 48);
            ClientSize = new Size(187, 290);
            Controls.Add(DoubleZero);
            Controls.Add(Minus);
            Controls.Add(Plus);
            Controls.Add(Cancel);
            Controls.Add(Ok);
            Controls.Add(Clear);
            Controls.Add(ClearEntry);
            Controls.Add(Zero);
            Controls.Add(Nine);
            Controls.Add(Eight);
            Controls.Add(Seven);
            Controls.Add(Six);
            Controls.Add(Five);
            Controls.Add(Four);
            Controls.Add(Three);
            Controls.Add(Two);
            Controls.Add(One);
            Controls.Add(TCDisplay);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TcInput";
            StartPosition = FormStartPosition.CenterParent;
            Text = "TC Input";
            Load += new EventHandler(TcInputLoad);
            KeyDown += new KeyEventHandler(TcInputKeyDown);
            ResumeLayout(false);
        }
    }
}
