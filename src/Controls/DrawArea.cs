/*
 * Paints a Document's item list and turns mouse input into calls on whichever Tool is active. All
 * drawing runs after one ScaleTransform, so items and the dotted selection rectangle are kept in
 * document units and scale together. Zoom and Document repaint on change, but ActiveTool,
 * DrawNetDikdortgen and NetDikdortgen do not, so whoever changes those must invalidate or refresh
 * the control to see the result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BizDraw.Core;
using BizDraw.Tools;

namespace BizDraw.Controls
{
    /// <summary>
    /// The page. It paints the document's items scaled by Zoom and hands the mouse to ActiveTool
    /// in document coordinates, that is the mouse position divided by Zoom.
    /// </summary>
    [ComVisible(true)]
    public class DrawArea : UserControl
    {
        private Tool _activeTool;
        private Document _document = new Document();
        private bool _drawNetDikdortgen;
        private Rectangle _netDikdortgen;
        private float _zoom = 1F;

        public DrawArea()
        {
            // Painting happens only in OnPaint, into an off-screen buffer, so redraws while
            // dragging do not flicker with a separate background erase.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.White;
        }

        private MouseEventArgs ToDocument(MouseEventArgs e)
        {
            // Division truncates toward zero: at Zoom 2 a press at (101, 51) reaches the tool as
            // (50, 25).
            return new MouseEventArgs(e.Button, e.Clicks, (int)(e.X / Zoom), (int)(e.Y / Zoom), e.Delta);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Set before anything is drawn: at Zoom 2 an item at (10, 10) lands at (20, 20), and
            // pen widths double too.
            e.Graphics.ScaleTransform(Zoom, Zoom);
            Document.Items.Draw(e.Graphics);
            if (DrawNetDikdortgen)
            {
                Pen pen = new Pen(Color.Black);
                pen.DashStyle = DashStyle.Dot;
                e.Graphics.DrawRectangle(pen, NetDikdortgen);
                pen.Dispose();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (ActiveTool != null)
                ActiveTool.OnMouseDown(this, ToDocument(e));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ActiveTool != null)
                ActiveTool.OnMouseMove(this, ToDocument(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ActiveTool != null)
                ActiveTool.OnMouseUp(this, ToDocument(e));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Unlike the mouse handlers, no position is passed here, only the original EventArgs.
            if (ActiveTool != null)
                ActiveTool.OnDoubleClick(this, e);
            // An editor may have changed the object.
            this.Refresh();
        }

        /// <summary>
        /// Null leaves the page inert to the mouse.
        /// </summary>
        public Tool ActiveTool
        {
            get { return _activeTool; }
            set { _activeTool = value; }
        }

        public Document Document
        {
            get { return _document; }
            set
            {
                _document = value;
                this.Invalidate();
            }
        }

        public bool DrawNetDikdortgen
        {
            get { return _drawNetDikdortgen; }
            set { _drawNetDikdortgen = value; }
        }

        public Rectangle NetDikdortgen
        {
            get { return _netDikdortgen; }
            set { _netDikdortgen = value; }
        }

        public float Zoom
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                this.Invalidate();
            }
        }
    }
}
