/*
 * A single modeless dialog edits two lengths, a height and a floor level, for an ActDefineWalls
 * action. Static methods create, show, refresh, focus and close the one shared instance kept in
 * _theDialog. Values go out as "val.val" text commands through CADdy.FrameManager: one field at a
 * time on keystroke or focus loss via UtilsDlg.SendValueEvent, or all together when Apply is
 * clicked. Values come back in through UpdateDialog, which rereads the action. Window placement is
 * saved and restored under one fixed key.
 */
namespace CADdyAddIn
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    internal class DlgDefineWalls : Form
    {
        /// <summary>
        /// The shared instance. The action constructor sets it and FormClosed clears it, so the
        /// next ShowDialog after a close builds a fresh form.
        /// </summary>
        private static DlgDefineWalls _theDialog = null;

        private ActDefineWalls _action;
        private Button buttonClose;
        private IContainer components;
        private TextBox textBoxHeight;
        private Label labelHeight;
        private TextBox textBoxFloor;
        private Label labelFloor;

        /// <summary>
        /// Creates a form only when no instance exists, and shows it only when it is not already
        /// visible, so a repeated call while the dialog is open does not open a second window. Each
        /// show uses a new CADdyMainWindow as owner.
        /// </summary>
        internal static void ShowDialog(ActDefineWalls action)
        {
            if (DlgDefineWalls._theDialog == null)
            {
                DlgDefineWalls._theDialog = new DlgDefineWalls(action);
            }
            if (!DlgDefineWalls.IsOpen())
            {
                DlgDefineWalls._theDialog.Show(new CADdyMainWindow());
            }
        }

        /// <summary>
        /// Does nothing when no dialog exists. Otherwise it copies the action's current values into
        /// the text fields.
        /// </summary>
        internal static void UpdateDialog()
        {
            if (DlgDefineWalls._theDialog != null)
            {
                DlgDefineWalls._theDialog.DataToFields();
            }
        }

        internal static bool IsOpen()
        {
            return ((DlgDefineWalls._theDialog != null) &&
                DlgDefineWalls._theDialog.Visible);
        }

        public static void CloseDialog()
        {
            if (DlgDefineWalls._theDialog != null)
            {
                DlgDefineWalls._theDialog.Close();
            }
        }

        public static void EnforceFocus()
        {
            if (DlgDefineWalls._theDialog != null)
            {
                DlgDefineWalls._theDialog.Focus();
            }
        }

        /// <summary>
        /// This constructor leaves _action unset and does not register the form as the shared
        /// instance.
        /// </summary>
        public DlgDefineWalls()
        {
            this.InitializeComponent();
        }

        internal DlgDefineWalls(ActDefineWalls action)
        {
            this.InitializeComponent();
            this._action = action;
            // Registering here makes the form reachable through the static methods from the moment
            // it is constructed.
            DlgDefineWalls._theDialog = this;
        }

        private void DlgDefineWalls_FormClosed(object sender, FormClosedEventArgs e)
        {
            /* used to prevent a new call of the modeless dialog opens another dialog
             * since focus goes to another dialog */
            DlgDefineWalls._theDialog = null;
        }

        private void DlgDefineWalls_Load(object sender, EventArgs e)
        {
            // The key must match the one used in FormClosing and WndProc, so the placement saved
            // there is what is restored here.
            UtilsDlg.LoadAuxWindow("CADdyAddin.Buildings.DlgDefineWalls", this);
            UtilsDlg.Invalidate();
            MessagePoolBase.TranslateForm(this);
        }

        private void DlgDefineWalls_FormClosing(object sender, FormClosingEventArgs e)
        {
            UtilsDlg.SaveAuxWindow("CADdyAddin.Buildings.DlgDefineWalls", this);
        }

        protected override void WndProc(ref Message m)
        {
            // Runs before the default handling of every window message, so a minimize or maximize
            // stores the placement as it happens.
            UtilsDlg.SaveAuxWindowOnMiniMaximize(ref m, "CADdyAddin.Buildings.DlgDefineWalls", this);
            base.WndProc(ref m);
        }

        private void DataToFields()
        {
            if (this._action.HasFloor)
            {
                this.textBoxFloor.Text = UtilsDlg.FormatLength(
                    this._action.Floor, 2);
            }
            else
            {
                this.textBoxFloor.Text = "";
            }
            // With both levels known, the height shown is the difference, e.g. Floor 0.50 and
            // Ceiling 3.00 give 2.50. With only a ceiling, the ceiling value itself is shown.
            // Lengths use two decimals.
            if (this._action.HasFloor && this._action.HasCeiling)
            {
                this.textBoxHeight.Text = UtilsDlg.FormatLength(
                    this._action.Ceiling - this._action.Floor, 
                    2);
            }
            else if (this._action.HasCeiling)
            {
                this.textBoxHeight.Text = UtilsDlg.FormatLength(
                    this._action.Ceiling, 2);
            }
            else
            {
                this.textBoxHeight.Text = "";
            }
        }

        /// <summary>
        /// Sends floor, then height, then update. A blank field sends the bare key with no value.
        /// Text that parses as a length sends the key followed by the number formatted to two
        /// decimals.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            string sFloor = this.textBoxFloor.Text.Trim();
            if (sFloor.Equals(""))
            {
                CADdy.FrameManager.SendCommand("val.val floor");
            }
            if (UtilsDlg.ParseLength(this.textBoxFloor.Text, out double floor))
            {
                CADdy.FrameManager.SendCommand("val.val floor " +
                    UtilsDlg.FormatDouble(floor, 2));
            }

            string sHeight = this.textBoxHeight.Text.Trim();
            if (sHeight.Equals(""))
            {
                CADdy.FrameManager.SendCommand("val.val height");
            }
            if (UtilsDlg.ParseLength(this.textBoxHeight.Text, out double height))
            {
                CADdy.FrameManager.SendCommand("val.val height " +
                    UtilsDlg.FormatDouble(height, 2));
            }
            // Sent last, after both values have gone out.
            CADdy.FrameManager.SendCommand("val.val update");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The break command goes out before the form closes. FormClosing then saves the
            // placement and FormClosed clears the shared instance.
            CADdy.FrameManager.SendCommand("val.break");
            this.Close();
        }

        private void textBoxHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, e, "height", 
                UtilsDlg.InputType.LENGTH);
        }

        private void textBoxFloor_KeyPress(object sender, KeyPressEventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, e, "floor", 
                UtilsDlg.InputType.LENGTH);
        }

        private void textBoxHeight_Leave(object sender, EventArgs e)
        {
            // Passing null instead of key-press arguments tells SendValueEvent that the field lost
            // focus rather than received a key.
            UtilsDlg.SendValueEvent(sender, null, "height", 
                UtilsDlg.InputType.LENGTH);
        }

        private void textBoxFloor_Leave(object sender, EventArgs e)
        {
            UtilsDlg.SendValueEvent(sender, null, "floor", 
                UtilsDlg.InputType.LENGTH);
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
        /// Tab order runs height, floor, Apply, Close. The Apply button exists only as a local and
        /// is reached only through its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDefineWalls));
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxFloor = new System.Windows.Forms.TextBox();
            this.labelFloor = new System.Windows.Forms.Label();
            System.Windows.Forms.Button buttonOK;
            buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();

            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(136, 87);
            buttonOK.Name = "buttonApply";
            buttonOK.Size = new System.Drawing.Size(95, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "Übernehmen";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(this.buttonApply_Click);

            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonClose.Location = new System.Drawing.Point(9, 87);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHeight.Location = new System.Drawing.Point(73, 12);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(158, 20);
            this.textBoxHeight.TabIndex = 0;
            this.textBoxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxHeight_KeyPress);
            this.textBoxHeight.Leave += new System.EventHandler(this.textBoxHeight_Leave);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(9, 15);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(36, 13);
            this.labelHeight.TabIndex = 4;
            this.labelHeight.Text = "Höhe:";
            // 
            // textBoxFloor
            // 
            this.textBoxFloor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFloor.Location = new System.Drawing.Point(73, 38);
            this.textBoxFloor.Name = "textBoxFloor";
            this.textBoxFloor.Size = new System.Drawing.Size(158, 20);
            this.textBoxFloor.TabIndex = 1;
            this.textBoxFloor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFloor_KeyPress);
            this.textBoxFloor.Leave += new System.EventHandler(this.textBoxFloor_Leave);
            // 
            // labelFloor
            // 
            this.labelFloor.AutoSize = true;
            this.labelFloor.Location = new System.Drawing.Point(10, 41);
            this.labelFloor.Name = "labelFloor";
            this.labelFloor.Size = new System.Drawing.Size(37, 13);
            this.labelFloor.TabIndex = 10;
            this.labelFloor.Text = "OKFF:";
            // 
            // DlgDefineWalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 129);
            this.Controls.Add(this.textBoxFloor);
            this.Controls.Add(this.labelFloor);
            this.Controls.Add(buttonOK);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxHeight);
            this.Controls.Add(this.labelHeight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgDefineWalls";
            this.Text = "DlgDefineWalls";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgDefineWalls_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgDefineWalls_FormClosed);
            this.Load += new System.EventHandler(this.DlgDefineWalls_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
