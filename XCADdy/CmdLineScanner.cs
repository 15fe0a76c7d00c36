using System;
using System.Collections.Generic;
using CADdyAddIn;

namespace XCADdy
{
    /// <summary>
    /// Scans the argument text of a command: every word must be one of the options allowed in
    /// the constructor (separated by blanks).
    /// </summary>
    internal class CmdLineScanner
    {
        private List<string> _allowed;
        private List<string> _options = new List<string>();
        private string _error = "";

        internal CmdLineScanner(string allowedOptions)
        {
            _allowed = new List<string>(allowedOptions.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Scans the arguments of the command run with the data handle; true on an error, which
        /// ToString then gives.
        /// </summary>
        internal bool Scan(int data)
        {
            string arguments = CADdy.FrameManager.GetCommandArguments(data);
            foreach (string word in arguments.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!_allowed.Contains(word))
                {
                    _error = "unknown option '" + word + "'";
                    return true;
                }
                _options.Add(word);
            }
            return false;
        }

        internal bool checkOption(string option)
        {
            return _options.Contains(option);
        }

        public override string ToString()
        {
            return _error;
        }
    }
}
