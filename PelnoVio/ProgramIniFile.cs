/*
 * Loads and saves program settings in an ini file whose path is the executable path with its last
 * four characters replaced by .ini. Read runs at startup: it fills Program's administrator, tab,
 * e-mail and computer-name fields and sets the log level. Write stores the current licence data in
 * a section named after Program._application, plus general entries. It needs _application,
 * _patchInfo and _hardwareInfo, which ScanParameter sets. An empty ini path makes both methods
 * skip file access.
 */
using System;
using System.Windows.Forms;
using DSLicenceCore;

namespace PelnoVio
{
    internal class ProgramIniFile
    {
        public static void Write()
        {
            string iniFile = getIniFileNameFromEXE(Program._programName);
            if (iniFile != "")
            {
                IniFile.PutIniFileString(iniFile, Program._application, "PatchPosition", Convert.ToString(Program._patchPosition));
                IniFile.PutIniFileString(iniFile, Program._application, "ExeFullName", Program._exeFullName);
                IniFile.PutIniFileString(iniFile, Program._application, "UserName", Program._patchInfo._userName);
                IniFile.PutIniFileString(iniFile, Program._application, "Organisation", Program._patchInfo._organisation);
                IniFile.PutIniFileString(iniFile, Program._application, "SerialDateHash", Program._patchInfo._serialDateHash);
                IniFile.PutIniFileString(iniFile, "General", "EMailAddress", Program._eMailAddress);
                IniFile.PutIniFileString(iniFile, "General", "UserComputerName", Program._computerName);
                // Outside administrator mode the registration key and special licence entries are
                // overwritten with empty strings. Hardware identifiers are written only for
                // administrators.
                if (!Program._administrator)
                {
                    IniFile.PutIniFileString(iniFile, Program._application, "RegistrationKey", "");
                    IniFile.PutIniFileString(iniFile, Program._application, "SpecialLicence", "");
                }
                else
                {
                    IniFile.PutIniFileString(iniFile, Program._application, "RegistrationKey", Program._patchInfo._registrationKey);
                    IniFile.PutIniFileString(iniFile, Program._application, "SpecialLicence", Program._patchInfo._specialLicence);
                    IniFile.PutIniFileString(iniFile, "General", "computerName", Program._hardwareInfo.computerName);
                    IniFile.PutIniFileString(iniFile, "General", "biosID", Program._hardwareInfo.biosID);
                    IniFile.PutIniFileString(iniFile, "General", "processorID", Program._hardwareInfo.processorID);
                    IniFile.PutIniFileString(iniFile, "General", "harddiskID", Program._hardwareInfo.harddiskID);
                    IniFile.PutIniFileString(iniFile, "General", "logicalDiskID", Program._hardwareInfo.logicalDiskID);
                    IniFile.PutIniFileString(iniFile, "General", "hardwareHash", Program._hardwareInfo.hardwareHash);
                }
            }
        }

        public static void Read()
        {
            string iniFile = getIniFileNameFromEXE(Program._programName);
            string administrator = "false";
            string showAllTabs = "false";
            string logLevel = "0";

            string computerName = ""; 
            string eMailAddress = ""; 

            if (iniFile != "")
            {
                // The file values replace the local defaults only when the entries exist, going by
                // the default argument passed in.
                administrator = IniFile.GetIniFileString(iniFile, "Program", "Administrator", administrator);
                showAllTabs = IniFile.GetIniFileString(iniFile, "Program", "ShowallTabs", showAllTabs);
                logLevel = IniFile.GetIniFileString(iniFile, "Program", "LogLevel", logLevel);
                computerName = IniFile.GetIniFileString(iniFile, "General", "UserComputerName", computerName); 
                eMailAddress = IniFile.GetIniFileString(iniFile, "General", "EMailAddress", eMailAddress);
            }

            // Only the exact text "true" turns a flag on; "True" or "1" leave it off.
            Program._administrator = (administrator == "true");
            Program._showAllTabs = (showAllTabs == "true");
            Program._eMailAddress = eMailAddress;
            Program._computerName = computerName;

            // The log level must be set before the first LogFile.Write so that the summary below
            // is filtered by it. The default is "0", also for an entry that is no number.
            int level;
            DSLicenceCore.LogFile.setLogLevel(int.TryParse(logLevel, out level) ? level : 0);

            DSLicenceCore.LogFile.Write(2, "iniFileDSLD      = " + iniFile +
                                            "\nadministrator    = " + administrator +
                                            "\nshowAllTabs      = " + showAllTabs +
                                            "\nlogLevel         = " + logLevel,
                                 true);
        }

        /// <summary>
        /// Drops the last four characters and appends .ini, so C:\p\PelnoVio.exe gives
        /// C:\p\PelnoVio.ini. Names shorter than five characters give an empty path, which disables
        /// ini access.
        /// </summary>
        public static string getIniFileNameFromEXE(string exeName)
        {
            if (exeName.Length < 5) return "";
            return exeName.Substring(0, exeName.Length - 4) + ".ini";
        }
    }
}
