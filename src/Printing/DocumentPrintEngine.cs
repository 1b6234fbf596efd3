/*
 * Setting Document loads the formats. Choosing a format or changing the page setup, the separators
 * or the sheet count runs Compute, which fits document-sized labels into the printable area and
 * rebuilds Cells. Cells are stored sheet by sheet and row by row, so sheet p starts at index p *
 * DocumentsPerPage. Printing walks the sheets through printedPage. For each sheet it renders the
 * document once into a printer-resolution bitmap and places it, in millimetres, at every selected
 * cell.
 */
namespace BizDraw.Printing
{
    using BizDraw.Core;
    using BizDraw.Objects.Editors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The print dialog. It lays labels of the document's size, with the format's separators, in
    /// rows and columns over the format's printable area, gives a Cell for every place on every
    /// sheet, and prints the document in each selected cell. Lengths are in millimetres.
    /// </summary>
    [ComVisible(true)]
    public class DocumentPrintEngine : Form
    {
        private Document _document;
        private PrintFormat _format;
        /// <summary>
        /// Holds PagesCount * Rows * Columns cells. The cell at sheet p, row r, column c is at p *
        /// Rows * Columns + r * Columns + c.
        /// </summary>
        private List<Cell> _cells = new List<Cell>();
        private int _rows;
        private int _columns;
        private int _pagesCount;
        /// <summary>
        /// The sheet the next PrintPage call prints; btPrint_Click sets it to 0 before each job.
        /// </summary>
        private int printedPage;
        private Button btCancel;
        private Button btPageSetup;
        private Button btPrint;
        private Button btSaveFormat;
        private ComboBox cbFormats;
        private CellsSelector cellsSelector1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private MMUpDown nColumnsSep;
        private NumericUpDown nPages;
        private MMUpDown nRowsSep;
        private PageSetupDialog pageSetupDialog1;
        private PrintDocument printDocument1;
        private TextBox tbFormatName;
        private IContainer components = null;

        /// <summary>
        /// Raised whenever the format, the page setup, a separator, the number of sheets or the
        /// document changes, once Rows, Columns and Cells are computed again.
        /// </summary>
        public event EventHandler ParametersChanged;

        public DocumentPrintEngine()
        {
            this.InitializeComponent();
            this.cellsSelector1.PrintEngine = this;
        }

        private void btPageSetup_Click(object sender, EventArgs e)
        {
            this.pageSetupDialog1.PageSettings = this.Format.PageSettings;
            if (this.pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                this.Compute();
            }
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // With no selected cell there is nothing to print.
            if (this.Cells.Exists(c => c.Selected))
            {
                // The job takes the format's page settings, and restarting at sheet 0 lets the
                // dialog print more than once.
                this.printDocument1.DefaultPageSettings = this.Format.PageSettings;
                this.printedPage = 0;
                this.printDocument1.Print();
            }
            base.DialogResult = DialogResult.OK;
        }

        private void btSaveFormat_Click(object sender, EventArgs e)
        {
            this.Format.Name = this.tbFormatName.Text;
            PrintFormat.Save(this.Format);
        }

        private void cbFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null while the list is empty or being rebound; the current
            // format is then kept.
            if (this.cbFormats.SelectedItem != null)
            {
                this.Format = (PrintFormat) this.cbFormats.SelectedItem;
            }
        }

        /// <summary>
        /// How many labels of the given size fit in the space, with a separator between two of
        /// them: n labels take n * size + (n - 1) * separator.
        /// </summary>
        private static int Fit(double space, double size, double separator)
        {
            // A zero or negative label size gives no labels, rather than a division by zero or a
            // negative count.
            if (size <= 0)
            {
                return 0;
            }
            // Adding one separator to the space makes room for the n - 1 separators. Space 200,
            // size 50 and separator 5 give floor(205 / 55) = 3 labels, which use 160; four would
            // need 215.
            return Math.Max(0, (int) Math.Floor((space + separator) / (size + separator)));
        }

