using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Objects.Editors
{
    /// <summary>
    /// The spin box of a pen width. The editor forms set its range and step.
    /// </summary>
    [ComVisible(true)]
    public class PenWidthEditor : NumericUpDown
    {
        public PenWidthEditor(IContainer container)
        {
            container.Add(this);
        }
    }
}
