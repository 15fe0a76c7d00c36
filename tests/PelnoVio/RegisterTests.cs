/*
 * Goes through the register buttons of the test and full version tabs. Each missing or malformed
 * input raises its own message, in a fixed order. A valid 64-bit key goes to the server, and its
 * refusal leaves the target and the ini unchanged. A 128-bit key is accepted without the server:
 * it patches the target and writes the ini, which keeps the key and hash only for an
 * administrator. Slots reads the patched licence block back for these and the other test classes.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSLicenceCore;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class RegisterTests
    {
        [Fact]
        public void TestVersionNeedsUserOrOrganisationAndEndsInThePortalRefusal()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                byte[] before = File.ReadAllBytes(target);
                // User and organisation are both empty at start, so the first click must be
                // refused.
                manager.Start("x", target, "CADdy", "", "");
                manager.Open();
                using (var modals = new Modals())
                {
                    manager.Click("buttonTestRegister");
                    // An organisation without a user is enough to pass the check.
                    manager.Field<TextBox>("textBoxTestCompany").Text = "An Org";
                    manager.Click("buttonTestRegister");
                    Assert.Equal(new[] { (string)Mes.ErrUserOrCompanyMissing, (string)Mes.ErrFullNoServer }, modals.Texts);
                }
                Assert.Equal(before, File.ReadAllBytes(target));
                // The refused registration leaves the program unpatched: same bytes, no ini, state
                // still unpatched.
                Assert.False(File.Exists(manager.Ini));
                Assert.Equal(Program.ApplicState.CADDY_UNPATCHED, Program._applicState);
            }
        }
    

        [Fact]
        public void FullVersionChecksItsInputInOrderAndAsksThePortalFor64BitKeys()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                byte[] before = File.ReadAllBytes(target);
                // Every field starts empty and the option opens the full version tab, so each
                // click stops at the next missing or wrong field.
                manager.Start("x", target, "CADdy", "", "", "", "", "-fullversion");
                manager.Open();
                using (var modals = new Modals())
                {
                    manager.Click("buttonFullRegister");
                    manager.Field<TextBox>("textBoxFullUser").Text = "A User";
                    manager.Click("buttonFullRegister");
                    manager.Field<TextBox>("textBoxFullSerialNo").Text = "4711";
                    manager.Click("buttonFullRegister");
                    // Two groups are not the 64-bit form, so this key fails the format check
                    // rather than the missing check.
                    manager.Field<TextBox>("textBoxFullLicenceKey64").Text = "1234-5678";
                    manager.Click("buttonFullRegister");
                    manager.Field<TextBox>("textBoxFullLicenceKey64").Text = "1234-5678-9012-3456";
                    manager.Click("buttonFullRegister");
                    // The checks run in this order: user or organisation, serial number, key
                    // present, key format. A well-formed 64-bit key then reaches the server
                    // refusal.
                    Assert.Equal(new[] { (string)Mes.ErrUserOrCompanyMissing, (string)Mes.ErrSerialNumberMissing, (string)Mes.ErrRegKeyMissing,
                                         (string)Mes.ErrRegKey64WrongFormat, (string)Mes.ErrFullNoServer }, modals.Texts);
                }
                Assert.Equal(before, File.ReadAllBytes(target));
                Assert.False(File.Exists(manager.Ini));
            }
        }

        [Fact]
        public void FullVersionWith128BitKeyPatchesTheTargetAndWritesTheIni()
        {
            const string key = "12345678-12345678-12345678-12345678";
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                manager.Start("x", target, "CADdy", "A User", "An Org", "4711#31.12.2099@AB", "", "special", "-fullversion");
                manager.Open();
                // Four groups of eight digits form a 128-bit key, which the register button
                // accepts without the server.
                manager.Field<TextBox>("textBoxFullLicenceKey64").Text = key;
                manager.Click("buttonFullRegister");

                Assert.Equal(Program.ApplicState.CADDY_UNIVERSAL_OK, Program._applicState);
                Assert.Equal(Program.LicenceType.LICENCE_UNIVERSAL, Program._licenceType);
                Assert.True(manager.Field<Button>("buttonFullStart").Enabled);
                // The serial slot holds only 4711 although the start serial carried a date and
                // hash, and the special slot is empty although special was passed.
                Assert.Equal(new[] { "A User", "An Org", "4711", key, "" }, Slots(target, 16));
                Assert.Equal("4711", IniFile.GetIniFileString(manager.Ini, "CADdy", "SerialDateHash", null));
                Assert.Equal("An Org", IniFile.GetIniFileString(manager.Ini, "CADdy", "Organisation", null));
                Assert.Equal(target, IniFile.GetIniFileString(manager.Ini, "CADdy", "ExeFullName", null));
                // not an administrator: the key and the special licence are blanked in the ini
                Assert.Equal("", IniFile.GetIniFileString(manager.Ini, "CADdy", "RegistrationKey", null));
                Assert.Equal("", IniFile.GetIniFileString(manager.Ini, "CADdy", "SpecialLicence", null));
                // Without administrator rights no hardware hash is written to the General section.
                Assert.Null(IniFile.GetIniFileString(manager.Ini, "General", "hardwareHash", null));
            }
        }

        [Fact]
        public void AdministratorsIniKeepsKeyAndHardware()
        {
            const string key = "12345678-12345678-12345678-12345678";
            using (var manager = new LicenceManager())
            {
                // The ini grants the administrator rights and is rewritten by the registration, so
                // its Administrator line must survive.
                File.WriteAllText(manager.Ini, "[Program]\nAdministrator=true\n");
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "4711", "", "", "-fullversion");
                manager.Open();
                manager.Field<TextBox>("textBoxFullLicenceKey64").Text = key;
                manager.Click("buttonFullRegister");

                Assert.Equal(key, IniFile.GetIniFileString(manager.Ini, "CADdy", "RegistrationKey", null));
                // The administrator's ini also records this computer's hardware hash.
                Assert.Equal(Program._hardwareInfo.hardwareHash, IniFile.GetIniFileString(manager.Ini, "General", "hardwareHash", null));
                Assert.Equal("true", IniFile.GetIniFileString(manager.Ini, "Program", "Administrator", null));
            }
        }

        /// <summary>The five 60-byte slots of the licence block at pos.</summary>
        internal static string[] Slots(string file, int pos)
        {
            // Slot i is the 60 bytes at pos + 60 × i, decoded with the default encoding and
            // stripped of trailing zero bytes, so an unused slot gives an empty string. At pos 16
            // the last slot covers bytes 256 to 315.
            byte[] data = File.ReadAllBytes(file);
            return Enumerable.Range(0, 5).Select(i => Encoding.Default.GetString(data, pos + 60 * i, 60).TrimEnd('\0')).ToArray();
        }
    }
}
