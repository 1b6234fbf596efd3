/*
 * Tools that create a drawing object on mouse-down, resize it while the left button drags, and
 * then hand control back to the pointer tool. AddNewObject adds the object to the document as the
 * only selected item and captures the mouse. The later handlers treat Items[0] as that new object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BizDraw.Controls;
using BizDraw.Objects;
using BizDraw.Objects.Editors;

namespace BizDraw.Tools
{
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public abstract class ToolObject : Tool
	{
        private Cursor cursor;

        protected ToolObject()
        {
        }

        protected void AddNewObject(DrawArea drawArea, DrawObject o)
        {
            // Capturing the mouse keeps move and up events coming even when the drag leaves the
            // area, and the dirty flag marks the document as changed.
            drawArea.Document.Items.UnselectAll();
            drawArea.Document.Items.Add(o);
            o.SetSelectedState(true);
            drawArea.Capture = true;
            drawArea.Refresh();
            drawArea.Document.SetDirtyFlag(true);
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // After the drag the object is normalized and the pointer tool takes over, so each new
            // object needs the tool to be picked again.
            drawArea.Document.Items[0].Normalize();
            // Play it safe and set the active tool to the pointer...
            drawArea.ActiveTool = new ToolPointer();
            drawArea.Capture = false;
            drawArea.Refresh();
        }

        protected Cursor Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }
	}
	
    [BizDraw.Attributes.ToolAtribute("Text", "Resources.text.png", Order=5)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class ToolText : ToolObject
	{
		public ToolText()
		{
			Cursor = GetCursor("Pencil");
		}
		
		public override void OnDoubleClick(DrawArea drawArea, EventArgs e)
		{
			DrawObject o = drawArea.Document.Items[0];
		}
		
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
				DrawText text = new DrawText();
                text.Location = new PointF(e.X, e.Y);
                AddNewObject(drawArea, text);
		}
		
		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = Cursor;
			// For example, pressing at (10,20) and dragging to (110,60) moves the bottom-right
			// handle to (110,60).
			if (e.Button == MouseButtons.Left)
			{
				Point pt = new Point(e.X, e.Y);
				// Change the size of the rectangle while the mouse is being moved.
				drawArea.Document.Items[0].MoveHandleTo(pt, DrawObject.HandleEnum.BottomRight);
                drawArea.Refresh();
			}
		}
        
	}

    [BizDraw.Attributes.ToolAtribute("Bar code", "Resources.barcode.png", Order = 7)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ToolBarCode : ToolText
    {
        /// <summary>
        /// Only the created object differs from ToolText; resizing and finishing are inherited.
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            DrawBarCode text = new DrawBarCode();
            text.Location = new PointF(e.X, e.Y);
            AddNewObject(drawArea, text);
        }
    }
}
