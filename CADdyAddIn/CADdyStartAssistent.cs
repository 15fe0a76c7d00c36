/*
 * Registers a COM-visible add-in whose command-pool hook adds the startAssistent command and
 * message pools and then sends the open command with the startup option, so the assistant appears
 * when the add-in loads; in debug mode the constructor also shows a console.
 */
using System;
using CADDYFRAMELib;
using CADDYLib;
using CADDYUILib;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using XCADdy;

namespace CADdyAddIn
{
    /// <summary>
    /// This Guid and the ProgId below repeat _strCLSID and _strProgId, so both pairs must stay
    /// equal.
    /// </summary>
    [Guid("BCFA5B70-9D07-4B0C-A71E-79A61057297A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CADdyAddIn.CADdyStartAssistent")]

    public class CADdyStartAssistent : AddInBase
    {
		private const string _strCLSID = "BCFA5B70-9D07-4B0C-A71E-79A61057297A";
		private const string _strProgId = "CADdyAddIn.CADdyStartAssistent";

		private const string _strDescription = "CADdy++ Start Assistent";

        #region Constructor
        // Constructor
        public CADdyStartAssistent()
			: base(_strCLSID, _strProgId, _strDescription)
        {
            if (CADdy._eDebug)
            {
                ConsoleManager.Show();
            }
		}
        #endregion

        /// <summary>
        /// Register additional CmdPool and MessagePool
        /// </summary>
        public override void AddCommandPools()
        {
			AddCommandPool(new CmdPoolStartAssistent());
			AddMessagePool(new MessagePoolStartAssistent());
			// Comes after the pools are added because it names the open command registered by
			// CmdPoolStartAssistent.
			CADdy.FrameManager.SendCommand(".startAssistent.open -startup");
        }
    }
}
