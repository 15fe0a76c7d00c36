/*
 * Defines the startAssistent command pool: open builds a webBrowser open command for the
 * StartAssistent HTML page, adding window size from an ini file and an optional startup flag, and
 * close closes the browser with the same id; both return 1 when argument scanning fails and 0
 * otherwise.
 */
using XCADdy;

namespace CADdyAddIn
{
    /// <summary>
    /// additional commands CADdy++ Start Assistent
    /// </summary>
    class CmdPoolStartAssistent : CommandPoolBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CmdPoolStartAssistent()
            : base("startAssistent", null)
        {
            //--- set command flag: can be used also in menues....
            CADDYFRAMELib.tagCMDFLAG cFlag = CADDYFRAMELib.tagCMDFLAG.CMD_MENUE;

            //--- add commands...
            AddCommand("open", cFlag, new CommandPoolBase.FuncExecute(DoOpen));
			AddCommand("close", cFlag, new CommandPoolBase.FuncExecute(DoClose));
		}

		//---------------------------------------------------
		public int DoOpen(int cmd, int data, string command)
		{
			// Plain concatenation, so both the ini path and the HTML path rely on ExeDirectory
			// ending in a separator.
			string directory = CADdy.TheCADdy.ExeDirectory + "AddIns" + "\\";

			// scan arguments
			CmdLineScanner lScanner = new CmdLineScanner("-startup");
			// A true result means scanning failed; the error text is shown and nothing is opened.
			if (lScanner.Scan(data))
			{
				CADdy.UIManager.Error("" + lScanner.ToString());
				return 1;
			}
			
			bool bStartup = lScanner.checkOption("-startup");
			string command1 = ".webBrowser.open -id StartAssistent -resize";
			// An empty default means a missing key leaves the option out; a height of 600 adds "
			// -height 600".
			string height = IniFile.GetIniFileString(directory + "CADdyStartAssistent.ini", "window", "height", "");
			string width = IniFile.GetIniFileString(directory + "CADdyStartAssistent.ini", "window", "width", "");
			if (height != "")
			{
				command1 += " -height " + height;
			}
			if (width != "")
			{
				command1 += " -width " + width;
			}
			if (bStartup)
			{
				command1 += " -startup";
			}
			// The page path goes last, wrapped in angle brackets.
			command1 += " <" + directory + @"HTML\" + @"StartAssistent.html>";
			CADdy.FrameManager.ExecuteCommand(command1);

			return 0;
		}


		public int DoClose(int cmd, int data, string command)
		{
			// scan arguments
			CmdLineScanner lScanner = new CmdLineScanner("");
			if (lScanner.Scan(data))
			{
				CADdy.UIManager.Error("" + lScanner.ToString());
				return 1;
			}

			// The id must match the one open uses, or a different browser window is targeted.
			string command1 = ".webBrowser.close -id StartAssistent";
			CADdy.FrameManager.ExecuteCommand(command1);

			return 0;
		}
	}
}
