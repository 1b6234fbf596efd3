/*
 * Shows one drawing page inside a scrolling panel, with one ruler docked along the top and another
 * along the left. The page control drawArea1 holds the document, tool and zoom, and this control
 * only passes those through and lays the page out. CenterDrawingArea sizes the page from the
 * document's width and height times a fixed scale and the zoom, then centers it and moves both
 * rulers' margins to the page's edges. It runs once after InitializeComponent, on every resize,
 * and each time Zoom is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Controls
{
    [ComVisible(true)]
    public class DocumentArea : System.Windows.Forms.UserControl
    {
        private BizDraw.Controls.DrawArea drawArea1;
        private HRuler hRuler1;
        private HRuler hRuler2;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, since CenterDrawingArea reads panel1 and drawArea1
        /// and sets both rulers.
        /// </summary>
        public DocumentArea()
        {
            InitializeComponent();
            CenterDrawingArea();
            this.Resize += new EventHandler(DocumentArea_Resize);
        }

        private void CenterDrawingArea()
        {
            double scale = 3.779527559055118d;
            // Example at the default 100 by 100 document and zoom 1: 100 × 3.7795… gives 377.95,
            // which Convert.ToInt32 rounds to a 378 by 378 page.
            drawArea1.Size = new Size(Convert.ToInt32(scale * Document.Width * Zoom),
               Convert.ToInt32(scale * Document.Height * Zoom));
            // This uses integer division. A page larger than the panel starts at its edge, where
            // the panel can scroll to all of it; the scroll offset keeps it in place when scrolled.
            drawArea1.Left =  Math.Max(0, (panel1.Width - drawArea1.Width) / 2) + panel1.AutoScrollPosition.X;
            // With panel1 449 high and a 378-high page, (449 − 378) / 2 = 35, so the page starts
            // 35 pixels down; AutoScrollPosition is zero or negative, so scrolling moves it up.
            drawArea1.Top =  Math.Max(0, (panel1.Height - drawArea1.Height) / 2) + panel1.AutoScrollPosition.Y;
            // hRuler1 is docked across the full width, including the column taken by the left
            // ruler, while drawArea1.Left is measured inside panel1, which starts after that
            // column; adding hRuler2.Width puts both in the same frame. The left ruler starts
            // level with the panel, so its margin needs no offset.
            hRuler1.RulerMargin = drawArea1.Left + hRuler2.Width;
            hRuler2.RulerMargin = drawArea1.Top;
           
        }

        /// <summary> 
        /// Bütün kullanan kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">Yönetilmiş kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Refresh()
        {
            base.Refresh();
            // Mono's Refresh repaints the direct children only, and the page sits inside panel1.
            this.drawArea1.Refresh();
        }

        /// <summary>
        /// Re-centers on every size change so the page stays in the middle and the rulers follow
        /// it.
        /// </summary>
        private void DocumentArea_Resize(object sender, EventArgs e)
        {
            CenterDrawingArea();
        }

        private void drawArea1_Load(object sender, EventArgs e)
        {

        }

       

        #region Component Designer generated code
        /// <summary> 
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.drawArea1 = new BizDraw.Controls.DrawArea();
            this.hRuler2 = new BizDraw.Controls.HRuler();
            this.hRuler1 = new BizDraw.Controls.HRuler();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.drawArea1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(631, 449);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // drawArea1
            // 
            this.drawArea1.ActiveTool = new BizDraw.Tools.ToolPointer();
            this.drawArea1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawArea1.DrawNetDikdortgen = false;
            this.drawArea1.Location = new System.Drawing.Point(32, 20);
            this.drawArea1.Name = "drawArea1";
            this.drawArea1.NetDikdortgen = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.drawArea1.Size = new System.Drawing.Size(576, 414);
            this.drawArea1.TabIndex = 2;
            this.drawArea1.Zoom = 1F;
            this.drawArea1.Load += new System.EventHandler(this.drawArea1_Load);
            // 
            // hRuler2
            // 
            this.hRuler2.BackColor = System.Drawing.Color.White;
            this.hRuler2.Direction = BizDraw.Controls.Ruler.RulerDirection.Vertical;
            this.hRuler2.Dock = System.Windows.Forms.DockStyle.Left;
            this.hRuler2.ExtraLeftMargin = 20;
            this.hRuler2.Location = new System.Drawing.Point(0, 20);
            this.hRuler2.MaxLength = 30;
            this.hRuler2.Name = "hRuler2";
            this.hRuler2.RulerMargin = 20;
            this.hRuler2.Size = new System.Drawing.Size(20, 449);
            this.hRuler2.TabIndex = 4;
            this.hRuler2.ZoomFactor = 1;
            // 
            // hRuler1
            // 
            this.hRuler1.BackColor = System.Drawing.Color.White;
            this.hRuler1.Direction = BizDraw.Controls.Ruler.RulerDirection.Horizontal;
            this.hRuler1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hRuler1.ExtraLeftMargin = 20;
            this.hRuler1.Location = new System.Drawing.Point(0, 0);
            this.hRuler1.MaxLength = 30;
            this.hRuler1.Name = "hRuler1";
            this.hRuler1.RulerMargin = 20;
            this.hRuler1.Size = new System.Drawing.Size(651, 20);
            this.hRuler1.TabIndex = 3;
            this.hRuler1.ZoomFactor = 1;
            // 
            // DocumentArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.hRuler2);
            this.Controls.Add(this.hRuler1);
            this.Name = "DocumentArea";
            this.Size = new System.Drawing.Size(651, 469);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        public BizDraw.Tools.Tool ActiveTool
        {
            get
            {
                return this.drawArea1.ActiveTool;
            }
            set
            {
                this.drawArea1.ActiveTool = value;
            }
        }
        /// <summary>
        /// Setting a document does not re-lay out the page; its size and position are recomputed
        /// only on the next resize or Zoom assignment.
        /// </summary>
        public BizDraw.Core.Document Document
        {
            get
            {
                return drawArea1.Document;
            }
            set
            {
                this.drawArea1.Document = value;
            }
        }

        public float Zoom
        {
            get
            {
                return this.drawArea1.Zoom;
            }
            set
            {
                // drawArea1.Zoom must be set before CenterDrawingArea, which reads Zoom back
                // through the getter; at zoom 2 the 100-wide default page becomes 756 pixels.
                this.drawArea1.Zoom = value;
                CenterDrawingArea();

                this.hRuler1.ZoomFactor = value;
                this.hRuler2.ZoomFactor = value;
           
                this.Refresh();
            }
        }
    }
} 
