/*
 * Dialog for the renumbering options: direction within a row, alternating order, row order and a
 * start number. It runs either modally or as one modeless instance held in a static field; the
 * private constructor sets that field and FormClosed clears it, so the static helpers can tell
 * whether a dialog exists. DataToFields copies the modes of the ActRenumber action into the
 * controls on load and on UpdateDialog. Each radio button that becomes checked sends a "val.val"
 * command through CADdy.FrameManager and writes the same mode into ParaEvent.Current(); OK sends a
 * point command and Cancel a break command, and both then close the form.
 */
using System;
using System.Windows.Forms;

namespace CADdyAddIn
{
    internal partial class DlgRenumber : Form
    {
        /// <summary>
        /// The one live instance, modal or modeless; set by the private constructor and reset to
        /// null when the form has closed.
        /// </summary>
        private static DlgRenumber _theDialog;
        /// <summary>
        /// Action whose modes and start number DataToFields shows; only the private constructor
        /// assigns it.
        /// </summary>
        private ActRenumber _action;

        public static DlgRenumber TheDialog
        {
            get { return _theDialog; }
        }

        // must be static

        internal static DialogResult ShowDialogModal(ActRenumber action)
        {
            CloseDialog();
            // CloseDialog runs first so any modeless instance is gone; the constructor then makes
            // the modal dialog the static instance until it closes. A closed modal dialog is not
            // disposed by closing, so using disposes it.
            using (DlgRenumber dlg = new DlgRenumber(action))
            {
                // A new CADdyMainWindow is passed as owner, and the call blocks until the dialog
                // closes.
                return dlg.ShowDialog(new CADdyMainWindow());
            }
        }

        /// <summary>
        /// An existing instance is reused, so a later call with a different action keeps the action
        /// of the first one until the dialog has closed.
        /// </summary>
        internal static void ShowDialog(ActRenumber action)
        {
            if (_theDialog == null)
                _theDialog = new DlgRenumber(action);
            // A dialog that is already visible is left as it is rather than shown again.
            if (!IsOpen())
                _theDialog.Show(new CADdyMainWindow());
        }

        /// <summary>
        /// Refreshes the controls from the action; does nothing when no dialog exists.
        /// </summary>
        internal static void UpdateDialog(string hint)
        {
            if (_theDialog != null)
                _theDialog.DataToFields();
        }

        internal static bool IsOpen()
        {
            // An instance can exist without being visible, for example between construction and
            // Show, so both conditions are checked.
            bool opened = _theDialog != null && _theDialog.Visible;
            return opened;
        }

        public static void CloseDialog()
        {
            // Close raises FormClosing, which saves the window state, and then FormClosed, which
            // clears _theDialog.
            if (_theDialog != null)
                _theDialog.Close();
        }

        public static void EnforceFocus()
        {
            if (_theDialog != null)
                _theDialog.Focus();
        }

        // End must be static

        ///////////////////////////////////////////////////////////////////////
        // Constructor
        ///////////////////////////////////////////////////////////////////////

        public DlgRenumber()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers the new form as the static instance, replacing any earlier reference.
        /// </summary>
        private DlgRenumber(ActRenumber action)
        {
            InitializeComponent();
            _action = action;
            _theDialog = this;
        }

        private void DlgRenumberSymbols_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference lets ShowDialog build a fresh form next time instead of
            // reusing a closed one.
            _theDialog = null;
        }

        ///////////////////////////////////////////////////////////////////////
        // Handle Events
        ///////////////////////////////////////////////////////////////////////

        private void DlgRenumberSymbols_Load(object sender, EventArgs e)
        {
            // The same key is used in FormClosing and WndProc, so the position saved there is the
            // one restored here.
            UtilsDlg.LoadAuxWindow("CADdyAddin.Event2D.DlgRenumberSymbols", this);
            UtilsDlg.Invalidate();
            MessagePoolBase.TranslateForm(this);
            // Runs after translation so the controls hold the action's values when the form
            // appears.
            DataToFields();
        }

