/*
 * Ellipse-drawing tool that reuses the tool it derives from, replacing only the cursor and the
 * object created when the mouse button is pressed.
 */
using System.Windows.Forms;
using BizDraw.Attributes;
using BizDraw.Controls;
using BizDraw.Objects;

namespace BizDraw.Tools
{
    [ToolAtribute("Elips", "Resources.ellipse.png", Order = 2)]
    public class ToolElips : BizDraw.Tools.ToolDikdortgen
    {
        public ToolElips()
        {
            this.Cursor = base.GetCursor("Elips");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            base.AddNewObject(drawArea, new DrawEllipse(e.X, e.Y, 1, 1));
        }
    }
}
