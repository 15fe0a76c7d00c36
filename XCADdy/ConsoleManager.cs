using System;
using System.Runtime.InteropServices;

namespace XCADdy
{
    /// <summary>
    /// Console for the add-in's debug output.
    /// </summary>
    internal static class ConsoleManager
    {
        [DllImport("kernel32.dll")]
        private static extern bool AllocConsole();

        /// <summary>
        /// Opens a console window on Windows; elsewhere the output already goes to the terminal.
        /// </summary>
        internal static void Show()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                AllocConsole();
            }
        }
    }
}
