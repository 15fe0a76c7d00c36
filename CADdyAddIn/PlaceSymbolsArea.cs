using System.Collections.Generic;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// The faces that placed symbols have to stay in. They are kept from one placing to the
    /// next for as long as they are in the drawing in work.
    /// </summary>
    internal static class PlaceSymbolsArea
    {
        private static List<CADdyOp2DFace> _includeAreas = new List<CADdyOp2DFace>();

        /// <summary>
        /// Whether the areas restrict the placing.
        /// </summary>
        internal static bool UseArea;

        /// <summary>
        /// Takes up the kept areas again; faces deleted meanwhile are dropped.
        /// </summary>
        internal static void RestoreIncludeExcludeAreas()
        {
            _includeAreas.RemoveAll(face => !InTargetDraft(face as ICADdyChild));
        }

        private static bool InTargetDraft(ICADdyChild child)
        {
            ICADdyParent draft = CADdy.TargetManager.TargetOp2DDraft;
            for (ICADdyParent parent = child.Parent; parent != null; parent = (parent as ICADdyChild).Parent)
            {
                if (parent == draft)
                {
                    return true;
                }
            }
            return false;
        }

        internal static bool ContainsIncludeArea(CADdyOp2DFace face)
        {
            return _includeAreas.Contains(face);
        }

        internal static void AddIncludeArea(CADdyOp2DFace face)
        {
            _includeAreas.Add(face);
        }

        /// <summary>
        /// True when the box may hold a symbol: the areas are not in use or none is given, or
        /// its corners and its middle lie in one area.
        /// </summary>
        internal static bool Allows(CADdy2DBox box)
        {
            RestoreIncludeExcludeAreas();
            if (!UseArea || _includeAreas.Count == 0)
            {
                return true;
            }
            double[,] points = { { box.dLowX, box.dLowY }, { box.dHighX, box.dLowY }, { box.dHighX, box.dHighY }, { box.dLowX, box.dHighY },
                                 { 0.5 * (box.dLowX + box.dHighX), 0.5 * (box.dLowY + box.dHighY) } };
            foreach (CADdyOp2DFace face in _includeAreas)
            {
                bool inside = true;
                for (int i = 0; i < 5 && inside; i++)
                {
                    inside = face.get_PointIn(CADdy.DataTypesManager.Create2DPosition(points[i, 0], points[i, 1])) == 1;
                }
                if (inside)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
