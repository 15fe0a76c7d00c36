using System;

namespace CADdyAddIn
{
    /// <summary>
    /// A rectangular grid: CntX symbols in a row along the x axis (AngleX), CntY rows along the y
    /// axis (AngleY), OffsetX and OffsetY apart, starting at Origin. The area LengthX by LengthY
    /// takes as many symbols of WidthX by WidthY as fit when the lengths and offsets are held
    /// (or the offsets spread a held count over it); otherwise the lengths follow the counts.
    /// A Keep flag holds a value; a held value is fixed.
    /// </summary>
    internal class GridProviderMatrix : GridProviderInterface
    {
        private int _cntX = 1;
        private int _cntY = 1;
        private double _offsetX;
        private double _offsetY;
        private double _lengthX;
        private double _lengthY;

        public Position2D Origin { get; set; }

        public double OriginX
        {
            get { return Origin.X; }
            set { Origin = new Position2D(value, Origin.Y); }
        }

        public double OriginY
        {
            get { return Origin.Y; }
            set { Origin = new Position2D(Origin.X, value); }
        }

        /// <summary>
        /// The middle of the area; moving it moves the origin.
        /// </summary>
        public Position2D Center
        {
            get { return Origin + 0.5 * LengthX * UnitX + 0.5 * LengthY * UnitY; }
            set { Origin = Origin + (value - Center); }
        }

        public double CenterX
        {
            get { return Center.X; }
            set { Center = new Position2D(value, Center.Y); }
        }

        public double CenterY
        {
            get { return Center.Y; }
            set { Center = new Position2D(Center.X, value); }
        }

        public double AngleX { get; set; }
        public double AngleY { get; set; } = 90.0;

        private Vector2D UnitX
        {
            get { return new Vector2D(Math.Cos(AngleX * Math.PI / 180.0), Math.Sin(AngleX * Math.PI / 180.0)); }
        }

        private Vector2D UnitY
        {
            get { return new Vector2D(Math.Cos(AngleY * Math.PI / 180.0), Math.Sin(AngleY * Math.PI / 180.0)); }
        }

        public double WidthX { get; set; }
        public double WidthY { get; set; }

        /// <summary>
        /// How many of width w at the pitch offset fit into the length; at least one.
        /// </summary>
        private static int Fit(double length, double width, double offset)
        {
            if (offset < CADdy.MinDist)
            {
                return 1;
            }
            return Math.Max(1, (int)Math.Floor((length - width) / offset + 1e-9) + 1);
        }

        /// <summary>
        /// The count fits the held length; or, with AdaptCntBeforeOffset not set, the offset
        /// spreads a held count over it.
        /// </summary>
        private bool CountFitsX
        {
            get { return KeepLengthX && !KeepCountX && (KeepOffsetX || AdaptCntBeforeOffsetX); }
        }

        private bool CountFitsY
        {
            get { return KeepLengthY && !KeepCountY && (KeepOffsetY || AdaptCntBeforeOffsetY); }
        }

        public int CntX
        {
            get { return CountFitsX ? Fit(_lengthX, WidthX, OffsetX) : _cntX; }
            set { _cntX = value; }
        }

        public int CntY
        {
            get { return CountFitsY ? Fit(_lengthY, WidthY, OffsetY) : _cntY; }
            set { _cntY = value; }
        }

        public int Cnt
        {
            get { return CntX * CntY; }
        }

        public int GetCntX(int j)
        {
            return CntX;
        }

        public double OffsetX
        {
            get { return (KeepLengthX && !KeepOffsetX && !CountFitsX && _cntX > 1) ? (_lengthX - WidthX) / (_cntX - 1) : _offsetX; }
            set { _offsetX = value; }
        }

        public double OffsetY
        {
            get { return (KeepLengthY && !KeepOffsetY && !CountFitsY && _cntY > 1) ? (_lengthY - WidthY) / (_cntY - 1) : _offsetY; }
            set { _offsetY = value; }
        }

