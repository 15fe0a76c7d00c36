/*
 * Runs an interactive action that gives selected faces a 3D wall range, held as an absolute floor
 * and ceiling value. Its flow matches the opening action: the constructor prompts and installs a
 * filter for face objects, and a non-empty pick copies the faces into a highlighted list and opens
 * the dialog. The pick then loads the values from one face. Floor and height values then set or
 * remove the "@3DWall" attribute on every held face. An "update" value or the UpdateWalls command
 * runs WallUtils.UpdateWalls on the held list and reports a failed wall creation. Destroy and
 * break both remove the filter, drop the list and close the dialog.
 */
using CADDYFRAMELib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    class ActDefineWalls : ActionBase
    {
        #region ExtAction-Funktionen
        #region Aktionen, JuMP-gesteuert

        /// <summary>
        /// The parameterless form only registers the prompt and the wall-creation error text in the
        /// message pool.
        /// </summary>
        public ActDefineWalls() : base(0, 0) 
        {
            // MessagePool
            MessagePoolBase.ThePool.AddMessage("ActDefineWalls.Prompt.selectArea", "Bitte selektieren Sie eine Fläche.");
            MessagePoolBase.ThePool.AddMessage("ActDefineWalls.Error.couldNotCreateWall", "Flächen ungeeignet, Wand kann nicht erzeugt werden.");
        }
        #endregion

        #region Beenden der Aktion
        /// <summary>
        /// Resets the prompt and releases filter, list and dialog before the base class ends the
        /// action.
        /// </summary>
        public override int ActionDestroy()
        {
            // Prompt löschen und Hauptfenster auf den aktuellen Status bringen
            CADdy.FrameManager.Prompt.Reset();

            RemoveSelectionFilter();
            DeleteSelection();
            DlgDefineWalls.CloseDialog();

            // Basis aufrufen
            return base.ActionDestroy();
        }

        /// <summary>
        /// Same cleanup as ActionDestroy, returning 0 without the base call.
        /// </summary>
        public override int ActionBreak(ICADdyBreakEvent breakEvent)
        {
            System.Console.WriteLine("ActionBreak");

            CADdy.FrameManager.Prompt.Reset();

            RemoveSelectionFilter();
            DeleteSelection();
            DlgDefineWalls.CloseDialog();

            return 0;
        }
        #endregion
        #endregion
        #region andere Actionfunktionen

        private enum State { SELECT_FACES, DEFINE_HEIGHT };

        State _state;
        /// <summary>
        /// A floor counts as defined from the start; the attribute is written only when the ceiling
        /// flag is also true.
        /// </summary>
        bool _hasFloor;
        bool _hasCeiling;
        double _floor;
        double _ceiling;
        /// <summary>
        /// Highlighted copy of the picked faces; null when nothing is held.
        /// </summary>
        ICADdyOpObjectList _selection;
        ICADdySelectionFilter _selectionFilter;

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
        /// Unlike the opening action, the floor flag starts true, so setting only a height is
        /// enough for the attribute to be written.
        /// </summary>
        public ActDefineWalls(int cmd, int data) : base(cmd, data)
        {
            _state = State.SELECT_FACES;
            _hasFloor = true;
            _floor = 0;
            _hasCeiling = false;
            _ceiling = 0;
            _selection = null;

            CADdy.FrameManager.Prompt.Reset();
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActDefineWalls.Prompt.selectArea"));

            SetSelectionFilter();
        }


        // Rahmen-Selektion
        public override int ActionSelection(ICADdySelectionEvent selectionEvent)
        {
            System.Console.WriteLine("ActionSelection");

            // Die Dialogbox soll nur dann angezeigt werden, wenn auch was selektiert ist.
            if (selectionEvent.SelectionList.Count > 0)
            {
                WallUtils.JSON3DWall.SetCopyBehavior();

                // Drops the previous pick's list before the new one is filled.
                DeleteSelection();
                DlgDefineWalls.ShowDialog(this);

                FillSelection(selectionEvent.SelectionList);

                // The element at index 1 alone seeds the dialog values.
                ICADdyOpObject wall = selectionEvent.SelectionList[1];

                // Each pick sets the floor flag back to true, while the ceiling flag depends on
                // whether this face already counts as a wall.
                _hasFloor = true;
                _hasCeiling = WallUtils.IsWall(wall);
                WallUtils.GetWall(wall, out _floor, out _ceiling);

                DlgDefineWalls.UpdateDialog();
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
                // Reports a failed wall creation from the update and returns 1.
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

                // Keeps the old height so the ceiling follows the floor: floor 0, ceiling 3.0 and
                // new floor 0.5 give ceiling 3.5; clearing the floor puts it at 0 and the ceiling
                // at 3.0.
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
                    // The entry is a height above the floor: floor 0.5 and entry 2.5 give ceiling
                    // 3.0; clearing it only turns the flag off.
                    double height = UtilsDlg.ParseDouble(value, _ceiling - _floor);
                    _ceiling = _floor + height;
                }
            }

            if (update)
            {
                if (_selection != null)
                {
                    // All held faces get the same range, or lose the attribute when either flag is
                    // off.
                    foreach (ICADdyOpObject wall in _selection)
                    {
                        if (_hasFloor && _hasCeiling)
                        {
                            WallUtils.JSON3DWall newJSON = new WallUtils.JSON3DWall(_floor, _ceiling);
                            UtilsAttributes.SetAttribute(wall, "@3DWall", newJSON.ToJSON());
                        }
                        else
                        {
                            UtilsAttributes.RemoveAttribute(wall, "@3DWall");
                        }
                    }
                }

                DlgDefineWalls.UpdateDialog();
                return 1;
            }

            return 0;
        }

        public override int ActionCommand(ICADdyCommandEvent sICADdyCommandEvent)
        {
            System.Console.WriteLine("ActionCommand: ({0})", sICADdyCommandEvent.CommandString);

            // This command path also reports a failed wall creation before returning 1.
            if (sICADdyCommandEvent.Command.FullName.Equals(".Buildings.UpdateWalls"))
            {
                ShowUpdateWallErrors(WallUtils.UpdateWalls(_selection));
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
            CADdyClassList classList = CADdy.ModelManager.CreateClassList();
            // The filter admits only objects of class XOpFace.
            classList.Add(CADdy.ModelManager.FindClassByName("XOpFace"));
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

        void FillSelection(ICADdyOpObjectList selection)
        {
            // Copies the pick into a new list from the model manager and highlights it.
            _selection = CADdy.ModelManager.CreateOpObjectList();

            foreach (ICADdyOpObject symbol in selection)
                _selection.Add(symbol);

            _selection.IsHighlighted = 1;
        }

        void DeleteSelection()
        {
            // No-op without a held list, so repeated cleanup calls are harmless.
            if (_selection != null)
            {
                _selection.IsHighlighted = 0;
                _selection.Clear();
                _selection = null;
            }
        }

        void ShowUpdateWallErrors(System.Collections.Generic.LinkedList<WallUtils.Error> errors)
        {
            // Only ERROR_CREATE_WALL produces a message here.
            if (errors.Contains(WallUtils.Error.ERROR_CREATE_WALL))
            {
                string format = MessagePoolBase.ThePool.GetMessage("ActDefineWalls.Error.couldNotCreateWall");
                CADdy.UIManager.Error(format);
            }
        }
        #endregion
    }
}
