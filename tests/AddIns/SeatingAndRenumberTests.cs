using System.IO;
using System.Windows.Forms;
using CADdyHost;
using DSLicenceCore;
using Xunit;

namespace Tests.AddIns
{
    public class SeatingAndRenumberTests
    {
        /// <summary>Two windows at (2 3) and (6 3), the seating action started and both selected.</summary>
        private static AddIn Seats(out string left, out string right)
        {
            var addIn = new AddIn(WallTests.Project, WallTests.ProgId, AddIn.BuildingsHome);
            left = addIn.Add("insert Openings.syl /Openings/Window_24 2 3");
            right = addIn.Add("insert Openings.syl /Openings/Window_24 6 3");
            addIn.Start("ActTheatreSeating");
            addIn.Run("select " + left + " " + right);
            return addIn;
        }

        [Fact]
        public void SeatsTurnAboutTheirCentresAcrossTheDirectionFromCentreToTarget()
        {
            string left, right;
            using (AddIn addIn = Seats(out left, out right))
            {
                // The start point (4 0) and the target (4 10) give a direction of 90.
                addIn.Run("val.point 4 0", "move 4 10");
                Assert.Equal(90, ((StatusBlock)addIn.Host.Frame.StatusBlock).Angle, 6);
                addIn.Run("val.point 4 10");
                // The direction of 90 turned by a quarter gives 180, the same angle for both
                // windows.
                Assert.Equal("symbol /Openings/Window_24 at (2 3) angle 180", addIn[left].Describe());
                Assert.Equal("symbol /Openings/Window_24 at (6 3) angle 180", addIn[right].Describe());
                Assert.Null(addIn.Host.Frame.ActiveAction);
            }
        }

        [Fact]
        public void TypedAngleIsTurnedByAQuarterAndBreakStepsBack()
        {
            string left, right;
            using (AddIn addIn = Seats(out left, out right))
            {
                // a break while turning undoes the turn and asks for the start point again
                addIn.Run("val.point 4 0", "move 14 0", "val.break");
                Assert.Equal("symbol /Openings/Window_24 at (2 3) angle 0", addIn[left].Describe());
                Assert.NotNull(addIn.Host.Frame.ActiveAction);

                // The typed 120 is turned by a quarter: 120 + 90 = 210.
                addIn.Run("val.val Angle 120");
                Assert.Equal("symbol /Openings/Window_24 at (2 3) angle 210", addIn[left].Describe());
                Assert.Null(addIn.Host.Frame.ActiveAction);
            }
        }

        [Fact]
        public void RenumberTakesTheModesByTheirNamesAndKeepsThem()
        {
            using (var addIn = new AddIn(WallTests.Project, WallTests.ProgId))
            {
                object action = addIn.Start("ActRenumber");
                Form dialog = AddIn.Dialog("DlgRenumber");
                // Left is the mode in a row before anything is chosen.
                Assert.True(((RadioButton)dialog.Controls.Find("radioButtonLeft", true)[0]).Checked);

                ((RadioButton)dialog.Controls.Find("radioButtonRight", true)[0]).PerformClick();
                // The click's handling is queued in the frame; running the queue applies it before
                // the values below are typed.
                addIn.Host.Frame.RunQueue();
                // SIDEWAYS and inner are not mode names, so they leave PER_ROW and NORMAL, as the
                // asserts show.
                addIn.Run("val.val numberModeRows PER_ROW", "val.val numberModeRows SIDEWAYS", "val.val numberModeAlternate inner", "val.val numberStart 7");

                string ini = Path.Combine(addIn.Home, "Event.ini");
                Assert.Equal("RIGHT", IniFile.GetIniFileString(ini, "Renumber", "modeInRow", null));
                Assert.Equal("PER_ROW", IniFile.GetIniFileString(ini, "Renumber", "modeRows", null));
                Assert.Equal("NORMAL", IniFile.GetIniFileString(ini, "Renumber", "modeAlternate", null));
                Assert.Equal("7", IniFile.GetIniFileString(ini, "Renumber", "startNumber", null));
                // StartNumber is not public, so it is read by reflection.
                Assert.Equal(7, action.GetType().GetProperty("StartNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(action));

                // a start number typed without Enter is kept for the next time
                addIn.Enter("DlgRenumber", "buttonOK", "textBoxStartWith", "12");
                Assert.Null(addIn.Host.Frame.ActiveAction);
                action = addIn.Start("ActRenumber");
                // 12 is read back in the new action, so the value was stored when OK was pressed.
                Assert.Equal(12, action.GetType().GetProperty("StartNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(action));
            }
        }
    }
}
