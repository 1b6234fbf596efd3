namespace BizDraw.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Edits the query of the document's data source, which must be set before the dialog is
    /// shown. It is the connection editor's box and buttons on another value.
    /// </summary>
    [ComVisible(true)]
    public class FrmQueryEditor : FrmConnectionEditor
    {
        public FrmQueryEditor()
        {
            this.Text = "Query";
        }

        protected override string Read()
        {
            return this.Document.DataSource.Query;
        }

        protected override void Store(string text)
        {
            this.Document.DataSource.Query = text;
        }
    }
}
