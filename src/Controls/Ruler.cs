/*
 * Draws a measuring ruler along one edge of a drawing surface, horizontal or vertical depending on
 * Direction. The constructor reads the screen DPI once. OnPaintBackground then lays out the
 * coloured track and margin bands, and OnPaint hands off to PaintH or PaintV. Those place numbered
 * marks every Unit.Scale * ZoomFactor * DPI pixels, offset by RulerMargin. Setting Direction,
 * RulerMargin or ZoomFactor repaints the control; the other properties take effect at the next
 * paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BizDraw.Core;
using System.Runtime.InteropServices;

namespace BizDraw.Controls
{
	[ComVisible(true)]
	[System.ComponentModel.DesignTimeVisible(false)]
	public class Ruler : UserControl
	{
		public enum RulerDirection
		{
			Horizontal,
			Vertical
		}

		private System.ComponentModel.IContainer components = null;

		public Ruler()
		{
			InitializeComponent();
			// A temporary Graphics is created only to read the display DPI, which every mark
			// position is multiplied by, and is disposed straight after.
			Graphics g = CreateGraphics();
			dpiX = g.DpiX; // Monitörde çözünürlüık   
			dpiY = g.DpiY;
            g.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Ruler
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Ruler";
			this.Size = new System.Drawing.Size(198, 26);
			this.Load += new System.EventHandler(this.Ruler_Load);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// dpiX and dpiY stay 0 until the constructor fills them; _MaxLength caps how many numbered
		/// marks a paint draws.
		/// </summary>
		double dpiX = 0, dpiY = 0;
		int _MaxLength = 30;
		int _RulerMargin = 20;
		int _ExtraLeftMargin = 20;

		double _ZoomFactor = 1;

		RulerDirection _Direction = RulerDirection.Horizontal;

		MeasureUnit _unit = MeasureUnit.cm;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Direction == RulerDirection.Horizontal)
				PaintH(e);			
			else			
				PaintV(e);			
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// The whole control is cleared to AliceBlue first; the white track and LightBlue bands
			// below cover only the middle half of the height (or width), so the outer quarters
			// stay AliceBlue.
			e.Graphics.FillRectangle(Brushes.AliceBlue, 0, 0, Width, Height);

			// The horizontal track and right band meet at Width - RulerMargin + 19, the same limit
			// PaintH uses to stop placing labels.
			if (Direction == RulerDirection.Horizontal)
			{
				//Img'ın baktığı alan
				e.Graphics.FillRectangle(Brushes.White, RulerMargin, Height / 4, Width - RulerMargin * 2 + 19, Height / 2);
				//Sol marjin alanı			
				e.Graphics.FillRectangle(Brushes.LightBlue, ExtraLeftMargin, Height / 4, RulerMargin - ExtraLeftMargin, Height / 2);
				//Sağ marjin alanı
				e.Graphics.FillRectangle(Brushes.LightBlue, this.Width - RulerMargin + 19, Height / 4, RulerMargin, Height / 2);

				//Merkezlenmiş ikon					
				e.Graphics.FillRectangle(Brushes.LightBlue, Height / 4, Height / 4, Height / 2, Height / 2);
			}
			else
			{
				//Img'ın baktığı alan
				e.Graphics.FillRectangle(Brushes.White, Width / 4, RulerMargin, Width / 2, Height - RulerMargin * 2);
				//Sol marjin alanı			
				e.Graphics.FillRectangle(Brushes.LightBlue, Width / 4, 0, Width / 2, RulerMargin);
				//Sağ marjin alanı
				e.Graphics.FillRectangle(Brushes.LightBlue, Width / 4, Height - RulerMargin, Width / 2, RulerMargin);
			}
		}

		private void PaintH(PaintEventArgs e)
		{
			// Minor ticks use the same unrounded step as the labels, so they stay between them.
			float i_adim = (float)(Unit.Scale * ZoomFactor * dpiX);
			Font font = new Font("Arial", 7);

			// Pass i draws label i at x and three minor ticks between i and i+1. Example: if
			// Unit.Scale * ZoomFactor * dpiX is 40 and RulerMargin is 20, label 3 sits at 140 and
			// its ticks at 150, 160 and 170.
			for (int i = 0; i < MaxLength; i++)
			{
				int x = Convert.ToInt32(i * Unit.Scale * ZoomFactor * dpiX) + RulerMargin;
				if (x >= (Width - RulerMargin + 19))
					break;

				// The last allowed index gets a label but no ticks after it, so nothing is drawn
				// past the final number.
				if (i != (MaxLength - 1))
				{

					float x_eleman1 = (i + 0.25f) * i_adim + RulerMargin;
					float x_eleman2 = (i + 0.50f) * i_adim + RulerMargin;
					float x_eleman3 = (i + 0.75f) * i_adim + RulerMargin;
					e.Graphics.DrawLine(Pens.Black, x_eleman1, Height / 2 - 1, x_eleman1, Height / 2 + 1);
					// The half-way tick reaches 2 pixels either side of the centre line and the
					// quarter ticks only 1, so the midpoint stands out.
					e.Graphics.DrawLine(Pens.Black, x_eleman2, Height / 2 - 2, x_eleman2, Height / 2 + 2);
					e.Graphics.DrawLine(Pens.Black, x_eleman3, Height / 2 - 1, x_eleman3, Height / 2 + 1);

				}
				// Index 0 gets no label; its position at RulerMargin is the start of the scale.
				if (i != 0)
				{
					SizeF sf = e.Graphics.MeasureString(i.ToString(), font);
					float yazi_X = (x) - sf.ToSize().Width / 2;
					float yazi_Y = Height / 2 - sf.ToSize().Height / 2;
					e.Graphics.DrawString(i.ToString(), font, Brushes.Black, yazi_X, yazi_Y);
				}
			}
			font.Dispose();
		}

		private void PaintV(PaintEventArgs e)
		{
			float i_adim = (float)(Unit.Scale * ZoomFactor * dpiY);
			Font font = new Font("Arial", 7);

			for (int i = 0; i < MaxLength; i++)
			{
				int y = Convert.ToInt32(i * Unit.Scale * ZoomFactor * dpiY) + RulerMargin;
				// Unlike PaintH, this stops once a whole step i_adim no longer fits above the
				// bottom margin, leaving room for the last label's ticks.
				if (y > (Height - RulerMargin - i_adim))
					break;
				if (i != (MaxLength - 1))
				{
					float y_eleman1 = (i + 0.25f) * i_adim + RulerMargin;
					float y_eleman2 = (i + 0.50f) * i_adim + RulerMargin;
					float y_eleman3 = (i + 0.75f) * i_adim + RulerMargin;
					e.Graphics.DrawLine(Pens.Black, Width / 2 - 1, y_eleman1, Width / 2 + 1, y_eleman1);
					e.Graphics.DrawLine(Pens.Black, Width / 2 - 2, y_eleman2, Width / 2 + 2, y_eleman2);
					e.Graphics.DrawLine(Pens.Black, Width / 2 - 1, y_eleman3, Width / 2 + 1, y_eleman3);
				}
				if (i != 0)
				{
					SizeF sf = e.Graphics.MeasureString(i.ToString(), font);
					float yazi_Y = (y) - sf.ToSize().Height / 2;
					float yazi_X = Width / 2 - sf.ToSize().Width / 2;
					e.Graphics.DrawString(i.ToString(), font, Brushes.Black, yazi_X, yazi_Y);
				}
			}
			font.Dispose();
		}

		private void Ruler_Load(object sender, EventArgs e)
		{

		}

		public RulerDirection Direction
		{
			get { return _Direction; }
			set
			{
				_Direction = value;
				this.Invalidate();
			}
		}

		public int ExtraLeftMargin
		{
			get { return _ExtraLeftMargin; }
			set
			{
				_ExtraLeftMargin = value;
			}
		}

		public int MaxLength
		{
			get { return _MaxLength; }
			set
			{
				_MaxLength = value;
			}
		}

		public int RulerMargin
		{
			get { return _RulerMargin; }
			set
			{
				_RulerMargin = value;
				this.Invalidate();
				// Refresh repaints synchronously, so the new margins show before this setter
				// returns.
				this.Refresh();
			}
		}

		public MeasureUnit Unit
		{
			get { return _unit; }
			set { _unit = value; }
		}

		public double ZoomFactor
		{
			get
			{
				// A zero zoom would put every label at RulerMargin, so the getter treats 0 as 1
				// and stores that back.
				if (_ZoomFactor == 0)
					_ZoomFactor = 1;
				return _ZoomFactor;
			}
			set
			{
				_ZoomFactor = value;
				this.Invalidate();
			}
		}
	}
}
