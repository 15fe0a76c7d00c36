/*
 * Keeps every user-visible text in one shared dictionary keyed by name, filled with English
 * defaults and optionally replaced from a per-program text file. Each static Mes field builds a
 * Message whose constructor registers its key and default in the static MessagePool. Converting a
 * Message to string looks the key up in that pool at that moment, so later replacements show
 * through. Messages.Init forces the Mes field initializers to run and then constructs Mes, whose
 * constructor loads the .mes file; loading must come after registration because only known keys
 * are replaced. When Program._administrator is set, the full current set is also written to a .all
 * file.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using DSLicenceCore;

namespace PelnoVio
{
    //
    // Message class
    // 
    // basically just a string but with special code for message loaded from a file
    //
    public class Message
    {
        /// <summary>
        /// Only the key is kept here; the text lives in the pool, so a file load changes what every
        /// later conversion returns.
        /// </summary>
        private string           _key;
        /// <summary>
        /// One pool is shared by all Message instances, and it is initialized before any Message
        /// constructor first reads it.
        /// </summary>
        private static MessagePool _pool = new MessagePool(); 

        // constructor initialises class instance with default value
        public Message(string key, string message)
        { 
            _key = key;
            // Add overwrites, so two Messages built with the same key share the text of the later
            // one.
            _pool.Add(key, message);
        }

        // implicit converter turns Message into string with a single call
        public static implicit operator string (Message m)
        {
            // The text is fetched on each conversion and not cached, so it reflects whatever the
            // pool holds at that time.
            return _pool.GetMessage(m._key);
        }

        // special call that the application can call to load messages from file when no dialog instance exists yet
        public static void LoadMessageFile()
        {
            // Replaces defaults with texts from the .mes file, then, for an administrator run,
            // writes every key with its current text to the .all file.
            _pool.LoadMessageFile();
            // The flag is read at load time, so a run without it never writes the .all file.
            if (Program._administrator)
            {
                _pool.SaveMessageFile();
            }
        }
    }

    //
    // MessagePool internal class
    // 
    // Use singleton pattern and make sure constructor loads messages from file 
    // the called code never knows that the message was loaded from file and instead of code is always
    // using a coresponding Message variable that it can directly assign strings to
    //
    internal class MessagePool
    {
        /// <summary>
        /// Maps message key to current text; keys are added only through Add, and loading changes
        /// values but never adds keys.
        /// </summary>
        private Dictionary<string, string>  _messages;

        // load message file
        // format for messages is:
        // - line based format, one message per line
        // - key string followed by ':' and then message text which is a c-string type string
        public void LoadMessageFile()
        {
            // The name is derived from the running program's name; when that name is too short it
            // is empty, File.Exists is false and nothing is loaded.
            string fileName = getFileName(".mes");
            if (!File.Exists(fileName))
                return;

            // UTF-8 is the fallback, and a byte order mark at the start of the file selects its
            // encoding instead. Open or read errors are not caught here.
            using (var stream = File.OpenRead(fileName))
            using (var reader = new StreamReader(stream, System.Text.Encoding.UTF8, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var index = line.IndexOf(':');
                    // The split is at the first ':', so keys cannot hold ':' but texts can; a line
                    // needs a non-empty key and at least one character after the colon, so ":x",
                    // "Key:" and lines without ':' are skipped.
                    if (index > 0 && index < line.Length-1)
                    {
                        string key = line.Substring(0, index);
                        // For the line ErrDialogTitle:"Fehler" the key is ErrDialogTitle, and the
                        // quoted text decodes to Fehler; an unknown key or a text that decodes to
                        // empty leaves the default in place.
                        string val = line.Substring(index+1);
                            
                        // decode C-String simple encoding to turn real newlines in text intro "\n"                      
                        val = decodeCString(val);

                        // only update known messages
                        if (_messages.ContainsKey(key) && !string.IsNullOrEmpty(val))
                            _messages[key] = val;
                    }
                }
            }
        }

        // save message file
        // format for messages is:
        // - line based format, one message per line
        // - key string followed by ':' and then message text which is a c-string type string
        public void SaveMessageFile()
        {
            try
            {
                // Write errors, including the one from an empty file name, are caught and only
                // logged, so the caller continues.
                using (var stream = File.Open(getFileName(".all"), FileMode.Create, FileAccess.Write))
                using (var writer = new StreamWriter(stream, Encoding.UTF8))
                {
                    // Every registered key is written as one Key:"text" line, in the dictionary's
                    // enumeration order.
                    foreach(var item in _messages)
                    {
                        // Encoding keeps each text on one line, so LoadMessageFile can read the
                        // file back line by line.
                        string val = encodeCString(item.Value);
                        writer.WriteLine(item.Key + ":" + val);
                    }
                }                
            }
            catch
            {
                // getFileName is called again here, so an empty name shows as '' in the log line.
                LogFile.Write(0, "error writing message file '" + getFileName(".all") + "'", true);
            }
        }

        // get message file name for language   
        private string getFileName(string ext)
        {
            // Drops the last four characters and appends ext, so a program name "Tool.exe" gives
            // "Tool.mes" or "Tool.all"; names shorter than five characters yield an empty string.
            var fileName = Program._programName;
            if (fileName.Length < 5)
                return "";
            return fileName.Remove(fileName.Length - 4) + ext;
        }

        public MessagePool()
        {
            _messages = new Dictionary<string, string>();
        }
        
        public void Add(string key, string message)
        {
            // Indexer assignment adds a new key or replaces an existing one without throwing on
            // duplicates.
            _messages[key] = message;
        }

        public string GetMessage(string key)
        {
            // Throws KeyNotFoundException for a key that was never added; every Message adds its
            // own key when constructed and nothing removes keys, so its own conversion always
            // finds it.
            return _messages[key];
        }
 
        // encodes a real string into a c-string with \n as newline and so on
        // newlines in the original string are turned into "\\n" 
        private static string encodeCString(string s)
        {
            // Wraps the text in double quotes and escapes newline, return, tab, quote and
            // backslash, so a, CR, LF, b becomes "a\r\nb" with the quotes; decodeCString reverses
            // exactly these five.
            string str = "";
            str += "\"";
            for(int i=0; i<s.Length; i++)
            {
                // Each recognised character becomes a backslash plus one letter; every other
                // character, including ':' and non-ASCII letters, is copied unchanged.
                if (s[i] == '\n')           // newline
                {
                    str += "\\";
                    str += "n";     
                }
                else if (s[i] == '\r')      // return
                {
                    str += "\\";
                    str += "r";     
                }
                else if (s[i] == '\t')      // tab
                {
                    str += "\\";
                    str += "t";     
                }
                else if (s[i] == '"')      // double quote
                {
                    str += "\\";
                    str += "\"";     
                }
                else if (s[i] == '\\')     // backslash
                {
                    // The backslash must be doubled, otherwise a literal backslash followed by n
                    // would read back as a newline.
                    str += "\\";
                    str += "\\";
                }
                else
                {
                    str += s[i];
                }
            }
            // The closing quote lets decodeCString recognise the value as encoded, since it only
            // decodes text with a quote at both ends.
            str += "\"";
            return str;
        }

        // decode c-String simple encoding to turn real newlines in text intro "\n"                      
        private static string decodeCString(string s)
        {
            // Values not enclosed in double quotes are used as written, with no escapes processed;
            // a lone '"' passes this check and decodes to an empty string.
            if (string.IsNullOrEmpty(s) || s[0] != '"'  || s[s.Length-1] != '"')
                return s;

            string str = "";
            // i stays at the closing quote's position and index starts after the opening quote, so
            // only the text between the quotes is read.
            for (int i=s.Length-1, index = 1; index < i; index++)
            {
                if (s[index] == '\\' )
                {
                    // A backslash directly before the closing quote has nothing to escape and ends
                    // decoding, so it is dropped.
                    if ((++index) == i)
                        break;
                    // Recognised escapes are n, r, t, quote and backslash. Any other escaped
                    // character is dropped together with its backslash, e.g. "\x" yields nothing.
                    if (s[index] == 'n')
                        str += '\n';
                    else if (s[index] == 'r')
                        str += '\r';
                    else if (s[index] == 't')
                        str += '\t';
                    else if (s[index] == '"')
                        str += '\"';
                    else if (s[index] == '\\')
                        str += '\\';
                }
                else
                    str += s[index];   
            }
            // The quoted file text "A\tB" comes back as A, a tab character, then B.
            return str;
        }
    }

    //
    // Mes class
    //
    // contains the actual data messages with default english messages
    // class uses code from MessagePool internal class to make message 
    // assignment load from file without the code knowledge
    //
    internal class Mes 
    {
        // explicit constructor will be called before accessing any
        // of the Mes class member field static values
        // it will load the file witht the messages to initialize them
        public Mes() 
        {
            // Runs only when a Mes instance is created; Messages.Init reads Mes.Language first, so
            // the static field initializers have registered every key before the file is read.
            Message.LoadMessageFile();
        }

        /// <summary>
        /// Read by Messages.Init to force the static initializers of Mes to run.
        /// </summary>
        public static Message Language                             = new Message ("Language",                            "ENG"); 

        // LicenceDialog.cs  
        public static Message ErrUserOrCompanyMissing              = new Message ("ErrUserOrCompanyMissing",             "Please Enter a User or Company Name"); 
        public static Message ErrUserNameMissing                   = new Message ("ErrUserNameMissing",                  "Please Enter a User Name"); 
        public static Message ErrCompanyNameMissing                = new Message ("ErrCompanyNameMissing",               "Please Enter a Company Name"); 
        public static Message ErrSerialNumberMissing               = new Message ("ErrSerialNumberMissing",              "please Enter your Serial Number"); 
        public static Message ErrRegKeyMissing                     = new Message ("ErrRegKeyMissing",                    "please Enter your Licence Key"); 
        public static Message ErrRegKey64WrongFormat              = new Message ("ErrRegKey64WrongFormat",              "RegKey64 has wrong format"); 
        public static Message ErrRegKey128WrongFormat             = new Message ("ErrRegKey128WrongFormat",             "RegKey128 has wrong format"); 

        /// <summary>
        /// A .mes line must use exactly these key strings, with the same case, to replace a
        /// default, since the dictionary compares keys exactly.
        /// </summary>
        public static Message ErrDialogTitle                       = new Message ("ErrDialogTitle",                      "Error");   
        public static Message ErrCodeInfo                          = new Message ("ErrCodeInfo",                         "Error in Program Registration:");  
        public static Message ErrCodeToDo                          = new Message ("ErrCodeToDo",                         "Please enter your registration data.");   
        public static Message ErrCodeUnknown                       = new Message ("ErrCodeUnknown",                      "Error in Registration Code");  
        public static Message ErrCodeInvalidKey                    = new Message ("ErrCodeInvalidKey",                   "Invalid Registration Key"); 
        public static Message ErrCodeKeyExpired                    = new Message ("ErrCodeKeyExpired",                   "Test Version expired");  
        public static Message ErrPatchPatternNotFound              = new Message ("ErrPatchPatternNotFound",             "Patch Pattern not found"); 
        public static Message ErrPatchWriteError                   = new Message ("ErrPatchWriteError",                  "Cannot write Patch Pattern"); 
        public static Message ErrElevatingToAdmin                  = new Message ("ErrElevatingToAdmin",                 "Error elevating process to administrator");
        public static Message ErrFullNoServer                      = new Message ("ErrFullNoServer",                     "Could not connect to server."); 
        public static Message ErrFullWrongKey                      = new Message ("ErrFullWrongKey",                     "Wrong licence key."); 
        public static Message ErrFullNoLicence                     = new Message ("ErrFullNoLicence",                    "No Licence found."); 
        public static Message ErrFullNoLicenceLeft                 = new Message ("ErrFullNoLicenceLeft",                "No Licence left to aquire."); 
        /// <summary>
        /// The {0} placeholder survives the file round trip unchanged, because encodeCString
        /// escapes only five characters.
        /// </summary>
        public static Message ErrMaxTextSizeExceeded               = new Message ("ErrMaxTextSizeExceeded",              "Max size {0} chars."); 
        public static Message ErrMaxTextSizeTitle                  = new Message ("ErrMaxTextSizeTitle",                 "Input Error"); 

        // InitDialog.cs  
        public static Message InitDialogTitle                      = new Message ("InitDialogTitle",                     "Information");  
        public static Message InitCaddyTestExpired                 = new Message ("InitCaddyTestExpired",                "Your test licence is expired.");  
        public static Message InitCaddyTestInvalidKey              = new Message ("InitCaddyTestInvalidKey",             "Test licence: wrong key or computer.");  
        public static Message InitCaddyFloatExpired                = new Message ("InitCaddyFloatExpired",               "Your licence is expired."); 
        public static Message InitCaddyFloatWrong                  = new Message ("InitCaddyFloatWrong",                 "Couldn't Find licence (wrong user or serialNo).");  
        public static Message InitCaddyFloatTaken                  = new Message ("InitCaddyFloatTaken",                 "No float licence available.");  
        public static Message InitCaddyFloatNoserver               = new Message ("InitCaddyFloatNoserver",              "Couldn't connect to server.");  
        public static Message InitCaddyFloatInvalidKey             = new Message ("InitCaddyFloatInvalidKey",            "Invalid key for floating licence.");  
        public static Message InitCaddyBoundInvalid                = new Message ("InitCaddyBoundInvalid",               "Invalid key or computer for bound licence,");   
        public static Message InitCaddyBoundExpired                = new Message ("InitCaddyBoundExpired",               "Your bound licence espired,");  
        public static Message InitCaddyHardTaken                   = new Message ("InitCaddyHardTaken",                  "No hard licence available.");  
        public static Message InitCaddyHardNotfound                = new Message ("InitCaddyHardNotfound",               "Dongle not found.");  
        public static Message InitCaddyRegisterFull                = new Message ("InitCaddyRegisterFull",               "register full version"); 
        public static Message InitCaddyRegisterFullTaken           = new Message ("InitCaddyRegisterFullTaken",          "register other version");  
        public static Message InitCaddyManualBind                  = new Message ("InitCaddyManualBind",                 "bind manually");  
        public static Message InitCaddyBind                        = new Message ("InitCaddyBind",                       "bind");  
        public static Message InitCaddyUnbind                      = new Message ("InitCaddyUnbind",                     "unbind"); 

        // PelnoVio.cs  
        public static Message DlgPelnoVioText               = new Message ("DlgPelnoVioText",              "WelreZo Licence Manager"); 

        public static Message DlgLabelApplication                  = new Message ("DlgLabelApplication",                 "Application:"); 
        public static Message DlgLabelUserName                     = new Message ("DlgLabelUserName",                    "User Name:"); 
        public static Message DlgLabelOrganisation                 = new Message ("DlgLabelOrganisation",                "Organisation:"); 
        public static Message DlgLabelSerialNo                     = new Message ("DlgLabelSerialNo",                    "Serial Number:"); 
        public static Message DlgLabelLicenceKey64                 = new Message ("DlgLabelLicenceKey64",                "Licence Key:");
        public static Message DlgLabelRegistrationKey              = new Message ("DlgLabelRegistrationKey",             "Registration Key:"); 
        public static Message DlgLabelEMailAddress                 = new Message ("DlgLabelEMailAddress",                "E-Mail Address:"); 
        public static Message DlgCBStartApplication                = new Message ("DlgCBStartApplication",               "Start Application"); 
        public static Message DlgButtenGetKey                      = new Message ("DlgButtenGetKey",                     "Get Key"); 
        public static Message DlgButtenDeactivate                  = new Message ("DlgButtenDeactivate",                 "Deactivate"); 
        public static Message DlgButtenSave                        = new Message ("DlgButtenSave",                       "Save"); 
        public static Message DlgButtenCancel                      = new Message ("DlgButtenCancel",                     "Cancel"); 
        public static Message DlgButtenOk                          = new Message ("DlgButtenOk",                         "Ok"); 

        public static Message DlgTabTest                           = new Message ("DlgTabTest",                          "Test version"); 
        public static Message DlgLabelTestEnterData                = new Message ("DlgLabelTestEnterData",               "Please enter your Data and select 'Register Test Version'"); 
        public static Message DlgButtonTestRegister                = new Message ("DlgButtonTestRegister",               "Testversion registrieren"); 
        public static Message DlgLabelTestDate                     = new Message ("DlgLabelTestDate",                    "Expiration date"); 
        public static Message DlgButtonTestStart                   = new Message ("DlgButtonTestStart",                  "Start Test Version"); 
        public static Message DlgLabelTestRegisterFull             = new Message ("DlgLabelTestRegisterFull",            "Select this Button to register the full version"); 
        public static Message DlgButtonTestRegisterFull            = new Message ("DlgButtonTestRegisterFull",           "register full version"); 

        public static Message DlgTabFull                           = new Message ("DlgTabFull",                          "Full version"); 
        public static Message DlgLabelFullEnterData                = new Message ("DlgLabelFullEnterData",               "Please enter your Data and select 'Register'"); 
        public static Message DlgButtonFullRegister                = new Message ("DlgButtonFullRegister",               "Register"); 
        public static Message DlgButtonFullStart                   = new Message ("DlgButtonFullStart",                  "Start Full Version"); 
        public static Message DlgButtonFullStartTest               = new Message ("DlgButtonFullStartTest",              "Start Test Version"); 
        public static Message DlgLabelFullRegisterTest             = new Message ("DlgLabelFullRegisterTest",            "Alternative: Select this Button to get a Test Versionn"); 
        public static Message DlgButtonFullRegisterTest            = new Message ("DlgButtonFullRegisterTest",           "Test Version"); 

        public static Message DlgTabBind                           = new Message ("DlgTabBind",                          "Bind version"); 
        public static Message DlgTabUnbind                         = new Message ("DlgTabUnbind",                        "Unbind version"); 
        public static Message DlgLabelComputerName                 = new Message ("DlgLabelComputerName",                "Computer name"); 
        public static Message DlgLabelBindEnterData                = new Message ("DlgLabelBindEnterData",               "Please specify how long you want to bind the Program to this Computer"); 
        public static Message DlgLabelBindDays                     = new Message ("DlgLabelBindDays",                    "Days"); 
        public static Message DlgLabelBindComputer                 = new Message ("DlgLabelBindComputer",                "Select this Button to bind the Program to this Computer"); 
        public static Message DlgLabelUnbindComputer               = new Message ("DlgLabelUnbindComputer",              "Select this Button to unbind the Program from this Computer");
        public static Message DlgButtonBindComputer                = new Message ("DlgButtonBindComputer",               "Offline Mode"); 
        public static Message DlgButtonUnbindComputer              = new Message ("DlgButtonUnbindComputer",             "Online Mode"); 
        public static Message DlgButtonBindStart                   = new Message ("DlgButtonBindStart",                  "Start Program"); 
        public static Message DlgButtonBindManual                  = new Message ("DlgButtonBindManual",                 "Enter key manually");

        public static Message DlgTabBindManual                     = new Message ("DlgTabBindManual",                    "Bind manually"); 
        /// <summary>
        /// The CR LF pairs here are saved to the .all file as escapes inside quotes and restored on
        /// load, keeping the line breaks.
        /// </summary>
        public static Message DlgLabelManualDescription            = new Message ("DlgLabelManualDescription",           "Please provide the following Information\r\nvia phone or eMail\r\n"); 
        public static Message DlgLabelManualKey                    = new Message ("DlgLabelManualKey",                   "Licence key:"); 
        public static Message DlgLabelManualComputer               = new Message ("DlgLabelManualComputer",              "Select this Button to bind the Program to this Computer"); 
        public static Message DlgButtonManualComputer              = new Message ("DlgButtonManualComputer",             "Offline Mode"); 
        public static Message DlgButtonManualStart                 = new Message ("DlgButtonManualStart",                "Start Program"); 
        public static Message DlgButtonManualBind                  = new Message ("DlgButtonManualBind",                 "Get key from server");

        /// <summary>
        /// Trailing spaces, as in these texts, are preserved because saving puts every text inside
        /// quotes and loading takes everything after the first colon.
        /// </summary>
        public static Message DlgFreeLicencesCount0                = new Message ("DlgFreeLicencesCount0",               "No more Licences available");
        public static Message DlgFreeLicencesCountN                = new Message ("DlgFreeLicencesCountN",               "Licences left: ");
        public static Message DlgMaxBindingDays                    = new Message ("DlgMaxBindingDays",                   "Max binding days: ");

        /// <summary>
        /// The #LICENCEDATA# marker is part of the default text only; a text loaded from file
        /// replaces the whole value, marker included.
        /// </summary>
        public static Message EmailManualBind                      = new Message ("EmailManualBind",                     "Emailtext vorher\r\n\r\n#LICENCEDATA#\r\n\r\nEmailText nachher");
        public static Message EmailLabelHardwareHash               = new Message ("EmailLabelHardwareHash",              "Hardwarehash:");
        public static Message EmailLabelExpirationDate             = new Message ("EmailLabelExpirationDate",            "Expiration date:");
        
        // MessageBoxEx.cs
        public static Message MessageBox_Title                     = new Message ("MessageBox_Title",                    "Error"); 
        public static Message MessageBox_Retry                     = new Message ("MessageBox_Retry",                    "Retry"); 
        public static Message MessageBox_Cancel                    = new Message ("MessageBox_Cancel",                   "Cancel"); 

        // BindManualDlg.cs
        public static Message BindManual_Title                     = new Message ("BindManual_Title",                    "Bind manual"); 
        public static Message BindManual_LabelDate                 = new Message ("BindManual_LabelDate",                "Date");
        public static Message BindManual_LabelKey                  = new Message ("BindManual_LabelKey",                 "Licence key");
    }

    //
    // Messages class
    // 
    // contains the Init() function to initialize the Mes class before anything else is executed
    //
    internal class Messages 
    {
        // explicit constructor will not be called until class attributes are actually accessed
        // static Initialize class will explicitly call the Init() function which accesses
        // a Message attribute like Mes.Language to make sure the constructor will be called which 
        // will load the messages form the message file
        public static void Init() 
        {
            // Dummy Code to force Inititialize of static Messages (in Release Code)
            LogFile.Write(4, "Dummy Code to force Inititialize of static Messages (in Release Code)" + (string)Mes.Language, true);
            // The cast above has already run the Mes field initializers, so the logged Language is
            // the default text; this construction then loads the .mes file over the defaults.
            new Mes();
        }
    }

}
