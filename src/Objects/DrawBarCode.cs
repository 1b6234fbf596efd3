using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using BizDraw.BarCodes;
using BizDraw.Objects.Editors;

namespace BizDraw.Objects
{
	/// <summary>
	/// A bar code: Value is the code typed, BarCodeFormat the kind that turns it into Text (see
	/// IBarCode.GetText) and names the font. Both are saved in addition to the text's keys.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	public class DrawBarCode : DrawText, ISerializable
	{
		private string value = string.Empty;
		// A new bar code is a Code 39 until the editor picks another kind.
		private IBarCode barCodeFormat = new Code39 ();

		public DrawBarCode () : base ()
		{
		}

		// Serialization constructor
		public DrawBarCode (SerializationInfo info, StreamingContext context) : base (info, context)
		{
			value = info.GetString ("Value");
			barCodeFormat = (IBarCode) info.GetValue ("BarCodeFormat", typeof (IBarCode));
		}

		public override IDrawObjectEditor GetEditor ()
		{
			return new FrmBarCodeEditor ();
		}

		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("Value", value);
			info.AddValue ("BarCodeFormat", barCodeFormat);
		}

		public IBarCode BarCodeFormat
		{
			get { return barCodeFormat; }
			set { barCodeFormat = value; }
		}

		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
