/*
 * Shows one modeless dialog at a time, tied to an ActDefineOpenings action, that displays that
 * action's floor and ceiling as the floor and height fields and sends edits back to the host as
 * "val.val" commands through CADdy.FrameManager. The static members manage that single instance:
 * ShowDialog creates and shows it, UpdateDialog refreshes its fields and CloseDialog closes it.
 * FormClosed clears the static reference, so the next ShowDialog builds a new instance. The window
 * placement is restored on load and saved on closing and on minimize or maximize, all under one
 * fixed key.
 */
using System;
using System.Windows.Forms;

namespace CADdyAddIn
{
    internal partial class DlgDefineOpenings : Form
    {
        /// <summary>
        /// Set by the action constructor and cleared in FormClosed; each static method checks it
        /// for null first.
        /// </summary>
        private static DlgDefineOpenings _theDialog;            // singleton
        private ActDefineOpenings        _action;

        // propagates show dialog family 
        internal static void ShowDialog( ActDefineOpenings action )
        {
            if ( _theDialog == null )                            // create singleton if not yet open
            {
                _theDialog = new DlgDefineOpenings( action );
            }

            // When an instance already exists, the action passed to ShowDialog is not used, and
            // the instance keeps the action it was created with.
            if ( !IsOpen() )
            {
                _theDialog.Show(new CADdyMainWindow());
            }
        }

        internal static void UpdateDialog()
        {
            if ( _theDialog != null ) 
            {
                // This also runs while the instance exists but is hidden, so its fields stay
                // current.
                _theDialog.DataToFields();
            }
        }

        /// <summary>
        /// An instance that exists but is not visible counts as closed, so ShowDialog shows it
        /// again.
        /// </summary>
        internal static bool IsOpen()                  { return _theDialog != null  &&  _theDialog.Visible; }

        public static void CloseDialog()
        {
            if ( _theDialog != null )
            {
                _theDialog.Close();
            }
        }

        public static void EnforceFocus()
        {
            if (_theDialog != null)
            {
                _theDialog.Focus();
            }
        }
        
        // constructors, events, generated files

        public DlgDefineOpenings()
        {
            InitializeComponent();
        }

        internal DlgDefineOpenings( ActDefineOpenings action )
        {
            InitializeComponent();

            _action      = action;
            _theDialog   = this;
        }

        private void DlgDefineOpenings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this reset, a closed form would stay referenced and ShowDialog would never
            // create a fresh one.
            _theDialog = null;
        }

        private void DlgDefineOpenings_Load(object sender, EventArgs e)
        {
            // This key must match the one in FormClosing and WndProc, or placement is saved and
            // loaded under different entries.
            UtilsDlg.LoadAuxWindow("CADdyAddin.Buildings.DlgDefineOpenings", this);
            UtilsDlg.Invalidate();
            MessagePoolBase.TranslateForm(this);
        }

        private void DlgDefineOpenings_FormClosing(object sender, FormClosingEventArgs e)
        {
            UtilsDlg.SaveAuxWindow("CADdyAddin.Buildings.DlgDefineOpenings", this);
        }

        protected override void WndProc(ref Message m)
        {
            UtilsDlg.SaveAuxWindowOnMiniMaximize(ref m, "CADdyAddin.Buildings.DlgDefineOpenings", this);
            base.WndProc(ref m);
        }


        // utils

        private void DataToFields()
        {
            if ( _action.HasFloor )
            {
                textBoxFloor.Text = UtilsDlg.FormatLength( _action.Floor, 2 );
            }
            else
            {
                textBoxFloor.Text = "";
            }

            // When both values exist, height is the distance from floor to ceiling, e.g. Floor
            // 0.90 and Ceiling 2.10 give 1.20. When only a ceiling exists, the ceiling itself is
            // shown as the height.
            if ( _action.HasFloor   &&   _action.HasCeiling )
            {
                textBoxHeight.Text = UtilsDlg.FormatLength( _action.Ceiling - _action.Floor, 2 );
            }
            else
            if ( _action.HasCeiling )
            {
                textBoxHeight.Text = UtilsDlg.FormatLength( _action.Ceiling, 2 );
            }
            else
            {
                textBoxHeight.Text = "";
            }
        }


        // callback events

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // A blank field sends the value name with no number. A parseable field sends its
            // number formatted with two decimals.
            if ( textBoxFloor.Text.Trim().Equals("") )
            {
                CADdy.FrameManager.SendCommand("val.val floor");
            }

            double value;
            if ( UtilsDlg.ParseLength(textBoxFloor.Text, out value) )
            {
                CADdy.FrameManager.SendCommand("val.val floor " + UtilsDlg.FormatDouble( value, 2 ) );
            }

            if ( textBoxHeight.Text.Trim().Equals("") )
            {
                CADdy.FrameManager.SendCommand("val.val height");
            }

            if ( UtilsDlg.ParseLength(textBoxHeight.Text, out value) )
            {
                CADdy.FrameManager.SendCommand("val.val height " + UtilsDlg.FormatDouble( value, 2 ) );
            }

            // Sent after both fields so the host applies floor and height together.
            CADdy.FrameManager.SendCommand("val.val update" );
        }

        // buttons

        private void buttonClose_Click(object sender, EventArgs e)              { CADdy.FrameManager.SendCommand("val.break");  Close(); }


        // keyboard

        private void textBoxHeight_KeyPress(object sender, KeyPressEventArgs e) { UtilsDlg.SendValueEvent(sender, e, "height", UtilsDlg.InputType.LENGTH); }
        /// <summary>
        /// Key presses and leaving a field both pass the field name to SendValueEvent. On leave the
        /// event args are null.
        /// </summary>
        private void textBoxFloor_KeyPress(object sender, KeyPressEventArgs e)  { UtilsDlg.SendValueEvent(sender, e, "floor",  UtilsDlg.InputType.LENGTH); }

        private void textBoxFloor_Leave(object sender, EventArgs e)             { UtilsDlg.SendValueEvent(sender, null, "floor",  UtilsDlg.InputType.LENGTH); }
        private void textBoxHeight_Leave(object sender, EventArgs e)            { UtilsDlg.SendValueEvent(sender, null, "height", UtilsDlg.InputType.LENGTH); }

    }
}
