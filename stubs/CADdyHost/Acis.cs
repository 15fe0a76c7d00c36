// CAD host stand-in: the solid modeller (no solid modelling: bodies record what they were made
// from).
using System;
using CADDYACISLib;
using CADDYMODELLib;

namespace CADdyHost
{
    class AcisManager : CADdyAcisManager
    {
        public CADdyAcisSweepOptions CreateSweepOptions() { throw new NotSupportedException(); }
        public CADdyAcisEntity CreateSweepDistance(CADdyAcisEntity pIFace, double dDistance, CADdyAcisSweepOptions pIOptions) { throw new NotSupportedException(); }
    }

    class AcisHelper : CADdyAcisHelper
    {
        public ICADdyAcisEntity Op2DFaceToFace(CADdyOp2DFace pIFace) { throw new NotSupportedException(); }
    }
}
