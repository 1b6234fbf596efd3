using System.Windows.Forms;
using System.Drawing;
using BizDraw.Attributes;
using BizDraw.Controls;
using BizDraw.Objects;
using System.Runtime.InteropServices;

namespace BizDraw.Tools
{
    [ComVisible(true)]
    [ToolAtribute("Dikdortgen", "Resources.rectangle.png", Order = 1)]
    public class ToolDikdortgen : ToolObject
    {
        public ToolDikdortgen()
        {
            Cursor = GetCursor("Dikdortgen");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // A 1x1 rectangle is placed at the press point, and dragging then grows it.
            AddNewObject(drawArea, new DrawRectangle(e.X, e.Y, 1, 1));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            // The new shape is the first item; the left button drags its bottom-right handle.
            if (e.Button == MouseButtons.Left)
            {
                drawArea.Document.Items[0].MoveHandleTo(new Point(e.X, e.Y), DrawObject.HandleEnum.BottomRight);
                drawArea.Refresh();
            }
        }
    }
}
