/*
 * Holds the insert-opening settings and the 3D-update flag as one lazily created shared instance,
 * read from and written back to Buildings.ini in the CADdy home directory. Current reads the file
 * on first use, and Write saves only if an instance exists. Numbers are written and read with the
 * en-US culture, so the file reads back the same whatever the system locale.
 */
using System;

namespace CADdyAddIn
{
    class ParaBuildings
    {
        static ParaBuildings _current = null;

        internal string _opening;
        internal double _floor;
        internal double _height;
        internal double _thickness;
        internal double _deltaRotate;
        internal bool   _update3D;

        internal static ParaBuildings Current()
        {
            if (_current == null)
            {
                Read();
            }
            return _current;
        }

        private ParaBuildings()
        {
        }

        private void Read(string iniFile)
        {
            // Only the exact text "true" turns updating on; any other stored value, including
            // "True", turns it off.
            _update3D = IniFile.GetIniFileString(iniFile, "General", "update3D", "true").Equals("true");

            _opening = IniFile.GetIniFileString(iniFile, "ActInsertOpening", "sort", "");
            GetIniFileDouble(iniFile, "ActInsertOpening", "floor", 0, out _floor);
            GetIniFileDouble(iniFile, "ActInsertOpening", "height", 0, out _height);
            GetIniFileDouble(iniFile, "ActInsertOpening", "thickness", 0, out _thickness);
            // The rotation step defaults to 15 when the key is absent.
            GetIniFileDouble(iniFile, "ActInsertOpening", "deltaRotate", 15, out _deltaRotate);
        }

        private void GetIniFileDouble(string iniFile, string category, string key, double defaultValue, out double result)
        {
            // The default is formatted as "F2", e.g. 15 becomes "15.00" and parses back to 15;
            // stored text that fails to parse leaves the result at 0.
            double.TryParse(IniFile.GetIniFileString(iniFile, category, key, defaultValue.ToString("F2", CADdy.CultureInfoENUS)),
                System.Globalization.NumberStyles.Float, CADdy.CultureInfoENUS, out result);
        }

        private void Write(string iniFile)
        {
            IniFile.SetIniFileString(iniFile, "General", "update3D", _update3D ? "true" : "false");

            IniFile.SetIniFileString(iniFile, "ActInsertOpening", "sort", _opening);
            IniFile.SetIniFileString(iniFile, "ActInsertOpening", "floor", _floor.ToString(CADdy.CultureInfoENUS));
            IniFile.SetIniFileString(iniFile, "ActInsertOpening", "height", _height.ToString(CADdy.CultureInfoENUS));
            IniFile.SetIniFileString(iniFile, "ActInsertOpening", "thickness", _thickness.ToString(CADdy.CultureInfoENUS));
            IniFile.SetIniFileString(iniFile, "ActInsertOpening", "deltaRotate", _deltaRotate.ToString(CADdy.CultureInfoENUS));
        }

        /// <summary>
        /// Replaces any current instance, so changes not yet written are lost.
        /// </summary>
        internal static void Read()
        {
            _current = new ParaBuildings();
            string iniFile = CADdy.TheCADdy.HomeDirectory + "Buildings.ini";
            _current.Read(iniFile);
        }

        /// <summary>
        /// Does nothing when the settings were never loaded.
        /// </summary>
        internal static void Write()
        {
            if (_current != null)
            {
                string iniFile = CADdy.TheCADdy.HomeDirectory + "Buildings.ini";
                _current.Write(iniFile);
            }
        }
    }
}
