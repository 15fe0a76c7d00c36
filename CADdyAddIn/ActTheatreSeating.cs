/*
 * Interactive command that lets the user pick symbols and then turns all of them to face one
 * direction, each rotated about the centre of its own bounding box. A state field drives the
 * sequence: a selection filter limited to the XOpSymbol class collects symbols, a point filter
 * then takes a start point, and mouse movement after that rotates the symbols live while a
 * temporary point and line show the chosen direction. A second click or a typed Angle value fixes
 * the rotation, ends dynamic mode, switches the undo state and sends a break command. A break in
 * the middle steps back one state instead. Filters, dynamic mode, temporary graphics and the
 * copied selection are held in fields, and each release helper checks for null, so the break and
 * destroy paths can call them in any combination.
 */
using System;
using CADDYFRAMELib;
using CADDYMODELLib;
using CADDYDATATYPESLib;

namespace CADdyAddIn
{
    internal class ActTheatreSeating : ActionBase
    {
        /// <summary>
        /// These three objects are created once and reused on every mouse move: _a carries the
        /// rotation angle, and _pos1/_pos2 are overwritten by Assign rather than replaced.
        /// </summary>
        private CADDYDATATYPESLib.CADdyAngleRel _a = CADdy.DataTypesManager.CreateAngleRel(0.0);
        private CADDYDATATYPESLib.CADdy2DPosition _pos1 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
        private CADDYDATATYPESLib.CADdy2DPosition _pos2 = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);

        /// <summary>
        /// Only ALIGN_START and ALIGN_END are handled by ActionBreak, ActionPoint2D,
        /// ActionDynamic2D and ActionValue; in SELECT and FINISHED those handlers return 0.
        /// </summary>
        internal ActTheatreSeating.State _state;
        private CADDYFRAMELib.ICADdyPointDefFilter _pointDefFilter;
        private CADDYFRAMELib.ICADdySelectionFilter _selectionFilter;
        private CADDYMODELLib.CADdyOpObjectList _selection;
        private CADDYMODELLib.CADdyDependencySet _dynamic;
        private Position2D _center;
        private Position2D _target;
        /// <summary>
        /// Set when the status dialog command passes through ActionCommand, so the dialog can be
        /// toggled back when the command finishes or is destroyed.
        /// </summary>
        private Boolean _statusBlockCalled;
        /// <summary>
        /// Shared scratch vector: AlignSymbols fills it with the rotated direction, and
        /// DisplayStatusValues overwrites it with the plain direction.
        /// </summary>
        private Vector2D _vec;
        private CADDYMODELLib.ICADdyParent _sketchboard;
        private CADDYMODELLib.CADdyOp2DGroup _groupTemp;
        private CADDYMODELLib.CADdyOp2DPoint _point;
        private CADDYMODELLib.ICADdyOp2DStraSeg _line;

        /// <summary>
        /// Registers the prompt texts under the keys that the other constructor and the state
        /// changes later look up with GetMessage.
        /// </summary>
        public ActTheatreSeating() : base(0, 0)
        {
            MessagePoolBase.ThePool.AddMessage("ActTheatreSeating.Prompt.selectSymbols", "Bitte selektieren Sie Symbole, um sie auszurichten.");
            MessagePoolBase.ThePool.AddMessage("ActTheatreSeating.Prompt.alignSymbolsStart", "Bitte bestimmen sie einen Startpunkt für die Blickrichtung.");
            MessagePoolBase.ThePool.AddMessage("ActTheatreSeating.Prompt.alignSymbols", "Bitte bestimmen sie die Blickrichtung.");
        }

        /// <summary>
        /// Starts in SELECT with the symbol-only selection filter active and the selection prompt
        /// shown.
        /// </summary>
        public ActTheatreSeating(Int32 cmd, Int32 data) : base(cmd, data)
        {
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActTheatreSeating.Prompt.selectSymbols"));
            SetSelectionFilter();
            _state = ActTheatreSeating.State.SELECT;
        }

