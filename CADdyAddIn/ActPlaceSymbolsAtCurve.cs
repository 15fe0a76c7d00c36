/*
 * Runs an interactive command that places copies of a picked symbol along a reference curve. The
 * curve is either a picked curve, a curve element inside a picked symbol, or a straight segment
 * built from two clicked points. The frame feeds selection, point, mouse-move, value and command
 * events into the Action* overrides. Each handler updates the shared interval provider _grid, the
 * symbol list and the preview. NextState then works out the next step from whatever is still
 * missing and installs the matching prompt and input filter. A final confirming point checks the
 * symbol maximum, writes the symbols and sends a break command to end the interaction.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CADDYMODELLib;
using CADDYFRAMELib;
using CADDYPARTSLib;
using CADDYDATATYPESLib;


namespace CADdyAddIn
{
    /// <summary>
    /// PlaceSymbols along a curve
    /// </summary>
    class ActPlaceSymbolsAtCurve : ActionBase
    {
        /// <summary>
        /// Steps of the interaction. The enum value is never incremented; NextState picks the step
        /// from the curve, the prototype and the _grid flags that are present.
        /// </summary>
        private enum State
        {
            SELECT_CURVE = 0,
            SELECT_POINT1,
            SELECT_POINT2,
            SELECT_SYMBOL,
            ROW_POINT,
            SHIFT_ROW,
            FIXED
        }

        /// <summary>
        /// Current step. It is assigned only from the return value of NextState, so the prompt and
        /// filters installed there always match it.
        /// </summary>
        private State _state;
        /// <summary>
        /// Chooses between picking an existing curve (true) and defining a straight line by two
        /// clicked points (false). It is set once in the constructor.
        /// </summary>
        private bool _selectCurve = false;
        /// <summary>
        /// Remembered so the same dialog tab can be selected again whenever the dialog is reopened
        /// in ActionSelection or ActionCommand.
        /// </summary>
        private string _tabPage = "";
        private RenumberTool _renumberTool;
        private PlaceSymbolsList _placeSymbolsList;
        private PlaceSymbolsGrafic _placeSymbolsGrafic;
        /// <summary>
        /// Straight segment built from the two clicked points in line mode. ResetTemporaryGrafic
        /// deletes it.
        /// </summary>
        private CADdyOp2DStraSeg _line;
        /// <summary>
        /// Transformed copy of a curve found inside a selected symbol. This action owns it: it is
        /// deleted on break, on destroy and before every new search in FindCurveInSymbol.
        /// </summary>
        private ICADdyOpCurve _copy;
        /// <summary>
        /// Preview markers at the start and end of the reference curve. They are added to _grafic
        /// and deleted by ResetTemporaryGrafic.
        /// </summary>
        private CADdyOp2DPoint _start;
        private CADdyOp2DPoint _end;
        /// <summary>
        /// Input filters for point definition, symbol selection and curve selection. Each is held
        /// in a field only while it is active, and NextState keeps at most one of them set.
        /// </summary>
        private ICADdyPointDefFilter _pointDefFilter;
        private ICADdySelectionFilter _selectionFilter;
        private ICADdySelectionFilter _selectionFilterCurve = null;

        /// <summary>
        /// Scratch position reused by every mouse projection, so a move event needs no new position
        /// object.
        /// </summary>
        CADDYDATATYPESLib.CADdy2DPosition _pos1 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
        CADDYDATATYPESLib.CADdy2DPosition _pos2 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
        /// <summary>
        /// First clicked point in line mode. It is kept until the second click builds _line from it
        /// and _point2.
        /// </summary>
        CADDYDATATYPESLib.CADdy2DPosition _point1 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
        CADDYDATATYPESLib.CADdy2DPosition _point2 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
        CADDYDATATYPESLib.CADdy2DVector _vec = CADdy.DataTypesManager.Create2DVector(0.0, 0.0);
        
        /// <summary>
        /// Temporary preview holding the start and end markers. It is hidden before markers change
        /// and shown again afterwards.
        /// </summary>
        TemporaryGrafic _grafic = new TemporaryGrafic();
        /// <summary>
        /// Holds the reference curve and all layout values (count, offset, curve offset, start
        /// ratio, symbol widths). These are read by NextState and by the symbol list and preview
        /// updates.
        /// </summary>
        internal IntervalProviderCurve _grid = new IntervalProviderCurve();    
        /// <summary>
        /// Whether the last selection event was global. It is handed to RestoreSelected or
        /// FinishSymbolList and reset to false right after each use.
        /// </summary>
        private bool _globalSelection = false;

        /// <summary>
        /// While this keeper vetoes, ActionDynamic2D ignores mouse moves, so the status dialog can
        /// keep the focus.
        /// </summary>
        private UtilsDlg.FocusKeeper _focusKeeper = null;


        /// <summary>
        /// Constructor
        /// </summary>
        public ActPlaceSymbolsAtCurve() : base(0, 0)
        {
            // create message pool for local messages
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.selectSymbol", "Bitte selektieren Sie ein Symbol");
            // This constructor only registers the prompt and error texts used by NextState,
            // ActionSelection and ActionPoint2D. It creates no list, preview or tools.
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.selectCurve", "Bitte selektieren Sie eine Bezugslinie");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.selectStartPoint", "Bitte definieren Sie den Startpunkt");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.selectEndPoint", "Bitte definieren Sie den Endpunkt");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.placeSymbol", "Bitte setzen Sie das erste Symbol");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.defineCount", "Bitte wählen Sie die Anzahl der Symbole");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.defineCurveOffset", "Bitte wählen Sie den Abstand von der Bezugslinie");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.selectShift", "Bitte definieren Sie die Position des 1. Symbos");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Prompt.confirmFixedData", "Bitte bestätigen Sie die Einstellungen oder brechen ab");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Error.mirroredSymbol", "Gespiegelte Symbole können nicht bearbeitet werden!");
            CADdyAddIn.MessagePoolBase.ThePool.AddMessage("ActPlaceSymbolsAtCurve.Error.maximumExceeded", "Zuviele Symbole in einer Aufstellung! Reduzieren Sie die Anzahl der Reihen oder pro Reihe.");        
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pCmd"></param>
        /// <param name="pData"></param>
        public ActPlaceSymbolsAtCurve(int pCmd, int pData, bool selectCurve)
            : base(pCmd, pData)
        {
            // The list, preview and renumber tool are created before anything else, because
            // NextState and the later handlers use them.
            _focusKeeper = new UtilsDlg.FocusKeeper();
            _placeSymbolsList = new PlaceSymbolsList();
            _placeSymbolsGrafic = new PlaceSymbolsGrafic();
            _renumberTool = new RenumberTool();

            // create one-to-many symbol bundle
            _placeSymbolsGrafic.ToggleBlockMode();

            // Fixed for the lifetime of the action. NextState reads it whenever no curve is set.
            _selectCurve = selectCurve;

            // The dialog tab follows the mode, so curve mode and line mode each show their own
            // settings.
            SelectTab( selectCurve ? "tabPageAtCurve" : "tabPageAtLine");

            //
            // init from user env
            //
            ParaEvent para = ParaEvent.Current();
            // Renumbering settings start from the current user parameters and can later be changed
            // through ActionValue.
            _renumberTool.ModeAlternate = para._renumberModeAlternate;
            _renumberTool.ModeInRow = para._renumberModeInRow;
            _renumberTool.ModeRows = para._renumberModeRows;
            _renumberTool.StartNumber = para._startNumber;
            // Initial layout is five symbols with no distance from the curve and a start ratio of
            // 0. The Keep flags are set before NextState so its first decision already sees them.
            _grid.Cnt = 5;
            _grid.CurveOffset = 0.0;
            _grid.KeepCurveOffset = true;
            _grid.StartRatio = 0.0;
            _grid.KeepStartRatio = true;
            // All preview fields are still null here, and DeleteObject skips null, so this call
            // only clears the fields.
            ResetTemporaryGrafic();
            // No curve exists yet. In curve mode this yields SELECT_CURVE. In line mode _state is
            // still its default SELECT_CURVE, which is not SELECT_POINT1, so the start point is
            // asked for first.
            _state = NextState();
        }

        /// <summary>
        /// Stores the tab name for later reopening and forwards it to the dialog.
        /// </summary>
        public void SelectTab(string tabPage)
        {
            _tabPage = tabPage;
            DlgPlaceSymbolsAtCurve.SelectTab(tabPage);
        }

        //
        // general interaction methods
        //
        #region COMMON INTERACTION
        /// <summary>
        /// Destructor (Deletes TemporaryGrafic instance)
        /// </summary>
        public override int ActionDestroy()
        {
            // The dialog is closed first and the prompt reset, so no further dialog updates reach
            // this action while the preview and list are torn down.
            DlgPlaceSymbolsAtCurve.CloseDialog();

            ((CADDYFRAMELib.ICADdyPrompt)CADdy.FrameManager.Prompt).Reset();
            // All three filters are removed, since the action may end in any state.
            RemovePointDefFilter();
            RemoveSelectionFilter();
            RemoveCurveSelectionFilter();
            DeleteObject(_copy);
            _copy = null;

            // The preview is hidden before its objects are deleted, then the symbol preview is
            // reset.
            _grafic.Hide();
            ResetTemporaryGrafic();
            _placeSymbolsGrafic.Reset();


            // cleanup
            _placeSymbolsList.AdaptSymbolList(0);
            // The list is shrunk to zero symbols and the prototype reset before the saved
            // selection is restored with the global flag.
            _placeSymbolsList.ResetPrototype();
            _placeSymbolsList.RestoreSelected(_globalSelection);

            _globalSelection = false;

            // The base class finishes the teardown after the local cleanup.
            return base.ActionDestroy();
        }

        /// <summary>
        /// Do break action
        /// </summary>
        /// <param name="breakEvent"></param>
        /// <returns>1 for valid break, 0 for invalid break</returns>
        public override int ActionBreak(CADDYFRAMELib.ICADdyBreakEvent breakEvent)
        {
            // Break steps back one phase. The returned 1 or 0 tells whether the break was
            // accepted.
            switch (_state)
            {
                // Curve and point selection have nothing to undo, and a FIXED layout is not undone
                // either, so the break is refused with 0.
                case State.SELECT_CURVE:
                case State.SELECT_POINT1:
                case State.SELECT_POINT2:
                case State.FIXED:
                    return 0;   // not possible
                // Clearing the curve sends NextState back to curve or start point selection. The
                // copied curve and the markers are deleted so they do not stay in the drawing.
                case State.SELECT_SYMBOL:
                    _grid.Curve = null;
                    DeleteObject(_copy);
                    _copy = null;
                    _grafic.Hide();
                    ResetTemporaryGrafic();
                    _placeSymbolsGrafic.Reset();
                    _state = NextState();
                    return 1;
                // Dropping the prototype and the preview returns to the phase before placement.
                // NextState then picks the step again from the curve and prototype that remain.
                case State.ROW_POINT:
                case State.SHIFT_ROW:
                    _grafic.Hide();
                    ResetTemporaryGrafic();
                    _placeSymbolsGrafic.Reset();
                    _placeSymbolsList.AdaptSymbolList(0);
                    _placeSymbolsList.ResetPrototype();
                    _placeSymbolsList.RestoreSelected(_globalSelection);
                    _globalSelection = false;
                    _state = NextState();
                    return 1;
            }
            return 0;
        }


        /// <summary>
        /// Adapt selection
        /// </summary>
        /// <param name="sICADdySelectionEvent">The new selection</param>
        /// <returns>Returns always 0</returns>
        public override int ActionSelection(CADDYFRAMELib.ICADdySelectionEvent sICADdySelectionEvent)
        {            
            Console.WriteLine("ActionSelection");
            
            // The global flag is recorded before the empty check, so even an empty selection
            // updates it.
            CADdyOpObjectList selection = sICADdySelectionEvent.SelectionList;
            _globalSelection = (sICADdySelectionEvent.IsGlobalSelection == 1);

            // An empty selection changes nothing and keeps the current step.
            if (selection.Count == 0)
            {
                return 0;
            }

            switch (_state)
            {
                // FindCurveInSymbol first deletes any earlier _copy. When the clicked symbol
                // contains a curve element, the grid uses the new transformed copy; otherwise the
                // whole selection becomes the curve.
                case State.SELECT_CURVE:
                    if (sICADdySelectionEvent.SelectionList.Count > 0)
                    {
                        ICADdyObject obj = selection[1] as ICADdyObject;
                        if (FindCurveInSymbol(obj, sICADdySelectionEvent.Position2D, ref _copy))
                        {
                            _grid.Curve = new OpCurves(_copy);
                        }
                        else
                        {
                            _grid.Curve = new OpCurves(selection);
                        }
                        // Markers are placed at the curve's start and end positions so the
                        // direction of the curve is visible in the preview.
                        _grafic.Hide();
                        _start = CADdy.Factory2D.CreateOp2DPoint(_grid.Curve.PositionStart);
                        _grafic.Add(_start as ICADdyChild);
                        _end = CADdy.Factory2D.CreateOp2DPoint(_grid.Curve.PositionEnd);
                        _grafic.Add(_end as ICADdyChild);
                        _grafic.Show();
                    }
                    // With a curve now set, NextState moves on to symbol selection while no
                    // prototype exists.
                    _state = NextState();
                    break;
                case State.SELECT_SYMBOL:
                    // PreservesOrientation returning 0 marks a mirrored transformation. Such
                    // symbols are rejected with an error and the step stays SELECT_SYMBOL, so
                    // another symbol can be picked.
                    CADdyOp2DSymbol symbol  = selection[1] as CADdyOp2DSymbol;
                    if (symbol.Transformation.get_PreservesOrientation(CADdy.ModelManager.GlobalResolution) == 0)
                    {
                        string message = MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Error.mirroredSymbol");
                        CADdy.UIManager.Error(message);
                        return 0;
                    }
                    // The symbol-only filter is removed before the prototype is set up. NextState
                    // installs the filter for the next step.
                    RemoveSelectionFilter();
                    // Every new prototype starts unrotated. The "rotate" value can change this
                    // later.
                    _placeSymbolsList.Rotation = 0.0;
                    _placeSymbolsList.InitPrototype(selection, symbol);
                    double width, widthY;
                    // The prototype's box gives the X and Y widths that the grid uses for spacing
                    // and for CalcMinOffset.
                    _placeSymbolsList.AdaptBox(out width, out widthY);
                    _grid.WidthX = width;
                    _grid.WidthY = widthY;
                    // The reference point is updated and a first layout is computed and drawn
                    // before the step changes, so the user sees the symbols at once.
                    _placeSymbolsList.UpdateReferencePoint(true, false, false);
                    _placeSymbolsList.UpdateSymbols(_grid);
                    _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                    _state = NextState();
                    // The dialog is opened only once a prototype exists, and the remembered tab is
                    // selected again after opening.
                    DlgPlaceSymbolsAtCurve.ShowDialog(this);
                    DlgPlaceSymbolsAtCurve.SelectTab(_tabPage);
                    DlgPlaceSymbolsAtCurve.UpdateDialog();
                    _grafic.Show();
                    break;
                case State.ROW_POINT:
                case State.SHIFT_ROW:
                    break;
            }
            return 0;
        }


        /// <summary>
        /// Adapt dynamic parameters
        /// </summary>
        /// <param name="sICADdyDynamic2DEvent">Dynamic event</param>
        /// <returns>Returns 1 while the focus is kept, otherwise 0</returns>
        public override int ActionDynamic2D(CADDYFRAMELib.ICADdyDynamic2DEvent sICADdyDynamic2DEvent)
        {
            // Returning 1 while the focus is held skips all preview work for this move.
            if (_focusKeeper.IsVetoed())
            {
                return 1;
            }
			
            Console.WriteLine("ActionDynamic2D: ({0},{1})", sICADdyDynamic2DEvent.XPosition, sICADdyDynamic2DEvent.YPosition);

            switch (_state)
            {
                // The mouse is projected onto the curve. Unless the count is fixed, the offset is
                // recomputed from the position along the curve; unless the curve offset is fixed,
                // it follows the signed distance. No Keep flag is set here, so a move only
                // previews.
                case State.ROW_POINT:
                    _pos1.SetCoord(sICADdyDynamic2DEvent.XPosition, sICADdyDynamic2DEvent.YPosition);
                    double ratio, distToCurve;
                    ProjectToCurve(_pos1, out ratio, out distToCurve);
                    if (!_grid.FixedCount)
                    {
                        _grid.Offset = CalcMinOffset(ratio);
                    }
                    if (!_grid.FixedCurveOffset)
                    {
                        _grid.CurveOffset = distToCurve;
                    }
                    _placeSymbolsList.UpdateSymbols(_grid);
                    _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                    DlgPlaceSymbolsAtCurve.UpdateDialog();
                    break;
                // In SHIFT_ROW the start ratio always follows the mouse, and the curve offset does
                // too while it is not fixed. The click in ActionPoint2D then makes these values
                // stick.
                case State.SHIFT_ROW:
                    _pos1.SetCoord(sICADdyDynamic2DEvent.XPosition, sICADdyDynamic2DEvent.YPosition);
                    double r, dist;
                    ProjectToCurve(_pos1, out r, out dist);
                    _grid.StartRatio = r;
                    if (!_grid.FixedCurveOffset)
                    {
                        _grid.CurveOffset = dist;
                    }
                    _placeSymbolsList.UpdateSymbols(_grid);
                    _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                    DlgPlaceSymbolsAtCurve.UpdateDialog();
                    break;
            }
            
            return 0;
        }


        /// <summary>
        /// Adapt point event (all points defined outside dialog)
        /// </summary>
        /// <param name="sICADdyPoint2DEvent">The new point</param>
        /// <returns>Returns always 0</returns>
        public override int ActionPoint2D(CADDYFRAMELib.ICADdyPoint2DEvent sICADdyPoint2DEvent)
        {
            Console.WriteLine("ActionPoint2D: ({0},{1})", sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);

            // Set by the steps that end placement. It is checked after the preview has been
            // refreshed.
            bool finish = false;
            switch (_state)
            {
                // The first point is stored and marked. NextState is called while _state is still
                // SELECT_POINT1, so it returns SELECT_POINT2.
                case State.SELECT_POINT1:
                    _point1.SetCoord(sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);
                    _start = CADdy.Factory2D.CreateOp2DPoint(_point1);
                    _grafic.Add(_start as ICADdyChild);
                    _grafic.Show();
                    _state = NextState();
                    break;
                // The second point completes a straight segment that becomes the grid's curve.
                // With a curve set, NextState moves on to symbol selection.
                case State.SELECT_POINT2:
                    _point2.SetCoord(sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);
                    _line = CADdy.Factory2D.CreateOp2DStraSeg(_point1, _point2);
                    _grid.Curve = new OpCurves(_line as ICADdyOpCurve);
                    _grafic.Hide();
                    _end = CADdy.Factory2D.CreateOp2DPoint(_point2);
                    _grafic.Add(_end as ICADdyChild);
                    _grafic.Show();
                    _state = NextState();
                    break;

                // Same projection as the mouse move. The Keep flags are set here, so the clicked
                // count, offset and curve offset stay when NextState re-evaluates. Placement
                // finishes if nothing is left open.
                case State.ROW_POINT:
                    _pos1.SetCoord(sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);
                    double ratio, distToCurve;
                    ProjectToCurve(_pos1, out ratio, out distToCurve);
                    if (!_grid.FixedCount)
                    {
                        _grid.Offset = CalcMinOffset(ratio);
                        _grid.KeepCount = true;
                        _grid.KeepOffset = true;
                    }
                    if (!_grid.FixedCurveOffset)
                    {
                        _grid.CurveOffset = distToCurve;
                        _grid.KeepCurveOffset = true;
                    }
                    _state = NextState();
                    if(_state == State.FIXED)
                    {
                        finish = true;
                    }
                    break;

                // The clicked position along the curve becomes the kept start ratio, together with
                // the curve offset while that is not fixed. Placement finishes only if NextState
                // reports FIXED.
                case State.SHIFT_ROW:
                    _pos1.SetCoord(sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);
                    double r, dist;
                    ProjectToCurve(_pos1, out r, out dist);
                    _grid.StartRatio = r;
                    _grid.KeepStartRatio = true;
                    if (!_grid.FixedCurveOffset)
                    {
                        _grid.CurveOffset = dist;
                        _grid.KeepCurveOffset = true;
                    }
                    _state = NextState();
                    if (_state == State.FIXED)
                    {
                        finish = true;
                    }
                    break;

                // In FIXED all values are already set, so any click confirms the layout.
                case State.FIXED:
                    finish = true;
                    break;
            }

            DlgPlaceSymbolsAtCurve.UpdateDialog();
            // Before a prototype exists there are no symbols to lay out, so the preview is rebuilt
            // only afterwards.
            if (!_placeSymbolsList.HasNoPrototype)
            {
                _placeSymbolsList.UpdateSymbols(_grid);
                _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
            }
            if (finish)
            {

                // CheckMax is given the count. When the maximum is exceeded, an error is shown and
                // nothing is written; the action stays in its current step, so the values can
                // still be reduced.
                if (!_placeSymbolsList.CheckMax(_grid.Cnt))
                {
                    string message = MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Error.maximumExceeded");
                    CADdy.UIManager.Error(message);
                }
                else
                {
                    // The preview and markers are removed before the symbols are written, so no
                    // temporary objects remain.
                    _grafic.Hide();
                    ResetTemporaryGrafic();
                    _placeSymbolsGrafic.Reset();

                    _placeSymbolsGrafic.Reset();

                    bool removeSha = false;
                    // The final symbol list is written with the grid and renumbering settings and
                    // the global flag. The flag is then reset as in the other cleanup paths.
                    _placeSymbolsList.FinishSymbolList(_grid, _renumberTool, removeSha, _globalSelection);
                    _globalSelection = false;

                    // finish action
                    CADdy.UndoRedoManager.SwitchState();
                    // After switching the undo state, a break command is sent to the frame to end
                    // the interaction.
                    CADdy.FrameManager.SendCommand(".val.break");
                }
            }

            return 0;
        }


        /// <summary>
        /// Decides the next step in a fixed order: curve, prototype, start ratio, count or curve
        /// offset, then confirmation. Each branch resets the prompt, pushes one message and swaps
        /// filters so that at most one filter is active.
        /// </summary>
        private State NextState()
        {
            // Without a curve, the mode decides between picking a curve and defining the line's
            // end points.
            if (_grid.Curve == null)
            {
                if (_selectCurve)
                {
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.selectCurve"));
                    RemovePointDefFilter();
                    RemoveSelectionFilter();
                    SetCurveSelectionFilter();
                    return State.SELECT_CURVE;
                }
                else
                {
                    // _state tells the first point from the second. Coming from SELECT_POINT1, the
                    // end point is asked for; from any other step, the start point is asked for.
                    if (_state != State.SELECT_POINT1)
                    {
                        CADdy.FrameManager.Prompt.Reset();
                        CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.selectStartPoint"));
                        RemoveCurveSelectionFilter();
                        RemoveSelectionFilter();
                        SetPointDefFilter();
                        return State.SELECT_POINT1;
                    }
                    else
                    {
                        CADdy.FrameManager.Prompt.Reset();
                        CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.selectEndPoint"));
                        RemoveCurveSelectionFilter();
                        RemoveSelectionFilter();
                        SetPointDefFilter();
                        return State.SELECT_POINT2;
                    }
                }
            }
            else if (_placeSymbolsList.HasNoPrototype)
            {
                CADdy.FrameManager.Prompt.Reset();
                CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.selectSymbol"));
                RemovePointDefFilter();
                RemoveCurveSelectionFilter();
                SetSelectionFilter();
                return State.SELECT_SYMBOL;
            }
            else if (!_grid.FixedStartRatio)
            {
                CADdy.FrameManager.Prompt.Reset();
                CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.selectShift"));
                RemoveCurveSelectionFilter();
                RemoveSelectionFilter();
                SetPointDefFilter();
                return State.SHIFT_ROW;
            }
            else if (!_grid.FixedCount ||  !_grid.FixedCurveOffset)
            {
                CADdy.FrameManager.Prompt.Reset();
                if (!_grid.FixedCount && !_grid.FixedCurveOffset)
                {
                    CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.placeSymbol"));
                }
                else if (!_grid.FixedCount && _grid.FixedCurveOffset)
                {
                    CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.defineCount"));
                }
                else
                {
                    CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.defineCurveOffset"));
                }
                RemoveCurveSelectionFilter();
                RemoveSelectionFilter();
                SetPointDefFilter();
                return State.ROW_POINT;
            }
            else
            {
                // Everything is fixed, so every filter is removed and the next point event only
                // confirms.
                CADdy.FrameManager.Prompt.Reset();
                CADdy.FrameManager.Prompt.Push(CADdyAddIn.MessagePoolBase.ThePool.GetMessage("ActPlaceSymbolsAtCurve.Prompt.confirmFixedData"));
                RemoveCurveSelectionFilter();
                RemoveSelectionFilter();
                RemovePointDefFilter();
                return State.FIXED;
            }
        }


        /// <summary>
        /// Adapt event for a new parameter value
        /// </summary>
        /// <param name="sICADdyValueEvent">The new value</param>
        /// <returns>0 if value was not correctly adapted, 1 if value was adapted</returns>
        public override int ActionValue(CADDYFRAMELib.ICADdyValueEvent sICADdyValueEvent)
        {
            // The value is written to the console when HasValue is 0, otherwise "-" is written.
            Console.WriteLine("ActionValue: ({0} {1})", sICADdyValueEvent.Name, sICADdyValueEvent.HasValue == 0 ? sICADdyValueEvent.Value : "-");

            string paraName = sICADdyValueEvent.Name;
            string paraValue = sICADdyValueEvent.Value;
            bool done = false;
            // A nonzero HasValue means a value was entered. A cleared field sets the matching Keep
            // flag to false, which lets NextState ask for that value again.
            bool hasValue = sICADdyValueEvent.HasValue != 0;

            // The assignment inside each condition sets done when the name matches. For the three
            // renumber modes, done comes from the setter's result instead.
            if (done = paraName.Equals("curveOffset"))
            {
                _grid.KeepCurveOffset = hasValue;
                if (hasValue)
                {
                    // The current curve offset is passed as the second argument of ParseDouble.
                    // The count and offset branches below use the same pattern.
                    _grid.CurveOffset = UtilsDlg.ParseDouble(paraValue, _grid.CurveOffset);
                }
            }
            else if (done = paraName.Equals("length"))
            {

            }
            else if (done = paraName.Equals("cnt"))
            {
                _grid.KeepCount = hasValue;
                if (hasValue)
                {
                    _grid.Cnt = UtilsDlg.ParseInteger(paraValue, _grid.Cnt);
                }
            }
            else if (done = paraName.Equals("offset"))
            {
                _grid.KeepOffset = hasValue;
                if (hasValue)
                {
                    _grid.Offset = UtilsDlg.ParseDouble(paraValue, _grid.Offset);
                }
            }
            else if (done = paraName.Equals("dist"))
            {
                // "dist" shares the KeepOffset flag with "offset", but writes the grid's Dist
                // property.
                _grid.KeepOffset = hasValue;
                if (hasValue)
                {
                    _grid.Dist = UtilsDlg.ParseDouble(paraValue, _grid.Dist);
                }
            }
            else if (done = paraName.Equals("startRatio"))
            {
                _grid.KeepStartRatio = hasValue;
                if (hasValue)
                {
                    // The dialog shows the start ratio in percent. An input of 25 becomes 0.25,
                    // and the current ratio is scaled by 100 so the second argument uses the same
                    // unit.
                    _grid.StartRatio = UtilsDlg.ParseDouble(paraValue, _grid.StartRatio * 100) / 100.0;
                }
            }
            else if (done = paraName.Equals("width"))
            {
                // The width changes only WidthX and sets no Keep flag.
                _grid.WidthX = UtilsDlg.ParseDouble(paraValue, _grid.WidthX);
            }
            else if (done = paraName.Equals("rotate"))
            {
                if (hasValue)
                {
                    // The angle is normalized into (-180, 180]; for example, 270 becomes -90. A
                    // cleared field resets the rotation to 0.
                    _placeSymbolsList.Rotation = NormalizeAngle(UtilsDlg.ParseDouble(paraValue, _placeSymbolsList.Rotation), 0.0);
                }
                else
                {
                    _placeSymbolsList.Rotation = 0.0;

                }
                // A rotated prototype has different extents, so the box widths used by the grid
                // are recomputed after every rotation change.
                double width, widthY;
                _placeSymbolsList.AdaptBox(out width, out widthY);
                _grid.WidthX = width;
                _grid.WidthY = widthY;
            }
            else if (done = paraName.Equals("numberStart"))
            {
                if (hasValue)
                {
                    _renumberTool.StartNumber = UtilsDlg.ParseInteger(paraValue, _renumberTool.StartNumber);
                }
            }
            else if (paraName.Equals("numberModeRows"))
            {
                if (hasValue)
                {
                    // The mode string is handed to the renumber tool. The value counts as handled
                    // only if the tool accepts it.
                    done = _renumberTool.SetRenumberModeRows(paraValue);
                }
            }
            else if (paraName.Equals("numberModeInRow"))
            {
                if (hasValue)
                {
                    done = _renumberTool.SetRenumberModeInRow(paraValue);
                }
            }
            else if (paraName.Equals("numberModeAlternate"))
            {
                if (hasValue)
                {
                    done = _renumberTool.SetRenumberModeAlternate(paraValue);
                }
            }

            // An accepted value can change which Keep flags are set, so the step is determined
            // again. Symbols are rebuilt only in the placement steps, because earlier steps have
            // no prototype or no curve.
            if (done)
            {
                _state = NextState();
                DlgPlaceSymbolsAtCurve.UpdateDialog();
                switch (_state)
                {
                    case State.SELECT_CURVE:
                    case State.SELECT_POINT1:
                    case State.SELECT_POINT2:
                    case State.SELECT_SYMBOL:
                        break;
                    default:
                        _placeSymbolsList.UpdateSymbols(_grid);
                        _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                        break;

                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Shifts by whole turns into (start - 180, start + 180]. With start 0, an input of 540
        /// becomes 180, and -180 also becomes 180, because the lower bound is excluded.
        /// </summary>
        private double NormalizeAngle(double grad, double start)
        {
            while (grad > start + 180.0)
            {
                grad -= 360.0;
            }
            while (grad <= start - 180.0)
            {
                grad += 360.0;
            }
            return grad;
        }


        /// <summary>
        /// Do action with specified command when in this mode
        /// </summary>
        /// <param name="sICADdyCommandEvent">The command event</param>
        /// <returns>Returns 1 if command is correct, 0 if not</returns>
        public override int ActionCommand(CADDYFRAMELib.ICADdyCommandEvent sICADdyCommandEvent)
        {
            Console.WriteLine("ActionCommand: ({0})", sICADdyCommandEvent.CommandString);

            // redirect .sys.wnd.statusDlg
            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".sys.wnd.statusDlg"))
            {
                // The status dialog command is taken over: an open dialog gets the focus, a closed
                // one is reopened on the remembered tab. The focus keeper then blocks mouse-move
                // handling for 3000.
                if (DlgPlaceSymbolsAtCurve.IsOpen())
                {
                    DlgPlaceSymbolsAtCurve.EnforceFocus();
                }
                else
                {
                    DlgPlaceSymbolsAtCurve.ShowDialog(this);
                    DlgPlaceSymbolsAtCurve.SelectTab(_tabPage);
                    DlgPlaceSymbolsAtCurve.UpdateDialog();
                }
                _focusKeeper.KeepFocus(3000);
                return 1;
            }

            // Toggle "Hohlkörper" mode
            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".op.sym.block"))
            {
                // Block mode is toggled, with a reset beforehand and an update afterwards to
                // rebuild the preview.
                _placeSymbolsGrafic.Reset();
                // Block mode is toggled between a reset and an update, so the preview is rebuilt
                // in the new mode.
                _placeSymbolsGrafic.ToggleBlockMode();
                _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
                DlgPlaceSymbolsAtCurve.UpdateDialog();
                return 1;
            }


            // The reverse command flips the curve direction through RevertCurves and refreshes the
            // layout.
            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".Event2D.PlaceSymbolsReverse"))
            {
                RevertCurves();
                return 1;
            }

            // The zoom-out command is also consumed here and runs RevertCurves, returning 1.
            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".view.zoomOut"))
            {
                RevertCurves();
                return 1;
            }

            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".op.mani.hotkey_toggle"))
            {
                // Hotkey that toggles whether the start ratio is kept.
                ToggleKeepStartRatio();
                return 1;
            }

            if (((CADDYFRAMELib.ICADdyCommand)sICADdyCommandEvent.Command).FullName.Equals(".op.mani.hotkey_toggle_y"))
            {
                // Hotkey that toggles whether the curve offset is kept.
                ToggleKeepCurveOffset();
                return 1;
            }

            
            // Commands not handled above return 0.
            return 0;
        }


        /// <summary>
        /// A point filter is created only when none is held, so repeated calls from NextState keep
        /// the existing filter.
        /// </summary>
        private void SetPointDefFilter()
        {
            if (_pointDefFilter == null)
            {
                _pointDefFilter = CADdy.FrameManager.UsePointDefFilter(tagFLTPOINTDEFFLAG.FLT_POINT_NONE);
            }
        }


        /// <summary>
        /// Dropping the reference and forcing a collection with pending finalizers makes the
        /// runtime finalize the released filter object before the next filter is installed.
        /// </summary>
        private void RemovePointDefFilter()
        {
            if (_pointDefFilter != null)
            {
                _pointDefFilter = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// A filter is created only once. Its class list holds just XOpSymbol, so only symbols can
        /// be selected as the prototype.
        /// </summary>
        private void SetSelectionFilter()
        {
            if (_selectionFilter == null)
            {
                CADdyClassList list = CADdy.ModelManager.CreateClassList();
                list.Add(CADdy.ModelManager.FindClassByName("XOpSymbol"));
                _selectionFilter = CADdy.FrameManager.UseSelectionFilterWithTypes(tagFLTSELECTIONFLAG.FLT_KEEP_GLOBAL, tagFLTSELECTIONFLAG2.FLT_KEEP_NONE, list);
            }
        }

        private void RemoveSelectionFilter()
        {
            if (_selectionFilter != null)
            {
                _selectionFilter = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        private void SetCurveSelectionFilter()
        {
            // The filter is only created while no curve filter exists.
            if (_selectionFilterCurve == null)
            {
                // Curve selection uses the basic keep flag with no class restriction.
                _selectionFilterCurve = CADdy.FrameManager.UseSelectionFilter(tagFLTSELECTIONFLAG.FLT_KEEP_BASIC, tagFLTSELECTIONFLAG2.FLT_KEEP_NONE);
            }
        }

        private void RemoveCurveSelectionFilter()
        {
            if (_selectionFilterCurve!= null)
            {
                // Released the same way as the other filters: null reference, then forced
                // collection with finalizers.
                _selectionFilterCurve = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }


        /// <summary>
        /// Looks for the curve element inside a selected symbol that lies nearest to the click. On
        /// success it stores a copy in copy and returns true; otherwise it returns false with copy
        /// null.
        /// </summary>
        private bool FindCurveInSymbol(CADDYMODELLib.ICADdyObject obj, CADDYDATATYPESLib.CADdy2DPosition pos, ref CADDYMODELLib.ICADdyOpCurve copy)
        {
            // remove old copy
            DeleteObject(copy);
            copy = null; // copy list will be invalid because it belongs to the copy

            // A non-object selection yields false, and copy is already cleared.
            if (obj == null)
            {
                return false;
            }
            
            try
            {
                // Only symbol objects are searched; any other object gives false.
                if (obj.ClassInfo.Name.Equals("XOpSymbol"))
                {
                    CADdyOp2DSymbol symbol  = obj as CADdyOp2DSymbol;
                    // The click position is transformed with the inverted symbol transformation,
                    // so it can be compared with the child elements in their own coordinates.
                    CADDYDATATYPESLib.CADdy2DTransform trafo = symbol.Transformation;
                    trafo.Invert();
                    pos.Transform(trafo);

                    // minDist starts at 0, but the check for sel being null makes the first
                    // candidate always taken. After that, a later element wins only if it is
                    // strictly closer, so on a tie the first one stays.
                    double minDist = 0.0;
                    ICADdyObject sel = null;
                    for (CADDYMODELLib.ICADdyChild child = symbol.Group.First; child != null; child = child.Next)
                    {
                        obj = child as ICADdyObject;
                        // Only these seven curve classes are candidates; other children such as
                        // text or hatches are skipped.
                        if (obj.ClassInfo.Name.Equals("XOpStraSeg2") || obj.ClassInfo.Name.Equals("XOpCirSeg2") || obj.ClassInfo.Name.Equals("XOpEllSeg2") || obj.ClassInfo.Name.Equals("XOpSplSeg2") || obj.ClassInfo.Name.Equals("XOpStraight") || obj.ClassInfo.Name.Equals("XOpPolyLine2") || obj.ClassInfo.Name.Equals("XOpAxis2"))
                        {
                            // Distance from the transformed click to the closest point on this
                            // child curve.
                            double dist = ((obj as CADDYMODELLib.ICADdyOpCurve).get_ClosestToPosition(pos) as CADDYDATATYPESLib.ICADdy2DPosition).Difference(pos).Length;
                            if (sel == null || dist < minDist)
                            {
                                sel = obj;
                                minDist = dist;
                            }
                        }
                    }
                    if (sel != null)
                    {
                        // The chosen element is copied and the copy is modified with the symbol's
                        // transformation. The original inside the symbol stays untouched.
                        copy = sel.Copy() as CADDYMODELLib.ICADdyOpCurve;
                        (copy as CADDYMODELLib.ICADdyOp2DElement).Modify(symbol.Transformation);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // intentionally left blank
            }
            // Any exception inside the search also ends here with false, so the caller falls back
            // to the whole selection.
            return false;
        }

        #endregion

        /// <summary>
        /// Read-only view of the prototype rotation held by the symbol list.
        /// </summary>
        public double Rotation
        {
            get
            {
                return _placeSymbolsList.Rotation;
            }            
        }

        /// <summary>
        /// Read-only views of the renumbering settings held by the renumber tool.
        /// </summary>
        public RenumberTool.RenumberModeAlternate RenumberModeAlternate
        {
            get
            {
                return _renumberTool.ModeAlternate;
            }
        }

        public RenumberTool.RenumberModeInRow RenumberModeInRow
        {
            get
            {
                return _renumberTool.ModeInRow;
            }
        }

        public RenumberTool.RenumberModeRows RenumberModeRows
        {
            get
            {
                return _renumberTool.ModeRows;
            }
        }

        public int RenumberStartNumber
        {
            get
            {
                return _renumberTool.StartNumber;
            }
        }


        #region PRIVATE METHODS

        /// <summary>
        /// Deletes the line and both markers and nulls their fields, so a second call finds nothing
        /// left to delete.
        /// </summary>
        private void ResetTemporaryGrafic()
        {
            DeleteObject(_line);
            _line = null;
            DeleteObject(_start);
            _start = null;
            DeleteObject(_end);
            _end = null;
        }


        /// <summary>
        /// Null is skipped. Any other object is deleted through its ICADdyObject interface.
        /// </summary>
        private void DeleteObject(object obj)
        {
            if (obj != null)
            {
                (obj as ICADdyObject).Delete();
            }
        }

        /// <summary>
        /// Projects a position onto the grid's curve. The distance gets its sign from the side flag
        /// combined with _grid.Orientation, and the ratio is arc distance over curve length; for
        /// example, 2.5 along a curve of length 10 gives 0.25.
        /// </summary>
        private void ProjectToCurve(CADdy2DPosition pos, out double ratio, out double distToCurve)
        {
            double dist;
            double distFromStart;
            bool orientation;
            _grid.Curve.ClosestToPosition(pos, out dist, out distFromStart, out orientation);
            distToCurve = dist * (orientation ? _grid.Orientation : -_grid.Orientation);
            ratio = distFromStart / _grid.Curve.Length;
        }

        /// <summary>
        /// Returns twice the distance to the nearer curve end, but at least the symbol width once
        /// the width exceeds 1% of the grid length. With Length 10, WidthX 1 and ratio 0.25 this
        /// gives 2 × max(2.5, 0.5) = 5.0; at ratio 0 it gives 2 × 0.5 = 1.0.
        /// </summary>
        private double CalcMinOffset(double ratio)
        {
            double dist = Math.Min(ratio, 1.0 - ratio) * _grid.Length;
            if (_grid.WidthX > _grid.Length / 100.0)
            {
                dist = Math.Max(dist, _grid.WidthX / 2.0);
            }
            return 2.0 * dist;
        }
        #endregion

        #region CMD
        /// <summary>
        /// Toggle keepCurveOffset value
        /// </summary>
        private void ToggleKeepCurveOffset()
        {
            // Flipping the flag can change which step is open, so NextState runs before the
            // preview is reset and rebuilt.
            _grid.KeepCurveOffset = !_grid.KeepCurveOffset;
            _state = NextState();
            _placeSymbolsGrafic.Reset();
            _placeSymbolsList.UpdateSymbols(_grid);
            _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
            DlgPlaceSymbolsAtCurve.UpdateDialog();
        }

        /// <summary>
        /// Toggle keepStartRatio value
        /// </summary>
        private void ToggleKeepStartRatio()
        {
            // Same pattern as ToggleKeepCurveOffset, but for the start ratio. This can move the
            // action between SHIFT_ROW and the later steps.
            _grid.KeepStartRatio = !_grid.KeepStartRatio;
            _state = NextState();
            _placeSymbolsGrafic.Reset();
            _placeSymbolsList.UpdateSymbols(_grid);
            _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
            DlgPlaceSymbolsAtCurve.UpdateDialog();
        }

        /// <summary>
        /// Revert curves and reset dynamic fit
        /// </summary>
        private void RevertCurves()
        {
            // The grid flips its curve direction; the preview is then reset and rebuilt from the
            // list, and the dialog is refreshed.
            _grid.RevertCurves();
            _placeSymbolsGrafic.Reset();
            _placeSymbolsList.UpdateSymbols(_grid);
            _placeSymbolsGrafic.Update(_grid, _placeSymbolsList);
            DlgPlaceSymbolsAtCurve.UpdateDialog();
        }
        #endregion
    }
}
