using System;
using CADDYDATATYPESLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Places Cnt symbols in one row along a curve: the first at StartRatio of the length, the
    /// others Offset apart (Dist between neighbours of width WidthX), all CurveOffset to the left
    /// of the curve (to the right for a negative value). A Keep flag holds its value against the
    /// mouse and makes its Fixed flag true. Count and spacing follow each other: the one not held
    /// follows the held one, or else the one set last.
    /// </summary>
    internal class IntervalProviderCurve : GridProviderInterfaceReader
    {
        private OpCurves _curve;
        private OpCurves _path;
        private int _cnt = 1;
        private double _offset;
        private bool _offsetLeads;
        private double _curveOffset;
        private double _startRatio;
        private double _orientation = 1.0;

        internal OpCurves Curve
        {
            get { return _curve; }
            set { _curve = value; _path = null; Update(); }
        }

        internal bool IsClosedCurve
        {
            get { return _curve.IsClosed; }
        }

        internal double CurveOffset
        {
            get { return _curveOffset; }
            set { _curveOffset = value; _path = null; Update(); }
        }

        internal double StartRatio
        {
            get { return _startRatio; }
            set { _startRatio = value; Update(); }
        }

        internal bool KeepCurveOffset { get; set; }
        internal bool KeepStartRatio { get; set; }
        internal bool KeepCount { get; set; }
        internal bool KeepOffset { get; set; }

        /// <summary>
        /// The length is the curve's own and cannot be held.
        /// </summary>
        internal bool KeepLength
        {
            get { return false; }
        }

        internal bool FixedCurveOffset
        {
            get { return KeepCurveOffset; }
        }

        internal bool FixedStartRatio
        {
            get { return KeepStartRatio; }
        }

        /// <summary>
        /// A held spacing decides the count as well.
        /// </summary>
        internal bool FixedCount
        {
            get { return KeepCount || KeepOffset; }
        }

        /// <summary>
        /// 1, or -1 after the curve was reversed: the side of CurveOffset stays where it was.
        /// </summary>
        internal double Orientation
        {
            get { return _orientation; }
        }

        internal void RevertCurves()
        {
            _curve.Segments.Reverse();
            foreach (OpCurves.Segment seg in _curve.Segments)
            {
                seg.IsReverse = !seg.IsReverse;
            }
            _orientation = -_orientation;
            _path = null;
            Update();
        }

        /// <summary>
        /// The line the symbols stand on: the curve moved by CurveOffset.
        /// </summary>
        private OpCurves Path
        {
            get
            {
                if (_path == null)
                {
                    _path = Math.Abs(_curveOffset) < CADdy.MinDist ? _curve : (_curve.CreateOffsetCurves(_curveOffset * _orientation) ?? _curve);
                }
                return _path;
            }
        }

        internal double Length
        {
            get { return _curve == null ? 0.0 : Path.Length; }
        }

        /// <summary>
        /// The length the row can take: from the start to the end, or all round a closed curve.
        /// </summary>
        private double Span
        {
            get { return (_curve != null && _curve.IsClosed) ? Length : Length * (1.0 - _startRatio); }
        }

        public int Cnt
        {
            get { return _cnt; }
            set
            {
                _cnt = value;
                _offsetLeads = KeepOffset;
                Update();
            }
        }

        internal double Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                _offsetLeads = !KeepCount;
                Update();
            }
        }

        /// <summary>
        /// The one of count and spacing that does not lead follows the other over the span.
        /// </summary>
        private void Update()
        {
            if (_curve == null || (KeepCount && KeepOffset))
            {
                return;
            }
            bool closed = _curve.IsClosed;
            if (_offsetLeads)
            {
                if (_offset >= CADdy.MinDist)
                {
                    int cnt = (int)Math.Floor(Span / _offset + 1e-9);
                    _cnt = closed ? Math.Max(cnt, 1) : cnt + 1;
                }
            }
            else if (closed)
            {
                _offset = Span / Math.Max(_cnt, 1);
            }
            else
            {
                _offset = _cnt > 1 ? Span / (_cnt - 1) : Span;
            }
        }

        /// <summary>
        /// The gap between neighbours.
        /// </summary>
        internal double Dist
        {
            get { return Offset - WidthX; }
            set { Offset = value + WidthX; }
        }

        public double WidthX { get; set; }
        public double WidthY { get; set; }

        public bool IsPolar
        {
            get { return false; }
        }

        /// <summary>
        /// The middle of the row.
        /// </summary>
        public Position2D Center
        {
            get { return GetCoord(0, 0) + 0.5 * (GetCoord(Cnt - 1, 0) - GetCoord(0, 0)); }
        }

        public double Radius
        {
            get { return 0.0; }
        }

        /// <summary>
        /// The direction of the row at its first symbol, in degrees.
        /// </summary>
        public double Angle
        {
            get { return GetVectorX(0, 0).Grad; }
        }

        public double AngleStart
        {
            get { return Angle; }
        }

        public double AngleOffset
        {
            get { return 0.0; }
        }

        public double LengthY
        {
            get { return WidthY; }
        }

        public double OffsetX
        {
            get { return Offset; }
        }

        public double OffsetY
        {
            get { return 0.0; }
        }

        public int CntX
        {
            get { return Cnt; }
        }

        public int CntY
        {
            get { return 1; }
        }

        public int GetCntX(int j)
        {
            return Cnt;
        }

        private double ArcLength(int i)
        {
            return _startRatio * Length + i * Offset;
        }

        public Position2D GetCoord(int i, int j)
        {
            CADdy2DPosition pos = Path.Position(ArcLength(i));
            return new Position2D(pos.X, pos.Y);
        }

        /// <summary>
        /// The direction of the row at the symbol, of length 1.
        /// </summary>
        public Vector2D GetVectorX(int i, int j)
        {
            CADdy2DVector tangent = Path.Tangent(ArcLength(i));
            return (1.0 / tangent.Length) * new Vector2D(tangent.X, tangent.Y);
        }

        /// <summary>
        /// Left of the direction, of length 1.
        /// </summary>
        public Vector2D GetVectorY(int i, int j)
        {
            Vector2D x = GetVectorX(i, j);
            return new Vector2D(-x.Y, x.X);
        }
    }
}
