/*
 * A rectangle shape that can be drawn, hit-tested, moved, resized through eight handles, and saved
 * with its colour and pen width. After a handle is dragged past the opposite edge, the rectangle
 * field can hold a negative width or height. Draw paints a normalized copy, and Normalize rewrites
 * the field, both through GetNormalizedRectangle. GetHandle, GetHandleCursor, HitTest and
 * MoveHandleTo all share one handle numbering.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using BizDraw.Objects.Editors;
using System.Runtime.InteropServices;

namespace BizDraw.Objects
{
	[Serializable]
	[ComVisible(true)]
	public class DrawRectangle : DrawObject, ISerializable
	{
		#region Member variables

		private Rectangle rectangle;
		#endregion

		#region Construction

		public DrawRectangle (): base()
		{
			// A 1x1 rectangle at the origin is the starting size until SetRectangle or Dikdortgen
			// replaces it.
			SetRectangle (0, 0, 1, 1);
			Initialize ();
		}

		// Serialization constructor
		public DrawRectangle (SerializationInfo info, StreamingContext context): this ()
		{
			// The default constructor has already run; these lines overwrite its rectangle, pen
			// width and colour with the values GetObjectData saved under the same keys.
			Dikdortgen = (Rectangle) info.GetValue ("Dikdortgen", typeof (Rectangle));
			PenWidth = info.GetSingle ("PenWidth");
			Color = (Color) info.GetValue ("Color", typeof (Color));
		}

		public DrawRectangle (int x, int y, int width, int height)
		{
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;

			Initialize ();
		}

		#endregion


		#region Methods

		#region Nesneyi çiz
		public override void Draw (Graphics g)
		{
			// The pen is made per draw from the current Color and PenWidth and disposed
			// afterwards.
			Pen pen = new Pen (Color, PenWidth);
			g.DrawRectangle (pen, GetNormalizedRectangle (Dikdortgen));
			pen.Dispose ();
		}
		#endregion //Çiz Son

		#region Nesneyi dump alıyor
		public override void Dump ()
		{
			base.Dump ();
			Trace.WriteLine ("rectangle.X = " + rectangle.X.ToString (CultureInfo.InvariantCulture));
			Trace.WriteLine ("rectangle.Y = " + rectangle.Y.ToString (CultureInfo.InvariantCulture));
			Trace.WriteLine ("rectangle.Width = " + rectangle.Width.ToString (CultureInfo.InvariantCulture));
			Trace.WriteLine ("rectangle.Height = " + rectangle.Height.ToString (CultureInfo.InvariantCulture));
		}
		#endregion //Dump alıyor Son

		#region Editör formunu eklüyor
		public override IDrawObjectEditor GetEditor ()
		{
			return new FrmDikdortgenEditor ();
		}
		#endregion

		#region Belirtilen handle noktasını döndürür
		public override Point GetHandle (int handleNumber)
		{
			int x;
			int y;

			// Integer division: a width of 5 puts the centre 2 pixels in, not 2.5.
			int xCenter = rectangle.X + rectangle.Width / 2;
			int yCenter = rectangle.Y + rectangle.Height / 2;
			x = rectangle.X;
			y = rectangle.Y;

			// Handles run clockwise from 1 at top-left: 2 top-centre, 3 top-right, 4 right-middle,
			// 5 bottom-right, 6 bottom-centre, 7 bottom-left, 8 left-middle; any other number
			// keeps the top-left default. Example: for (10,20,40,30), handle 4 is (50,35).
			switch (handleNumber) {
			case 1:
				x = rectangle.X;
				y = rectangle.Y;
				break;
			case 2:
				x = xCenter;
				y = rectangle.Y;
				break;
			case 3:
				x = rectangle.Right;
				y = rectangle.Y;
				break;
			case 4:
				x = rectangle.Right;
				y = yCenter;
				break;
			case 5:
				x = rectangle.Right;
				y = rectangle.Bottom;
				break;
			case 6:
				x = xCenter;
				y = rectangle.Bottom;
				break;
			case 7:
				x = rectangle.X;
				y = rectangle.Bottom;
				break;
			case 8:
				x = rectangle.X;
				y = yCenter;
				break;
			}
			return new Point (x, y);
		}
		#endregion

		#region Belirtilen Cursorü döndürür
		public override Cursor GetHandleCursor (int handleNumber)
		{
			Cursor cursor;

			// Opposite handles share a cursor: corners 1 and 5 get the NW-SE arrow and 3 and 7 the
			// NE-SW arrow, while edges 2/6 get vertical and 4/8 horizontal; unknown numbers get
			// the default cursor.
			switch (handleNumber) {
			case 1:
				cursor = Cursors.SizeNWSE;
				break;
			case 2:
				cursor = Cursors.SizeNS;
				break;
			case 3:
				cursor = Cursors.SizeNESW;
				break;
			case 4:
				cursor = Cursors.SizeWE;
				break;
			case 5:
				cursor = Cursors.SizeNWSE;
				break;
			case 6:
				cursor = Cursors.SizeNS;
				break;
			case 7:
				cursor = Cursors.SizeNESW;
				break;
			case 8:
				cursor = Cursors.SizeWE;
				break;
			default:
				cursor = Cursors.Default;
				break;
			}
			return cursor;
		}

		#endregion

		#region Konum için yeni bir dikdörtgen döndürür

		public static Rectangle GetNormalizedRectangle (Rectangle r)
		{
			return GetNormalizedRectangle (r.X , r.Y , r.X +  r.Width , r.Y + r.Height);
		}

		public static Rectangle GetNormalizedRectangle (Point p1, Point p2)
		{
			return GetNormalizedRectangle (p1.X, p1.Y, p2.X, p2.Y);
		}

		public static Rectangle GetNormalizedRectangle (int x1, int y1, int x2, int y2)
		{
			int tmp;

			// Swapping ends on each axis gives a non-negative width and height. Example: (10,10)
			// to (4,16) becomes x 4, y 10, width 6, height 6.
			if (x2 < x1) {
				tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if (y2 < y1) {
				tmp = y2;
				y2 = y1;
				y1 = tmp;
			}

			return new Rectangle (x1, y1, x2 - x1, y2 - y1);
		}
		#endregion

		#region Dikdortgenle ilgili serialize bilgilerini döndürüyor
		/// <summary>
		/// Writes only this class's three values, under the keys the serialization constructor
		/// reads back.
		/// </summary>
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			info.AddValue ("Dikdortgen", Dikdortgen);
			info.AddValue ("PenWidth", PenWidth);
			info.AddValue ("Color", Color);
		}
		#endregion //Dikdortgenle ilgili Son

		#region Mouse tıklamasını kontrol ediyor
		public override int HitTest (Point point)
		{
			// Handles count only while selected and are checked before the body, so a handle
			// inside the rectangle wins; the result is the handle number, 0 for the body or -1 for
			// a miss.
			if (Selected)
				for (int i = 1; i <= HandleCount; i++)

					if (GetHandleRectangle (i).Contains (point))
						return i;

			if (PointInObject (point))

				return 0;
			return -1;
		}
		#endregion

		#region Dikdörtgenin diğer dikdörtgen ile kesişip kesişmediğini gösteriyor
		public override bool IntersectsWith (Rectangle rectangle)
		{
			return Dikdortgen.IntersectsWith (rectangle);
		}
		#endregion

		#region Dikdörtgeni taşıyor
		/// <summary>
		/// Shifts the stored rectangle in place; its size, including any negative width, is
		/// unchanged.
		/// </summary>
		public override void Move (int deltaX, int deltaY)
		{
			rectangle.X += deltaX;
			rectangle.Y += deltaY;
		}
		#endregion

		#region Handleleri taşıyor
		public override void MoveHandleTo (Point point, int handleNumber)
		{
			int left = Dikdortgen.Left;
			int top = Dikdortgen.Top;
			int right = Dikdortgen.Right;
			int bottom = Dikdortgen.Bottom;

			// Only the edges tied to the dragged handle move. Dragging handle 4 to x 30 on a
			// rectangle with left 10 gives width 20; dragging it to x 5 gives width -5, which
			// stays until Normalize.
			switch (handleNumber) {
			case 1:
				left = point.X;
				top = point.Y;
				break;
			case 2:
				top = point.Y;
				break;
			case 3:
				right = point.X;
				top = point.Y;
				break;
			case 4:
				right = point.X;
				break;
			case 5:
				right = point.X;
				bottom = point.Y;
				break;
			case 6:
				bottom = point.Y;
				break;
			case 7:
				left = point.X;
				bottom = point.Y;
				break;
			case 8:
				left = point.X;
				break;
			}
			SetRectangle (left, top, right - left, bottom - top);
		}
		#endregion

		#region Normalize eder
		public override void Normalize ()
		{
			// A shape flipped by a handle drag gets a positive size here, and its handle numbering
			// restarts from the new top-left.
			rectangle = GetNormalizedRectangle (rectangle);
		}
		#endregion

		#region Point nesnenin içine düşer mi
		protected override bool PointInObject (Point point)
		{
			return rectangle.Contains (point);
		}
		#endregion

		#region Dikdöretgenin boyutlarını ayarlar

		protected void SetRectangle (int x, int y, int width, int height)
		{
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}
		#endregion

		#endregion

		#region Properties
		public override int HandleCount
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// Exposes the raw rectangle, which can have a negative size until Normalize runs.
		/// </summary>
		public Rectangle Dikdortgen
		{

			get
			{
				return rectangle;
			}
			set
			{
				rectangle = value;
			}
		}
		#endregion
	}
}
