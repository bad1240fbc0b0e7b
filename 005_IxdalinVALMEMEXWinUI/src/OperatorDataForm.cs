/*
 * A modal dialog that creates or edits an operator account. The constructor localizes the labels
 * and fills the language list from UserLanguageConverter, leaving out any entry that contains one
 * of six excluded language names. It preselects the session operator's language and loads the
 * roles through a short-lived NHibernate session, dropping those named "ACMSRole". Assigning
 * Operator copies a record into the controls, and reading Operator writes the controls back into
 * that record or into a new one. The password box's TextChanged handler sets the strength flag
 * that the OK handler checks first, before the remaining field checks close the dialog with
 * DialogResult.OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using System.Collections.Generic;
using NHibernate;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// Summary description for OperatorDataForm.
	/// </summary>
	public class OperatorDataForm : IxdalinForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_OperatorNameLabel;
		private System.Windows.Forms.TextBox m_OperatorNameTextBox;
		private System.Windows.Forms.TextBox m_FirstNameTextBox;
		private System.Windows.Forms.Label m_FirstNameLabel;
		private System.Windows.Forms.TextBox m_LastNameTextBox;
		private System.Windows.Forms.Label m_LastNameLabel;
		private System.Windows.Forms.TextBox m_PasswordTextBox;
		private System.Windows.Forms.Label m_PasswordLabel;
		private System.Windows.Forms.TextBox m_ConfirmPasswordTextBox;
		private System.Windows.Forms.Label m_ConfirmPasswordLabel;
		private System.Windows.Forms.CheckBox m_CanManageOperatorsCheckBox;
		private System.Windows.Forms.ComboBox m_LanguagesComboBox;
		private System.Windows.Forms.Label m_LanguageLabel;
		private System.Windows.Forms.TextBox m_LastModifiedTextBox;
		private System.Windows.Forms.Label m_LastModifiedLabel;
		private System.Windows.Forms.TextBox m_CreatedDateTextBox;
		private System.Windows.Forms.Label m_CreatedDateLabel;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.ComboBox m_RolesComboBox;
		private Label m_OperatorRoleLabel;
		private Label m_SuperUserRoleLabel;
        private Label lblPasswordStatus;
        /// <summary>
        /// Record being edited; it stays null for a new operator until the Operator getter builds
        /// one from the controls.
        /// </summary>
        private ValmemexOperator m_Operator;
        private Label lblPasswordRules;

        /// <summary>
        /// Written only by the password TextChanged handler. Setting the password box's Text in the
        /// Operator setter raises that event, so an edited operator's stored password is judged on
        /// load. If the stored password is empty, the text does not change, no event fires, and the
        /// flag stays false.
        /// </summary>
        private bool bPwdRulesMet = false;
        private bool m_DisableRolesCombo;

        public ValmemexOperator Operator
        {
            // Every read copies the current control values into the held record, so each read
            // overwrites its fields. A language item must be selected, because SelectedItem is
            // passed through ToString before conversion.
            get
            {
                if (m_Operator == null)
                    m_Operator = new ValmemexOperator(m_OperatorNameTextBox.Text, m_PasswordTextBox.Text,
                        OperatorPrinterLanguageOptions.ConvertFromString(m_LanguagesComboBox.SelectedItem.ToString()));
                else
                {
                    m_Operator.LoginName = m_OperatorNameTextBox.Text;
                    m_Operator.Password = m_PasswordTextBox.Text;
                    m_Operator.Language = OperatorPrinterLanguageOptions.ConvertFromString(m_LanguagesComboBox.SelectedItem.ToString());
                }

                m_Operator.FirstName = m_FirstNameTextBox.Text;
                m_Operator.LastName = m_LastNameTextBox.Text;

                m_Operator.ManageOperators = m_CanManageOperatorsCheckBox.Checked;
                // The cast uses "as", so a missing selection or a non-role item leaves Role null.
                m_Operator.Role = m_RolesComboBox.SelectedItem as ValmemexRole;

                return m_Operator;
            }
            // A null value only drops the held record and leaves the controls as they are, so the
            // next read builds a new operator.
            set 
            {
                m_Operator = value;
                if (m_Operator != null)
                {
                    // This replaces the "new" title that Localize set in the constructor.
                    this.Text = Program.ResourceManager.GetString("OperatorEditFormTitle");
                    m_OperatorNameTextBox.Text = m_Operator.LoginName;
                    m_FirstNameTextBox.Text = m_Operator.FirstName;
                    m_LastNameTextBox.Text = m_Operator.LastName;
                    m_PasswordTextBox.Text = m_Operator.Password;
                    // Filling the confirmation box with the same value lets the OK handler's match
                    // check pass when the password is left unchanged.
                    m_ConfirmPasswordTextBox.Text = m_Operator.Password;
                    m_CanManageOperatorsCheckBox.Checked = m_Operator.ManageOperators;
                    m_RolesComboBox.SelectedItem = m_Operator.Role; 
                    m_LanguagesComboBox.SelectedItem = OperatorPrinterLanguageOptions.ConvertToString(m_Operator.Language);;
                    m_CreatedDateTextBox.Text = m_Operator.CreatedDate.ToLocalTime().ToString();
                    m_LastModifiedTextBox.Text = m_Operator.UpdatedDate.ToLocalTime().ToString();

                    // For a super user the role combo is hidden, and the bracketed label drawn at
                    // almost the same spot is shown in its place. The manage checkbox is also
                    // disabled.
                    m_CanManageOperatorsCheckBox.Enabled = !m_Operator.IsSuperUser;
                    m_RolesComboBox.Visible = !m_Operator.IsSuperUser;
                    m_SuperUserRoleLabel.Visible = m_Operator.IsSuperUser;
                }
            }
        }

        /// <summary>
        /// Setting true disables both the role combo and the manage checkbox. Setting false
        /// re-enables only the combo and leaves the checkbox as it is. Because the Operator setter
        /// re-enables the checkbox for a non-super user, set this after Operator.
        /// </summary>
        public bool DisableRolesCombo
        {
            get
            {
                return m_DisableRolesCombo;
            }
            set
            {
                m_DisableRolesCombo = value;
                if (m_DisableRolesCombo)
                {
                    m_RolesComboBox.Enabled = false;
                    m_CanManageOperatorsCheckBox.Enabled = false;
                    return;
                }
                m_RolesComboBox.Enabled = true;
            }
        }

        public OperatorDataForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, since it writes to the controls that method
            // creates.
            Localize();

            List<string> operatorLanguageList = new List<string>();
            ICollection modeList = new UserLanguageConverter().GetStandardValues();
            foreach (string modeName in modeList)
            {
                // The test uses substring matching, so any entry that merely contains one of the
                // six excluded names is dropped, not just exact matches.
                if (
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.RussianCyrillic)) &&
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.SerbianCyrillic)) &&
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.UkranianCyrillic)) &&
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.GreekLatin)) &&
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.GreekAscii)) &&
                    !modeName.Contains(OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.TurkishDotLessI))
                )
                {
                    operatorLanguageList.Add(modeName); 
                }
            }
            m_LanguagesComboBox.DataSource = operatorLanguageList;
            // Any exception while reading the session operator's language falls back to English.
            try
            {
                m_LanguagesComboBox.SelectedItem = OperatorPrinterLanguageOptions.ConvertToString(ValmemexSession.Operator.Language);
            }
            catch
            {
                m_LanguagesComboBox.SelectedItem = OperatorPrinterLanguageOptions.ConvertToString(OperatorPrinterLanguageTypes.English);
            }
			
            // Shows the current time for a new record; the Operator setter overwrites it with the
            // stored creation date.
            m_CreatedDateTextBox.Text = DateTime.Now.ToString();

            //list of all possible roles
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                var allRoles = new List<ValmemexRole>();
                allRoles = new NHibernateDaoFactory().GetValmemexRoleDao().GetAll(session);
                //remove cms
                var cms = allRoles.FindAll((oCMS) => oCMS.Name == "ACMSRole");
                if (cms != null)
                    foreach (ValmemexRole oCMS in cms)
                        allRoles.Remove(oCMS);

                // Binding happens inside the using block; the session is disposed right after,
                // while the loaded role objects stay in the combo.
                m_RolesComboBox.DataSource = allRoles;
            }
        }

        /// <summary>
        /// Most texts come from Program.ResourceManager. The super user label comes from the domain
        /// GlobalizedResourceManager instead and is wrapped in brackets, so a resource value X
        /// shows as "[X]".
        /// </summary>
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("OperatorNewFormTitle");
            m_OperatorNameLabel.Text = Program.ResourceManager.GetString("Operator Name");
            m_FirstNameLabel.Text = Program.ResourceManager.GetString("First Name");
            m_LastNameLabel.Text = Program.ResourceManager.GetString("Last Name");
            m_PasswordLabel.Text = Program.ResourceManager.GetString("Password");
            m_ConfirmPasswordLabel.Text = Program.ResourceManager.GetString("Confirm Password");
            m_CanManageOperatorsCheckBox.Text = Program.ResourceManager.GetString("Can Manage Operators");
            m_OperatorRoleLabel.Text = Program.ResourceManager.GetString("Role");
            m_SuperUserRoleLabel.Text = String.Format("[{0}]",GlobalizedResourceManager.GetString("SuperUserRole")); 
            m_LanguageLabel.Text = Program.ResourceManager.GetString("Language");
            m_CreatedDateLabel.Text = Program.ResourceManager.GetString("Created Date");
            m_LastModifiedLabel.Text = Program.ResourceManager.GetString("Last Modified");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            lblPasswordRules.Text = Program.ResourceManager.GetString("PasswordRulesString");
        }

        /// <summary>
        /// The checks run in a fixed order: strength flag, login name, password, then confirmation.
        /// The first failure shows a message, focuses its field and returns with the dialog still
        /// open. A weak password is therefore reported even when the name is also empty.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
		{
            if (!bPwdRulesMet)
            {
                ShowMessageBox(Program.ResourceManager.GetString("PasswordRulesError"),
                    Program.ResourceManager.GetString("PasswordInfo"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                m_PasswordTextBox.Focus();
                return;
            }
            if (m_OperatorNameTextBox.Text.Length == 0)
            {
                m_OperatorNameTextBox.Focus();
                ShowMessageBox(Program.ResourceManager.GetString("OperatorNameRequiredErrorText"),
                    Program.ResourceManager.GetString("RequiredFieldMissingErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // This catches a password that was strong and then erased: clearing the box leaves the
            // strength flag true.
            if (m_PasswordTextBox.Text.Length == 0)
            {
                m_PasswordTextBox.Focus();
                ShowMessageBox(Program.ResourceManager.GetString("PasswordRequiredErrorText"),
                    Program.ResourceManager.GetString("RequiredFieldMissingErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // The comparison is ordinal and case-sensitive, so "Abc" and "abc" count as a
            // mismatch.
            if (m_PasswordTextBox.Text != m_ConfirmPasswordTextBox.Text)
            {
                m_ConfirmPasswordTextBox.Focus();
                ShowMessageBox(Program.ResourceManager.GetString("PasswordNotMatchedErrorText"),
                    Program.ResourceManager.GetString("PasswordConfirmationErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // The caller reads the Operator property after ShowDialog returns OK. Cancel and Esc
            // return Cancel through the designer's button settings.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The box allows at most 16 characters. The flag is re-evaluated on each edit whenever the
        /// text is non-empty.
        /// </summary>
        private void m_PasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            bool bPwdEntered = false;
            string sPwdEntered = string.Empty;

            if (m_PasswordTextBox.Text.Length > 0)
            {
                sPwdEntered = m_PasswordTextBox.Text;
                bPwdEntered = true;
            }
            else
            {
                // An empty box only clears the status text; bPwdRulesMet keeps its last value.
                lblPasswordStatus.Text = "";
            }

            if (bPwdEntered)
            {
                // The strength rules live in PasswordAdvisor.CheckStrength. This handler only maps
                // its result to the status label's text and colour and to the flag.
                if (PasswordAdvisor.CheckStrength(sPwdEntered))
                {
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasswordStrongString");
                    lblPasswordStatus.ForeColor = System.Drawing.Color.Green;
                    bPwdRulesMet = true;
                }
                else
                {                   
                    lblPasswordStatus.Text = Program.ResourceManager.GetString("PasswordWeakString");
                    lblPasswordStatus.ForeColor = System.Drawing.Color.Red;
                    bPwdRulesMet = false;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer,
			// before the base form cleans up.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.m_OperatorNameLabel = new System.Windows.Forms.Label();
            this.m_OperatorNameTextBox = new System.Windows.Forms.TextBox();
            this.m_FirstNameTextBox = new System.Windows.Forms.TextBox();
            this.m_FirstNameLabel = new System.Windows.Forms.Label();
            this.m_LastNameTextBox = new System.Windows.Forms.TextBox();
            this.m_LastNameLabel = new System.Windows.Forms.Label();
            this.m_PasswordTextBox = new System.Windows.Forms.TextBox();
            this.m_PasswordLabel = new System.Windows.Forms.Label();
            this.m_ConfirmPasswordTextBox = new System.Windows.Forms.TextBox();
            this.m_ConfirmPasswordLabel = new System.Windows.Forms.Label();
            this.m_CanManageOperatorsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_LanguagesComboBox = new System.Windows.Forms.ComboBox();
            this.m_LanguageLabel = new System.Windows.Forms.Label();
            this.m_LastModifiedTextBox = new System.Windows.Forms.TextBox();
            this.m_LastModifiedLabel = new System.Windows.Forms.Label();
            this.m_CreatedDateTextBox = new System.Windows.Forms.TextBox();
            this.m_CreatedDateLabel = new System.Windows.Forms.Label();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_RolesComboBox = new System.Windows.Forms.ComboBox();
            this.m_OperatorRoleLabel = new System.Windows.Forms.Label();
            this.m_SuperUserRoleLabel = new System.Windows.Forms.Label();
            this.lblPasswordStatus = new System.Windows.Forms.Label();
            this.lblPasswordRules = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_OperatorNameLabel
            // 
            this.m_OperatorNameLabel.Location = new System.Drawing.Point(12, 9);
            this.m_OperatorNameLabel.Name = "m_OperatorNameLabel";
            this.m_OperatorNameLabel.Size = new System.Drawing.Size(152, 20);
            this.m_OperatorNameLabel.TabIndex = 0;
            this.m_OperatorNameLabel.Text = "Operator Name";
            // 
            // m_OperatorNameTextBox
            // 
            this.m_OperatorNameTextBox.Location = new System.Drawing.Point(170, 9);
            this.m_OperatorNameTextBox.Name = "m_OperatorNameTextBox";
            this.m_OperatorNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_OperatorNameTextBox.TabIndex = 1;
            // 
            // m_FirstNameTextBox
            // 
            this.m_FirstNameTextBox.Location = new System.Drawing.Point(170, 35);
            this.m_FirstNameTextBox.Name = "m_FirstNameTextBox";
            this.m_FirstNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_FirstNameTextBox.TabIndex = 3;
            // 
            // m_FirstNameLabel
            // 
            this.m_FirstNameLabel.Location = new System.Drawing.Point(12, 35);
            this.m_FirstNameLabel.Name = "m_FirstNameLabel";
            this.m_FirstNameLabel.Size = new System.Drawing.Size(152, 20);
            this.m_FirstNameLabel.TabIndex = 2;
            this.m_FirstNameLabel.Text = "First Name";
            // 
            // m_LastNameTextBox
            // 
            this.m_LastNameTextBox.Location = new System.Drawing.Point(170, 61);
            this.m_LastNameTextBox.Name = "m_LastNameTextBox";
            this.m_LastNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_LastNameTextBox.TabIndex = 5;
            // 
            // m_LastNameLabel
            // 
            this.m_LastNameLabel.Location = new System.Drawing.Point(12, 61);
            this.m_LastNameLabel.Name = "m_LastNameLabel";
            this.m_LastNameLabel.Size = new System.Drawing.Size(152, 20);
            this.m_LastNameLabel.TabIndex = 4;
            this.m_LastNameLabel.Text = "Last Name";
            // 
            // m_PasswordTextBox
            // 
            this.m_PasswordTextBox.Location = new System.Drawing.Point(170, 103);
            this.m_PasswordTextBox.MaxLength = 16;
            this.m_PasswordTextBox.Name = "m_PasswordTextBox";
            this.m_PasswordTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_PasswordTextBox.TabIndex = 7;
            this.m_PasswordTextBox.UseSystemPasswordChar = true;
            this.m_PasswordTextBox.TextChanged += new System.EventHandler(this.m_PasswordTextBox_TextChanged);
            // 
            // m_PasswordLabel
            // 
            this.m_PasswordLabel.Location = new System.Drawing.Point(12, 103);
            this.m_PasswordLabel.Name = "m_PasswordLabel";
            this.m_PasswordLabel.Size = new System.Drawing.Size(152, 20);
            this.m_PasswordLabel.TabIndex = 6;
            this.m_PasswordLabel.Text = "Password";
            // 
            // m_ConfirmPasswordTextBox
            // 
            this.m_ConfirmPasswordTextBox.Location = new System.Drawing.Point(170, 179);
            this.m_ConfirmPasswordTextBox.MaxLength = 16;
            this.m_ConfirmPasswordTextBox.Name = "m_ConfirmPasswordTextBox";
            this.m_ConfirmPasswordTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_ConfirmPasswordTextBox.TabIndex = 9;
            this.m_ConfirmPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // m_ConfirmPasswordLabel
            // 
            this.m_ConfirmPasswordLabel.Location = new System.Drawing.Point(12, 179);
            this.m_ConfirmPasswordLabel.Name = "m_ConfirmPasswordLabel";
            this.m_ConfirmPasswordLabel.Size = new System.Drawing.Size(152, 20);
            this.m_ConfirmPasswordLabel.TabIndex = 8;
            this.m_ConfirmPasswordLabel.Text = "Confirm Password";
            // 
            // m_CanManageOperatorsCheckBox
            // 
            this.m_CanManageOperatorsCheckBox.AutoSize = true;
            this.m_CanManageOperatorsCheckBox.Location = new System.Drawing.Point(182, 275);
            this.m_CanManageOperatorsCheckBox.Name = "m_CanManageOperatorsCheckBox";
            this.m_CanManageOperatorsCheckBox.Size = new System.Drawing.Size(133, 17);
            this.m_CanManageOperatorsCheckBox.TabIndex = 10;
            this.m_CanManageOperatorsCheckBox.Text = "Can manage operators";
            this.m_CanManageOperatorsCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_LanguagesComboBox
            // 
            this.m_LanguagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_LanguagesComboBox.FormattingEnabled = true;
            this.m_LanguagesComboBox.Location = new System.Drawing.Point(182, 351);
            this.m_LanguagesComboBox.Name = "m_LanguagesComboBox";
            this.m_LanguagesComboBox.Size = new System.Drawing.Size(265, 21);
            this.m_LanguagesComboBox.TabIndex = 14;
            // 
            // m_LanguageLabel
            // 
            this.m_LanguageLabel.Location = new System.Drawing.Point(24, 354);
            this.m_LanguageLabel.Name = "m_LanguageLabel";
            this.m_LanguageLabel.Size = new System.Drawing.Size(152, 20);
            this.m_LanguageLabel.TabIndex = 13;
            this.m_LanguageLabel.Text = "Language";
            // 
            // m_LastModifiedTextBox
            // 
            this.m_LastModifiedTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_LastModifiedTextBox.Location = new System.Drawing.Point(182, 420);
            this.m_LastModifiedTextBox.Name = "m_LastModifiedTextBox";
            this.m_LastModifiedTextBox.ReadOnly = true;
            this.m_LastModifiedTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_LastModifiedTextBox.TabIndex = 18;
            // 
            // m_LastModifiedLabel
            // 
            this.m_LastModifiedLabel.Location = new System.Drawing.Point(24, 420);
            this.m_LastModifiedLabel.Name = "m_LastModifiedLabel";
            this.m_LastModifiedLabel.Size = new System.Drawing.Size(152, 20);
            this.m_LastModifiedLabel.TabIndex = 17;
            this.m_LastModifiedLabel.Text = "Last Modified";
            // 
            // m_CreatedDateTextBox
            // 
            this.m_CreatedDateTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_CreatedDateTextBox.Location = new System.Drawing.Point(182, 394);
            this.m_CreatedDateTextBox.Name = "m_CreatedDateTextBox";
            this.m_CreatedDateTextBox.ReadOnly = true;
            this.m_CreatedDateTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_CreatedDateTextBox.TabIndex = 16;
            // 
            // m_CreatedDateLabel
            // 
            this.m_CreatedDateLabel.Location = new System.Drawing.Point(24, 394);
            this.m_CreatedDateLabel.Name = "m_CreatedDateLabel";
            this.m_CreatedDateLabel.Size = new System.Drawing.Size(152, 20);
            this.m_CreatedDateLabel.TabIndex = 15;
            this.m_CreatedDateLabel.Text = "Created Date";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(372, 463);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 20;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(291, 463);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 19;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_RolesComboBox
            // 
            this.m_RolesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RolesComboBox.FormattingEnabled = true;
            this.m_RolesComboBox.Location = new System.Drawing.Point(182, 310);
            this.m_RolesComboBox.Name = "m_RolesComboBox";
            this.m_RolesComboBox.Size = new System.Drawing.Size(265, 21);
            this.m_RolesComboBox.TabIndex = 22;
            // 
            // m_OperatorRoleLabel
            // 
            this.m_OperatorRoleLabel.Location = new System.Drawing.Point(24, 313);
            this.m_OperatorRoleLabel.Name = "m_OperatorRoleLabel";
            this.m_OperatorRoleLabel.Size = new System.Drawing.Size(152, 20);
            this.m_OperatorRoleLabel.TabIndex = 21;
            this.m_OperatorRoleLabel.Text = "Role";
            // 
            // m_SuperUserRoleLabel
            // 
            this.m_SuperUserRoleLabel.Location = new System.Drawing.Point(182, 313);
            this.m_SuperUserRoleLabel.Name = "m_SuperUserRoleLabel";
            this.m_SuperUserRoleLabel.Size = new System.Drawing.Size(265, 20);
            this.m_SuperUserRoleLabel.TabIndex = 23;
            this.m_SuperUserRoleLabel.Text = "[Unrestricted]";
            this.m_SuperUserRoleLabel.Visible = false;
            // 
            // lblPasswordStatus
            // 
            this.lblPasswordStatus.AutoSize = true;
            this.lblPasswordStatus.Location = new System.Drawing.Point(179, 135);
            this.lblPasswordStatus.Name = "lblPasswordStatus";
            this.lblPasswordStatus.Size = new System.Drawing.Size(16, 13);
            this.lblPasswordStatus.TabIndex = 24;
            this.lblPasswordStatus.Text = "---";
            // 
            // lblPasswordRules
            // 
            this.lblPasswordRules.AutoSize = true;
            this.lblPasswordRules.Location = new System.Drawing.Point(462, 103);
            this.lblPasswordRules.Name = "lblPasswordRules";
            this.lblPasswordRules.Size = new System.Drawing.Size(78, 13);
            this.lblPasswordRules.TabIndex = 25;
            this.lblPasswordRules.Text = "Password rules";
            // 
            // OperatorDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(829, 524);
            this.ControlBox = false;
            this.Controls.Add(this.lblPasswordRules);
            this.Controls.Add(this.lblPasswordStatus);
            this.Controls.Add(this.m_RolesComboBox);
            this.Controls.Add(this.m_OperatorRoleLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_LastModifiedTextBox);
            this.Controls.Add(this.m_LastModifiedLabel);
            this.Controls.Add(this.m_CreatedDateTextBox);
            this.Controls.Add(this.m_CreatedDateLabel);
            this.Controls.Add(this.m_LanguagesComboBox);
            this.Controls.Add(this.m_LanguageLabel);
            this.Controls.Add(this.m_CanManageOperatorsCheckBox);
            this.Controls.Add(this.m_ConfirmPasswordTextBox);
            this.Controls.Add(this.m_ConfirmPasswordLabel);
            this.Controls.Add(this.m_PasswordTextBox);
            this.Controls.Add(this.m_PasswordLabel);
            this.Controls.Add(this.m_LastNameTextBox);
            this.Controls.Add(this.m_LastNameLabel);
            this.Controls.Add(this.m_FirstNameTextBox);
            this.Controls.Add(this.m_FirstNameLabel);
            this.Controls.Add(this.m_OperatorNameTextBox);
            this.Controls.Add(this.m_OperatorNameLabel);
            this.Controls.Add(this.m_SuperUserRoleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperatorDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Operator - New";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
