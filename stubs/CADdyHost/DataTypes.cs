// CAD host stand-in: the data types (positions, vectors, angles, transformations) with real math.
using System;
using CADDYDATATYPESLib;

namespace CADdyHost
{
    class DataTypesManager : ICADdyDataTypesManager
    {
        public CADdyAngle CreateAngle(double dAngle) { return new Angle(dAngle); }
        public CADdyAngleRel CreateAngleRel(double dAngleRel) { return new AngleRel(dAngleRel); }
        public CADdy2DTransform Create2DTransform() { return new Transform2D(); }
        public CADdy2DPosition Create2DPosition(double dX, double dY) { return new Position2D(dX, dY); }
        public CADdy2DVector Create2DVector(double dX, double dY) { return new Vector2D(dX, dY); }
        /// <summary>
        /// This stub ignores the red, green and blue values and returns an empty color, unlike the
        /// host's CreateColor, which builds the color from them.
        /// </summary>
        public CADdyColor CreateColor(short sRed, short sGreen, short sBlue) { return new Color(); }
        public CADdy3DTransform Create3DTransform() { return new Transform3D(); }
        public CADdy3DVector Create3DVector(double dX, double dY, double dZ) { return new Vector3D(dX, dY, dZ); }
        public CADdyFileName CreateFileName(string sDrive, string sDirectory, string sName, string sExtension) { return new FileName { FullName = sDrive + sDirectory + sName + sExtension }; }
        public CADdy2DBox CreateEmpty2DBox() { return new Box2D(); }
    }

    class Position2D : CADdy2DPosition
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Position2D(double x, double y) { X = x; Y = y; }

        public void SetCoord(double dX, double dY) { X = dX; Y = dY; }
        public void Assign(CADdy2DPosition p) { X = p.X; Y = p.Y; }
        public void Add(CADdy2DVector v) { X += v.X; Y += v.Y; }
        public void Minus(CADdy2DVector v) { X -= v.X; Y -= v.Y; }
        public CADdy2DVector Difference(CADdy2DPosition p) { return new Vector2D(X - p.X, Y - p.Y); }
        public void Transform(CADdy2DTransform t) { ((Transform2D)t).Apply(X, Y, true, out double x, out double y); X = x; Y = y; }
        public CADdy2DPosition Clone() { return new Position2D(X, Y); }
        public CADdy2DVector ConvertTo2DVector() { return new Vector2D(X, Y); }
        public CADdyAngle Angle { get { return new Vector2D(X, Y).Angle; } }
        public override string ToString() { return Format(X) + " " + Format(Y); }

