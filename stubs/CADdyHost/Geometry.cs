// CAD host stand-in: plane geometry of polygons and segments.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CADdyHost
{
    static class Geometry
    {
        const double Eps = 1e-9;

        /// <summary>The signed area (counter-clockwise positive) and the centre of gravity.</summary>
        internal static double Area(List<Position2D> polygon, out double cx, out double cy)
        {
            double area = 0;
            cx = cy = 0;
            for (int i = 0; i < polygon.Count; i++)
            {
                Position2D a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                double cross = a.X * b.Y - b.X * a.Y;
                area += cross;
                cx += (a.X + b.X) * cross;
                cy += (a.Y + b.Y) * cross;
            }
            area /= 2;
            if (Math.Abs(area) > Eps)
            {
                cx /= 6 * area;
                cy /= 6 * area;
            }
            return area;
        }

        /// <summary>True when the point lies inside the polygon or on its boundary.</summary>
        internal static bool Inside(List<Position2D> polygon, double x, double y)
        {
            return OnBoundary(polygon, x, y) || StrictlyInside(polygon, x, y);
        }

        static bool StrictlyInside(List<Position2D> polygon, double x, double y)
        {
            if (OnBoundary(polygon, x, y))
                return false;
            bool inside = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                Position2D a = polygon[i], b = polygon[j];
                if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        static bool OnBoundary(List<Position2D> polygon, double x, double y)
        {
            var p = new Position2D(x, y);
            for (int i = 0; i < polygon.Count; i++)
            {
                Position2D c = Closest(polygon[i], polygon[(i + 1) % polygon.Count], p);
                if (Math.Abs(c.X - x) < 1e-7 && Math.Abs(c.Y - y) < 1e-7)
                    return true;
            }
            return false;
        }

        /// <summary>The point of segment a-b closest to p.</summary>
        internal static Position2D Closest(Position2D a, Position2D b, Position2D p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, length2 = dx * dx + dy * dy;
            double t = length2 < Eps ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length2));
            return new Position2D(a.X + t * dx, a.Y + t * dy);
        }

        static double Distance(Position2D a, Position2D b) { return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)); }

        /// <summary>The shortest distance between the segments a1-a2 and b1-b2.</summary>
        internal static double SegmentDistance(Position2D a1, Position2D a2, Position2D b1, Position2D b2)
        {
            if (ProperCross(a1, a2, b1, b2))
                return 0;
            return new[] { Distance(a1, Closest(b1, b2, a1)), Distance(a2, Closest(b1, b2, a2)),
                           Distance(b1, Closest(a1, a2, b1)), Distance(b2, Closest(a1, a2, b2)) }.Min();
        }

        static double Cross(Position2D o, Position2D a, Position2D b) { return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X); }

        /// <summary>True when the segments cross each other in a point inside both.</summary>
        static bool ProperCross(Position2D a1, Position2D a2, Position2D b1, Position2D b2)
        {
            double d1 = Cross(b1, b2, a1), d2 = Cross(b1, b2, a2), d3 = Cross(a1, a2, b1), d4 = Cross(a1, a2, b2);
            return ((d1 > Eps && d2 < -Eps) || (d1 < -Eps && d2 > Eps)) && ((d3 > Eps && d4 < -Eps) || (d3 < -Eps && d4 > Eps));
        }

        /// <summary>The corners and the midpoints of the edges of a polyline.</summary>
        static IEnumerable<Position2D> Probes(List<Position2D> line, bool closed)
        {
            for (int i = 0; i < line.Count; i++)
            {
                yield return line[i];
                if (closed || i + 1 < line.Count)
                {
                    Position2D b = line[(i + 1) % line.Count];
                    yield return new Position2D((line[i].X + b.X) / 2, (line[i].Y + b.Y) / 2);
                }
            }
        }

        static IEnumerable<Tuple<Position2D, Position2D>> Edges(List<Position2D> line, bool closed)
        {
            for (int i = 0; i + 1 < line.Count || (closed && i < line.Count); i++)
                yield return Tuple.Create(line[i], line[(i + 1) % line.Count]);
        }

        /// <summary>True when the two polygons share some area, not only boundary.</summary>
        internal static bool Overlap(List<Position2D> a, List<Position2D> b)
        {
            if (a.Count < 3 || b.Count < 3)
                return false;
            if (Edges(a, true).Any(e => Edges(b, true).Any(f => ProperCross(e.Item1, e.Item2, f.Item1, f.Item2))))
                return true;
            if (Probes(a, true).Any(p => StrictlyInside(b, p.X, p.Y)) || Probes(b, true).Any(p => StrictlyInside(a, p.X, p.Y)))
                return true;
            double ax, ay, bx, by;
            Area(a, out ax, out ay);
            Area(b, out bx, out by);
            return StrictlyInside(b, ax, ay) || StrictlyInside(a, bx, by);
        }

        /// <summary>True when the polyline runs through the inside of the polygon.</summary>
        internal static bool Crosses(List<Position2D> polygon, List<Position2D> line)
        {
            return Probes(line, false).Any(p => StrictlyInside(polygon, p.X, p.Y))
                || Edges(line, false).Any(e => Edges(polygon, true).Any(f => ProperCross(e.Item1, e.Item2, f.Item1, f.Item2)));
        }
    }
}
