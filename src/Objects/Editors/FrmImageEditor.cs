/*
 * Edits a DrawImage through a modal dialog. The caller sets DrawSource before showing the form.
 * Load copies the object's rectangle, pen width and colour into the controls, and OK writes them
 * back to the same object and sets DialogResult to OK. Cancel only sets DialogResult to Cancel,
 * leaving the object as Load found it. The picture path changes only when the text box names an
 * existing file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BizDraw.Core;
using System.Runtime.InteropServices;
using System.IO;

namespace BizDraw.Objects.Editors
{
	[ComVisible(true)]
    public class FrmImageEditor : Form, IDrawObjectEditor
    {
        private Document _document;
        private Button btBrowse;
        private Button btCancel;
        private Button btOk;
        private ColorEditor colorEditor1;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// This is the object being edited. It is set through DrawSource and must be set before
        /// Load runs, because Load reads its properties without a null check.
        /// </summary>
        private DrawImage img;
        private MMUpDown nHeight;
        private MMUpDown nWidth;
        private MMUpDown nX;
        private MMUpDown nY;
        private PenWidthEditor penWidthEditor1;
        private TextBox tbPath;
        private IContainer components = null;

        public FrmImageEditor()
        {
            this.InitializeComponent();
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // JPEG is listed first, so it is the type the dialog offers by default; the chosen
            // name only goes into the text box, and nothing is loaded here.
            dialog.Filter = "JPEG Files (*.jpg)|*.jpg|Bitmap files (*.bmp)|*.bmp|GIF Files (*.GIF)|*.gif|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.tbPath.Text = dialog.FileName;
            }
            dialog.Dispose();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.img.Dikdortgen = new Rectangle(this.nX.Pixels, this.nY.Pixels, this.nWidth.Pixels, this.nHeight.Pixels);
            // The width keeps the quarters that the spin box steps by.
            this.img.PenWidth = Convert.ToSingle(this.penWidthEditor1.Value);
            this.img.Color = this.colorEditor1.Color;
            // An empty or missing path leaves PicturePath untouched, so pressing OK without
            // choosing a file keeps the current picture while still applying the other edits.
            if ((this.tbPath.Text != string.Empty) && File.Exists(this.tbPath.Text))
            {
                this.img.PicturePath = this.tbPath.Text;
            }
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value to
            // the caller.
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmImageEditor_Load(object sender, EventArgs e)
        {
            this.nX.Pixels = this.img.Dikdortgen.X;
            this.nY.Pixels = this.img.Dikdortgen.Y;
            this.nWidth.Pixels = this.img.Dikdortgen.Width;
            this.nHeight.Pixels = this.img.Dikdortgen.Height;
            // The width is shown against the 0.25 to 6 range, stepping by 0.25, that
            // InitializeComponent sets on this editor.
            this.penWidthEditor1.Value = (decimal) this.img.PenWidth;
            this.colorEditor1.Color = this.img.Color;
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
            this.groupBox3 = new GroupBox();
            this.btBrowse = new Button();
            this.tbPath = new TextBox();
            this.groupBox1.SuspendLayout();
            this.nWidth.BeginInit();
            this.nY.BeginInit();
            this.nHeight.BeginInit();
            this.nX.BeginInit();
            this.groupBox2.SuspendLayout();
            this.penWidthEditor1.BeginInit();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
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
            this.groupBox1.Size = new Size(0x137, 0x43);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pozisyon";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0xb1, 0x29);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x23, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Genişlik";
            this.nWidth.Location = new Point(0xe2, 0x27);
            this.nWidth.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nWidth.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nWidth.Name = "nWidth";
            this.nWidth.Pixels = 0;
            this.nWidth.Size = new Size(0x4a, 20);
            this.nWidth.TabIndex = 15;
            this.nY.Location = new Point(0x3b, 40);
            this.nY.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nY.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nY.Name = "nY";
            this.nY.Pixels = 0;
            this.nY.Size = new Size(0x4a, 20);
            this.nY.TabIndex = 5;
            this.nHeight.Location = new Point(0xe2, 13);
            this.nHeight.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nHeight.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nHeight.Name = "nHeight";
            this.nHeight.Pixels = 0;
            this.nHeight.Size = new Size(0x4a, 20);
            this.nHeight.TabIndex = 14;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0xaf, 15);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x26, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Yükseklik";
            this.nX.Location = new Point(0x3b, 14);
            this.nX.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nX.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nX.Name = "nX";
            this.nX.Pixels = 0;
            this.nX.Size = new Size(0x4a, 20);
            this.nX.TabIndex = 4;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 0x2a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(14, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Y";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(14, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "X";
            this.groupBox2.Controls.Add(this.penWidthEditor1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.colorEditor1);
            this.groupBox2.Location = new Point(2, 0x4c);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x137, 0x35);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kenar";
            this.penWidthEditor1.DecimalPlaces = 2;
            this.penWidthEditor1.Increment = new decimal(new int[] {25, 0, 0, 131072});
            this.penWidthEditor1.Location = new Point(0xe2, 0x11);
            this.penWidthEditor1.Maximum = new decimal(new int[] {6, 0, 0, 0});
            this.penWidthEditor1.Minimum = new decimal(new int[] {25, 0, 0, 131072});
            this.penWidthEditor1.Name = "penWidthEditor1";
            this.penWidthEditor1.ReadOnly = true;
            this.penWidthEditor1.Size = new Size(0x51, 20);
            this.penWidthEditor1.TabIndex = 3;
            this.penWidthEditor1.Value = new decimal(new int[] {1, 0, 0, 0});
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0xa7, 20);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x23, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Genişlik";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(11, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x1f, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Color";
            this.colorEditor1.Color = SystemColors.Window;
            this.colorEditor1.Location = new Point(60, 0x11);
            this.colorEditor1.Name = "colorEditor1";
            this.colorEditor1.Size = new Size(0x65, 20);
            this.colorEditor1.TabIndex = 0;
            this.btOk.Location = new Point(0xc2, 0xbf);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(0x39, 0x17);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0x101, 0xbf);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x38, 0x17);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.groupBox3.Controls.Add(this.btBrowse);
            this.groupBox3.Controls.Add(this.tbPath);
            this.groupBox3.Location = new Point(2, 0x87);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x132, 50);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Resim";
            this.btBrowse.Image = Properties.Resources.folder;
            this.btBrowse.Location = new Point(0x113, 0x13);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new Size(0x1a, 0x17);
            this.btBrowse.TabIndex = 1;
            this.btBrowse.UseVisualStyleBackColor = true;
            this.btBrowse.Click += new EventHandler(this.btBrowse_Click);
            this.tbPath.Location = new Point(6, 0x13);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new Size(0x10a, 20);
            this.tbPath.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x142, 0xd7);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmImageEditor";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dikdortgen";
            base.Load += new EventHandler(this.FrmImageEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.nWidth.EndInit();
            this.nY.EndInit();
            this.nHeight.EndInit();
            this.nX.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.penWidthEditor1.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
        }

        private void nX_ValueChanged(object sender, EventArgs e)
        {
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
                return this.img;
            }
            set
            {
                // This is a direct cast, so a DrawObject of any other type throws
                // InvalidCastException here, while null is stored as is.
                this.img = (DrawImage) value;
            }
        }
    }
}
