/*
 * A small dialog for entering a date and a key string. A caller can preset the date with SetDate,
 * show the form modally, then read GetDate and GetKey once it closes. On Load the localised
 * captions from Mes replace the designer texts, while the key-format hint keeps its designer text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSLicenceCore;

namespace PelnoVio
{
    /// <summary>
    /// OK and Cancel close the dialog through their DialogResult alone.
    /// </summary>
    public class BindManual : Form
    {
        private IContainer components;
        private Label bindManualLabelDate;
        private Label bindManualLabelKey;
        private Button bindManualButtonOK;
        private Button bindManualButtonCancel;
        private DateTimePicker bindManualDatePicker;
        private TextBox bindManualTextKey;
        private Label bindManualLabelKeyFormat;

        public BindManual()
        {
            this.InitializeComponent();
            this.CenterToScreen();
        }

        /// <summary>
        /// Runs after the designer texts are set, so the localised captions replace them.
        /// </summary>
        private void BindManual_Load(object sender, EventArgs e)
        {
            this.TranslateDialog();
        }

        /// <summary>
        /// The key-format label is not touched here, so its pattern text stays as set in
        /// InitializeComponent.
        /// </summary>
        private void TranslateDialog()
        {
            // Title
            this.Text = Mes.BindManual_Title;
            this.bindManualLabelDate.Text = Mes.BindManual_LabelDate;
            this.bindManualLabelKey.Text = Mes.BindManual_LabelKey;
            this.bindManualButtonOK.Text = Mes.DlgButtenOk;
            this.bindManualButtonCancel.Text = Mes.DlgButtenCancel;
        }

        public void SetDate(DateTime date)
        {
            // The picker throws if the date lies outside its MinDate–MaxDate range.
            this.bindManualDatePicker.Value = date;
        }

        public DateTime GetDate()
        {
			// Strips the time of day, so a date preset with a time comes back as midnight.
			return this.bindManualDatePicker.Value.Date;
        }

        public string GetKey()
        {
            // Returned as typed, possibly empty; nothing here checks it against the shown pattern.
            return this.bindManualTextKey.Text;
        }

        /// <summary>
        /// base.Dispose runs whether or not disposing is true, so the form's own resources are
        /// released in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are created, and the Load handler is attached last so
        /// TranslateDialog runs when the form first loads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BindManual));
            this.bindManualLabelDate = new Label();
            this.bindManualLabelKey = new Label();
            this.bindManualButtonOK = new Button();
            this.bindManualButtonCancel = new Button();
            this.bindManualDatePicker = new DateTimePicker();
            this.bindManualTextKey = new TextBox();
            this.bindManualLabelKeyFormat = new Label();
            this.SuspendLayout();
            // 
            // bindManualLabelDate
            // 
            this.bindManualLabelDate.AutoSize = true;
            this.bindManualLabelDate.Location = new Point(12, 9);
            this.bindManualLabelDate.Name = "bindManualLabelDate";
            this.bindManualLabelDate.Size = new Size(30, 13);
            this.bindManualLabelDate.TabIndex = 0;
            this.bindManualLabelDate.Text = "Date";
            // 
            // bindManualLabelKey
            // 
            this.bindManualLabelKey.AutoSize = true;
            this.bindManualLabelKey.Location = new Point(12, 34);
            this.bindManualLabelKey.Name = "bindManualLabelKey";
            this.bindManualLabelKey.Size = new Size(25, 13);
            this.bindManualLabelKey.TabIndex = 0;
            this.bindManualLabelKey.Text = "Key";
            // 
            // bindManualButtonOK
            // 
            this.bindManualButtonOK.DialogResult = DialogResult.OK;
            this.bindManualButtonOK.Location = new Point(15, 73);
            this.bindManualButtonOK.Name = "bindManualButtonOK";
            this.bindManualButtonOK.Size = new Size(75, 23);
            this.bindManualButtonOK.TabIndex = 1;
            this.bindManualButtonOK.Text = "Ok";
            this.bindManualButtonOK.UseVisualStyleBackColor = true;
            // 
            // bindManualButtonCancel
            // 
            this.bindManualButtonCancel.DialogResult = DialogResult.Cancel;
            this.bindManualButtonCancel.Location = new Point(265, 73);
            this.bindManualButtonCancel.Name = "bindManualButtonCancel";
            this.bindManualButtonCancel.Size = new Size(75, 23);
            this.bindManualButtonCancel.TabIndex = 1;
            this.bindManualButtonCancel.Text = "Cancel";
            this.bindManualButtonCancel.UseVisualStyleBackColor = true;
            // 
            // bindManualDatePicker
            // 
            this.bindManualDatePicker.Format = DateTimePickerFormat.Short;
            this.bindManualDatePicker.Location = new Point(108, 5);
            this.bindManualDatePicker.Name = "bindManualDatePicker";
            this.bindManualDatePicker.Size = new Size(251, 20);
            this.bindManualDatePicker.TabIndex = 2;
            // 
            // bindManualTextKey
            // 
            this.bindManualTextKey.Location = new Point(108, 31);
            this.bindManualTextKey.Name = "bindManualTextKey";
            this.bindManualTextKey.Size = new Size(251, 20);
            this.bindManualTextKey.TabIndex = 3;
            // 
            // bindManualLabelKeyFormat
            // 
            this.bindManualLabelKeyFormat.AutoSize = true;
            this.bindManualLabelKeyFormat.Location = new Point(105, 54);
            this.bindManualLabelKeyFormat.Name = "bindManualLabelKeyFormat";
            this.bindManualLabelKeyFormat.Size = new Size(240, 13);
            this.bindManualLabelKeyFormat.TabIndex = 4;
            this.bindManualLabelKeyFormat.Text = "XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX";
            // 
            // BindManual
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 108);
            this.Controls.Add(this.bindManualLabelKeyFormat);
            this.Controls.Add(this.bindManualTextKey);
            this.Controls.Add(this.bindManualDatePicker);
            this.Controls.Add(this.bindManualButtonCancel);
            this.Controls.Add(this.bindManualButtonOK);
            this.Controls.Add(this.bindManualLabelKey);
            this.Controls.Add(this.bindManualLabelDate);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "BindManual";
            this.Text = "BindManual";
            this.Load += new EventHandler(this.BindManual_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
