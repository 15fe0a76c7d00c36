/*
 * Runs an interactive command that places wall openings from a catalog onto the target 2D
 * sketchboard. The constructor loads the catalog and the saved settings and opens a dialog. The
 * dialog reports choices through ActionValue, and choosing an opening type loads a matching
 * library symbol as a detached preview, moving _state from SELECT_OPENING to PLACE_SYMBOL. In
 * PLACE_SYMBOL, cursor moves read the wall properties at the cursor, swap the symbol when the wall
 * thickness matches another catalog thickness, and move the preview. A click commits the symbol
 * with its 3D opening heights and loads a fresh preview for the next opening, while ActionDestroy
 * discards any uncommitted preview and restores the point-definition options.
 */
using System;
using System.Collections.Generic;
using CADDYFRAMELib;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    /// <summary>
    /// Keeps all placement state between the host's event callbacks; _state decides how each
    /// callback reacts.
    /// </summary>
    class ActInsertOpenings : ActionBase
    {

        /// <summary>
        /// Preview symbol, detached from any parent until FinishSymbol adds it to _sketchboard;
        /// null when no matching library part was loaded.
        /// </summary>
        private CADDYMODELLib.ICADdyOp2DSymbol _symbol;
        private CADDYMODELLib.ICADdyParent _sketchboard;
        /// <summary>
        /// Both objects are created once and then updated in place through Assign or Grad, so the
        /// references handed to placeSymbol stay the same.
        /// </summary>
        private CADDYDATATYPESLib.CADdy2DPosition _pos = null;
        private CADDYDATATYPESLib.CADdyAngleRel _angle = null;
        /// <summary>
        /// Non-null exactly while the point-definition options are overridden; it guards against
        /// saving the overridden values as originals.
        /// </summary>
        private CADDYFRAMELib.ICADdyPointDefFilter _pointDefFilter;

        /// <summary>
        /// Original option values saved by SetPointDefFilter and written back by
        /// RemovePointDefFilter.
        /// </summary>
        private int _iOverrideFlags;
        private bool _eKeepOverride;
        private int _eConstrMode;

        /// <summary>
        /// Each value has a Has flag that ActionValue clears when the dialog reports no value; a
        /// click only commits once both the cill and height flags are set.
        /// </summary>
        private bool _hasCill;
        internal bool HasCill
        {
            get { return _hasCill; }
            set { _hasCill = value; }
        }
        /// <summary>
        /// Added to _floor, it gives the bottom of the 3D opening; it is persisted in the parameter
        /// slot named _floor.
        /// </summary>
        private double _cill;
        internal double Cill
        {
            get { return _cill; }
            set { _cill = value; }
        }
        private bool _hasHeight;
        internal bool HasHeight
        {
            get { return _hasHeight; }
            set { _hasHeight = value; }
        }
        private double _height;
        internal double Height
        {
            get { return _height; }
            set { _height = value; }
        }
        private bool _hasThickness;
        internal bool HasThickness
        {
            get { return _hasThickness; }
            set { _hasThickness = value; }
        }
        private double _thickness;
        internal double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        private bool _hasFloor;
        internal bool HasFloor
        {
            get { return _hasFloor; }
            set { _hasFloor = value; }
        }
        /// <summary>
        /// Floor level taken from the wall under the cursor; ReadSettings and WriteSettings never
        /// touch it, so it restarts at 0 for every action.
        /// </summary>
        private double _floor = 0;
        internal double Floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        private bool _hasSelectedSort;
        internal bool HasSelectedSort
        {
            get { return _hasSelectedSort; }
            set { _hasSelectedSort = value; }
        }
        /// <summary>
        /// Catalog key passed to Openings.Find; it only counts as valid while _hasSelectedSort is
        /// true.
        /// </summary>
        private string _sort;
        internal string Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        /// <summary>
        /// When true, FinishSymbol also updates the walls affected by each committed opening.
        /// </summary>
        private bool _update3D;
        internal bool Update3D
        {
            get { return _update3D; }
            set { _update3D = value; }
        }

        /**
         * Constructor registering the prompt messages.
         */
        public ActInsertOpenings() : base(0, 0)
        {
            // Registers the prompt texts under the keys that the other constructor and the event
            // handlers later fetch with GetMessage.
            MessagePoolBase.ThePool.AddMessage("ActInsertOpenings.Prompt.selectOpening", "Bitte wählen Sie im Dialog eine Öffnung aus.");
            MessagePoolBase.ThePool.AddMessage("ActInsertOpenings.Prompt.placeOpening", "Bitte plazieren Sie Öffnung an einer Wand.");
            MessagePoolBase.ThePool.AddMessage("ActInsertOpenings.Prompt.defineHeight", "Bitte tragen Sie die Höhen im Dialog ein.");
        }

        /**
         * Constructor.
             \param cmd action id
             \param data action data
         */
        public ActInsertOpenings(int cmd, int data) : base(cmd, data)
        {
            // Created before the early return, so ActionDynamic2D can call IsVetoed even when no
            // sketchboard exists.
            focusKeeper = new UtilsDlg.FocusKeeper();

            // Loads the catalog that every later Openings.Find call searches.
            Openings.Read();
            _symbol = null;
            _sketchboard = CADdy.TargetManager.TargetOp2DSketchboard;
            _angle = CADdy.DataTypesManager.CreateAngleRel(0);
            _pos = CADdy.DataTypesManager.Create2DPosition(0, 0);
            // Without a target sketchboard the action stays inert: no dialog is shown, and cursor
            // and rotate events only change _pos and _angle.
            if (_sketchboard == null)
            {
                return;
            }

            // The floor level is reset here rather than read from the settings.
            _floor = 0;
            // Fills the values from the stored parameters before the dialog is opened with this
            // action.
            ReadSettings();
            _state = State.SELECT_OPENING;
            DlgInsertOpening.ShowDialog(this);
            CADdy.FrameManager.Prompt.Reset();
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.selectOpening"));
            WallUtils.JSON3DOpening.SetCopyBehavior();
        }

        /**
         * Callback for action destruction.
         * 
             \return error code
         */
        public override int ActionDestroy()
        {
            // Teardown order: clear the prompt, abort the preview's dynamic mode, delete the
            // uncommitted symbol, restore the point-definition options, then close the dialog.
            CADdy.FrameManager.Prompt.Reset();
            RemoveTemporaryGrafic(true);
            DeleteSymbol();
            RemovePointDefFilter();
            DlgInsertOpening.CloseDialog();
            return base.ActionDestroy();
        }

        /**
         * Callback function for 2D dynamic events.
         * 
             \param sICADdyDynamic2DEvent the corresponding event class
             \return error code
         */
        public override int ActionDynamic2D(ICADdyDynamic2DEvent sICADdyDynamic2DEvent)
        {
            Console.WriteLine("ActionDynamic2D: ({0},{1})", sICADdyDynamic2DEvent.XPosition, sICADdyDynamic2DEvent.YPosition);

            // Right after the status-dialog command requested focus, cursor moves are ignored, and
            // _pos is not updated either.
            if (focusKeeper.IsVetoed())
            {
                return 1;
            }


            _pos.Assign(sICADdyDynamic2DEvent.Position2D);
            switch (_state)
            {
                case State.SELECT_OPENING:
                    return 1;
                case State.PLACE_SYMBOL:
                    // Three floor values are in play: oldFloor detects a change, _floor receives
                    // the wall's floor by ref, and the local floor is a further output that is not
                    // used afterwards.
                    double oldFloor = _floor;
                    double thickness = _thickness;
                    double floor = 0;
                    if (WallUtils.FindWallProperties(_sketchboard, _pos, ref _angle, ref thickness, ref _floor, ref floor) && Math.Abs(oldFloor - _floor) > CADdy.MinDist)
                    {
                        _hasFloor = true;
                        DlgInsertOpening.UpdateDialog();
                    }
                    // Example: if the current thickness is 0.24 and the wall reports 0.365, the
                    // symbol is exchanged only when the catalog lists 0.365 for this opening type;
                    // otherwise the current symbol stays.
                    if (Math.Abs(thickness - _thickness) > CADdy.MinDist)
                    {
                        if (FindBestThickness(_sort, ref thickness))
                        {
                            _thickness = thickness;
                            TryToExchangeSymbol();
                        }
                    }
                    // TryToExchangeSymbol leaves _symbol null when no library part matches, so the
                    // action falls back to asking for another opening.
                    if (_symbol == null)
                    {
                        RemovePointDefFilter();
                        DlgInsertOpening.ShowDialog(this);
                        CADdy.FrameManager.Prompt.Reset();
                        CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.selectOpening"));
                        _state = State.SELECT_OPENING;
                    }
                    else
                    {
                        UtilsSymbols.placeSymbol(_symbol, _pos, _angle, 1, 1);
                    }
                    return 1;
            }
            return 0;
        }

        private UtilsDlg.FocusKeeper focusKeeper;

        /**
         * Callback function for 2D point events.
         * 
             \param sICADdyPoint2DEvent the corresponding event class
             \return error code
         */
        public override int ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent)
        {
            Console.WriteLine("ActionPoint2D: ({0},{1})", sICADdyPoint2DEvent.XPosition, sICADdyPoint2DEvent.YPosition);

            // Unlike cursor moves, clicks are not subject to the focus veto.
            _pos.Assign(sICADdyPoint2DEvent.Position2D);
            switch (_state)
            {
                case State.SELECT_OPENING:
                    return 1;
                case State.PLACE_SYMBOL:
                    UtilsSymbols.placeSymbol(_symbol, _pos, _angle, 1, 1);
                    // With a cill or height missing, the click only positions the preview and the
                    // user is asked for the heights; _state stays PLACE_SYMBOL.
                    if (!_hasCill || !_hasHeight)
                    {
                        DlgInsertOpening.ShowDialog(this);
                        CADdy.FrameManager.Prompt.Reset();
                        CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.defineHeight"));
                        return 0;
                    }
                    else
                    {
                        // FinishSymbol hands the symbol to the sketchboard and nulls _symbol, so
                        // LoadSymbol can insert a fresh copy of the same sort and thickness for
                        // the next opening.
                        FinishSymbol();
                        LoadSymbol(_sort, _thickness);
                        AddTemporaryGrafic();
                        CADdy.FrameManager.Prompt.Reset();
                        CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.placeOpening"));
                    }
                    return 1;
            }
            return 0;
        }

        /**
         * Callback function for 2D command events
         * 
             \param sICADdyCommandEvent the corresponding event class
             \return error code
         */
        public override int ActionCommand(ICADdyCommandEvent sICADdyCommandEvent)
        {
            Console.WriteLine("ActionCommand: ({0})", sICADdyCommandEvent.CommandString);

            // Brings up the dialog, then sets the focus keeper so the cursor moves that follow do
            // not move the preview.
            if (sICADdyCommandEvent.Command.FullName.Equals(".sys.wnd.statusDlg"))
            {
                if (DlgInsertOpening.IsOpen())
                {
                    DlgInsertOpening.EnforceFocus();
                }
                else
                {
                    DlgInsertOpening.ShowDialog(this);
                    DlgInsertOpening.UpdateDialog();
                }
                focusKeeper.KeepFocus(3000);
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".view.scroll_right"))
            {
                ParaBuildings para = ParaBuildings.Current();
                // Each rotate command changes the angle by a fixed step and redraws the preview;
                // the fast variants step by 90.
                _angle.Grad -= para._deltaRotate;
                UpdateTemporaryGrafic();
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".view.scroll_left"))
            {
                ParaBuildings para = ParaBuildings.Current();
                _angle.Grad += para._deltaRotate;
                UpdateTemporaryGrafic();
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".view.scroll_fast_right"))
            {
                _angle.Grad -= 90;
                UpdateTemporaryGrafic();
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".view.scroll_fast_left"))
            {
                _angle.Grad += 90;
                UpdateTemporaryGrafic();
                return 1;
            }
            // These commands are reported as handled without any effect.
            if (sICADdyCommandEvent.Command.FullName.Equals(".Event2D.PlaceSymbolsToggleCorner"))
            {
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".op.mani.hotkey_toggle"))
            {
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".op.mani.hotkey_toggle_y"))
            {
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".op.part.toggleCoordsystem"))
            {
                return 1;
            }
            if (sICADdyCommandEvent.Command.FullName.Equals(".op.part.toggleCoordsystemBack"))
            {
                return 1;
            }
            // Returning 0 leaves any other command unhandled by this action.
            return 0;
        }

        /**
         * Callback function for value events
         * 
             \param sICADdyValueEvent the corresponding event class
             \return error code
         */
        public override int ActionValue(ICADdyValueEvent sICADdyValueEvent)
        {
            Console.WriteLine("ActionValue: ({0} {1})", sICADdyValueEvent.Name, sICADdyValueEvent.HasValue != 0 ? sICADdyValueEvent.Value : "-");

            String name = sICADdyValueEvent.Name;
            String svalue = sICADdyValueEvent.Value;
            bool match = false;
            bool has = (sICADdyValueEvent.HasValue != 0);


            // A name matching none of these values falls through to the "sort" branch below.
            if (name.Equals("cill"))
            {
                match = true;
                _hasCill = has;
                if (_hasCill)
                {
                    _cill = UtilsDlg.ParseDouble(svalue, _cill);
                }
            }
            if (name.Equals("height"))
            {
                match = true;
                _hasHeight = has;
                if (_hasHeight)
                {
                    _height = UtilsDlg.ParseDouble(svalue, _height);
                }
            }
            if (name.Equals("floor"))
            {
                match = true;
                _hasFloor = has;
                if (_hasFloor)
                {
                    _floor = UtilsDlg.ParseDouble(svalue, _floor);
                }
            }
            if (name.Equals("update3D"))
            {
                match = true;
                if (has)
                {
                    // Exact, case-sensitive comparison: "true" gives true, any other string such
                    // as "True" gives false.
                    _update3D = svalue.Equals("true");
                }
            }
            // Each of these value changes is saved to the parameters at once and shown again in
            // the dialog.
            if (match)
            {
                WriteSettings();
                ParaBuildings.Write();
                DlgInsertOpening.UpdateDialog();
                return 1;
            }

            if (name.Equals("sort"))
            {
                // Catalog defaults for cill and height are loaded only when the type actually
                // changes or none was selected before, so re-sending the same type keeps the
                // user's values.
                if (!_hasSelectedSort || _sort != svalue)
                {
                    // update defaults for height and cill
                    Openings.Opening opening = Openings.Find(svalue);
                    if (opening != null)
                    {
                        // The opening's "floor" default is stored in _cill, matching the way _cill
                        // is kept in the parameters.
                        opening.GetDefault("floor", out _cill);
                        opening.GetDefault("height", out _height);
                    }
                }
                _hasSelectedSort = has;
                if (_hasSelectedSort)
                {
                    _sort = svalue;
                    // The current thickness is kept if the new type lists it; otherwise the type's
                    // first listed thickness is taken.
                    if (!_hasThickness || !FindBestThickness(_sort, ref _thickness))
                    {
                        _hasThickness = GetDefaultThickness(_sort, ref _thickness);
                    }
                    TryToExchangeSymbol();
                }
                WriteSettings();
                ParaBuildings.Write();
                DlgInsertOpening.UpdateDialog();
                // The next state follows from the outcome: no symbol means selecting again, a
                // missing height means placing with the dialog open, and otherwise placing
                // directly.
                if (_symbol == null)
                {
                    RemovePointDefFilter();
                    DlgInsertOpening.ShowDialog(this);
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.selectOpening"));
                    _state = State.SELECT_OPENING;
                }
                else if (!_hasCill || !_hasHeight)
                {
                    SetPointDefFilter();
                    DlgInsertOpening.ShowDialog(this);
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.defineHeight"));
                    _state = State.PLACE_SYMBOL;
                }
                else
                {
                    SetPointDefFilter();
                    CADdy.FrameManager.Prompt.Reset();
                    CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActInsertOpenings.Prompt.placeOpening"));
                    _state = State.PLACE_SYMBOL;
                }

                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Restores the last used values and marks cill, height and thickness as present; the type
        /// only counts as selected if the catalog still contains it.
        /// </summary>
        private void ReadSettings()
        {
            ParaBuildings para = ParaBuildings.Current();
            _cill = para._floor;
            _height = para._height;
            _thickness = para._thickness;
            _sort = para._opening;
            _hasCill = true;
            _hasHeight = true;
            _hasThickness = true;
            Openings.Opening opening = Openings.Find(_sort);
            _hasSelectedSort = opening != null;
            _update3D = para._update3D;
        }

        /// <summary>
        /// Stores the values in the current parameter set; ParaBuildings.Write is called separately
        /// by the callers.
        /// </summary>
        internal void WriteSettings()
        {
            ParaBuildings para = ParaBuildings.Current();
            para._floor = _cill;
            para._height = _height;
            para._thickness = _thickness;
            para._opening = _sort;
            para._update3D = _update3D;
        }

        private void SetPointDefFilter()
        {
            // set-up point definition
            if (_pointDefFilter == null)
            {
                // Each value read here is the one RemovePointDefFilter later restores.
                _iOverrideFlags = (int)UtilsOptions.GetValue("XParaPointDef", "", "iOverrideFlags", (tagPOINTDEFINITION)447);
                _eKeepOverride = (bool)UtilsOptions.GetValue("XParaPointDef", "", "eKeepOverride", false);
                _eConstrMode = (int)UtilsOptions.GetValue("XParaPointDef", "", "eConstrMode", 0);
                UtilsOptions.SetValue("XParaPointDef", "", "iOverrideFlags", 64);
                UtilsOptions.SetValue("XParaPointDef", "", "eKeepOverride", true);
                UtilsOptions.SetValue("XParaPointDef", "", "eConstrMode", 1);

                // The filter is requested only after the overriding option values are set.
                _pointDefFilter = CADdy.FrameManager.UsePointDefFilter(0);
            }
        }

        private void RemovePointDefFilter()
        {
            if (_pointDefFilter != null)
            {
                UtilsOptions.SetValue("XParaPointDef", "", "iOverrideFlags", _iOverrideFlags);
                UtilsOptions.SetValue("XParaPointDef", "", "eKeepOverride", _eKeepOverride);
                UtilsOptions.SetValue("XParaPointDef", "", "eConstrMode", _eConstrMode);
                _pointDefFilter = null;
                // Dropping the reference and then forcing a collection and waiting for finalizers
                // makes the released filter object finalize now rather than at some later
                // collection.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Registers the preview as temporary graphics on the sketchboard and starts its dynamic
        /// mode; RemoveTemporaryGrafic undoes both.
        /// </summary>
        private void AddTemporaryGrafic()
        {
            if (_symbol != null)
            {
                CADdy.GraficRefreshManager.AddTemporaryGrafic(_sketchboard, _symbol);
                _symbol.InitDynamicMode();
            }
        }

        private void RemoveTemporaryGrafic(bool abort = false)
        {
            if (_symbol != null)
            {
                CADDYMODELLib.ICADdyOp2DElement iGraportDynamics = _symbol as CADDYMODELLib.ICADdyOp2DElement;
                // Abort is used when the preview is thrown away (destroy, exchange), and exit when
                // FinishSymbol keeps it.
                if (abort)
                {
                    iGraportDynamics.AbortDynamicMode();
                }
                else
                {
                    iGraportDynamics.ExitDynamicMode();
                }
                CADdy.GraficRefreshManager.RemoveTemporaryGrafic(_sketchboard, _symbol);
            }
        }

        /// <summary>
        /// Redraws the preview at the current position and angle after a rotate command.
        /// </summary>
        private void UpdateTemporaryGrafic()
        {
            if (_symbol != null)
            {
                UtilsSymbols.placeSymbol(_symbol, _pos, _angle, 1, 1);
            }
        }

        private bool GetDefaultThickness(string sort, ref double thickness)
        {
            List<double> thicknesses = Openings.Find(_sort).Thicknesses;
            if (thicknesses.Count == 0)
            {
                return false;
            }
            // Takes the first catalog thickness; on an empty list the thickness passed in is left
            // unchanged.
            thickness = thicknesses[0];
            return true;
        }

        /// <summary>
        /// Snaps the thickness to the first catalog entry within CADdy.MinDist. Example: with
        /// entries 0.115 and 0.24, an input of 0.2400001 becomes 0.24 and returns true, while 0.3
        /// returns false and stays unchanged.
        /// </summary>
        private bool FindBestThickness(string sort, ref double thickness)
        {
            if (_hasSelectedSort)
            {
                List<double> thicknesses = Openings.Find(sort).Thicknesses;
                foreach (double thick in thicknesses)
                {
                    if (Math.Abs(thick - thickness) < CADdy.MinDist)
                    {
                        thickness = thick;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the type's library under the home directory's syl folder and inserts the part
        /// named for this thickness. If no part matches, _symbol is left as it was, so callers
        /// clear it first.
        /// </summary>
        private void LoadSymbol(string sort, double thickness)
        {
            Openings.Opening opening = Openings.Find(sort);
            string library = opening.Library;
            string symbolname = opening.Symbol(thickness);
            string path = CADdy.TheCADdy.HomeDirectory + @"syl\" + library;
            List<string> partnames = new List<string>(UtilsSymbols.openLibrary(path));

            foreach (String partname in partnames)
            {
                if (partname.Equals(symbolname))
                {
                    _symbol = UtilsSymbols.insertSymbol(path, partname);
                }
            }
            if (_symbol != null)
            {
                // The inserted part is detached from its parent so that it stays out of the
                // drawing until FinishSymbol adds it to the sketchboard.
                CADDYMODELLib.ICADdyChild child = _symbol as CADDYMODELLib.ICADdyChild;
                CADDYMODELLib.ICADdyParent parent = child.Parent;
                if (parent != null)
                {
                    parent.Remove(child);
                }
            }
        }

        private void DeleteSymbol()
        {
            if (_symbol != null)
            {
                _symbol.Delete();
                _symbol = null;
            }
        }

        /// <summary>
        /// Always discards the current preview; a new one is loaded only when both a type and a
        /// thickness are known, otherwise _symbol stays null.
        /// </summary>
        private void TryToExchangeSymbol()
        {
            RemoveTemporaryGrafic(true);
            DeleteSymbol();
            if (_hasSelectedSort && _hasThickness)
            {
                LoadSymbol(_sort, _thickness);
                AddTemporaryGrafic();
            }
        }

        /// <summary>
        /// Requires a loaded _symbol and commits it to the sketchboard.
        /// </summary>
        private void FinishSymbol()
        {
            RemoveTemporaryGrafic();

            CADDYMODELLib.ICADdyChild child = _symbol as CADDYMODELLib.ICADdyChild;
            _sketchboard.Add(child);

            // Example: a floor of 0, a cill of 0.9 and a height of 1.2 give an opening from 0.9 to
            // 2.1.
            WallUtils.JSON3DOpening opening = new WallUtils.JSON3DOpening(_floor + _cill, _floor + _cill + _height);
            UtilsAttributes.SetAttribute(_symbol as CADDYMODELLib.ICADdyOpObject, "@3DOpening", opening.ToJSON());

            // Passes a one-element list, so the wall update covers only the opening just placed.
            if (_update3D)
            {
                CADDYMODELLib.CADdyOpObjectList list = CADdy.ModelManager.CreateOpObjectList();
                list.Add(_symbol as CADDYMODELLib.ICADdyOpObject);
                WallUtils.UpdateWalls(list);
                list.Clear();
            }

            // Clearing the reference keeps DeleteSymbol from deleting the committed opening during
            // ActionDestroy or the next exchange.
            _symbol = null;
            CADdy.UndoRedoManager.SwitchState();
        }


        /**
         * Current state.
         */
        private enum State
        {
            /// <summary>
            /// SELECT_OPENING waits for a type to be chosen in the dialog; PLACE_SYMBOL moves the
            /// preview and commits it on click.
            /// </summary>
            SELECT_OPENING,
            PLACE_SYMBOL
        };

        private State _state;

    }
}
