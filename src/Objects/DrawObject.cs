using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BizDraw.Objects.Editors;

namespace BizDraw.Objects
{
	/// <summary>
	/// Base of every drawn object. Coordinates are 96-DPI pixels at zoom 1. Handles are numbered
	/// from 1 to HandleCount; HitTest gives a handle number, 0 for the body or -1 for a miss. The
	/// events and Parent are not saved.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	public abstract class DrawObject
	{
		public enum HandleEnum
		{
			BottomRight = 5
		}

		#region Member variables
		private Color color;
		private float penWidth;
		private bool selected;
		private bool cut;
		[NonSerialized]
		private GraphicsList parent;
		#endregion

		[field: NonSerialized]
		public event EventHandler SelectChanged;

		#region Methods

		/// <summary>
		/// The copy goes through the object's own serialization, so it keeps what a file keeps
		/// and starts unselected, with no parent and no handlers.
		/// </summary>
		public virtual object Clone ()
		{
			BinaryFormatter formatter = new BinaryFormatter ();
			using (MemoryStream stream = new MemoryStream ()) {
				formatter.Serialize (stream, this);
				stream.Position = 0;
				return formatter.Deserialize (stream);
			}
		}

		public abstract void Draw (Graphics g);

		/// <summary>
		/// Draws a black square on every handle. GraphicsList.Draw calls it for selected objects.
		/// </summary>
		public virtual void DrawTracker (Graphics g)
		{
			for (int i = 1; i <= HandleCount; i++)
				g.FillRectangle (Brushes.Black, GetHandleRectangle (i));
		}

		public virtual void Dump ()
		{
			Trace.WriteLine (GetType ().Name);
			Trace.WriteLine ("Selected = " + selected.ToString ());
		}

		public virtual IDrawObjectEditor GetEditor ()
		{
			return null;
		}

		public virtual Point GetHandle (int handleNumber)
		{
			return new Point (0, 0);
		}

		public virtual Cursor GetHandleCursor (int handleNumber)
		{
			return Cursors.Default;
		}

		/// <summary>
		/// The 7x7 square centred on the handle.
		/// </summary>
		public virtual Rectangle GetHandleRectangle (int handleNumber)
		{
			Point point = GetHandle (handleNumber);
			return new Rectangle (point.X - 3, point.Y - 3, 7, 7);
		}

		public virtual int HitTest (Point point)
		{
			return -1;
		}

		protected void Initialize ()
		{
			color = Color.Black;
			penWidth = 1;
		}

		public virtual bool IntersectsWith (Rectangle rectangle)
		{
			return false;
		}

		public virtual void Move (int deltaX, int deltaY)
		{
		}

		public virtual void MoveHandleTo (Point point, int handleNumber)
		{
		}

		public void MoveHandleTo (Point point, HandleEnum handle)
		{
			MoveHandleTo (point, (int) handle);
		}

		public virtual void Normalize ()
		{
		}

		protected virtual bool PointInObject (Point point)
		{
			return false;
		}

		public void SetCutState (bool value)
		{
			cut = value;
		}

		public void SetSelectedState (bool value)
		{
			selected = value;
			if (SelectChanged != null)
				SelectChanged (this, EventArgs.Empty);
		}

		#endregion

		#region Properties

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public bool Cut
		{
			get { return cut; }
		}

		public virtual int HandleCount
		{
			get { return 0; }
		}

		public GraphicsList Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public float PenWidth
		{
			get { return penWidth; }
			set { penWidth = value; }
		}

		public bool Selected
		{
			get { return selected; }
		}

		#endregion
	}
}
