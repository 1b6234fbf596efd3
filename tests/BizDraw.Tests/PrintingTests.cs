/*
 * Tests the label print engine: how many labels of a given size fit the printable area with row
 * and column separators, and how pages multiply the cells. It also checks what a print job outputs
 * and how a print format is saved and read back. Label builds a document of the given size holding
 * one rectangle. The print test polls the home folder's PDF directory for the job's output.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BizDraw.Core;
using BizDraw.Objects;
using BizDraw.Objects.Editors;
using BizDraw.Printing;
using Xunit;

namespace BizDraw.Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// The rectangle gives the label some content; only the width and height matter to the
        /// layout asserts.
        /// </summary>
        static Document Label(int width, int height)
        {
            Document doc = new Document();
            doc.Width = width;
            doc.Height = height;
            doc.Items.Add(new DrawRectangle(10, 10, 100, 50));
            return doc;
        }

        [Fact]
        public void LabelsFitThePrintableAreaWithTheSeparators()
        {
            DocumentPrintEngine engine = new DocumentPrintEngine();
            engine.Document = Label(80, 50);
            Rectangle area = engine.Format.PrintableArea;
            // This is integer division: an area 190 wide fits 190 / 80 = 2 columns, and the 30
            // left over goes unused.
            Assert.Equal((area.Width) / 80, engine.Columns);
            Assert.Equal((area.Height) / 50, engine.Rows);
            Assert.Equal(engine.Rows * engine.Columns, engine.Count);
            // Every cell starts selected, so by default every label is printed.
            Assert.All(engine.Cells, c => Assert.True(c.Selected));

            int changes = 0;
            engine.ParametersChanged += delegate { changes++; };
            Ui.Get<MMUpDown>(engine, "nRowsSep").Value = 10;
            // n rows with a gap of 10 need 50n + 10(n - 1) = 60n - 10, so n = (Height + 10) / 60.
            // For a height of 277 that gives 287 / 60 = 4, since 5 rows would need 290.
            Assert.Equal((area.Height + 10) / 60, engine.Rows);
            // The preview puts the separator, in its pixels, between rows.
            CellsSelector selector = Ui.Get<CellsSelector>(engine, "cellsSelector1");
            Rectangle first = (Rectangle)Ui.Call(selector, "RectFromCell", engine.Cells[0]);
            Rectangle below = (Rectangle)Ui.Call(selector, "RectFromCell", engine.Cells[engine.Columns]);
            // The preview gap must be non-zero, or the spacing check below would pass with no gap
            // at all.
            Assert.NotEqual(0, Ui.Get<int>(selector, "rowsSep"));
            // Cells[Columns] is the first cell of the second row, so its top minus the first
            // cell's top is one cell height plus the gap.
            Assert.Equal(first.Height + Ui.Get<int>(selector, "rowsSep"), below.Y - first.Y);
            Ui.Get<NumericUpDown>(engine, "nPages").Value = 3;
            Assert.Equal(3, engine.PagesCount);
            // Three pages triple the cells, with one block of DocumentsPerPage per sheet.
            Assert.Equal(3 * engine.DocumentsPerPage, engine.Count);
            // The cell Columns places after the first cell of sheet 3 is expected one row lower,
            // so each sheet's cells run row by row.
            Assert.Equal(2, engine.Cells[engine.DocumentsPerPage * 2 + engine.Columns].Row - engine.Cells[engine.DocumentsPerPage * 2].Row + 1);
            // Only the two control changes count; the Document was set before the handler was
            // attached.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void ALabelLargerThanThePageLeavesNothingToPrint()
        {
            DocumentPrintEngine engine = new DocumentPrintEngine();
            // A label 1000 wide is wider than the printable area, so the integer division gives 0
            // columns, and with them no cells and no pages.
            engine.Document = Label(1000, 50);
            Assert.Equal(0, engine.Columns);
            Assert.Equal(0, engine.PagesCount);
            Assert.Equal(0, engine.Count);
            CellsSelector selector = Ui.Get<CellsSelector>(engine, "cellsSelector1");
            Assert.StartsWith("Page 0/0", Ui.Get<Label>(selector, "lCurrentPage").Text);
            // A click on a selector with no engine yet finds no cell.
            Ui.Call(new CellsSelector(), "pCells_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Fact]
        public void PrintSendsASheetForEachSheetWithASelectedCell()
        {
            // On Unix, SpecialFolder.Personal is the home folder, so this resolves to $HOME/PDF.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // start is one second early, so a file stamped just before DateTime.Now still passes
            // the later-than check.
            DateTime start = DateTime.Now.AddSeconds(-1);
            DocumentPrintEngine engine = new DocumentPrintEngine();
            engine.Document = Label(80, 50);
            Ui.Get<NumericUpDown>(engine, "nPages").Value = 3;
            CellsSelector selector = Ui.Get<CellsSelector>(engine, "cellsSelector1");
            engine.Show();
            // Sheet 2 has no selected cell left: a click toggles each of its cells off.
            Ui.Call(selector, "btNext_Click", null, EventArgs.Empty);
            // Indices DocumentsPerPage to 2 * DocumentsPerPage - 1 are the cells of sheet 2. Each
            // is clicked 2 pixels inside the top-left corner of its rectangle.
            for (int i = engine.DocumentsPerPage; i < 2 * engine.DocumentsPerPage; i++)
            {
                Rectangle cell = (Rectangle)Ui.Call(selector, "RectFromCell", engine.Cells[i]);
                Ui.Call(selector, "pCells_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
            }
            // Sheets 1 and 3 keep all their cells selected.
            Assert.Equal(2 * engine.DocumentsPerPage, engine.Cells.Count(c => c.Selected));
            Ui.Get<Button>(engine, "btPrint").PerformClick();

            // The CUPS-PDF queue writes the job into $HOME/PDF; it is whole once it ends in %%EOF.
            string text = null;
            // Polls every 200 ms for up to 100 rounds, about 20 seconds, until the file's text
            // ends with the marker.
            for (int i = 0; i < 100 && (text == null || !text.TrimEnd().EndsWith("%%EOF")); i++)
            {
                Thread.Sleep(200);
                // Only a PDF written after start counts, so output left by earlier runs is
                // ignored.
                string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) > start) : null;
                text = (pdf == null) ? null : File.ReadAllText(pdf);
            }
            Assert.NotNull(text);
            // [^s] keeps /Type /Pages, the page tree node, out of the count. Only page objects are
            // counted: two sheets printed, not three.
            Assert.Equal(2, Regex.Matches(text, @"/Type\s*/Page[^s]").Count);
        }

        [Fact]
        public void SavedFormatKeepsPaperMarginsAndSeparators()
        {
            PrintFormat format = new PrintFormat();
            // A unique name means Single meets neither another saved format nor a file left by an
            // earlier run.
            format.Name = "test-" + Guid.NewGuid().ToString("N");
            // PaperSize and Margins take hundredths of an inch.
            format.PageSettings.PaperSize = new PaperSize("Labels", 400, 600);
            format.PageSettings.Margins = new Margins(10, 20, 30, 40);
            format.PageSettings.Landscape = true;
            // 2.5 checks that the fraction survives the save.
            format.RowsSepHeight = 2.5;
            format.ColumnsSepWidth = 1;
            PrintFormat.Save(format);
            try
            {
                PrintFormat loaded = PrintFormat.GetFormats().Single(f => f.Name == format.Name);
                Assert.Equal(400, loaded.PageSettings.PaperSize.Width);
                Assert.Equal(600, loaded.PageSettings.PaperSize.Height);
                // Margins compares by value, so a new Margins with the same four numbers is
                // enough.
                Assert.Equal(new Margins(10, 20, 30, 40), loaded.PageSettings.Margins);
                Assert.True(loaded.PageSettings.Landscape);
                Assert.Equal(2.5, loaded.RowsSepHeight);
                Assert.Equal(1, loaded.ColumnsSepWidth);
            }
            finally
            {
                // The format is stored as Formats/<Name>.bzf next to the PrintFormat assembly.
                // Deleting it in finally keeps it out of later listings, even when an assert
                // fails.
                File.Delete(Path.Combine(Path.GetDirectoryName(typeof(PrintFormat).Assembly.Location), "Formats", format.Name + ".bzf"));
            }
        }
    }
}
