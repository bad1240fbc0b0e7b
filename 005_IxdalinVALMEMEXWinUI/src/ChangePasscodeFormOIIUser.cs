/*
 * A modal dialog that collects a user name and a new passcode, grades each as it is typed, and
 * closes with OK only when both pass their rules and the two passcode boxes match. TextChanged
 * handlers on the user-name and new-passcode boxes call PasswordAdvisor checks, colour a status
 * label green or red, and set the two rule flags. The OK handler reads those flags, then copies
 * the entered text into the fields behind UserName and NewPasscode. Callers should read those
 * properties after ShowDialog returns DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class ChangePasscodeFormOIIUser : IxdalinForm
    {
        private string m_CurrentPasscode = string.Empty;
        private string m_NewPasscode = string.Empty;
        private string m_FormType = string.Empty;
        /// <summary>
        /// Written only by a successful OK click, so it stays empty after Cancel.
        /// </summary>
        private string m_UserName = string.Empty;

        private bool bPwdRulesMet;  // Used to check if Password entered meet VALMEMEX password rules or not.
        private bool m_DisableRolesCombo;
        private bool bUserNameRulesMet;  // Used to check if Username entered meet VALMEMEX Username rules or not.

        private IContainer components;
        private Label lblPasswordRules;
        private Button m_CancelButton;
        private Button m_OkButton;
        private TextBox m_ConfirmNewPasscodeTextBox;
        private Label m_ConfirmNewPasscodeLabel;
        private TextBox m_NewPasscodeTextBox;
        private Label m_NewPasscodeLabel;
        private Label lblPasswordStatus;
        private TextBox m_txtUserName;
        private Label lblUserName;
        private Label lblUserNameRules;
        private Label lblUserNameStatus;

        public ChangePasscodeFormOIIUser()
        {
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Setting Text here raises the TextChanged handlers, so the prefilled values are graded
        /// and the flags and status labels are set before the dialog is shown.
        /// </summary>
        public ChangePasscodeFormOIIUser(string username, string pwd)
        {
            InitializeComponent();
            this.Localize();
            this.m_txtUserName.Text = username;
            this.m_NewPasscodeTextBox.Text = pwd;
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string CurrentPasscode
        {
            get { return m_CurrentPasscode; }
            set { m_CurrentPasscode = value; }
        }

        public string NewPasscode
        {
            get { return m_NewPasscode; }
            set { m_NewPasscode = value; }
        }

        public string FormType
        {
            get { return m_FormType; }
            set { m_FormType = value; }
        }

        /// <summary>
        /// Must run after InitializeComponent, since it writes to controls that method creates.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("OIIUserNamePwdDisplayName");
            m_NewPasscodeLabel.Text = Program.ResourceManager.GetString("NewPasscodeLabelText");
            m_ConfirmNewPasscodeLabel.Text = Program.ResourceManager.GetString("ConfirmNewPasscodeLabelText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            
            lblPasswordRules.Text = Program.ResourceManager.GetString("PasscodeRulesStringBISVariableLength");

            // Replaces the designer's MaxLength of 6, allowing 16 characters in both passcode
            // boxes and 32 in the user name box.
            m_NewPasscodeTextBox.MaxLength = 16;
            m_ConfirmNewPasscodeTextBox.MaxLength = 16;
            m_txtUserName.MaxLength = 32;

            lblUserNameRules.Text = Program.ResourceManager.GetString("UserNameRulesStringOIIUserName");

            lblUserName.Text = Program.ResourceManager.GetString("VALMEMEXUserName");
        }

        private void m_CurrentPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes bPwdRulesMet on every keystroke, so the flag always reflects the current text
        /// of the new-passcode box only; the confirm box is never graded.
        /// </summary>
        private void m_NewPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {
            bool passwordentered = false;
            string passwordentereeString = string.Empty;

            if (m_NewPasscodeTextBox.Text.Length > 0)
            {
                passwordentereeString = m_NewPasscodeTextBox.Text;
                passwordentered = true;

                // The OK button starts disabled and is enabled once either box holds text; it is
                // not disabled again here, so the flags checked on click are what actually gate
                // acceptance.
                m_OkButton.Enabled = m_NewPasscodeTextBox.Text.Length > 0;
            }
            else
            {
                // Clearing the box resets the flag, so a passcode that passed and was then erased
                // blocks OK again.
                lblPasswordStatus.Text = "";
                bPwdRulesMet = false;
            }

            if (passwordentered == true)
            {
                if (PasswordAdvisor.CheckStrengthBISPasscode16(passwordentereeString))
                {
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasscodeStrongString");
                    lblPasswordStatus.ForeColor = Color.Green;
                    bPwdRulesMet = true;
                }
                else
                {
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasscodeWeakString");
                    lblPasswordStatus.ForeColor = Color.Red;
                    bPwdRulesMet = false;
                }
            }


        }

        private void m_ConfirmNewPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks run in order: user-name rules, passcode rules, then the match. For example, a
        /// valid name with a passcode failing CheckStrengthBISPasscode16 shows the password error
        /// and focuses the passcode box without comparing the confirm box.
        /// </summary>
        private void m_OkButton_Click(object sender, EventArgs e)
        {
            if (bUserNameRulesMet == false)
            {
                ShowMessageBox(Program.ResourceManager.GetString("UserNameRulesError"), Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                m_txtUserName.Focus();
                return;
            }

            if (bPwdRulesMet == false)
            {
                ShowMessageBox(Program.ResourceManager.GetString("PasswordRulesError"), Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                m_NewPasscodeTextBox.Focus();
                return;
            }


            // An ordinal string comparison, so the confirm entry must match case and every
            // character exactly.
            if (m_NewPasscodeTextBox.Text != m_ConfirmNewPasscodeTextBox.Text)
            {
                ShowMessageBox(Program.ResourceManager.GetString("UnmatchedPasscodeErrorText"), Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            this.m_UserName = m_txtUserName.Text;
            this.m_NewPasscode = m_NewPasscodeTextBox.Text;

            // Setting DialogResult on a modal form already ends ShowDialog with OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Empty because the designer gives this button DialogResult.Cancel, which closes the modal
        /// dialog with Cancel and leaves UserName and NewPasscode unchanged.
        /// </summary>
        private void m_CancelButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the passcode handler, using CheckStrengthOIIUserName and bUserNameRulesMet with
        /// the user-name status label.
        /// </summary>
        private void m_txtUserName_TextChanged(object sender, EventArgs e)
        {
            bool passwordentered = false;
            string passwordentereeString = string.Empty;

            if (m_txtUserName.Text.Length > 0)
            {
                passwordentereeString = m_txtUserName.Text;
                passwordentered = true;

                m_OkButton.Enabled = m_txtUserName.Text.Length > 0;
            }
            else
            {
                lblUserNameStatus.Text = "";
                bUserNameRulesMet = false;
            }

            if (passwordentered == true)
            {
                if (PasswordAdvisor.CheckStrengthOIIUserName(passwordentereeString))
                {
                    lblUserNameStatus.Text = Program.ResourceManager.GetString("UserNameStrongString");
                    lblUserNameStatus.ForeColor = Color.Green;
                    bUserNameRulesMet = true;
                }
                else
                {
                    lblUserNameStatus.Text = Program.ResourceManager.GetString("UserNameWeakString");
                    lblUserNameStatus.ForeColor = Color.Red;
                    bUserNameRulesMet = false;
                }
            }
        }

        /// <summary>
        /// Releases the designer container when it exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: both passcode boxes mask input with the system password character
        /// while the user name box does not, the OK button starts disabled, and ControlBox is off
        /// so the dialog can only be left through OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPasswordStatus = new Label();
            this.lblPasswordRules = new Label();
            this.m_CancelButton = new Button();
            this.m_OkButton = new Button();
            this.m_ConfirmNewPasscodeTextBox = new TextBox();
            this.m_ConfirmNewPasscodeLabel = new Label();
            this.m_NewPasscodeTextBox = new TextBox();
            this.m_NewPasscodeLabel = new Label();
            this.m_txtUserName = new TextBox();
            this.lblUserName = new Label();
            this.lblUserNameRules = new Label();
            this.lblUserNameStatus = new Label();
            this.SuspendLayout();
            // 
            // lblPasswordStatus
            // 
            this.lblPasswordStatus.AutoSize = true;
            this.lblPasswordStatus.Location = new Point(216, 161);
            this.lblPasswordStatus.Margin = new Padding(4, 0, 4, 0);
            this.lblPasswordStatus.Name = "lblPasswordStatus";
            this.lblPasswordStatus.Size = new Size(23, 17);
            this.lblPasswordStatus.TabIndex = 36;
            this.lblPasswordStatus.Text = "---";
            // 
            // lblPasswordRules
            // 
            this.lblPasswordRules.AutoSize = true;
            this.lblPasswordRules.Location = new Point(439, 120);
            this.lblPasswordRules.Margin = new Padding(4, 0, 4, 0);
            this.lblPasswordRules.Name = "lblPasswordRules";
            this.lblPasswordRules.Size = new Size(104, 17);
            this.lblPasswordRules.TabIndex = 35;
            this.lblPasswordRules.Text = "Password rules";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = DialogResult.Cancel;
            this.m_CancelButton.Location = new Point(341, 299);
            this.m_CancelButton.Margin = new Padding(4);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new Size(100, 28);
            this.m_CancelButton.TabIndex = 5;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new EventHandler(this.m_CancelButton_Click);
            // 
            // m_OkButton
            // 
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new Point(220, 299);
            this.m_OkButton.Margin = new Padding(4);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new Size(100, 28);
            this.m_OkButton.TabIndex = 4;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new EventHandler(this.m_OkButton_Click);
            // 
            // m_ConfirmNewPasscodeTextBox
            // 
            this.m_ConfirmNewPasscodeTextBox.Location = new Point(220, 211);
            this.m_ConfirmNewPasscodeTextBox.Margin = new Padding(4);
            this.m_ConfirmNewPasscodeTextBox.MaxLength = 6;
            this.m_ConfirmNewPasscodeTextBox.Name = "m_ConfirmNewPasscodeTextBox";
            this.m_ConfirmNewPasscodeTextBox.Size = new Size(180, 22);
            this.m_ConfirmNewPasscodeTextBox.TabIndex = 3;
            this.m_ConfirmNewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_ConfirmNewPasscodeTextBox.TextChanged += new EventHandler(this.m_ConfirmNewPasscodeTextBox_TextChanged);
            // 
            // m_ConfirmNewPasscodeLabel
            // 
            this.m_ConfirmNewPasscodeLabel.AutoSize = true;
            this.m_ConfirmNewPasscodeLabel.Location = new Point(56, 214);
            this.m_ConfirmNewPasscodeLabel.Margin = new Padding(4, 0, 4, 0);
            this.m_ConfirmNewPasscodeLabel.Name = "m_ConfirmNewPasscodeLabel";
            this.m_ConfirmNewPasscodeLabel.Size = new Size(153, 17);
            this.m_ConfirmNewPasscodeLabel.TabIndex = 31;
            this.m_ConfirmNewPasscodeLabel.Text = "Confirm New Passcode";
            // 
            // m_NewPasscodeTextBox
            // 
            this.m_NewPasscodeTextBox.Location = new Point(220, 120);
            this.m_NewPasscodeTextBox.Margin = new Padding(4);
            this.m_NewPasscodeTextBox.MaxLength = 6;
            this.m_NewPasscodeTextBox.Name = "m_NewPasscodeTextBox";
            this.m_NewPasscodeTextBox.Size = new Size(180, 22);
            this.m_NewPasscodeTextBox.TabIndex = 2;
            this.m_NewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_NewPasscodeTextBox.TextChanged += new EventHandler(this.m_NewPasscodeTextBox_TextChanged);
            // 
            // m_NewPasscodeLabel
            // 
            this.m_NewPasscodeLabel.AutoSize = true;
            this.m_NewPasscodeLabel.Location = new Point(56, 124);
            this.m_NewPasscodeLabel.Margin = new Padding(4, 0, 4, 0);
            this.m_NewPasscodeLabel.Name = "m_NewPasscodeLabel";
            this.m_NewPasscodeLabel.Size = new Size(101, 17);
            this.m_NewPasscodeLabel.TabIndex = 29;
            this.m_NewPasscodeLabel.Text = "New Passcode";
            // 
            // m_txtUserName
            // 
            this.m_txtUserName.Location = new Point(220, 47);
            this.m_txtUserName.Margin = new Padding(4);
            this.m_txtUserName.MaxLength = 6;
            this.m_txtUserName.Name = "m_txtUserName";
            this.m_txtUserName.Size = new Size(180, 22);
            this.m_txtUserName.TabIndex = 1;
            this.m_txtUserName.TextChanged += new EventHandler(this.m_txtUserName_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(56, 51);
            this.lblUserName.Margin = new Padding(4, 0, 4, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(79, 17);
            this.lblUserName.TabIndex = 37;
            this.lblUserName.Text = "User Name";
            // 
            // lblUserNameRules
            // 
            this.lblUserNameRules.AutoSize = true;
            this.lblUserNameRules.Location = new Point(439, 40);
            this.lblUserNameRules.Margin = new Padding(4, 0, 4, 0);
            this.lblUserNameRules.Name = "lblUserNameRules";
            this.lblUserNameRules.Size = new Size(110, 17);
            this.lblUserNameRules.TabIndex = 39;
            this.lblUserNameRules.Text = "UserName rules";
            // 
            // lblUserNameStatus
            // 
            this.lblUserNameStatus.AutoSize = true;
            this.lblUserNameStatus.Location = new Point(217, 83);
            this.lblUserNameStatus.Margin = new Padding(4, 0, 4, 0);
            this.lblUserNameStatus.Name = "lblUserNameStatus";
            this.lblUserNameStatus.Size = new Size(23, 17);
            this.lblUserNameStatus.TabIndex = 40;
            this.lblUserNameStatus.Text = "---";
            // 
            // ChangePasscodeFormOIIUser
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(950, 413);
            this.ControlBox = false;
            this.Controls.Add(this.lblUserNameStatus);
            this.Controls.Add(this.lblUserNameRules);
            this.Controls.Add(this.m_txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPasswordStatus);
            this.Controls.Add(this.lblPasswordRules);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_ConfirmNewPasscodeTextBox);
            this.Controls.Add(this.m_ConfirmNewPasscodeLabel);
            this.Controls.Add(this.m_NewPasscodeTextBox);
            this.Controls.Add(this.m_NewPasscodeLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasscodeFormOIIUser";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ChangePasscodeFormExport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
