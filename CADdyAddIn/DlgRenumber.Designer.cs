namespace CADdyAddIn
{
    partial class DlgRenumber
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DlgRenumber ) );
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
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
            this.groupBoxAlternate.SuspendLayout();
            this.groupBoxNumbersInRow.SuspendLayout();
            this.groupBoxNumberOfRows.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.buttonOK.Location = new System.Drawing.Point( 12, 156 );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size( 93, 25 );
            this.buttonOK.TabIndex = 49;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.buttonCancel.Location = new System.Drawing.Point( 120, 156 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 93, 25 );
            this.buttonCancel.TabIndex = 50;
            this.buttonCancel.Text = "Abbruch";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // groupBoxAlternate
            // 
            this.groupBoxAlternate.Controls.Add( this.radioButtonInner );
            this.groupBoxAlternate.Controls.Add( this.radioButtonNormal );
            this.groupBoxAlternate.Controls.Add( this.radioButtonOuter );
            this.groupBoxAlternate.Location = new System.Drawing.Point( 111, 23 );
            this.groupBoxAlternate.Name = "groupBoxAlternate";
            this.groupBoxAlternate.Size = new System.Drawing.Size( 132, 83 );
            this.groupBoxAlternate.TabIndex = 55;
            this.groupBoxAlternate.TabStop = false;
            this.groupBoxAlternate.Text = "alternierend";
            // 
            // radioButtonInner
            // 
            this.radioButtonInner.AutoSize = true;
            this.radioButtonInner.Location = new System.Drawing.Point( 6, 59 );
            this.radioButtonInner.Name = "radioButtonInner";
            this.radioButtonInner.Size = new System.Drawing.Size( 72, 17 );
            this.radioButtonInner.TabIndex = 3;
            this.radioButtonInner.TabStop = true;
            this.radioButtonInner.Text = "von innen";
            this.radioButtonInner.UseVisualStyleBackColor = true;
            this.radioButtonInner.CheckedChanged += new System.EventHandler( this.radioButtonInner_CheckedChanged );
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.AutoSize = true;
            this.radioButtonNormal.Location = new System.Drawing.Point( 6, 19 );
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size( 107, 17 );
            this.radioButtonNormal.TabIndex = 0;
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.Text = "nicht (fortlaufend)";
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            this.radioButtonNormal.CheckedChanged += new System.EventHandler( this.radioButtonNormal_CheckedChanged );
            // 
            // radioButtonOuter
            // 
            this.radioButtonOuter.AutoSize = true;
            this.radioButtonOuter.Location = new System.Drawing.Point( 6, 39 );
            this.radioButtonOuter.Name = "radioButtonOuter";
            this.radioButtonOuter.Size = new System.Drawing.Size( 76, 17 );
            this.radioButtonOuter.TabIndex = 2;
            this.radioButtonOuter.TabStop = true;
            this.radioButtonOuter.Text = "von außen";
            this.radioButtonOuter.UseVisualStyleBackColor = true;
            this.radioButtonOuter.CheckedChanged += new System.EventHandler( this.radioButtonOuter_CheckedChanged );
            // 
            // groupBoxNumbersInRow
            // 
            this.groupBoxNumbersInRow.Controls.Add( this.radioButtonLeft );
            this.groupBoxNumbersInRow.Controls.Add( this.radioButtonRight );
            this.groupBoxNumbersInRow.Location = new System.Drawing.Point( 9, 22 );
            this.groupBoxNumbersInRow.Name = "groupBoxNumbersInRow";
            this.groupBoxNumbersInRow.Size = new System.Drawing.Size( 84, 83 );
            this.groupBoxNumbersInRow.TabIndex = 54;
            this.groupBoxNumbersInRow.TabStop = false;
            this.groupBoxNumbersInRow.Text = "in der Reihe";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point( 10, 19 );
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size( 67, 17 );
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "von links";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            this.radioButtonLeft.CheckedChanged += new System.EventHandler( this.radioButtonLeft_CheckedChanged );
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point( 10, 40 );
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size( 75, 17 );
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.Text = "von rechts";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            this.radioButtonRight.CheckedChanged += new System.EventHandler( this.radioButtonRight_CheckedChanged );
            // 
            // groupBoxNumberOfRows
            // 
            this.groupBoxNumberOfRows.Controls.Add( this.radioButtonPerRow );
            this.groupBoxNumberOfRows.Controls.Add( this.radioButtonForward );
            this.groupBoxNumberOfRows.Controls.Add( this.radioButtonBackward );
            this.groupBoxNumberOfRows.Location = new System.Drawing.Point( 260, 22 );
            this.groupBoxNumberOfRows.Name = "groupBoxNumberOfRows";
            this.groupBoxNumberOfRows.Size = new System.Drawing.Size( 110, 83 );
            this.groupBoxNumberOfRows.TabIndex = 53;
            this.groupBoxNumberOfRows.TabStop = false;
            this.groupBoxNumberOfRows.Text = "Reihen";
            // 
            // radioButtonPerRow
            // 
            this.radioButtonPerRow.AutoSize = true;
            this.radioButtonPerRow.Location = new System.Drawing.Point( 16, 60 );
            this.radioButtonPerRow.Name = "radioButtonPerRow";
            this.radioButtonPerRow.Size = new System.Drawing.Size( 71, 17 );
            this.radioButtonPerRow.TabIndex = 4;
            this.radioButtonPerRow.TabStop = true;
            this.radioButtonPerRow.Text = "pro Reihe";
            this.radioButtonPerRow.UseVisualStyleBackColor = true;
            this.radioButtonPerRow.CheckedChanged += new System.EventHandler( this.radioButtonPerRow_CheckedChanged );
            // 
            // radioButtonForward
            // 
            this.radioButtonForward.AutoSize = true;
            this.radioButtonForward.Location = new System.Drawing.Point( 16, 19 );
            this.radioButtonForward.Name = "radioButtonForward";
            this.radioButtonForward.Size = new System.Drawing.Size( 73, 17 );
            this.radioButtonForward.TabIndex = 3;
            this.radioButtonForward.TabStop = true;
            this.radioButtonForward.Text = "von vorne";
            this.radioButtonForward.UseVisualStyleBackColor = true;
            this.radioButtonForward.CheckedChanged += new System.EventHandler( this.radioButtonForward_CheckedChanged );
            // 
            // radioButtonBackward
            // 
            this.radioButtonBackward.AutoSize = true;
            this.radioButtonBackward.Location = new System.Drawing.Point( 16, 40 );
            this.radioButtonBackward.Name = "radioButtonBackward";
            this.radioButtonBackward.Size = new System.Drawing.Size( 75, 17 );
            this.radioButtonBackward.TabIndex = 2;
            this.radioButtonBackward.TabStop = true;
            this.radioButtonBackward.Text = "von hinten";
            this.radioButtonBackward.UseVisualStyleBackColor = true;
            this.radioButtonBackward.CheckedChanged += new System.EventHandler( this.radioButtonBackward_CheckedChanged );
            // 
            // labelStartWith
            // 
            this.labelStartWith.AutoSize = true;
            this.labelStartWith.Location = new System.Drawing.Point( 16, 120 );
            this.labelStartWith.Name = "labelStartWith";
            this.labelStartWith.Size = new System.Drawing.Size( 97, 13 );
            this.labelStartWith.TabIndex = 52;
            this.labelStartWith.Text = "starten mit Nummer";
            // 
            // textBoxStartWith
            // 
            this.textBoxStartWith.Location = new System.Drawing.Point( 139, 117 );
            this.textBoxStartWith.Name = "textBoxStartWith";
            this.textBoxStartWith.Size = new System.Drawing.Size( 50, 20 );
            this.textBoxStartWith.TabIndex = 51;
            this.textBoxStartWith.Text = "1";
            this.textBoxStartWith.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxStartWith.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.textBoxStartWith_KeyPress );
            this.textBoxStartWith.TextChanged += new System.EventHandler( this.textBoxStartWith_TextChanged );
            // 
            // DlgRenumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 379, 184 );
            this.Controls.Add( this.groupBoxAlternate );
            this.Controls.Add( this.groupBoxNumbersInRow );
            this.Controls.Add( this.groupBoxNumberOfRows );
            this.Controls.Add( this.labelStartWith );
            this.Controls.Add( this.textBoxStartWith );
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "DlgRenumber";
            this.Text = "Neu nummerieren";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.DlgRenumberSymbols_FormClosing );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DlgRenumberSymbols_FormClosed );
            this.Load += new System.EventHandler( this.DlgRenumberSymbols_Load );
            this.groupBoxAlternate.ResumeLayout( false );
            this.groupBoxAlternate.PerformLayout();
            this.groupBoxNumbersInRow.ResumeLayout( false );
            this.groupBoxNumbersInRow.PerformLayout();
            this.groupBoxNumberOfRows.ResumeLayout( false );
            this.groupBoxNumberOfRows.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxAlternate;
        private System.Windows.Forms.RadioButton radioButtonInner;
        private System.Windows.Forms.RadioButton radioButtonNormal;
        private System.Windows.Forms.RadioButton radioButtonOuter;
        private System.Windows.Forms.GroupBox groupBoxNumbersInRow;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.GroupBox groupBoxNumberOfRows;
        private System.Windows.Forms.RadioButton radioButtonPerRow;
        private System.Windows.Forms.RadioButton radioButtonForward;
        private System.Windows.Forms.RadioButton radioButtonBackward;
        private System.Windows.Forms.Label labelStartWith;
        private System.Windows.Forms.TextBox textBoxStartWith;
    }
}
