/*
 * Load copies the DrawText's text, font size, colour, direction and location into the controls,
 * and btOk_Click writes them back, so Cancel leaves the object as it was. DrawSource has to be set
 * before the form loads, because the Load handler reads it. Positions pass through MMUpDown, so
 * they are shown in millimetres but stored in pixels.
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
    /// Edits a DrawText in place: its text, size, colour, direction and position. Values are
    /// copied into the object only on OK.
    /// </summary>
    [ComVisible(true)]
    public class FrmTextEditor : Form, IDrawObjectEditor
    {
        private Document _document;
        /// <summary>
        /// Written only in btOk_Click; until then all edits live in the controls.
        /// </summary>
        private DrawText _DrawSource;
        private Button btCancel;
        private Button btOk;
        private ComboBox cbDirection;
        private ColorEditor colorEditor1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private MMUpDown nX;
        private MMUpDown nY;
        private SizeEditor sizeEditor1;
        private TextBox tbText;
        private IContainer components = null;

        public FrmTextEditor()
        {
            this.InitializeComponent();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            _DrawSource.Text = tbText.Text;
            // The font family is kept and the size comes from the size editor.
            _DrawSource.Font = new Font(_DrawSource.Font.FontFamily, sizeEditor1.SelectedSize);
            // Enum.Parse finds a match because the drop-down list holds exactly the Enum.GetNames
            // of the same type, so its Text is one of those names.
            _DrawSource.Direction = (DrawText.TextDirection)Enum.Parse(typeof(DrawText.TextDirection), cbDirection.Text);
            _DrawSource.Color = colorEditor1.Color;
            // Pixels turns the millimetre values back into whole pixels, e.g. 26.46 mm × 3.7795 =
            // 100.006, which becomes 100.
            _DrawSource.Location = new PointF(nX.Pixels, nY.Pixels);
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmTextEditor_Load(object sender, EventArgs e)
        {
            // The names are bound first so that setting Text below can select the matching entry.
            this.cbDirection.DataSource = Enum.GetNames(typeof(DrawText.TextDirection));
            this.tbText.Text = _DrawSource.Text;
            // The cast drops any fraction of the point size, e.g. 10.5 shows as 10, and OK then
            // rebuilds the font at that whole size.
            this.sizeEditor1.SelectedSize = (int)_DrawSource.Font.Size;
            this.colorEditor1.Color = _DrawSource.Color;
            this.cbDirection.Text = _DrawSource.Direction.ToString();
            // Locations are cut to whole pixels before being shown; 100 px appears as 26.46 mm.
            nX.Pixels = (int)_DrawSource.Location.X;
            nY.Pixels = (int)_DrawSource.Location.Y;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.tbText = new TextBox();
            this.groupBox2 = new GroupBox();
            this.sizeEditor1 = new SizeEditor();
            this.label4 = new Label();
            this.colorEditor1 = new ColorEditor();
            this.label5 = new Label();
            this.cbDirection = new ComboBox();
            this.groupBox4 = new GroupBox();
            this.label6 = new Label();
            this.nX = new MMUpDown(this.components);
            this.label7 = new Label();
            this.nY = new MMUpDown(this.components);
            this.btOk = new Button();
            this.btCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.nX.BeginInit();
            this.nY.BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbText);
            this.groupBox1.Location = new Point(12, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(344, 49);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Text";
            // 
            // tbText
            // 
            this.tbText.Location = new Point(9, 20);
            this.tbText.Name = "tbText";
            this.tbText.Size = new Size(323, 20);
            this.tbText.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sizeEditor1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.colorEditor1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cbDirection);
            this.groupBox2.Location = new Point(9, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(347, 160);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Format";
            // 
            // sizeEditor1
            // 
            this.sizeEditor1.Location = new Point(211, 12);
            this.sizeEditor1.Name = "sizeEditor1";
            this.sizeEditor1.SelectedSize = 6;
            this.sizeEditor1.Size = new Size(126, 143);
            this.sizeEditor1.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 17);
            this.label4.Name = "label4";
            this.label4.Text = "Color";
            // 
            // colorEditor1
            // 
            this.colorEditor1.Color = SystemColors.Window;
            this.colorEditor1.Location = new Point(12, 34);
            this.colorEditor1.Name = "colorEditor1";
            this.colorEditor1.Size = new Size(193, 20);
            this.colorEditor1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 66);
            this.label5.Name = "label5";
            this.label5.Text = "Direction";
            // 
            // cbDirection
            // 
            this.cbDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDirection.Location = new Point(12, 83);
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Size = new Size(193, 21);
            this.cbDirection.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.nX);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.nY);
            this.groupBox4.Location = new Point(9, 222);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(347, 49);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Position";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(11, 18);
            this.label6.Name = "label6";
            this.label6.Text = "X";
            // 
            // nX
            // 
            this.nX.Location = new Point(41, 16);
            this.nX.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nX.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nX.Name = "nX";
            this.nX.Pixels = 0;
            this.nX.Size = new Size(63, 20);
            this.nX.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(252, 18);
            this.label7.Name = "label7";
            this.label7.Text = "Y";
            // 
            // nY
            // 
            this.nY.Location = new Point(272, 16);
            this.nY.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nY.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nY.Name = "nY";
            this.nY.Pixels = 0;
            this.nY.Size = new Size(63, 20);
            this.nY.TabIndex = 1;
            // 
            // btOk
            // 
            this.btOk.Location = new Point(233, 277);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(56, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new Point(295, 277);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(61, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // FrmTextEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(370, 306);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTextEditor";
            this.Text = "Text";
            this.Load += new EventHandler(this.FrmTextEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.nX.EndInit();
            this.nY.EndInit();
            this.ResumeLayout(false);
        }

        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
            }
        }

        public DrawObject DrawSource
        {
            get
            {
                return _DrawSource;
            }
            set
            {
                // Only a DrawText, or a DrawBarCode, is accepted.
                _DrawSource = (DrawText)value;
            }
        }
    }
}
