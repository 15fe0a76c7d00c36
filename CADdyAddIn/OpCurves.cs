/*
 * Chains loose 2D curve objects into one ordered path and answers questions about it by distance
 * along the path. Each Segment pairs a curve with a reverse flag so that every segment runs head
 * to tail in the path direction. BuildSegments sets those flags while linking curves whose
 * endpoints meet within CADdy.MinDist. Path queries turn a path offset into one segment and a
 * local offset, and Segment turns that into the curve's own ratio, flipped for reversed segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CADDYDATATYPESLib;
using CADDYFRAMELib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    class OpCurves
    {
        internal class Segment
        {
            private ICADdyOpCurve _curve;
            private bool _reverse;
            private double _length;


            internal ICADdyOpCurve Curve
            {
                get { return _curve; }
            }
            internal bool IsReverse
            {
                get { return _reverse; }
                set { _reverse = value; }
            }
            internal double Length
            {
                get { return _length; }
            }
            
            /// <summary>
            /// Start and end swap for reversed segments, so callers always see the path direction.
            /// </summary>
            internal CADdy2DPosition PositionStart
            {
                get 
                {
                    if (_reverse)
                        return _curve.PositionEnd;
                    return _curve.PositionStart;
                }
            }
            internal CADdy2DPosition PositionEnd
            {
                get
                {
                    if (_reverse)
                        return _curve.PositionStart;
                    return _curve.PositionEnd;
                }
            }
            /// <summary>
            /// Maps a local offset from the segment's path-direction start to the curve ratio. For
            /// example, length 10 and offset 2.5 give ratio 0.25, or 0.75 when reversed. Segments
            /// shorter than EPS always use ratio 0, which avoids dividing by a near-zero length.
            /// </summary>
            internal CADdy2DPosition Position(double offset)
            {
                return _curve.get_PositionRatio(_length < EPS ? 0 : (_reverse ? 1 - offset / _length : offset / Length));
            }
            internal CADdy2DVector Tangent(double offset)
            {
                CADdy2DVector tangent = _curve.get_TangentAtRatio(_length < EPS ? 0 : (_reverse ? 1 - offset / _length : offset / Length)).ConvertTo2DVector();
                // The curve's tangent follows the curve's own direction, so reversed segments
                // negate it to point along the path.
                tangent.Multiply(_reverse ? -1 : 1);
                return tangent;
            }
            /// <summary>
            /// dist is the straight distance to the closest curve point, and offset is that point's
            /// distance along the segment in path direction.
            /// </summary>
            internal CADdy2DPosition ClosestToPosition(CADdy2DPosition pos, out double dist, out double offset)
            {
                CADdy2DPosition posClosest = _curve.get_ClosestToPosition(pos);
                dist = pos.Difference(posClosest).Length;
                double ratio = _curve.get_RatioAtPosition(posClosest);
                offset = (_reverse ? 1 - ratio : ratio) * _length;
                return posClosest;
            }

            internal Segment(ICADdyOpCurve curve, bool reverse)
            {
                _curve = curve;
                _reverse = reverse;
                _length = curve.Length;
            }
        }

        private List<Segment> _segments;
        private double _length;
        private bool _valid;

        static double EPS = 0.0001;

        internal OpCurves(ICADdyOpCurve curve)
        {
            _segments = new List<Segment>();
            _segments.Add(new Segment(curve, false));
            _length = _segments[0].Length;
            _valid = true;
        }
        /// <summary>
        /// IsValid is true only when every curve that survives FilterCurves could be linked into
        /// one chain.
        /// </summary>
        internal OpCurves(CADdyOpObjectList curves)
        {
            _valid = BuildSegments(FilterCurves(curves));
        }


        internal bool IsValid
        {
            get { return _valid; }
        }
        internal double Length
        {
            get { return _length; }
        }
        internal bool IsClosed
        {
            get { return Equal(PositionEnd, PositionStart); }
        }
        /// <summary>
        /// Curves come out in chain order, but the reverse flags are not carried over.
        /// </summary>
        internal CADdyOpObjectList AsOpObjectList
        {
            get
            { 
                CADdyOpObjectList list = CADdy.ModelManager.CreateOpObjectList();

                foreach (Segment seg in _segments)
                    list.Add(seg.Curve as ICADdyOpObject);

                return list; 
            }
        }

        /// <summary>
        /// Offsets beyond the total length wrap by whole lengths, so a total of 30 and an offset of
        /// 70 become 10. The segment walk then subtracts lengths until the remainder fits in one
        /// segment. An offset exactly equal to the total matches no segment and returns the path
        /// end.
        /// </summary>
        internal CADdy2DPosition Position(double offset)
        {
            while (offset > Length)
                offset -= Length;
            
            foreach (Segment seg in _segments)
            {
                if (offset < seg.Length)
                    return seg.Position(offset);
                offset -= seg.Length;
            }

            return PositionEnd;
        }

        internal CADdy2DPosition PositionStart
        {
            get 
            {
                if (_segments.Count <= 0)
                    return null;
                return _segments[0].PositionStart;
            }
        }
        internal CADdy2DPosition PositionEnd
        {
            get
            {
                if (_segments.Count <= 0)
                    return null;
                return _segments[_segments.Count - 1].PositionEnd;
            }
        }
        /// <summary>
        /// Uses the same wrap and walk as Position. At exactly the total length it returns the last
        /// segment's tangent at its end.
        /// </summary>
        internal CADdy2DVector Tangent(double offset)
        {
            while (offset > Length)
                offset -= Length;

            foreach (Segment seg in _segments)
            {
                if (offset < seg.Length)
                    return seg.Tangent(offset);
                offset -= seg.Length;
            }

            return _segments[_segments.Count - 1].Tangent(_segments[_segments.Count - 1].Length);
        }

        /// <summary>
        /// Keeps the nearest segment, and offsetMin adds the lengths of the earlier segments to
        /// give a path offset. The point counts as left when the cross product of the path tangent
        /// with the vector between pos and the closest point is positive.
        /// </summary>
        internal CADdy2DPosition ClosestToPosition(CADdy2DPosition pos, out double distMin, out double offsetMin, out bool leftOfCurve)
        {
            distMin = double.MaxValue;
            offsetMin = 0;
            CADdy2DPosition posClosest = null;
            double segLength = 0;
            foreach (Segment seg in _segments)
            {
                double dist;
                double offset;
                CADdy2DPosition posClosestSeg = seg.ClosestToPosition(pos, out dist, out offset);
                if (dist < distMin)
                {
                    distMin = dist;
                    posClosest = posClosestSeg;
                    offsetMin = segLength + offset;
                }
                segLength += seg.Length;
            }

            CADdy2DVector distanceVector = pos.Difference(posClosest);
            CADdy2DVector tangent = Tangent(offsetMin);
            leftOfCurve = tangent.CrossProduct(distanceVector) > 0;
            return posClosest;
        }

        /// <summary>
        /// Open paths report false. Closed paths take points at 0, 33% and 66% of the length, and a
        /// positive cross product of the two chords from the first point means counter-clockwise.
        /// </summary>
        internal bool IsCounterClockWise
        {
            get 
            {
                if (!IsClosed) return false;
                CADdy2DPosition pos1 = Position(0);
                CADdy2DPosition pos2 = Position(0.33 * _length);
                CADdy2DPosition pos3 = Position(0.66 * _length);
                return pos2.Difference(pos1).CrossProduct(pos3.Difference(pos1)) > 0;
            }
        }

        /// <summary>
        /// The list constructor re-filters and re-chains the result, so the new object may be
        /// invalid.
        /// </summary>
        internal OpCurves CreateOffsetCurves(double dist)
        {
            CADdyOpObjectList offsetObjs = UtilsCurves.CreateOffsetCurves(AsOpObjectList, dist);
            if (offsetObjs == null) return null;
            return new OpCurves(offsetObjs);
        }

        internal List<Segment> Segments
        {
            get { return _segments; }
        }
        /// <summary>
        /// Used curves are set to null, so curves.Count keeps the input count for the final check.
        /// Each pass attaches unused curves whose start or end meets the chain's last end or first
        /// start, reversing them as needed. A curve attached early in a pass lets later curves in
        /// that pass connect to it.
        /// </summary>
        private bool BuildSegments(List<ICADdyOpCurve> curves)
        {
            _segments = new List<Segment>();
            LinkedList<Segment> segs = new LinkedList<Segment>();

            // Empty input leaves no segments and zero length, and is reported invalid.
            if (curves.Count == 0)
                return false;

            ICADdyOpCurve firstCurve = curves[0];
            curves[0] = null;

            int segment = 0;
            
            segs.AddLast(new Segment(firstCurve, false));
            // segment holds the chain size before the previous pass, so the loop ends once a pass
            // adds nothing or every curve is used. Starting it at 0 forces the first pass.
            while (segment < segs.Count && segs.Count < curves.Count)
            {
                segment = segs.Count;
                for (int curve = 0; curve < curves.Count; ++curve)
                {
                    if (curves[curve] == null) continue;
                    ICADdyOpCurve c = curves[curve];
                    // Because of this order, a curve that touches both chain ends, as when closing
                    // a loop, is appended at the end.
                    if (Equal(c.PositionStart, segs.Last.Value.PositionEnd))
                        segs.AddLast(new Segment(c, false));
                    else if (Equal(c.PositionEnd, segs.Last.Value.PositionEnd))
                        segs.AddLast(new Segment(c, true));
                    else if (Equal(c.PositionStart, segs.First.Value.PositionStart))
                        segs.AddFirst(new Segment(c, true));
                    else if (Equal(c.PositionEnd, segs.First.Value.PositionStart))
                        segs.AddFirst(new Segment(c, false));
                    else 
                        continue; // not connected to list yet
                    
                    curves[curve] = null;
                }
            }

            _segments = new List<Segment>(segs);


            _length = 0;
            foreach (Segment seg in _segments)
                _length += seg.Length;

            // check if all curves were embedded
            return segs.Count == curves.Count;
        }

        /// <summary>
        /// Keeps objects of the listed class names in their original order and drops everything
        /// else before chaining.
        /// </summary>
        private List<ICADdyOpCurve> FilterCurves(CADdyOpObjectList objs)
        {
            List<ICADdyOpCurve> straightCurves = new List<ICADdyOpCurve>();
            foreach (ICADdyObject obj in objs)
            {
                if (obj.ClassInfo.Name.Equals("XOpStraSeg2") ||
                    obj.ClassInfo.Name.Equals("XOpCirSeg2") ||
                    obj.ClassInfo.Name.Equals("XOpEllSeg2") ||
                    obj.ClassInfo.Name.Equals("XOpSplSeg2") ||
                    obj.ClassInfo.Name.Equals("XOpStraight") ||
                    obj.ClassInfo.Name.Equals("XOpPolyLine2") ||
                    obj.ClassInfo.Name.Equals("XOpAxis2"))
                    straightCurves.Add(obj as ICADdyOpCurve);
            }
            return straightCurves;
        }

        /// <summary>
        /// Point comparison uses CADdy.MinDist, while EPS only guards zero-length segments.
        /// </summary>
        private bool Equal(CADdy2DPosition pos1, CADdy2DPosition pos2)
        {
            return Math.Abs(pos1.Difference(pos2).Length) < CADdy.MinDist;
        }


    }
}
