/*
 * Starts a licence dialog. It loads settings from an ini file next to the executable, then reads
 * the command line into public static fields. From the licence data and the error code passed on
 * that line it works out a licence type and an application state, checks whether the licence
 * portal answers, and runs the PelnoVio form. The form and other classes read and write these
 * static fields, so Main's order matters: _programName is needed for the ini path, and the ini
 * values are loaded before the command line is parsed. Helpers convert option values and dates,
 * turn portal error codes into message boxes and build the text of the manual bind email.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Reflection;
using DSLicenceCore;

namespace PelnoVio
{
    static class Program
    {
        public static int _bindMaxTime = 90;
        public static int _bindDefaultTime = 30;
        /// <summary>
        /// Static field initializers run in textual order, so this starts at 30 only while
        /// _bindDefaultTime stays declared above it.
        /// </summary>
        public static int _userBindDays    = _bindDefaultTime;
        public static HardwareInfo _hardwareInfo = null;
        public static bool _offline = false;
        public static bool _elevated = false;
        public static bool _administrator = false;
        public static bool _showAllTabs = false;
        public static Mode _dialogMode = Mode.MODE_INITIAL;
        public static string _programName = "";
        public static string _eMailAddress = "";
        public static string _computerName = "";
        /// <summary>
        /// Set by the -position option; it stays 0 when that option's value does not parse as an
        /// unsigned integer.
        /// </summary>
        public static UInt32 _patchPosition = 0;
        /// <summary>
        /// Set by the -errorCode option and later compared against DngErrorCode values when the
        /// application state is derived.
        /// </summary>
        public static int _errorCode = (int)DngErrorCode.DNG_E_OK;

        public  static string _exeFullName = "";
        public  static string _application = "";
        
        /// <summary>
        /// Both fields are derived in ScanParameter, the type from _patchInfo and the state from
        /// that type plus _errorCode, so they should not be set independently of those inputs.
        /// </summary>
        public static ApplicState _applicState  = ApplicState.CADDY_UNPATCHED;
        public static LicenceType _licenceType  = LicenceType.LICENCE_UNPATCHED;
        public static PatchInfo   _patchInfo = null;

        public enum LicenceType
        {	LICENCE_UNPATCHED = 0,
            LICENCE_TEST	  = 1,	// test licence, temporary
            LICENCE_FLOAT	  = 2,	// floating licence (network, GSM or TS)
            LICENCE_BOUND	  = 3,	// user bound test licence
            LICENCE_HARD	  = 4,	// hardlock dongle
            LICENCE_UNIVERSAL = 5	// universal licence using 128bit serial no
        };

        public enum DngErrorCode
        {	DNG_E_OK                 = 0,			// no error

            DNG_E_NOMOREAPP          = 103,
            DNG_E_INVALID_KEY        = 220,			// the entered key is invalid
            DNG_E_KEY_EXPIRED        = 221,			// the key is expired (some keys work with an expiration date as an additional protection)
            DNG_E_INVALID_COMPUTER   = 223,			// the bound key is invalid for this computer

            DNG_E_CONNECTION         = 224,			// connection to server is not possible, no connection to the internet
                                        //				or wrong configuration see Network - DNG
        };

        public enum Mode
        {	MODE_INITIAL        = 0,
            MODE_REGISTER_TEST  = 1,
            MODE_REGISTER_FULL  = 2,
            MODE_BIND           = 3,
            MODE_UNBIND         = 4,
            MODE_BIND_MANUAL    = 5,
        };

        public enum ApplicState
        {	CADDY_UNPATCHED         = 0,
            CADDY_TEST_OK           = 1,
            CADDY_TEST_EXPIRED      = 2,
            CADDY_TEST_INVALID_KEY  = 3,
            CADDY_FLOAT_OK          = 4,
            CADDY_FLOAT_EXPIRED     = 5,
            CADDY_FLOAT_WRONG       = 6,
            CADDY_FLOAT_TAKEN       = 7,
            CADDY_FLOAT_NOSERVER    = 8,
            CADDY_FLOAT_INVALID_KEY = 9,
            CADDY_BOUND_OK          = 10,
            CADDY_BOUND_EXPIRED     = 11,
            CADDY_BOUND_INVALID_KEY = 12,
            CADDY_HARD_OK           = 13,
            CADDY_HARD_TAKEN        = 14,
            CADDY_HARD_NOTFOUND     = 15,
            CADDY_UNIVERSAL_OK      = 16,
            CADDY_UNIVERSAL_WRONG   = 17
        };

        [STAThread]
        static void Main(string[] args)
        {
            _programName = Assembly.GetExecutingAssembly().Location;

            // Read needs _programName for the ini path and sets the log level, so it must run
            // before the first LogFile.Write.
            ProgramIniFile.Read();
            Messages.Init();
            // ScanParameter can show message boxes through ErrorMessage, which uses Mes texts, and
            // it can override values that Read loaded.
            ScanParameter(args);

            LogFile.Write(3, "start program execution ...", true);
            
            // Only codes outside DngErrorCode reach ErrorCodeMessage; for example -errorCode 999
            // shows the unknown-cause text.
            if (!Enum.IsDefined(typeof(DngErrorCode), _errorCode))
            {
                ErrorCodeMessage(_errorCode);
            }

            // This assignment replaces any value the -offline option set in ScanParameter.
            _offline = !isPortalReachable();
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PelnoVio());
        }
		
        /// <summary>
        /// Asks the portal for its info, using product name and version as the client string; any
        /// result other than ERROR_OK counts as unreachable. The returned addresses and API data
        /// are only logged.
        /// </summary>
        private static bool isPortalReachable()
        {
            String sClient = Application.ProductName + " " + Application.ProductVersion;
            string ipClient, ipServer, version, apiName, apiVersion;
            bool reachable = (PortalLM.info(sClient, out ipClient, out ipServer, out version, out apiName, out apiVersion) == PortalLM.ErrorCode.ERROR_OK);
            
            if (reachable)
                LogFile.Write(1, "Portal Info:\nclient     = " + sClient +
                                    "\nipClient   = " + ipClient + "\nipServer   = " + ipServer +
                                    "\napiName    = " + apiName  + "\napiVersion = " + apiVersion,
                              true);
            else
                LogFile.Write(1, "Portal not reachable!", true);

            return reachable;
        }
        
        /// <summary>
        /// Walks args once. Anything starting with '-' is handled as an option and skipped with
        /// continue; everything else is a positional argument counted by argCount. -position and
        /// -errorCode take the next argument as their value by advancing i, so that value is never
        /// counted as positional. After the loop the collected strings form _patchInfo, and the
        /// licence type and then the state are derived from it, which needs _errorCode already
        /// parsed.
        /// </summary>
        private static void ScanParameter(string[] args)
        {
            string argUserName = "";
            string argOrganisation = "";
            string argSerialDateHash = "";
            string argRegistrationKey = "";
            string argSpecialLicence = "";
            int argCount = 0;

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                LogFile.Write(2, "arg[" + Convert.ToString(i) + "] = '" + arg + "'", false);

                if (isOption(arg))
                {
                    switch (arg)
                    {
                        case "-offline": _offline = true; continue;
                        case "-elevated": _elevated = true; continue;
                        case "-administrator": _administrator = true; continue;
                        case "-testversion": _dialogMode = Mode.MODE_REGISTER_TEST; continue;
                        case "-fullversion": _dialogMode = Mode.MODE_REGISTER_FULL; continue;
                        case "-bindversion": _dialogMode = Mode.MODE_BIND; continue;
                        case "-unbindversion": _dialogMode = Mode.MODE_UNBIND; continue;

                        case "-position":
                            // When the option is the last argument, ++i reaches args.Length, the
                            // loop then ends and the field keeps its previous value.
                            if (++i < args.Length)
                            {
                                string argPosition = args[i];
                                LogFile.Write(2, "  argPosition = '" + argPosition + "'", false);

                                _patchPosition = StringToUInt32(arg, argPosition);
                            }
                            else ErrorMessage("Missing Value of Option '" + arg + "'. Option ignored!");
                            continue;

                        case "-errorCode":
                            if (++i < args.Length)
                            {
                                string argErrorCode = args[i];
                                LogFile.Write(2, "  argErrorCode = '" + argErrorCode + "'", false);
                                    
                                _errorCode = StringToInt32(arg, argErrorCode);
                            }
                            else ErrorMessage("Missing Value of Option '" + arg + "'. Option ignored!");
                            continue;

                        // Every unknown option shows its own message box, and parsing continues
                        // with the next argument.
                        default: ErrorMessage("Unknown Option '" + arg + "' ignored!"); continue;
                    }
                }

                // Example: positional arguments x, C:\p\app.exe and 'MyApp' give _exeFullName =
                // C:\p\app.exe and _application = MyApp, while x is skipped.
                arg = getArgument(arg);
                // argCount also grows for the skipped first argument and for surplus ones, so each
                // positional argument takes exactly one slot in order.
                switch (argCount++)
                {
                    case 0: break;  // ignore 1st argument
                    case 1: _exeFullName = arg; break; // 2nd arg is program name
                    case 2: _application = arg; break; // 3rd arg is application name
                    case 3: argUserName = arg; break;
                    case 4: argOrganisation = arg; break;
                    case 5: argSerialDateHash = arg; break;
                    case 6: argRegistrationKey = arg; break;
                    case 7: argSpecialLicence = arg; break;
                    default: ErrorMessage("Too many arguements, '" + arg + "' ignored!"); break;
                }
            }

            _patchInfo = new PatchInfo(argUserName, argOrganisation, argSerialDateHash, argRegistrationKey, argSpecialLicence);
            _licenceType = getLicenceType(_patchInfo);
            _applicState = getApplicState(_licenceType, _errorCode);

            // The registration key itself never reaches the log; only "***" marks that one was
            // given.
            LogFile.Write(1, "Program Aguments:" +
                                "\n_programName     = " + _programName +
                                "\n_exeFullName     = " + _exeFullName +
                                "\n_application     = " + _application +
                                "\n_userName        = " + _patchInfo._userName +
                                "\n_organisation    = " + _patchInfo._organisation +
                                "\n_serialDateHash  = " + _patchInfo._serialDateHash +
                                "\n_registrationKey = " + (string.IsNullOrEmpty(_patchInfo._registrationKey) ? "" : "***") +
                                "\n_specialLicence  = " + _patchInfo._specialLicence +
                                "\n_patchPosition   = " + _patchPosition.ToString() +
                                "\n_errorCode       = " + _errorCode.ToString() +
                                "\n_administrator   = " + (_administrator ? "true" : "false") +
                                "\n_offline         = " + (_offline ? "true" : "false") +
                                "\n_elevated        = " + (_elevated ? "true" : "false") +
                                "\n_mode            = " + _dialogMode.ToString() +
                                "\n_applicState     = " + _applicState.ToString(),
                                true);

            _hardwareInfo = new HardwareInfo();
            // A computer name from the ini file wins; an empty entry falls back to the name that
            // HardwareInfo reports.
            if (_computerName == "") { _computerName = _hardwareInfo.computerName; }
        }

        private static bool isOption(String arg)
        {
            // An empty argument is positional, and any value beginning with '-' is always taken as
            // an option, so it cannot be passed as a positional argument.
            return (arg.Length > 0) && (arg[0] == '-');
        }

        /// <summary>
        /// Strips one pair of matching outer quotes of either kind: "\"abc\"" gives abc, "''" gives
        /// an empty string, and "'abc\"" is returned unchanged.
        /// </summary>
        private static string getArgument(String arg)
        {
            if (arg.Length >= 2 && arg[0] == '"' && arg[arg.Length-1] == '"')
                return (arg.Length == 2) ? "" : arg.Substring(1, arg.Length - 2);
            if (arg.Length >= 2 && arg[0] == '\'' && arg[arg.Length - 1] == '\'')
                return (arg.Length == 2) ? "" : arg.Substring(1, arg.Length - 2);
            return arg;
        }

        public static void ErrorMessage(string message)
        {
            MessageBox.Show(message, Mes.ErrDialogTitle, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Only the invalid-key and expired-key codes get a specific cause; every other code shows
        /// the unknown-cause text between the general info and the to-do hint.
        /// </summary>
        private static void ErrorCodeMessage(int errorCode)
        {
            string Cause = Mes.ErrCodeUnknown;
            
            if (errorCode == (int)DngErrorCode.DNG_E_INVALID_KEY) { Cause = Mes.ErrCodeInvalidKey; }
            else if (errorCode == (int)DngErrorCode.DNG_E_KEY_EXPIRED) { Cause = Mes.ErrCodeKeyExpired; }

            ErrorMessage(Mes.ErrCodeInfo + "\n    " + Cause + "\n" + Mes.ErrCodeToDo);
        }

        /// <summary>
        /// Non-numeric, negative or too large values make Convert throw; the exception is caught, a
        /// message box is shown and 0 is returned.
        /// </summary>
        private static UInt32 StringToUInt32(string sOption, string sValue)
        {
            UInt32 result = 0;
            try
            {
                result = Convert.ToUInt32(sValue);
            }
            catch(Exception){ 
                ErrorMessage("option '" + sOption + "' unsigned integer value expected!" + 
                            "\n'" + sValue + "' found.");
            }
            return result; 
        }

        /// <summary>
        /// Same pattern as StringToUInt32: a value that cannot be converted yields a message box
        /// and 0.
        /// </summary>
        private static int StringToInt32(string sOption, string sValue)
        {
            int result = 0;
            try
            {
                result = Convert.ToInt32(sValue);
            }
            catch(Exception){ 
                ErrorMessage("option '" + sOption + "' integer value expected!" + 
                                "\n'" + sValue + "' found.");
            }
            return result; 
        }

        /// <summary>
        /// Expects day.month.year separated by dots. Fewer than three parts, a non-numeric part or
        /// an impossible day or month throws inside the try, and today is returned instead; parts
        /// after the third are ignored.
        /// </summary>
        public static DateTime StringToDateTime(string indate)
        {
            DateTime result = DateTime.Today;
            string[] dpart = indate.Split('.');
            try
            {
                int day   = Convert.ToInt32(dpart[0]);
                int month = Convert.ToInt32(dpart[1]);
                int year  = Convert.ToInt32(dpart[2]);
                result = new DateTime(year, month, day);
            }
            catch(Exception){ }
            return result; 
        }

        /// <summary>
        /// Days from today to indate: a date 10 days ahead gives 10, yesterday gives -1 and today
        /// gives 0. Dates from StringToDateTime have no time part, so TotalDays is already whole.
        /// </summary>
        public static int ExpirationDaysFromDate(DateTime indate)
        {
            DateTime today = DateTime.Today;
            return Convert.ToInt32((indate - today).TotalDays);
        }

        /// <summary>
        /// An unparsable string falls back to today and so yields 0 days.
        /// </summary>
        public static int ExpirationDaysFromDate(string indate)
        {
            return ExpirationDaysFromDate(StringToDateTime(indate));
        }

        /// <summary>
        /// Checks whether the current process token is in the built-in Administrators group, and
        /// logs the result.
        /// </summary>
        internal static bool IsRunningAsAdmin()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            var isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            LogFile.Write(3, "IsRunningAsAdmin = " + (isAdmin ? "true" : "false"), true);
            return isAdmin;
        }

        /// <summary>
        /// Builds a command line that starts with -elevated, so the new process sets _elevated. It
        /// then starts this executable with the runas verb, which asks Windows for elevation. The
        /// current process exits with 0 whether the start worked or threw, for example when the
        /// user declines the prompt.
        /// </summary>
        private static void RestartAsAdmin(string[] args)
        {
            LogFile.Write(3, "RestartAsAdmin called to restart as Administrator", false);

            string command = "-elevated";
            foreach (var arg in args) {
                if (command != "") command += " ";
                // Arguments containing a space are wrapped in double quotes: {"-fullversion", "My
                // App"} becomes -elevated -fullversion "My App".
                if (arg.Contains(' ')) command = command + '"' + arg + '"';
                else command += arg;
            }

            var startInfo = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Application.ExecutablePath,
                Arguments = command,
                Verb = "runas"
            };
            try
            {
                Process.Start(startInfo);
                LogFile.Write(3, "Process.Start() executed without exception", false);
            }
            catch
            {
                LogFile.Write(3, "Process.Start() failed with exception", false);
            }
            LogFile.Write(3, "calling Exit(0) to terminate program", true);
            Environment.Exit(0);
        }
        
        /// <summary>
        /// Replaces #LICENCEDATA# in Mes.EmailManualBind with labelled lines separated by CRLF. The
        /// expiration date is today plus _userBindDays, 30 days by default, formatted by
        /// DateTime.ToString with the current culture. It needs _patchInfo and _hardwareInfo, which
        /// ScanParameter sets.
        /// </summary>
        public static string getManualBindEmail()
        {
            DateTime limitDate = DateTime.Today;
            limitDate = limitDate.AddDays(_userBindDays);
            string emailMessage = Mes.EmailManualBind;

            String licenceData =    Mes.DlgLabelApplication + " " + _application +
                                "\r\n" + Mes.DlgLabelUserName + " " + _patchInfo._userName +
                                "\r\n" + Mes.DlgLabelOrganisation + " " + _patchInfo._organisation +
                                "\r\n" + Mes.DlgLabelSerialNo + " " + _patchInfo.getSerialNo() +
                                "\r\n" + Mes.DlgLabelComputerName + " " + _computerName +
                                "\r\n" + Mes.EmailLabelHardwareHash + " " + _hardwareInfo.hardwareHash +
                                "\r\n" + Mes.EmailLabelExpirationDate + " " + limitDate.ToString();

            return emailMessage.Replace("#LICENCEDATA#", licenceData);
        }

        /// <summary>
        /// The first matching branch wins, so order matters. An empty serial with an expiration
        /// date is a test licence, and a serial with an expiration date is bound. A serial without
        /// an expiration date becomes hardlock for the &lt;HARDLOCK&gt; key, float for a 64-bit key
        /// and universal for a 128-bit key. Anything else stays unpatched.
        /// </summary>
        public static LicenceType getLicenceType(PatchInfo info)
        {
            LicenceType result = LicenceType.LICENCE_UNPATCHED;
            // A user name equal to this fixed value is treated as unpatched whatever the other
            // fields hold.
            if (info._userName == "ALPHA_BRAVO_CHARLIE_DELTA_ECHO_FOXTROT_GOLF_HOTEL")
                result = LicenceType.LICENCE_UNPATCHED;
            else if (info.getSerialNo() == "" && info.getExpirationDate() != "")
                result = LicenceType.LICENCE_TEST;
            else if (info.getSerialNo() != "" && info.getExpirationDate() != "")
                result = LicenceType.LICENCE_BOUND;
            else if (info.getSerialNo() != "" && info._registrationKey == "<HARDLOCK>")
                result = LicenceType.LICENCE_HARD;
            else if (info.getSerialNo() != "" && info.has64bitKey())
                result = LicenceType.LICENCE_FLOAT;
            else if (info.getSerialNo() != "" && info.has128bitKey())
                result = LicenceType.LICENCE_UNIVERSAL;

            return result;
        }

        /// <summary>
        /// Starts from the OK state of the licence type and lowers it when errorCode names a known
        /// failure. Example: LICENCE_FLOAT with 224 gives CADDY_FLOAT_NOSERVER. Types without a
        /// case here, such as LICENCE_UNIVERSAL, keep the initial CADDY_UNPATCHED.
        /// </summary>
        public static ApplicState getApplicState(LicenceType type, int errorCode)
        {
            ApplicState result = ApplicState.CADDY_UNPATCHED;

            switch (type)
            {
                case LicenceType.LICENCE_UNPATCHED: { result = ApplicState.CADDY_UNPATCHED; break;}
                case LicenceType.LICENCE_TEST:      
                { result = ApplicState.CADDY_TEST_OK; 
                    // For test and bound licences, a key bound to another computer is reported the
                    // same way as an invalid key.
                    if (errorCode == (int)DngErrorCode.DNG_E_INVALID_KEY
                        || errorCode == (int)DngErrorCode.DNG_E_INVALID_COMPUTER)
                    { result = ApplicState.CADDY_TEST_INVALID_KEY;
                    }
                    else 
                    if (errorCode == (int)DngErrorCode.DNG_E_KEY_EXPIRED)
                    { result = ApplicState.CADDY_TEST_EXPIRED;
                    }
                    break;
                }
                case LicenceType.LICENCE_FLOAT:
                { result = ApplicState.CADDY_FLOAT_OK;
                    if (errorCode == (int)DngErrorCode.DNG_E_INVALID_KEY)
                    { result = ApplicState.CADDY_FLOAT_INVALID_KEY;
                    }
                    else 
                    if (errorCode == (int)DngErrorCode.DNG_E_KEY_EXPIRED)
                    { result = ApplicState.CADDY_FLOAT_EXPIRED;
                    }
                    else 
                    if (errorCode == (int)DngErrorCode.DNG_E_CONNECTION)
                    { result = ApplicState.CADDY_FLOAT_NOSERVER;
                    }
                    else 
                    if (errorCode == (int)DngErrorCode.DNG_E_NOMOREAPP)
                    { result = ApplicState.CADDY_FLOAT_TAKEN;
                    }
                    break;
                }
                case LicenceType.LICENCE_BOUND:     
                { result = ApplicState.CADDY_BOUND_OK;
                    if (errorCode == (int)DngErrorCode.DNG_E_INVALID_KEY
                        || errorCode == (int)DngErrorCode.DNG_E_INVALID_COMPUTER)
                    { result = ApplicState.CADDY_BOUND_INVALID_KEY;
                    }
                    else 
                    if (errorCode == (int)DngErrorCode.DNG_E_KEY_EXPIRED)
                    { result = ApplicState.CADDY_BOUND_EXPIRED;
                    }
                    break;
                }
                case LicenceType.LICENCE_HARD: { result = ApplicState.CADDY_HARD_OK; break;}
            }

            return result;
        }

        /// <summary>
        /// Shows a message box for every error code and returns true, so callers can stop on true;
        /// only ERROR_OK returns false silently. Specific codes are checked first, and anything
        /// else falls through to the generic text with the portal's last HTTP error message.
        /// </summary>
        public static bool ErrorFromPortal(PortalLM.ErrorCode errorCode)
        {
            if (errorCode == PortalLM.ErrorCode.ERROR_HTTP) {
                ErrorMessage(Mes.ErrFullNoServer);
                return true;
            }

            if (errorCode == PortalLM.ErrorCode.ERROR_INVALIDSALT
                || errorCode == PortalLM.ErrorCode.ERROR_NOTSIGNED
                || errorCode == PortalLM.ErrorCode.ERROR_CONNECTIONLOST) 
            {
                ErrorMessage(Mes.ErrFullNoLicence);
                return true;
            }

            if (errorCode == PortalLM.ErrorCode.ERROR_NOLICENCELEFT) {
                ErrorMessage(Mes.ErrFullNoLicenceLeft);
                return true;
            }

            if (errorCode == PortalLM.ErrorCode.ERROR_INVALIDKEY) {
                ErrorMessage(Mes.ErrFullWrongKey);
                return true;
            }

            // general, unspecified error message

            if (errorCode != PortalLM.ErrorCode.ERROR_OK)
            {
                ErrorMessage("Error[" + errorCode.ToString() + "] - " + PortalLM.httpLastErrorMessage);
                return true;
            }

            return false;
        }
    }
}
