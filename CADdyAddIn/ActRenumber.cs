using CADDYFRAMELib;

namespace CADdyAddIn
{
    /// <summary>
    /// The action that DlgRenumber serves: it takes the numbering modes and the start number from
    /// the dialog and keeps them in ParaEvent; OK in the dialog (a point) or a break ends it.
    /// </summary>
    class ActRenumber : ActionBase
    {
        private RenumberTool _tool = new RenumberTool();

        /// <summary>
        /// Only registers the prompt text; the (cmd, data) constructor runs the action.
        /// </summary>
        public ActRenumber() : base(0, 0)
        {
            MessagePoolBase.ThePool.AddMessage("ActRenumber.Prompt.defineNumbering", "Bitte wählen Sie die Nummerierung im Dialog.");
        }

        public ActRenumber(int cmd, int data) : base(cmd, data)
        {
            ParaEvent para = ParaEvent.Current();
            _tool.ModeInRow = para._renumberModeInRow;
            _tool.ModeAlternate = para._renumberModeAlternate;
            _tool.ModeRows = para._renumberModeRows;
            _tool.StartNumber = para._startNumber;
            CADdy.FrameManager.Prompt.Reset();
            CADdy.FrameManager.Prompt.Push(MessagePoolBase.ThePool.GetMessage("ActRenumber.Prompt.defineNumbering"));
            DlgRenumber.ShowDialog(this);
        }

        internal RenumberTool.RenumberModeInRow RenumberModeInRow
        {
            get { return _tool.ModeInRow; }
        }

        internal RenumberTool.RenumberModeAlternate RenumberModeAlternate
        {
            get { return _tool.ModeAlternate; }
        }

        internal RenumberTool.RenumberModeRows RenumberModeRows
        {
            get { return _tool.ModeRows; }
        }

        internal int StartNumber
        {
            get { return _tool.StartNumber; }
        }

        public override int ActionValue(ICADdyValueEvent sICADdyValueEvent)
        {
            string name = sICADdyValueEvent.Name;
            string value = sICADdyValueEvent.Value;
            if (name.Equals("numberModeInRow"))
            {
                _tool.SetRenumberModeInRow(value);
            }
            else if (name.Equals("numberModeAlternate"))
            {
                _tool.SetRenumberModeAlternate(value);
            }
            else if (name.Equals("numberModeRows"))
            {
                _tool.SetRenumberModeRows(value);
            }
            else if (name.Equals("numberStart"))
            {
                _tool.StartNumber = UtilsDlg.ParseInteger(value, _tool.StartNumber);
            }
            else
            {
                return 0;
            }
            // the settings are kept for the next time
            ParaEvent para = ParaEvent.Current();
            para._renumberModeInRow = _tool.ModeInRow;
            para._renumberModeAlternate = _tool.ModeAlternate;
            para._renumberModeRows = _tool.ModeRows;
            para._startNumber = _tool.StartNumber;
            ParaEvent.Write();
            return 1;
        }

        /// <summary>
        /// OK in the dialog confirms the numbering and ends the action.
        /// </summary>
        public override int ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent)
        {
            CADdy.FrameManager.SendCommand("val.break");
            return 1;
        }

        public override int ActionDestroy()
        {
            CADdy.FrameManager.Prompt.Reset();
            DlgRenumber.CloseDialog();
            return base.ActionDestroy();
        }
    }
}
