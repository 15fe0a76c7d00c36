/*
 * Runs an interactive action that gives selected symbols a 3D opening range, held as an absolute
 * floor and ceiling value. The constructor with command arguments shows a prompt and limits
 * picking to symbol objects. A non-empty pick copies the objects into a highlighted list, opens
 * the dialog and loads floor and ceiling from one picked symbol. Dialog value events for floor or
 * height then rewrite or remove the "@3DOpening" attribute on every held symbol. An "update" value
 * or the UpdateWalls command passes the held list to WallUtils.UpdateWalls. Ending or breaking the
 * action removes the filter, unhighlights and drops the list, and closes the dialog.
 */
using CADDYFRAMELib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    class ActDefineOpenings : ActionBase
    {
        #region ExtAction-Funktionen
        #region Aktionen, JuMP-gesteuert

        /// <summary>
        /// The parameterless form passes zeros to the base and only registers the prompt and error
        /// texts under the keys that the other constructor and ShowUpdateWallErrors read back.
        /// </summary>
        public ActDefineOpenings() : base(0, 0) 
        {
            // MessagePool
            MessagePoolBase.ThePool.AddMessage("ActDefineOpenings.Prompt.selectSymbol", "Bitte selektieren Sie ein Symbol.");
            MessagePoolBase.ThePool.AddMessage("ActDefineOpenings.Error.cannotUseMirroredSymbol", "Bitte keine gespiegelten Symbole wählen.");
        }
        #endregion

        #region Beenden der Aktion
        /// <summary>
        /// Clears the prompt, filter, held list and dialog, then lets the base class finish the
        /// action.
        /// </summary>
        public override int ActionDestroy()
        {
            // Prompt löschen und Hauptfenster auf den aktuellen Status bringen
            CADdy.FrameManager.Prompt.Reset();

            RemoveSelectionFilter();
            DeleteSelection();
            DlgDefineOpenings.CloseDialog();

            // Basis aufrufen
            return base.ActionDestroy();
        }

        /// <summary>
        /// Runs the same cleanup as ActionDestroy but returns 0 without calling the base.
        /// </summary>
        public override int ActionBreak(ICADdyBreakEvent breakEvent)
        {
            System.Console.WriteLine("ActionBreak");

            CADdy.FrameManager.Prompt.Reset();

            RemoveSelectionFilter();
            DeleteSelection();
            DlgDefineOpenings.CloseDialog();

            return 0;
        }
        #endregion
        #endregion
        #region andere Actionfunktionen

        private enum State { SELECT_SYMBOLS, DEFINE_HEIGHT };

        State _state;
        /// <summary>
        /// The attribute is written only when both flags are true; Ceiling is absolute, and the
        /// height the dialog works with is Ceiling minus Floor.
        /// </summary>
        bool _hasFloor;
        bool _hasCeiling;
        double _floor;
        double _ceiling;
        /// <summary>
        /// A copy of the picked objects, highlighted while the dialog is open; null when nothing is
        /// held.
        /// </summary>
        ICADdyOpObjectList _selection;
        /// <summary>
        /// Keeps the filter returned by the frame manager referenced until RemoveSelectionFilter
        /// drops it.
        /// </summary>
        ICADdySelectionFilter _selectionFilter;

        /// <summary>
        /// These properties expose the action's floor and ceiling state to other code; the dialog
        /// receives this instance in ShowDialog.
        /// </summary>
        public bool HasFloor
        {
            get { return _hasFloor; }
            set { _hasFloor = value; }
        }

        public double Floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        public bool HasCeiling
        {
            get { return _hasCeiling; }
            set { _hasCeiling = value; }
        }

        public double Ceiling
        {
            get { return _ceiling; }
            set { _ceiling = value; }
        }

        /// <summary>
        /// Starts with no floor or ceiling defined, no held list, the select-symbol prompt and the
        /// symbol-only filter.
        /// </summary>
        public ActDefineOpenings(int cmd, int data) : base(cmd, data)
        {
            _state = State.SELECT_SYMBOLS;
            _hasFloor = false;
            _floor = 0;
            _hasCeiling = false;
            _ceiling = 0;
            _selection = null;

            CADdy.FrameManager.Prompt.Reset();
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActDefineOpenings.Prompt.selectSymbol"));

            SetSelectionFilter();
        }


        // Rahmen-Selektion
        public override int ActionSelection(ICADdySelectionEvent selectionEvent)
        {
            System.Console.WriteLine("ActionSelection");

            // Die Dialogbox soll nur dann angezeigt werden, wenn auch was selektiert ist.
            if (selectionEvent.SelectionList.Count > 0)
            {
                WallUtils.JSON3DOpening.SetCopyBehavior();

                // Unhighlights and drops the list from an earlier pick so the new pick replaces it
                // instead of adding to it.
                DeleteSelection();
                DlgDefineOpenings.ShowDialog(this);

                FillSelection(selectionEvent.SelectionList);

                // Only the element at index 1 seeds the values; the other picked symbols get them
                // only when a floor or height value is next written.
                ICADdyOpObject symbol = selectionEvent.SelectionList[1];

                // Both flags follow whether this symbol already counts as an opening, so a symbol
                // without one starts with neither value defined.
                _hasFloor = _hasCeiling = WallUtils.IsOpening(symbol);
                WallUtils.GetOpening(symbol, out _floor, out _ceiling);

                // Runs after the fields are set so the dialog shows the loaded values.
                DlgDefineOpenings.UpdateDialog();
            }

            return 0;
        }

        // Callback-Funktion der Dialogbox
        public override int ActionValue(ICADdyValueEvent sICADdyValueEvent)
        {
            System.Console.WriteLine("ActionValue: ({0} {1})", sICADdyValueEvent.Name, sICADdyValueEvent.HasValue != 0 ? sICADdyValueEvent.Value : "-");

            string name = sICADdyValueEvent.Name;
            string value = sICADdyValueEvent.Value;

            if (name.Equals("update"))
            {
                // Applies the held list and reports the mirrored-symbol error if it comes back;
                // the floor and ceiling fields stay as they are.
                ShowUpdateWallErrors(WallUtils.UpdateWalls(_selection));
                CADdy.UndoRedoManager.SwitchState();
                return 1;
            }

            bool update = false;
            bool hasValue = sICADdyValueEvent.HasValue != 0;

            if (name.Equals("floor"))
            {
                update = true;

                _hasFloor = hasValue;

                // The height is taken before the floor changes so the ceiling moves with it: floor
                // 0 and ceiling 2.5 with a new floor of 1.0 gives ceiling 3.5, and clearing the
                // floor sets it to 0 and the ceiling back to 2.5.
                double height = _ceiling - _floor;

                if (_hasFloor)
                    _floor = UtilsDlg.ParseDouble(value, _floor);
                else
                    _floor = 0;

                _ceiling = _floor + height;
            }

            if (name.Equals("height"))
            {
                update = true;

                _hasCeiling = hasValue;

                if (_hasCeiling)
                {
                    // The entry is a height above the floor, with the current height passed as
                    // second argument: floor 1.0 and entry 2.0 give ceiling 3.0; clearing it keeps
                    // the ceiling value but turns the flag off.
                    double height = UtilsDlg.ParseDouble(value, _ceiling - _floor);
                    _ceiling = _floor + height;
                }
            }

            if (update)
            {
                if (_selection != null)
                {
                    // Every held symbol gets the same range; if either flag is off the attribute
                    // is removed, so a half-defined range is not stored.
                    foreach (ICADdyOpObject symbol in _selection)
                    {
                        if (_hasFloor && _hasCeiling)
                        {
                            WallUtils.JSON3DOpening newJSON = new WallUtils.JSON3DOpening(_floor, _ceiling);
                            UtilsAttributes.SetAttribute(symbol, "@3DOpening", newJSON.ToJSON());
                        }
                        else
                        {
                            UtilsAttributes.RemoveAttribute(symbol, "@3DOpening");
                        }
                    }
                }

                DlgDefineOpenings.UpdateDialog();
                return 1;
            }

            return 0;
        }

        public override int ActionCommand(ICADdyCommandEvent sICADdyCommandEvent)
        {
            System.Console.WriteLine("ActionCommand: ({0})", sICADdyCommandEvent.CommandString);

            // Only this command is handled; it updates the walls for the held list and returns 1,
            // other commands return 0.
            if (sICADdyCommandEvent.Command.FullName.Equals(".Buildings.UpdateWalls"))
            {
                WallUtils.UpdateWalls(_selection);
                CADdy.UndoRedoManager.SwitchState();
                return 1;
            }

            return 0;
        }

        /*************************************************************************/
        /* Selection Filters ausblenden                                          */
        /*************************************************************************/
        void SetSelectionFilter()
        {
            // A one-class list, so the filter admits only objects of class XOpSymbol.
            CADdyClassList classList = CADdy.ModelManager.CreateClassList();
            classList.Add(CADdy.ModelManager.FindClassByName("XOpSymbol"));
            _selectionFilter = CADdy.FrameManager.UseSelectionFilterWithTypes(
                    tagFLTSELECTIONFLAG.FLTSELECTIONFLAG_SYMBOL,
                    tagFLTSELECTIONFLAG2.FLTSELECTIONFLAG2_NORMAL,
                    classList);
        }

        /*************************************************************************/
        /* Selection Filters einblenden                                          */
        /*************************************************************************/
        void RemoveSelectionFilter()
        {
            if (_selectionFilter != null)
            {
                _selectionFilter = null;

                // Unmanaged-Objekt verfrüht freigegeben und dadurch ein Crash, daher die Aufrufe hier rein.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Copies into a new list from the model manager instead of keeping the event's list, then
        /// highlights the copy.
        /// </summary>
        void FillSelection(ICADdyOpObjectList selection)
        {
            _selection = CADdy.ModelManager.CreateOpObjectList();

            foreach (ICADdyOpObject symbol in selection)
                _selection.Add(symbol);

            _selection.IsHighlighted = 1;
        }

        void DeleteSelection()
        {
            // Does nothing when no list is held, so both cleanup paths and each new pick can call
            // it.
            if (_selection != null)
            {
                _selection.IsHighlighted = 0;
                _selection.Clear();
                _selection = null;
            }
        }

        void ShowUpdateWallErrors(System.Collections.Generic.LinkedList<WallUtils.Error> errors)
        {
            // Only the mirrored-symbol error is reported; other values in the list are not shown.
            if (errors.Contains(WallUtils.Error.ERROR_MIRRORED_SYMBOL))
            {
                string format = MessagePoolBase.ThePool.GetMessage("ActDefineOpenings.Error.cannotUseMirroredSymbol");
                CADdy.UIManager.Error(format);
            }
        }
        #endregion
    }
}
