using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CADdyHost;
using DSLicenceCore;
using Xunit;

namespace Tests.AddIns
{
    public class OpeningTests
    {
        /// <summary>Two walls from 0.1 to 2.6: 0.24 thick along x, 0.365 thick along y.</summary>
        private static AddIn WithWalls()
        {
            var addIn = new AddIn(WallTests.Project, WallTests.ProgId, AddIn.BuildingsHome);
            // The selection uses the ids 1 and 2 that the two faces get, and CutOuts looks up the
            // walls by these ids.
            addIn.Run("face 0 0 5 0 5 0.24 0 0.24", "face 5 0 5.365 0 5.365 4 5 4", ".Buildings.DefineWalls", "select 1 2",
                      "val.val floor 0.1", "val.val height 2.5", "val.val update", "val.break");
            return addIn;
        }

        private static double[] Box(AcisEntity entity)
        {
            // Rounded to six places so that noise from the transforms does not break the exact
            // comparison with literal boxes.
            return entity.Box().Select(d => Math.Round(d, 6)).ToArray();
        }

        /// <summary>The cut-outs of the wall whose face has that id.</summary>
        private static AcisEntity[] CutOuts(AddIn addIn, string wall)
        {
            // A wall's solid is the 3D object that carries the same @3DPlacing value as the wall's
            // face.
            OpObject solid = addIn.Objects3D.Single(o => o.Attribute("@3DPlacing") == addIn[wall].Attribute("@3DPlacing"));
            var body = (AcisEntity)((Solid)solid).Body;
            // Only a subtracting body has cut-outs; its first part is the body cut from, and the
            // rest are the cut-outs.
            return body.Kind == "subtract" ? body.Parts.Skip(1).ToArray() : new AcisEntity[0];
        }

        [Fact]
        public void DefineOpeningsTagsSymbolsPlacesTheir3DAndCutsTheWalls()
        {
            using (AddIn addIn = WithWalls())
            {
                // a window turned into the wall along y
                string window = addIn.Add("insert Openings.syl /Openings/Window_24 5.12 2 90"), face = addIn.Add("face 4 -1 4.5 -1 4.5 -0.5");
                addIn.Run(".Buildings.DefineOpenings", "select " + window + " " + face);
                addIn.Enter("DlgDefineOpenings", "buttonApply", "textBoxFloor", "0.9", "textBoxHeight", "1.2");

                // The ceiling is the floor plus the height: 0.9 + 1.2 = 2.1.
                Assert.Equal("{\"version\":1,\"floor\":0.9,\"ceiling\":2.1}", addIn[window].Attribute("@3DOpening"));
                // The plain face is selected too but gets no tag.
                Assert.Null(addIn[face].Attribute("@3DOpening"));
                // The third and sixth values of the box are the floor 0.9 and the ceiling 2.1 from
                // the tag.
                Assert.Equal(new[] { 5, 1.5, 0.9, 5.24, 2.5, 2.1 }, Box(CutOuts(addIn, "2").Single()));
                // The window sits only in the wall along y, so the wall along x keeps an uncut
                // body.
                Assert.Empty(CutOuts(addIn, "1"));
                SceneItem model = addIn.Objects3D.OfType<SceneItem>().Single();
                Assert.Equal(addIn[window].Attribute("@3DPlacing"), model.Attribute("@3DPlacing"));
                Assert.Contains("\"hint\":\"Opening\"", model.Attribute("@3DPlacing"));

                addIn.Run("mirror " + window, "val.val update");
                // A mirrored symbol is refused at the next update with this German message.
                Assert.Contains("error: Bitte keine gespiegelten Symbole wählen.", addIn.Host.Output);

                // an opening tag of version 0 does not stop the update of the wall
                addIn.Run("attribute " + window + " @3DOpening {\"version\":0}", ".Buildings.UpdateWalls");
                Assert.Single(CutOuts(addIn, "2"));
            }
        }

        /// <summary>The symbol that the action shows as temporary graphics.</summary>
        private static string Dragged(AddIn addIn)
        {
            // Single fails if the action shows more or less than one temporary object.
            return ((Symbol)((GraficRefreshManager)addIn.Host.Frame.GraficRefreshManager).Temporary.Single()).Describe();
        }

        [Fact]
        public void InsertOpeningsTurnsTheSymbolToTheWallAndPlacesItAboveTheWallFloor()
        {
            using (AddIn addIn = WithWalls())
            {
                addIn.Run(".Buildings.InsertOpenings");
                var sorts = (ComboBox)AddIn.Dialog("DlgInsertOpening").Controls["comboBoxSort"];
                Assert.Equal(new[] { "Fenster", "Tür" }, sorts.Items.Cast<object>().Select(o => o.ToString()));
                sorts.SelectedIndex = 0;
                addIn.Enter("DlgInsertOpening", "buttonOK");

                var pointDef = ((OptionsPools)addIn.Host.Frame.OptionsPools).Pools["XParaPointDef"].Values;
                Assert.Equal(new object[] { 64, true, 1 }, new[] { pointDef["iOverrideFlags"], pointDef["eKeepOverride"], pointDef["eConstrMode"] });

                // 0.12 is the middle of the wall 0.24 thick, and the floor box shows that wall's
                // floor of 0.1.
                addIn.Run("move 2 0.12");
                Assert.Equal("symbol /Openings/Window_24 at (2 0.12) angle 0", Dragged(addIn));
                Assert.Equal("0.10", AddIn.Dialog("DlgInsertOpening").Controls["textBoxFloor"].Text);
                // the wall 0.365 thick takes the other symbol of the type
                addIn.Run("move 5.18 2", ".view.scroll_right");
                // The same point without the scroll gives angle 270 in the culture test below.
                Assert.Equal("symbol /Openings/Window_36 at (5.18 2) angle 255", Dragged(addIn));

                string[] placed = addIn.Run("val.point 5.18 2", "list");
                Assert.Contains(placed, l => l.Contains("symbol /Openings/Window_36 at (5.18 2) angle 255 @3DOpening={\"version\":1,\"floor\":1.0,\"ceiling\":2.2}"));
                // The cut-out spans in height exactly the floor and ceiling of the tag.
                Assert.Equal(new[] { 1.0, 2.2 }, Box(CutOuts(addIn, "2").Single()).Where((d, i) => i == 2 || i == 5));
                // the next one is ready, at the origin until the cursor moves
                Assert.Equal("symbol /Openings/Window_36 at (0 0) angle 0", Dragged(addIn));

                addIn.Run("val.val cill 0.8");
                // A typed cill is stored as the floor of the action, with a point as the decimal
                // sign.
                Assert.Equal("0.8", IniFile.GetIniFileString(Path.Combine(addIn.Home, "Buildings.ini"), "ActInsertOpening", "floor", null));
                // the user's point definition comes back
                addIn.Run("val.break");
                Assert.Equal(new object[] { 447, false, 0 }, new[] { pointDef["iOverrideFlags"], pointDef["eKeepOverride"], pointDef["eConstrMode"] });
            }
        }

        [Fact]
        public void ThicknessKeysWithAPointAreReadTheSameUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so a lookup of the 0.365 wall that depended on
            // the culture would miss Window_36.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (AddIn addIn = WithWalls())
                {
                    addIn.Run(".Buildings.InsertOpenings", "val.val sort window", "move 5.18 2");
                    Assert.Equal("symbol /Openings/Window_36 at (5.18 2) angle 270", Dragged(addIn));
                }
            }
            finally
            {
                // Restored so that later tests on this thread keep their culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