        private void Compute()
        {
            // Nothing is computed until both a document and a format are set.
            if ((this.Document == null) || (this.Format == null))
            {
                return;
            }
            Rectangle area = this.Format.PrintableArea;
            this._columns = Fit(area.Width, this.Document.Width, this.Format.ColumnsSepWidth);
            this._rows = Fit(area.Height, this.Document.Height, this.Format.RowsSepHeight);
            // When no label fits, zero sheets are used, so Cells is empty and nothing can be
            // selected or printed.
            this._pagesCount = (this.DocumentsPerPage == 0) ? 0 : ((int) this.nPages.Value);
            // A new list replaces the old one, so the Cell objects and selections from before the
            // change are no longer in Cells.
            this._cells = new List<Cell>();
            for (int page = 0; page < this._pagesCount; page++)
            {
                for (int row = 0; row < this._rows; row++)
                {
                    for (int column = 0; column < this._columns; column++)
                    {
                        // For 2 rows and 3 columns, sheet 1, row 0, column 2 is added at index 6 +
                        // 0 + 2 = 8.
                        this._cells.Add(new Cell(row, column));
                    }
                }
            }
            if (this.ParametersChanged != null)
            {
                this.ParametersChanged(this, EventArgs.Empty);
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

        private bool HasSelectedCell(int page)
        {
            // Checks the slice of Cells that belongs to the sheet. The page must be below
            // PagesCount, or the index runs past the list.
            for (int i = page * this.DocumentsPerPage; i < (page + 1) * this.DocumentsPerPage; i++)
            {
                if (this.Cells[i].Selected)
                {
                    return true;
                }
            }
            return false;
        }

        private void nPages_ValueChanged(object sender, EventArgs e)
        {
            this.Compute();
        }

        private void nSep_ValueChanged(object sender, EventArgs e)
        {
            // Format is null while the Format setter loads the spin boxes, so the values it loads
            // are not written back here.
            if (this.Format != null)
            {
                this.Format.RowsSepHeight = (double) this.nRowsSep.Value;
                this.Format.ColumnsSepWidth = (double) this.nColumnsSep.Value;
                this.Compute();
            }
        }

        /// <summary>
        /// Prints the next sheet that has a selected cell, the document drawn in each of its
        /// selected cells, and skips the sheets that have none.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // No PagesCount check is needed here. Printing starts only when some cell is selected,
            // and the loop at the end leaves printedPage on a sheet with a selected cell.
            while (!this.HasSelectedCell(this.printedPage))
            {
                this.printedPage++;
            }
            // The label is drawn once, on white as the screen shows it, into a bitmap of the
            // printer's resolution, so that its fonts keep their size against its shapes.
            float scale = e.Graphics.DpiX / 96f;
            float pixelsPerMM = 96f / 25.4f;
            // At 600 DPI scale is 6.25, so a 50 mm label becomes 50 × 3.7795 × 6.25 ≈ 1181 px
            // wide.
            Bitmap label = new Bitmap(Convert.ToInt32(this.Document.Width * pixelsPerMM * scale), Convert.ToInt32(this.Document.Height * pixelsPerMM * scale));
            using (Graphics g = Graphics.FromImage(label))
            {
                g.Clear(Color.White);
                // The scale lets the items draw in their 96-DPI pixel coordinates while filling
                // the larger bitmap.
                g.ScaleTransform(scale, scale);
                this.Document.Items.Draw(g);
            }
            // From here positions and sizes are in millimetres, so the printable area, separators
            // and document size are used without conversion.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            Rectangle area = this.Format.PrintableArea;
            for (int i = this.printedPage * this.DocumentsPerPage; i < (this.printedPage + 1) * this.DocumentsPerPage; i++)
            {
                Cell cell = this.Cells[i];
                if (cell.Selected)
                {
                    // With a 50 mm label, a 3 mm separator and an area X of 10, column 2 starts at
                    // 10 + 2 × 53 = 116 mm. The image is stretched to the label's size in
                    // millimetres.
                    e.Graphics.DrawImage(label, new RectangleF((float) (area.X + cell.Column * (this.Document.Width + this.Format.ColumnsSepWidth)),
                                                               (float) (area.Y + cell.Row * (this.Document.Height + this.Format.RowsSepHeight)),
                                                               this.Document.Width, this.Document.Height));
                }
            }
            label.Dispose();
            // Moves to the next sheet that holds a selected cell. The loop is bounded by
            // PagesCount here, since such a sheet may not exist.
            this.printedPage++;
            while ((this.printedPage < this.PagesCount) && !this.HasSelectedCell(this.printedPage))
            {
                this.printedPage++;
            }
            e.HasMorePages = this.printedPage < this.PagesCount;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.cbFormats = new ComboBox();
            this.btPageSetup = new Button();
            this.label1 = new Label();
            this.nRowsSep = new MMUpDown(this.components);
            this.label2 = new Label();
            this.nColumnsSep = new MMUpDown(this.components);
            this.tbFormatName = new TextBox();
            this.btSaveFormat = new Button();
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.nPages = new NumericUpDown();
            this.cellsSelector1 = new CellsSelector();
            this.btPrint = new Button();
            this.btCancel = new Button();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.printDocument1 = new PrintDocument();
            this.groupBox1.SuspendLayout();
            this.nRowsSep.BeginInit();
            this.nColumnsSep.BeginInit();
            this.groupBox2.SuspendLayout();
            this.nPages.BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbFormats);
            this.groupBox1.Controls.Add(this.btPageSetup);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nRowsSep);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nColumnsSep);
            this.groupBox1.Controls.Add(this.tbFormatName);
            this.groupBox1.Controls.Add(this.btSaveFormat);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(250, 160);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Format";
            // 
            // cbFormats
            // 
            this.cbFormats.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormats.Location = new Point(9, 19);
            this.cbFormats.Name = "cbFormats";
            this.cbFormats.Size = new Size(232, 21);
            this.cbFormats.TabIndex = 0;
            this.cbFormats.SelectedIndexChanged += new EventHandler(this.cbFormats_SelectedIndexChanged);
            // 
            // btPageSetup
            // 
            this.btPageSetup.Location = new Point(9, 46);
            this.btPageSetup.Name = "btPageSetup";
            this.btPageSetup.Size = new Size(232, 23);
            this.btPageSetup.TabIndex = 1;
            this.btPageSetup.Text = "Page setup...";
            this.btPageSetup.UseVisualStyleBackColor = true;
            this.btPageSetup.Click += new EventHandler(this.btPageSetup_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 79);
            this.label1.Name = "label1";
            this.label1.Text = "Rows sep. (mm)";
            // 
            // nRowsSep
            // 
            this.nRowsSep.Location = new Point(150, 77);
            this.nRowsSep.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nRowsSep.Name = "nRowsSep";
            this.nRowsSep.Size = new Size(91, 20);
            this.nRowsSep.TabIndex = 2;
            this.nRowsSep.ValueChanged += new EventHandler(this.nSep_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 105);
            this.label2.Name = "label2";
            this.label2.Text = "Columns sep. (mm)";
            // 
            // nColumnsSep
            // 
            this.nColumnsSep.Location = new Point(150, 103);
            this.nColumnsSep.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nColumnsSep.Name = "nColumnsSep";
            this.nColumnsSep.Size = new Size(91, 20);
            this.nColumnsSep.TabIndex = 3;
            this.nColumnsSep.ValueChanged += new EventHandler(this.nSep_ValueChanged);
            // 
            // tbFormatName
            // 
            this.tbFormatName.Location = new Point(9, 131);
            this.tbFormatName.Name = "tbFormatName";
            this.tbFormatName.Size = new Size(160, 20);
            this.tbFormatName.TabIndex = 4;
            // 
            // btSaveFormat
            // 
            this.btSaveFormat.Location = new Point(175, 129);
            this.btSaveFormat.Name = "btSaveFormat";
            this.btSaveFormat.Size = new Size(66, 23);
            this.btSaveFormat.TabIndex = 5;
            this.btSaveFormat.Text = "Save";
            this.btSaveFormat.UseVisualStyleBackColor = true;
            this.btSaveFormat.Click += new EventHandler(this.btSaveFormat_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.nPages);
            this.groupBox2.Location = new Point(12, 178);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(250, 49);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sheets";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Text = "Number of sheets";
            // 
            // nPages
            // 
            this.nPages.Location = new Point(150, 19);
            this.nPages.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            this.nPages.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nPages.Name = "nPages";
            this.nPages.Size = new Size(91, 20);
            this.nPages.TabIndex = 0;
            this.nPages.Value = new decimal(new int[] {1, 0, 0, 0});
            this.nPages.ValueChanged += new EventHandler(this.nPages_ValueChanged);
            // 
            // cellsSelector1
            // 
            this.cellsSelector1.Location = new Point(272, 12);
            this.cellsSelector1.Name = "cellsSelector1";
            this.cellsSelector1.Size = new Size(265, 389);
            this.cellsSelector1.TabIndex = 2;
            // 
            // btPrint
            // 
            this.btPrint.Location = new Point(120, 378);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(69, 23);
            this.btPrint.TabIndex = 3;
            this.btPrint.Text = "Print";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(195, 378);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(67, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "İptal";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // DocumentPrintEngine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(549, 413);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.cellsSelector1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentPrintEngine";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Print";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.nRowsSep.EndInit();
            this.nColumnsSep.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.nPages.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Callers get the list itself. Compute replaces it rather than clearing it, so a reference
        /// held across a change goes stale.
        /// </summary>
        public List<Cell> Cells
        {
            get { return this._cells; }
        }

        public int Columns
        {
            get { return this._columns; }
        }

        public int Count
        {
            get { return this._cells.Count; }
        }

        /// <summary>
        /// Setting the document lists the formats again, the default one first and then those
        /// saved in the Formats folder, and selects the default.
        /// </summary>
        public Document Document
        {
            get
            {
                return this._document;
            }
            set
            {
                // Stored first so that a Compute run through Format below, or through
                // SelectedIndexChanged while binding, sees this document.
                this._document = value;
                List<PrintFormat> formats = PrintFormat.GetFormats();
                formats.Insert(0, new PrintFormat());
                this.cbFormats.DataSource = formats;
                this.cbFormats.DisplayMember = "Name";
                // Set directly so Compute runs for the new document even if the selected index did
                // not change.
                this.Format = formats[0];
            }
        }

        public int DocumentsPerPage
        {
            get { return this._rows * this._columns; }
        }

        public PrintFormat Format
        {
            get
            {
                return this._format;
            }
            set
            {
                // The separators are shown before the format is taken, so showing them leaves
                // the previous format as it was.
                this._format = null;
                // value must not be null, and its separators must lie within the spin boxes' 0 to
                // 1000 range, or setting Value throws.
                this.tbFormatName.Text = value.Name;
                this.nRowsSep.Value = (decimal) value.RowsSepHeight;
                this.nColumnsSep.Value = (decimal) value.ColumnsSepWidth;
                this._format = value;
                this.Compute();
            }
        }

        public int PagesCount
        {
            get { return this._pagesCount; }
        }

        public int Rows
        {
            get { return this._rows; }
        }
    }
}
