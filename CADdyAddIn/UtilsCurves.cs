using System;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Helpers for curves in the drawing.
    /// </summary>
    class UtilsCurves
    {
        /// <summary>
        /// Straight segments parallel to the chained curves, dist to the left of their walking
        /// direction (to the right for a negative dist); neighbours meet where their lines cross.
        /// Null when the chain is broken or holds another kind of curve than straight segments.
        /// </summary>
        internal static CADdyOpObjectList CreateOffsetCurves(CADdyOpObjectList curves, double dist)
        {
            OpCurves path = new OpCurves(curves);
            if (!path.IsValid)
            {
                return null;
            }
            int count = path.Segments.Count;
            CADdy2DPosition[] starts = new CADdy2DPosition[count];
            CADdy2DPosition[] ends = new CADdy2DPosition[count];
            for (int i = 0; i < count; i++)
            {
                OpCurves.Segment seg = path.Segments[i];
                if (!(seg.Curve as ICADdyObject).ClassInfo.Name.Equals("XOpStraSeg2") || seg.Length < CADdy.MinDist)
                {
                    return null;
                }
                CADdy2DVector normal = seg.PositionEnd.Difference(seg.PositionStart);
                normal.Multiply(dist / seg.Length);
                normal.SetCoord(-normal.Y, normal.X);
                starts[i] = seg.PositionStart;
                starts[i].Add(normal);
                ends[i] = seg.PositionEnd;
                ends[i].Add(normal);
            }
            // corners: each pair of neighbours is cut or extended to where their lines meet
            for (int i = 0; i < count; i++)
            {
                int next = i + 1;
                if (next == count)
                {
                    if (!path.IsClosed)
                    {
                        break;
                    }
                    next = 0;
                }
                CADdy2DPosition corner = Intersect(starts[i], ends[i], starts[next], ends[next]);
                if (corner != null)
                {
                    ends[i] = corner;
                    starts[next] = corner.Clone();
                }
            }
            CADdyOpObjectList result = CADdy.ModelManager.CreateOpObjectList();
            for (int i = 0; i < count; i++)
            {
                result.Add(CADdy.Factory2D.CreateOp2DStraSeg(starts[i], ends[i]) as ICADdyOpObject);
            }
            return result;
        }

        /// <summary>
        /// Where the line through a1, a2 meets the line through b1, b2; null for parallel lines.
        /// </summary>
        private static CADdy2DPosition Intersect(CADdy2DPosition a1, CADdy2DPosition a2, CADdy2DPosition b1, CADdy2DPosition b2)
        {
            CADdy2DVector a = a2.Difference(a1);
            CADdy2DVector b = b2.Difference(b1);
            double cross = a.CrossProduct(b);
            if (Math.Abs(cross) < CADdy.MinDist * a.Length * b.Length)
            {
                return null;
            }
            double t = b1.Difference(a1).CrossProduct(b) / cross;
            a.Multiply(t);
            CADdy2DPosition p = a1.Clone();
            p.Add(a);
            return p;
        }
    }
}
