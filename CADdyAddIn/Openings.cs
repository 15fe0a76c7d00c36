/*
 * Loads the opening types defined in Openings.ini in the CADdy home directory into a static map
 * keyed by sort name, and hands them to callers as a list or by lookup. Each Opening holds a
 * caption, a library, a map from wall thickness to symbol, and per-property labels and numeric
 * defaults parsed from "default|label" entries. Read must run before Find or AsDataSource, which
 * use the map without a null check. Each Read call builds a fresh map that replaces the old one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CADdyAddIn
{
    class Openings
    {
        /// <summary>
        /// Shared by every caller and null until Read runs.
        /// </summary>
        static Dictionary<string, Opening> _map;
        internal class Opening
        {
            string _sort;
            string _library;
            string _caption;
            Dictionary<double, string> _map;
            /// <summary>
            /// Keys of the thickness map in ascending order, e.g. keys 24, 11.5 and 17.5 give 11.5,
            /// 17.5, 24.
            /// </summary>
            List<double> _thicknesses;
            Dictionary<string, string> _labels;
            Dictionary<string, double> _defaults;

            internal string Sort { get { return _sort; } }
            internal string Library { get { return _library; } }
            internal string Caption { get { return _caption; } }
            internal List<double> Thicknesses { get { return _thicknesses; } }
            /// <summary>
            /// Throws KeyNotFoundException for a thickness that is not a map key, so callers should
            /// pick a value from Thicknesses.
            /// </summary>
            internal string Symbol(double thickness) { return _map[thickness]; }

            public override string ToString()
            {
                return Caption;
            }
            public string GetLabel(string property)
            {
                // An unknown property gives an empty label rather than an exception.
                if (!_labels.ContainsKey(property))
                {
                    return "";
                }
                return _labels[property];
            }
            /// <summary>
            /// Returns false and leaves value at 0 when the property has no parsed default.
            /// </summary>
            public bool GetDefault(string property, out double value)
            {
                value = 0;
                if (_defaults.ContainsKey(property))
                {
                    value = _defaults[property];
                }
                return _defaults.ContainsKey(property);
            }

            internal Opening(string sort, string library, string caption, Dictionary<double, string> map, Dictionary<string, string> labels, Dictionary<string, double> defaults)
            {
                _sort = sort;
                _library = library;
                _caption = caption;
                _map = map;
                _thicknesses = _map.Keys.ToList();
                _thicknesses.Sort();
                _labels = labels;
                _defaults = defaults;
            }
        }

        /// <summary>
        /// Builds a new list, so adding or removing items in it leaves the map unchanged; the order
        /// follows the dictionary's enumeration.
        /// </summary>
        internal static List<Opening> AsDataSource()
        {
            List<Opening> list = new List<Opening>();
            foreach(Opening one in _map.Values)
            {
                list.Add(one);
            }
            return list;
        }

        /// <summary>
        /// Returns null for an unknown sort instead of throwing.
        /// </summary>
        internal static Opening Find(string sort)
        {
            if (!_map.ContainsKey(sort))
            {
                return null;
            }
            return _map[sort];
        }

        internal static void Read()
        {
            _map = new Dictionary<string, Opening>();

            string iniFile = CADdy.TheCADdy.HomeDirectory + "Openings.ini";

            foreach (string category in IniFile.GetCategories(iniFile))
            {
                foreach (string key in IniFile.GetKeys(iniFile, category))
                {
                    string value = IniFile.GetIniFileString(iniFile, category, key, "-undefined-");
                }
            }

            // The Openings section lists each type as sort=caption, and each sort then names its
            // own section holding a Library entry plus thickness and property entries.
            string ints = "Openings";
            foreach (string sort in IniFile.GetKeys(iniFile, ints))
            {
                string caption = IniFile.GetIniFileString(iniFile, ints, sort, null);
                string library = IniFile.GetIniFileString(iniFile, sort, "Library", null);
                List<string> keys = IniFile.GetKeys(iniFile, sort);

                // A type is skipped when its section is empty or its caption or Library entry is
                // missing; the reader gives "" for a missing entry.
                if (keys.Count > 0 && caption != "" && library != "")
                {
                    // Library is taken out so the loop below does not treat it as a property
                    // entry.
                    keys.Remove("Library");
                    Dictionary<double, string> map = new Dictionary<double, string>();
                    Dictionary<string, string> labels = new Dictionary<string, string>();
                    Dictionary<string, double> defaults = new Dictionary<string, double>();
                    foreach (string key in keys)
                    {
                        double t;
                        // Numeric keys are wall thicknesses mapped to symbols, parsed as en-US
                        // like the defaults. Two keys parsing to the same number make Add throw.
                        if (UtilsDlg.ParseDouble(key, out t))
                        {
                            string symbol = IniFile.GetIniFileString(iniFile, sort, key, null);
                            if (symbol != null)
                            {
                                map.Add(t, symbol);
                            }
                        }
                        else
                        {
                            string[] label_default = IniFile.GetIniFileString(iniFile, sort, key, null).Split('|');
                            // Only entries with exactly one '|' count, e.g. "900|Width" sets
                            // default 900 and label "Width"; entries with no '|' or several are
                            // ignored.
                            if (label_default.Length == 2)
                            {
                                double value;
                                if (UtilsDlg.ParseDouble(label_default[0], out value))
                                {
                                    defaults[key] = value;
                                }
                                // The label is kept even when the default part fails to parse.
                                labels[key] = label_default[1];
                            }
                        }
                    }
                    _map.Add(sort, new Opening(sort, library, caption, map, labels, defaults));
                }
            }
        }
    }
}
