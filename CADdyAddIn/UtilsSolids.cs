using CADDYACISLib;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// 3D solids of the walls and openings.
    /// </summary>
    internal static class UtilsSolids
    {
        /// <summary>
        /// The solid that the face sweeps upward over height, or null when the sweep fails.
        /// </summary>
        internal static ICADdyOp3DSolid CreateSweepSolid(CADdyOp2DFace face, double height)
        {
            ICADdyAcisEntity body = UtilsAcis.CreateSweepBody(face, height);
            if (body == null)
            {
                return null;
            }
            CADdyOp3DSolid solid = CADdy.Factory3D.CreateOp3DSolid();
            solid.Body = (CADdyAcisEntity)body;
            return solid;
        }

        /// <summary>
        /// Moves the point (fromX, fromY) of the solid to (toX, toY) at height z; about that
        /// point the solid is mirrored first, then scaled, then turned by angle (degrees).
        /// </summary>
        internal static void Modify(ICADdyOp3DSolid solid, double fromX, double fromY, double toX, double toY, double z,
                                    double angle, double scaleX, double scaleY, double scaleZ, bool mirror)
        {
            CADdy3DTransform t = CADdy.DataTypesManager.Create3DTransform();
            t.AppTranslation(CADdy.DataTypesManager.Create3DVector(-fromX, -fromY, 0));
            if (mirror)
            {
                // mirroring x and turning by 180 degrees more turns the y axis the other way
                t.AppMirrorYZ();
                angle += 180;
            }
            t.AppScaleX(scaleX);
            t.AppScaleY(scaleY);
            t.AppScaleZ(scaleZ);
            t.AppRotationZ(CADdy.DataTypesManager.CreateAngleRel(angle));
            t.AppTranslation(CADdy.DataTypesManager.Create3DVector(toX, toY, z));
            ((ICADdyOp3DElement)solid).Modify(t);
        }

        /// <summary>
        /// Cuts the tool out of the target; deleteTool deletes the tool afterwards.
        /// </summary>
        internal static void Subtract(ICADdyOp3DSolid target, ICADdyOp3DSolid tool, bool deleteTool)
        {
            target.Body = CADdy.AcisManager.Subtract(target.Body, tool.Body);
            if (deleteTool)
            {
                ((ICADdyObject)tool).Delete();
            }
        }
    }
}
