/*
 * Checks the main window's first state: the registration dialog comes first, then the title, the
 * A4 portrait paper label and a panel over 700 pixels wide.
 */
using System.Windows.Forms;
using Xunit;

namespace FreeLayout.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsRegistrationThenPaperOfDefaultPrinter()
        {
            frmLayout frm = UI.Start();
            Assert.StartsWith("Registration|", UI.Seen[0]);
            Assert.Equal("Print Layout", frm.Text);
            Assert.Equal("Paper: A4, 210 mm x 297 mm, orientation portrait", UI.Ctl<Label>(frm, "lblPaper").Text);
            Assert.True(UI.Ctl<Panel>(frm, "pnlPaper").Width > 700);
            UI.Close(frm);
        }
    }
}
