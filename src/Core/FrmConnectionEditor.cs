/*
 * Shows the document's connection string in a multi-line box on Load and writes the box back only
 * on OK, through the virtual Read and Store, which subclasses override to edit another value with
 * the same form. Document must be set before the form loads.
 */
namespace BizDraw.Core
{
    using BizDraw.Data;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the connection string of the document's data source. OK makes a SqlDataSource when
    /// the document has none.
    /// </summary>
    [ComVisible(true)]
    public class FrmConnectionEditor : Form
    {
        private Document _document;
        private Button btCancel;
        private Button btOk;
        private TextBox tbConnection;

        public FrmConnectionEditor()
        {
            this.InitializeComponent();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Cancel closes through btCancel's DialogResult without calling Store, so the document
            // keeps its old value.
            this.Store(this.tbConnection.Text);
            base.DialogResult = DialogResult.OK;
        }

        private void FrmConnectionEditor_Load(object sender, EventArgs e)
        {
            this.tbConnection.Text = this.Read();
        }

        /// <summary>
        /// The text the box starts with.
        /// </summary>
        protected virtual string Read()
        {
            // No source is created just by opening the dialog.
            return (this.Document.DataSource == null) ? string.Empty : this.Document.DataSource.ConnectionString;
        }

        /// <summary>
        /// Stores the text of the box on OK.
        /// </summary>
        protected virtual void Store(string text)
        {
            if (this.Document.DataSource == null)
            {
                // Even an empty box creates the source on OK, leaving it with an empty connection
                // string.
                this.Document.DataSource = new SqlDataSource();
            }
            this.Document.DataSource.ConnectionString = text;
        }

        private void InitializeComponent()
        {
            this.tbConnection = new TextBox();
            this.btOk = new Button();
            this.btCancel = new Button();
            base.SuspendLayout();
            this.tbConnection.Location = new Point(12, 12);
            this.tbConnection.Multiline = true;
            this.tbConnection.Name = "tbConnection";
            this.tbConnection.Size = new Size(0x156, 0x40);
            this.tbConnection.TabIndex = 0;
            this.btOk.Location = new Point(0xe2, 0x58);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(0x3b, 0x17);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0x127, 0x58);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x3b, 0x17);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.btOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btCancel;
            base.ClientSize = new Size(0x16e, 0x7b);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.tbConnection);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmConnectionEditor";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connection";
            base.Load += new EventHandler(this.FrmConnectionEditor_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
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
    }
}
