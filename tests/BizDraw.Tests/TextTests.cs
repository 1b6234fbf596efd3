/*
 * Tests text and bar code shapes: the text tool and its editor, the bar code editor's validation
 * and the size box's digit filter. It also covers Code 39's character set and its start and stop
 * marks, how vertical text is drawn, and how both shapes come back from a saved file. Shapes are
 * drawn with their tools on an 80 x 50 page and edited through the double-click dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BizDraw.BarCodes;
using BizDraw.Controls;
using BizDraw.Core;
using BizDraw.IO;
using BizDraw.Objects;
using BizDraw.Objects.Editors;
using Xunit;

namespace BizDraw.Tests
{
    public class TextTests
    {
        [Fact]
        public void TextToolPlacesATextThatTheEditorFills()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            Ui.Tool(space, "ToolText");
            // As with the rectangle tool, the drag from (10, 20) to (110, 50) is expected to give
            // a 100 x 30 box.
            Ui.Drag(page, 10, 20, 110, 50);
            DrawText text = Assert.IsType<DrawText>(page.Document.Items[0]);
            Assert.Equal(new Rectangle(10, 20, 100, 30), text.Dikdortgen);

            Ui.OnShown<FrmTextEditor>(f =>
            {
                Ui.Get<TextBox>(f, "tbText").Text = "Hello";
                Ui.Get<SizeEditor>(f, "sizeEditor1").SelectedSize = 14;
                Ui.Get<ColorEditor>(f, "colorEditor1").Color = Color.Blue;
                // The direction combo is set by its text, which is expected to map to
                // TextDirection.Vertical.
                Ui.Get<ComboBox>(f, "cbDirection").Text = "Vertical";
                // 10 mm is 10 / 25.4 * 96 ≈ 37.8 pixels, so X becomes 38 while Y stays 20.
                Ui.Get<MMUpDown>(f, "nX").Value = 10;
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            Ui.Call(page, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("Hello", text.Text);
            Assert.Equal(14f, text.Font.Size);
            Assert.Equal(Color.Blue, text.Color);
            Assert.Equal(DrawText.TextDirection.Vertical, text.Direction);
            Assert.Equal(new PointF(38, 20), text.Location);
            space.FindForm().Close();
        }

        [Fact]
        public void BarCodeEditorChecksTheCodeAndDrawsItFramed()
        {
            DocumentSpace space = Ui.Space();
            DrawArea page = Ui.NewDocument(space, 80, 50);
            Ui.Tool(space, "ToolBarCode");
            Ui.Drag(page, 10, 20, 110, 50);
            DrawBarCode code = Assert.IsType<DrawBarCode>(page.Document.Items[0]);

            Color invalid = Color.Empty, valid = Color.Empty;
            bool message = false;
            Ui.OnShown<FrmBarCodeEditor>(f =>
            {
                ListBox formats = Ui.Get<ListBox>(f, "lbFormats");
                // The first listed format is expected to be Code 39, and the checks below rely on
                // it.
                Assert.Equal("Code 39", ((IBarCode)formats.Items[0]).DisplayName);
                TextBox box = Ui.Get<TextBox>(f, "tbText");
                box.Text = "ab";
                // Lowercase letters are not Code 39 characters, so the box is expected to turn red
                // at once.
                invalid = box.BackColor;
                // OK on a code Code 39 can't encode shows GetText's message and changes nothing.
                Ui.AnswerMessage("OK", () => message = true);
                Ui.Get<Button>(f, "btOk").PerformClick();
                // The refused OK leaves the shape's Value empty and the dialog still open for the
                // second attempt.
                Assert.Equal(string.Empty, code.Value);
                box.Text = "AB-12";
                // Uppercase letters, digits and the hyphen are all Code 39 characters, so the box
                // turns white again.
                valid = box.BackColor;
                Ui.Get<SizeEditor>(f, "sizeEditor1").SelectedSize = 20;
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            Ui.Call(page, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(Color.Red, invalid);
            Assert.Equal(Color.White, valid);
            Assert.True(message);
            Assert.Equal("AB-12", code.Value);
            // Text is Value framed by the asterisk start and stop marks.
            Assert.Equal("*AB-12*", code.Text);
            Assert.IsType<Code39>(code.BarCodeFormat);
            Assert.Equal(20f, code.Font.Size);
            space.FindForm().Close();
        }

        [Fact]
        public void SizeEditorKeepsDigitsOnlyAndAnEmptyBoxGivesTheListedSize()
        {
            SizeEditor editor = new SizeEditor();
            TextBox box = Ui.Get<TextBox>(editor, "tbSize");
            // Non-digits are dropped, so "14a" is read as 14.
            box.Text = "14a";
            Assert.Equal(14, editor.SelectedSize);
            box.Text = "";
            // An empty box is expected to fall back to the size chosen in the list, 14 here.
            Assert.Equal(14, editor.SelectedSize);
        }

        [Fact]
        public void Code39EncodesOnlyItsCharacters()
        {
            Code39 code = new Code39();
            // The string covers digits, uppercase letters, the space and the symbols - . $ / + %,
            // and all of them are valid.
            Assert.True(code.IsValidCode("0-9 A.Z$/+%"));
            // The asterisk is reserved for the start and stop marks, so a code that contains one
            // is invalid.
            Assert.False(code.IsValidCode("A*B"));
            Assert.Equal("*A B*", code.GetText("A B"));
            // Lowercase cannot be encoded, and GetText is expected to throw instead of returning
            // text.
            Assert.Throws<ArgumentException>(() => code.GetText("abc"));
        }

        [Fact]
        public void VerticalTextRunsDownwardsFromItsLocation()
        {
            DrawText text = new DrawText();
            text.Text = "HELLO";
            text.Font = new Font("Arial", 20);
            text.Color = Color.Red;
            text.Direction = DrawText.TextDirection.Vertical;
            text.Location = new PointF(20, 10);
            // ink collects the bounding box of every non-white pixel; it starts empty, and the
            // first such pixel seeds it.
            Rectangle ink = Rectangle.Empty;
            using (Bitmap bitmap = new Bitmap(100, 200))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // On a white background, any other colour counts as drawn text, anti-aliased
                    // edges included.
                    g.Clear(Color.White);
                    text.Draw(g);
                }
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
            }
            Assert.False(ink.IsEmpty);
            // No ink may fall to the left of or above Location (20, 10).
            Assert.True(ink.Left >= 20 && ink.Top >= 10, ink.ToString());
            // Five letters stacked downward are expected to make the box more than twice as tall
            // as it is wide.
            Assert.True(ink.Height > 2 * ink.Width, ink.ToString());
        }

        [Fact]
        public void TextAndBarCodeComeBackFromTheFile()
        {
            Document doc = new Document();
            DrawText text = new DrawText();
            text.Text = "Name";
            text.Font = new Font("Arial", 16);
            text.Color = Color.Green;
            text.Direction = DrawText.TextDirection.Vertical;
            text.Location = new PointF(12, 34);
            // As in the drawing tests, the two shapes are expected back in the reverse of their
            // Add order.
            doc.Items.Add(text);
            DrawBarCode code = new DrawBarCode();
            code.Value = "42";
            // Text is set separately from Value here, so the file has to keep both.
            code.Text = "*42*";
            code.BarCodeFormat = new Code39();
            doc.Items.Add(code);
            string path = Path.Combine(Path.GetTempPath(), "bizdraw-text.bzw");
            DocumentManager.Save(doc, path);

            Document open = DocumentManager.Load(path);
            DrawBarCode c = Assert.IsType<DrawBarCode>(open.Items[0]);
            Assert.Equal("42", c.Value);
            Assert.Equal("*42*", c.Text);
            // The format object is saved as well and comes back as a Code39.
            Assert.IsType<Code39>(c.BarCodeFormat);
            DrawText t = Assert.IsType<DrawText>(open.Items[1]);
            Assert.Equal("Name", t.Text);
            Assert.Equal(16f, t.Font.Size);
            Assert.Equal(Color.Green.ToArgb(), t.Color.ToArgb());
            Assert.Equal(DrawText.TextDirection.Vertical, t.Direction);
            Assert.Equal(new PointF(12, 34), t.Location);
        }
    }
}
