/*
 * Tool for placing an image object, listed through ToolAtribute with its name, resource and order
 * 8. Pressing the mouse adds a 1×1 DrawImage at the pointer through AddNewObject; dragging with
 * the left button then moves the bottom-right handle of the document's first item, Items[0], to
 * the pointer and repaints.
 */
using System.Windows.Forms;
using BizDraw.Attributes;
using BizDraw.Controls;
using BizDraw.Core;
using System.Drawing;
using BizDraw.Objects;
using System.Runtime.InteropServices;

namespace BizDraw.Tools
{
    [ComVisible(true)]
    [ToolAtribute("Dikdortgen", "Resources.image.gif", Order = 8)]
    public class ToolImage : ToolObject
    {
        public ToolImage()
        {
            Cursor = GetCursor("Dikdortgen");
        }

        public override void OnMouseDown(BizDraw.Controls.DrawArea drawArea, MouseEventArgs e)
        {
            this.AddNewObject(drawArea, new BizDraw.Objects.DrawImage(e.X, e.Y, 1, 1));
        }

        public override void OnMouseMove(BizDraw.Controls.DrawArea drawArea, MouseEventArgs e)
        {
            // The cursor is reapplied on every move, whether or not a button is held.
            drawArea.Cursor = this.Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point point = new Point(e.X, e.Y);
                drawArea.Document.Items[0].MoveHandleTo(point, DrawObject.HandleEnum.BottomRight);
                drawArea.Refresh();
            }
        }
    }
} 
