/*
 * Checks how the start arguments and an error code choose the dialog's mode and tab. An explicit
 * option shows a single tab. With error code 220 or 221, Load first shows a message, and the
 * answer to it either picks the follow-up mode or closes the dialog. The last test needs only the
 * argument scan, not the dialog.
 */
using System.Windows.Forms;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class ModeTests
    {
        [Theory]
        [InlineData("-testversion", "tabTestversion", "DlgTabTest")]
        [InlineData("-fullversion", "tabFullversion", "DlgTabFull")]
        [InlineData("-bindversion", "tabBindversion", "DlgTabBind")]
        [InlineData("-unbindversion", "tabBindversion", "DlgTabUnbind")]
        public void OptionChoosesTheTab(string option, string tab, string tabText)
        {
            using (var manager = new LicenceManager())
            {
                // a bound licence would derive the unbind mode: the option wins
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "4711#31.12.2099", option);
                manager.Open();
                Assert.Equal(new[] { tab }, manager.Tabs);
                // The tab title is looked up by the name of the Mes field, so each case names the
                // text it expects.
                Assert.Equal((string)(global::PelnoVio.Message)typeof(Mes).GetField(tabText).GetValue(null), manager.Field<TabPage>(tab).Text);
            }
        }

        [Fact]
        public void ExpiredTestLicenceAsksFirstThenOffersTheFullVersion()
        {
            // The single queued OK answers the message that Load shows before the tab is picked.
            using (var manager = new LicenceManager())
            using (var modals = new Modals(DialogResult.OK))
            {
                // A serial with only a date after # is a test licence; with error code 221 the
                // test expects it to count as expired.
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "#31.12.2099", "-errorCode", "221");
                manager.Open();
                Assert.Equal(Program.ApplicState.CADDY_TEST_EXPIRED, Program._applicState);
                Assert.Contains((string)Mes.InitCaddyTestExpired, modals.Texts[0]);
                Assert.Equal(Program.Mode.MODE_REGISTER_FULL, Program._dialogMode);
                Assert.Equal("tabFullversion", manager.SelectedTab);
                // After OK the full version tab is selected, and its start button offers to go on
                // with the test version.
                Assert.Equal((string)Mes.DlgButtonFullStartTest, manager.Field<Button>("buttonFullStart").Text);
            }
        }

        [Fact]
        public void CancelInTheFirstMessageClosesTheDialog()
        {
            using (var manager = new LicenceManager())
            using (var modals = new Modals(DialogResult.Cancel))
            {
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "4711", "1234-5678-9012-3456", "-errorCode", "220");
                manager.Open();
                Assert.Equal(Program.ApplicState.CADDY_FLOAT_INVALID_KEY, Program._applicState);
                Assert.Contains((string)Mes.InitCaddyFloatInvalidKey, modals.Texts[0]);
                Assert.False(manager.Dialog.Visible);
            }
        }

        [Fact]
        public void ExpiredBoundLicenceChoosesBindOrUnbind()
        {
            using (var manager = new LicenceManager())
            using (var modals = new Modals(DialogResult.Retry))
            {
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "4711#31.12.2099", "-errorCode", "221");
                manager.Open();
                Assert.Equal(Program.ApplicState.CADDY_BOUND_EXPIRED, Program._applicState);
                Assert.Equal(Program.Mode.MODE_BIND, Program._dialogMode);
                Assert.Equal("tabBindversion", manager.SelectedTab);
            }
        }

        [Fact]
        public void LegacyDateAloneIsATestLicence()
        {
            using (var manager = new LicenceManager())
            {
                // A bare date with neither number nor # is still read as a test licence. The
                // argument scan alone sets the type, so no dialog is opened.
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "31.12.2099");
                Assert.Equal(Program.LicenceType.LICENCE_TEST, Program._licenceType);
            }
        }
    }
}
