/*
 * Drives the bind tab in two setups: a floating licence (serial number plus 64-bit key) and a
 * bound serial (number#date@hash) that opens in unbind mode. Each path that goes to the server
 * ends in its refusal message and leaves the target and the ini untouched. Only the manual bind,
 * where the key is typed in, patches the target and writes the ini.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSLicenceCore;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class BindTests
    {
        /// <summary>
        /// Four groups of four digits: the 64-bit form the floating licence starts with.
        /// </summary>
        private const string FloatKey = "1234-5678-9012-3456";

        [Fact]
        public void BindKeepsDaysAndDateInStepAndEndsInThePortalRefusal()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                byte[] before = File.ReadAllBytes(target);
                manager.Start("x", target, "CADdy", "A User", "", "4711", FloatKey);
                manager.Open();
                Assert.Equal(Program.Mode.MODE_BIND, Program._dialogMode);
                var days = manager.Field<NumericUpDown>("numericBindDays");
                var date = manager.Field<DateTimePicker>("dateTimePickerBind");
                // The day count starts at the default bind time of 30 days.
                Assert.Equal(30, days.Value);

                // Modals is opened before the edits because the step to a date 120 days out
                // already raises the limit message.
                using (var modals = new Modals())
                {
                    // Days and date stay in step. 45 days moves the date to today+45. A date 120
                    // days out is cut back to 90 days and today+90. A past date gives 0 days.
                    days.Value = 45;
                    Assert.Equal(DateTime.Today.AddDays(45), date.Value.Date);
                    date.Value = DateTime.Today.AddDays(120);
                    Assert.Equal(90, days.Value);
                    Assert.Equal(DateTime.Today.AddDays(90), date.Value.Date);
                    date.Value = DateTime.Today.AddDays(-3);
                    Assert.Equal(0, days.Value);
                    days.Value = 20;
                    manager.Click("buttonBindComputer");
                    // The first text is the limit message with the 90-day cap appended; the second
                    // is the server refusal raised by the button.
                    Assert.Equal(new[] { (string)Mes.DlgMaxBindingDays + "90", (string)Mes.ErrFullNoServer }, modals.Texts);
                }
                // The value entered last is kept even though the bind was refused.
                Assert.Equal(20, Program._userBindDays);
                Assert.Equal(Program.ApplicState.CADDY_FLOAT_OK, Program._applicState);
                // Unchanged bytes and a missing ini show that a refused bind writes nothing.
                Assert.Equal(before, File.ReadAllBytes(target));
                Assert.False(File.Exists(manager.Ini));
            }
        }

        [Fact]
        public void UnbindOffersOnlyABoundLicenceAndEndsInThePortalRefusal()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                byte[] before = File.ReadAllBytes(target);
                // Date and hash after the number make the licence bound, so the dialog opens in
                // unbind mode with the day field locked and the button relabelled.
                manager.Start("x", target, "CADdy", "A User", "", "4711#31.12.2099@ABCD", FloatKey);
                manager.Open();
                Assert.Equal(Program.Mode.MODE_UNBIND, Program._dialogMode);
                Assert.False(manager.Field<NumericUpDown>("numericBindDays").Enabled);
                Assert.Equal((string)Mes.DlgButtonUnbindComputer, manager.Field<Button>("buttonBindComputer").Text);
                using (var modals = new Modals())
                {
                    manager.Click("buttonBindComputer");
                    Assert.Equal(new[] { (string)Mes.ErrFullNoServer }, modals.Texts);
                }
                Assert.Equal(Program.ApplicState.CADDY_BOUND_OK, Program._applicState);
                Assert.Equal(before, File.ReadAllBytes(target));
            }
            using (var manager = new LicenceManager())
            {
                // The -unbindversion option with an unbound serial leaves nothing to unbind, so
                // the button stays disabled.
                manager.Start("x", manager.MakeTarget(), "CADdy", "A User", "", "4711", FloatKey, "-unbindversion");
                manager.Open();
                Assert.False(manager.Field<Button>("buttonBindComputer").Enabled);
            }
        }

        [Fact]
        public void ManualBindMailsTheDataAndTakesA128BitKeyForThisComputer()
        {
            const string key = "12345678-12345678-12345678-12345678";
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                manager.Start("x", target, "CADdy", "A User", "An Org", "4711", FloatKey);
                manager.Open();
                manager.Click("buttonBindManual");
                Assert.Equal("tabManualBind", manager.SelectedTab);
                string mail = manager.Field<TextBox>("textBoxManualMail").Text;
                Assert.Equal(Program.getManualBindEmail(), mail);
                // The mail must carry the application, user, organisation, serial, computer name,
                // hardware hash and the date 30 days ahead.
                foreach (string part in new[] { "CADdy", "A User", "An Org", "4711", Program._computerName, Program._hardwareInfo.hardwareHash, DateTime.Today.AddDays(30).ToString() })
                    Assert.Contains(part, mail);

                // Each answer for the key dialog sets its date to today+10 and types a key before
                // pressing OK.
                Func<string, Func<Form, DialogResult>> enter = text => form =>
                {
                    ((DateTimePicker)form.Controls["bindManualDatePicker"]).Value = DateTime.Today.AddDays(10);
                    form.Controls["bindManualTextKey"].Text = text;
                    return DialogResult.OK;
                };
                // The queue answers in order: the first dialog gets the 64-bit key, the error box
                // that follows gets OK, and the dialog of the second click gets the 128-bit key.
                using (var modals = Modals.With(enter(FloatKey), f => DialogResult.OK, enter(key)))
                {
                    manager.Click("buttonManualComputer");
                    Assert.Equal((string)Mes.ErrRegKey128WrongFormat, modals.Texts[1]);
                    // The rejected key leaves the registration key as it was at start.
                    Assert.Equal(FloatKey, Program._patchInfo._registrationKey);
                    manager.Click("buttonManualComputer");
                }
                // The written serial is the number, the chosen date and this computer's hash:
                // 4711#dd.MM.yyyy@hash with the date ten days ahead.
                string serial = "4711#" + DateTime.Today.AddDays(10).ToString("dd.MM.yyyy") + "@" + Program._hardwareInfo.hardwareHash;
                Assert.Equal(new[] { "A User", "An Org", serial, key, "" }, RegisterTests.Slots(target, 16));
                Assert.Equal(serial, IniFile.GetIniFileString(manager.Ini, "CADdy", "SerialDateHash", null));
                Assert.Equal(Program.ApplicState.CADDY_BOUND_OK, Program._applicState);
                Assert.Equal(Program.LicenceType.LICENCE_BOUND, Program._licenceType);
                Assert.True(manager.Field<Button>("buttonManualStart").Enabled);
            }
        }
    }
}
