/*
 * Runs a two-step interactive command that fills a picked face with a rectangular grid of copies
 * of a picked 2D symbol. The first single-object selection is checked by GridAnalyser, and
 * mirrored symbols are refused. Its box size is recorded, and the prototype list and preview
 * graphic are built from it. The second selection must be a face. The straight edge nearest the
 * pick point sets the grid direction, and the bounds of the face's edge start points in that
 * direction give four corners. These corners fix the grid's origin, angles, offsets and lengths
 * before the symbol list is finished. _state switches between the two steps, and a selection
 * filter limits picks to symbols and faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CADDYFRAMELib;
using CADDYMODELLib;
using CADDYDATATYPESLib;
using System.Windows.Forms;
using CADdyAddIn;


namespace CADdyAddIn
{
    /// <summary>
    /// Keeps the prototype list, its preview graphic and one grid object alive across both
    /// selection events, so the area step reuses what the symbol step prepared.
    /// </summary>
    class ActPlaceSymbolsSimple : ActionBase
    {

        internal enum State
        {
            SELECT_SYMBOL,
            SELECT_AREA
        }
        /// <summary>
        /// Only NextState changes this; ActionSelection advances it after an accepted symbol pick,
        /// and ActionPoint2D sends it back.
        /// </summary>
        internal State _state = State.SELECT_SYMBOL;

 

        private RenumberTool _renumberTool;
        private PlaceSymbolsList _placeSymbolsList;
        private PlaceSymbolsGrafic _placeSymbolsGrafic;
        private GridProviderMatrix _rect;
        /// <summary>
        /// Refers to the same GridProviderMatrix as _rect; every grid setting below goes through
        /// this interface field.
        /// </summary>
        internal GridProviderInterface _grid;

        private ICADdyPointDefFilter _pointDefFilter;
        private ICADdySelectionFilter _selectionFilter;
        private bool _globalSelection;
        /// <summary>
        /// Measured from the symbol's box in the symbol step; the area step uses them as the base
        /// of the grid offsets.
        /// </summary>
        private double _symbolWidth, _symbolHeight;

        public ActPlaceSymbolsSimple() : base(0, 0) { }


        public ActPlaceSymbolsSimple(int pCmd, int pData):base(pCmd, pData)
        {
            _rect = new GridProviderMatrix();
            _grid = _rect;

            _placeSymbolsList = new PlaceSymbolsList();
            _placeSymbolsGrafic = new PlaceSymbolsGrafic();
            _renumberTool = new RenumberTool();

            // The constructor sets the static area options before anything is picked, and it
            // installs the filter so the first pick is already limited to symbols and faces.
            PlaceSymbolsArea.UseArea = true;
            PlaceSymbolsArea.RestoreIncludeExcludeAreas();

            _state = State.SELECT_SYMBOL;
            SetSelectionFilter();

        }

        public override int ActionSelection(ICADdySelectionEvent sICADdySelectionEvent)
        {
            Console.WriteLine("ActionSelection");
            CADdyOpObjectList selection = sICADdySelectionEvent.SelectionList;
            // Kept until FinishSymbolList consumes it, then reset to false.
            _globalSelection = (sICADdySelectionEvent.IsGlobalSelection == 1);

            // Empty and multi-object selections are ignored in both states without changing
            // _state.
            if (selection.Count == 0)
            {
                return 0;
            }

            if (selection.Count > 1)
            {
                return 0;
            }

            switch (_state)
            {
                case State.SELECT_SYMBOL:
                    {

                        selection = GridAnalyser.SortSelection(selection);

                        GridAnalyser.Result r = GridAnalyser.AnalyseSelectedSymbols(selection);
                        if (r == null)
                        {
                            return 0;
                        }

                        // Polar results turning by more than 180 degrees in either direction are
                        // refused, and the command stays in the symbol step.
                        if (r._isPolar && Math.Abs(r._angle) > 180)
                        {
                            return 0;
                        }

                        CADdyOp2DSymbol s = (CADdyOp2DSymbol)r._obj;

                        CADDYDATATYPESLib.CADdy2DBox box = s.Box2D;

                        // Box low (2,1) and high (7,4) give a width of 5 and a height of 3.
                        _symbolWidth = box.dHighX - box.dLowX;
                        _symbolHeight = box.dHighY - box.dLowY;

                        // Mirrored symbols are rejected with an error message, and _state stays
                        // SELECT_SYMBOL.
                        if (s.Transformation.get_PreservesOrientation(CADdy.ModelManager.GlobalResolution) == 0)
                        {
                            String msg = MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Error.mirroredSymbol");
                            CADdy.UIManager.Error(msg);
                            return 0;
                        }

                        // The filter is dropped while the prototype is built and installed again
                        // before the face pick.
                        RemoveSelectionFilter();

                        _placeSymbolsList.Rotation = r._rotation;
                        _placeSymbolsList.InitPrototype(selection, s);
                        _placeSymbolsList.AdaptBox(_grid);

                        _placeSymbolsList.UpdateReferencePoint(_grid);
                        _placeSymbolsList.UpdateSymbols(_grid);
                        _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);

                        SetSelectionFilter();
                        // Reached only when every check above has passed, so the area step always
                        // has a prototype and a symbol size.
                        _state = NextState();
                        break;
                    }
                case State.SELECT_AREA:
                    {
                        CADdy2DPosition BL, BR, TR, TL;
                        // All four corners stay at (0,0) unless a face with straight edges was
                        // picked.
                        AnalyzeSelectedArea(selection, sICADdySelectionEvent.Position2D, out BL, out BR, out TR, out TL);


                        // The bottom-left corner becomes the grid origin, and the bottom edge
                        // BR−BL gives the X angle, with Y perpendicular to it.
                        _grid.OriginX = BL.X;
                        _grid.OriginY = BL.Y;
                        _grid.KeepOriginX = true;
                        _grid.KeepOriginY = true;

                        // Diagonal from the grid origin to the top-right corner, which gets split
                        // along the two axes below.
                        Vector2D vec = new Position2D(TR.X, TR.Y) - _grid.Origin;
                        CADdy2DVector vec_a = BR.Difference(BL);
                        _grid.AngleX = vec_a.Angle.Grad;
                        _grid.AngleY = _grid.AngleX + 90;
                        _grid.KeepAngleX = true;
                        _grid.KeepAngleY = true;

                        //nun stehen auch die Achsen fest
                        Vector2D ex = _grid.GetVectorX(0, 0);
                        Vector2D ey = _grid.GetVectorY(0, 0);

                        // Determinant of the grid's unit axes; with AngleY = AngleX + 90 it is
                        // nonzero for unit-length axes, so near zero means the axes are degenerate.
                        // A bottom edge of zero length (a picked symbol, or a face without straight
                        // edges, leaves all corners at 0,0) has no axes either; in both cases the
                        // area step is silently ignored.
                        double det = ex.X * ey.Y - ex.Y * ey.X;

                        if (!(Math.Abs(det) < 1e-4) && vec_a.Length > CADdy.MinDist)
                        {
                            //von TR aus die Vektoren konstruieren, die bis zur X-, Y-Kongruenten gehen, daraus Längen ermitteln
                            double len_y = -(ey % vec) / det;
                            double len_x = (ex % vec) / det;

                            ParaEvent pE = ParaEvent.Current();
                            // Spacing is the symbol size plus the user distance. A width of 5 with
                            // _distX 1 gives OffsetX 6.
                            _grid.OffsetX = _symbolWidth + pE._distX;
                            _grid.OffsetY = _symbolHeight + pE._distY;
                            _grid.KeepOffsetX = true;
                            _grid.KeepOffsetY = true;

                            _grid.LengthX = len_y;
                            _grid.LengthY = len_x;
                            _grid.KeepLengthX = true;
                            _grid.KeepLengthY = true;

                            _placeSymbolsList.UpdateSymbols(_grid);
                            _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                            // The preview is refreshed with the final grid and then reset before
                            // the list is finished.
                            _placeSymbolsGrafic.Reset();

                            bool isPolar = _grid.IsPolar;
                            _placeSymbolsList.FinishSymbolList(_grid,
                                                               _renumberTool,
                                                               isPolar,
                                                               _globalSelection);
                            // _state stays SELECT_AREA, so another face pick places the same
                            // prototype again.
                            _globalSelection = false;
                            RemoveSelectionFilter();
                        }
                        break;
                    }
            }

            return 0;
        }

        public override int ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent)
        {
            switch (_state)
            {
                case State.SELECT_SYMBOL:
                    {

                        return 0;
                    }
                case State.SELECT_AREA:
                    {
                        break;
                    }
            }

            // A point input in SELECT_AREA returns to SELECT_SYMBOL; in SELECT_SYMBOL it changes
            // nothing, so area selection never starts before a symbol is picked.
            _state = NextState();
            return 0;
        }

        /// <summary>
        /// Returns the start point and start angle of every straight segment that defines the face.
        /// Through the out parameters it also returns the start and end of the segment whose
        /// supporting line is nearest to posMouse. Both outs stay null and the array is empty when
        /// the face has no straight segments.
        /// </summary>
        private GridAnalyser.GridItemInfo[] GetDefiningPositions(CADdyOp2DFace face, CADdy2DPosition posMouse, out CADdy2DPosition origin, out CADdy2DPosition posRef)
        {
            CADdyOpObjectList DefObj = face.DefiningOpObjects;
            List<GridAnalyser.GridItemInfo> list = new List<GridAnalyser.GridItemInfo>();
            double cosine = 0;
            origin = null;
            posRef = null;

            // The defining object list is indexed from 1 to Count.
            for (int i = 1; i <= DefObj.Count; i++)
            {
                ICADdyOpObject obj = DefObj[i];
                if (obj is CADdyOp2DStraSeg)
                {
                    CADdyOp2DStraSeg line = (CADdyOp2DStraSeg)obj;

                    CADdy2DVector vec_m_end = line.PositionEnd.Difference(posMouse);
                    CADdy2DVector vec_m_beg = line.PositionStart.Difference(posMouse);
                    CADdy2DVector vec_e_beg = line.PositionEnd.Difference(line.PositionStart);

                    // Heron's formula on the triangle mouse–start–end: a is the half perimeter,
                    // the square root is the area, and b = 2·area/base is the distance from the
                    // mouse to the segment's line. For a segment (0,0)-(4,0) and a mouse at (1,3),
                    // a ≈ 5.70, the area ≈ 6 and b = 3.
                    double a = 0.5 * (vec_m_end.Length + vec_m_beg.Length + vec_e_beg.Length);
                    double b = 2.0 / vec_e_beg.Length * Math.Sqrt(a * (a - vec_m_end.Length) *
                                (a - vec_m_beg.Length) * (a - vec_e_beg.Length));

                    // Zero serves as "no segment yet", so a later segment replaces one whose
                    // distance came out as exactly 0.
                    if (cosine == 0 || b < cosine)
                    {
                        cosine = b;
                        origin = line.PositionStart;
                        posRef = line.PositionEnd;
                    }

                    GridAnalyser.GridItemInfo inf = new GridAnalyser.GridItemInfo(obj);
                    inf._x = line.PositionStart.X;
                    inf._y = line.PositionStart.Y;
                    // Angle of the start position as a vector, read in Grad units.
                    inf._a = line.PositionStart.Angle.Grad;
                    list.Add(inf);
                }
            }

            return list.ToArray();
        }



        /// <summary>
        /// Builds the four corners of the box that bounds the items in the frame set by origin and
        /// posRef, then maps them back to drawing coordinates. A null origin returns four (0,0)
        /// corners.
        /// </summary>
        private CADdy2DPosition[] GetTransformedPositions(GridAnalyser.GridItemInfo[] items, CADdy2DPosition origin, CADdy2DPosition posRef)
        {
            double MinXXX = 0, MinYYY = 0, MaxXXX = 0, MaxYYY = 0;
            CADdy2DPosition BL = CADdy.DataTypesManager.Create2DPosition(MinXXX, MinYYY);
            CADdy2DPosition BR = CADdy.DataTypesManager.Create2DPosition(MaxXXX, MinYYY);
            CADdy2DPosition TR = CADdy.DataTypesManager.Create2DPosition(MaxXXX, MaxYYY);
            CADdy2DPosition TL = CADdy.DataTypesManager.Create2DPosition(MinXXX, MaxYYY);

            CADdy2DTransform xfrm = CADdy.DataTypesManager.Create2DTransform();

            // A non-null origin is set only together with at least one item, so items[0] below
            // exists.
            if (origin != null)
            {
                CADdy2DVector vec = CADdy.DataTypesManager.Create2DVector(posRef.X - origin.X, posRef.Y - origin.Y);
                CADdy2DVector ort = CADdy.DataTypesManager.Create2DVector(-vec.Y, vec.X);

                // CalcParameters is given the frame origin, the edge direction vec and its left
                // perpendicular ort. The loop after it reads each item's _p and _q as coordinates
                // in that frame.
                GridAnalyser anal = new GridAnalyser(items.ToArray());
                anal.CalcParameters(items.ToArray(), origin, vec, ort);

                MinXXX = items[0]._p;
                MinYYY = items[0]._q;
                MaxXXX = items[0]._p;
                MaxYYY = items[0]._q;

                foreach (GridAnalyser.GridItemInfo info in items)
                {
                    if (info._p <= MinXXX) MinXXX = info._p;
                    if (info._p >= MaxXXX) MaxXXX = info._p;
                    if (info._q <= MinYYY) MinYYY = info._q;
                    if (info._q >= MaxYYY) MaxYYY = info._q;
                }

                // The rotation by the edge angle is appended first and the translation to origin
                // second, before the corners are transformed.
                xfrm.AppRotation(vec.Angle.ConvertToAngleRel());
                xfrm.AppTranslation(origin.ConvertTo2DVector());

                BL = CADdy.DataTypesManager.Create2DPosition(MinXXX, MinYYY);
                BR = CADdy.DataTypesManager.Create2DPosition(MaxXXX, MinYYY);
                TR = CADdy.DataTypesManager.Create2DPosition(MaxXXX, MaxYYY);
                TL = CADdy.DataTypesManager.Create2DPosition(MinXXX, MaxYYY);

                BL.Transform(xfrm);
                BR.Transform(xfrm);
                TR.Transform(xfrm);
                TL.Transform(xfrm);
            }

            return new CADdy2DPosition[] { BL, BR, TR, TL };
        }


        /// <summary>
        /// Fills the four corners from the first selected object when it is a face, and registers
        /// the face as an include area. For any other object, all four corners remain (0,0).
        /// </summary>
        private void AnalyzeSelectedArea(CADdyOpObjectList selection, CADdy2DPosition posMouse, out CADdy2DPosition BL,
            out CADdy2DPosition BR, out CADdy2DPosition TR, out CADdy2DPosition TL)
        {
            BL = CADdy.DataTypesManager.Create2DPosition(0, 0);
            BR = CADdy.DataTypesManager.Create2DPosition(0, 0);
            TR = CADdy.DataTypesManager.Create2DPosition(0, 0);
            TL = CADdy.DataTypesManager.Create2DPosition(0, 0);

            // Object lists are 1-based, so this is the first and only selected object.
            ICADdyOpObject obj = selection[1];
            if (obj is CADdyOp2DFace)
            {
                CADdyOp2DFace Face = (CADdyOp2DFace)obj;
                // The check keeps a face picked several times from being added as an include area
                // more than once.
                if (!PlaceSymbolsArea.ContainsIncludeArea(Face))
                {
                    PlaceSymbolsArea.AddIncludeArea(Face);
                }

                CADdy2DPosition origin, posRef;
                GridAnalyser.GridItemInfo[] infos = GetDefiningPositions(Face, posMouse, out origin, out posRef);

                CADdy2DPosition[] pos4 = GetTransformedPositions(infos, origin, posRef);
                BL = pos4[0];
                BR = pos4[1];
                TR = pos4[2];
                TL = pos4[3];                
            }
        }

        /// <summary>
        /// Maps SELECT_SYMBOL to SELECT_AREA, and every other state back to SELECT_SYMBOL.
        /// </summary>
        private State NextState()
        {
            State next = State.SELECT_SYMBOL;
            switch (_state)
            {
                case State.SELECT_SYMBOL:
                    {
                        next = State.SELECT_AREA;
                        break;
                    }
                 
                default:
                    {
                        next = State.SELECT_SYMBOL;
                        break;
                    }

              
            }
            return next;
        }

        /// <summary>
        /// Installs the default point-definition filter and keeps its handle so
        /// RemovePointDefFilter can drop it.
        /// </summary>
        private void SetPointDefFilter()
        {
            _pointDefFilter = CADdy.FrameManager.UsePointDefFilter(tagFLTPOINTDEFFLAG.FLT_PDF_DEFAULT);
        }

        /// <summary>
        /// Clears the handle, then forces a collection and waits for finalizers so the COM filter
        /// object is released now and not at a later collection.
        /// </summary>
        private void RemovePointDefFilter()
        {
            if (_pointDefFilter != null)
            {
                _pointDefFilter = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Limits picks to objects of the classes XOpSymbol and XOpFace, with point selection
        /// excluding lines. This matches the two objects the two steps expect.
        /// </summary>
        private void SetSelectionFilter()
        {
            CADdyClassList typeClass = CADdy.ModelManager.CreateClassList();
            typeClass.Add(CADdy.ModelManager.FindClassByName("XOpSymbol"));
            typeClass.Add(CADdy.ModelManager.FindClassByName("XOpFace"));


            _selectionFilter = CADdy.FrameManager.UseSelectionFilterWithTypes(
                                 tagFLTSELECTIONFLAG.FLT_SF_POINT_SELECTION_EXCLUDES_LINES,
                                 tagFLTSELECTIONFLAG2.FLT_SF2_DEFAULT,
                                 typeClass);
        }

        /// <summary>
        /// Releases the filter the same way as RemovePointDefFilter: it clears the field, then
        /// forces a collection and waits for finalizers.
        /// </summary>
        private void RemoveSelectionFilter()
        {
            if (_selectionFilter != null)
            {
                _selectionFilter = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
