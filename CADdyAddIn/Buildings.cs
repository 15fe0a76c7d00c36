/*
 * Registers and runs the add-in as a COM class known to the host by CLSID and ProgId. Init stores
 * the host object in the globals and then creates the command and message pools. Exit disposes the
 * pools first and then the globals.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;

namespace CADdyAddIn
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DC7B3524-45DC-4517-8E04-2416629A5385")]
    [ProgId("CADdyAddIn.Buildings")]
    public class Buildings : CADDYLib.ICADdyAddIn
    {
        #region Attribute

        private const string _strCLSID       = "DC7B3524-45DC-4517-8E04-2416629A5385";
        private const string _strProgId      = "CADdyAddIn.Buildings";
        private const string _strDescription = "CADdy++ Gebäude";

        #endregion

        #region COM-Registrierung

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // On COM registration, writes the description as the default value of the ProgId key
            // under HKEY_CLASSES_ROOT.
            Registry.SetValue("HKEY_CLASSES_ROOT\\" + _strProgId, "",_strDescription);
        }

        #endregion

        #region ICADdyAddIn

        public void Init(CADDYLib.CoCADdy theCADdy)
        {
            // Globals are set before the pools are created.
            CADdy.InitGlobals(theCADdy);
            new CommandPoolBuildings();
            new MessagePoolBuildings();
        }

        public void Exit()
        {
            CommandPoolBase.DisposeAll();
            MessagePoolBase.DisposeAll();
            CADdy.DisposeGlobals();
        }

        #endregion

        #region Interface der AddInVerwaltung

        public string CLSID
        {
            // Wraps the stored GUID in braces, the form registry CLSIDs use.
            get { return "{" + _strCLSID + "}"; }
        }

        public string ProgId
        {
            get { return _strProgId; }
        }

        public string Description
        {
            get { return _strDescription; }
        }

        #endregion
    }
}
