using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Objects.Editors
{
    /// <summary>
    /// A spin box whose Value is in millimetres. Pixels is the same length in 96-DPI pixels, the
    /// unit of the drawn objects: 100 px is 26.46 mm.
    /// </summary>
    [ComVisible(true)]
    public class MMUpDown : NumericUpDown
    {
        // 96 / 25.4, pixels per millimetre at 96 DPI.
        private const decimal PixelsPerMM = 3.779527559055118m;

        public MMUpDown(IContainer container)
        {
            container.Add(this);
            this.DecimalPlaces = 2;
        }

        public int Pixels
        {
            get
            {
                return Convert.ToInt32(this.Value * PixelsPerMM);
            }
            set
            {
                this.Value = Math.Round(value / PixelsPerMM, 2);
            }
        }
    }
}
