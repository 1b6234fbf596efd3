using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BizDraw.Objects
{
	/// <summary>
	/// An ellipse inscribed in the rectangle of DrawRectangle, which it is saved as.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	public class DrawEllipse : DrawRectangle
	{
		public DrawEllipse (int x, int y, int width, int height) : base (x, y, width, height)
		{
		}

		// Serialization constructor
		public DrawEllipse (SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		public override void Draw (Graphics g)
		{
			Pen pen = new Pen (Color, PenWidth);
			g.DrawEllipse (pen, GetNormalizedRectangle (Dikdortgen));
			pen.Dispose ();
		}
	}
}
