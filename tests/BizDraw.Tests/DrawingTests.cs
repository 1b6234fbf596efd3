/*
 * Drives the drawing window end to end: creating and resizing a page, drawing with each tool, and
 * selecting, moving and resizing with the pointer. It also covers editing a shape in millimetres,
 * the clipboard and z-order commands, zoom, saving and opening files, and closing with unsaved
 * changes. Most tests open an 80 x 50 page in a DocumentSpace and check the shapes' pixel
 * rectangles and which toolbar items are enabled. The expected pixel values follow 96 DPI:
 * millimetres times 96 / 25.4, rounded.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BizDraw.Controls;
using BizDraw.Core;
using BizDraw.IO;
using BizDraw.Objects;
using BizDraw.Objects.Editors;
using BizDraw.Tools;
using Xunit;

namespace BizDraw.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// Returns Enabled of the ToolStripItem that Ui.Get returns for item. Commands such as
        /// tCopy and tDelete are expected to track the selection.
        /// </summary>
        static bool Enabled(DocumentSpace space, string item)
        {
            return Ui.Get<ToolStripItem>(space, item).Enabled;
        }

        [Fact]
        public void NewOpensAPageOfTheSizeAndCancelOpensNothing()
        {
            DocumentSpace space = Ui.Space();
            // Cancelling the properties dialog for a new document is expected to leave no editor
            // at all.
            Ui.OnShown<FrmDocumentPropertiesEditor>(f => Ui.Get<Button>(f, "btCancel").PerformClick());
            Ui.Click(space, "mNewDocument");
            Assert.Null(Ui.Get<DocumentArea>(space, "editor"));

            DrawArea page = Ui.NewDocument(space, 80, 50);
            // 80 mm is 80 / 25.4 * 96 ≈ 302.4 pixels and 50 mm is ≈ 189.0, hence 302 x 189.
            Assert.Equal(new Size(302, 189), page.Size);
            Assert.Equal(Color.White, page.BackColor);
            // A new document is expected to enable Save straight away.
            Assert.True(Enabled(space, "mSave"));

            // Properties lays the page out again at the new size.
            Ui.OnShown<FrmDocumentPropertiesEditor>(f =>
            {
                Ui.Get<MMUpDown>(f, "nWidth").Value = 300;
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            Ui.Click(space, "tProperties");
            // Only the width changes: 300 mm ≈ 1133.9 pixels gives 1134, while the height stays
            // 189.
            Assert.Equal(new Size(1134, 189), page.Size);
            space.FindForm().Close();
        }

        [Fact]
        public void ToolsDrawTheShapeSelectedAndGiveThePointerBack()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            Ui.Tool(space, "ToolDikdortgen");
            // ToolDikdortgen places a 1 x 1 rectangle at (10, 10) and moves its bottom-right
            // handle to (60, 40), which gives width 50 and height 30.
            Ui.Drag(page, 10, 10, 60, 40);
            // After one shape the test expects ToolPointer to be active again, with the new shape
            // selected and first in Items.
            Assert.IsType<ToolPointer>(page.ActiveTool);
            DrawRectangle rectangle = Assert.IsType<DrawRectangle>(page.Document.Items[0]);
            Assert.Equal(new Rectangle(10, 10, 50, 30), rectangle.Dikdortgen);
            Assert.True(rectangle.Selected);
            Assert.True(Enabled(space, "tDelete"));

            // At zoom 2 the page pixels are halved into the document, and a drag up and left is
            // normalised on release.
            Ui.Get<DocumentArea>(space, "editor").Zoom = 2;
            Ui.Tool(space, "ToolElips");
            // At zoom 2 the corners (200, 160) and (120, 100) become (100, 80) and (60, 50), so
            // the normalised rectangle is (60, 50, 40, 30).
            Ui.Drag(page, 200, 160, 120, 100);
            DrawEllipse ellipse = Assert.IsType<DrawEllipse>(page.Document.Items[0]);
            Assert.Equal(new Rectangle(60, 50, 40, 30), ellipse.Dikdortgen);
            // Drawing the ellipse is expected to drop the earlier rectangle from the selection.
            Assert.False(rectangle.Selected);

            Ui.Tool(space, "ToolImage");
            Ui.Drag(page, 20, 20, 40, 40);
            Assert.IsType<DrawImage>(page.Document.Items[0]);
            // Each new shape goes in at index 0, so after three tools the list holds three shapes
            // with the image first.
            Assert.Equal(3, page.Document.Items.Count);
            space.FindForm().Close();
        }

        [Fact]
        public void PointerSelectsMovesAndResizes()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            // These shapes are added straight to Items, so no tool is involved and nothing starts
            // selected.
            DrawRectangle a = new DrawRectangle(10, 10, 20, 20);
            DrawRectangle b = new DrawRectangle(100, 10, 20, 20);
            page.Document.Items.Add(a);
            page.Document.Items.Add(b);

            // A drag on empty page selects what its rectangle touches.
            Ui.Drag(page, 5, 5, 50, 50);
            Assert.True(a.Selected);
            Assert.False(b.Selected);
            Assert.True(Enabled(space, "tCopy"));

            // A click on another shape selects it alone; a drag moves it.
            Ui.Drag(page, 110, 20, 130, 30);
            Assert.False(a.Selected);
            // The press at (110, 20) lands inside b and the release is 20 to the right and 10
            // down, so b moves from (100, 10) to (120, 20) and keeps its size.
            Assert.Equal(new Rectangle(120, 20, 20, 20), b.Dikdortgen);

            // Dragging the bottom-right handle past the top-left corner normalises the shape.
            Ui.Mouse(page, "OnMouseMove", 140, 40, MouseButtons.None);
            // The point (140, 40) is b's bottom-right corner, (120 + 20, 20 + 20). Hovering there
            // is expected to show the diagonal resize cursor.
            Assert.Equal(Cursors.SizeNWSE, page.Cursor);
            Ui.Drag(page, 140, 40, 110, 10);
            // The corner goes from (140, 40) to (110, 10), above and to the left of the fixed
            // top-left corner (120, 20). Normalising gives (110, 10, 10, 10).
            Assert.Equal(new Rectangle(110, 10, 10, 10), b.Dikdortgen);

            // A click on empty page clears the selection and the commands that need one.
            Ui.Drag(page, 250, 150, 250, 150);
            // (250, 150) lies inside the 302 x 189 page but outside a at (10, 10, 20, 20) and
            // outside b.
            Assert.Equal(0, page.Document.Items.SelectionCount);
            Assert.False(Enabled(space, "tCopy"));
            space.FindForm().Close();
        }

        [Fact]
        public void DoubleClickEditsTheShapeInMillimetresAndCancelKeepsIt()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            // 38 pixels is 38 * 25.4 / 96 ≈ 10.054 mm, which is shown as 10.05 in nX.
            DrawEllipse ellipse = new DrawEllipse(38, 19, 76, 38);
            page.Document.Items.Add(ellipse);
            ellipse.SetSelectedState(true);

            decimal x = 0;
            // The lambda reads nX before changing anything, sets the width to 30 mm and the pen
            // width to 3, then presses OK.
            Ui.OnShown<FrmDikdortgenEditor>(f =>
            {
                x = Ui.Get<MMUpDown>(f, "nX").Value;
                Ui.Get<MMUpDown>(f, "nWidth").Value = 30;
                Ui.Get<PenWidthEditor>(f, "penWidthEditor1").Value = 3;
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            Ui.Call(page, "OnDoubleClick", System.EventArgs.Empty);
            Assert.Equal(10.05m, x);
            // 30 mm is 30 / 25.4 * 96 ≈ 113.4 pixels, so only the width changes, to 113.
            Assert.Equal(new Rectangle(38, 19, 113, 38), ellipse.Dikdortgen);
            Assert.Equal(3, ellipse.PenWidth);

            Ui.OnShown<FrmDikdortgenEditor>(f =>
            {
                Ui.Get<MMUpDown>(f, "nWidth").Value = 5;
                Ui.Get<Button>(f, "btCancel").PerformClick();
            });
            Ui.Call(page, "OnDoubleClick", System.EventArgs.Empty);
            // Cancel throws away the 5 mm width, so the width stays 113.
            Assert.Equal(113, ellipse.Dikdortgen.Width);
            space.FindForm().Close();
        }

        [Fact]
        public void ImageEditorLoadsThePicture()
        {
            string path = Path.Combine(Path.GetTempPath(), "bizdraw-test.png");
            // A real 4 x 3 PNG is written so that the loaded picture's size can be told apart from
            // the 40 x 30 shape.
            using (Bitmap bitmap = new Bitmap(4, 3))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            DrawImage image = new DrawImage(0, 0, 40, 30);
            FrmImageEditor editor = (FrmImageEditor)image.GetEditor();
            editor.DrawSource = image;
            Ui.OnShown<FrmImageEditor>(f =>
            {
                Ui.Get<TextBox>(f, "tbPath").Text = path;
                Ui.Get<PenWidthEditor>(f, "penWidthEditor1").Value = 0.25m;
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            // ShowDialog returns only once the form closes, and OK is expected as its result.
            Assert.Equal(DialogResult.OK, editor.ShowDialog());
            Assert.Equal(new Size(4, 3), image.Picture.Size);
            Assert.Equal(0.25f, image.PenWidth);
        }

        [Fact]
        public void CopyCutPasteDeleteAndOrder()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            DrawRectangle a = new DrawRectangle(10, 10, 20, 20);
            DrawRectangle b = new DrawRectangle(50, 10, 20, 20);
            page.Document.Items.Add(a);
            page.Document.Items.Add(b);
            // With nothing copied yet, Paste is expected to be disabled.
            Assert.False(Enabled(space, "tPaste"));
            // Each command must repaint the page itself, which sits inside the editor's panel.
            int paints = 0;
            page.Paint += delegate { paints++; };
            System.Action<string> click = item =>
            {
                // Pending messages are processed before the counter is reset, so earlier paints
                // are not counted. They are processed again after the click, so the page's own
                // repaint is counted.
                Application.DoEvents();
                paints = 0;
                Ui.Click(space, item);
                Application.DoEvents();
                Assert.True(paints > 0, item + " left the page unpainted");
            };

            a.SetSelectedState(true);
            Ui.Click(space, "tCopy");
            // Copying is expected to enable Paste; after the paste it is disabled again.
            Assert.True(Enabled(space, "tPaste"));
            click("tPaste");
            Assert.Equal(3, page.Document.Items.Count);
            // The copy of a, which sits at (10, 10), is expected 20 pixels further right and down,
            // at index 0.
            Assert.Equal(new Rectangle(30, 30, 20, 20), ((DrawRectangle)page.Document.Items[0]).Dikdortgen);
            Assert.False(Enabled(space, "tPaste"));

            Ui.Click(space, "tCut");
            Ui.Click(space, "tPaste");
            // Cut is expected to remove a, and the paste that follows brings the count back to
            // three.
            Assert.DoesNotContain(a, page.Document.Items);
            Assert.Equal(3, page.Document.Items.Count);

            // The front is index 0, drawn last.
            page.Document.Items.UnselectAll();
            b.SetSelectedState(true);
            click("tSendToBack");
            // With three items, the back is the last index, 2.
            Assert.Same(b, page.Document.Items[2]);
            click("tBringToFront");
            Assert.Same(b, page.Document.Items[0]);
            click("tDelete");
            Assert.DoesNotContain(b, page.Document.Items);
            // Deleting the only selected shape is expected to leave tDelete disabled.
            Assert.False(Enabled(space, "tDelete"));

            // A second paste of the same clipboard adds new objects 20 further on, and leaves the
            // ones pasted before in place.
            page.Document.Paste();
            Assert.Equal(3, page.Document.Items.Count);
            // Paste is called on the Document directly here. The new copy lands at (30, 30) + (20,
            // 20) = (50, 50), and the earlier paste stays at (30, 30).
            Assert.Equal(new Rectangle(50, 50, 20, 20), ((DrawRectangle)page.Document.Items[0]).Dikdortgen);
            Assert.Equal(new Rectangle(30, 30, 20, 20), ((DrawRectangle)page.Document.Items[1]).Dikdortgen);
            space.FindForm().Close();
        }

        [Fact]
        public void ZoomButtonsListAndTypedValues()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            ToolStripComboBox zoom = Ui.Get<ToolStripComboBox>(space, "tZoom");
            Ui.Click(space, "tZoomIn");
            // One click on tZoomIn is expected to reach 2, and two clicks on tZoomOut then 1 and
            // 0.5.
            Assert.Equal(2f, page.Zoom);
            // 605 x 378 matches 302.4 x 189.0 doubled and then rounded; doubling 302 would give
            // 604.
            Assert.Equal(new Size(605, 378), page.Size);
            // A page larger than the panel starts at its edge, where the panel scrolls to it all.
            Assert.Equal(Point.Empty, page.Location);
            Ui.Click(space, "tZoomOut");
            Ui.Click(space, "tZoomOut");
            Assert.Equal(0.5f, page.Zoom);

            // The test expects list entry 8 to set the zoom to 0.25.
            zoom.SelectedIndex = 8;
            Assert.Equal(0.25f, page.Zoom);
            zoom.Text = "150%";
            // tZoom_KeyDown is called directly with the Return key, and "150%" is expected to
            // become 1.5.
            Ui.Call(space, "tZoom_KeyDown", zoom, new KeyEventArgs(Keys.Return));
            Assert.Equal(1.5f, page.Zoom);

            bool message = false;
            Ui.AnswerMessage("OK", () => message = true);
            zoom.Text = "abc";
            // Text that is not a percentage is expected to bring up a message and keep the zoom at
            // 1.5.
            Ui.Call(space, "tZoom_KeyDown", zoom, new KeyEventArgs(Keys.Return));
            Assert.True(message);
            Assert.Equal(1.5f, page.Zoom);
            space.FindForm().Close();
        }

        [Fact]
        public void SavedDocumentOpensAtStartWithTheSameShapes()
        {
            // The rectangle gets a colour and pen width that differ from the defaults, so the
            // reload can show they were stored.
            Document doc = new Document("labels");
            doc.Width = 80;
            DrawRectangle rectangle = new DrawRectangle(1, 2, 30, 40);
            rectangle.Color = Color.Red;
            rectangle.PenWidth = 2.5f;
            doc.Items.Add(rectangle);
            doc.Items.Add(new DrawEllipse(5, 6, 7, 8));
            DrawImage image = new DrawImage(10, 10, 20, 20);
            // A 5 x 6 bitmap, unlike the 20 x 20 shape, shows that the picture itself is stored.
            image.Picture = new Bitmap(5, 6);
            doc.Items.Add(image);
            string path = Path.Combine(Path.GetTempPath(), "bizdraw-test.bzw");
            DocumentManager.Save(doc, path);

            DocumentSpace space = new DocumentSpace();
            // documentFileName is set before Show, and the test then expects currentDocument to
            // hold the saved file's contents.
            space.documentFileName = path;
            Form form = new Form();
            form.Controls.Add(space);
            form.Show();
            Document open = Ui.Get<Document>(space, "currentDocument");
            Assert.Equal(80, open.Width);
            // The opened list is expected in the reverse order of the Add calls: image, ellipse,
            // then rectangle.
            Assert.Equal(new Size(5, 6), ((DrawImage)open.Items[0]).Picture.Size);
            Assert.Equal(new Rectangle(5, 6, 7, 8), Assert.IsType<DrawEllipse>(open.Items[1]).Dikdortgen);
            DrawRectangle r = Assert.IsType<DrawRectangle>(open.Items[2]);
            Assert.Equal(new Rectangle(1, 2, 30, 40), r.Dikdortgen);
            // ToArgb compares only the colour value, so the check holds whether or not the loaded
            // colour keeps its known-colour name.
            Assert.Equal(Color.Red.ToArgb(), r.Color.ToArgb());
            Assert.Equal(2.5f, r.PenWidth);
            // A freshly opened document is expected to be clean, unlike a new one.
            Assert.False(open.IsDirty);

            // A loaded shape still tells the control when it is selected.
            r.SetSelectedState(true);
            Assert.True(Enabled(space, "tCopy"));

            // A new document has no file: Save asks for one and leaves the opened file alone.
            Ui.NewDocument(space, 60, 40);
            bool asked = false;
            // The lambda closes the form named DialogForm without choosing a file. Reloading path
            // then still gives width 80, so the file was not overwritten.
            Ui.OnShown("DialogForm", f => { asked = true; f.Close(); });
            Ui.Click(space, "mSave");
            Assert.True(asked);
            Assert.Equal(80, DocumentManager.Load(path).Width);
            form.Close();
        }

        [Fact]
        public void OpenRefusesAFileThatHoldsNoDocument()
        {
            string path = Path.Combine(Path.GetTempPath(), "bizdraw-other.bzw");
            // This is a well-formed BinaryFormatter stream, but its root is an ArrayList rather
            // than a Document, and Load is expected to throw SerializationException.
            using (FileStream file = File.Create(path))
                new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { "label" });
            Assert.Throws<SerializationException>(() => DocumentManager.Load(path));
        }

        [Fact]
        public void CloseAndExitAskToSaveAChangedDocument()
        {
            DocumentSpace space = Ui.Space();
            Form host = space.FindForm();
            Ui.NewDocument(space, 80, 50);
            // A new document starts dirty, which is why Close and Exit ask before discarding it.
            Assert.True(Ui.Get<Document>(space, "currentDocument").IsDirty);

            Ui.AnswerMessage("Cancel");
            Ui.Click(space, "mClose");
            // Answering Cancel is expected to keep the editor open.
            Assert.NotNull(Ui.Get<DocumentArea>(space, "editor"));

            Ui.AnswerMessage("No");
            Ui.Click(space, "mExit");
            Assert.Null(Ui.Get<DocumentArea>(space, "editor"));
            // Answering No is expected to close the document without saving and, for Exit, to
            // dispose the host form.
            Assert.True(host.IsDisposed);

            // The selection and the clipboard close with the document.
            space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            DrawRectangle shape = new DrawRectangle(10, 10, 20, 20);
            page.Document.Items.Add(shape);
            shape.SetSelectedState(true);
            Ui.Click(space, "tCopy");
            Ui.AnswerMessage("No");
            Ui.Click(space, "mClose");
            // After the close, tDelete and tPaste are expected to be disabled, even though a shape
            // was selected and copied.
            Assert.False(Enabled(space, "tDelete"));
            Assert.False(Enabled(space, "tPaste"));
            space.FindForm().Close();
        }
    }
}
