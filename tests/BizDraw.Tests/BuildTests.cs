/*
 * Checks how the main window is put together: the menu captions, the six toolbox tools in order
 * with an image on each, the ruler's centimetre scale and the About box. Each UI test closes its
 * host form when it ends.
 */
using System.Linq;
using System.Windows.Forms;
using BizDraw.Controls;
using Xunit;

namespace BizDraw.Tests
{
    public class BuildTests
    {
        [Fact]
        public void WindowHasTheMenusAndTheSixToolsInOrder()
        {
            DocumentSpace space = Ui.Space();
            MenuStrip menu = Ui.Get<MenuStrip>(space, "mainMenu");
            // The ampersand in &Düzenle marks the menu's mnemonic letter, so it is part of the
            // Text being compared.
            Assert.Equal(new[] { "File", "&Düzenle", "?" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            ToolBox box = Ui.Get<ToolBox>(space, "tTools");
            Assert.Equal(new[] { "ToolPointer", "ToolDikdortgen", "ToolElips", "ToolText", "ToolBarCode", "ToolImage" },
                         box.Items.Cast<ToolStripItem>().Select(i => i.Name));
            Assert.All(box.Items.Cast<ToolStripItem>(), i => Assert.NotNull(i.Image));
            space.FindForm().Close();
        }

        [Fact]
        public void RulersTickInCentimetres()
        {
            // Scale times 96 must round to 37.8 at one decimal place, so Scale is close to 1 /
            // 2.54.
            HRuler ruler = new HRuler();
            // One centimetre at 96 DPI is 37.8 pixels.
            Assert.Equal(37.8, ruler.Unit.Scale * 96, 1);
        }

        [Fact]
        public void AboutBoxOpensAndCloses()
        {
            DocumentSpace space = Ui.Space();
            bool shown = false;
            // The lambda presses the About form's AcceptButton, and the shown flag proves that it
            // ran.
            Ui.OnShown<FrmAbout>(f => { shown = true; f.AcceptButton.PerformClick(); });
            Ui.Click(space, "apProposToolStripMenuItem");
            Assert.True(shown);
            space.FindForm().Close();
        }
    }
}
