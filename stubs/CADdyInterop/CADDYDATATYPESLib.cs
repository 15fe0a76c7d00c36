// Stand-in declarations of the CAD host's type library CADDYDATATYPESLib (the host is outside
// code): what the add-ins call and the folder CADDYDATATYPESLib/ does not declare. The names
// without "I" are the type library's class names; values pass between both forms.
namespace CADDYDATATYPESLib
{
    public interface CADdy2DPosition : ICADdy2DPosition { }

    public interface ICADdy2DVector
    {
        double X { get; set; }
        double Y { get; set; }
        /// <summary>The length of the vector.</summary>
        double Length { get; }
        /// <summary>The direction of the vector.</summary>
        CADdyAngle Angle { get; }
        void SetCoord(double dX, double dY);
        void Multiply(double dFactor);
        /// <summary>The z component of this x other.</summary>
        double CrossProduct(CADdy2DVector pIVector);
        void Transform(CADdy2DTransform pITransform);
        void GetPolar(out CADdyAngle pAngle, out double dLength);
    }
    public interface CADdy2DVector : ICADdy2DVector { }

    /// <summary>An affine 2D transformation; the App... methods append a step after the others.</summary>
    public interface ICADdy2DTransform
    {
        void Identity();
        void Invert();
        void Assign(CADdy2DTransform pITransform);
        void AppTranslation(CADdy2DVector pIVector);
        void AppScale(double dScale);
        void AppScaleX(double dScale);
        void AppScaleY(double dScale);
        void AppRotation(CADdyAngleRel pIAngle);
        void AppTransformation(CADdy2DTransform pITransform);
        /// <summary>1 when the transformation keeps the orientation (is no mirroring), else 0.</summary>
        int get_PreservesOrientation(CADdyResolution pIResolution);
    }
    public interface CADdy2DTransform : ICADdy2DTransform { }

    /// <summary>An absolute angle; Grad is in degrees.</summary>
    public interface ICADdyAngle
    {
        double Grad { get; set; }
        CADdyAngleRel ConvertToAngleRel();
    }
    public interface CADdyAngle : ICADdyAngle { }

    public interface CADdyAngleRel : ICADdyAngleRel { }

    public interface ICADdyColor { }
    public interface CADdyColor : ICADdyColor { }

    public interface ICADdyResolution
    {
        /// <summary>Distances below this count as zero.</summary>
        double ResolutionDistance { get; }
        /// <summary>Angles below this (in radians) count as zero.</summary>
        double ResolutionAngle { get; }
    }
    public interface CADdyResolution : ICADdyResolution { }

    /// <summary>An axis-parallel box; an empty one has low above high.</summary>
    public interface ICADdy2DBox
    {
        double dLowX { get; }
        double dLowY { get; }
        double dHighX { get; }
        double dHighY { get; }
        /// <summary>Grows the box to hold the other one too.</summary>
        void Union(CADdy2DBox pIBox);
    }
    public interface CADdy2DBox : ICADdy2DBox { }

    /// <summary>An affine 3D transformation; the App... methods append a step after the others.</summary>
    public interface ICADdy3DTransform
    {
        void AppTranslation(CADdy3DVector pIVector);
        void AppScaleX(double dScale);
        void AppScaleY(double dScale);
        void AppScaleZ(double dScale);
        void AppRotationY(CADdyAngleRel pIAngle);
        void AppRotationZ(CADdyAngleRel pIAngle);
        /// <summary>Mirrors at the y-z plane (x becomes -x).</summary>
        void AppMirrorYZ();
    }
    public interface CADdy3DTransform : ICADdy3DTransform { }

    public interface ICADdy3DVector
    {
        void SetCoord(double dX, double dY, double dZ);
    }
    public interface CADdy3DVector : ICADdy3DVector { }

    public interface ICADdyFileName
    {
        string FullName { get; set; }
    }
    public interface CADdyFileName : ICADdyFileName { }
}
