/*
 * Lets the user pick a colour with a small button that opens a colour dialog. The chosen colour
 * lives only in the back colour of a disabled text box, which the Color property reads and writes,
 * so there is no separate field to keep in sync.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Objects.Editors
{
	[ComVisible(true)]
    public class ColorEditor : UserControl
    {
        private Button btChangeColor;
        private ColorDialog colorDialog1;
        private TextBox tbColor;
        private IContainer components = null;

        public ColorEditor()
        {
            this.InitializeComponent();
        }

        private void btChangeColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour, and on cancel nothing is written back, so
            // the old colour stays.
            this.colorDialog1.Color = this.Color;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.Color = this.colorDialog1.Color;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbColor = new TextBox();
            this.btChangeColor = new Button();
            this.colorDialog1 = new ColorDialog();
            base.SuspendLayout();
            this.tbColor.Anchor = AnchorStyles.Top | (AnchorStyles.Bottom | (AnchorStyles.Left | AnchorStyles.Right));
            this.tbColor.Enabled = false;
            this.tbColor.Location = new Point(0, 0);
            this.tbColor.Name = "tbColor";
            this.tbColor.Size = new Size(200, 20);
            this.tbColor.TabIndex = 0;
            this.btChangeColor.Anchor = AnchorStyles.Top | (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btChangeColor.Location = new Point(200, 0);
            this.btChangeColor.Name = "btChangeColor";
            this.btChangeColor.Size = new Size(0x13, 20);
            this.btChangeColor.TabIndex = 1;
            this.btChangeColor.UseVisualStyleBackColor = true;
            this.btChangeColor.Click += new EventHandler(this.btChangeColor_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btChangeColor);
            base.Controls.Add(this.tbColor);
            base.Name = "ColorEditor";
            base.Size = new Size(0xdb, 20);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public System.Drawing.Color Color
        {
            get
            {
                return this.tbColor.BackColor;
            }
            set
            {
                this.tbColor.BackColor = value;
            }
        }
    }
}
