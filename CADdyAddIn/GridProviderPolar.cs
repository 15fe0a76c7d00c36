/*
 * Lays out a polar grid: one index runs along a circular arc around a center point in equal
 * angular steps, and the other steps radially from row to row. Most properties pass straight
 * through to the angular interval provider (_providerX) or the radial one (_providerY); callers
 * see degrees, while the providers store radians. GetCoord, GetVectorX and GetVectorY turn an
 * index pair into a point or a unit direction. In arena mode (the default) rows are concentric
 * arcs; otherwise each row is the base arc moved along its bisector. The toggle methods read the
 * current state through the getters, work out a mirrored layout and write it back with one set
 * call.
 */
using System;

namespace CADdyAddIn
{
    internal class GridProviderPolar : GridProviderInterface, GridProviderInterfaceReader
    {
        /// <summary>
        /// Angular direction: center, origin, radius, start angle, sweep and angular step, with all
        /// angles in radians.
        /// </summary>
        IntervalProviderPolar _providerX;
        /// <summary>
        /// Radial direction; its Offset is the radial distance between rows, used as j * Offset
        /// when placing row j.
        /// </summary>
        IntervalProvider _providerY;

        /// <summary>
        /// With _alternate set and rows not filled, odd rows move by _shift angular steps. The test
        /// is j % 2 != 0, so negative odd rows such as -1 move too.
        /// </summary>
        bool _alternate;
        double _shift;
        bool _keepRatioXY;
        double _ratioXY;
        /// <summary>
        /// When true in arena mode, each row takes its own count and angular positions from its
        /// radius, via GetFilledCnt and GetFilledU.
        /// </summary>
        bool _fillRows;

        public bool IsPolar
        {
            get { return true; }
        }

        public int CntY
        {
            get { return _providerY.Cnt; }
            set { _providerY.Cnt = value; }
        }

        public double LengthY
        {
            get { return _providerY.Length; }
            set { _providerY.Length = value; }
        }

        public double OffsetY
        {
            get { return _providerY.Offset; }
            set { _providerY.Offset = value; }
        }

        public double WidthY
        {
            get { return _providerY.Width; }
            set { _providerY.Width = value; }
        }

        public double DistY
        {
            get { return _providerY.Dist; }
            set { _providerY.Dist = value; }
        }

        /// <summary>
        /// The angle is read from _providerY but cannot be set here; KeepAngleY and FixedAngleY
        /// both report it as always true.
        /// </summary>
        public double AngleY
        {
            get { return _providerY.Angle; }
            set { throw new NotSupportedException(); }
        }

        public int CntX
        {
            get { return _providerX.Cnt; }
            set { _providerX.Cnt = value; }
        }

        public double LengthX
        {
            // Arc length is radius times the sweep in radians; for example, radius 10 and sweep
            // π/2 give about 15.71.
            get { return _providerX.Radius * _providerX.Angle; }
            set { throw new NotSupportedException(); }
        }

        public double OffsetX
        {
            // Arc length between neighbouring elements on the base radius: radius times the
            // angular step in radians.
            get { return _providerX.Radius * _providerX.AngleOffset; }
            set { throw new NotSupportedException(); }
        }

        public double AngleX
        {
            // Direction of the arc tangent at the first element (u = 0), computed through dFdu,
            // which also overwrites _vec.
            get { return dFdu(0, 0).Grad; }
            set { throw new NotSupportedException(); }
        }

        public double DistX
        {
            get { return _providerX.Dist; }
            set { _providerX.Dist = value; }
        }

        public double WidthX
        {
            get { return _providerX.Width; }
            set { _providerX.Width = value; }
        }

        public double Radius
        {
            get { return _providerX.Radius; }
            set { _providerX.Radius = value; }
        }
        public double Angle
        {
            // Stored in radians, exposed in degrees: a stored π/3 reads back as 60.
            get { return (_providerX.Angle / Math.PI) * 180; }
            set { _providerX.Angle = value * Math.PI / 180; }
        }

