using System;
using System.Collections.Generic;
using System.Linq;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Looks at the arrangement of picked symbols or points: their order, the prototype and its
    /// rotation, and coordinates in a frame of their own.
    /// </summary>
    internal class GridAnalyser
    {
        /// <summary>
        /// One object: its position (_x, _y), an angle (_a, degrees), and its coordinates (_p, _q)
        /// in a frame that CalcParameters sets.
        /// </summary>
        internal class GridItemInfo
        {
            internal ICADdyOpObject _obj;
            internal double _x;
            internal double _y;
            internal double _a;
            internal double _p;
            internal double _q;

            internal GridItemInfo(ICADdyOpObject obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// The prototype (_obj) and its rotation in degrees; _isPolar when the symbols turn from
        /// one to the next, by _angle degrees from the first to the last.
        /// </summary>
        internal class Result
        {
            internal ICADdyOpObject _obj;
            internal double _rotation;
            internal bool _isPolar;
            internal double _angle;
        }

        private GridItemInfo[] _items;

        internal GridAnalyser(GridItemInfo[] items)
        {
            _items = items;
        }

        /// <summary>
        /// Sets _p and _q of the items: their distances from origin along the directions of vecX
        /// and vecY.
        /// </summary>
        internal void CalcParameters(GridItemInfo[] items, CADdy2DPosition origin, CADdy2DVector vecX, CADdy2DVector vecY)
        {
            foreach (GridItemInfo info in items)
            {
                double dx = info._x - origin.X;
                double dy = info._y - origin.Y;
                info._p = (dx * vecX.X + dy * vecX.Y) / vecX.Length;
                info._q = (dx * vecY.X + dy * vecY.Y) / vecY.Length;
            }
        }

        private static GridItemInfo Info(ICADdyOpObject obj)
        {
            GridItemInfo info = new GridItemInfo(obj);
            ICADdyOp2DSymbol symbol = obj as ICADdyOp2DSymbol;
            if (symbol != null)
            {
                CADdy2DBox box = (symbol as ICADdyOp2DElement).Box2D;
                info._x = 0.5 * (box.dLowX + box.dHighX);
                info._y = 0.5 * (box.dLowY + box.dHighY);
                CADdy2DVector axis = CADdy.DataTypesManager.Create2DVector(1.0, 0.0);
                axis.Transform(symbol.Transformation);
                info._a = axis.Angle.Grad;
            }
            return info;
        }

        /// <summary>
        /// The symbols of the selection, row by row from the bottom and from left to right in a
        /// row; other objects are left out.
        /// </summary>
        internal static CADdyOpObjectList SortSelection(CADdyOpObjectList selection)
        {
            List<GridItemInfo> infos = new List<GridItemInfo>();
            foreach (ICADdyOpObject obj in selection)
            {
                if (obj is ICADdyOp2DSymbol)
                {
                    infos.Add(Info(obj));
                }
            }
            CADdyOpObjectList sorted = CADdy.ModelManager.CreateOpObjectList();
            foreach (GridItemInfo info in infos.OrderBy(i => Math.Round(i._y / CADdy.MinDist)).ThenBy(i => i._x))
            {
                sorted.Add(info._obj);
            }
            return sorted;
        }

        /// <summary>
        /// The first symbol is the prototype; null without symbols.
        /// </summary>
        internal static Result AnalyseSelectedSymbols(CADdyOpObjectList selection)
        {
            if (selection.Count == 0)
            {
                return null;
            }
            GridItemInfo first = Info(selection[1]);
            GridItemInfo last = Info(selection[selection.Count]);
            Result result = new Result();
            result._obj = first._obj;
            result._rotation = first._a;
            result._angle = last._a - first._a;
            result._isPolar = Math.Abs(result._angle) > CADdy.MinAngle * 180.0 / Math.PI;
            return result;
        }
    }
}
