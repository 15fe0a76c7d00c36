/*
 * A fixed-size dialog centred on the screen: the caller sets the title, the message and the button
 * labels through the set methods, shows it, then reads the DialogResult of the button that closed
 * it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelnoVio
{
    /// <summary>
    /// Message box with freely labelled Retry, OK and Cancel buttons; each button ends the dialog
    /// with its DialogResult. A button given a null text is hidden.
    /// </summary>
    public class MessageBoxCustom : Form
    {
        private Label messageLabel;
        private Button buttonRetry;
        private Button buttonOk;
        private Button buttonCancel;

        public MessageBoxCustom()
        {
            this.InitializeComponent();
        }

        public void setTitle(string title)
        {
            this.Text = title;
        }

        public void setMessage(string message)
        {
            this.messageLabel.Text = message;
        }

        public void setButtonRetry(string text)
        {
            setButton(this.buttonRetry, text);
        }

        public void setButtonOk(string text)
        {
            setButton(this.buttonOk, text);
        }

        public void setButtonCancel(string text)
        {
            setButton(this.buttonCancel, text);
        }

        private static void setButton(Button button, string text)
        {
            // A null text hides the button, while an empty string keeps it visible with no label.
            button.Visible = (text != null);
            button.Text = text ?? "";
        }

        /// <summary>
        /// The three buttons share one row under the label; Enter is bound to OK and Escape to
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.buttonRetry = new Button();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(396, 60);
            this.messageLabel.TabIndex = 0;
            // 
            // buttonRetry
            // 
            this.buttonRetry.DialogResult = DialogResult.Retry;
            this.buttonRetry.Location = new Point(12, 80);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new Size(128, 23);
            this.buttonRetry.TabIndex = 1;
            this.buttonRetry.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(146, 80);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(128, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(280, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(128, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MessageBoxCustom
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 115);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxCustom";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MessageBoxCustom";
            this.ResumeLayout(false);
        }
    }
}
