/*
 * Checks that startup arguments plus an ini file written by the test set the program's static
 * licence type, state and dialog mode, and decide the selected and visible tabs.
 */
using System.IO;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class StartTests
    {
        [Fact]
        public void ArgumentsAndIniGiveLicenceTypeStateAndMode()
        {
            using (var manager = new LicenceManager())
            {
                // The ini is written before Start and Open so that they can read these settings.
                File.WriteAllText(manager.Ini, "[program]\nshowalltabs=true\nAdministrator=false\n");
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "An Org", "123#31.12.2099");
                manager.Open();

                // The results live in static fields on Program, so they are read there after Open
                // and not from the manager.
                Assert.Equal(Program.LicenceType.LICENCE_BOUND, Program._licenceType);
                Assert.Equal(Program.ApplicState.CADDY_BOUND_OK, Program._applicState);
                Assert.Equal(Program.Mode.MODE_UNBIND, Program._dialogMode);
                Assert.Equal("tabBindversion", manager.SelectedTab);
                // ShowallTabs is read whatever the case of its section and key; no admin pages
                Assert.Equal(new[] { "tabTestversion", "tabFullversion", "tabBindversion", "tabManualBind" }, manager.Tabs);
            }
        }
    }
}
