/*
 * Dialog that asks for one passcode and checks it against a salt and hash supplied by the caller,
 * without telling the user the outcome. OK appends Salt to the typed text, hashes the result with
 * CryptoHelper.GenerateHash and sets PasswordMatch when it equals Hash. The form closes with
 * DialogResult.OK whether or not it matched, so the caller must read PasswordMatch to learn the
 * result.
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
using Ixdalin.Utilities.Cryptography;


namespace Ixdalin.VALMEMEX.Win.UI {
    /// <summary>
    /// Summary description for ChangePasscodeForm
    /// </summary>
    public class ChangePasscodeFormImport : IxdalinForm {
        #region Properties

        #region CurrentPasscode Property
        private string m_CurrentPasscode = string.Empty;
        private string m_NewPasscode = string.Empty;
        private bool bPwdRulesMet;
        /// <summary>
        /// Starts false and is only ever set to true by the OK handler, so Cancel or a wrong
        /// passcode both leave it false.
        /// </summary>
        private bool m_PasswordCorrect;
        public string Salt
        {
            get { return m_Salt; }
            set { m_Salt = value; }
        }
        
        public string Hash
        {
            get { return m_Hash; }
            set { m_Hash = value; }
        }
        
        public bool PasswordMatch
        {
            get { return m_PasswordCorrect; }
            set { m_PasswordCorrect = value; }
        }
        #endregion

        #region Form Type
        private string m_FormType = string.Empty;
        private string m_Salt = string.Empty;
        private string m_Hash = string.Empty;


        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Salt and hash are stored after Localize, and both must be in place before OK is clicked,
        /// because the OK handler reads them.
        /// </summary>
        public ChangePasscodeFormImport(string salt, string hash, int type) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Localize(type);
            m_Salt = salt;
            m_Hash = hash;
        }
        #endregion

        #region Methods

        private void Localize(int type) 
        {
            if (type == 1)
            {
                this.Text = Program.ResourceManager.GetString("ImportPasscodeDisplayName");
            }
            else if (type == 2)
            {
                this.Text = Program.ResourceManager.GetString("RestorePasscodeDisplayName");
            }

            m_NewPasscodeLabel.Text = Program.ResourceManager.GetString("PasscodeLabelText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            // Overrides the designer's MaxLength of 6, so passcodes up to 16 characters can be
            // entered.
            m_NewPasscodeTextBox.MaxLength = 16;
        }
        #endregion

        #region Event Handlers
        private void m_CurrentPasscodeTextBox_TextChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// OK is enabled only while the box holds text, so the button cannot submit an empty
        /// passcode.
        /// </summary>
        private void m_NewPasscodeTextBox_TextChanged(object sender, System.EventArgs e) {
            if (m_NewPasscodeTextBox.Text.Length > 0) {
                m_OkButton.Enabled = true;
            } else {
                m_OkButton.Enabled = false;
            }
        }

        private void m_ConfirmNewPasscodeTextBox_TextChanged(object sender, System.EventArgs e) {
        }

        #endregion 
        #region Windows Form Buttons event handlers

        private void m_OkButton_Click(object sender, System.EventArgs e) {

            string NewPass = m_NewPasscodeTextBox.Text;
            // The passcode comes first and the salt after it: passcode "1234" with salt "ab"
            // hashes "1234ab". Hash matches only if it was produced from the same concatenation.
            string NewPassSalt = NewPass + Salt;

            string calculatedHash = CryptoHelper.GenerateHash(NewPassSalt);
   
            // An exact, case-sensitive string comparison, so the hash text must have the same
            // encoding and letter case as GenerateHash's output.
            if (Hash == calculatedHash)
            {
                PasswordMatch = true;
            }

            // Closes with OK on a mismatch too; the result is carried only by PasswordMatch.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Empty; the button's DialogResult.Cancel closes the form, and PasswordMatch stays false.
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
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.TextBox m_NewPasscodeTextBox;
        private System.Windows.Forms.Label m_NewPasscodeLabel;
        private System.ComponentModel.Container components = null;
        private bool m_DisableRolesCombo = false;

        private void InitializeComponent() {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_NewPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.m_NewPasscodeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(386, 169);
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
            this.m_OkButton.Location = new System.Drawing.Point(231, 169);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(112, 35);
            this.m_OkButton.TabIndex = 33;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.m_OkButton_Click);
            // 
            // m_NewPasscodeTextBox
            // 
            this.m_NewPasscodeTextBox.Location = new System.Drawing.Point(243, 89);
            this.m_NewPasscodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_NewPasscodeTextBox.MaxLength = 6;
            this.m_NewPasscodeTextBox.Name = "m_NewPasscodeTextBox";
            this.m_NewPasscodeTextBox.Size = new System.Drawing.Size(307, 26);
            this.m_NewPasscodeTextBox.TabIndex = 30;
            this.m_NewPasscodeTextBox.UseSystemPasswordChar = true;
            this.m_NewPasscodeTextBox.TextChanged += new System.EventHandler(this.m_NewPasscodeTextBox_TextChanged);
            // 
            // m_NewPasscodeLabel
            // 
            this.m_NewPasscodeLabel.AutoSize = true;
            this.m_NewPasscodeLabel.Location = new System.Drawing.Point(98, 89);
            this.m_NewPasscodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_NewPasscodeLabel.Name = "m_NewPasscodeLabel";
            this.m_NewPasscodeLabel.Size = new System.Drawing.Size(79, 20);
            this.m_NewPasscodeLabel.TabIndex = 29;
            this.m_NewPasscodeLabel.Text = "Passcode";
            // 
            // ChangePasscodeFormImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 268);
            this.ControlBox = false;
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_NewPasscodeTextBox);
            this.Controls.Add(this.m_NewPasscodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasscodeFormImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangePasscodeFormImport";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