        public double AngleStart
        {
            get { return (_providerX.AngleStart / Math.PI) * 180; }
            set { _providerX.AngleStart = value * Math.PI / 180; }
        }
        public double AngleOffset
        {
            get { return (_providerX.AngleOffset / Math.PI) * 180; }
            // The same degree-to-radian conversion as the other angles, with the factors written
            // in a different order.
            set { _providerX.AngleOffset = (value / 180) * Math.PI; }
        }
        /// <summary>
        /// Reads and writes the same _providerX.Dist as DistX.
        /// </summary>
        public double dist
        {
            get { return _providerX.Dist; }
            set { _providerX.Dist = value; }
        }

        public Position2D Center
        {
            get { return _providerX.Center; }
            set { _providerX.Center = value; }
        }

        public double CenterX
        {
            get { return _providerX.CenterX; }
            set { _providerX.CenterX = value; }
        }

        public double CenterY
        {
            get { return _providerX.CenterY; }
            set { _providerX.CenterY = value; }
        }

        public Position2D Origin
        {
            get { return _providerX.Origin; }
            set { _providerX.Origin = value; }
        }

        public double OriginX
        {
            get { return _providerX.OriginX; }
            set { _providerX.OriginX = value; }
        }

        public double OriginY
        {
            get { return _providerX.OriginY; }
            set { _providerX.OriginY = value; }
        }

        public bool KeepCenterX
        {
            get { return _providerX.KeepCenterX; }
            set { _providerX.KeepCenterX = value; }
        }

        public bool KeepCenterY
        {
            get { return _providerX.KeepCenterY; }
            set { _providerX.KeepCenterY = value; }
        }

        public bool KeepOriginX
        {
            get { return _providerX.KeepOriginX; }
            set { _providerX.KeepOriginX = value; }
        }

        public bool KeepOriginY
        {
            get { return _providerX.KeepOriginY; }
            set { _providerX.KeepOriginY = value; }
        }

        public bool KeepLengthX
        {
            get { return _providerX.KeepLength; }
            set { _providerX.KeepLength = value; }
        }

        public bool KeepLengthY
        {
            get { return _providerY.KeepLength; }
            set { _providerY.KeepLength = value; }
        }

        public bool KeepCountX
        {
            get { return _providerX.KeepCount; }
            set { _providerX.KeepCount = value; }
        }

        public bool KeepCountY
        {
            get { return _providerY.KeepCount; }
            set { _providerY.KeepCount = value; }
        }

        /// <summary>
        /// Always false here. KeepAngleOffset is the flag that forwards to _providerX.KeepOffset.
        /// </summary>
        public bool KeepOffsetX
        {
            get { return false; }
            set { throw new NotSupportedException(); }
        }

        public bool KeepOffsetY
        {
            get { return _providerY.KeepOffset; }
            set { _providerY.KeepOffset = value; }
        }

