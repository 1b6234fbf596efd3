/*
 * Copies a rectangle-shaped object's position, size, pen width and colour into four MMUpDown
 * fields, a pen-width box and a colour picker when the form loads, and writes them back when OK is
 * pressed. DrawSource must be set before the form is shown, since Load reads it at once. Cancel
 * closes without touching the shape, so it keeps every old value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BizDraw.Core;
using System.Runtime.InteropServices;

namespace BizDraw.Objects.Editors
{
	/// <summary>
	/// Edits a DrawRectangle, or a DrawEllipse, in place: position and size in millimetres, pen
	/// width and colour. Values are copied into the shape only on OK.
	/// </summary>
	[ComVisible(true)]
    public class FrmDikdortgenEditor : Form, IDrawObjectEditor
    {
        private Document _document;
        private DrawRectangle dikdortgen;
        private Button btCancel;
        private Button btOk;
        private ColorEditor colorEditor1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private MMUpDown nHeight;
        private MMUpDown nWidth;
        private MMUpDown nX;
        private MMUpDown nY;
        private PenWidthEditor penWidthEditor1;
        private IContainer components = null;

        public FrmDikdortgenEditor()
        {
            this.InitializeComponent();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The fields' Pixels values form a new Rectangle in X, Y, Width, Height order; nothing
            // here normalizes it.
            this.dikdortgen.Dikdortgen = new Rectangle(this.nX.Pixels, this.nY.Pixels, this.nWidth.Pixels, this.nHeight.Pixels);
            // The decimal from the pen-width box becomes the float PenWidth, so a value such as
            // 1.25 is kept exactly.
            this.dikdortgen.PenWidth = Convert.ToSingle(this.penWidthEditor1.Value);
            this.dikdortgen.Color = this.colorEditor1.Color;
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the MMUpDown and PenWidthEditor fields created with it, so they are
            // released with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmDikdortgenEditor_Load(object sender, EventArgs e)
        {
            // Read from the shape each time the form loads.
            this.nX.Pixels = this.dikdortgen.Dikdortgen.X;
            this.nY.Pixels = this.dikdortgen.Dikdortgen.Y;
            this.nWidth.Pixels = this.dikdortgen.Dikdortgen.Width;
            this.nHeight.Pixels = this.dikdortgen.Dikdortgen.Height;
            this.penWidthEditor1.Value = (decimal) this.dikdortgen.PenWidth;
            this.colorEditor1.Color = this.dikdortgen.Color;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.label7 = new Label();
            this.nWidth = new MMUpDown(this.components);
            this.nY = new MMUpDown(this.components);
            this.nHeight = new MMUpDown(this.components);
            this.label8 = new Label();
            this.nX = new MMUpDown(this.components);
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.penWidthEditor1 = new PenWidthEditor(this.components);
            this.label6 = new Label();
            this.label5 = new Label();
            this.colorEditor1 = new ColorEditor();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.nWidth.BeginInit();
            this.nY.BeginInit();
            this.nHeight.BeginInit();
            this.nX.BeginInit();
            this.groupBox2.SuspendLayout();
            this.penWidthEditor1.BeginInit();
            base.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.nWidth);
            this.groupBox1.Controls.Add(this.nY);
            this.groupBox1.Controls.Add(this.nHeight);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.nX);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(311, 67);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pozisyon";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Text = "X";
            // 
            // nX
            // 
            this.nX.Location = new Point(59, 14);
            this.nX.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nX.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nX.Name = "nX";
            this.nX.Pixels = 0;
            this.nX.Size = new Size(74, 20);
            this.nX.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 42);
            this.label2.Name = "label2";
            this.label2.Text = "Y";
            // 
            // nY
            // 
            this.nY.Location = new Point(59, 40);
            this.nY.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nY.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nY.Name = "nY";
            this.nY.Pixels = 0;
            this.nY.Size = new Size(74, 20);
            this.nY.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(175, 15);
            this.label8.Name = "label8";
            this.label8.Text = "Yükseklik";
            // 
            // nHeight
            // 
            this.nHeight.Location = new Point(226, 13);
            this.nHeight.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nHeight.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nHeight.Name = "nHeight";
            this.nHeight.Pixels = 0;
            this.nHeight.Size = new Size(74, 20);
            this.nHeight.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(177, 41);
            this.label7.Name = "label7";
            this.label7.Text = "Genişlik";
            // 
            // nWidth
            // 
            this.nWidth.Location = new Point(226, 39);
            this.nWidth.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nWidth.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nWidth.Name = "nWidth";
            this.nWidth.Pixels = 0;
            this.nWidth.Size = new Size(74, 20);
            this.nWidth.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.penWidthEditor1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.colorEditor1);
            this.groupBox2.Location = new Point(2, 76);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(311, 53);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kenar";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(11, 20);
            this.label5.Name = "label5";
            this.label5.Text = "Color";
            // 
            // colorEditor1
            // 
            this.colorEditor1.Color = SystemColors.Window;
            this.colorEditor1.Location = new Point(60, 17);
            this.colorEditor1.Name = "colorEditor1";
            this.colorEditor1.Size = new Size(101, 20);
            this.colorEditor1.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(167, 20);
            this.label6.Name = "label6";
            this.label6.Text = "Genişlik";
            // 
            // penWidthEditor1
            // 
            this.penWidthEditor1.DecimalPlaces = 2;
            this.penWidthEditor1.Increment = new decimal(new int[] {25, 0, 0, 131072});
            this.penWidthEditor1.Location = new Point(226, 17);
            this.penWidthEditor1.Maximum = new decimal(new int[] {6, 0, 0, 0});
            this.penWidthEditor1.Minimum = new decimal(new int[] {25, 0, 0, 131072});
            this.penWidthEditor1.Name = "penWidthEditor1";
            this.penWidthEditor1.ReadOnly = true;
            this.penWidthEditor1.Size = new Size(81, 20);
            this.penWidthEditor1.TabIndex = 1;
            this.penWidthEditor1.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // btOk
            // 
            this.btOk.Location = new Point(194, 135);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(57, 23);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(257, 135);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(56, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // FrmDikdortgenEditor
            // 
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(322, 167);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmDikdortgenEditor";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dikdortgen";
            base.Load += new EventHandler(this.FrmDikdortgenEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.nWidth.EndInit();
            this.nY.EndInit();
            this.nHeight.EndInit();
            this.nX.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.penWidthEditor1.EndInit();
            base.ResumeLayout(false);
        }

        public Document Document
        {
            get
            {
                return this._document;
            }
            set
            {
                this._document = value;
            }
        }

        public DrawObject DrawSource
        {
            get
            {
                return this.dikdortgen;
            }
            // The reference itself is kept, so OK writes straight into the caller's object and
            // DrawSource returns that same object afterwards.
            set
            {
                // An ellipse is a DrawRectangle too; any other DrawObject throws
                // InvalidCastException here.
                this.dikdortgen = (DrawRectangle) value;
            }
        }
    }
}
