using System.Runtime.InteropServices;

namespace BizDraw.Core
{
    /// <summary>
    /// A unit of length for the rulers. Scale is the unit in inches, so Scale * DPI gives its
    /// length in pixels: 1 cm is 37.8 px at 96 DPI.
    /// </summary>
    [ComVisible(true)]
    public class MeasureUnit
    {
        public static readonly MeasureUnit cm = new MeasureUnit(1 / 2.54);

        private double _scale;

        public MeasureUnit(double scale)
        {
            _scale = scale;
        }

        public double Scale
        {
            get { return _scale; }
        }
    }
}
