/*
 * Collects the details needed to create a panel user in a modal dialog: user type, access profile,
 * first and last name, PIN, and a duress PIN worked out from the PIN. The constructor fills both
 * combo boxes from the current panel session and puts a blank entry first, so index 0 means
 * nothing is chosen. Every text or selection change calls EnableOkButton, which keeps OK disabled
 * until each required field is set. The caller sets UserId and any starting values before showing
 * the form, then reads the results back through the public properties once it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// This form requires the user to input the first and last name when creating a user.
    /// </summary>
    public class RequiredUserInformationForm : IxdalinForm
    {
        /// <summary>
        /// Used only to build the "[User N]" and "[Installer N]" placeholder last names, so the
        /// caller should set it before the user type changes.
        /// </summary>
        private Int32 m_UserId;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.ComboBox m_AccessProfilesComboBox;
        private System.Windows.Forms.TextBox m_FirstNameTextBox;
        private System.Windows.Forms.Label m_FirstNameLabel;
        private System.Windows.Forms.Label m_LastNameLabel;
        private System.Windows.Forms.TextBox m_LastNameTextBox;
        private System.Windows.Forms.Label m_AccessProfileLabel;
        private System.Windows.Forms.Label m_DuressPinLabel;
        private System.Windows.Forms.TextBox m_DuressPinTextBox;
        private System.Windows.Forms.Label m_PinLabel;
        private System.Windows.Forms.TextBox m_PinTextBox;
        private System.Windows.Forms.Label m_UserTypeLabel;
        private System.Windows.Forms.ComboBox m_UserTypeComboBox;

        public UserTypes UserType
        {
            get
            {
                return PanelUserOptions.ConvertFromString(m_UserTypeComboBox.SelectedValue.ToString());
            }

            set
            {
                // The selection only lands if the converted string is in the list, that is, if the
                // type is one of CreatableUserTypes.
                m_UserTypeComboBox.SelectedValue = PanelUserOptions.ConvertToString(value);
            }
        }

        public AccessProfile AccessProfile
        {
            get
            {
                // Subtracts one because entry 0 is the blank placeholder, so SelectedIndex 2 maps
                // to AccessProfileListPP[1]. Read it only after OK is enabled, which needs an
                // index above 0.
                return ValmemexSession.CurrentPanel.AccessProfileListPP[m_AccessProfilesComboBox.SelectedIndex - 1];
            }
        }

        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        public string FirstName
        {
            get { return m_FirstNameTextBox.Text; }
            set { m_FirstNameTextBox.Text = value; }
        }

        public string LastName
        {
            get { return m_LastNameTextBox.Text; }
            set { m_LastNameTextBox.Text = value; }
        }

        public string Pin
        {
            get { return m_PinTextBox.Text; }
            set { m_PinTextBox.Text = value; }
        }

        public string DuressPin
        {
            get { return m_DuressPinTextBox.Text; }
            set { m_DuressPinTextBox.Text = value; }
        }

        public RequiredUserInformationForm()
        {
            InitializeComponent();
            Localize();

            // The leading blank item means SelectedIndex 0 is "no type chosen", which
            // EnableOkButton tests for.
            List<string> userTypeList = new List<string> {string.Empty};
            foreach (UserTypes userType in PanelUserOptions.CreatableUserTypes)
            {
                userTypeList.Add(PanelUserOptions.ConvertToString(userType));
            }

            List<string> accessProfileList = new List<string>();
            accessProfileList.Add(string.Empty);
            // Names are added in list order so the AccessProfile getter can map a combo index back
            // to the same profile.
            foreach (AccessProfile accessProfile in ValmemexSession.CurrentPanel.AccessProfileListPP)
            {
                accessProfileList.Add(accessProfile.Name);
            }

            // Assigning a DataSource can raise SelectedIndexChanged, so the handlers may already
            // run here with the blank entry selected.
            m_UserTypeComboBox.DataSource = userTypeList;
            m_AccessProfilesComboBox.DataSource = accessProfileList;
            // Overrides the designer's limit of 7 with the panel's own passcode length.
            m_PinTextBox.MaxLength = ValmemexSession.CurrentPanel.UserPasscodeLength;
        }

        /// <summary>
        /// Must run after InitializeComponent, because it replaces the designer's text on controls
        /// that must already exist.
        /// </summary>
        private void Localize()
        {
            this.Text                   = Program.ResourceManager.GetString("RequiredUserInformationFormTitle");
            m_CancelButton.Text         = Program.ResourceManager.GetString("Cancel");
            m_OkButton.Text             = Program.ResourceManager.GetString("OK");
            m_UserTypeLabel.Text        = Program.ResourceManager.GetString("User Type");
            m_AccessProfileLabel.Text   = Program.ResourceManager.GetString("Access Profile");
            m_FirstNameLabel.Text       = Program.ResourceManager.GetString("First Name");
            m_LastNameLabel.Text        = Program.ResourceManager.GetString("Last Name");
            m_PinLabel.Text             = Program.ResourceManager.GetString("Pin");
            m_DuressPinLabel.Text       = Program.ResourceManager.GetString("Duress Pin");
        }

        private void OnFirstNameValidating(object sender, CancelEventArgs e)
        {
            // Rejects names containing a double quote or an at sign. Setting Cancel keeps focus in
            // the box until the name is fixed.
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!validator.Check(null, this.FirstName, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, Program.ResourceManager.GetString("InvalidFirstNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void OnLastNameValidating(object sender, CancelEventArgs e)
        {
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!validator.Check(null, this.LastName, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, Program.ResourceManager.GetString("InvalidLastNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void OnFirstNameChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void OnLastNameChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void OnPinChanged(object sender, EventArgs e)
        {
            // A zero offset means no duress PIN is worked out, and the duress box is left
            // unchanged.
            if (ValmemexSession.CurrentPanel.DuressPinOffset != 0)
            {
                Int32 pin;
                if (Int32.TryParse(m_PinTextBox.Text, out pin))
                {
                    Int32 duressPin = MapSecurityPanel.GenerateDuressPin(pin, ValmemexSession.CurrentPanel.DuressPinOffset);
                    // The format string pads to the typed PIN's length. For PIN "0123", the format
                    // is "0000", so a generated value of 124 is shown as "0124".
                    m_DuressPinTextBox.Text = duressPin.ToString(new string('0', m_PinTextBox.Text.Length));
                }
                else
                {
                    // A PIN that is empty or not a number clears the derived duress PIN.
                    m_DuressPinTextBox.Text = string.Empty;
                }
            }

            EnableOkButton();
        }

        private void OnDuressPinChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void OnUserTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOkButton();

            // The duress field appears only for the three duress types, and only when the panel
            // defines an offset.
            bool isDuressPinVisible = this.UserType == UserTypes.Duress ||
                this.UserType == UserTypes.DuressArmOnly ||
                this.UserType == UserTypes.DuressStay;
            m_DuressPinLabel.Visible = isDuressPinVisible && ValmemexSession.CurrentPanel.DuressPinOffset != 0;
            m_DuressPinTextBox.Visible = isDuressPinVisible && ValmemexSession.CurrentPanel.DuressPinOffset != 0;

            bool isInstaller = this.UserType == UserTypes.Installer ||
                this.UserType == UserTypes.NonDefaultInstaller ||
                this.UserType == UserTypes.TemporaryInstaller ||
                this.UserType == UserTypes.OneTimeInstaller;
            // The last name is swapped only while it exactly equals the other placeholder, so a
            // name the user typed is never overwritten. With UserId 5, "[User 5]" becomes
            // "[Installer 5]" when an installer type is chosen.
            string userDescription = string.Format("[{0} {1}]", Program.ResourceManager.GetString("User"), m_UserId);
            string installerDescription = string.Format("[{0} {1}]", Program.ResourceManager.GetString("Installer"), m_UserId);
            if (!isInstaller)
            {
                if (m_LastNameTextBox.Text == installerDescription)
                {
                    m_LastNameTextBox.Text = userDescription;
                }
            }
            else
            {
                if (m_LastNameTextBox.Text == userDescription)
                {
                    m_LastNameTextBox.Text = installerDescription;
                }
            }
        }

        private void OnAccessProfilesComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void EnableOkButton()
        {
            // The duress PIN is not required. Index 0 in either combo box is the blank
            // placeholder, so it keeps OK disabled.
            m_OkButton.Enabled = m_UserTypeComboBox.SelectedIndex > 0 &&
                m_AccessProfilesComboBox.SelectedIndex > 0 && m_FirstNameTextBox.Text.Length > 0 &&
                m_LastNameTextBox.Text.Length > 0 && m_PinTextBox.Text.Length > 0;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form cleans up its own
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
        /// Builds the designer layout. OK starts disabled, and Cancel has CausesValidation off so
        /// the user can leave with an invalid name. The duress PIN box is disabled and hidden
        /// because its value is derived, and AcceptButton and CancelButton bind Enter and Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_AccessProfilesComboBox = new System.Windows.Forms.ComboBox();
            this.m_FirstNameTextBox = new System.Windows.Forms.TextBox();
            this.m_FirstNameLabel = new System.Windows.Forms.Label();
            this.m_LastNameLabel = new System.Windows.Forms.Label();
            this.m_LastNameTextBox = new System.Windows.Forms.TextBox();
            this.m_AccessProfileLabel = new System.Windows.Forms.Label();
            this.m_DuressPinLabel = new System.Windows.Forms.Label();
            this.m_DuressPinTextBox = new System.Windows.Forms.TextBox();
            this.m_PinLabel = new System.Windows.Forms.Label();
            this.m_PinTextBox = new System.Windows.Forms.TextBox();
            this.m_UserTypeLabel = new System.Windows.Forms.Label();
            this.m_UserTypeComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.CausesValidation = false;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(341, 185);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 13;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(260, 185);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 12;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_AccessProfilesComboBox
            // 
            this.m_AccessProfilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_AccessProfilesComboBox.FormattingEnabled = true;
            this.m_AccessProfilesComboBox.Location = new System.Drawing.Point(173, 39);
            this.m_AccessProfilesComboBox.Name = "m_AccessProfilesComboBox";
            this.m_AccessProfilesComboBox.Size = new System.Drawing.Size(243, 21);
            this.m_AccessProfilesComboBox.TabIndex = 3;
            this.m_AccessProfilesComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAccessProfilesComboBoxSelectedIndexChanged);
            // 
            // m_FirstNameTextBox
            // 
            this.m_FirstNameTextBox.Location = new System.Drawing.Point(173, 66);
            this.m_FirstNameTextBox.MaxLength = 16;
            this.m_FirstNameTextBox.Name = "m_FirstNameTextBox";
            this.m_FirstNameTextBox.Size = new System.Drawing.Size(243, 20);
            this.m_FirstNameTextBox.TabIndex = 5;
            this.m_FirstNameTextBox.TextChanged += new System.EventHandler(this.OnFirstNameChanged);
            this.m_FirstNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnFirstNameValidating);
            // 
            // m_FirstNameLabel
            // 
            this.m_FirstNameLabel.Location = new System.Drawing.Point(12, 69);
            this.m_FirstNameLabel.Name = "m_FirstNameLabel";
            this.m_FirstNameLabel.Size = new System.Drawing.Size(155, 17);
            this.m_FirstNameLabel.TabIndex = 4;
            this.m_FirstNameLabel.Text = "First Name";
            // 
            // m_LastNameLabel
            // 
            this.m_LastNameLabel.Location = new System.Drawing.Point(12, 95);
            this.m_LastNameLabel.Name = "m_LastNameLabel";
            this.m_LastNameLabel.Size = new System.Drawing.Size(155, 17);
            this.m_LastNameLabel.TabIndex = 6;
            this.m_LastNameLabel.Text = "Last Name";
            // 
            // m_LastNameTextBox
            // 
            this.m_LastNameTextBox.Location = new System.Drawing.Point(173, 92);
            this.m_LastNameTextBox.MaxLength = 16;
            this.m_LastNameTextBox.Name = "m_LastNameTextBox";
            this.m_LastNameTextBox.Size = new System.Drawing.Size(243, 20);
            this.m_LastNameTextBox.TabIndex = 7;
            this.m_LastNameTextBox.TextChanged += new System.EventHandler(this.OnLastNameChanged);
            this.m_LastNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnLastNameValidating);
            // 
            // m_AccessProfileLabel
            // 
            this.m_AccessProfileLabel.Location = new System.Drawing.Point(12, 42);
            this.m_AccessProfileLabel.Name = "m_AccessProfileLabel";
            this.m_AccessProfileLabel.Size = new System.Drawing.Size(155, 17);
            this.m_AccessProfileLabel.TabIndex = 2;
            this.m_AccessProfileLabel.Text = "Access Profile";
            // 
            // m_DuressPinLabel
            // 
            this.m_DuressPinLabel.Location = new System.Drawing.Point(12, 146);
            this.m_DuressPinLabel.Name = "m_DuressPinLabel";
            this.m_DuressPinLabel.Size = new System.Drawing.Size(155, 17);
            this.m_DuressPinLabel.TabIndex = 10;
            this.m_DuressPinLabel.Text = "Duress Pin";
            this.m_DuressPinLabel.Visible = false;
            // 
            // m_DuressPinTextBox
            // 
            this.m_DuressPinTextBox.Enabled = false;
            this.m_DuressPinTextBox.Location = new System.Drawing.Point(173, 146);
            this.m_DuressPinTextBox.MaxLength = 7;
            this.m_DuressPinTextBox.Name = "m_DuressPinTextBox";
            this.m_DuressPinTextBox.Size = new System.Drawing.Size(243, 20);
            this.m_DuressPinTextBox.TabIndex = 11;
            this.m_DuressPinTextBox.Visible = false;
            this.m_DuressPinTextBox.TextChanged += new System.EventHandler(this.OnDuressPinChanged);
            // 
            // m_PinLabel
            // 
            this.m_PinLabel.Location = new System.Drawing.Point(12, 123);
            this.m_PinLabel.Name = "m_PinLabel";
            this.m_PinLabel.Size = new System.Drawing.Size(155, 17);
            this.m_PinLabel.TabIndex = 8;
            this.m_PinLabel.Text = "Pin";
            // 
            // m_PinTextBox
            // 
            this.m_PinTextBox.Location = new System.Drawing.Point(173, 120);
            this.m_PinTextBox.MaxLength = 7;
            this.m_PinTextBox.Name = "m_PinTextBox";
            this.m_PinTextBox.Size = new System.Drawing.Size(243, 20);
            this.m_PinTextBox.TabIndex = 9;
            this.m_PinTextBox.TextChanged += new System.EventHandler(this.OnPinChanged);
            // 
            // m_UserTypeLabel
            // 
            this.m_UserTypeLabel.Location = new System.Drawing.Point(12, 15);
            this.m_UserTypeLabel.Name = "m_UserTypeLabel";
            this.m_UserTypeLabel.Size = new System.Drawing.Size(155, 17);
            this.m_UserTypeLabel.TabIndex = 0;
            this.m_UserTypeLabel.Text = "User Type";
            // 
            // m_UserTypeComboBox
            // 
            this.m_UserTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_UserTypeComboBox.FormattingEnabled = true;
            this.m_UserTypeComboBox.Location = new System.Drawing.Point(173, 12);
            this.m_UserTypeComboBox.Name = "m_UserTypeComboBox";
            this.m_UserTypeComboBox.Size = new System.Drawing.Size(243, 21);
            this.m_UserTypeComboBox.TabIndex = 1;
            this.m_UserTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUserTypeComboBoxSelectedIndexChanged);
            // 
            // RequiredUserInformationForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(441, 223);
            this.ControlBox = false;
            this.Controls.Add(this.m_UserTypeLabel);
            this.Controls.Add(this.m_UserTypeComboBox);
            this.Controls.Add(this.m_DuressPinLabel);
            this.Controls.Add(this.m_DuressPinTextBox);
            this.Controls.Add(this.m_PinLabel);
            this.Controls.Add(this.m_PinTextBox);
            this.Controls.Add(this.m_AccessProfileLabel);
            this.Controls.Add(this.m_LastNameLabel);
            this.Controls.Add(this.m_LastNameTextBox);
            this.Controls.Add(this.m_FirstNameLabel);
            this.Controls.Add(this.m_FirstNameTextBox);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_AccessProfilesComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequiredUserInformationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Required User Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