        internal static string Format(double d) { return Math.Round(d, 6).ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    class Vector2D : CADdy2DVector
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Vector2D(double x, double y) { X = x; Y = y; }

        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }
        public CADdyAngle Angle { get { return new Angle(Math.Atan2(Y, X) * 180 / Math.PI); } }
        public void SetCoord(double dX, double dY) { X = dX; Y = dY; }
        public void Multiply(double f) { X *= f; Y *= f; }
        public double CrossProduct(CADdy2DVector v) { return X * v.Y - Y * v.X; }
        public void Transform(CADdy2DTransform t) { ((Transform2D)t).Apply(X, Y, false, out double x, out double y); X = x; Y = y; }
        public void GetPolar(out CADdyAngle angle, out double length) { angle = Angle; length = Length; }
    }

    /// <summary>An absolute angle in degrees, kept in [0, 360).</summary>
    class Angle : CADdyAngle
    {
        double _grad;
        public Angle(double grad) { Grad = grad; }
        public double Grad
        {
            get { return _grad; }
            set { _grad = value % 360; if (_grad < 0) _grad += 360; if (_grad >= 360) _grad -= 360; }
        }
        public CADdyAngleRel ConvertToAngleRel() { return new AngleRel(_grad); }
    }

    /// <summary>A relative angle (a turn) in degrees.</summary>
    class AngleRel : CADdyAngleRel
    {
        public AngleRel(double grad) { Grad = grad; }
        public double Grad { get; set; }
    }

    class Color : CADdyColor { }

    class Resolution : CADdyResolution
    {
        public double ResolutionDistance { get { return 1e-4; } }
        public double ResolutionAngle { get { return 1e-6; } }
    }

    /// <summary>
    /// An affine 2D transformation x' = A x + B y + C, y' = D x + E y + F; each App... step is
    /// applied after the ones before.
    /// </summary>
    class Transform2D : CADdy2DTransform
    {
        internal double A = 1, B, C, D, E = 1, F;

        internal void Apply(double x, double y, bool position, out double rx, out double ry)
        {
            rx = A * x + B * y + (position ? C : 0);
            ry = D * x + E * y + (position ? F : 0);
        }

        /// <summary>this = step after this.</summary>
        void Then(double a, double b, double c, double d, double e, double f)
        {
            double na = a * A + b * D, nb = a * B + b * E, nc = a * C + b * F + c;
            double nd = d * A + e * D, ne = d * B + e * E, nf = d * C + e * F + f;
            A = na; B = nb; C = nc; D = nd; E = ne; F = nf;
        }

        public void Identity() { A = E = 1; B = C = D = F = 0; }
        public void Assign(CADdy2DTransform t) { var o = (Transform2D)t; A = o.A; B = o.B; C = o.C; D = o.D; E = o.E; F = o.F; }
        public void AppTranslation(CADdy2DVector v) { Then(1, 0, v.X, 0, 1, v.Y); }
        public void AppScale(double s) { Then(s, 0, 0, 0, s, 0); }
        public void AppScaleX(double s) { Then(s, 0, 0, 0, 1, 0); }
        public void AppScaleY(double s) { Then(1, 0, 0, 0, s, 0); }
        public void AppRotation(CADdyAngleRel angle)
        {
            double r = angle.Grad * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            Then(cos, -sin, 0, sin, cos, 0);
        }
        public void AppTransformation(CADdy2DTransform t) { var o = (Transform2D)t; Then(o.A, o.B, o.C, o.D, o.E, o.F); }
        public void Invert()
        {
            double det = A * E - B * D;
            double na = E / det, nb = -B / det, nd = -D / det, ne = A / det;
            double nc = -(na * C + nb * F), nf = -(nd * C + ne * F);
            A = na; B = nb; C = nc; D = nd; E = ne; F = nf;
        }
        public int get_PreservesOrientation(CADdyResolution res) { return A * E - B * D > 0 ? 1 : 0; }

        internal Transform2D Copy() { var t = new Transform2D(); t.Assign(this); return t; }
    }

    class Vector3D : CADdy3DVector
    {
        internal double X, Y, Z;
        public Vector3D(double x, double y, double z) { SetCoord(x, y, z); }
        public void SetCoord(double dX, double dY, double dZ) { X = dX; Y = dY; Z = dZ; }
    }

    class FileName : CADdyFileName
    {
        public string FullName { get; set; }
    }

    /// <summary>An affine 3D transformation (3 x 4 matrix); each App... step is applied after the ones before.</summary>
    class Transform3D : CADdy3DTransform
    {
        internal readonly double[,] M = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } };

        internal void Apply(double x, double y, double z, out double rx, out double ry, out double rz)
        {
            rx = M[0, 0] * x + M[0, 1] * y + M[0, 2] * z + M[0, 3];
            ry = M[1, 0] * x + M[1, 1] * y + M[1, 2] * z + M[1, 3];
            rz = M[2, 0] * x + M[2, 1] * y + M[2, 2] * z + M[2, 3];
        }

        /// <summary>This, then the other.</summary>
        internal Transform3D Then(Transform3D other)
        {
            var r = new Transform3D();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 4; j++)
                    r.M[i, j] = other.M[i, 0] * M[0, j] + other.M[i, 1] * M[1, j] + other.M[i, 2] * M[2, j] + (j == 3 ? other.M[i, 3] : 0);
            return r;
        }

        void Append(double[,] step)
        {
            var s = new Transform3D();
            Array.Copy(step, s.M, 12);
            Array.Copy(Then(s).M, M, 12);
        }

        public void AppTranslation(CADdy3DVector v) { var t = (Vector3D)v; Append(new double[,] { { 1, 0, 0, t.X }, { 0, 1, 0, t.Y }, { 0, 0, 1, t.Z } }); }
        public void AppScaleX(double s) { Append(new double[,] { { s, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } }); }
        public void AppScaleY(double s) { Append(new double[,] { { 1, 0, 0, 0 }, { 0, s, 0, 0 }, { 0, 0, 1, 0 } }); }
        public void AppScaleZ(double s) { Append(new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, s, 0 } }); }
        public void AppMirrorYZ() { Append(new double[,] { { -1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } }); }
        public void AppRotationZ(CADdyAngleRel a)
        {
            double r = a.Grad * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            Append(new double[,] { { c, -s, 0, 0 }, { s, c, 0, 0 }, { 0, 0, 1, 0 } });
        }
        public void AppRotationY(CADdyAngleRel a)
        {
            double r = a.Grad * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            Append(new double[,] { { c, 0, s, 0 }, { 0, 1, 0, 0 }, { -s, 0, c, 0 } });
        }

        internal string Describe()
        {
            double x, y, z, ax, ay, az;
            Apply(0, 0, 0, out x, out y, out z);
            Apply(1, 0, 0, out ax, out ay, out az);
            return "(" + Position2D.Format(x) + " " + Position2D.Format(y) + " " + Position2D.Format(z) + ") angle " + Position2D.Format(new Vector2D(ax - x, ay - y).Angle.Grad);
        }
    }
}
