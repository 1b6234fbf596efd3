/*
 * Edits a Document's name, height, width and data source in a modal dialog. Load copies the
 * Document's values into the controls. The two edit buttons open the connection and query editors
 * on that same Document and show the result in read-only boxes. OK writes the name and size back
 * before closing, so Document must be assigned before the form is shown.
 */
namespace BizDraw.Core
{
    using BizDraw.Data;
    using BizDraw.Objects.Editors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComVisible(true)]
    public class FrmDocumentPropertiesEditor : Form
    {
        /// <summary>
        /// Backing field for Document, the one instance that every handler reads and changes in
        /// place.
        /// </summary>
        private Document _document;
        private Button btCancel;
        private Button btEditConnection;
        private Button btEditQuery;
        private Button btOk;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label Hauteur;
        private Label label1;
        private Label label2;
        private Label label3;
        private MMUpDown nHeight;
        private MMUpDown nWidth;
        private TextBox tbConnection;
        private TextBox tbName;
        private TextBox tbQuery;
        private IContainer components = null;

        public FrmDocumentPropertiesEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only closes with Cancel. Changes already made through the connection or query editors
        /// went straight into Document and are not undone.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The connection editor works on this same Document, so on OK the new DataSource is
        /// already in place and only the text box needs refreshing. Any exception from the editor
        /// is shown in a message box instead of propagating.
        /// </summary>
        private void btEditConnection_Click(object sender, EventArgs e)
        {
            try
            {
                FrmConnectionEditor editor = new FrmConnectionEditor
                {
                    Document = this.Document
                };
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    this.tbConnection.Text = this.Document.DataSource.ToString();
                }
                editor.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btEditQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The query belongs to DataSource, so without one the editor is not opened and the
                // user is asked for the connection first.
                if (this.Document.DataSource == null)
                {
                    MessageBox.Show("Veuillez spécifier la chaîne de connection avant la requête");
                }
                else
                {
                    FrmQueryEditor editor = new FrmQueryEditor
                    {
                        Document = this.Document
                    };
                    if (editor.ShowDialog() == DialogResult.OK)
                    {
                        this.tbQuery.Text = this.Document.DataSource.Query.ToString();
                    }
                    editor.Dispose();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The casts drop the fraction of the up-down values, so 210.7 becomes 210.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            this.Document.Name = this.tbName.Text;
            this.Document.Height = (int) this.nHeight.Value;
            this.Document.Width = (int) this.nWidth.Value;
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

        /// <summary>
        /// Fills the controls only when a Document is assigned, and the connection and query boxes
        /// only when it has a DataSource. Otherwise they keep their empty designer text.
        /// </summary>
        private void FrmDocumentPropertiesEditor_Load(object sender, EventArgs e)
        {
            if (this.Document != null)
            {
                this.tbName.Text = this.Document.Name;
                this.nHeight.Value = this.Document.Height;
                this.nWidth.Value = this.Document.Width;
                if (this.Document.DataSource != null)
                {
                    this.tbConnection.Text = this.Document.DataSource.ToString();
                    this.tbQuery.Text = this.Document.DataSource.Query;
                }
            }
        }

        /// <summary>
        /// Both size fields accept -10000 to 10000, and the negative bound comes from the sign flag
        /// in the last decimal part. The connection and query boxes are disabled, so they change
        /// only through the editors. Enter maps to OK and Escape maps to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new GroupBox();
            this.tbName = new TextBox();
            this.groupBox2 = new GroupBox();
            this.nWidth = new MMUpDown(this.components);
            this.nHeight = new MMUpDown(this.components);
            this.label2 = new Label();
            this.Hauteur = new Label();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.groupBox3 = new GroupBox();
            this.btEditQuery = new Button();
            this.btEditConnection = new Button();
            this.tbQuery = new TextBox();
            this.tbConnection = new TextBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.nWidth.BeginInit();
            this.nHeight.BeginInit();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x156, 0x2b);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "İsim";
            this.tbName.Location = new Point(7, 15);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(0x149, 20);
            this.tbName.TabIndex = 0;
            this.groupBox2.Controls.Add(this.nWidth);
            this.groupBox2.Controls.Add(this.nHeight);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.Hauteur);
            this.groupBox2.Location = new Point(12, 0x3d);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x156, 0x34);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Size (mm)";
            this.nWidth.Location = new Point(0x10c, 0x13);
            this.nWidth.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nWidth.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nWidth.Name = "nWidth";
            this.nWidth.Pixels = 0;
            this.nWidth.Size = new Size(0x3e, 20);
            this.nWidth.TabIndex = 3;
            this.nHeight.Location = new Point(0x3d, 0x13);
            this.nHeight.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nHeight.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
            this.nHeight.Name = "nHeight";
            this.nHeight.Pixels = 0;
            this.nHeight.Size = new Size(0x3e, 20);
            this.nHeight.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xdb, 0x15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x23, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Genişlik";
            this.Hauteur.AutoSize = true;
            this.Hauteur.Location = new Point(10, 0x15);
            this.Hauteur.Name = "Hauteur";
            this.Hauteur.Size = new Size(0x26, 13);
            this.Hauteur.TabIndex = 0;
            this.Hauteur.Text = "Yükseklik";
            this.btOk.Location = new Point(0xe2, 0xf1);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(0x3b, 0x17);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "Tamam";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0x127, 0xf1);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x3b, 0x17);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.groupBox3.Controls.Add(this.btEditQuery);
            this.groupBox3.Controls.Add(this.btEditConnection);
            this.groupBox3.Controls.Add(this.tbQuery);
            this.groupBox3.Controls.Add(this.tbConnection);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new Point(12, 0x77);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x156, 0x74);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data source";
            this.btEditQuery.Image = global::BizDraw.Properties.Resources.edit;
            this.btEditQuery.Location = new Point(0x139, 0x44);
            this.btEditQuery.Name = "btEditQuery";
            this.btEditQuery.Size = new Size(0x19, 0x17);
            this.btEditQuery.TabIndex = 5;
            this.btEditQuery.UseVisualStyleBackColor = true;
            this.btEditQuery.Click += new EventHandler(this.btEditQuery_Click);
            this.btEditConnection.Image = global::BizDraw.Properties.Resources.edit;
            this.btEditConnection.Location = new Point(0x139, 0x15);
            this.btEditConnection.Name = "btEditConnection";
            this.btEditConnection.Size = new Size(0x19, 0x17);
            this.btEditConnection.TabIndex = 4;
            this.btEditConnection.UseVisualStyleBackColor = true;
            this.btEditConnection.Click += new EventHandler(this.btEditConnection_Click);
            this.tbQuery.Enabled = false;
            this.tbQuery.Location = new Point(0x4d, 0x44);
            this.tbQuery.Multiline = true;
            this.tbQuery.Name = "tbQuery";
            this.tbQuery.Size = new Size(0xec, 0x2a);
            this.tbQuery.TabIndex = 3;
            this.tbConnection.Enabled = false;
            this.tbConnection.Location = new Point(0x4d, 0x15);
            this.tbConnection.Multiline = true;
            this.tbConnection.Name = "tbConnection";
            this.tbConnection.Size = new Size(0xec, 0x29);
            this.tbConnection.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 0x44);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x23, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Query";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 0x15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3d, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connection";
            base.AcceptButton = this.btOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btCancel;
            base.ClientSize = new Size(0x16a, 0x10a);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmDocumentPropertiesEditor";
            this.Text = "Document";
            base.Load += new EventHandler(this.FrmDocumentPropertiesEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.nWidth.EndInit();
            this.nHeight.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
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
    }
}
