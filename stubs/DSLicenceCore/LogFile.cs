// Stand-in of the licence library's log file (DSLicenceCore is outside code): only the members
// that PelnoVio calls.
using System;
using System.IO;
using System.Reflection;

namespace DSLicenceCore
{
    public static class LogFile
    {
        private static int _logLevel = 0;

        public static void setLogLevel(int level)
        {
            _logLevel = level;
        }

        /// <summary>
        /// Appends the text to "<program>.log" beside the program when level is at most the level
        /// set; withTime puts the date and time in front of it.
        /// </summary>
        public static void Write(int level, string text, bool withTime)
        {
            if (level > _logLevel)
                return;
            try
            {
                File.AppendAllText(getFileName(), (withTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") : "") + text + Environment.NewLine);
            }
            catch (Exception)
            {
                // a log that cannot be written does not stop the program
            }
        }

        private static string getFileName()
        {
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.ChangeExtension(program.Location, ".log");
        }
    }
}
