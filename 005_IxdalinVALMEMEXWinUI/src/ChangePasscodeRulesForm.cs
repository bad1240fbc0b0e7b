/*
 * Dialog that asks for the current passcode and for a new one twice, checks the new one against
 * the passcode strength rules while it is typed, and returns it through NewPasscode. The caller
 * sets CurrentPasscode before showing the form and reads NewPasscode only after DialogResult.OK.
 * The text-changed handlers keep OK enabled only while the current and new fields are non-empty.
 * They also store the latest strength result in bPwdRulesMet, which the OK handler checks after
 * the current passcode and before the confirmation.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NHibernate;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class ChangePasscodeRulesForm : IxdalinForm
    {
        /// <summary>
        /// Result of the latest strength check on the new passcode. It stays false until a check
        /// passes and is reset when the field is cleared.
        /// </summary>
        bool bPwdRulesMet = false;
        bool m_DisableRolesCombo = false;
     
        private string m_CurrentPasscode = string.Empty;
        public string CurrentPasscode
        {
            get { return m_CurrentPasscode; }
            set { m_CurrentPasscode = value; }
        }
        private string m_NewPasscode = string.Empty;
        public string NewPasscode
        {
            get { return m_NewPasscode; }
            set { m_NewPasscode = value; }
        }
        /// <summary>
        /// Set by Localize; it selects the 16-character rule set in the strength check.
        /// </summary>
        bool bVariableLength = false;

        public ChangePasscodeRulesForm()
        {
            InitializeComponent();
            Localize();
        }
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("ChangePasscodeFormTitle");
            m_CurrentPasscodeLabel.Text = Program.ResourceManager.GetString("CurrentPasscodeLabelText");
            m_NewPasscodeLabel.Text = Program.ResourceManager.GetString("NewPasscodeLabelText");
            m_ConfirmNewPasscodeLabel.Text = Program.ResourceManager.GetString("ConfirmNewPasscodeLabelText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");

            lblPasswordRules.Text = Program.ResourceManager.GetString("PasscodeRulesStringVariableLength");


            // Newer panel firmware, or working without a panel connection, allows up to 16
            // characters; otherwise the designer limit of 7 stays.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= FirmwareVersions.Jupiter2_9_0_0) || !ValmemexSession.Connected)
            {
                this.m_CurrentPasscodeTextBox.MaxLength = 16;
                this.m_NewPasscodeTextBox.MaxLength = 16;
                this.m_ConfirmNewPasscodeTextBox.MaxLength = 16;
                bVariableLength = true;

            }
        }
        private void OnCurrentPasscodeTextChanged(object sender, EventArgs e)
        {
            this.m_OkButton.Enabled = m_CurrentPasscodeTextBox.Text.Length > 0 && m_NewPasscodeTextBox.Text.Length > 0;
        }
        private void OnNewPasscodeTextChanged(object sender, EventArgs e)
        {
            this.m_OkButton.Enabled = m_CurrentPasscodeTextBox.Text.Length > 0 && m_NewPasscodeTextBox.Text.Length > 0;
        }
        private void m_OkButton_Click(object sender, EventArgs e)
        {

            // Only the entered text can change here: it is left-padded with zeros to the stored
            // passcode's length, so leading zeros may be left out. For example, with a stored
            // passcode of "00123", typing "123" becomes "00123" and is accepted.
            if (m_CurrentPasscodeTextBox.Text.PadLeft(CurrentPasscode.Length, '0') != CurrentPasscode.PadLeft(CurrentPasscode.Length, '0'))
            {
                ShowMessageBox(Program.ResourceManager.GetString("InvalidPasscodeErrorText"),
                    Program.ResourceManager.GetString("InvalidPasscodeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!bPwdRulesMet)
            {
                ShowMessageBox(Program.ResourceManager.GetString("PasswordRulesError"),
                 Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_NewPasscodeTextBox.Focus();
                return;
            }

            // Compared exactly. The confirm field is checked only when OK is clicked, because it
            // does not affect whether the OK button is enabled.
            if (m_NewPasscodeTextBox.Text != m_ConfirmNewPasscodeTextBox.Text)
            {
                ShowMessageBox(Program.ResourceManager.GetString("UnmatchedPasscodeErrorText"),
                    Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // NewPasscode is set only here, so after Cancel it keeps its earlier value.
            m_NewPasscode = m_NewPasscodeTextBox.Text;
            this.DialogResult = DialogResult.OK;
            Close();


        }

        private void m_NewPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {

            bool bFlag = false;
            string passcode = string.Empty;
            if (this.m_NewPasscodeTextBox.Text.Length > 0)
            {
                passcode = this.m_NewPasscodeTextBox.Text;
                bFlag = true;
                this.m_OkButton.Enabled = m_CurrentPasscodeTextBox.Text.Length > 0 && m_NewPasscodeTextBox.Text.Length > 0;
            }
            else
            {
                // Clearing the field blanks the status label, clears bPwdRulesMet and disables OK.
                lblPasswordStatus.Text = "";
                bPwdRulesMet = false;
                this.m_OkButton.Enabled = false;
            }



            if (bFlag == true) // Password Strength check if not empty
            {
                bool bPwdRules = false;
                // The flag only picks the rule set; the length limit itself comes from the text
                // box's MaxLength.
                if (bVariableLength)
                {
                    bPwdRules = PasswordAdvisor.CheckStrengthVALMEMEXPasscode(passcode, true);
                }
                else
                {
                    bPwdRules = PasswordAdvisor.CheckStrengthVALMEMEXPasscode(passcode, false);
                }

                if (bPwdRules)
                {
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasscodeStrongString");
                    lblPasswordStatus.ForeColor = System.Drawing.Color.Green;
                    bPwdRulesMet = true;

                }
                else
                {
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasscodeWeakString");
                    lblPasswordStatus.ForeColor = System.Drawing.Color.Red;
                    bPwdRulesMet = false;
                }

            }
        }

        /// <summary>
        /// Keeps OK in step when only the current field changes, using the same rule as the
        /// new-field handler.
        /// </summary>
        private void m_CurrentPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {
            this.m_OkButton.Enabled = m_CurrentPasscodeTextBox.Text.Length > 0 && m_NewPasscodeTextBox.Text.Length > 0;
        }
    }
}
