/*
 * A rectangle shape that also paints a bitmap stretched into its bounds. It keeps both the image
 * and the file path it came from, and both are saved and restored with the shape.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BizDraw.Objects
{
	[Serializable]
	[ComVisible(true)]
	public class DrawImage : DrawRectangle, ISerializable
	{
		#region Member variables
		private Image picture;
		private string picturePath;
		#endregion

		#region Construction
		public DrawImage () : base ()
		{
		}
		// Serialization constructor
		public DrawImage (SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// The image is restored as saved, and the path goes into the field rather than through
			// PicturePath, so deserializing never reads the file again.
			Picture = (Image) info.GetValue ("Picture", typeof (Image));
			picturePath = info.GetString ("PicturePath");
		}

		public DrawImage (int x, int y, int width, int height) : base (x, y, width, height)
		{
		}
		#endregion

		#region Methods

		#region Resmi çiziyor
		public override void Draw (Graphics g)
		{
			base.Draw (g);
			// The base outline is drawn first and the picture over it, scaled into Dikdortgen.
			if (picture != null)
				g.DrawImage (picture, Dikdortgen);
		}
		#endregion Çizme Son

		#region Editör Formuna ekler ımageEditor
		public override BizDraw.Objects.Editors.IDrawObjectEditor GetEditor ()
		{
			return new BizDraw.Objects.Editors.FrmImageEditor ();
		}
		#endregion Eklüyor Son
		#region Sıralamayı serialization`a ekler
		/// <summary>
		/// Base values are written first; the "Picture" and "PicturePath" keys must match those the
		/// serialization constructor reads.
		/// </summary>
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("Picture", Picture);
			info.AddValue ("PicturePath", PicturePath);
		}
		#endregion Ekleme son

		#endregion Methods

		#region Properties

		public Image Picture{
			get{
                return picture;
			}
			set{
				picture = value;
			}
		}

		public string PicturePath {
			get{
                return picturePath;
			}
			set{
				picturePath = value;
				// Setting the path loads the file at once. A missing file makes the Bitmap
				// constructor throw after the path is already stored. The picture it replaces is
				// released, and with it its file.
				Image previous = picture;
				Picture = new Bitmap (value);
				if (previous != null)
					previous.Dispose ();
			}
		}
#endregion
	}
}
