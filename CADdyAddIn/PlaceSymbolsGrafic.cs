using System.Collections.Generic;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Shows the copies of a PlaceSymbolsList as temporary graphics on the sketchboard: one by
    /// one, or in block mode all in one group.
    /// </summary>
    internal class PlaceSymbolsGrafic
    {
        private bool _blockMode;
        private List<object> _shown = new List<object>();
        private ICADdyParent _block;

        internal void ToggleBlockMode()
        {
            Reset();
            _blockMode = !_blockMode;
        }

        internal void Update(GridProviderInterfaceReader grid, PlaceSymbolsList list)
        {
            Reset();
            if (_blockMode)
            {
                _block = CADdy.Factory2D.CreateOp2DGroup("PlaceSymbols") as ICADdyParent;
                foreach (ICADdyOp2DSymbol symbol in list.Symbols)
                {
                    _block.Add(symbol as ICADdyChild);
                }
                _shown.Add(_block);
            }
            else
            {
                _shown.AddRange(list.Symbols);
            }
            foreach (object obj in _shown)
            {
                CADdy.GraficRefreshManager.AddTemporaryGrafic(CADdy.TargetManager.TargetOp2DSketchboard, obj);
            }
        }

        /// <summary>
        /// Takes the copies off the screen; they stay with the list.
        /// </summary>
        internal void Reset()
        {
            foreach (object obj in _shown)
            {
                CADdy.GraficRefreshManager.RemoveTemporaryGrafic(CADdy.TargetManager.TargetOp2DSketchboard, obj);
            }
            _shown.Clear();
            if (_block != null)
            {
                while (_block.First != null)
                {
                    _block.Remove(_block.First);
                }
                (_block as ICADdyObject).Delete();
                _block = null;
            }
        }
    }
}
