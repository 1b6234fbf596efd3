using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Controls
{
	/// <summary>
	/// Horizontal ruler docked at the top, 20 pixels high.
	/// </summary>
	[ComVisible(true)]
	[System.ComponentModel.DesignTimeVisible(true)]
	public class HRuler : Ruler
	{
		private System.ComponentModel.IContainer components = null;

		public HRuler()
		{
			InitializeComponent();
			// The base constructor has already read the resolution. This setter only triggers a
			// repaint.
			Direction = RulerDirection.Horizontal;
			this.Dock = DockStyle.Top;
			// With a height of 20 the white strip spans y 5 to 15, since it starts at Height/4 and
			// is Height/2 tall.
			this.Height = 20;
			this.BackColor = Color.White;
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		}

		#endregion
	}
}
