/*
 * The same single-instance modeless pattern serves an ActInsertOpenings action: a sort combo
 * filled from Openings.AsDataSource, cill and height length fields, a read-only floor field and a
 * 3D-update checkbox. Edits go out as "val.val" commands through CADdy.FrameManager, field by
 * field via UtilsDlg.SendValueEvent, and the chosen sort goes out as "val.val sort <Sort>". Load
 * restores the window placement, translates the form, fills the combo and then calls DataToFields.
 * UpdateDialog rereads the action later. Closing clears the shared instance so ShowDialog can
 * build a new form.
 */
namespace CADdyAddIn
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class DlgInsertOpening : Form
    {
        /// <summary>
        /// The shared instance. The action constructor sets it and FormClosed resets it to null.
        /// </summary>
        private static DlgInsertOpening _theDialog = null;

        private ActInsertOpenings _action;
        private CheckBox checkBoxUpdate3D;
        private Button buttonClose;
        private ComboBox comboBoxSort;
        private IContainer components;
        private Label labelCill;
        private TextBox textBoxCill;
        private Label labelHeight;
        private TextBox textBoxHeight;
        private Label labelFloor;
        private TextBox textBoxFloor;

        /// <summary>
        /// Builds a form only when none exists and shows it only if it is not visible, so repeated
        /// calls reuse one window.
        /// </summary>
        internal static void ShowDialog(ActInsertOpenings action)
        {
            if (DlgInsertOpening._theDialog == null)
            {
                DlgInsertOpening._theDialog = new DlgInsertOpening(action);
            }
            if (!DlgInsertOpening.IsOpen())
            {
                DlgInsertOpening._theDialog.Show(new CADdyMainWindow());
            }
        }

        internal static void UpdateDialog()
        {
            if (DlgInsertOpening._theDialog != null)
            {
                DlgInsertOpening._theDialog.DataToFields();
            }
        }

        internal static bool IsOpen()
        {
            return ((DlgInsertOpening._theDialog != null) &&
                DlgInsertOpening._theDialog.Visible);
        }

        public static void CloseDialog()
        {
            if (DlgInsertOpening._theDialog != null)
            {
                DlgInsertOpening._theDialog.Close();
            }
        }

        public static void EnforceFocus()
        {
            if (DlgInsertOpening._theDialog != null)
            {
                DlgInsertOpening._theDialog.Focus();
            }
        }

        public DlgInsertOpening()
        {
            this.InitializeComponent();
        }

        internal DlgInsertOpening(ActInsertOpenings action)
        {
            this.InitializeComponent();
            this._action = action;
            // Registers the form as the shared instance as soon as it is constructed.
            DlgInsertOpening._theDialog = this;
        }

        private void DlgInsertOpening_FormClosed(object sender, FormClosedEventArgs e)
        {
            /* used to prevent a new call of the modeless dialog opens another dialog
             * since focus goes to another dialog */
            DlgInsertOpening._theDialog = null;
        }

        private void DlgInsertOpening_Load(object sender, EventArgs e)
        {
            UtilsDlg.LoadAuxWindow("CADdyAddin.Buildings.DlgInsertOpening", this);
            UtilsDlg.Invalidate();
            MessagePoolBase.TranslateForm(this);
            // fill list
            this.comboBoxSort.DataSource = Openings.AsDataSource();
            this.DataToFields();
        }

        private void DlgInsertOpening_FormClosing(object sender, FormClosingEventArgs e)
        {
            UtilsDlg.SaveAuxWindow("CADdyAddin.Buildings.DlgInsertOpening", this);
        }

        protected override void WndProc(ref Message m)
        {
            UtilsDlg.SaveAuxWindowOnMiniMaximize(ref m, "CADdyAddin.Buildings.DlgInsertOpening", this);
            base.WndProc(ref m);
        }

        private void DataToFields()
        {
            if (this._action.HasHeight)
            {
                this.textBoxHeight.Text =
                  UtilsDlg.FormatLength(this._action.Height, 2);
            }
            else
            {
                this.textBoxHeight.Text = "";
            }
            if (this._action.HasCill)
            {
                this.textBoxCill.Text =
                    UtilsDlg.FormatLength(this._action.Cill, 2);
            }
            else
            {
                this.textBoxCill.Text = "";
            }

            if (this._action.HasFloor)
            {
                this.textBoxFloor.Text =
                    UtilsDlg.FormatLength(this._action.Floor, 2);
            }
            else
            {
                this.textBoxFloor.Text = "";
            }
            // When the action has no sort or Find returns nothing, found stays null and the combo
            // selection is cleared. The labels are replaced only when a sort is found, so
            // otherwise they keep their previous texts.
            Openings.Opening found = null;
            if (this._action.HasSelectedSort)
            {
                found = Openings.Find(this._action.Sort);
            }
            this.comboBoxSort.SelectedItem = found;
            if (found != null)
            {
                this.labelCill.Text = found.GetLabel("floor"); // Brüstung
                this.labelHeight.Text = found.GetLabel("height"); // Höhe
            }
            // Setting Checked to a different value raises CheckedChanged, which sends the update3D
            // command back to the action.
            this.checkBoxUpdate3D.Checked = this._action.Update3D;
        }

        private void textBoxHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, e, "height", UtilsDlg.InputType.LENGTH);
        }

        private void textBoxHeight_Leave(object sender, EventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, null, "height", 
                UtilsDlg.InputType.LENGTH);
        }

        private void textBoxCill_KeyPress(object sender, KeyPressEventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, e, "cill", UtilsDlg.InputType.LENGTH);
        }

        private void textBoxCill_Leave(object sender, EventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, null, "cill", UtilsDlg.InputType.LENGTH);
        }

        private void textBoxFloor_KeyPress(object sender, KeyPressEventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, e, "floor", UtilsDlg.InputType.LENGTH);
        }

        private void textBoxFloor_Leave(object sender, EventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, null, "floor", UtilsDlg.InputType.LENGTH);
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, not when DataToFields sets
        /// SelectedItem, so a refresh does not send the sort again.
        /// </summary>
        private void comboBoxSort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Openings.Opening found = this.comboBoxSort.SelectedItem as Openings.Opening;
            CADdy.FrameManager.SendCommand("val.val sort " + found.Sort);
        }

        /// <summary>
        /// Cancel always sends the break, whatever the action's state.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CADdy.FrameManager.SendCommand("val.break");
            this.Close();
        }

        /// <summary>
        /// Resends the currently selected sort. Nothing is sent when no item is selected.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Openings.Opening found = this.comboBoxSort.SelectedItem as Openings.Opening;
            if (found != null)
            {
                CADdy.FrameManager.SendCommand("val.val sort " + found.Sort);
            }
        }

        /// <summary>
        /// The break is sent only when the action has no selected sort, so closing after a sort has
        /// been chosen leaves the action running.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (!this._action.HasSelectedSort)
            {
                CADdy.FrameManager.SendCommand("val.break");
            }
            this.Close();
        }

        private void checkBoxUpdate3D_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is sent as the literal words "true" or "false".
            CADdy.FrameManager.SendCommand("val.val update3D " +
              (this.checkBoxUpdate3D.Checked ? "true" : "false") );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The floor field is set read-only here, so its value comes from the action, yet its key
        /// and leave handlers are still wired. The sort combo is first in tab order, followed by
        /// cill, height, OK, Cancel and Close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgInsertOpening));
            this.textBoxCill = new System.Windows.Forms.TextBox();
            this.labelCill = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.comboBoxSort = new System.Windows.Forms.ComboBox();
            this.checkBoxUpdate3D = new System.Windows.Forms.CheckBox();
            this.textBoxFloor = new System.Windows.Forms.TextBox();
            this.labelFloor = new System.Windows.Forms.Label();
            System.Windows.Forms.Button buttonOK;
            System.Windows.Forms.Button buttonCancel;
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(208, 163);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(95, 23);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point(107, 163);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(95, 23);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbruch";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxCill
            // 
            this.textBoxCill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCill.Location = new System.Drawing.Point(77, 51);
            this.textBoxCill.Name = "textBoxCill";
            this.textBoxCill.Size = new System.Drawing.Size(226, 20);
            this.textBoxCill.TabIndex = 1;
            this.textBoxCill.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCill_KeyPress);
            this.textBoxCill.Leave += new System.EventHandler(this.textBoxCill_Leave);
            // 
            // labelCill
            // 
            this.labelCill.AutoSize = true;
            this.labelCill.Location = new System.Drawing.Point(13, 54);
            this.labelCill.Name = "labelCill";
            this.labelCill.Size = new System.Drawing.Size(52, 13);
            this.labelCill.TabIndex = 14;
            this.labelCill.Text = "Brüstung:";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonClose.Location = new System.Drawing.Point(12, 163);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHeight.Location = new System.Drawing.Point(77, 77);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(226, 20);
            this.textBoxHeight.TabIndex = 2;
            this.textBoxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxHeight_KeyPress);
            this.textBoxHeight.Leave += new System.EventHandler(this.textBoxHeight_Leave);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(13, 79);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(36, 13);
            this.labelHeight.TabIndex = 10;
            this.labelHeight.Text = "Höhe:";
            // 
            // comboBoxSort
            // 
            this.comboBoxSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSort.FormattingEnabled = true;
            this.comboBoxSort.Location = new System.Drawing.Point(77, 12);
            this.comboBoxSort.Name = "comboBoxSort";
            this.comboBoxSort.Size = new System.Drawing.Size(226, 21);
            this.comboBoxSort.TabIndex = 0;
            this.comboBoxSort.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSort_SelectionChangeCommitted);
            // 
            // checkBoxUpdate3D
            // 
            this.checkBoxUpdate3D.AutoSize = true;
            this.checkBoxUpdate3D.Location = new System.Drawing.Point(16, 131);
            this.checkBoxUpdate3D.Name = "checkBoxUpdate3D";
            this.checkBoxUpdate3D.Size = new System.Drawing.Size(102, 17);
            this.checkBoxUpdate3D.TabIndex = 18;
            this.checkBoxUpdate3D.Text = "3D aktualisieren";
            this.checkBoxUpdate3D.UseVisualStyleBackColor = true;
            this.checkBoxUpdate3D.CheckedChanged += new System.EventHandler(this.checkBoxUpdate3D_CheckedChanged);
            // 
            // textBoxFloor
            // 
            this.textBoxFloor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFloor.Location = new System.Drawing.Point(77, 105);
            this.textBoxFloor.Name = "textBoxFloor";
            this.textBoxFloor.ReadOnly = true;
            this.textBoxFloor.Size = new System.Drawing.Size(226, 20);
            this.textBoxFloor.TabIndex = 19;
            this.textBoxFloor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFloor_KeyPress);
            this.textBoxFloor.Leave += new System.EventHandler(this.textBoxFloor_Leave);
            // 
            // labelFloor
            // 
            this.labelFloor.AutoSize = true;
            this.labelFloor.Location = new System.Drawing.Point(14, 108);
            this.labelFloor.Name = "labelFloor";
            this.labelFloor.Size = new System.Drawing.Size(37, 13);
            this.labelFloor.TabIndex = 20;
            this.labelFloor.Text = "OKFF:";
            // 
            // DlgInsertOpening
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 198);
            this.Controls.Add(this.textBoxFloor);
            this.Controls.Add(this.labelFloor);
            this.Controls.Add(this.checkBoxUpdate3D);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(this.comboBoxSort);
            this.Controls.Add(this.textBoxCill);
            this.Controls.Add(this.labelCill);
            this.Controls.Add(buttonOK);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxHeight);
            this.Controls.Add(this.labelHeight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgInsertOpening";
            this.Text = "DlgInsertOpening";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgInsertOpening_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgInsertOpening_FormClosed);
            this.Load += new System.EventHandler(this.DlgInsertOpening_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
