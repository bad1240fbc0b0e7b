/*
 * Collects a user name and password in a fixed dialog, and the caller reads both through the
 * UserName and Password properties after ShowDialog returns. The OK button stays disabled until
 * both boxes hold at least one character. OK and Cancel close the dialog with their DialogResult,
 * and with no control box these buttons and the Enter and Escape keys are the ways to close it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary> Form to display the Operator login screen </summary>
    public class OperatorLoginForm : Domain.IxdalinForm
    {
        #region Public Properties

        /// <summary>
        /// Gets/Sets the username
        /// </summary>
        public string UserName
        {
            get
            {
                // Returns the text box contents as typed, with no trimming.
                return m_UserNameTextBox.Text;
            }
            set
            {
                // Setting the text raises TextChanged, which re-evaluates whether OK is enabled.
                m_UserNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets/Sets the password
        /// </summary>
        public string Password
        {
            get
            {
                return m_PasswordTextBox.Text;
            }
            set
            {
                // Setting a password this way also triggers the OK button check through
                // TextChanged.
                m_PasswordTextBox.Text = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the OperatorLoginForm
        /// </summary>
        public OperatorLoginForm() 
        { 
            InitializeComponent();
            // Resource strings overwrite the designer's default captions, so the designer texts
            // show only if a lookup yields them.
            Localize();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Localize the instructions text
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("OperatorLoginFormTitle");
            m_InstructionsLabel.Text = Program.ResourceManager.GetString("LoginInstructions");
            m_UserNameLabel.Text = Program.ResourceManager.GetString("User Name");
            m_PasswordLabel.Text = Program.ResourceManager.GetString("Password");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Enables disables the ok button
        /// </summary>
        /// <param name="sender">Username cell that received the event</param>
        /// <param name="e">System event arguments</param>
        private void OnUserNameChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// Enables disables the ok button
        /// </summary>
        /// <param name="sender">Password cell that received the event</param>
        /// <param name="e">System event arguments</param>
        private void OnPasswordChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        /// <summary>
        /// enbales or disables the ok button
        /// </summary>
        private void EnableOkButton()
        {
            // OK is enabled only when both lengths are above zero, so a space counts as content.
            // Example: user "a" with an empty password keeps OK disabled.
            m_OkButton.Enabled = (m_UserNameTextBox.Text.Length > 0 && m_PasswordTextBox.Text.Length > 0);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the components container only during an explicit dispose, then defers to
            // the base form.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_InstructionsLabel = new System.Windows.Forms.Label();
            m_UserNameLabel = new System.Windows.Forms.Label();
            m_UserNameTextBox = new System.Windows.Forms.TextBox();
            m_PasswordTextBox = new System.Windows.Forms.TextBox();
            m_PasswordLabel = new System.Windows.Forms.Label();
            m_CancelButton = new System.Windows.Forms.Button();
            m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_InstructionsLabel
            // 
            m_InstructionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_InstructionsLabel.Location = new System.Drawing.Point(25, 24);
            m_InstructionsLabel.Name = "m_InstructionsLabel";
            m_InstructionsLabel.Size = new System.Drawing.Size(276, 29);
            m_InstructionsLabel.TabIndex = 0;
            m_InstructionsLabel.Text = "Enter a user name and password that is valid for this application.";
            // 
            // m_UserNameLabel
            // 
            m_UserNameLabel.Location = new System.Drawing.Point(4, 75);
            m_UserNameLabel.Name = "m_UserNameLabel";
            m_UserNameLabel.Size = new System.Drawing.Size(122, 20);
            m_UserNameLabel.TabIndex = 1;
            m_UserNameLabel.Text = "User Name";
            m_UserNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_UserNameTextBox
            // 
            m_UserNameTextBox.Location = new System.Drawing.Point(132, 76);
            m_UserNameTextBox.Name = "m_UserNameTextBox";
            m_UserNameTextBox.Size = new System.Drawing.Size(144, 20);
            m_UserNameTextBox.TabIndex = 2;
            m_UserNameTextBox.TextChanged += OnUserNameChanged;
            // 
            // m_PasswordTextBox
            // 
            m_PasswordTextBox.Location = new System.Drawing.Point(132, 102);
            m_PasswordTextBox.Name = "m_PasswordTextBox";
            m_PasswordTextBox.Size = new System.Drawing.Size(144, 20);
            m_PasswordTextBox.TabIndex = 4;
            m_PasswordTextBox.UseSystemPasswordChar = true;
            m_PasswordTextBox.TextChanged += OnPasswordChanged;
            // 
            // m_PasswordLabel
            // 
            m_PasswordLabel.Location = new System.Drawing.Point(7, 102);
            m_PasswordLabel.Name = "m_PasswordLabel";
            m_PasswordLabel.Size = new System.Drawing.Size(119, 20);
            m_PasswordLabel.TabIndex = 3;
            m_PasswordLabel.Text = "Password";
            m_PasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_CancelButton
            // 
            m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_CancelButton.Location = new System.Drawing.Point(201, 143);
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Size = new System.Drawing.Size(75, 23);
            m_CancelButton.TabIndex = 15;
            m_CancelButton.Text = "&Cancel";
            m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_OkButton.Enabled = false;
            m_OkButton.Location = new System.Drawing.Point(109, 143);
            m_OkButton.Name = "m_OkButton";
            m_OkButton.Size = new System.Drawing.Size(75, 23);
            m_OkButton.TabIndex = 14;
            m_OkButton.Text = "&OK";
            m_OkButton.UseVisualStyleBackColor = true;
            // 
            // OperatorLoginForm
            // 
            AcceptButton = m_OkButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_CancelButton;
            ClientSize = new System.Drawing.Size(309, 187);
            ControlBox = false;
            Controls.Add(m_CancelButton);
            Controls.Add(m_OkButton);
            Controls.Add(m_PasswordTextBox);
            Controls.Add(m_PasswordLabel);
            Controls.Add(m_UserNameTextBox);
            Controls.Add(m_UserNameLabel);
            Controls.Add(m_InstructionsLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OperatorLoginForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Logon Information";
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Designer controls. OK starts disabled and is the AcceptButton, so Enter does nothing
        /// until both fields are filled, while Cancel answers Escape.
        /// </summary>
        private Label m_InstructionsLabel;
        private Label m_UserNameLabel;
        private TextBox m_UserNameTextBox;
        private TextBox m_PasswordTextBox;
        private Label m_PasswordLabel;
        private IContainer components;
        private Button m_CancelButton;
        private Button m_OkButton;
        #endregion
    }
}
