namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class ChangePasscodeRulesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_ConfirmNewPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_ConfirmNewPasscodeLabel = new System.Windows.Forms.Label();
            this.m_NewPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_NewPasscodeLabel = new System.Windows.Forms.Label();
            this.m_CurrentPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_CurrentPasscodeLabel = new System.Windows.Forms.Label();
            this.lblPasswordRules = new System.Windows.Forms.Label();
            this.lblPasswordStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(339, 288);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(112, 35);
            this.m_CancelButton.TabIndex = 15;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(218, 288);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(112, 35);
            this.m_OkButton.TabIndex = 14;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.m_OkButton_Click);
            // 
            // m_ConfirmNewPasscodeTextBox
            // 
            this.m_ConfirmNewPasscodeTextBox.Location = new System.Drawing.Point(218, 218);
            this.m_ConfirmNewPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_ConfirmNewPasscodeTextBox.MaxLength = 7;
            this.m_ConfirmNewPasscodeTextBox.Name = "m_ConfirmNewPasscodeTextBox";
            this.m_ConfirmNewPasscodeTextBox.Size = new System.Drawing.Size(202, 26);
            this.m_ConfirmNewPasscodeTextBox.TabIndex = 13;
            this.m_ConfirmNewPasscodeTextBox.UseSystemPasswordChar = true;
            // 
            // m_ConfirmNewPasscodeLabel
            // 
            this.m_ConfirmNewPasscodeLabel.AutoSize = true;
            this.m_ConfirmNewPasscodeLabel.Location = new System.Drawing.Point(33, 223);
            this.m_ConfirmNewPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_ConfirmNewPasscodeLabel.Name = "m_ConfirmNewPasscodeLabel";
            this.m_ConfirmNewPasscodeLabel.Size = new System.Drawing.Size(173, 20);
            this.m_ConfirmNewPasscodeLabel.TabIndex = 12;
            this.m_ConfirmNewPasscodeLabel.Text = "Confirm New Passcode";
            // 
            // m_NewPasscodeTextBox
            // 
            this.m_NewPasscodeTextBox.Location = new System.Drawing.Point(218, 106);
            this.m_NewPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_NewPasscodeTextBox.MaxLength = 7;
            this.m_NewPasscodeTextBox.Name = "m_NewPasscodeTextBox";
            this.m_NewPasscodeTextBox.Size = new System.Drawing.Size(202, 26);
            this.m_NewPasscodeTextBox.TabIndex = 11;
            this.m_NewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_NewPasscodeTextBox.TextChanged += new System.EventHandler(this.m_NewPasscodeTextBox_TextChanged);
            // 
            // m_NewPasscodeLabel
            // 
            this.m_NewPasscodeLabel.AutoSize = true;
            this.m_NewPasscodeLabel.Location = new System.Drawing.Point(33, 111);
            this.m_NewPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_NewPasscodeLabel.Name = "m_NewPasscodeLabel";
            this.m_NewPasscodeLabel.Size = new System.Drawing.Size(114, 20);
            this.m_NewPasscodeLabel.TabIndex = 10;
            this.m_NewPasscodeLabel.Text = "New Passcode";
            // 
            // m_CurrentPasscodeTextBox
            // 
            this.m_CurrentPasscodeTextBox.Location = new System.Drawing.Point(218, 66);
            this.m_CurrentPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_CurrentPasscodeTextBox.MaxLength = 7;
            this.m_CurrentPasscodeTextBox.Name = "m_CurrentPasscodeTextBox";
            this.m_CurrentPasscodeTextBox.Size = new System.Drawing.Size(202, 26);
            this.m_CurrentPasscodeTextBox.TabIndex = 9;
            this.m_CurrentPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_CurrentPasscodeTextBox.TextChanged += new System.EventHandler(this.m_CurrentPasscodeTextBox_TextChanged);
            // 
            // m_CurrentPasscodeLabel
            // 
            this.m_CurrentPasscodeLabel.AutoSize = true;
            this.m_CurrentPasscodeLabel.Location = new System.Drawing.Point(33, 71);
            this.m_CurrentPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_CurrentPasscodeLabel.Name = "m_CurrentPasscodeLabel";
            this.m_CurrentPasscodeLabel.Size = new System.Drawing.Size(136, 20);
            this.m_CurrentPasscodeLabel.TabIndex = 8;
            this.m_CurrentPasscodeLabel.Text = "Current Passcode";
            // 
            // lblPasswordRules
            // 
            this.lblPasswordRules.AutoSize = true;
            this.lblPasswordRules.Location = new System.Drawing.Point(464, 106);
            this.lblPasswordRules.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswordRules.Name = "lblPasswordRules";
            this.lblPasswordRules.Size = new System.Drawing.Size(116, 20);
            this.lblPasswordRules.TabIndex = 26;
            this.lblPasswordRules.Text = "Password rules";
            // 
            // lblPasswordStatus
            // 
            this.lblPasswordStatus.AutoSize = true;
            this.lblPasswordStatus.Location = new System.Drawing.Point(214, 157);
            this.lblPasswordStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswordStatus.Name = "lblPasswordStatus";
            this.lblPasswordStatus.Size = new System.Drawing.Size(24, 20);
            this.lblPasswordStatus.TabIndex = 27;
            this.lblPasswordStatus.Text = "---";
            // 
            // ChangePasscodeRulesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 391);
            this.ControlBox = false;
            this.Controls.Add(this.lblPasswordStatus);
            this.Controls.Add(this.lblPasswordRules);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_ConfirmNewPasscodeTextBox);
            this.Controls.Add(this.m_ConfirmNewPasscodeLabel);
            this.Controls.Add(this.m_NewPasscodeTextBox);
            this.Controls.Add(this.m_NewPasscodeLabel);
            this.Controls.Add(this.m_CurrentPasscodeTextBox);
            this.Controls.Add(this.m_CurrentPasscodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasscodeRulesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangePasscodeRulesForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.TextBox m_ConfirmNewPasscodeTextBox;
        private System.Windows.Forms.Label m_ConfirmNewPasscodeLabel;
        private System.Windows.Forms.TextBox m_NewPasscodeTextBox;
        private System.Windows.Forms.Label m_NewPasscodeLabel;
        private System.Windows.Forms.TextBox m_CurrentPasscodeTextBox;
        private System.Windows.Forms.Label m_CurrentPasscodeLabel;
        private System.Windows.Forms.Label lblPasswordRules;
        private System.Windows.Forms.Label lblPasswordStatus;
    }
}