        /// <summary>
        /// Reports KeepAngleStart; setting throws, so that flag changes only through
        /// KeepAngleStart.
        /// </summary>
        public bool KeepAngleX
        {
            get { return _providerX.KeepAngleStart; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Always true; assignments are ignored silently rather than throwing.
        /// </summary>
        public bool KeepAngleY
        {
            get { return true; }
            set { }
        }

        public bool KeepRadius
        {
            get { return _providerX.KeepRadius; }
            set { _providerX.KeepRadius = value; }
        }

        public bool KeepAngle
        {
            get { return _providerX.KeepAngle; }
            set { _providerX.KeepAngle = value; }
        }


        public bool KeepAngleStart
        {
            get { return _providerX.KeepAngleStart; }
            set { _providerX.KeepAngleStart = value; }
        }
        public bool KeepDist
        {
            get { return _providerX.KeepDist; }
            set { _providerX.KeepDist = value; }
        }

        public bool KeepAngleOffset
        {
            get { return _providerX.KeepOffset; }
            set { _providerX.KeepOffset = value; }
        }




        public bool FixedCenter
        {
            get { return _providerX.FixedCenter; }
        }

        public bool FixedOrigin
        {
            get { return _providerX.FixedOrigin; }
        }

        public bool FixedRadius
        {
            get { return _providerX.FixedRadius; }
        }

        public bool FixedLengthX
        {
            get { return _providerX.FixedLength; }
        }

        public bool FixedCountX
        {
            get { return _providerX.FixedCount; }
        }

        public bool FixedAngle
        {
            get { return _providerX.FixedAngle; }
        }

        public bool FixedAngleStart
        {
            get { return _providerX.FixedAngleStart; }
        }

        public bool FixedAngleOffset
        {
            get { return _providerX.FixedOffset; }
        }

        public bool FixedDist
        {
            get { return _providerX.FixedDist; }
        }

        public bool FixedLengthY
        {
            get { return _providerY.FixedLength; }
        }

        public bool FixedOffsetY
        {
            get { return _providerY.FixedOffset; }
        }

        public bool FixedCountY
        {
            get { return _providerY.FixedCount; }
        }

        /// <summary>
        /// FixedAngleX, FixedOffsetX and fixedDistX report the angle-based flags under their X
        /// names.
        /// </summary>
        public bool FixedAngleX
        {
            get { return FixedAngleStart; }
        }

        public bool FixedAngleY
        {
            get { return true; }
        }

        public bool FixedOffsetX
        {
            get { return FixedAngleOffset; }
        }

        public bool fixedDistX
        {
            get { return FixedDist; }
        }


        public bool Alternate
        {
            get { return _alternate; }
            set { _alternate = value; }
        }

        public double Shift
        {
            get { return _shift; }
            set { _shift = value; }
        }

        public bool KeepRatioXY
        {
            get { return _keepRatioXY; }
            set { _keepRatioXY = value; }

        }
        /// <summary>
        /// Only stored and returned in this class; the constructor sets it to sin(60°).
        /// </summary>
        public double RatioXY
        {
            get { return _ratioXY; }
            set { _ratioXY = value; }
        }

        public bool FillRows
        {
            get { return _fillRows; }
            set { _fillRows = value; }
        }

        public bool AdaptCntBeforeOffsetX
        {
            get { return _providerX.AdaptCntBeforeOffset; }
            set { _providerX.AdaptCntBeforeOffset = value; }
        }

        public bool AdaptCntBeforeOffsetY
        {
            get { return _providerY.AdaptCntBeforeOffset; }
            set { _providerY.AdaptCntBeforeOffset = value; }
        }

        /// <summary>
        /// Scratch vectors: F, dFdu, dFdv, F2, dF2du and dF2dv all write into _vec; vecR and F2
        /// write into _vecR.
        /// </summary>
        internal Vector2D _vec;
        internal Vector2D _vecR;
        /// <summary>
        /// Starts with concentric rows (arena), rows filled per radius, no alternation, and a
        /// half-step shift ready if alternation is switched on.
        /// </summary>
        internal GridProviderPolar()
        {
            _providerX = new IntervalProviderPolar();
            _providerY = new IntervalProvider();

            _vec = new Vector2D(1, 0);
            _vecR = new Vector2D(1, 0);

            _alternate = false;
            _shift = 0.5;

            // sin(π/3) ≈ 0.866.
            _ratioXY = Math.Sin(Math.PI / 3);
            _keepRatioXY = false;

            _fillRows = true;

            // Because this defaults to true, GetCoord and the vector methods use the
            // concentric-row branch unless arena is cleared.
            _arena = true;

        }



        /// <summary>
        /// Unit vector along the arc's bisector, at AngleStart plus half the sweep. For example,
        /// start 0 and sweep π/2 give π/4. F2 moves non-arena rows along this same direction.
        /// </summary>
        public Vector2D vecR
        {
            get
            {
                _vecR.Length = 1;
                _vecR.Gon = _providerX.AngleStart + _providerX.Angle * 0.5;
                return _vecR;
            }
        }

        /// <summary>
        /// Replaces the whole state in one call. angleStart, angle and angleOffset are taken in
        /// degrees and converted to radians; angleY passes through unchanged. The X provider takes
        /// center and origin first, so its argument order differs from this method's.
        /// </summary>
        internal void set(double radius
           , int cntX
           , double angleStart
           , double angle
           , double angleOffset
           , double widthX
           , double dist
           , bool keepRadius
           , bool keepCountX
           , bool keepAngle
           , bool keepOffset
           , bool keepDist
           , bool keepAngleStart
           , bool adaptCntBeforeOffsetX

           , double lengthY
           , int cntY
           , double offsetY
           , double widthY
           , double distY
           , double angleY
           , bool keepLengthY
           , bool keepCountY
           , bool keepOffsetY
           , bool keepAngleY
           , bool adaptCntBeforeOffsetY
           , double centerX
           , double centerY
           , bool keepCenterX
           , bool keepCenterY
           , double originX
           , double originY
           , bool keepOriginX
           , bool keepOriginY

           , bool alternate
           , double shift
           , bool fillRows
           , bool keepRatioXY
           , double ratioXY
           )
        {
            _providerX.SetValues(centerX, centerY, originX, originY, radius, cntX
                , angleStart * Math.PI / 180
                , angle * Math.PI / 180
                , angleOffset * Math.PI / 180
                , widthX, dist, keepRadius, keepCountX, keepAngle, keepOffset, keepDist
                , keepCenterX, keepCenterY, keepOriginX, keepOriginY, keepAngleStart, adaptCntBeforeOffsetX);

            _providerY.SetValues(lengthY, cntY, offsetY, widthY, distY, angleY
                , keepLengthY, keepCountY, keepOffsetY, keepAngleY, adaptCntBeforeOffsetY);

            // These five settings exist only in this class and are not passed to either provider.
            _alternate = alternate;
            _shift = shift;
            _fillRows = fillRows;
            _keepRatioXY = keepRatioXY;
            _ratioXY = ratioXY;
        }


        /// <summary>
        /// Re-anchors the grid at the far end of the first row and runs it the other way. The count
        /// and the sweep are negated, and the start angle and origin move to that end element.
        /// </summary>
        public void ToggleCornerX()
        {

            int j = 0;
            int cnt = Math.Abs(CntX);
            int sign = Math.Sign(CntX);
            // Index of the last element in row 0: CntX = 5 gives 4, and CntX = -5 gives -4. With
            // CntX = 0, i is 0 and the origin stays at the first element.
            int i = sign * (cnt - 1);

            // The direction from the center to that end element becomes the new start angle. Its
            // Grad value goes into set's angleStart, which set converts from degrees.
            Vector2D newOriginc = GetCoord(i, j) - Center;


            Position2D newOrigin = GetCoord(i, j);

            set(Radius
           , -CntX
           , newOriginc.Grad
           , -Angle
           , AngleOffset
           , WidthX
           , DistX
           , KeepRadius
           , KeepCountX
           , KeepAngle
           , KeepAngleOffset
           , KeepDist
           , KeepAngleStart
           , AdaptCntBeforeOffsetX

           , LengthY
           , CntY
           , OffsetY
           , WidthY
           , DistY
           , AngleY
           , KeepLengthY
           , KeepCountY
           , KeepOffsetY
           , KeepAngleY
           , AdaptCntBeforeOffsetY
           , CenterX
           , CenterY
           , KeepCenterX
           , KeepCenterY
           , newOrigin.X
           , newOrigin.Y
           , KeepOriginX
           , KeepOriginY

           , Alternate
           , Shift
           , FillRows
           , KeepRatioXY
           , RatioXY
           );


        }
        /// <summary>
        /// Makes the last row the new base row and runs the rows back the other way (LengthY and
        /// CntY are negated). The X count becomes that row's filled count.
        /// </summary>
        public void ToggleCornerY()
        {
            int cnt = Math.Abs(CntY);
            int sign = Math.Sign(CntY);
            // Index of the last row: CntY = 3 gives 2, and CntY = -4 gives -3.
            int i = sign * (cnt - 1);
            Position2D newOrigin = GetCoord(0, i);
            Position2D newCenter = Center;

            // diff is only applied in the non-arena branch, where rows are translated copies of
            // the base arc.
            Vector2D diff = newOrigin - GetCoord(0, 0);


            double r = Radius;
            if (arena)
            {
                // Concentric rows keep the center and change the radius instead. For example,
                // LengthY = 20, WidthY = 2 and CntY = 3 add 18.
                r += LengthY - sign * WidthY;   //there will be an offset!
            }
            else
            {
                newCenter += diff;  //there will be an offset!
            }


            set(r
           , GetCntX(i)
           , AngleStart
           , Angle
           , AngleOffset
           , WidthX
           , DistX
           , KeepRadius
           , KeepCountX
           , KeepAngle
           , KeepAngleOffset
           , KeepDist
           , KeepAngleStart
           , AdaptCntBeforeOffsetX

           , -LengthY
           , -CntY
           , OffsetY
           , WidthY
           , DistY
           , AngleY
           , KeepLengthY
           , KeepCountY
           , KeepOffsetY
           , KeepAngleY
           , AdaptCntBeforeOffsetY
           , newCenter.X
           , newCenter.Y
           , KeepCenterX
           , KeepCenterY


           ,newOrigin.X
           , newOrigin.Y
           , KeepOriginX
           , KeepOriginY

           ,
            Alternate
           , Shift
           , FillRows
           , KeepRatioXY
           , RatioXY

           );
        }

       /// <summary>
       /// Number of elements in row j. It differs from CntX only when rows are filled in arena mode
       /// and j is not the base row.
       /// </summary>
       public int GetCntX(int j)
        {
            int cnt = CntX;
            if (_fillRows && arena)  //only propagate if we are within an arena...
            {
                if (j != 0)
                {
                    // Radius of row j. For example, radius 100 and OffsetY 10 give 130 for j = 3,
                    // and -20 for j = -12.
                    double r = _providerX.Radius + j * OffsetY;

                    // The sign of the base count keeps the row direction. A row at zero or
                    // negative radius gets 0 elements.
                    cnt = r > 0 ? Math.Sign(_providerX.Cnt) * _providerX.GetFilledCnt(r) : 0;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Total number of elements, summing the rows one by one so that filled rows of different
        /// lengths count correctly.
        /// </summary>
        public int Cnt
        {
            get
            {
                // Used only when CntY is 0, where the product is 0 anyway.
                int cnt = Math.Abs(CntX * CntY);
                int cntY = Math.Abs(CntY);
                int sign = Math.Sign(CntY);
                if (cntY != 0)
                {
                    cnt = 0;
                    for (int j = 0; j < cntY; j++)
                    {
                        // Rows run 0, sign, 2·sign, and so on, which matches the indices GetCoord
                        // uses. Without filling, each term is |CntX|; for example, 4 × 3 gives 12.
                        cnt += Math.Abs(GetCntX(sign * j));
                    }
                }
                return cnt;
            }
        }

        #region new arena methods
        private bool _arena;
        /// <summary>
        /// Chooses between concentric rows (the methods below) and rows translated along the
        /// bisector (the getCoord2 group).
        /// </summary>
        public bool arena
        {
            get
            {
                return _arena;
            }
            set
            {
                _arena=value;
            }
         }
        /// <summary>
        /// Arena placement: row j lies on the circle of radius Radius + j·OffsetY, and element i
        /// lies at angle AngleStart + u. The u logic is repeated in GetVectorX and GetVectorY, so a
        /// change here must be made in all three.
        /// </summary>
        public Position2D GetCoord(int i, int j)
        {
            if (!_arena)
            {
                return getCoord2(i, j);
            }

            double v = j * _providerY.Offset;
            double r = _providerX.Radius + v;

            double u = i * _providerX.AngleOffset;
            // Filling takes precedence, so _alternate and _shift have no effect while _fillRows is
            // set.
            if (_fillRows)
            {
                u = _providerX.GetFilledU(r, i);
            }
            else
            {
                // For example, with a step of 0.1 rad, i = 2 and shift 0.5, odd rows use u = 0.25
                // while even rows use 0.2.
                if (_alternate && j % 2 != 0)
                {
                    u = (i + _shift) * _providerX.AngleOffset;
                }
            }


            return F(u, v);
        }

        /// <summary>
        /// Unit tangent at element (i, j), with u chosen exactly as in GetCoord.
        /// </summary>
        public Vector2D GetVectorX(int i, int j)
        {
            if (!_arena)
            {
                return getVectorX2(i, j);
            }
            double v = j * _providerY.Offset;
            double r = _providerX.Radius + v;

            double u = i * _providerX.AngleOffset;
            if (_fillRows)
            {
                u = _providerX.GetFilledU(r, i);
            }
            else
            {
                if (_alternate && j % 2 != 0)
                {
                    u = (i + _shift) * _providerX.AngleOffset;
                }
            }

            return dFdu(u, v);
        }

        /// <summary>
        /// Unit radial direction at element (i, j), with u chosen exactly as in GetCoord.
        /// </summary>
        public Vector2D GetVectorY(int i, int j)
        {
            if (!_arena)
            {
                return getVectorY2(i, j);
            }
            double v = j * _providerY.Offset;
            double r = _providerX.Radius + v;

            double u = i * _providerX.AngleOffset;
            if (_fillRows)
            {
                u = _providerX.GetFilledU(r, i);
            }
            else
            {
                if (_alternate && j % 2 != 0)
                {
                    u = (i + _shift) * _providerX.AngleOffset;
                }
            }

            return dFdv(u, v);
        }

        /// <summary>
        /// Point at angle AngleStart + u and distance Radius + v from Center.
        /// </summary>
        private Position2D F(double u, double v)
        {
            double r = _providerX.Radius;

            _vec.Gon = _providerX.AngleStart + u;
            _vec.Length = _providerX.Radius+ v;

            return _providerX.Center + _vec;
        }
        /// <summary>
        /// Unit vector turned π/2 back from the radial direction, so it is perpendicular to the
        /// radius. Its length does not depend on u or v.
        /// </summary>
        private Vector2D dFdu(double u, double v)
        {
            double r = _providerX.Radius;
            _vec.Gon = _providerX.AngleStart+u-Math.PI/2;
            _vec.Length = 1;
            return _vec;
        }
        /// <summary>
        /// Unit vector pointing from the center toward the element.
        /// </summary>
        private Vector2D dFdv(double u, double v)
        {
            double r = _providerX.Radius;
            _vec.Gon = _providerX.AngleStart + u;
            _vec.Length = 1;
            return _vec;
        }
        #endregion new arena methods
        #region originalimplementation
        /// <summary>
        /// Non-arena placement: every row keeps the base radius, so row counts never change, and
        /// only the alternation shift alters u.
        /// </summary>
        private Position2D getCoord2(int i, int j)
        {
            double v = j * _providerY.Offset;
            double r = _providerX.Radius;

            double u = i * _providerX.AngleOffset;

            if (_alternate && j % 2 != 0)
            {
                u = (i + _shift) * _providerX.AngleOffset;
            }

            return F2(u, v);
        }

        private Vector2D getVectorX2(int i, int j)
        {
            double v = j * _providerY.Offset;
            double r = _providerX.Radius;

            double u = i * _providerX.AngleOffset;

            if (_alternate && j % 2 != 0)
            {
                u = (i + _shift) * _providerX.AngleOffset;
            }

            return dF2du(u, v);
        }

        private Vector2D getVectorY2(int i, int j)
        {
            double v = j * _providerY.Offset;
            double r = _providerX.Radius;

            double u = i * _providerX.AngleOffset;

            if (_alternate && j % 2 != 0)
            {
                u = (i + _shift) * _providerX.AngleOffset;
            }

            return dF2dv(u, v);
        }
        /// <summary>
        /// Places a point on the base arc, then moves it along the bisector by |v| / cos(half
        /// sweep). That length makes the move's component along both end radii equal |v|. For
        /// example, a sweep of 90° and v = 10 give a move of about 14.14.
        /// </summary>
        private Position2D F2(double u, double v)
        {
            double r = _providerX.Radius;

            _vec.Gon = _providerX.AngleStart + u;
            _vec.Length = r;

            // When cos(half sweep) is 0.1 or less (a sweep of about 168° or more, where the
            // division would grow large or turn negative), the move is just |v|.
            double a=Math.Cos(_providerX.Angle / 2);

            _vecR.Length = Math.Abs(a > 0.1? v/a: v);
            _vecR.Gon =  _providerX.AngleStart + _providerX.Angle * 0.5;

            // Sign(v) points the move outward for positive rows and inward for negative rows; row
            // 0 (v = 0) stays on the base arc.
            return _providerX.Center + (double)(Math.Sign(v))*_vecR + _vec;
        }
        /// <summary>
        /// Matches dFdu: because rows are translated copies, directions depend only on u.
        /// </summary>
        private Vector2D dF2du(double u, double v)
        {
            double r = _providerX.Radius;
            _vec.Gon = _providerX.AngleStart + u - Math.PI / 2;
            _vec.Length = 1;
            return _vec;
        }
        private Vector2D dF2dv(double u, double v)
        {
            double r = _providerX.Radius;
            _vec.Gon = _providerX.AngleStart + u;
            _vec.Length = 1;
            return _vec;
        }
        #endregion 
    }
}
