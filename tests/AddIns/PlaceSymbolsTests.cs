using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADdyHost;
using Xunit;

namespace Tests.AddIns
{
    public class PlaceSymbolsTests
    {
        /// <summary>The placed windows: where their middles are, their angle and number.</summary>
        private static string[] Placed(AddIn addIn)
        {
            return addIn.Host.Model.Sketchboard.Children.OfType<Symbol>().Where(s => s.Attribute("Number") != null)
                        .Select(s => s.Describe().Replace("symbol /Openings/Window_24 ", "") + " #" + s.Attribute("Number")).ToArray();
        }

        private static AddIn WithWindow(out string window)
        {
            var addIn = new AddIn(WallTests.Project, WallTests.ProgId, AddIn.BuildingsHome);
            window = addIn.Add("insert Openings.syl /Openings/Window_24 20 20");
            return addIn;
        }

        [Fact]
        public void AlongALineACountSpreadsOverItsLengthAtTheCurveOffset()
        {
            string window;
            using (AddIn addIn = WithWindow(out window))
            {
                addIn.Start("ActPlaceSymbolsAtCurve", false);
                addIn.Run("val.point 0 0", "val.point 10 0", "select " + window);
                Assert.Equal("tabPageAtLine", ((TabControl)AddIn.Dialog("DlgPlaceSymbolsAtCurve").Controls["tabControl"]).SelectedTab.Name);
                // the preview starts as one block; the block command shows the copies one by one
                var shown = ((GraficRefreshManager)addIn.Host.Frame.GraficRefreshManager).Temporary;
                Assert.Empty(shown.OfType<Symbol>());
                addIn.Run(".op.sym.block");
                Assert.Equal(5, shown.OfType<Symbol>().Count());
                addIn.Run("val.val cnt 3", "val.val curveOffset 1", "val.point 0 0");

                Assert.Equal(new[] { "at (0 1.12) angle 0 #1", "at (5 1.12) angle 0 #2", "at (10 1.12) angle 0 #3" }, Placed(addIn));
                Assert.Null(addIn.Host.Frame.ActiveAction);
            }
        }

        [Fact]
        public void AlongABentCurveTheOffsetSetsTheCountOnTheMovedPath()
        {
            string window;
            using (AddIn addIn = WithWindow(out window))
            {
                string first = addIn.Add("line 0 0 4 0"), second = addIn.Add("line 4 3 4 0");
                addIn.Start("ActPlaceSymbolsAtCurve", true);
                addIn.Run("select " + first + " " + second, "select " + window, "val.val curveOffset 1", "val.val offset 2", "val.point 0 0");

                // the path one to the left runs (0 1) (3 1) (3 3): 5 long, a symbol every 2
                Assert.Equal(new[] { "at (0 1.12) angle 0 #1", "at (2 1.12) angle 0 #2", "at (2.88 2) angle 90 #3" }, Placed(addIn));
            }
        }

        [Fact]
        public void APickedRectangleIsFilledRowByRow()
        {
            string window;
            using (AddIn addIn = WithWindow(out window))
            {
                string face = addIn.Add("face 0 0 4 0 4 2 0 2");
                addIn.Start("ActPlaceSymbolsSimple");
                // a point before the symbol and a symbol picked as the area change nothing; the
                // bottom edge is nearest to the pick: the rows run along it
                addIn.Run("val.point 1 1", "select " + window, "select " + window, "select " + face + " at 1 0.1");

                // 1 wide, 0.24 deep, with the default spacing 1 from Event.ini
                Assert.Equal(new[] { "at (0.5 0.12) angle 0 #1", "at (2.5 0.12) angle 0 #2", "at (0.5 1.36) angle 0 #3", "at (2.5 1.36) angle 0 #4" }, Placed(addIn));
            }
        }

        [Fact]
        public void MirroredSymbolsAreRefused()
        {
            string window;
            using (AddIn addIn = WithWindow(out window))
            {
                // the action's texts, registered as MessagePoolBase does it
                object pool = addIn.Host.AddInAssembly.GetType("CADdyAddIn.MessagePoolBase").GetProperty("ThePool", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                pool.GetType().GetMethod("AddActionMessages").Invoke(pool, new object[] { "ActPlaceSymbolsAtCurve" });
                addIn.Run("mirror " + window);
                addIn.Start("ActPlaceSymbolsSimple");
                Assert.Equal(new[] { "error: Gespiegelte Symbole können nicht bearbeitet werden!" }, addIn.Run("select " + window));
            }
        }
    }
}
