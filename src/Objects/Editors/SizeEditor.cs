/*
 * Lets the user pick a whole-number size by typing it or choosing from a fixed list running from 6
 * to 72. The text box and the list keep each other in step: choosing an entry copies its text into
 * the box, and typing a value that matches an entry selects it. The box accepts digits only, and
 * SelectedSize reads the typed value, falling back to the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace BizDraw.Objects.Editors
{
    [ComVisible(true)]
    public class SizeEditor  : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbSizes;
        private System.Windows.Forms.TextBox tbSize;
        /// <summary>
        /// Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public SizeEditor()
        {           
           // このコードは、Windows フォーム デザイナに必要です。
            InitializeComponent();
            // Selects "6", the same text the box starts with, so the list handler finds them equal
            // and leaves the box alone.
            lbSizes.SelectedIndex = 0;
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void  Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {                   
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.lbSizes = new System.Windows.Forms.ListBox();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Boyut";
            // 
            // lbSizes
            // 
            this.lbSizes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSizes.FormattingEnabled = true;
            this.lbSizes.Items.AddRange(new object[] {
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.lbSizes.Location = new System.Drawing.Point(15, 41);
            this.lbSizes.Name = "lbSizes";
            this.lbSizes.Size = new System.Drawing.Size(105, 95);
            this.lbSizes.TabIndex = 11;
            this.lbSizes.SelectedIndexChanged += new System.EventHandler(this.lbSizes_SelectedIndexChanged);
            // 
            // tbSize
            // 
            this.tbSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSize.Location = new System.Drawing.Point(3, 19);
            this.tbSize.Name = "tbSize";
            this.tbSize.Size = new System.Drawing.Size(119, 20);
            this.tbSize.TabIndex = 10;
            this.tbSize.Text = "6";
            this.tbSize.TextChanged += new System.EventHandler(this.tbSize_TextChanged);
            // 
            // SizeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbSizes);
            this.Controls.Add(this.tbSize);
            this.Name = "SizeEditor";
            this.Size = new System.Drawing.Size(126, 143);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
       
        private void lbSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writing only when the texts differ stops the two change handlers from setting each
            // other in turn.
            if (tbSize.Text != lbSizes.Text)
                tbSize.Text = lbSizes.Text;
        }

        private void tbSize_TextChanged(object sender, EventArgs e)
        {
            // Only digits pass, so "1a" is trimmed back to "1".
            Regex regEx=new Regex("^[0-9]+$");
              if (!regEx.IsMatch(tbSize.Text))
              {
                  // Removing the last character raises TextChanged again, so this repeats until
                  // only digits remain or the box is empty; pasting "a1" goes to "a" and then to
                  // empty.
                  if (tbSize.Text.Length > 0)
                      tbSize.Text = tbSize.Text.Remove(tbSize.Text.Length - 1);
                  return;
              }                
                // A value not in the list, such as 13, leaves the list selection unchanged.
                int itemIndex = lbSizes.FindStringExact(tbSize.Text);
                if (itemIndex != -1 && itemIndex != lbSizes.SelectedIndex)
                    lbSizes.SelectedIndex = itemIndex;     
        }

        public int SelectedSize
        {
            get
            {
                // An empty box gives the size selected in the list.
                int result;
                // TryParse also fails for a number too large for int, which then gives the list
                // value as well.
                if (!int.TryParse(tbSize.Text, out result))
                    result = Convert.ToInt32(lbSizes.Text);
                return result;
            }
            set
            {
                // Setting the text runs tbSize_TextChanged, so a negative value is trimmed away
                // there: "-5" goes to "-" and then to empty.
                tbSize.Text = value.ToString();

                int itemIndex = lbSizes.FindStringExact(value.ToString());
                if (itemIndex != -1)
                    lbSizes.SelectedIndex = itemIndex;  
            }
        }
    }
} 
