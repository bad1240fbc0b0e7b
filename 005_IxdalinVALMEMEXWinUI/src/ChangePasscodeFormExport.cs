/*
 * Dialog that asks for a new passcode and its confirmation for an export or backup, with no
 * current-passcode check. The constructor's type argument picks the window title. Each edit of the
 * new-passcode box runs the strength check unconditionally, setting bPwdRulesMet and the status
 * label. The OK handler reads that flag, then compares both boxes, and only then stores
 * NewPasscode and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using AMS.Profile;
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Win.UI.Properties;


namespace Ixdalin.VALMEMEX.Win.UI {
    /// <summary>
    /// Summary description for ChangePasscodeForm
    /// </summary>
    public class ChangePasscodeFormExport : IxdalinForm {
        #region Properties

        #region CurrentPasscode Property
        private string m_CurrentPasscode = string.Empty;
        /// <summary>
        /// Updated only by the new-passcode TextChanged handler; the OK handler blocks submission
        /// while it is false.
        /// </summary>
        private bool bPwdRulesMet;
        public string CurrentPasscode {
            get { return m_CurrentPasscode; }
            set {
                m_CurrentPasscode = value;
            }
        }
        #endregion

        #region NewPasscode Property
        private string m_NewPasscode = string.Empty;
        /// <summary>
        /// Assigned by the OK handler after both checks pass; it is meaningful to the caller only
        /// after DialogResult.OK.
        /// </summary>
        public string NewPasscode {
            get { return m_NewPasscode; }
            set { m_NewPasscode = value; }
        }
        #endregion

        #region Form Type
        private string m_FormType = string.Empty;
        public string FormType {
            get
            {
                return m_FormType;
            }
            set
            {
                m_FormType = value;
            }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Type 1 gives the export title and type 2 the backup title; any other value keeps the
        /// designer title "ChangePasscodeFormExport".
        /// </summary>
        public ChangePasscodeFormExport(int type) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Localize(type);
        }
        #endregion

        #region Methods

        private void Localize(int type) 
        {
            if (type == 1)
            {
                this.Text = Program.ResourceManager.GetString("ExportPasscodeDisplayName");
            }
            else if(type == 2)
            {
                this.Text = Program.ResourceManager.GetString("BackupPasscodeDisplayName");
            }

            m_NewPasscodeLabel.Text = Program.ResourceManager.GetString("NewPasscodeLabelText");
            m_ConfirmNewPasscodeLabel.Text = Program.ResourceManager.GetString("ConfirmNewPasscodeLabelText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            // Uses a different rules text key from the BIS dialog, although both run the same
            // strength check.
            lblPasswordRules.Text = Program.ResourceManager.GetString("PasscodeRulesStringBISVariableLength");
            // The designer sets MaxLength to 6, and since Localize runs after InitializeComponent,
            // 16 is the limit that takes effect.
            m_NewPasscodeTextBox.MaxLength = 16;
            m_ConfirmNewPasscodeTextBox.MaxLength = 16;
        }
        #endregion

        #region Event Handlers
        private void m_CurrentPasscodeTextBox_TextChanged(object sender, System.EventArgs e) {
        }

        private void m_NewPasscodeTextBox_TextChanged(object sender, System.EventArgs e) 
        {

            bool bUpdateStatus = false;
            string strPwdStr = string.Empty;

            // An empty box clears the status text, the rules flag and the OK button, and skips
            // the check.
            if (m_NewPasscodeTextBox.Text.Length > 0)
            {
                strPwdStr = m_NewPasscodeTextBox.Text;
                bUpdateStatus = true;

                // Enables OK for any non-empty text; strength is enforced later through
                // bPwdRulesMet, not through the button state.
                m_OkButton.Enabled = ((this.m_NewPasscodeTextBox.Text.Length > 0));
            }
            else
            {
                lblPasswordStatus.Text = "";
                bPwdRulesMet = false;
                // Unlike the BIS dialog, clearing the box here also disables OK again.
                m_OkButton.Enabled = false;
            }

            // No firmware or connection condition applies here, so every non-empty edit
            // re-evaluates strength.
            if (bUpdateStatus)
                if (PasswordAdvisor.CheckStrengthBISPasscode16(strPwdStr))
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

        private void m_ConfirmNewPasscodeTextBox_TextChanged(object sender, System.EventArgs e) {
        }

        #endregion

        #region Windows Form Buttons event handlers

        /// <summary>
        /// The strength check comes before the match check, so a weak passcode is reported even
        /// when the two boxes differ.
        /// </summary>
        private void m_OkButton_Click(object sender, System.EventArgs e) {
            if (!bPwdRulesMet)
            {
                ShowMessageBox(Program.ResourceManager.GetString("PasswordRulesError"), Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_NewPasscodeTextBox.Focus();
                return;
            }
            // Exact, case-sensitive comparison; a mismatch leaves both boxes as typed.
            if (m_NewPasscodeTextBox.Text != m_ConfirmNewPasscodeTextBox.Text) {
                ShowMessageBox(Program.ResourceManager.GetString("UnmatchedPasscodeErrorText"), Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
                // Stored before DialogResult is set, so the caller sees the value once ShowDialog
                // returns OK.
                m_NewPasscode = m_NewPasscodeTextBox.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
        }

        /// <summary>
        /// Empty; the button's DialogResult.Cancel closes the form, and NewPasscode stays empty.
        /// </summary>
        private void m_CancelButton_Click(object sender, System.EventArgs e) 
        {
        }
        #endregion

        #region Dispose Method
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private System.Windows.Forms.Label lblPasswordRules;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.TextBox m_ConfirmNewPasscodeTextBox;
        private System.Windows.Forms.Label m_ConfirmNewPasscodeLabel;
        private System.Windows.Forms.TextBox m_NewPasscodeTextBox;
        private System.Windows.Forms.Label m_NewPasscodeLabel;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblPasswordStatus;
        private bool m_DisableRolesCombo = false;

        /// <summary>
        /// The MaxLength of 6 on both boxes is replaced with 16 by Localize, and OK starts
        /// disabled.
        /// </summary>
        private void InitializeComponent() {
            this.lblPasswordStatus = new System.Windows.Forms.Label();
            this.lblPasswordRules = new System.Windows.Forms.Label();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_ConfirmNewPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_ConfirmNewPasscodeLabel = new System.Windows.Forms.Label();
            this.m_NewPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_NewPasscodeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPasswordStatus
            // 
            this.lblPasswordStatus.AutoSize = true;
            this.lblPasswordStatus.Location = new System.Drawing.Point(238, 140);
            this.lblPasswordStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswordStatus.Name = "lblPasswordStatus";
            this.lblPasswordStatus.Size = new System.Drawing.Size(24, 20);
            this.lblPasswordStatus.TabIndex = 36;
            this.lblPasswordStatus.Text = "---";
            // 
            // lblPasswordRules
            // 
            this.lblPasswordRules.AutoSize = true;
            this.lblPasswordRules.Location = new System.Drawing.Point(489, 89);
            this.lblPasswordRules.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswordRules.Name = "lblPasswordRules";
            this.lblPasswordRules.Size = new System.Drawing.Size(116, 20);
            this.lblPasswordRules.TabIndex = 35;
            this.lblPasswordRules.Text = "Password rules";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(364, 271);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(112, 35);
            this.m_CancelButton.TabIndex = 34;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OkButton
            // 
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(243, 271);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(112, 35);
            this.m_OkButton.TabIndex = 33;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.m_OkButton_Click);
            // 
            // m_ConfirmNewPasscodeTextBox
            // 
            this.m_ConfirmNewPasscodeTextBox.Location = new System.Drawing.Point(243, 202);
            this.m_ConfirmNewPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_ConfirmNewPasscodeTextBox.MaxLength = 6;
            this.m_ConfirmNewPasscodeTextBox.Name = "m_ConfirmNewPasscodeTextBox";
            this.m_ConfirmNewPasscodeTextBox.Size = new System.Drawing.Size(202, 26);
            this.m_ConfirmNewPasscodeTextBox.TabIndex = 32;
            this.m_ConfirmNewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_ConfirmNewPasscodeTextBox.TextChanged += new System.EventHandler(this.m_ConfirmNewPasscodeTextBox_TextChanged);
            // 
            // m_ConfirmNewPasscodeLabel
            // 
            this.m_ConfirmNewPasscodeLabel.AutoSize = true;
            this.m_ConfirmNewPasscodeLabel.Location = new System.Drawing.Point(58, 206);
            this.m_ConfirmNewPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_ConfirmNewPasscodeLabel.Name = "m_ConfirmNewPasscodeLabel";
            this.m_ConfirmNewPasscodeLabel.Size = new System.Drawing.Size(173, 20);
            this.m_ConfirmNewPasscodeLabel.TabIndex = 31;
            this.m_ConfirmNewPasscodeLabel.Text = "Confirm New Passcode";
            // 
            // m_NewPasscodeTextBox
            // 
            this.m_NewPasscodeTextBox.Location = new System.Drawing.Point(243, 89);
            this.m_NewPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_NewPasscodeTextBox.MaxLength = 6;
            this.m_NewPasscodeTextBox.Name = "m_NewPasscodeTextBox";
            this.m_NewPasscodeTextBox.Size = new System.Drawing.Size(202, 26);
            this.m_NewPasscodeTextBox.TabIndex = 30;
            this.m_NewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_NewPasscodeTextBox.TextChanged += new System.EventHandler(this.m_NewPasscodeTextBox_TextChanged);
            // 
            // m_NewPasscodeLabel
            // 
            this.m_NewPasscodeLabel.AutoSize = true;
            this.m_NewPasscodeLabel.Location = new System.Drawing.Point(58, 94);
            this.m_NewPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_NewPasscodeLabel.Name = "m_NewPasscodeLabel";
            this.m_NewPasscodeLabel.Size = new System.Drawing.Size(114, 20);
            this.m_NewPasscodeLabel.TabIndex = 29;
            this.m_NewPasscodeLabel.Text = "New Passcode";
            // 
            // ChangePasscodeFormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1032, 402);
            this.ControlBox = false;
            this.Controls.Add(this.lblPasswordStatus);
            this.Controls.Add(this.lblPasswordRules);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_ConfirmNewPasscodeTextBox);
            this.Controls.Add(this.m_ConfirmNewPasscodeLabel);
            this.Controls.Add(this.m_NewPasscodeTextBox);
            this.Controls.Add(this.m_NewPasscodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasscodeFormExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangePasscodeFormExport";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
