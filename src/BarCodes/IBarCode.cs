/*
 * COM-visible contract for a barcode type: its display name, font, text conversion and validation.
 */
using System.Runtime.InteropServices;

namespace BizDraw.BarCodes
{
    [ComVisible(true)]
    public interface IBarCode
    {
        string DisplayName { get; }
        string FontName { get; }
        string GetText(string value);
        bool IsValidCode(string value);
    }
}
