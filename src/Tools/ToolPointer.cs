/*
 * Implements the pointer tool on a draw area: pressing the mouse picks one of three gestures,
 * dragging carries it out and releasing finishes it. A press on a handle of a selected object
 * starts a resize, a press inside any object starts moving the selection, and a press on empty
 * space starts a rubber-band rectangle. selectMode, the last and start points and the object being
 * resized carry state from press to move to release, so the three mouse handlers depend on running
 * in that order. A double click opens the editor of the first selected object.
 */
namespace BizDraw.Tools
{
    using BizDraw;
    using BizDraw.Attributes;
    using BizDraw.Controls;
    using BizDraw.Objects;
    using BizDraw.Objects.Editors;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ToolAtribute("Pointer", "Resources.cursor.png", Order=0), ComVisible(true)]
    public class ToolPointer : Tool
    {
        /// <summary>
        /// Previous mouse position. Each move applies only the change since this point.
        /// </summary>
        private Point lastPoint = new Point(0, 0);
        private ToolPointer.SelectionMode selectMode = ToolPointer.SelectionMode.None;
        private Point startPoint = new Point(0, 0);
        /// <summary>
        /// Object and handle number captured on press for a resize. Both are cleared on release.
        /// </summary>
        private DrawObject resizedObject;
        private int resizedObjectHandle;

        public override void OnDoubleClick(DrawArea drawArea, EventArgs e)
        {
            // Only the selected object at index 0 is edited, and its editor is shown as a modal
            // Form.
            DrawObject selectedObject = drawArea.Document.Items.GetSelectedObject(0);
            if (selectedObject != null)
            {
                IDrawObjectEditor editor = selectedObject.GetEditor();
                if (editor != null)
                {
                    editor.DrawSource = selectedObject;
                    editor.Document = drawArea.Document;
                    ((Form) editor).ShowDialog();
                }
            }
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            this.selectMode = ToolPointer.SelectionMode.None;
            Point point = new Point(e.X, e.Y);
            int selectionCount = drawArea.Document.Items.SelectionCount;
            // Handles are tested first, and only on selected objects. A HitTest result above zero
            // is treated as a handle number.
            for (int i = 0; i < selectionCount; i++)
            {
                DrawObject selectedObject = drawArea.Document.Items.GetSelectedObject(i);
                int handle = selectedObject.HitTest(point);
                if (handle > 0)
                {
                    this.selectMode = ToolPointer.SelectionMode.Size;
                    this.resizedObject = selectedObject;
                    this.resizedObjectHandle = handle;
                    // Leaves only the object being resized selected.
                    drawArea.Document.Items.UnselectAll();
                    selectedObject.SetSelectedState(true);
                    break;
                }
            }
            if (this.selectMode == ToolPointer.SelectionMode.None)
            {
                int count = drawArea.Document.Items.Count;
                DrawObject hitObject = null;
                for (int j = 0; j < count; j++)
                {
                    // A HitTest result of zero is taken as a hit on the object body, and the first
                    // such object in Items order wins.
                    if (drawArea.Document.Items[j].HitTest(point) == 0)
                    {
                        hitObject = drawArea.Document.Items[j];
                        break;
                    }
                }
                if (hitObject != null)
                {
                    this.selectMode = ToolPointer.SelectionMode.Move;
                    // Without Ctrl, pressing an unselected object replaces the selection. Pressing
                    // one that is already selected keeps the group so it can be dragged together.
                    if (((Control.ModifierKeys & Keys.Control) == Keys.None) && !hitObject.Selected)
                    {
                        drawArea.Document.Items.UnselectAll();
                    }
                    hitObject.SetSelectedState(true);
                    drawArea.Cursor = Cursors.SizeAll;
                }
            }
            if (this.selectMode == ToolPointer.SelectionMode.None)
            {
                // Ctrl keeps the current selection when a rectangle is started.
                if ((Control.ModifierKeys & Keys.Control) == Keys.None)
                {
                    drawArea.Document.Items.UnselectAll();
                }
                this.selectMode = ToolPointer.SelectionMode.NetSelection;
                drawArea.DrawNetDikdortgen = true;
            }
            this.lastPoint.X = e.X;
            this.lastPoint.Y = e.Y;
            this.startPoint.X = e.X;
            this.startPoint.Y = e.Y;
            // Capture keeps mouse events coming while the pointer is outside the area. The
            // rectangle starts at zero size at the press point.
            drawArea.Capture = true;
            drawArea.NetDikdortgen = DrawRectangle.GetNormalizedRectangle(this.startPoint, this.lastPoint);
            drawArea.Refresh();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            if (e.Button != MouseButtons.None)
            {
                // Drags with any other button are ignored and do not update lastPoint.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                // For example, a last point of (100, 50) and a move to (104, 48) shift every
                // selected object by (4, -2).
                int dx = e.X - this.lastPoint.X;
                int dy = e.Y - this.lastPoint.Y;
                this.lastPoint.X = e.X;
                this.lastPoint.Y = e.Y;
                if ((this.selectMode == ToolPointer.SelectionMode.Size) && (this.resizedObject != null))
                {
                    this.resizedObject.MoveHandleTo(point, this.resizedObjectHandle);
                    drawArea.Document.SetDirtyFlag(true);
                    drawArea.Refresh();
                }
                if (this.selectMode == ToolPointer.SelectionMode.Move)
                {
                    int selectionCount = drawArea.Document.Items.SelectionCount;
                    for (int i = 0; i < selectionCount; i++)
                    {
                        drawArea.Document.Items.GetSelectedObject(i).Move(dx, dy);
                    }
                    drawArea.Cursor = Cursors.SizeAll;
                    drawArea.Document.SetDirtyFlag(true);
                    drawArea.Refresh();
                }
                if (this.selectMode == ToolPointer.SelectionMode.NetSelection)
                {
                    drawArea.NetDikdortgen = DrawRectangle.GetNormalizedRectangle(this.startPoint, this.lastPoint);
                    drawArea.Refresh();
                }
            }
            else
            {
                // With no button held, the cursor shows the handle under the pointer. It comes
                // from the first object in Items whose HitTest is above zero, or falls back to the
                // default arrow.
                Cursor cursor = null;
                for (int j = 0; j < drawArea.Document.Items.Count; j++)
                {
                    int handle = drawArea.Document.Items[j].HitTest(point);
                    if (handle > 0)
                    {
                        cursor = drawArea.Document.Items[j].GetHandleCursor(handle);
                        break;
                    }
                }
                if (cursor == null)
                {
                    cursor = Cursors.Default;
                }
                drawArea.Cursor = cursor;
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (this.selectMode == ToolPointer.SelectionMode.NetSelection)
            {
                // The rectangle last set during the drag decides the selection before the
                // rectangle is hidden.
                drawArea.Document.Items.SelectInRectangle(drawArea.NetDikdortgen);
                this.selectMode = ToolPointer.SelectionMode.None;
                drawArea.DrawNetDikdortgen = false;
            }
            if (this.resizedObject != null)
            {
                // Normalize runs once when the resize ends, after all the handle moves.
                this.resizedObject.Normalize();
                this.resizedObject = null;
            }
            drawArea.Capture = false;
            drawArea.Refresh();
        }

        private enum SelectionMode
        {
            None,
            NetSelection,
            Move,
            Size
        }
    }
}
