/*
 * Checks what an administrator sees. A Theory reaches administrator rights in two ways: the
 * -administrator option with an empty ini, or Administrator=true in the ini. Both must add the
 * info, hardware and system pages after the mode's own tab. A second test loads a message file
 * that overrides one text, then checks the dump of all texts that an administrator run writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class AdministratorTests
    {
        [Theory]
        [InlineData("", "-administrator")]
        [InlineData("[Program]\nAdministrator=true\n", "-testversion")]
        public void AdministratorSeesInfoHardwareAndSystemPages(string ini, string option)
        {
            using (var manager = new LicenceManager())
            {
                // In the first case the option alone grants the rights. In the second the ini line
                // grants them and the option only picks the test tab.
                File.WriteAllText(manager.Ini, ini);
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "", "", "", option);
                manager.Open();
                Assert.Equal(new[] { "tabTestversion", "tabProgramInfo", "tabHardware", "tabSystemInfo" }, manager.Tabs);
                var tabs = manager.Field<TabControl>("tabControl");

                tabs.SelectTab("tabProgramInfo");
                Assert.Equal("Version 1.0.0.0", manager.Field<Label>("labelInfoVersion").Text);
                Assert.Equal("WelreZo", manager.Field<Label>("labelInfoCompany").Text);
                Assert.Equal("WelreZo Licence Manager", manager.Field<Label>("labelInfoDescription").Text);

                tabs.SelectTab("tabHardware");
                Assert.Equal(Environment.MachineName, manager.Field<Label>("valueComputerName").Text);
                // The page must show the hash held in Program's static hardware info.
                Assert.Equal(Program._hardwareInfo.hardwareHash, manager.Field<Label>("valueHardwareHash").Text);

                tabs.SelectTab("tabSystemInfo");
                var list = manager.Field<ListView>("listViewInfo");
                Assert.Contains("Processor", list.Groups.Cast<ListViewGroup>().Select(g => g.Header));
                // The machine name must appear in the second column of an item grouped under
                // Computer.
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Group.Header == "Computer" && i.SubItems[1].Text == Environment.MachineName);
            }
        }

        [Fact]
        public void MessageFileOverridesTextsAndAdministratorGetsAllTexts()
        {
            string original = Mes.DlgTabTest;
            using (var manager = new LicenceManager())
            {
                try
                {
                    // In the file the text is quoted with escapes: \t becomes a tab and a doubled
                    // backslash becomes one backslash. The unknown key must be skipped.
                    File.WriteAllText(Path.Combine(manager.Dir, "PelnoVio.mes"), "DlgTabTest:\"Probe\\ttab C:\\\\new\"\nUnknownKey:ignored\n");
                    File.WriteAllText(manager.Ini, "[Program]\nAdministrator=true\n");
                    manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "");
                    manager.Open();
                    Assert.Equal("Probe\ttab C:\\new", manager.Field<TabPage>("tabTestversion").Text);

                    // The dump holds one line per Mes field, written in the same escaped form, so
                    // its length equals the field count.
                    string[] all = File.ReadAllLines(Path.Combine(manager.Dir, "PelnoVio.all"));
                    Assert.Contains("DlgTabTest:\"Probe\\ttab C:\\\\new\"", all);
                    Assert.Contains("EmailManualBind:\"Emailtext vorher\\r\\n\\r\\n#LICENCEDATA#\\r\\n\\r\\nEmailText nachher\"", all);
                    Assert.Equal(typeof(Mes).GetFields().Length, all.Length);
                }
                finally
                {
                    // Mes texts are static and outlive this test, so the saved text is written
                    // back and the messages are reloaded for later tests.
                    File.WriteAllText(Path.Combine(manager.Dir, "PelnoVio.mes"), "DlgTabTest:" + original + "\n");
                    Messages.Init();
                }
            }
        }
    }
}
