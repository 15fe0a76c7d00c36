using System;
using System.IO;
using System.Linq;
using CADdyHost;
using CADDYFRAMELib;
using Xunit;

namespace Tests.AddIns
{
    public class WallTests
    {
        internal const string Project = "Buildings/Buildings";
        internal const string ProgId = "CADdyAddIn.Buildings";
        private static readonly string[] Commands = { "DefineWalls", "DefineOpenings", "InsertOpenings", "UpdateWalls", "CheckIds" };

        /// <summary>
        /// Coordinates are rounded to 6 decimals so that floating-point noise in the solid's box
        /// cannot fail comparisons with exact literals. The result is min x, y, z followed by max
        /// x, y, z, e.g. { 0, 0, 0.5, 5, 0.24, 3 }.
        /// </summary>
        private static double[] Box(OpObject solid)
        {
            return ((AcisEntity)((Solid)solid).Body).Box().Select(d => Math.Round(d, 6)).ToArray();
        }

        [Fact]
        public void LoadRegistersCommandsAndTextsAndExitRemovesTheCommands()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                FrameManager frame = addIn.Host.Frame;
                foreach (string command in Commands)
                    Assert.Equal(".Buildings." + command, frame.GetMessage("Buildings", ".Buildings." + command));
                Assert.Equal("Höhe:", frame.GetMessage("Buildings", "DlgDefineWalls.Label.labelHeight"));
                Assert.Equal("3D aktualisieren", frame.GetMessage("Buildings", "DlgInsertOpening.Label.checkBoxUpdate3D"));
                Assert.Equal("Bitte selektieren Sie ein Symbol.", frame.GetMessage("Buildings", "ActDefineOpenings.Prompt.selectSymbol"));
                Assert.Equal("Bitte plazieren Sie Öffnung an einer Wand.", frame.GetMessage("Buildings", "ActInsertOpenings.Prompt.placeOpening"));
                // The message file holds one key, a tab and the text on each line.
                Assert.Contains("DlgDefineOpenings.Label.labelFloor\tBrüstung:", File.ReadAllLines(Path.Combine(addIn.Home, "Messages", "Buildings.txt")));

                // Exit is called inside the using block so that the removals can be checked while
                // the frame is still there.
                addIn.Exit();
                foreach (string command in Commands)
                    Assert.Null(frame.Find(".Buildings." + command));
                Assert.Null(((ICADdyCommandPools)frame.RootCommandPool.CommandPools).Find("Buildings"));
            }
        }

        [Fact]
        public void DefineWallsSweepsTheSelectedFacesFromFloorToCeiling()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                // Object 3 is a line, not a face, so it is selected but gets no tag and no solid.
                addIn.Run("face 0 0 5 0 5 0.24 0 0.24", "face 5 0 5.24 0 5.24 4 5 4", "line 0 1 1 1", ".Buildings.DefineWalls", "select 1 2 3");
                // The floor is typed with a decimal comma, "0,5", and read as 0.5. The ceiling is
                // floor plus height: 0.5 + 2.5 = 3.0.
                addIn.Enter("DlgDefineWalls", "buttonApply", "textBoxFloor", "0,5", "textBoxHeight", "2.5");

                Assert.Equal("{\"version\":1,\"floor\":0.5,\"ceiling\":3.0}", addIn["1"].Attribute("@3DWall"));
                Assert.Equal("{\"version\":1,\"floor\":0.5,\"ceiling\":3.0}", addIn["2"].Attribute("@3DWall"));
                Assert.Null(addIn["3"].Attribute("@3DWall"));
                Assert.Equal(2, addIn.Objects3D.Count);
                Assert.Equal(new[] { 0, 0, 0.5, 5, 0.24, 3 }, Box(addIn.Objects3D[0]));
                Assert.Equal(new[] { 5, 0, 0.5, 5.24, 4, 3 }, Box(addIn.Objects3D[1]));
                // A solid carries the same @3DPlacing as its face, which is what ties the two
                // together.
                Assert.Equal(addIn["1"].Attribute("@3DPlacing"), addIn.Objects3D[0].Attribute("@3DPlacing"));
                Assert.Contains("\"hint\":\"Wall\"", addIn.Objects3D[0].Attribute("@3DPlacing"));

                // a new floor keeps the height
                addIn.Run("val.val floor 1", "val.val update");
                // The kept height of 2.5 on the new floor of 1 gives a ceiling of 3.5.
                Assert.Equal(new[] { 0, 0, 1, 5, 0.24, 3.5 }, Box(addIn.Objects3D[0]));

                // an empty height takes the walls away
                addIn.Run("val.val height", "val.val update");
                Assert.Null(addIn["1"].Attribute("@3DWall"));
                Assert.Empty(addIn.Objects3D);
            }
        }

        [Fact]
        public void UpdateWallsRebuildsChangedWallsAndDeletesUntaggedOnes()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                addIn.Run("face 0 0 5 0 5 0.24 0 0.24", "face 5 0 5.24 0 5.24 4 5 4", ".Buildings.DefineWalls", "select 1 2",
                          "val.val floor 0", "val.val height 2.5", "val.val update", "val.break");
                Assert.Equal(2, addIn.Objects3D.Count);

                // Face 1 is retagged with its own floor and ceiling. Face 2's tag is cleared, so
                // its solid goes and only one solid is left.
                addIn.Run("attribute 1 @3DWall {\"version\":1,\"floor\":1.0,\"ceiling\":2.0}", "attribute 2 @3DWall", ".Buildings.UpdateWalls");
                OpObject solid = addIn.Objects3D.Single();
                Assert.Equal(new[] { 0, 0, 1, 5, 0.24, 2 }, Box(solid));
                Assert.Equal(addIn["1"].Attribute("@3DPlacing"), solid.Attribute("@3DPlacing"));

                // a tag without a version is no wall
                addIn.Run("attribute 1 @3DWall {\"floor\":1.0,\"ceiling\":2.0}", ".Buildings.UpdateWalls");
                Assert.Empty(addIn.Objects3D);
            }
        }

        [Fact]
        public void CheckIdsListsPlacingsWithHintIn3DAndDuplicates()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                addIn.Run("face 0 0 5 0 5 0.24 0 0.24", "face 5 0 5.24 0 5.24 4 5 4", ".Buildings.DefineWalls", "select 1 2",
                          "val.val height 2.5", "val.val update", "val.break", "copy 1 0 10");
                // Deleting the second solid leaves face 2 without a 3D counterpart.
                addIn.Objects3D[1].Delete();
                string id1 = Id(addIn["1"]), id2 = Id(addIn["2"]);

                // Console output is captured and restored in finally, so a failing run cannot
                // leave later tests writing into this writer.
                TextWriter console = Console.Out;
                var output = new StringWriter();
                Console.SetOut(output);
                try { addIn.Run(".Buildings.CheckIds"); }
                finally { Console.SetOut(console); }

                // Lines come ordered by numeric id. A face without a solid shows five blanks, the
                // width of "in 3D".
                Assert.Equal(new[] { id1 + " Wall\tin 3D\tduplicate!", id2 + " Wall\t     " }.OrderBy(s => long.Parse(s.Split(' ')[0])),
                             output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        private static string Id(OpObject obj)
        {
            // Reads the "id" member of the @3DPlacing JSON.
            return Newtonsoft.Json.Linq.JObject.Parse(obj.Attribute("@3DPlacing"))["id"].ToString();
        }
    }
}
