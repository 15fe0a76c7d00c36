using System;

namespace CADdyAddIn
{
    /// <summary>
    /// The numbering modes of the renumbering: the direction in a row, the alternation and the
    /// order of the rows, and the number to start with. The Set... methods take the names that
    /// the dialog sends.
    /// </summary>
    internal class RenumberTool
    {
        internal enum RenumberModeInRow
        {
            LEFT,
            RIGHT
        }

        internal enum RenumberModeAlternate
        {
            NORMAL,
            INNER,
            OUTER
        }

        internal enum RenumberModeRows
        {
            FORWARD,
            BACKWARD,
            PER_ROW
        }

        internal RenumberModeInRow ModeInRow;
        internal RenumberModeAlternate ModeAlternate;
        internal RenumberModeRows ModeRows;
        internal int StartNumber = 1;

        /// <summary>
        /// The mode of that name; false, and the mode unchanged, for another text.
        /// </summary>
        internal bool SetRenumberModeInRow(string mode)
        {
            return Parse(mode, ref ModeInRow);
        }

        internal bool SetRenumberModeAlternate(string mode)
        {
            return Parse(mode, ref ModeAlternate);
        }

        internal bool SetRenumberModeRows(string mode)
        {
            return Parse(mode, ref ModeRows);
        }

        private static bool Parse<T>(string text, ref T mode) where T : struct
        {
            T parsed;
            if (text == null || !Enum.TryParse(text, false, out parsed) || !Enum.IsDefined(typeof(T), parsed))
            {
                return false;
            }
            mode = parsed;
            return true;
        }
    }
}
