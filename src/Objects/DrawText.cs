using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using BizDraw.Objects.Editors;

namespace BizDraw.Objects
{
	/// <summary>
	/// A text written from the top-left corner of its rectangle, in its font and colour,
	/// horizontally or vertically. The rectangle, sized by the drag, is what is hit and selected.
	/// Text, Font and Direction are saved in addition to the base keys.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	public class DrawText : DrawRectangle, ISerializable
	{
		public enum TextDirection
		{
			Horizontal,
			Vertical
		}

		#region Member variables
		private string text = string.Empty;
		private Font font = new Font ("Arial", 10);
		private TextDirection direction = TextDirection.Horizontal;
		#endregion

		#region Construction
		public DrawText () : base ()
		{
		}

		// Serialization constructor
		public DrawText (SerializationInfo info, StreamingContext context) : base (info, context)
		{
			text = info.GetString ("Text");
			font = (Font) info.GetValue ("Font", typeof (Font));
			direction = (TextDirection) info.GetValue ("Direction", typeof (TextDirection));
		}
		#endregion

		#region Methods
		public override void Draw (Graphics g)
		{
			Brush brush = new SolidBrush (Color);
			PointF location = GetNormalizedRectangle (Dikdortgen).Location;
			if (direction == TextDirection.Vertical) {
				// libgdiplus draws nothing for StringFormatFlags.DirectionVertical, so the text is
				// turned a quarter turn clockwise, its line inside the rectangle, reading downwards.
				GraphicsState state = g.Save ();
				g.TranslateTransform (location.X + font.GetHeight (g), location.Y);
				g.RotateTransform (90);
				g.DrawString (text, font, brush, 0, 0);
				g.Restore (state);
			} else
				g.DrawString (text, font, brush, location);
			brush.Dispose ();
		}

		public override IDrawObjectEditor GetEditor ()
		{
			return new FrmTextEditor ();
		}

		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("Text", text);
			info.AddValue ("Font", font);
			info.AddValue ("Direction", direction);
		}
		#endregion

		#region Properties
		public TextDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// The top-left corner; setting it moves the rectangle and keeps its size.
		/// </summary>
		public PointF Location
		{
			get { return Dikdortgen.Location; }
			set
			{
				Rectangle r = Dikdortgen;
				r.Location = Point.Round (value);
				Dikdortgen = r;
			}
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
		#endregion
	}
}
