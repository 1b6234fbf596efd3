/*
 * Shows one printed page as a grid of cells scaled to fit a panel and lets the user toggle which
 * cells are selected. The print engine supplies the paper size, margins, separators, rows, columns
 * and cells. Painting computes pixel sizes and zoom factors and stores them in fields that
 * hit-testing reuses, so clicks map correctly only after a paint. Previous and Next move
 * currentPage, and any change to the engine's parameters returns to the first page.
 */
namespace BizDraw.Printing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComVisible(true)]
    public class CellsSelector : UserControl
    {
        private DocumentPrintEngine _printEngine;
        private Button btNext;
        private Button btPrevious;
        /// <summary>
        /// Cell size and separators in panel pixels. They are rewritten on each paint and read by
        /// RectFromCell.
        /// </summary>
        private int cellHeight;
        private int cellWidth;
        private int colsSep;
        private Label lCurrentPage;
        private Panel pCells;
        private int rowsSep;
        private IContainer components = null;
        /// <summary>
        /// Zero-based page index. The label shows this value plus one.
        /// </summary>
        private int currentPage = 0;
        /// <summary>
        /// Panel pixels per screen pixel of paper. The value is set on each paint and stays 1.0
        /// until the first paint.
        /// </summary>
        private double zoomFactorX = 1.0;
        private double zoomFactorY = 1.0;

        public CellsSelector()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.pCells.Paint += new PaintEventHandler(this.pCells_Paint);
            this.pCells.MouseClick += new MouseEventHandler(this.pCells_MouseClick);
        }

        /// <summary>
        /// The page count can change with the parameters, so the index goes back to the first page
        /// before the buttons and label are refreshed.
        /// </summary>
        private void _printEngine_ParametersChanged(object sender, EventArgs e)
        {
            this.currentPage = 0;
            this.SetPagesStatus();
            this.Redraw();
        }

        /// <summary>
        /// There is no bounds check here. SetPagesStatus disables this button on the last page and
        /// the Previous button on the first.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            this.currentPage++;
            this.SetPagesStatus();
        }

        private void btPrevious_Click(object sender, EventArgs e)
        {
            this.currentPage--;
            this.SetPagesStatus();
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
        /// The fill starts one pixel inside the outline and is one pixel smaller, so the gray
        /// border stays visible around a selected cell.
        /// </summary>
        private void DrawCell(PaintEventArgs e, Cell cell)
        {
            Rectangle rect = this.RectFromCell(cell);
            e.Graphics.DrawRectangle(Pens.Gray, rect);
            if (cell.Selected)
            {
                e.Graphics.FillRectangle(Brushes.Blue, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1));
            }
        }

        /// <summary>
        /// Only cells on the current page are tested, indices [currentPage * DocumentsPerPage,
        /// min((currentPage + 1) * DocumentsPerPage, Count)). For example, 12 per page on page 2
        /// gives 24..35. Returns null with no engine or an empty one, or for a point between cells.
        /// </summary>
        private Cell GetCellFromPoint(int x, int y)
        {
            if ((this.PrintEngine != null) && (this.PrintEngine.Count != 0))
            {
                for (int i = this.currentPage * this.PrintEngine.DocumentsPerPage; (i < ((this.currentPage + 1) * this.PrintEngine.DocumentsPerPage)) && (i < this.PrintEngine.Count); i++)
                {
                    Cell cell = this.PrintEngine.Cells[i];
                    if (this.RectFromCell(cell).Contains(new Point(x, y)))
                    {
                        return cell;
                    }
                }
            }
            return null;
        }

        private void InitializeComponent()
        {
            this.btPrevious = new Button();
            this.btNext = new Button();
            this.lCurrentPage = new Label();
            this.pCells = new Panel();
            base.SuspendLayout();
            this.btPrevious.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.btPrevious.Enabled = false;
            this.btPrevious.Image = global::BizDraw.Properties.Resources.arrow_left_green;
            this.btPrevious.Location = new Point(0x2b, 2);
            this.btPrevious.Name = "btPrevious";
            this.btPrevious.Size = new Size(0x25, 0x17);
            this.btPrevious.TabIndex = 0;
            this.btPrevious.UseVisualStyleBackColor = true;
            this.btPrevious.Click += new EventHandler(this.btPrevious_Click);
            this.btNext.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.btNext.Enabled = false;
            this.btNext.Image = global::BizDraw.Properties.Resources.arrow_right_green;
            this.btNext.Location = new Point(160, 2);
            this.btNext.Name = "btNext";
            this.btNext.Size = new Size(0x25, 0x17);
            this.btNext.TabIndex = 1;
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new EventHandler(this.btNext_Click);
            this.lCurrentPage.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.lCurrentPage.AutoSize = true;
            this.lCurrentPage.ForeColor = Color.White;
            this.lCurrentPage.Location = new Point(90, 7);
            this.lCurrentPage.Name = "lCurrentPage";
            this.lCurrentPage.Size = new Size(0x3a, 13);
            this.lCurrentPage.TabIndex = 2;
            this.lCurrentPage.Text = "Page 1/1";
            this.pCells.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top;
            this.pCells.BackColor = Color.White;
            this.pCells.Location = new Point(13, 0x24);
            this.pCells.Name = "pCells";
            this.pCells.Size = new Size(0xee, 0x14d);
            this.pCells.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(7f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.AppWorkspace;
            base.Controls.Add(this.pCells);
            base.Controls.Add(this.lCurrentPage);
            base.Controls.Add(this.btNext);
            base.Controls.Add(this.btPrevious);
            this.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "CellsSelector";
            base.Size = new Size(0x109, 0x185);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// A left click on a cell toggles its Selected flag. Clicks between cells or with other
        /// buttons do nothing.
        /// </summary>
        private void pCells_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Cell cellFromPoint = this.GetCellFromPoint(e.X, e.Y);
                if (cellFromPoint != null)
                {
                    cellFromPoint.Selected = !cellFromPoint.Selected;
                    this.Redraw();
                }
            }
        }

        /// <summary>
        /// Nothing is drawn until an engine with a format and non-zero rows and columns is set.
        /// This also keeps the divisions by Rows and Columns below from dividing by zero.
        /// </summary>
        private void pCells_Paint(object sender, PaintEventArgs e)
        {
            // pixelsPerMM is 96 / 25.4, pixels per millimetre at 96 DPI. pixelsPerHundredthInch
            // equals 96 / 100, the same factor used below on PaperSize.
            double pixelsPerMM = 3.7795275590551185;
            double pixelsPerHundredthInch = 0.96;
            if ((this.PrintEngine != null) && (this.PrintEngine.Format != null) && (this.PrintEngine.Columns != 0) && (this.PrintEngine.Rows != 0))
            {
                double width = this.pCells.Width;
                // PaperSize is in hundredths of an inch, so this is the paper width in 96 DPI
                // pixels. For a width of 827 that is 793.92, and a 238-pixel panel gives
                // zoomFactorX ≈ 0.30.
                double paperWidth = 96.0 * this.PrintEngine.Format.PageSettings.PaperSize.Width / 100.0;
                this.zoomFactorX = width / paperWidth;
                double height = this.pCells.Height;
                double paperHeight = 96.0 * this.PrintEngine.Format.PageSettings.PaperSize.Height / 100.0;
                this.zoomFactorY = height / paperHeight;
                // Because pixelsPerHundredthInch cancels the 96 / 100 inside the zoom, this is the
                // panel height times the share of paper inside the margins, divided by rows. For
                // example, 333 * (1169 - 200) / 1169 / 4 ≈ 69.
                this.cellHeight = Convert.ToInt32((this.PrintEngine.Format.PageSettings.PaperSize.Height - this.PrintEngine.Format.PageSettings.Margins.Top - this.PrintEngine.Format.PageSettings.Margins.Bottom) * this.zoomFactorY * pixelsPerHundredthInch / this.PrintEngine.Rows);
                // Same as the height: with a width of 827, margins of 100 each and 3 columns, 238
                // * 627 / 827 / 3 ≈ 60 pixels.
                this.cellWidth = Convert.ToInt32((this.PrintEngine.Format.PageSettings.PaperSize.Width - this.PrintEngine.Format.PageSettings.Margins.Left - this.PrintEngine.Format.PageSettings.Margins.Right) * this.zoomFactorX * pixelsPerHundredthInch / this.PrintEngine.Columns);
                // Separators are in millimetres, so 5 mm with zoomFactorY ≈ 0.30 gives about 6
                // pixels.
                this.rowsSep = Convert.ToInt32(this.PrintEngine.Format.RowsSepHeight * this.zoomFactorY * pixelsPerMM);
                this.colsSep = Convert.ToInt32(this.PrintEngine.Format.ColumnsSepWidth * this.zoomFactorX * pixelsPerMM);
                // The printable area's origin is treated as millimetres and scaled like the
                // separators. Its size is replaced by the cell size times the number of rows and
                // columns.
                Rectangle printableArea = this.PrintEngine.Format.PrintableArea;
                printableArea.X = Convert.ToInt32(printableArea.X * pixelsPerMM * this.zoomFactorX);
                printableArea.Y = Convert.ToInt32(printableArea.Y * this.zoomFactorY * pixelsPerMM);
                printableArea.Height = this.cellHeight * this.PrintEngine.Rows;
                printableArea.Width = this.cellWidth * this.PrintEngine.Columns;
                e.Graphics.DrawRectangle(Pens.Gray, printableArea);
                int index = 0;
                if (this.PrintEngine.Count != 0)
                {
                    // Only the current page's slice of cells is drawn, which is the same index
                    // range GetCellFromPoint tests.
                    for (index = this.currentPage * this.PrintEngine.DocumentsPerPage; (index < ((this.currentPage + 1) * this.PrintEngine.DocumentsPerPage)) && (index < this.PrintEngine.Count); index++)
                    {
                        this.DrawCell(e, this.PrintEngine.Cells[index]);
                    }
                }
            }
        }

        /// <summary>
        /// Uses cellWidth, cellHeight, the separators (already in pixels) and the zoom factors
        /// stored by the last paint. Before the first paint they are zero or 1.0.
        /// </summary>
        private Rectangle RectFromCell(Cell cell)
        {
            // Column and row steps include the separator. For example, column 2 with cellWidth 60
            // and colsSep 6 starts at 2 * 66 plus the scaled left offset.
            int x = (cell.Column * (this.cellWidth + this.colsSep)) + Convert.ToInt32(this.PrintEngine.Format.PrintableArea.X * 96 / 25.4 * this.zoomFactorX);
            int y = (cell.Row * (this.cellHeight + this.rowsSep)) + Convert.ToInt32(this.PrintEngine.Format.PrintableArea.Y * 96 / 25.4 * this.zoomFactorY);
            return new Rectangle(x, y, this.cellWidth, this.cellHeight);
        }

        /// <summary>
        /// Runs the paint handler once on a Graphics created for the panel. Refresh then
        /// invalidates the panel and repaints it at once through its Paint event.
        /// </summary>
        internal void Redraw()
        {
            Graphics graphics = this.pCells.CreateGraphics();
            this.pCells_Paint(this.pCells, new PaintEventArgs(graphics, this.pCells.ClientRectangle));
            graphics.Dispose();
            this.pCells.Refresh();
        }

        /// <summary>
        /// PrintEngine must be set. With no pages the label shows 0 and Next stays off. Otherwise
        /// Next is enabled while the shown page is below the count, for example on page 2 of 3 but
        /// not on 3 of 3.
        /// </summary>
        private void SetPagesStatus()
        {
            int page = this.currentPage + 1;
            if (this.PrintEngine.PagesCount == 0)
            {
                page = 0;
            }
            this.lCurrentPage.Text = $"Page {page.ToString()}/{this.PrintEngine.PagesCount.ToString()}  ";
            if (page >= this.PrintEngine.PagesCount)
            {
                this.btNext.Enabled = false;
            }
            else
            {
                this.btNext.Enabled = true;
            }
            if (this.currentPage > 0)
            {
                this.btPrevious.Enabled = true;
            }
            else
            {
                this.btPrevious.Enabled = false;
            }
            this.Redraw();
        }

        public DocumentPrintEngine PrintEngine
        {
            get
            {
                return this._printEngine;
            }
            set
            {
                // The handler is attached only when a different engine is assigned, so repeated
                // assignment of the same engine does not subscribe twice. The previous engine's
                // handler is removed.
                if (this._printEngine != value)
                {
                    if (this._printEngine != null)
                    {
                        this._printEngine.ParametersChanged -= new EventHandler(this._printEngine_ParametersChanged);
                    }
                    this._printEngine = value;
                    if (this._printEngine != null)
                    {
                        this._printEngine.ParametersChanged += new EventHandler(this._printEngine_ParametersChanged);
                    }
                }
            }
        }
    }
}