        /// <summary>
        /// The gaps between neighbours.
        /// </summary>
        public double DistX
        {
            get { return OffsetX - WidthX; }
            set { OffsetX = value + WidthX; }
        }

        public double DistY
        {
            get { return OffsetY - WidthY; }
            set { OffsetY = value + WidthY; }
        }

        public double LengthX
        {
            get { return KeepLengthX ? _lengthX : (CntX - 1) * OffsetX + WidthX; }
            set { _lengthX = value; }
        }

        public double LengthY
        {
            get { return KeepLengthY ? _lengthY : (CntY - 1) * OffsetY + WidthY; }
            set { _lengthY = value; }
        }

        /// <summary>
        /// Every other row is moved by Shift along the x axis.
        /// </summary>
        public bool Alternate { get; set; }
        public double Shift { get; set; }

        public Position2D GetCoord(int i, int j)
        {
            double x = i * OffsetX + ((Alternate && j % 2 == 1) ? Shift : 0.0);
            return Origin + x * UnitX + (j * OffsetY) * UnitY;
        }

        public Vector2D GetVectorX(int i, int j)
        {
            return UnitX;
        }

        public Vector2D GetVectorY(int i, int j)
        {
            return UnitY;
        }

        /// <summary>
        /// The grid starts from the other end of its x extent and runs back.
        /// </summary>
        public void ToggleCornerX()
        {
            Origin = Origin + LengthX * UnitX;
            AngleX += 180.0;
        }

        public void ToggleCornerY()
        {
            Origin = Origin + LengthY * UnitY;
            AngleY += 180.0;
        }

        // a matrix has no polar parameters; they are held only
        public bool IsPolar
        {
            get { return false; }
        }

        public double Radius { get; set; }
        public double Angle { get; set; }
        public double AngleStart { get; set; }
        public double AngleOffset { get; set; }
        public double RatioXY { get; set; }
        public bool FillRows { get; set; }
        public bool AdaptCntBeforeOffsetX { get; set; }
        public bool AdaptCntBeforeOffsetY { get; set; }

        public bool KeepOriginX { get; set; }
        public bool KeepOriginY { get; set; }
        public bool KeepCenterX { get; set; }
        public bool KeepCenterY { get; set; }
        public bool KeepCountX { get; set; }
        public bool KeepCountY { get; set; }
        public bool KeepLengthX { get; set; }
        public bool KeepLengthY { get; set; }
        public bool KeepOffsetX { get; set; }
        public bool KeepOffsetY { get; set; }
        public bool KeepAngleX { get; set; }
        public bool KeepAngleY { get; set; }
        public bool KeepRadius { get; set; }
        public bool KeepAngle { get; set; }
        public bool KeepAngleStart { get; set; }
        public bool KeepAngleOffset { get; set; }
        public bool KeepDist { get; set; }
        public bool KeepRatioXY { get; set; }

        public bool FixedCenter { get { return KeepCenterX && KeepCenterY; } }
        public bool FixedOrigin { get { return KeepOriginX && KeepOriginY; } }
        public bool FixedCountX { get { return KeepCountX || CountFitsX; } }
        public bool FixedCountY { get { return KeepCountY || CountFitsY; } }
        public bool FixedLengthX { get { return KeepLengthX; } }
        public bool FixedLengthY { get { return KeepLengthY; } }
        public bool FixedOffsetX { get { return KeepOffsetX; } }
        public bool FixedOffsetY { get { return KeepOffsetY; } }
        public bool FixedAngleX { get { return KeepAngleX; } }
        public bool FixedAngleY { get { return KeepAngleY; } }
        public bool FixedRadius { get { return KeepRadius; } }
        public bool FixedAngle { get { return KeepAngle; } }
        public bool FixedAngleStart { get { return KeepAngleStart; } }
        public bool FixedAngleOffset { get { return KeepAngleOffset; } }
        public bool FixedDist { get { return KeepDist; } }
    }
}
