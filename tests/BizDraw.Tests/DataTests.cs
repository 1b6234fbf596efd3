/*
 * Tests the data-source buttons of the document properties dialog. The connection editor is
 * expected to create a SqlDataSource, the query editor to refuse to open without one, and the data
 * source to survive a save and reload. Each test builds its own Document and shows the dialog
 * through the Properties helper.
 */
using System.IO;
using System.Windows.Forms;
using BizDraw.Core;
using BizDraw.Data;
using BizDraw.IO;
using Xunit;

namespace BizDraw.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Document is assigned before Show, so the dialog opens already bound to it. The editor is
        /// shown modeless, and each test closes it itself.
        /// </summary>
        static FrmDocumentPropertiesEditor Properties(Document doc)
        {
            FrmDocumentPropertiesEditor editor = new FrmDocumentPropertiesEditor();
            editor.Document = doc;
            editor.Show();
            return editor;
        }

        [Fact]
        public void ConnectionEditorMakesASqlSourceAndCancelKeepsIt()
        {
            Document doc = new Document();
            FrmDocumentPropertiesEditor editor = Properties(doc);
            Ui.OnShown<FrmConnectionEditor>(f =>
            {
                Ui.Get<TextBox>(f, "tbConnection").Text = "Server=localhost;Database=labels";
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            // After OK the test expects a SqlDataSource on the document and the connection string
            // copied back into the dialog's own tbConnection box.
            Ui.Get<Button>(editor, "btEditConnection").PerformClick();
            Assert.IsType<SqlDataSource>(doc.DataSource);
            Assert.Equal("Server=localhost;Database=labels", Ui.Get<TextBox>(editor, "tbConnection").Text);

            Ui.OnShown<FrmConnectionEditor>(f =>
            {
                Ui.Get<TextBox>(f, "tbConnection").Text = "other";
                Ui.Get<Button>(f, "btCancel").PerformClick();
            });
            // With Cancel the typed "other" is dropped, and doc.DataSource.ToString() is expected
            // to still give the first connection string.
            Ui.Get<Button>(editor, "btEditConnection").PerformClick();
            Assert.Equal("Server=localhost;Database=labels", doc.DataSource.ToString());
            editor.Close();
        }

        [Fact]
        public void QueryNeedsAConnectionFirst()
        {
            Document doc = new Document();
            FrmDocumentPropertiesEditor editor = Properties(doc);
            bool message = false;
            // With no data source, the query button is expected to raise a message, which is
            // answered with OK, and to leave DataSource null.
            Ui.AnswerMessage("OK", () => message = true);
            Ui.Get<Button>(editor, "btEditQuery").PerformClick();
            Assert.True(message);
            Assert.Null(doc.DataSource);

            doc.DataSource = new SqlDataSource();
            doc.DataSource.ConnectionString = "Server=localhost";
            // A connection string alone is not enough: IsDataBound is expected to become true only
            // once the query is set.
            Assert.False(doc.IsDataBound());
            Ui.OnShown<FrmQueryEditor>(f =>
            {
                // The query text goes into the editor's tbConnection box. OK is then expected to
                // copy it both to DataSource.Query and to the dialog's tbQuery.
                Ui.Get<TextBox>(f, "tbConnection").Text = "select * from labels";
                Ui.Get<Button>(f, "btOk").PerformClick();
            });
            Ui.Get<Button>(editor, "btEditQuery").PerformClick();
            Assert.Equal("select * from labels", doc.DataSource.Query);
            Assert.Equal("select * from labels", Ui.Get<TextBox>(editor, "tbQuery").Text);
            Assert.True(doc.IsDataBound());
            editor.Close();
        }

        [Fact]
        public void DataSourceComesBackFromTheFileAndShowsInTheDialog()
        {
            Document doc = new Document();
            doc.DataSource = new SqlDataSource();
            doc.DataSource.ConnectionString = "Server=localhost";
            doc.DataSource.Query = "select 1";
            // The file goes to the temp folder under a fixed name, so each run overwrites the
            // previous one.
            string path = Path.Combine(Path.GetTempPath(), "bizdraw-data.bzw");
            DocumentManager.Save(doc, path);

            Document open = DocumentManager.Load(path);
            Assert.True(open.IsDataBound());
            FrmDocumentPropertiesEditor editor = Properties(open);
            Assert.Equal("Server=localhost", Ui.Get<TextBox>(editor, "tbConnection").Text);
            Assert.Equal("select 1", Ui.Get<TextBox>(editor, "tbQuery").Text);
            editor.Close();
        }
    }
}
