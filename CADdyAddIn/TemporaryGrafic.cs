/*
 * Holds a temporary 2D group on the sketchboard for live preview. Objects are added to the group,
 * and Show registers it as temporary graphic and starts dynamic mode on it. Hide undoes that, and
 * Reset also deletes the group and everything below it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CADDYFRAMELib;
using CADDYMODELLib;
using CADDYDATATYPESLib;


namespace CADdyAddIn
{
    class TemporaryGrafic
    {
        ICADdyParent _sketchboard;
        ICADdyParent _groupTemp;
        
        internal TemporaryGrafic()
        {
            _sketchboard = (ICADdyParent)(object)CADdy.TargetManager.TargetOp2DSketchboard;
            _groupTemp = CADdy.Factory2D.CreateOp2DGroup("x") as ICADdyParent;
        }
        /// <summary>
        /// The group reference is nulled afterward, so a repeated Reset does nothing.
        /// </summary>
        internal void Reset()
        {
            if (_groupTemp != null)
            {
                CADdy.GraficRefreshManager.ExitDynamicMode();
                CADdy.GraficRefreshManager.RemoveTemporaryGrafic(_sketchboard, _groupTemp as ICADdyObject);
                DeleteSubtree(_groupTemp);
                _groupTemp = null;
            }
        }
        internal void Add(ICADdyChild obj)
        {
            _groupTemp.Add(obj);
        }
        internal void Remove(ICADdyChild child)
        {
            _groupTemp.Remove(child);
        }
        internal void Show()
        {
            CADdy.GraficRefreshManager.AddTemporaryGrafic(_sketchboard, _groupTemp as ICADdyObject);
            CADdy.GraficRefreshManager.InitDynamicMode(_groupTemp);
        }
        internal void Hide()
        {
           CADdy.GraficRefreshManager.ExitDynamicMode();
           CADdy.GraficRefreshManager.RemoveTemporaryGrafic(_sketchboard, _groupTemp as ICADdyObject);
        }
        private static void DeleteSubtree(ICADdyParent parent)
        {
            DeleteSubtree(parent, true);
        }
        private static void DeleteSubtree(ICADdyParent parent, bool inclusive)
        {
            // First is read again after each recursive delete instead of stepping to a sibling.
            // Every child is cast to ICADdyParent and deleted depth-first.
            for (ICADdyChild it = parent.First; it != null; it = parent.First)
                DeleteSubtree((ICADdyParent)it, true);
            if (inclusive)
                (parent as ICADdyObject).Delete();
        }


    }
}