        /// <summary>
        /// Cleanup runs the same way whether the command finished or was cancelled. The temporary
        /// graphic goes first, and dynamic mode is aborted here rather than exited.
        /// </summary>
        public override Int32 ActionDestroy()
        {
            ExitTemporaryGrafic();
            AbortDynamic();
            ClearSelection();
            CADdy.FrameManager.Prompt.Reset();
            RemoveSelectionFilter();
            RemovePointDefFilter();
            // If the user opened the status dialog during the command and it was not already
            // toggled back, toggle it now.
            if (_statusBlockCalled) CADdy.FrameManager.SendCommand(".sys.wnd.statusToggleDlg");
            return base.ActionDestroy();
        }

        /// <summary>
        /// A break steps back one state. From ALIGN_START it drops the selection and point filter
        /// and asks for symbols again. From ALIGN_END it removes the preview and aborts dynamic
        /// mode but keeps the selection, so only a new start point is needed.
        /// </summary>
        public override Int32 ActionBreak(ICADdyBreakEvent sICADdyBreakEvent)
        {
            switch (_state)
            {
                case ActTheatreSeating.State.ALIGN_START:
                    RemovePointDefFilter();
                    ClearSelection();
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActTheatreSeating.Prompt.selectSymbols"));
                    SetSelectionFilter();
                    _state = ActTheatreSeating.State.SELECT;
                    return 1;
                case ActTheatreSeating.State.ALIGN_END:
                    ExitTemporaryGrafic();
                    AbortDynamic();
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActTheatreSeating.Prompt.alignSymbolsStart"));
                    _state = ActTheatreSeating.State.ALIGN_START;
                    return 1;
                // The break sent at the end reaches this branch in FINISHED and returns 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// An empty selection leaves the state and the filters unchanged. Otherwise the symbols are
        /// copied into a list this command owns, and input switches from selection to point entry.
        /// </summary>
        public override Int32 ActionSelection(ICADdySelectionEvent sICADdySelectionEvent)
        {
            Console.WriteLine("ActionSelection");
            CADDYMODELLib.ICADdyOpObjectList lst = sICADdySelectionEvent.SelectionList;
            if (lst.Count == 0) return 0;
            FillSelection(lst);
            RemoveSelectionFilter();
            CADdy.FrameManager.Prompt.Reset();
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActTheatreSeating.Prompt.alignSymbolsStart"));
            SetPointDefFilter();
            _state = ActTheatreSeating.State.ALIGN_START;
            return 0;
        }

        /// <summary>
        /// The first click fixes the centre of the direction line. The second fixes the target and
        /// commits the rotation.
        /// </summary>
        public override Int32 ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent)
        {
            Console.WriteLine("ActionPoint2D: ({0},{1})", sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);
            switch (_state)
            {
                case ActTheatreSeating.State.ALIGN_START:
                    _center.X = sICADdyPoint2DEvent.XPosition;
                    _center.Y = sICADdyPoint2DEvent.YPosition;
                    InitDynamic(_selection);
                    // Both ends start at the centre, so the preview line has zero length until the
                    // first mouse move calls AdaptGrafic.
                    InitTemporaryGrafic(_center.sCADdy2DPosition(),
                                        _center.sCADdy2DPosition());
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActTheatreSeating.Prompt.alignSymbols"));
                    _state = ActTheatreSeating.State.ALIGN_END;
                    return 1;
                case ActTheatreSeating.State.ALIGN_END:
                    _target.X = sICADdyPoint2DEvent.XPosition;
                    _target.Y = sICADdyPoint2DEvent.YPosition;
                    // The same angle calculation as the last mouse move, repeated with the exact
                    // click position before dynamic mode is exited.
                    AlignSymbols(_center, _target);
                    ExitTemporaryGrafic();
                    ExitDynamic();
                    if (_statusBlockCalled)
                    {
                        CADdy.FrameManager.SendCommand(".sys.wnd.statusToggleDlg");
                        _statusBlockCalled = false;
                    }
                    // The undo state is switched only on successful completion and not in the
                    // break or destroy paths.
                    CADdy.UndoRedoManager.SwitchState();
                    _state = ActTheatreSeating.State.FINISHED;
                    CADdy.FrameManager.SendCommand(".val.break");
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// During ALIGN_END every mouse move updates the preview line, rotates the symbols to match
        /// and shows the direction angle in the status block.
        /// </summary>
        public override Int32 ActionDynamic2D(ICADdyDynamic2DEvent sICADdyDynamic2DEvent)
        {
            Console.WriteLine("ActionDynamic2D: ({0},{1})", sICADdyDynamic2DEvent.XPosition, sICADdyDynamic2DEvent.YPosition);
            if (_state == ActTheatreSeating.State.ALIGN_END)
            {
                _target.X = sICADdyDynamic2DEvent.XPosition;
                _target.Y = sICADdyDynamic2DEvent.YPosition;
                AdaptGrafic(_center.sCADdy2DPosition(), _target.sCADdy2DPosition());
                AlignSymbols(_center, _target);
                DisplayStatusValues();
            }
            return 0;
        }

        /// <summary>
        /// A typed Angle value skips the second click. A value that does not parse is still
        /// consumed (returns 1) and leaves the state unchanged. In other states the Angle value is
        /// also consumed but ignored.
        /// </summary>
        public override Int32 ActionValue(ICADdyValueEvent sICADdyValueEvent)
        {
            Console.WriteLine("ActionValue: ({0} {1})", sICADdyValueEvent.Name, (sICADdyValueEvent.HasValue == 0) ? sICADdyValueEvent.Value : "-");
            String name = sICADdyValueEvent.Name;
            String value = sICADdyValueEvent.Value;
            Int32 hasValue = sICADdyValueEvent.HasValue;
            if (name.Equals("Angle"))
            {
                if (_state == ActTheatreSeating.State.ALIGN_START || _state == ActTheatreSeating.State.ALIGN_END)
                {
                    Double angle;
                    if (UtilsDlg.ParseAngle(value, out angle))
                    {
                        // The status block shows the plain direction angle, so 90 is added here to
                        // match the rotated vector used by the mouse path. Example: typing 180
                        // gives 270, which normalizes to -90.
                        _a.Grad = NormalizeAngle(angle + 90, 0.0);
                        AlignSymbols(_a);
                        ExitTemporaryGrafic();
                        ExitDynamic();
                        if (_statusBlockCalled)
                        {
                            CADdy.FrameManager.SendCommand(".sys.wnd.statusToggleDlg");
                            _statusBlockCalled = false;
                        }
                        CADdy.UndoRedoManager.SwitchState();
                        _state = ActTheatreSeating.State.FINISHED;
                        CADdy.FrameManager.SendCommand(".val.break");
                    }
                    return 1;
                }
                else
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Folds an angle into the half-open range (start-180, start+180] in 360-degree steps. With
        /// start 0: 270 becomes 90, -180 becomes 180, and 180 stays 180.
        /// </summary>
        private Double NormalizeAngle(Double grad, Double start)
        {
            while (grad > start + 180) grad -= 360;
            while (grad <= start - 180) grad += 360;
            return grad;
        }
        /// <summary>
        /// Always returns 0; it only records that the status dialog was opened.
        /// </summary>
        public override Int32 ActionCommand(ICADdyCommandEvent sICADdyCommandEvent)
        {
            Console.WriteLine("ActionCommand: ({0})", sICADdyCommandEvent.CommandString);
            if (sICADdyCommandEvent.Command.FullName.Equals(".sys.wnd.statusDlg")) _statusBlockCalled = true;
            return 0;
        }

        /// <summary>
        /// The null check keeps a second point filter from being requested while one is already
        /// held.
        /// </summary>
        private void SetPointDefFilter()
        {
            if (_pointDefFilter == null)
            {
                _pointDefFilter = CADdy.FrameManager.UsePointDefFilter(tagFLTPOINTDEFFLAG.FLTPDF_NONE);
            }
        }

        /// <summary>
        /// The filter object is only dropped. Forcing a collection and waiting for finalizers makes
        /// the runtime release the underlying COM object now instead of at some later collection.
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

        private void SetSelectionFilter()
        {
            if (_selectionFilter == null)
            {
                CADDYMODELLib.CADdyClassList cl = CADdy.ModelManager.CreateClassList();
                // Only objects of this class are offered for selection.
                cl.Add(CADdy.ModelManager.FindClassByName("XOpSymbol"));
                _selectionFilter = CADdy.FrameManager.UseSelectionFilterWithTypes(
                                        tagFLTSELECTIONFLAG.FLTSF_REQUEST,
                                        tagFLTSELECTIONFLAG2.FLTSF_CHILDSTOP,
                                        cl);
            }
        }

        private void RemoveSelectionFilter()
        {
            if (_selectionFilter != null)
            {
                _selectionFilter = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// The returned dependency set is kept so that dynamic mode can later be ended with
        /// ExitDynamicMode on completion or AbortDynamicMode on break and destroy.
        /// </summary>
        private void InitDynamic(CADDYMODELLib.ICADdyOpObjectList elements)
        {
            _dynamic = CADdy.ModelManager.InitDynamicMode(_selection);
        }

        private void ExitDynamic()
        {
            if (_dynamic != null)
            {
                _dynamic.ExitDynamicMode();
                _dynamic = null;
            }
        }

        private void AbortDynamic()
        {
            if (_dynamic != null)
            {
                _dynamic.AbortDynamicMode();
                _dynamic = null;
            }
        }

        /// <summary>
        /// Copies the event's list into a new list, so the selection stays available after the
        /// selection event and its list are gone.
        /// </summary>
        private void FillSelection(CADDYMODELLib.ICADdyOpObjectList selection)
        {
            _selection = CADdy.ModelManager.CreateOpObjectList();
            foreach (CADDYMODELLib.ICADdyOpObject obj in selection)
            {
                _selection.Add(obj);
            }
        }

        private void ClearSelection()
        {
            if (_selection != null)
            {
                _selection.Clear();
                _selection = null;
            }
        }
        /// <summary>
        /// Interpolates within the symbol's untransformed box, where u = 1 gives the low edge and u
        /// = 0 the high edge. Example: box X from 0 to 4 with u = 0.5 gives X = 2.
        /// </summary>
        private CADDYDATATYPESLib.CADdy2DPosition GetUntransformedBoxPoint(CADDYMODELLib.ICADdyOp2DSymbol symbol,
                                                                           Double u, Double v)
        {
            CADDYDATATYPESLib.CADdy2DBox box = UtilsSymbols.GetUntransformedBox(symbol);
            return CADdy.DataTypesManager.Create2DPosition(
                u * box.dLowX + (1 - u) * box.dHighX,
                v * box.dLowY + (1 - v) * box.dHighY);
        }

        /// <summary>
        /// The same box point mapped through the symbol's current transformation, giving where that
        /// point lies in the drawing now.
        /// </summary>
        private CADDYDATATYPESLib.CADdy2DPosition GetBoxPoint(CADDYMODELLib.ICADdyOp2DSymbol symbol, Double u, Double v)
        {
            CADDYDATATYPESLib.CADdy2DPosition pos = GetUntransformedBoxPoint(symbol, u, v);
            CADDYDATATYPESLib.CADdy2DTransform trans = symbol.Transformation;
            pos.Transform(trans);
            return pos;
        }

        /// <summary>
        /// For each symbol, the untransformed box centre is passed as the source, the current
        /// placed centre as the destination, and the angle and 1.0 factors are added. The result
        /// replaces the symbol's transformation outright instead of being combined with it.
        /// </summary>
        private void AlignSymbols(CADDYDATATYPESLib.CADdyAngleRel a)
        {
            foreach (Object obj in _selection)
            {
                // The selection filter limits the list to XOpSymbol objects, and each one is
                // treated as a 2D symbol here.
                CADDYMODELLib.ICADdyOp2DSymbol symbol = (CADDYMODELLib.ICADdyOp2DElement)obj as CADDYMODELLib.ICADdyOp2DSymbol;
                CADDYDATATYPESLib.CADdy2DTransform trans = UtilsSymbols.calcPlaceTransformation(
                                                                GetUntransformedBoxPoint(symbol, 0.5, 0.5),
                                                                GetBoxPoint(symbol, 0.5, 0.5),
                                                                a, 1.0, 1.0);
                symbol.Transformation = trans;
            }
        }

        /// <summary>
        /// Turns the centre-to-target direction into an orientation by rotating it 90 degrees
        /// counterclockwise: (dx, dy) becomes (-dy, dx). Example: centre (0,0) and target (10,0)
        /// give the vector (0,10).
        /// </summary>
        private void AlignSymbols(Position2D center, Position2D target)
        {
            _vec.X = _center.Y - target.Y;
            _vec.Y = target.X - _center.X;
            _a.Grad = _vec.Grad;
            AlignSymbols(_a);
        }

        /// <summary>
        /// Shows the unrotated direction angle, matching what the user would type as an Angle
        /// value.
        /// </summary>
        private void DisplayStatusValues()
        {
            _vec = _target - _center;
            Double ang = _vec.Grad;
            CADdy.FrameManager.StatusBlock.ValueAngle = ang;
        }

        /// <summary>
        /// Builds a temporary group holding a point and a line, registers it on the current target
        /// sketchboard and puts it into graphic dynamic mode. The sketchboard is stored so the
        /// graphic is removed from the same one later.
        /// </summary>
        private void InitTemporaryGrafic(CADDYDATATYPESLib.CADdy2DPosition pos1, CADDYDATATYPESLib.CADdy2DPosition pos2)
        {
            _pos1.Assign(pos1);
            _pos2.Assign(pos2);
            _groupTemp = CADdy.Factory2D.CreateOp2DGroup("x");
            _sketchboard = CADdy.TargetManager.TargetOp2DSketchboard;
            CADDYMODELLib.ICADdyParent parent = _groupTemp as CADDYMODELLib.ICADdyParent;
            _point = CADdy.Factory2D.CreateOp2DPoint(_pos1);
            CADDYMODELLib.ICADdyChild child = _point;
            parent.Add(child);
            _line = CADdy.Factory2D.CreateOp2DStraSeg(_pos1, _pos2);
            child = _line;
            parent.Add(child);
            CADdy.GraficRefreshManager.AddTemporaryGrafic(_sketchboard, _groupTemp);
            CADdy.GraficRefreshManager.InitDynamicMode(_groupTemp);
        }

        /// <summary>
        /// The null check on the group makes repeated calls do nothing. Dynamic mode is left and
        /// the group is unregistered before the point, the line and the group are deleted.
        /// </summary>
        private void ExitTemporaryGrafic()
        {
            if (_groupTemp != null)
            {
                CADdy.GraficRefreshManager.ExitDynamicMode();
                CADdy.GraficRefreshManager.RemoveTemporaryGrafic(_sketchboard, _groupTemp);
                (_point as CADDYMODELLib.ICADdyObject).Delete();
                _point = null;
                (_line as CADDYMODELLib.ICADdyObject).Delete();
                _line = null;
                (_groupTemp as CADDYMODELLib.ICADdyObject).Delete();
                _groupTemp = null;
            }
        }

        /// <summary>
        /// The point follows the cursor, and the line runs from the fixed centre to the cursor.
        /// </summary>
        private void AdaptGrafic(CADDYDATATYPESLib.CADdy2DPosition pos1, CADDYDATATYPESLib.CADdy2DPosition pos2)
        {
            _pos1.Assign(pos1);
            _pos2.Assign(pos2);
            _point.Position = _pos2;
            _line.PositionStart = _pos1;
            _line.PositionEnd = _pos2;
        }

        /// <summary>
        /// Order of the interaction: select symbols, pick the start point, pick the direction,
        /// done.
        /// </summary>
        internal enum State
        {
            SELECT,
            ALIGN_START,
            ALIGN_END,
            FINISHED
        }
    }
}
