/*
 * Sweeps a 2D face a given distance into an ACIS body: the face is converted by the ACIS helper
 * and then swept with draft-hole handling set to none.
 */
using ACIS = CADDYACISLib;
using MODEL = CADDYMODELLib;
using CADDATA = CADDYDATATYPESLib;

namespace CADdyAddIn
{
    class UtilsAcis
    {
        internal static ACIS.ICADdyAcisEntity CreateSweepBody(MODEL.CADdyOp2DFace opface, double height)
        {
            ACIS.ICADdyAcisEntity retBody = null;
            try
            {
                ACIS.CADdyAcisSweepOptions sweepOptions = CADdy.AcisManager.CreateSweepOptions();

                sweepOptions.DraftHole = ACIS.tagACISSWEEPDRAFTHOLE.ADH_NONE;

                ACIS.CADdyAcisEntity entity = (ACIS.CADdyAcisEntity)CADdy.AcisHelper.Op2DFaceToFace(opface);
                retBody = CADdy.AcisManager.CreateSweepDistance(entity, height, sweepOptions);
            }
            catch (System.Exception ex)
            {
                // Any exception is only shown to the user, so callers get null back and must check
                // for it.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return retBody;
        }
    }
}
