/*
 * Shows the product name and the version of the assembly containing FrmAbout; its one button
 * carries DialogResult.OK and is both accept and cancel button, so Enter and Escape both close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BizDraw.Controls
{
    /// <summary>
    /// The about box of the "?" menu: the product name and the assembly's version.
    /// </summary>
    public class FrmAbout : Form
    {
        private Button btOk;
        private Label lName;
        private Label lVersion;

        public FrmAbout()
        {
            this.InitializeComponent();
            this.lVersion.Text = "Version " + typeof(FrmAbout).Assembly.GetName().Version.ToString();
        }

        private void InitializeComponent()
        {
            this.lName = new Label();
            this.lVersion = new Label();
            this.btOk = new Button();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.lName.Location = new Point(12, 12);
            this.lName.Name = "lName";
            this.lName.Text = "BizDraw";
            // 
            // lVersion
            // 
            this.lVersion.AutoSize = true;
            this.lVersion.Location = new Point(12, 40);
            this.lVersion.Name = "lVersion";
            // 
            // btOk
            // 
            this.btOk.DialogResult = DialogResult.OK;
            this.btOk.Location = new Point(172, 68);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(60, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btOk;
            this.ClientSize = new Size(244, 103);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
