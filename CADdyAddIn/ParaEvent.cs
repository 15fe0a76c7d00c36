/*
 * Keeps one shared copy of the renumber and symbol-placing settings, read from an ini file on
 * first use and written back on request. Current loads the instance through Read the first time it
 * is asked for; callers then change its fields and call Write to store them, since nothing is
 * saved automatically.
 */
using System;
using System.Globalization;

namespace CADdyAddIn
{
    /// <summary>
    /// The user's last numbering and placing settings, kept as one lazily loaded instance in
    /// Event.ini in the host's home directory.
    /// </summary>
    class ParaEvent
    {
        /// <summary>
        /// Null until Current or Read runs for the first time.
        /// </summary>
        static ParaEvent _current = null;

        internal RenumberTool.RenumberModeInRow _renumberModeInRow;
        internal RenumberTool.RenumberModeAlternate _renumberModeAlternate;
        internal RenumberTool.RenumberModeRows _renumberModeRows;
        internal int _startNumber;
        /// <summary>
        /// Stored in the PlaceSymbols section; both default to 1.
        /// </summary>
        internal double _distX;
        internal double _distY;

        internal static ParaEvent Current()
        {
            if (_current == null)
            {
                Read();
            }
            return _current;
        }

        private ParaEvent()
        {
        }

        private static string IniFileName()
        {
            return CADdy.TheCADdy.HomeDirectory + "Event.ini";
        }

        internal static void Read()
        {
            string iniFile = IniFileName();
            // Read builds a new instance, so unsaved changes on the old one are dropped and any
            // caller still holding it keeps a stale object.
            _current = new ParaEvent();
            // The mode texts go through the tool's setters, which turn the ini text, or an empty
            // string for a missing key, into mode values.
            RenumberTool tool = new RenumberTool();
            tool.SetRenumberModeInRow(IniFile.GetIniFileString(iniFile, "Renumber", "modeInRow", ""));
            tool.SetRenumberModeAlternate(IniFile.GetIniFileString(iniFile, "Renumber", "modeAlternate", ""));
            tool.SetRenumberModeRows(IniFile.GetIniFileString(iniFile, "Renumber", "modeRows", ""));
            _current._renumberModeInRow = tool.ModeInRow;
            _current._renumberModeAlternate = tool.ModeAlternate;
            _current._renumberModeRows = tool.ModeRows;
            // The start number is 1 when the key is missing or its text does not parse.
            _current._startNumber = UtilsDlg.ParseInteger(IniFile.GetIniFileString(iniFile, "Renumber", "startNumber", "1"), 1);
            _current._distX = UtilsDlg.ParseDouble(IniFile.GetIniFileString(iniFile, "PlaceSymbols", "distX", "1"), 1);
            _current._distY = UtilsDlg.ParseDouble(IniFile.GetIniFileString(iniFile, "PlaceSymbols", "distY", "1"), 1);
        }

        internal static void Write()
        {
            // Before any Current or Read there is nothing to store, and the file stays untouched.
            if (_current != null)
            {
                string iniFile = IniFileName();
                // The modes are written as enum names, in the form Read hands back to the setters.
                IniFile.SetIniFileString(iniFile, "Renumber", "modeInRow", _current._renumberModeInRow.ToString());
                IniFile.SetIniFileString(iniFile, "Renumber", "modeAlternate", _current._renumberModeAlternate.ToString());
                IniFile.SetIniFileString(iniFile, "Renumber", "modeRows", _current._renumberModeRows.ToString());
                IniFile.SetIniFileString(iniFile, "Renumber", "startNumber", UtilsDlg.FormatInteger(_current._startNumber));
                // The en-US culture keeps the number format the same on every system locale.
                IniFile.SetIniFileString(iniFile, "PlaceSymbols", "distX", _current._distX.ToString(CADdy.CultureInfoENUS));
                IniFile.SetIniFileString(iniFile, "PlaceSymbols", "distY", _current._distY.ToString(CADdy.CultureInfoENUS));
            }
        }
    }
}
