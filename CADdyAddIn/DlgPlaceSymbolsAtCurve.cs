/*
 * Shows and edits the grid and numbering settings of one ActPlaceSymbolsAtCurve action in a
 * modeless WinForms dialog. Static helpers reach a single shared instance kept in _theDialog,
 * which the private constructor sets and FormClosed clears, so a new form is built only after the
 * previous one has closed. DataToFields pulls values from the action's interval provider into two
 * tabs of mirrored text boxes and into the numbering radio buttons. Key presses and radio button
 * changes send the other way, as text commands through CADdy.FrameManager, and numbering modes are
 * also written to ParaEvent.Current(). Window placement is restored on Load and saved on closing
 * and on minimize or maximize, always under the same key.
 */
namespace CADdyAddIn
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /**
	 * Dialog for 2D event
	 */
  internal class DlgPlaceSymbolsAtCurve : System.Windows.Forms.Form
  {
    /// <summary>
    /// Returns null while no dialog exists or after it has been closed.
    /// </summary>
    public static DlgPlaceSymbolsAtCurve TheDialog
    {
      // Host code can test this for null before calling instance members, while the static helpers
      // below read the field directly.
      get { return _theDialog; }
    }

    /**
		 * Create and open dialog of this class.
		 * 
		 * @param action action that is served in here
		 */
    internal static void ShowDialog(ActPlaceSymbolsAtCurve action)
    {
      // Only one instance exists at a time. If one is already there, the passed action is not
      // taken over, and the dialog keeps serving the action it was built with.
      if (_theDialog == null)
      {
        // The private constructor already assigns _theDialog, so after this line the field holds
        // the new form either way.
        _theDialog = new DlgPlaceSymbolsAtCurve(action);
      }
      // An existing but hidden instance is shown again rather than rebuilt.
      if (!IsOpen())
      {
        // A new CADdyMainWindow is passed as owner on each Show, and Show is modeless, so this
        // call returns at once and the dialog stays open next to the main window.
        _theDialog.Show(new CADdyMainWindow());
      }
    }

    /**
		 * Update the dialog, if it exists.
		 */
    internal static void UpdateDialog()
    {
      // Does nothing while no dialog exists, so the host may call it at any time.
      if (_theDialog != null)
      {
        // DataToFields is called only from here and not from Load, so the fields show designer
        // defaults, such as the "1" in textBoxStartWith, until the host calls UpdateDialog at
        // least once.
        _theDialog.DataToFields();
      }
    }

    /**
		 * Check, if this dialog is open
		 */
    internal static bool IsOpen()
    {
      // Returns false when an instance exists but is hidden.
      return _theDialog != null && _theDialog.Visible;
    }

    /**
		 * Close this dialog
		 */
    public static void CloseDialog()
    {
      // Does nothing when no instance exists, so the host may call it at any time.
      if (_theDialog != null)
      {
        // For a shown form, Close raises FormClosing and FormClosed before it returns, so the
        // placement is saved and _theDialog is null afterwards.
        _theDialog.Close();
      }
    }

    /**
		 * Focus this dialog
		 */
    public static void EnforceFocus()
    {
      if (_theDialog != null)
      {
        // The bool result of Focus is ignored, and no error is reported when the form cannot take
        // focus, for example while hidden.
        _theDialog.Focus();
      }
    }

    /**
     * Select a tab in the dialog
     */
    public static void SelectTab(string tabPage)
    {
      if (_theDialog != null)
      {
        // Selects by tab page Name, such as "tabPageAtCurve". TabControl throws ArgumentException
        // for an unknown name.
        _theDialog.tabControl.SelectTab(tabPage);
      }
    }

    /// <summary>
    /// Moves the selection one tab forward or back and wraps at both ends, in the page order set in
    /// InitializeComponent: line tab, curve tab, then numbering tab.
    /// </summary>
    public static void StepTab(bool forward)
    {
      if (_theDialog != null)
      {
        // Reads -1 when no tab is selected. Forward then goes to 0, and backward with 3 tabs goes
        // to 1.
        int index = _theDialog.tabControl.SelectedIndex;
        if (forward)
        {
          // Wraps from the last tab to the first. With 3 tabs, index 2 becomes (2 + 1) % 3 = 0.
          index = (index + 1) % _theDialog.tabControl.TabCount;
        }
        else
        {
          // TabCount is added before the modulo because C# % keeps the sign of the left operand,
          // so (0 - 1) % 3 would give -1. With 3 tabs, index 0 steps back to (0 + 3 - 1) % 3 = 2.
          index = (index + _theDialog.tabControl.TabCount - 1) % _theDialog.tabControl.TabCount;
        }
        // SelectTab(int) throws for an index outside the page range, and the modulo above keeps
        // index between 0 and TabCount - 1.
        _theDialog.tabControl.SelectTab(index);
      }
    }


    /**
		 * Constructor for form designer.
		 */
    public DlgPlaceSymbolsAtCurve()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /**
		 * Internal constructor.
		 * 
		 * @param action action that is served in here
		 */
    private DlgPlaceSymbolsAtCurve(ActPlaceSymbolsAtCurve action)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // DataToFields reads _action without a null check, so only dialogs built through this
      // constructor can be refreshed; the designer constructor leaves _action null.
      _action = action;
      // Also sets the static instance so that the handlers and static helpers reach this form.
      // FormClosed clears it again, and the next ShowDialog builds a new dialog.
      _theDialog = this;
    }

    /**
		 * @see System.Windows.Forms.Form#OnLoad(EventArgs)
		 */
    private void DlgPlaceSymbolsAtCurve_Load(object sender, System.EventArgs e)
    {
      // load window
      UtilsDlg.LoadAuxWindow("CADdyAddin.Event2D.DlgPlaceSymbolsAtCurve", this);
      // update the display
      UtilsDlg.Invalidate();
      // add translation support
      MessagePoolBase.TranslateForm(this);
    }

    /**
		 * @see System.Windows.Forms.Form#OnClosing(CancelEventArgs)
		 */
    private void DlgPlaceSymbolsAtCurve_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Window placement is saved under the same key used in Load so that it is restored on the
      // next open.
      UtilsDlg.SaveAuxWindow("CADdyAddin.Event2D.DlgPlaceSymbolsAtCurve", this);
    }

    /**
		 * @see System.Windows.Forms.Form#OnClosed(EventArgs)
		 */
    private void DlgPlaceSymbolsAtCurve_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      // free static pointer to this dialog
      _theDialog = null;
    }

    /**
		 * Overridden windows proc.
		 * 
		 * @param m windows message
		 */
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // This runs before the base handler for every window message, so minimize and maximize are
      // caught while the form still has its old placement.
      UtilsDlg.SaveAuxWindowOnMiniMaximize(ref m, "CADdyAddin.Event2D.DlgPlaceSymbolsAtCurve", this);
      // The base call must stay, because without it the form would handle no messages at all,
      // including painting and closing.
      base.WndProc(ref m);
    }

    /**
		 * Copy data to fields
		 */
    private void DataToFields()
    {
      // Both colours are fetched once and reused for every field below.
      System.Drawing.Color keepColor = UtilsDlg.GetFixedColor();
      System.Drawing.Color openColor = UtilsDlg.GetOpenColor();

      // Both tabs mirror the same provider values. Each field is coloured with the keep colour
      // when its value is held fixed and the open colour otherwise.
      IntervalProviderCurve prov = _action._grid;
      // Lengths and offsets are formatted with 2 decimals, and counts with FormatInteger, so the
      // text matches the input types that the key press handlers send back.
      textBoxCurveOffset.Text = UtilsDlg.FormatLength(prov.CurveOffset, 2);
      textBoxLength.Text = UtilsDlg.FormatLength(prov.Length, 2);
      textBoxCnt.Text = UtilsDlg.FormatInteger(prov.Cnt);
      textBoxOffset.Text = UtilsDlg.FormatLength(prov.Offset, 2);
      textBoxDist.Text = UtilsDlg.FormatLength(prov.Dist, 2);
      textBoxWidthX.Text = UtilsDlg.FormatLength(prov.WidthX, 2);
      textBoxWidthY.Text = UtilsDlg.FormatLength(prov.WidthY, 2);

      // color code fields
      textBoxCurveOffset.BackColor = prov.KeepCurveOffset ? keepColor : openColor;
      textBoxCnt.BackColor = prov.KeepCount ? keepColor : openColor;
      textBoxLength.BackColor = prov.KeepLength ? keepColor : openColor;
      textBoxOffset.BackColor = prov.KeepOffset ? keepColor : openColor;
      textBoxDist.BackColor = prov.KeepOffset ? keepColor : openColor;
      // text fields cannot be changed by user
      textBoxLength.Enabled = false;
      textBoxWidthX.TabStop = false;
      textBoxWidthY.TabStop = false;

      // The curve tab repeats every value of the line tab in its own boxes, so switching tabs
      // never shows stale data after a refresh.
      textBoxCurveOffset2.Text = UtilsDlg.FormatLength(prov.CurveOffset, 2);
      textBoxLength2.Text = UtilsDlg.FormatLength(prov.Length, 2);
      textBoxCnt2.Text = UtilsDlg.FormatInteger(prov.Cnt);
      textBoxOffset2.Text = UtilsDlg.FormatLength(prov.Offset, 2);
      textBoxDist2.Text = UtilsDlg.FormatLength(prov.Dist, 2);
      textBoxWidthX2.Text = UtilsDlg.FormatLength(prov.WidthX, 2);
      textBoxWidthY2.Text = UtilsDlg.FormatLength(prov.WidthY, 2);
      // Only the curve tab has a start ratio box, and it is formatted as a percent with 0 decimals
      // next to the "%" label.
      textBoxStartRatio2.Text = UtilsDlg.FormatPercent(prov.StartRatio, 0);

      // color code fields
      textBoxCurveOffset2.BackColor = prov.KeepCurveOffset ? keepColor : openColor;
      textBoxCnt2.BackColor = prov.KeepCount ? keepColor : openColor;
      textBoxLength2.BackColor = prov.KeepLength ? keepColor : openColor;
      textBoxOffset2.BackColor = prov.KeepOffset ? keepColor : openColor;
      textBoxDist2.BackColor = prov.KeepOffset ? keepColor : openColor;
      textBoxStartRatio2.BackColor = prov.KeepStartRatio ? keepColor : openColor;
      // text fields cannot be changed by user
      textBoxLength2.Enabled = false;
      // Start ratio can only be edited on a closed curve. With no curve the field is disabled, and
      // the && keeps IsClosedCurve from being read.
      textBoxStartRatio2.Enabled = prov.Curve != null && prov.IsClosedCurve;
      textBoxWidthX.TabStop = false;
      textBoxWidthY.TabStop = false;

      // Rotation is read from the action itself, not from the provider, and is shown with 2
      // decimals as an angle.
      textBoxRotate.Text = UtilsDlg.FormatAngle(_action.Rotation, 2);

      // Setting Checked in code raises CheckedChanged, so refreshing the fields sends the current
      // numbering modes back to the host and writes them to ParaEvent.Current(). This happens only
      // for buttons whose state actually changes.
      radioButtonLeft.Checked = _action.RenumberModeInRow == RenumberTool.RenumberModeInRow.LEFT;
      // Each button compares against one enum member, so for a value matching no button in a
      // group, every button of that group ends up unchecked.
      radioButtonRight.Checked = _action.RenumberModeInRow == RenumberTool.RenumberModeInRow.RIGHT;

      radioButtonNormal.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.NORMAL;
      radioButtonInner.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.INNER;
      radioButtonOuter.Checked = _action.RenumberModeAlternate == RenumberTool.RenumberModeAlternate.OUTER;

      // These three buttons are disabled further down, so code here is their only way to change
      // state.
      radioButtonForward.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.FORWARD;
      radioButtonBackward.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.BACKWARD;
      radioButtonPerRow.Checked = _action.RenumberModeRows == RenumberTool.RenumberModeRows.PER_ROW;

      // Replaces the designer default "1" with the action's start number.
      textBoxStartWith.Text = UtilsDlg.FormatInteger(_action.RenumberStartNumber);

      // numbering mode per row is not implemented so far
      radioButtonForward.Enabled = false;
      radioButtonBackward.Enabled = false;
      radioButtonPerRow.Enabled = false;
      // OK is made visible on every refresh, whatever its state before.
      buttonOK.Visible = true;
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxCurveOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // When the key was taken for moving between fields, no value is sent.
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // The text boxes on the line tab and the curve tab share this handler, so both send the same
      // "curveOffset" value key.
      UtilsDlg.SendValueEvent(sender, e, "curveOffset", UtilsDlg.InputType.LENGTH);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // HandleTabOrder is called with true for every text box of this dialog before any value is
      // sent.
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Sent under the key "length" with the LENGTH input type, the same type used for offsets and
      // distances.
      UtilsDlg.SendValueEvent(sender, e, "length", UtilsDlg.InputType.LENGTH);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxCnt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Count is sent as an INTEGER, unlike the length fields, matching FormatInteger in
      // DataToFields.
      UtilsDlg.SendValueEvent(sender, e, "cnt", UtilsDlg.InputType.INTEGER);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Both the line tab and curve tab offset boxes use this handler and send the key "offset".
      UtilsDlg.SendValueEvent(sender, e, "offset", UtilsDlg.InputType.LENGTH);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxDist_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Both distance boxes use this handler, so editing either tab sends the same "dist" value.
      UtilsDlg.SendValueEvent(sender, e, "dist", UtilsDlg.InputType.LENGTH);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      UtilsDlg.SendValueEvent(sender, e, "width", UtilsDlg.InputType.LENGTH);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxRotate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Rotation is sent as an ANGLE, the type that FormatAngle displays in DataToFields.
      UtilsDlg.SendValueEvent(sender, e, "rotate", UtilsDlg.InputType.ANGLE);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxStartWith_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // The key sent is "numberStart", which differs from the control name StartWith.
      UtilsDlg.SendValueEvent(sender, e, "numberStart", UtilsDlg.InputType.INTEGER);
    }

    /**
		 * Handle key stroke in this field
		 * 
		 * @see Dialog3D#textBoxTableX_KeyPress(object, KeyPressEventArgs)
		 */
    private void textBoxStartRatio_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (UtilsDlg.HandleTabOrder(this, sender, e, true))
        return;
      // Sent with the DOUBLE input type, while DataToFields shows the same value through
      // FormatPercent.
      UtilsDlg.SendValueEvent(sender, e, "startRatio", UtilsDlg.InputType.DOUBLE);
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeInRow_CheckedChanged(object, EventArgs)(object, EventArgs)
		 */
    private void radioButtonLeft_CheckedChanged(object sender, System.EventArgs e)
    {
      // CheckedChanged fires for the button losing the check as well as the one gaining it. This
      // guard makes only the newly checked button send its mode.
      if (radioButtonLeft.Checked)
      {
        CADdy.FrameManager.SendCommand("val.val numberModeInRow LEFT");
        // The mode is stored in ParaEvent.Current() as well as sent to the host.
        ParaEvent.Current()._renumberModeInRow = RenumberTool.RenumberModeInRow.LEFT;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeInRow_CheckedChanged(object, EventArgs)(object, EventArgs)
		 */
    private void radioButtonRight_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonRight.Checked)
      {
        // Same pattern as the left button: the command names the mode, then ParaEvent.Current()
        // stores the matching enum member.
        CADdy.FrameManager.SendCommand("val.val numberModeInRow RIGHT");
        ParaEvent.Current()._renumberModeInRow = RenumberTool.RenumberModeInRow.RIGHT;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeRows_CheckedChanged(object, EventArgs)
		 */
    private void radioButtonBackward_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonBackward.Checked)
      {
        // Since the row mode buttons are disabled in DataToFields, this handler only runs when
        // DataToFields itself changes Checked.
        CADdy.FrameManager.SendCommand("val.val numberModeRows BACKWARD");
        ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.BACKWARD;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeRows_CheckedChanged(object, EventArgs)
		 */
    private void radioButtonForward_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonForward.Checked)
      {
        // The command word FORWARD is the same as the enum member name, as in every mode handler
        // here.
        CADdy.FrameManager.SendCommand("val.val numberModeRows FORWARD");
        ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.FORWARD;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeRows_CheckedChanged(object, EventArgs)
		 */
    private void radioButtonPerRow_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonPerRow.Checked)
      {
        // PER_ROW keeps the underscore of the enum member in the command text.
        CADdy.FrameManager.SendCommand("val.val numberModeRows PER_ROW");
        ParaEvent.Current()._renumberModeRows = RenumberTool.RenumberModeRows.PER_ROW;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeAlternate_CheckedChanged(object, EventArgs)(object, EventArgs)
		 */
    private void radioButtonNormal_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonNormal.Checked)
      {
        // The alternate group has three buttons, and only the one that becomes checked sends its
        // mode.
        CADdy.FrameManager.SendCommand("val.val numberModeAlternate NORMAL");
        ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.NORMAL;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeAlternate_CheckedChanged(object, EventArgs)(object, EventArgs)
		 */
    private void radioButtonOuter_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonOuter.Checked)
      {
        // OUTER and INNER are stored in the same ParaEvent field as NORMAL, so the last checked
        // button wins.
        CADdy.FrameManager.SendCommand("val.val numberModeAlternate OUTER");
        ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.OUTER;
      }
    }

    /**
		 * Handle state change
		 * 
		 * @see Dialog3D#numberModeAlternate_CheckedChanged(object, EventArgs)(object, EventArgs)
		 */
    private void radioButtonInner_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonInner.Checked)
      {
        CADdy.FrameManager.SendCommand("val.val numberModeAlternate INNER");
        ParaEvent.Current()._renumberModeAlternate = RenumberTool.RenumberModeAlternate.INNER;
      }
    }

    /**
		 * Handle click button.
		 * 
		 * @see Dialog3D#buttonClose_Click(Object, EventArgs)
		 */
    private void buttonClose_Click(object sender, System.EventArgs e)
    {
      // Closing runs FormClosing, which saves the placement, and FormClosed, which clears the
      // instance.
      Close();
    }

    /**
		 * Handle click button.
		 * 
		 * @see Dialog3D#buttonCancel_Click(Object, EventArgs)
		 */
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Cancel sends val.break to the host before closing. A plain Close sends nothing.
      CADdy.FrameManager.SendCommand("val.break");
      // The command is sent while the dialog still exists, and Close then saves the placement and
      // clears the instance.
      Close();
    }

    /**
		 * Handle click button.
		 * 
		 * @see Dialog3D#buttonOK_Click(Object, EventArgs)
		 */
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // Confirming is passed to the host as a point input, and then the dialog closes.
      CADdy.FrameManager.SendCommand("val.point 0 0 ");
      // The host receives the point input first, and the dialog closes only after the command has
      // been sent.
      Close();
    }

    /**
     * Handle click button.
     * 
     * @see Dialog3d#buttonReverse_Click(Object, EventArgs)
     */
    private void buttonReverse_Click(object sender, System.EventArgs e)
    {
      // Both reverse buttons use this handler. Only the command is sent, and the fields here are
      // not changed.
      CADdy.FrameManager.SendCommand("Event2D.PlaceSymbolsReverse");
    }


    /**
 * @see System.Windows.Forms.Form#Dispose(bool)
 */
    protected override void Dispose(bool disposing)
    {
      // The managed container is only released when called from Dispose(), not from the finalizer.
      if (disposing)
      {
        if (components != null)
        {
          // Releases imageListTab and anything else created with the components container.
          components.Dispose();
        }
      }
      // The base call releases the form's window and controls and must run for both values of
      // disposing.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPlaceSymbolsAtCurve));
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPageAtLine = new System.Windows.Forms.TabPage();
      this.buttonReverse = new System.Windows.Forms.Button();
      this.textBoxWidthY = new System.Windows.Forms.TextBox();
      this.textBoxWidthX = new System.Windows.Forms.TextBox();
      this.textBoxCurveOffset = new System.Windows.Forms.TextBox();
      this.textBoxOffset = new System.Windows.Forms.TextBox();
      this.textBoxLength = new System.Windows.Forms.TextBox();
      this.textBoxDist = new System.Windows.Forms.TextBox();
      this.textBoxCnt = new System.Windows.Forms.TextBox();
      this.labelSymbolBox = new System.Windows.Forms.Label();
      this.labelX = new System.Windows.Forms.Label();
      this.labelCount = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.tabPageAtCurve = new System.Windows.Forms.TabPage();
      this.buttonReverse2 = new System.Windows.Forms.Button();
      this.textBoxCurveOffset2 = new System.Windows.Forms.TextBox();
      this.textBoxOffset2 = new System.Windows.Forms.TextBox();
      this.labelLength2 = new System.Windows.Forms.Label();
      this.textBoxLength2 = new System.Windows.Forms.TextBox();
      this.labelPercent2 = new System.Windows.Forms.Label();
      this.textBoxDist2 = new System.Windows.Forms.TextBox();
      this.textBoxCnt2 = new System.Windows.Forms.TextBox();
      this.labelCnt2 = new System.Windows.Forms.Label();
      this.labelStartRatio2 = new System.Windows.Forms.Label();
      this.textBoxStartRatio2 = new System.Windows.Forms.TextBox();
      this.textBoxWidthY2 = new System.Windows.Forms.TextBox();
      this.textBoxWidthX2 = new System.Windows.Forms.TextBox();
      this.labelSymbolBox2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.tabPageRenumber = new System.Windows.Forms.TabPage();
      this.groupBoxNumbers = new System.Windows.Forms.GroupBox();
      this.groupBoxAlternate = new System.Windows.Forms.GroupBox();
      this.radioButtonInner = new System.Windows.Forms.RadioButton();
      this.radioButtonNormal = new System.Windows.Forms.RadioButton();
      this.radioButtonOuter = new System.Windows.Forms.RadioButton();
      this.groupBoxNumbersInRow = new System.Windows.Forms.GroupBox();
      this.radioButtonLeft = new System.Windows.Forms.RadioButton();
      this.radioButtonRight = new System.Windows.Forms.RadioButton();
      this.groupBoxNumberOfRows = new System.Windows.Forms.GroupBox();
      this.radioButtonPerRow = new System.Windows.Forms.RadioButton();
      this.radioButtonForward = new System.Windows.Forms.RadioButton();
      this.radioButtonBackward = new System.Windows.Forms.RadioButton();
      this.labelStartWith = new System.Windows.Forms.Label();
      this.textBoxStartWith = new System.Windows.Forms.TextBox();
      this.textBoxRotate = new System.Windows.Forms.TextBox();
      this.labelRotate = new System.Windows.Forms.Label();
      this.imageListTab = new System.Windows.Forms.ImageList(this.components);
      this.buttonClose = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.tabControl.SuspendLayout();
      this.tabPageAtLine.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.tabPageAtCurve.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.tabPageRenumber.SuspendLayout();
      this.groupBoxNumbers.SuspendLayout();
      this.groupBoxAlternate.SuspendLayout();
      this.groupBoxNumbersInRow.SuspendLayout();
      this.groupBoxNumberOfRows.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl.Controls.Add(this.tabPageAtLine);
      this.tabControl.Controls.Add(this.tabPageAtCurve);
      this.tabControl.Controls.Add(this.tabPageRenumber);
      this.tabControl.ImageList = this.imageListTab;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(448, 341);
      this.tabControl.TabIndex = 14;
      // 
      // tabPageAtLine
      // 
      this.tabPageAtLine.Controls.Add(this.buttonReverse);
      this.tabPageAtLine.Controls.Add(this.textBoxWidthY);
      this.tabPageAtLine.Controls.Add(this.textBoxWidthX);
      this.tabPageAtLine.Controls.Add(this.textBoxCurveOffset);
      this.tabPageAtLine.Controls.Add(this.textBoxOffset);
      this.tabPageAtLine.Controls.Add(this.textBoxLength);
      this.tabPageAtLine.Controls.Add(this.textBoxDist);
      this.tabPageAtLine.Controls.Add(this.textBoxCnt);
      this.tabPageAtLine.Controls.Add(this.labelSymbolBox);
      this.tabPageAtLine.Controls.Add(this.labelX);
      this.tabPageAtLine.Controls.Add(this.labelCount);
      this.tabPageAtLine.Controls.Add(this.pictureBox1);
      this.tabPageAtLine.ImageIndex = 1;
      this.tabPageAtLine.Location = new System.Drawing.Point(4, 23);
      this.tabPageAtLine.Name = "tabPageAtLine";
      this.tabPageAtLine.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageAtLine.Size = new System.Drawing.Size(440, 314);
      this.tabPageAtLine.TabIndex = 2;
      this.tabPageAtLine.Text = "Tische";
      this.tabPageAtLine.UseVisualStyleBackColor = true;
      // 
      // buttonReverse
      // 
      this.buttonReverse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReverse.BackgroundImage")));
      this.buttonReverse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonReverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonReverse.Location = new System.Drawing.Point(386, 273);
      this.buttonReverse.Name = "buttonReverse";
      this.buttonReverse.Size = new System.Drawing.Size(32, 32);
      this.buttonReverse.TabIndex = 91;
      this.buttonReverse.TabStop = false;
      this.buttonReverse.UseVisualStyleBackColor = true;
      this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
      // 
      // textBoxWidthY
      // 
      this.textBoxWidthY.Location = new System.Drawing.Point(114, 281);
      this.textBoxWidthY.Name = "textBoxWidthY";
      this.textBoxWidthY.ReadOnly = true;
      this.textBoxWidthY.Size = new System.Drawing.Size(70, 20);
      this.textBoxWidthY.TabIndex = 87;
      this.textBoxWidthY.TabStop = false;
      // 
      // textBoxWidthX
      // 
      this.textBoxWidthX.Location = new System.Drawing.Point(20, 281);
      this.textBoxWidthX.Name = "textBoxWidthX";
      this.textBoxWidthX.ReadOnly = true;
      this.textBoxWidthX.Size = new System.Drawing.Size(70, 20);
      this.textBoxWidthX.TabIndex = 88;
      this.textBoxWidthX.TabStop = false;
      // 
      // textBoxCurveOffset
      // 
      this.textBoxCurveOffset.Location = new System.Drawing.Point(20, 157);
      this.textBoxCurveOffset.Name = "textBoxCurveOffset";
      this.textBoxCurveOffset.Size = new System.Drawing.Size(106, 20);
      this.textBoxCurveOffset.TabIndex = 4;
      this.textBoxCurveOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCurveOffset_KeyPress);
      // 
      // textBoxOffset
      // 
      this.textBoxOffset.Location = new System.Drawing.Point(114, 61);
      this.textBoxOffset.Name = "textBoxOffset";
      this.textBoxOffset.Size = new System.Drawing.Size(106, 20);
      this.textBoxOffset.TabIndex = 2;
      this.textBoxOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOffset_KeyPress);
      // 
      // textBoxLength
      // 
      this.textBoxLength.Location = new System.Drawing.Point(212, 194);
      this.textBoxLength.Name = "textBoxLength";
      this.textBoxLength.Size = new System.Drawing.Size(106, 20);
      this.textBoxLength.TabIndex = 5;
      this.textBoxLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLength_KeyPress);
      // 
      // textBoxDist
      // 
      this.textBoxDist.Location = new System.Drawing.Point(236, 61);
      this.textBoxDist.Name = "textBoxDist";
      this.textBoxDist.Size = new System.Drawing.Size(106, 20);
      this.textBoxDist.TabIndex = 3;
      this.textBoxDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDist_KeyPress);
      // 
      // textBoxCnt
      // 
      this.textBoxCnt.Location = new System.Drawing.Point(96, 19);
      this.textBoxCnt.Name = "textBoxCnt";
      this.textBoxCnt.Size = new System.Drawing.Size(106, 20);
      this.textBoxCnt.TabIndex = 1;
      this.textBoxCnt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCnt_KeyPress);
      // 
      // labelSymbolBox
      // 
      this.labelSymbolBox.AutoSize = true;
      this.labelSymbolBox.Location = new System.Drawing.Point(17, 265);
      this.labelSymbolBox.Name = "labelSymbolBox";
      this.labelSymbolBox.Size = new System.Drawing.Size(96, 13);
      this.labelSymbolBox.TabIndex = 89;
      this.labelSymbolBox.Text = "Symbolbreite/höhe";
      // 
      // labelX
      // 
      this.labelX.AutoSize = true;
      this.labelX.Location = new System.Drawing.Point(96, 284);
      this.labelX.Name = "labelX";
      this.labelX.Size = new System.Drawing.Size(12, 13);
      this.labelX.TabIndex = 90;
      this.labelX.Text = "x";
      // 
      // labelCount
      // 
      this.labelCount.AutoSize = true;
      this.labelCount.Location = new System.Drawing.Point(26, 22);
      this.labelCount.Name = "labelCount";
      this.labelCount.Size = new System.Drawing.Size(39, 13);
      this.labelCount.TabIndex = 78;
      this.labelCount.Text = "Anzahl";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.InitialImage = null;
      this.pictureBox1.Location = new System.Drawing.Point(17, 19);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(393, 236);
      this.pictureBox1.TabIndex = 76;
      this.pictureBox1.TabStop = false;
      // 
      // tabPageAtCurve
      // 
      this.tabPageAtCurve.Controls.Add(this.buttonReverse2);
      this.tabPageAtCurve.Controls.Add(this.textBoxCurveOffset2);
      this.tabPageAtCurve.Controls.Add(this.textBoxOffset2);
      this.tabPageAtCurve.Controls.Add(this.labelLength2);
      this.tabPageAtCurve.Controls.Add(this.textBoxLength2);
      this.tabPageAtCurve.Controls.Add(this.labelPercent2);
      this.tabPageAtCurve.Controls.Add(this.textBoxDist2);
      this.tabPageAtCurve.Controls.Add(this.textBoxCnt2);
      this.tabPageAtCurve.Controls.Add(this.labelCnt2);
      this.tabPageAtCurve.Controls.Add(this.labelStartRatio2);
      this.tabPageAtCurve.Controls.Add(this.textBoxStartRatio2);
      this.tabPageAtCurve.Controls.Add(this.textBoxWidthY2);
      this.tabPageAtCurve.Controls.Add(this.textBoxWidthX2);
      this.tabPageAtCurve.Controls.Add(this.labelSymbolBox2);
      this.tabPageAtCurve.Controls.Add(this.label3);
      this.tabPageAtCurve.Controls.Add(this.pictureBox2);
      this.tabPageAtCurve.ImageIndex = 0;
      this.tabPageAtCurve.Location = new System.Drawing.Point(4, 23);
      this.tabPageAtCurve.Name = "tabPageAtCurve";
      this.tabPageAtCurve.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageAtCurve.Size = new System.Drawing.Size(440, 314);
      this.tabPageAtCurve.TabIndex = 0;
      this.tabPageAtCurve.Text = "Kurven";
      this.tabPageAtCurve.UseVisualStyleBackColor = true;
      // 
      // buttonReverse2
      // 
      this.buttonReverse2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReverse2.BackgroundImage")));
      this.buttonReverse2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonReverse2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonReverse2.Location = new System.Drawing.Point(386, 275);
      this.buttonReverse2.Name = "buttonReverse2";
      this.buttonReverse2.Size = new System.Drawing.Size(32, 32);
      this.buttonReverse2.TabIndex = 107;
      this.buttonReverse2.TabStop = false;
      this.buttonReverse2.UseVisualStyleBackColor = true;
      this.buttonReverse2.Click += new System.EventHandler(this.buttonReverse_Click);
      // 
      // textBoxCurveOffset2
      // 
      this.textBoxCurveOffset2.Location = new System.Drawing.Point(12, 107);
      this.textBoxCurveOffset2.Name = "textBoxCurveOffset2";
      this.textBoxCurveOffset2.Size = new System.Drawing.Size(106, 20);
      this.textBoxCurveOffset2.TabIndex = 4;
      this.textBoxCurveOffset2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCurveOffset_KeyPress);
      // 
      // textBoxOffset2
      // 
      this.textBoxOffset2.Location = new System.Drawing.Point(119, 49);
      this.textBoxOffset2.Name = "textBoxOffset2";
      this.textBoxOffset2.Size = new System.Drawing.Size(106, 20);
      this.textBoxOffset2.TabIndex = 2;
      this.textBoxOffset2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOffset_KeyPress);
      // 
      // labelLength2
      // 
      this.labelLength2.AutoSize = true;
      this.labelLength2.Location = new System.Drawing.Point(14, 227);
      this.labelLength2.Name = "labelLength2";
      this.labelLength2.Size = new System.Drawing.Size(44, 13);
      this.labelLength2.TabIndex = 104;
      this.labelLength2.Text = "Umfang";
      // 
      // textBoxLength2
      // 
      this.textBoxLength2.Location = new System.Drawing.Point(71, 225);
      this.textBoxLength2.Name = "textBoxLength2";
      this.textBoxLength2.Size = new System.Drawing.Size(106, 20);
      this.textBoxLength2.TabIndex = 5;
      this.textBoxLength2.TabStop = false;
      this.textBoxLength2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLength_KeyPress);
      // 
      // labelPercent2
      // 
      this.labelPercent2.AutoSize = true;
      this.labelPercent2.Location = new System.Drawing.Point(384, 228);
      this.labelPercent2.Name = "labelPercent2";
      this.labelPercent2.Size = new System.Drawing.Size(15, 13);
      this.labelPercent2.TabIndex = 102;
      this.labelPercent2.Text = "%";
      // 
      // textBoxDist2
      // 
      this.textBoxDist2.Location = new System.Drawing.Point(268, 49);
      this.textBoxDist2.Name = "textBoxDist2";
      this.textBoxDist2.Size = new System.Drawing.Size(106, 20);
      this.textBoxDist2.TabIndex = 3;
      this.textBoxDist2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDist_KeyPress);
      // 
      // textBoxCnt2
      // 
      this.textBoxCnt2.Location = new System.Drawing.Point(95, 23);
      this.textBoxCnt2.Name = "textBoxCnt2";
      this.textBoxCnt2.Size = new System.Drawing.Size(106, 20);
      this.textBoxCnt2.TabIndex = 1;
      this.textBoxCnt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCnt_KeyPress);
      // 
      // labelCnt2
      // 
      this.labelCnt2.AutoSize = true;
      this.labelCnt2.Location = new System.Drawing.Point(25, 26);
      this.labelCnt2.Name = "labelCnt2";
      this.labelCnt2.Size = new System.Drawing.Size(39, 13);
      this.labelCnt2.TabIndex = 99;
      this.labelCnt2.Text = "Anzahl";
      // 
      // labelStartRatio2
      // 
      this.labelStartRatio2.AutoSize = true;
      this.labelStartRatio2.Location = new System.Drawing.Point(222, 228);
      this.labelStartRatio2.Name = "labelStartRatio2";
      this.labelStartRatio2.Size = new System.Drawing.Size(91, 13);
      this.labelStartRatio2.TabIndex = 98;
      this.labelStartRatio2.Text = "Versatz 1. Symbol";
      // 
      // textBoxStartRatio2
      // 
      this.textBoxStartRatio2.Location = new System.Drawing.Point(319, 224);
      this.textBoxStartRatio2.Name = "textBoxStartRatio2";
      this.textBoxStartRatio2.Size = new System.Drawing.Size(59, 20);
      this.textBoxStartRatio2.TabIndex = 97;
      this.textBoxStartRatio2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxStartRatio_KeyPress);
      // 
      // textBoxWidthY2
      // 
      this.textBoxWidthY2.Location = new System.Drawing.Point(122, 283);
      this.textBoxWidthY2.Name = "textBoxWidthY2";
      this.textBoxWidthY2.ReadOnly = true;
      this.textBoxWidthY2.Size = new System.Drawing.Size(70, 20);
      this.textBoxWidthY2.TabIndex = 93;
      this.textBoxWidthY2.TabStop = false;
      // 
      // textBoxWidthX2
      // 
      this.textBoxWidthX2.Location = new System.Drawing.Point(28, 283);
      this.textBoxWidthX2.Name = "textBoxWidthX2";
      this.textBoxWidthX2.ReadOnly = true;
      this.textBoxWidthX2.Size = new System.Drawing.Size(70, 20);
      this.textBoxWidthX2.TabIndex = 94;
      this.textBoxWidthX2.TabStop = false;
      // 
      // labelSymbolBox2
      // 
      this.labelSymbolBox2.AutoSize = true;
      this.labelSymbolBox2.Location = new System.Drawing.Point(25, 267);
      this.labelSymbolBox2.Name = "labelSymbolBox2";
      this.labelSymbolBox2.Size = new System.Drawing.Size(96, 13);
      this.labelSymbolBox2.TabIndex = 95;
      this.labelSymbolBox2.Text = "Symbolbreite/höhe";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(104, 286);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(12, 13);
      this.label3.TabIndex = 96;
      this.label3.Text = "x";
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.InitialImage = null;
      this.pictureBox2.Location = new System.Drawing.Point(17, 19);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(393, 236);
      this.pictureBox2.TabIndex = 77;
      this.pictureBox2.TabStop = false;
      // 
      // tabPageRenumber
      // 
      this.tabPageRenumber.Controls.Add(this.groupBoxNumbers);
      this.tabPageRenumber.Controls.Add(this.textBoxRotate);
      this.tabPageRenumber.Controls.Add(this.labelRotate);
      this.tabPageRenumber.Location = new System.Drawing.Point(4, 23);
      this.tabPageRenumber.Name = "tabPageRenumber";
      this.tabPageRenumber.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageRenumber.Size = new System.Drawing.Size(440, 314);
      this.tabPageRenumber.TabIndex = 1;
      this.tabPageRenumber.Text = "Erweitert";
      this.tabPageRenumber.UseVisualStyleBackColor = true;
      // 
      // groupBoxNumbers
      // 
      this.groupBoxNumbers.Controls.Add(this.groupBoxAlternate);
      this.groupBoxNumbers.Controls.Add(this.groupBoxNumbersInRow);
      this.groupBoxNumbers.Controls.Add(this.groupBoxNumberOfRows);
      this.groupBoxNumbers.Controls.Add(this.labelStartWith);
      this.groupBoxNumbers.Controls.Add(this.textBoxStartWith);
      this.groupBoxNumbers.Location = new System.Drawing.Point(1, 70);
      this.groupBoxNumbers.Name = "groupBoxNumbers";
      this.groupBoxNumbers.Size = new System.Drawing.Size(436, 108);
      this.groupBoxNumbers.TabIndex = 41;
      this.groupBoxNumbers.TabStop = false;
      this.groupBoxNumbers.Text = "Nummerieren";
      // 
      // groupBoxAlternate
      // 
      this.groupBoxAlternate.Controls.Add(this.radioButtonInner);
      this.groupBoxAlternate.Controls.Add(this.radioButtonNormal);
      this.groupBoxAlternate.Controls.Add(this.radioButtonOuter);
      this.groupBoxAlternate.Location = new System.Drawing.Point(110, 20);
      this.groupBoxAlternate.Name = "groupBoxAlternate";
      this.groupBoxAlternate.Size = new System.Drawing.Size(132, 83);
      this.groupBoxAlternate.TabIndex = 8;
      this.groupBoxAlternate.TabStop = false;
      this.groupBoxAlternate.Text = "alternierend";
      // 
      // radioButtonInner
      // 
      this.radioButtonInner.AutoSize = true;
      this.radioButtonInner.Location = new System.Drawing.Point(6, 59);
      this.radioButtonInner.Name = "radioButtonInner";
      this.radioButtonInner.Size = new System.Drawing.Size(72, 17);
      this.radioButtonInner.TabIndex = 16;
      this.radioButtonInner.TabStop = true;
      this.radioButtonInner.Text = "von innen";
      this.radioButtonInner.UseVisualStyleBackColor = true;
      this.radioButtonInner.CheckedChanged += new System.EventHandler(this.radioButtonInner_CheckedChanged);
      // 
      // radioButtonNormal
      // 
      this.radioButtonNormal.AutoSize = true;
      this.radioButtonNormal.Location = new System.Drawing.Point(6, 19);
      this.radioButtonNormal.Name = "radioButtonNormal";
      this.radioButtonNormal.Size = new System.Drawing.Size(107, 17);
      this.radioButtonNormal.TabIndex = 14;
      this.radioButtonNormal.TabStop = true;
      this.radioButtonNormal.Text = "nicht (fortlaufend)";
      this.radioButtonNormal.UseVisualStyleBackColor = true;
      this.radioButtonNormal.CheckedChanged += new System.EventHandler(this.radioButtonNormal_CheckedChanged);
      // 
      // radioButtonOuter
      // 
      this.radioButtonOuter.AutoSize = true;
      this.radioButtonOuter.Location = new System.Drawing.Point(6, 39);
      this.radioButtonOuter.Name = "radioButtonOuter";
      this.radioButtonOuter.Size = new System.Drawing.Size(76, 17);
      this.radioButtonOuter.TabIndex = 15;
      this.radioButtonOuter.TabStop = true;
      this.radioButtonOuter.Text = "von außen";
      this.radioButtonOuter.UseVisualStyleBackColor = true;
      this.radioButtonOuter.CheckedChanged += new System.EventHandler(this.radioButtonOuter_CheckedChanged);
      // 
      // groupBoxNumbersInRow
      // 
      this.groupBoxNumbersInRow.Controls.Add(this.radioButtonLeft);
      this.groupBoxNumbersInRow.Controls.Add(this.radioButtonRight);
      this.groupBoxNumbersInRow.Location = new System.Drawing.Point(8, 19);
      this.groupBoxNumbersInRow.Name = "groupBoxNumbersInRow";
      this.groupBoxNumbersInRow.Size = new System.Drawing.Size(84, 83);
      this.groupBoxNumbersInRow.TabIndex = 7;
      this.groupBoxNumbersInRow.TabStop = false;
      this.groupBoxNumbersInRow.Text = "in der Reihe";
      // 
      // radioButtonLeft
      // 
      this.radioButtonLeft.AutoSize = true;
      this.radioButtonLeft.Location = new System.Drawing.Point(10, 19);
      this.radioButtonLeft.Name = "radioButtonLeft";
      this.radioButtonLeft.Size = new System.Drawing.Size(67, 17);
      this.radioButtonLeft.TabIndex = 12;
      this.radioButtonLeft.TabStop = true;
      this.radioButtonLeft.Text = "von links";
      this.radioButtonLeft.UseVisualStyleBackColor = true;
      this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonLeft_CheckedChanged);
      // 
      // radioButtonRight
      // 
      this.radioButtonRight.AutoSize = true;
      this.radioButtonRight.Location = new System.Drawing.Point(10, 40);
      this.radioButtonRight.Name = "radioButtonRight";
      this.radioButtonRight.Size = new System.Drawing.Size(75, 17);
      this.radioButtonRight.TabIndex = 13;
      this.radioButtonRight.TabStop = true;
      this.radioButtonRight.Text = "von rechts";
      this.radioButtonRight.UseVisualStyleBackColor = true;
      this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonRight_CheckedChanged);
      // 
      // groupBoxNumberOfRows
      // 
      this.groupBoxNumberOfRows.Controls.Add(this.radioButtonPerRow);
      this.groupBoxNumberOfRows.Controls.Add(this.radioButtonForward);
      this.groupBoxNumberOfRows.Controls.Add(this.radioButtonBackward);
      this.groupBoxNumberOfRows.Location = new System.Drawing.Point(252, 19);
      this.groupBoxNumberOfRows.Name = "groupBoxNumberOfRows";
      this.groupBoxNumberOfRows.Size = new System.Drawing.Size(110, 83);
      this.groupBoxNumberOfRows.TabIndex = 6;
      this.groupBoxNumberOfRows.TabStop = false;
      this.groupBoxNumberOfRows.Text = "Reihen";
      // 
      // radioButtonPerRow
      // 
      this.radioButtonPerRow.AutoSize = true;
      this.radioButtonPerRow.Location = new System.Drawing.Point(16, 60);
      this.radioButtonPerRow.Name = "radioButtonPerRow";
      this.radioButtonPerRow.Size = new System.Drawing.Size(71, 17);
      this.radioButtonPerRow.TabIndex = 19;
      this.radioButtonPerRow.TabStop = true;
      this.radioButtonPerRow.Text = "pro Reihe";
      this.radioButtonPerRow.UseVisualStyleBackColor = true;
      this.radioButtonPerRow.CheckedChanged += new System.EventHandler(this.radioButtonPerRow_CheckedChanged);
      // 
      // radioButtonForward
      // 
      this.radioButtonForward.AutoSize = true;
      this.radioButtonForward.Location = new System.Drawing.Point(16, 19);
      this.radioButtonForward.Name = "radioButtonForward";
      this.radioButtonForward.Size = new System.Drawing.Size(73, 17);
      this.radioButtonForward.TabIndex = 17;
      this.radioButtonForward.TabStop = true;
      this.radioButtonForward.Text = "von vorne";
      this.radioButtonForward.UseVisualStyleBackColor = true;
      this.radioButtonForward.CheckedChanged += new System.EventHandler(this.radioButtonForward_CheckedChanged);
      // 
      // radioButtonBackward
      // 
      this.radioButtonBackward.AutoSize = true;
      this.radioButtonBackward.Location = new System.Drawing.Point(16, 40);
      this.radioButtonBackward.Name = "radioButtonBackward";
      this.radioButtonBackward.Size = new System.Drawing.Size(75, 17);
      this.radioButtonBackward.TabIndex = 18;
      this.radioButtonBackward.TabStop = true;
      this.radioButtonBackward.Text = "von hinten";
      this.radioButtonBackward.UseVisualStyleBackColor = true;
      this.radioButtonBackward.CheckedChanged += new System.EventHandler(this.radioButtonBackward_CheckedChanged);
      // 
      // labelStartWith
      // 
      this.labelStartWith.AutoSize = true;
      this.labelStartWith.Location = new System.Drawing.Point(368, 40);
      this.labelStartWith.Name = "labelStartWith";
      this.labelStartWith.Size = new System.Drawing.Size(55, 13);
      this.labelStartWith.TabIndex = 4;
      this.labelStartWith.Text = "starten mit";
      // 
      // textBoxStartWith
      // 
      this.textBoxStartWith.Location = new System.Drawing.Point(364, 59);
      this.textBoxStartWith.Name = "textBoxStartWith";
      this.textBoxStartWith.Size = new System.Drawing.Size(66, 20);
      this.textBoxStartWith.TabIndex = 11;
      this.textBoxStartWith.Text = "1";
      this.textBoxStartWith.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.textBoxStartWith.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxStartWith_KeyPress);
      // 
      // textBoxRotate
      // 
      this.textBoxRotate.Location = new System.Drawing.Point(143, 15);
      this.textBoxRotate.Name = "textBoxRotate";
      this.textBoxRotate.Size = new System.Drawing.Size(100, 20);
      this.textBoxRotate.TabIndex = 37;
      this.textBoxRotate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRotate_KeyPress);
      // 
      // labelRotate
      // 
      this.labelRotate.AutoSize = true;
      this.labelRotate.Location = new System.Drawing.Point(8, 18);
      this.labelRotate.Name = "labelRotate";
      this.labelRotate.Size = new System.Drawing.Size(125, 13);
      this.labelRotate.TabIndex = 40;
      this.labelRotate.Text = "jedes Symbol gedreht um";
      // 
      // imageListTab
      // 
      this.imageListTab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTab.ImageStream")));
      this.imageListTab.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListTab.Images.SetKeyName(0, "Event2D.PlaceSymbolsAtCurve_16x16.ico");
      this.imageListTab.Images.SetKeyName(1, "Event2D.PlaceSymbolsAtLine_16x16.ico");
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonClose.Location = new System.Drawing.Point(1, 347);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(90, 25);
      this.buttonClose.TabIndex = 25;
      this.buttonClose.Text = "Schließen";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.Location = new System.Drawing.Point(256, 347);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(90, 25);
      this.buttonCancel.TabIndex = 24;
      this.buttonCancel.Text = "Abbruch";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.Location = new System.Drawing.Point(358, 347);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(90, 25);
      this.buttonOK.TabIndex = 23;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // DlgPlaceSymbolsAtCurve
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(451, 384);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.tabControl);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "DlgPlaceSymbolsAtCurve";
      this.Text = "Symbole an Offsetkurve platzieren";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgPlaceSymbolsAtCurve_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgPlaceSymbolsAtCurve_FormClosed);
      this.Load += new System.EventHandler(this.DlgPlaceSymbolsAtCurve_Load);
      this.tabControl.ResumeLayout(false);
      this.tabPageAtLine.ResumeLayout(false);
      this.tabPageAtLine.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.tabPageAtCurve.ResumeLayout(false);
      this.tabPageAtCurve.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.tabPageRenumber.ResumeLayout(false);
      this.tabPageRenumber.PerformLayout();
      this.groupBoxNumbers.ResumeLayout(false);
      this.groupBoxNumbers.PerformLayout();
      this.groupBoxAlternate.ResumeLayout(false);
      this.groupBoxAlternate.PerformLayout();
      this.groupBoxNumbersInRow.ResumeLayout(false);
      this.groupBoxNumbersInRow.PerformLayout();
      this.groupBoxNumberOfRows.ResumeLayout(false);
      this.groupBoxNumberOfRows.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Single shared instance. It is set in the private constructor and cleared in FormClosed.
    /// </summary>
    private static DlgPlaceSymbolsAtCurve _theDialog;
    /// <summary>
    /// Holds the grid and numbering settings shown in the fields, and is set once at construction.
    /// </summary>
    private ActPlaceSymbolsAtCurve _action;
    /// <summary>
    /// Created first in InitializeComponent, so that imageListTab can be attached to it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The order of pages added to this control sets the indexes that StepTab wraps over.
    /// </summary>
    private TabControl tabControl;
    private TabPage tabPageAtCurve;
    private TabPage tabPageRenumber;
    private GroupBox groupBoxNumbers;
    private GroupBox groupBoxAlternate;
    private RadioButton radioButtonInner;
    private RadioButton radioButtonNormal;
    private RadioButton radioButtonOuter;
    private GroupBox groupBoxNumbersInRow;
    private RadioButton radioButtonLeft;
    private RadioButton radioButtonRight;
    private GroupBox groupBoxNumberOfRows;
    private RadioButton radioButtonPerRow;
    private RadioButton radioButtonForward;
    private RadioButton radioButtonBackward;
    private Label labelStartWith;
    private TextBox textBoxStartWith;
    private TextBox textBoxRotate;
    private Label labelRotate;
    private Button buttonClose;
    private Button buttonCancel;
    private Button buttonOK;
    /// <summary>
    /// Tab page holding the line placement fields, added first and so at index 0.
    /// </summary>
    private TabPage tabPageAtLine;
    private PictureBox pictureBox1;
    /// <summary>
    /// Read-only and filled from the provider's WidthY. No key press handler is attached.
    /// </summary>
    private TextBox textBoxWidthY;
    private TextBox textBoxWidthX;
    private TextBox textBoxCurveOffset;
    private TextBox textBoxOffset;
    private TextBox textBoxLength;
    private TextBox textBoxDist;
    private TextBox textBoxCnt;
    private Label labelSymbolBox;
    private Label labelX;
    private Label labelCount;
    private Label labelLength2;
    private TextBox textBoxLength2;
    private Label labelPercent2;
    private TextBox textBoxDist2;
    private TextBox textBoxCnt2;
    private Label labelCnt2;
    private Label labelStartRatio2;
    /// <summary>
    /// Its Enabled state is set in each DataToFields call from whether the provider's curve is
    /// closed.
    /// </summary>
    private TextBox textBoxStartRatio2;
    private TextBox textBoxWidthY2;
    private TextBox textBoxWidthX2;
    private Label labelSymbolBox2;
    private Label label3;
    private PictureBox pictureBox2;
    private TextBox textBoxOffset2;
    private TextBox textBoxCurveOffset2;
    /// <summary>
    /// Key 0 is the curve icon and key 1 the line icon, matching the ImageIndex of the two
    /// placement tabs.
    /// </summary>
    private ImageList imageListTab;
    /// <summary>
    /// This button and buttonReverse2 share buttonReverse_Click, one on each placement tab.
    /// </summary>
    private Button buttonReverse;
    private Button buttonReverse2;
  }
}
