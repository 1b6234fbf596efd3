namespace BizDraw.Objects.Editors
{
    partial class FrmBarCodeEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label5 = new global::System.Windows.Forms.Label();
            this.cbDirection = new global::System.Windows.Forms.ComboBox();
            this.label4 = new global::System.Windows.Forms.Label();
            this.label7 = new global::System.Windows.Forms.Label();
            this.label6 = new global::System.Windows.Forms.Label();
            this.btCancel = new global::System.Windows.Forms.Button();
            this.groupBox4 = new global::System.Windows.Forms.GroupBox();
            this.nY = new global::BizDraw.Objects.Editors.MMUpDown(this.components);
            this.nX = new global::BizDraw.Objects.Editors.MMUpDown(this.components);
            this.btOk = new global::System.Windows.Forms.Button();
            this.label1 = new global::System.Windows.Forms.Label();
            this.tbFormat = new global::System.Windows.Forms.TextBox();
            this.lbFormats = new global::System.Windows.Forms.ListBox();
            this.tbText = new global::System.Windows.Forms.TextBox();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.sizeEditor1 = new BizDraw.Objects.Editors.SizeEditor();
            this.colorEditor1 = new BizDraw.Objects.Editors.ColorEditor();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.groupBox4.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nY)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nX)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new global::System.Drawing.Point(208, 164);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(49, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Direction";
            // 
            // cbDirection
            // 
            this.cbDirection.FormattingEnabled = true;
            this.cbDirection.Location = new global::System.Drawing.Point(211, 180);
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Size = new global::System.Drawing.Size(124, 21);
            this.cbDirection.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new global::System.Drawing.Point(9, 164);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(31, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Color";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new global::System.Drawing.Point(252, 23);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(14, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Y";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new global::System.Drawing.Point(11, 18);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(14, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "X";
            // 
            // btCancel
            // 
            this.btCancel.Location = new global::System.Drawing.Point(295, 328);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new global::System.Drawing.Size(61, 23);
            this.btCancel.TabIndex = 19;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new global::System.EventHandler(this.btCancel_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.nY);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.nX);
            this.groupBox4.Location = new global::System.Drawing.Point(9, 273);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new global::System.Drawing.Size(347, 49);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Position";
            // 
            // nY
            // 
            this.nY.Location = new global::System.Drawing.Point(272, 21);
            this.nY.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nY.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nY.Name = "nY";
            this.nY.Pixels = 0;
            this.nY.Size = new global::System.Drawing.Size(63, 20);
            this.nY.TabIndex = 2;
            // 
            // nX
            // 
            this.nX.Location = new global::System.Drawing.Point(41, 16);
            this.nX.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nX.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nX.Name = "nX";
            this.nX.Pixels = 0;
            this.nX.Size = new global::System.Drawing.Size(63, 20);
            this.nX.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.Location = new global::System.Drawing.Point(233, 328);
            this.btOk.Name = "btOk";
            this.btOk.Size = new global::System.Drawing.Size(56, 23);
            this.btOk.TabIndex = 18;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new global::System.EventHandler(this.btOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Format";
            // 
            // tbFormat
            // 
            this.tbFormat.Location = new global::System.Drawing.Point(8, 36);
            this.tbFormat.Name = "tbFormat";
            this.tbFormat.Size = new global::System.Drawing.Size(197, 20);
            this.tbFormat.TabIndex = 1;
            // 
            // lbFormats
            // 
            this.lbFormats.FormattingEnabled = true;
            this.lbFormats.Location = new global::System.Drawing.Point(22, 58);
            this.lbFormats.Name = "lbFormats";
            this.lbFormats.Size = new global::System.Drawing.Size(183, 95);
            this.lbFormats.TabIndex = 2;
            this.lbFormats.SelectedIndexChanged += new global::System.EventHandler(this.lbFormats_SelectedIndexChanged);
            // 
            // tbText
            // 
            this.tbText.Location = new global::System.Drawing.Point(9, 20);
            this.tbText.Name = "tbText";
            this.tbText.Size = new global::System.Drawing.Size(323, 20);
            this.tbText.TabIndex = 0;
            this.tbText.TextChanged += new global::System.EventHandler(this.tbText_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sizeEditor1);
            this.groupBox2.Controls.Add(this.colorEditor1);
            this.groupBox2.Controls.Add(this.cbDirection);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbFormat);
            this.groupBox2.Controls.Add(this.lbFormats);
            this.groupBox2.Location = new global::System.Drawing.Point(9, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(347, 211);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Format";
            // 
            // sizeEditor1
            // 
            this.sizeEditor1.Location = new global::System.Drawing.Point(211, 17);
            this.sizeEditor1.Name = "sizeEditor1";
            this.sizeEditor1.SelectedSize = 6;
            this.sizeEditor1.Size = new global::System.Drawing.Size(126, 143);
            this.sizeEditor1.TabIndex = 15;
            // 
            // colorEditor1
            // 
            this.colorEditor1.Color = global::System.Drawing.SystemColors.Window;
            this.colorEditor1.Location = new global::System.Drawing.Point(12, 181);
            this.colorEditor1.Name = "colorEditor1";
            this.colorEditor1.Size = new global::System.Drawing.Size(193, 20);
            this.colorEditor1.TabIndex = 14;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbText);
            this.groupBox1.Location = new global::System.Drawing.Point(12, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(344, 49);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Code";
            // 
            // FrmBarCodeEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(370, 355);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBarCodeEditor";
            this.Text = "Code à barre";
            this.Load += new global::System.EventHandler(this.FrmBarCodeEditor_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nY)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.Button btCancel;
        private global::System.Windows.Forms.GroupBox groupBox4;
        private global::System.Windows.Forms.Button btOk;
        private global::System.Windows.Forms.GroupBox groupBox2;
        private global::System.Windows.Forms.ListBox lbFormats;
        private global::System.Windows.Forms.TextBox tbText;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.TextBox tbFormat;
        private global::System.Windows.Forms.GroupBox groupBox1;
        private global::System.Windows.Forms.ComboBox cbDirection;
        private global::System.Windows.Forms.Label label4;
        private ColorEditor colorEditor1;
        private SizeEditor sizeEditor1;
        private MMUpDown nX;
        private MMUpDown nY;
        private global::System.Windows.Forms.Label label6;
        private global::System.Windows.Forms.Label label7;
        private global::System.Windows.Forms.Label label5;

    }
}
