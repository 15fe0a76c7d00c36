/*
 * Declares the contract for a grid of positions that can be polar or not.
 * GridProviderInterfaceReader gives read-only geometry, counts and per-cell queries, and
 * GridProviderInterface extends it with settable layout values, switchable Keep flags, read-only
 * Fixed flags, further options and two toggle operations. Code holding only the reader type can
 * query the grid but cannot change it.
 */
namespace CADdyAddIn
{
    interface GridProviderInterfaceReader
    {
        bool IsPolar { get; }
        Position2D Center { get; }
        double Radius { get; }
        double Angle { get; }
        double AngleStart { get; }
        double AngleOffset { get; }
        double LengthY { get; }
        double OffsetX { get; }
        double OffsetY { get; }
        double WidthX { get; }
        double WidthY { get; }

        int CntX { get; }
        int CntY { get; }
        int Cnt { get; }

        /// <summary>
        /// Takes an index j, so the X count is asked per j and can differ from the single CntX
        /// value.
        /// </summary>
        int GetCntX(int j);

        /// <summary>
        /// Cells are addressed by the index pair (i, j), and GetVectorX and GetVectorY take the
        /// same pair, so their vectors are given per cell.
        /// </summary>
        Position2D GetCoord(int i, int j);

        Vector2D GetVectorX(int i, int j);
        Vector2D GetVectorY(int i, int j);
    }

    interface GridProviderInterface : GridProviderInterfaceReader
    {

        Position2D Origin { get; set; }
        double OriginX { get; set; }
        double OriginY { get; set; }

        /// <summary>
        /// This and the other members already in the reader, from CntX to AngleOffset, are repeated
        /// here with a setter added, so they are writable only through this interface.
        /// </summary>
        Position2D Center { get; set; }
        double CenterX { get; set; }
        double CenterY { get; set; }

        int CntX { get; set; }
        int CntY { get; set; }

        double LengthX { get; set; }
        double LengthY { get; set; }

        double OffsetX { get; set; }
        double OffsetY { get; set; }

        double WidthX { get; set; }
        double WidthY { get; set; }

        double DistX { get; set; }
        double DistY { get; set; }

        double AngleX { get; set; }
        double AngleY { get; set; }

        double Radius { get; set; }
        double Angle { get; set; }
        double AngleStart { get; set; }
        double AngleOffset { get; set; }

        /// <summary>
        /// Keep flags can be set by callers, while the Fixed flags below have getters only.
        /// </summary>
        bool KeepOriginX { get; set; }
        bool KeepOriginY { get; set; }
        bool KeepCenterX { get; set; }
        bool KeepCenterY { get; set; }
        bool KeepCountX { get; set; }
        bool KeepCountY { get; set; }
        bool KeepLengthX { get; set; }
        bool KeepLengthY { get; set; }
        bool KeepOffsetX { get; set; }
        bool KeepOffsetY { get; set; }
        bool KeepAngleX { get; set; }
        bool KeepAngleY { get; set; }
        bool KeepRadius { get; set; }
        bool KeepAngle { get; set; }
        bool KeepAngleStart { get; set; }
        bool KeepAngleOffset { get; set; }
        bool KeepDist { get; set; }

        bool FixedCenter { get; }
        bool FixedOrigin { get; }

        bool FixedCountX { get; }
        bool FixedCountY { get; }

        bool FixedLengthX { get; }
        bool FixedLengthY { get; }

        bool FixedOffsetX { get; }
        bool FixedOffsetY { get; }

        bool FixedAngleX { get; }
        bool FixedAngleY { get; }

        bool FixedRadius { get; }
        bool FixedAngle { get; }
        bool FixedAngleStart { get; }
        bool FixedAngleOffset { get; }
        bool FixedDist { get; }

        bool AdaptCntBeforeOffsetX { get; set; }
        bool AdaptCntBeforeOffsetY { get; set; }

        bool Alternate { get; set; }

        double Shift { get; set; }

        double RatioXY { get; set; }

        bool KeepRatioXY { get; set; }

        bool FillRows { get; set; }

        /// <summary>
        /// Both toggles take no arguments and return nothing, so any effect is a change to the
        /// implementation's own state.
        /// </summary>
        void ToggleCornerX();
        void ToggleCornerY();
    }
}
