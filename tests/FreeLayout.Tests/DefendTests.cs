/*
 * Checks registration through clsDefend and frmRegistr. The form shows the machine code from
 * getSerModLess and stores any entered code in RegC. It stays in DEMO for a wrong code and reports
 * an empty one, and a code built for another machine makes compRC give a non-empty result.
 */
using System.Windows.Forms;
using Xunit;

namespace FreeLayout.Tests
{
    public class DefendTests
    {
        

        [Fact]
        public void RegistrationShowsMachineCodeAndRefusesWrongOrEmptyCode()
        {
            Properties.Settings.Default.language = 0;
            frmRegistr frm = new frmRegistr(2);
            frm.Show();
            Assert.Equal(new clsDefend().getSerModLess(), UI.Ctl<TextBox>(frm, "tbQuest").Text);
            UI.Ctl<TextBox>(frm, "tbAnsw").Text = "0123456789ABCDEF";
            UI.Ctl<Button>(frm, "btnReg").PerformClick();
            Assert.Equal("DEMO", UI.Ctl<Label>(frm, "lblDmOk").Text);
            // A wrong code is still saved, even though the form stays in DEMO.
            Assert.Equal("0123456789ABCDEF", Properties.Settings.Default.RegC);

            UI.Reset();
            UI.CloseDialog();
            UI.Ctl<TextBox>(frm, "tbAnsw").Text = "";
            UI.Ctl<Button>(frm, "btnReg").PerformClick();
            Assert.Equal("Registration|Registration code is empty", UI.Seen[0]);
            UI.Close(frm);
        }

        [Fact]
        public void StoredCodeMustMatchTheMachine()
        {
            clsDefend dfnd = new clsDefend();
            string ser = dfnd.getSerModLess();
            // The machine code is hex digits, then "F5-", then hex digits.
            Assert.Matches("^[0-9A-F]*F5-[0-9A-F]*$", ser);
            // a well-formed code, but for another machine
            Properties.Settings.Default.RegC = clsDefend.getRcFreeLayout("00F5-00", 10, frmLayout.sMode);
            Assert.Equal(40, Properties.Settings.Default.RegC.Length);
            Assert.NotEqual("", dfnd.compRC());
            // This input, which has no "-", gives an empty code.
            Assert.Equal("", clsDefend.getRcFreeLayout("ABCF5DEF", 10, 0));
            // The stored code is emptied so other tests start unregistered.
            Properties.Settings.Default.RegC = "";
        }
    }
}
