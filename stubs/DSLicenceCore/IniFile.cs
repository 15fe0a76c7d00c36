// Stand-in of the licence library's ini file access (DSLicenceCore is outside code): a managed
// reader and writer with section and key names compared case-insensitively, as on Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DSLicenceCore
{
    public static class IniFile
    {
        public static string GetIniFileString(string file, string section, string key, string defaultValue)
        {
            if (!File.Exists(file))
                return defaultValue;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = sameName(line.Substring(1, line.Length - 2), section);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && sameName(line.Substring(0, eq), key))
                    return line.Substring(eq + 1).Trim();
            }
            return defaultValue;
        }

        /// <summary>
        /// Replaces the key's value in place, or appends the key to its section, or the section to
        /// the file; a missing file is created.
        /// </summary>
        public static void PutIniFileString(string file, string section, string key, string value)
        {
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file, Encoding.UTF8)) : new List<string>();
            int sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = sameName(line.Substring(1, line.Length - 2), section);
                    if (inSection)
                        sectionEnd = i + 1;
                    continue;
                }
                if (!inSection)
                    continue;
                int eq = line.IndexOf('=');
                if (eq > 0 && sameName(line.Substring(0, eq), key))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(file, lines, new UTF8Encoding(false));
                    return;
                }
                if (line != "")
                    sectionEnd = i + 1;
            }
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                sectionEnd = lines.Count;
            }
            lines.Insert(sectionEnd, key + "=" + value);
            File.WriteAllLines(file, lines, new UTF8Encoding(false));
        }

        private static bool sameName(string a, string b)
        {
            return string.Equals(a.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