        private void DlgRenumberSymbols_FormClosing(object sender, FormClosingEventArgs e)
        {
            UtilsDlg.SaveAuxWindow("CADdyAddin.Event2D.DlgRenumberSymbols", this);
        }

        protected override void WndProc(ref Message m)
        {
            // Lets the helper save the window state on minimize or maximize messages before
            // default processing.
            UtilsDlg.SaveAuxWindowOnMiniMaximize(ref m, "CADdyAddin.Event2D.DlgRenumberSymbols", this);
            base.WndProc(ref m);
        }

        /////////////////////////////////////////////////////////////////////////////
        // private methods
        /////////////////////////////////////////////////////////////////////////////

        private void DataToFields()
        {
            // Each button is checked only when the action holds its enum value; for example,
            // RenumberModeRows BACKWARD checks only radioButtonBackward. Setting Checked raises
            // CheckedChanged, so loading also resends the commands and rewrites ParaEvent.
            this.radioButtonLeft.Checked = _action.RenumberModeInRow == RenumberTool.RenumberModeInRow.LEFT;
            this.radioButtonRight.Checked = _action.RenumberModeInRow == RenumberTool.RenumberModeInRow.RIGHT;
            this.radioButtonNormal.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.NORMAL;
            this.radioButtonInner.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.INNER;
            this.radioButtonOuter.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.OUTER;
            this.radioButtonForward.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.FORWARD;
            this.radioButtonBackward.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.BACKWARD;
            this.radioButtonPerRow.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.PER_ROW;
            // The start number is shown in the format produced by UtilsDlg.FormatInteger.
            this.textBoxStartWith.Text = UtilsDlg.FormatInteger(_action.StartNumber);
        }

        private void radioButtonLeft_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button losing its check and the one gaining it;
            // this guard acts only on the newly checked one, so one command goes out per change.
            if (this.radioButtonLeft.Checked)
            {
                // The command and the ParaEvent field are set together so both hold the same mode.
                CADdy.FrameManager.SendCommand("val.val numberModeInRow LEFT");
                ParaEvent.Current()._renumberModeInRow = RenumberTool.RenumberModeInRow.LEFT;
            }
        }

        private void radioButtonRight_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonRight.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeInRow RIGHT");
                ParaEvent.Current()._renumberModeInRow = RenumberTool.RenumberModeInRow.RIGHT;
            }
        }

        private void radioButtonNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonNormal.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeAlternate NORMAL");
                ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.NORMAL;
            }
        }

        private void radioButtonOuter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonOuter.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeAlternate OUTER");
                ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.OUTER;
            }
        }

        private void radioButtonInner_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonInner.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeAlternate INNER");
                ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.INNER;
            }
        }

        private void radioButtonForward_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonForward.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeRows FORWARD");
                ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.FORWARD;
            }
        }

        private void radioButtonBackward_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonBackward.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeRows BACKWARD");
                ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.BACKWARD;
            }
        }

        private void radioButtonPerRow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonPerRow.Checked)
            {
                CADdy.FrameManager.SendCommand("val.val numberModeRows PER_ROW");
                ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.PER_ROW;
            }
        }

        private void textBoxStartWith_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When HandleTabOrder reports the key as handled, the start number is not sent.
            if (UtilsDlg.HandleTabOrder(this, sender, e, true))
                return;

            // Other keys are passed on as an integer value under the name "numberStart".
            UtilsDlg.SendValueEvent(sender, e, "numberStart", UtilsDlg.InputType.INTEGER);
        }

        private void textBoxStartWith_TextChanged(object sender, EventArgs e)
        {
            // KeyPress comes before the typed character enters the text; TextChanged comes after
            // it, so the stored start number holds every digit.
            ParaEvent.Current()._startNumber = UtilsDlg.ParseInteger(this.textBoxStartWith.Text, 0);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The break command is sent before the form closes.
            CADdy.FrameManager.SendCommand("val.break");
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK sends a point at 0 0 and then closes the form.
            CADdy.FrameManager.SendCommand("val.point 0 0 ");
            this.Close();
        }

    }
}
