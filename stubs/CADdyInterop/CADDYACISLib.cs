// Stand-in declarations of the CAD host's type library CADDYACISLib (the host is outside code).
using CADDYMODELLib;

namespace CADDYACISLib
{
    /// <summary>A body of the solid modeller.</summary>
    public interface ICADdyAcisEntity { }
    public interface CADdyAcisEntity : ICADdyAcisEntity { }

    public enum tagACISSWEEPDRAFTHOLE { }

    public interface ICADdyAcisSweepOptions
    {
        tagACISSWEEPDRAFTHOLE DraftHole { get; set; }
    }
    public interface CADdyAcisSweepOptions : ICADdyAcisSweepOptions { }

    public interface ICADdyAcisManager
    {
        CADdyAcisSweepOptions CreateSweepOptions();
        /// <summary>The body that the face sweeps along its normal over the distance.</summary>
        CADdyAcisEntity CreateSweepDistance(CADdyAcisEntity pIFace, double dDistance, CADdyAcisSweepOptions pIOptions);
        /// <summary>The blank without what it shares with the tool.</summary>
        CADdyAcisEntity Subtract(CADdyAcisEntity pIBlank, CADdyAcisEntity pITool);
        /// <summary>The bodies of a SAT file.</summary>
        CADdyAcisEntityList ReadSAT(CADDYDATATYPESLib.CADdyFileName pIFileName);
    }

    public interface CADdyAcisEntityList
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        CADdyAcisEntity this[int lIndex] { get; }
    }
    public interface CADdyAcisManager : ICADdyAcisManager { }

    public interface ICADdyAcisHelper
    {
        /// <summary>The planar face body of a 2D face.</summary>
        ICADdyAcisEntity Op2DFaceToFace(CADdyOp2DFace pIFace);
    }
    public interface CADdyAcisHelper : ICADdyAcisHelper { }
}
