/*
 * COM-visible contract for an editor that is given the document and the draw object it edits.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using BizDraw.Core;
using System.Runtime.InteropServices;

namespace BizDraw.Objects.Editors
{
    [ComVisible(true)]
    public interface IDrawObjectEditor
    {
        Document Document { get; set; }
        DrawObject DrawSource { get; set; }
    }
}
