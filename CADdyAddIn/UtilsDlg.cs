using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CADdyAddIn
{
    /// <summary>
    /// Helpers of the add-in dialogs: numbers as the dialogs show them and as they send them to
    /// the action ("val.val name value", always en-US), and the placement of the dialog windows.
    /// </summary>
    internal static class UtilsDlg
    {
        internal enum InputType
        {
            LENGTH,
            DOUBLE,
            INTEGER,
            ANGLE
        }

        /// <summary>
        /// Registers the texts of these helpers in the add-in's message pool.
        /// </summary>
        internal static void AddMessages()
        {
            MessagePoolBase.ThePool.AddMessage("UtilsDlg.Error.noNumber", "Bitte geben Sie eine Zahl ein.");
        }

        internal static bool ParseDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CADdy.CultureInfoENUS, out value);
        }

        /// <summary>
        /// The value of the text, or defaultValue when it is no number.
        /// </summary>
        internal static double ParseDouble(string text, double defaultValue)
        {
            double value;
            return ParseDouble(text, out value) ? value : defaultValue;
        }

        /// <summary>
        /// A length as the user types it: a decimal comma counts as a point.
        /// </summary>
        internal static bool ParseLength(string text, out double value)
        {
            return ParseDouble(text.Trim().Replace(',', '.'), out value);
        }

        internal static bool ParseInteger(string text, out int value)
        {
            return int.TryParse(text.Trim(), NumberStyles.Integer, CADdy.CultureInfoENUS, out value);
        }

        /// <summary>
        /// The value of the text, or defaultValue when it is no whole number.
        /// </summary>
        internal static int ParseInteger(string text, int defaultValue)
        {
            int value;
            return ParseInteger(text, out value) ? value : defaultValue;
        }

        /// <summary>
        /// An angle in degrees as the user types it.
        /// </summary>
        internal static bool ParseAngle(string text, out double value)
        {
            return ParseLength(text, out value);
        }

        internal static string FormatInteger(int value)
        {
            return value.ToString(CADdy.CultureInfoENUS);
        }

        internal static string FormatDouble(double value, int decimals)
        {
            return value.ToString("F" + decimals, CADdy.CultureInfoENUS);
        }

        internal static string FormatLength(double value, int decimals)
        {
            return FormatDouble(value, decimals);
        }

        /// <summary>
        /// A ratio as percent: 0.25 gives "25" with no decimals.
        /// </summary>
        internal static string FormatPercent(double ratio, int decimals)
        {
            return FormatDouble(ratio * 100.0, decimals);
        }

        /// <summary>
        /// An angle in degrees.
        /// </summary>
        internal static string FormatAngle(double degrees, int decimals)
        {
            return FormatDouble(degrees, decimals);
        }

        /// <summary>
        /// The background of a field whose value is held fixed.
        /// </summary>
        internal static Color GetFixedColor()
        {
            return Color.LightYellow;
        }

        /// <summary>
        /// The background of a field whose value follows the mouse.
        /// </summary>
        internal static Color GetOpenColor()
        {
            return SystemColors.Window;
        }

        /// <summary>
        /// Sends the field's value to the action on Enter (e is the key event) or when the field
        /// is left (e is null): "val.val name value", or "val.val name" for an empty field. A
        /// text that is no number is reported and not sent.
        /// </summary>
        internal static void SendValueEvent(object sender, KeyPressEventArgs e, string name, InputType type)
        {
            if (e != null && e.KeyChar != (char)Keys.Return)
            {
                return;
            }
            if (e != null)
            {
                e.Handled = true;
            }
            string text = ((Control)sender).Text.Trim();
            double value;
            int number;
            if (text.Equals(""))
            {
                CADdy.FrameManager.SendCommand("val.val " + name);
            }
            else if (type == InputType.INTEGER ? ParseInteger(text, out number) : ParseLength(text, out value))
            {
                CADdy.FrameManager.SendCommand("val.val " + name + " " + text.Replace(',', '.'));
            }
            else
            {
                CADdy.UIManager.Error(MessagePoolBase.ThePool.GetMessage("UtilsDlg.Error.noNumber"));
            }
        }

        /// <summary>
        /// Moves the focus on with Tab (back with Shift+Tab when forward is false): true when the
        /// key was a Tab and is handled.
        /// </summary>
        internal static bool HandleTabOrder(Form form, object sender, KeyPressEventArgs e, bool forward)
        {
            if (e.KeyChar != '\t')
            {
                return false;
            }
            form.SelectNextControl((Control)sender, forward, true, true, true);
            e.Handled = true;
            return true;
        }

        /// <summary>
        /// Window placements are kept in AuxWindows.ini in the host's home directory, one section
        /// per window key.
        /// </summary>
        private static string AuxWindowsFile()
        {
            return CADdy.TheCADdy.HomeDirectory + "AuxWindows.ini";
        }

        internal static void LoadAuxWindow(string key, Form form)
        {
            string[] bounds = IniFile.GetIniFileString(AuxWindowsFile(), key, "bounds", "").Split(' ');
            int left, top, width, height;
            if (bounds.Length == 4 && int.TryParse(bounds[0], out left) && int.TryParse(bounds[1], out top)
                && int.TryParse(bounds[2], out width) && int.TryParse(bounds[3], out height))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(left, top, width, height);
            }
        }

        internal static void SaveAuxWindow(string key, Form form)
        {
            // a minimized or maximized window keeps the placement it had before
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            IniFile.SetIniFileString(AuxWindowsFile(), key, "bounds", bounds.Left + " " + bounds.Top + " " + bounds.Width + " " + bounds.Height);
        }

        /// <summary>
        /// Saves the placement before the window is minimized or maximized.
        /// </summary>
        internal static void SaveAuxWindowOnMiniMaximize(ref Message m, string key, Form form)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MINIMIZE = 0xF020;
            const int SC_MAXIMIZE = 0xF030;
            if (m.Msg == WM_SYSCOMMAND && ((m.WParam.ToInt32() & 0xFFF0) == SC_MINIMIZE || (m.WParam.ToInt32() & 0xFFF0) == SC_MAXIMIZE))
            {
                SaveAuxWindow(key, form);
            }
        }

        /// <summary>
        /// Repaints the host's main window, e.g. where a dialog was placed.
        /// </summary>
        internal static void Invalidate()
        {
            Control main = Control.FromHandle(new CADdyMainWindow().Handle);
            if (main != null)
            {
                main.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the focus on a dialog for a while: meanwhile the action ignores cursor events, so
        /// that they do not take the focus back.
        /// </summary>
        internal class FocusKeeper
        {
            private DateTime _until = DateTime.MinValue;

            internal void KeepFocus(int milliseconds)
            {
                _until = DateTime.Now.AddMilliseconds(milliseconds);
            }

            internal bool IsVetoed()
            {
                return DateTime.Now < _until;
            }
        }
    }
}
