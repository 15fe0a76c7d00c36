using System;

namespace CADdyAddIn
{
    /// <summary>
    /// A 2D vector as a plain value; Gon is its direction in radians, Grad in degrees.
    /// </summary>
    internal struct Vector2D
    {
        public double X;
        public double Y;

        internal Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        internal double Gon
        {
            get { return Math.Atan2(Y, X); }
        }

        internal double Grad
        {
            get { return Gon * 180.0 / Math.PI; }
        }

        public static Vector2D operator +(Vector2D a, Vector2D b)
        {
            return new Vector2D(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2D operator -(Vector2D a, Vector2D b)
        {
            return new Vector2D(a.X - b.X, a.Y - b.Y);
        }

        public static Vector2D operator *(double f, Vector2D v)
        {
            return new Vector2D(f * v.X, f * v.Y);
        }

        /// <summary>
        /// The cross product: positive when b turns counter-clockwise from a.
        /// </summary>
        public static double operator %(Vector2D a, Vector2D b)
        {
            return a.X * b.Y - a.Y * b.X;
        }
    }

    /// <summary>
    /// A 2D position as a plain value.
    /// </summary>
    internal struct Position2D
    {
        public double X;
        public double Y;

        internal Position2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static Vector2D operator -(Position2D a, Position2D b)
        {
            return new Vector2D(a.X - b.X, a.Y - b.Y);
        }

        public static Position2D operator +(Position2D p, Vector2D v)
        {
            return new Position2D(p.X + v.X, p.Y + v.Y);
        }

        /// <summary>
        /// The same position as a host data type.
        /// </summary>
        internal CADDYDATATYPESLib.CADdy2DPosition sCADdy2DPosition()
        {
            return CADdy.DataTypesManager.Create2DPosition(X, Y);
        }
    }
}
