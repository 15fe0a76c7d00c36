using System;
using System.Collections.Generic;
using System.Linq;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Copies of a prototype symbol at the places of a grid: one point of the prototype's box goes
    /// to each place, the copy turned with the grid's x axis and by Rotation (degrees) more.
    /// Finished into the drawing, the copies get their numbers.
    /// </summary>
    internal class PlaceSymbolsList
    {
        /// <summary>
        /// The most symbols one placing makes.
        /// </summary>
        internal const int MaxSymbols = 10000;

        private ICADdyOp2DSymbol _prototype;
        private CADdyOpObjectList _selection;
        private CADdy2DPosition _reference;
        private List<ICADdyOp2DSymbol> _symbols = new List<ICADdyOp2DSymbol>();
        private List<int[]> _places = new List<int[]>();

        internal double Rotation;

        internal bool HasNoPrototype
        {
            get { return _prototype == null; }
        }

        internal List<ICADdyOp2DSymbol> Symbols
        {
            get { return _symbols; }
        }

        /// <summary>
        /// The symbol becomes the prototype; the picked objects stay highlighted meanwhile.
        /// </summary>
        internal void InitPrototype(CADdyOpObjectList selection, ICADdyOp2DSymbol symbol)
        {
            _selection = CADdy.ModelManager.CreateOpObjectList();
            foreach (ICADdyOpObject obj in selection)
            {
                _selection.Add(obj);
            }
            _selection.IsHighlighted = 1;
            _prototype = symbol;
            UpdateReferencePoint(true, true, false);
        }

        internal void ResetPrototype()
        {
            _prototype = null;
            _reference = null;
        }

        /// <summary>
        /// The picked objects are shown as before: highlighted only when they were the host's
        /// global selection.
        /// </summary>
        internal void RestoreSelected(bool globalSelection)
        {
            if (_selection != null)
            {
                _selection.IsHighlighted = globalSelection ? 1 : 0;
                _selection = null;
            }
        }

        private static double[] Turn(double x, double y, double degrees)
        {
            double r = degrees * Math.PI / 180.0;
            return new double[] { x * Math.Cos(r) - y * Math.Sin(r), x * Math.Sin(r) + y * Math.Cos(r) };
        }

        /// <summary>
        /// The box of the prototype in its own coordinates, turned by Rotation: low x, low y, high
        /// x, high y.
        /// </summary>
        private double[] TurnedBox()
        {
            CADdy2DBox box = UtilsSymbols.GetUntransformedBox(_prototype);
            double[] turned = { double.MaxValue, double.MaxValue, double.MinValue, double.MinValue };
            foreach (double x in new double[] { box.dLowX, box.dHighX })
            {
                foreach (double y in new double[] { box.dLowY, box.dHighY })
                {
                    double[] p = Turn(x, y, Rotation);
                    turned[0] = Math.Min(turned[0], p[0]);
                    turned[1] = Math.Min(turned[1], p[1]);
                    turned[2] = Math.Max(turned[2], p[0]);
                    turned[3] = Math.Max(turned[3], p[1]);
                }
            }
            return turned;
        }

        internal void AdaptBox(out double width, out double widthY)
        {
            double[] box = TurnedBox();
            width = box[2] - box[0];
            widthY = box[3] - box[1];
        }

        internal void AdaptBox(GridProviderInterface grid)
        {
            double width, widthY;
            AdaptBox(out width, out widthY);
            grid.WidthX = width;
            grid.WidthY = widthY;
        }

        /// <summary>
        /// The point of the turned box that goes to the places: the middle or the low side in x;
        /// the middle, the high or the low side in y.
        /// </summary>
        internal void UpdateReferencePoint(bool middleX, bool middleY, bool highY)
        {
            double[] box = TurnedBox();
            double x = middleX ? 0.5 * (box[0] + box[2]) : box[0];
            double y = middleY ? 0.5 * (box[1] + box[3]) : (highY ? box[3] : box[1]);
            double[] own = Turn(x, y, -Rotation);
            _reference = CADdy.DataTypesManager.Create2DPosition(own[0], own[1]);
        }

        /// <summary>
        /// A grid fills its cells from its origin, so the low corner goes to the places.
        /// </summary>
        internal void UpdateReferencePoint(GridProviderInterface grid)
        {
            UpdateReferencePoint(false, false, false);
        }

        /// <summary>
        /// Makes or deletes copies of the prototype until there are count.
        /// </summary>
        internal void AdaptSymbolList(int count)
        {
            while (_symbols.Count > count)
            {
                ICADdyOp2DSymbol last = _symbols[_symbols.Count - 1];
                _symbols.RemoveAt(_symbols.Count - 1);
                last.Delete();
            }
            while (_symbols.Count < count)
            {
                _symbols.Add((ICADdyOp2DSymbol)(_prototype as ICADdyObject).Copy());
            }
        }

        /// <summary>
        /// One copy at each place of the grid, row by row (at most MaxSymbols).
        /// </summary>
        internal void UpdateSymbols(GridProviderInterfaceReader grid)
        {
            _places.Clear();
            for (int j = 0; j < grid.CntY; j++)
            {
                for (int i = 0; i < grid.GetCntX(j) && _places.Count < MaxSymbols; i++)
                {
                    _places.Add(new int[] { i, j });
                }
            }
            AdaptSymbolList(_places.Count);
            for (int k = 0; k < _places.Count; k++)
            {
                int i = _places[k][0], j = _places[k][1];
                CADdyAngleRel angle = CADdy.DataTypesManager.CreateAngleRel(grid.GetVectorX(i, j).Grad + Rotation);
                _symbols[k].Transformation = UtilsSymbols.calcPlaceTransformation(_reference, grid.GetCoord(i, j).sCADdy2DPosition(), angle, 1.0, 1.0);
            }
        }

        internal bool CheckMax(int cnt)
        {
            return cnt <= MaxSymbols;
        }

        /// <summary>
        /// Puts the copies that the include areas allow into the drawing, each with its number in
        /// the attribute "Number"; the others are deleted. removeSha deletes the prototype too.
        /// </summary>
        internal void FinishSymbolList(GridProviderInterfaceReader grid, RenumberTool renumberTool, bool removeSha, bool globalSelection)
        {
            UpdateSymbols(grid);
            ICADdyParent sketchboard = CADdy.TargetManager.TargetOp2DSketchboard;
            List<int> kept = new List<int>();
            for (int k = 0; k < _symbols.Count; k++)
            {
                if (PlaceSymbolsArea.Allows((_symbols[k] as ICADdyOp2DElement).Box2D))
                {
                    sketchboard.Add(_symbols[k] as ICADdyChild);
                    kept.Add(k);
                }
                else
                {
                    _symbols[k].Delete();
                }
            }
            foreach (KeyValuePair<int, int> number in Numbers(kept, renumberTool))
            {
                UtilsAttributes.SetAttribute(_symbols[number.Key] as ICADdyOpObject, "Number", UtilsDlg.FormatInteger(number.Value));
            }
            _symbols.Clear();
            _places.Clear();
            if (removeSha)
            {
                _prototype.Delete();
            }
            ResetPrototype();
            RestoreSelected(globalSelection);
        }

        /// <summary>
        /// The number of each copy: rows forward, backward, or each row on its own from the start
        /// number; in a row from the left or the right, in turn from the outside in (OUTER) or
        /// from the middle out (INNER).
        /// </summary>
        private Dictionary<int, int> Numbers(List<int> copies, RenumberTool tool)
        {
            Dictionary<int, int> numbers = new Dictionary<int, int>();
            IEnumerable<IGrouping<int, int>> rows = copies.GroupBy(k => _places[k][1]).OrderBy(row => row.Key);
            if (tool.ModeRows == RenumberTool.RenumberModeRows.BACKWARD)
            {
                rows = rows.Reverse();
            }
            int number = tool.StartNumber;
            foreach (IGrouping<int, int> row in rows)
            {
                if (tool.ModeRows == RenumberTool.RenumberModeRows.PER_ROW)
                {
                    number = tool.StartNumber;
                }
                List<int> inRow = row.OrderBy(k => _places[k][0]).ToList();
                if (tool.ModeInRow == RenumberTool.RenumberModeInRow.RIGHT)
                {
                    inRow.Reverse();
                }
                List<int> order = new List<int>();
                for (int left = 0, right = inRow.Count - 1; left <= right; left++, right--)
                {
                    order.Add(inRow[left]);
                    if (left != right)
                    {
                        order.Add(inRow[right]);
                    }
                }
                if (tool.ModeAlternate == RenumberTool.RenumberModeAlternate.NORMAL)
                {
                    order = inRow;
                }
                else if (tool.ModeAlternate == RenumberTool.RenumberModeAlternate.INNER)
                {
                    order.Reverse();
                }
                foreach (int k in order)
                {
                    numbers[k] = number++;
                }
            }
            return numbers;
        }
    }
}
