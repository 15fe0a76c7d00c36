using System.IO;
using System.Linq;
using CADDYFRAMELib;
using Xunit;

namespace Tests.AddIns
{
    public class StartAssistentTests
    {
        private const string Project = "StartAssistent/StartAssistent";
        private const string ProgId = "CADdyAddIn.CADdyStartAssistent";

        private static string Page(AddIn addIn)
        {
            // The page path is built with a backslash after ExeDirectory, so the expected output
            // depends on that directory ending in a separator.
            return " <" + addIn.Host.ExeDirectory + "AddIns\\HTML\\StartAssistent.html>";
        }

        [Fact]
        public void LoadRegistersThePoolAndOpensThePageWithTheIniSize()
        {
            using (var addIn = new AddIn(Project, ProgId, a =>
            {
                // This runs before the add-in loads, so the size from the ini is already there
                // when the page opens.
                Directory.CreateDirectory(Path.Combine(a.Exe, "AddIns"));
                File.WriteAllText(Path.Combine(a.Exe, "AddIns", "CADdyStartAssistent.ini"), "[window]\nheight=400\nwidth=600\n");
            }))
            {
                // Loading writes exactly one line, the open command with the ini's height and
                // width.
                Assert.Equal(new[] { "> .webBrowser.open -id StartAssistent -resize -height 400 -width 600 -startup" + Page(addIn) }, addIn.Host.Output);
                Assert.NotNull(addIn.Host.Frame.Find(".startAssistent.open"));
                Assert.NotNull(addIn.Host.Frame.Find(".startAssistent.close"));
                Assert.Equal("startAssistent", addIn.Host.Frame.GetMessage("startAssistent", ".startAssistent"));
                Assert.True(File.Exists(Path.Combine(addIn.Home, "Messages", "startAssistent.txt")));
            }
        }

        [Fact]
        public void OpenAndCloseTypedAsCommandsAndAnOptionNotAllowed()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                // The command is accepted with or without the leading dot; the option -x makes the
                // third one fail.
                Assert.Equal(new[] { "> .webBrowser.open -id StartAssistent -resize" + Page(addIn), "> .webBrowser.close -id StartAssistent", "error: unknown option '-x'" },
                             addIn.Run(".startAssistent.open", "startAssistent.close", ".startAssistent.close -x"));
                // LastResult is that of the third command, the one with -x.
                Assert.Equal(1, addIn.Host.Frame.LastResult);
            }
        }

        [Fact]
        public void ExitRemovesTheCommandsAndThePool()
        {
            using (var addIn = new AddIn(Project, ProgId))
            {
                addIn.Exit();
                Assert.Null(addIn.Host.Frame.Find(".startAssistent.open"));
                var pools = (ICADdyCommandPools)addIn.Host.Frame.RootCommandPool.CommandPools;
                Assert.Null(pools.Find("startAssistent"));
                // After Exit the typed command is no longer known to the frame.
                Assert.Equal(new[] { "error: unknown command '.startAssistent.open'" }, addIn.Run(".startAssistent.open"));
            }
        }
    }
}
