/*
 * Modal dialog that collects a parent point type from a fixed drop-down and a name for a new point
 * type. The OK button is enabled only while the trimmed name is non-empty. The text box's
 * Validating handler rejects a name that contains a double quote or at sign, matches a built-in
 * type name, or matches an existing point type of the current panel, each compared
 * case-insensitively. The Cancel button has CausesValidation off, so closing the dialog is never
 * held up by that validation. After the dialog returns, a caller reads GetBaseType and PointName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Derived point dialog.
    /// </summary>
    public class CreateLSPointTypes : IxdalinForm
    {
        /// <summary>
        /// Never assigned in this class, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private Button m_CancelButton;
        private Button m_OkButton;
        private Label m_InfoLabel;
        /// <summary>
        /// Holds the display strings added in Localize, not enum values.
        /// </summary>
        private ComboBox m_PointTypeComboBox;
        private Label m_NameLabel;
        private TextBox m_PointNameTextBox;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CreateLSPointTypes()
        {
            // InitializeComponent must run first because Localize writes to the controls it
            // creates; reversing the order would dereference null fields.
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Localize dialog.
        /// </summary>
        private void Localize()
        {
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            m_NameLabel.Text = GlobalizedResourceManager.GetString("PointNameLabelText");
            m_InfoLabel.Text = GlobalizedResourceManager.GetString("ParentPointTypeInfoText");
            Text = GlobalizedResourceManager.GetString("CreateLSPointTypeFormTitle");
            // Each entry is the string from LSBaseNameOptions.ConvertToString, and the order of
            // these calls is the order shown in the drop-down.
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Standard));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.NotBypassable));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Bolt));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.NB_Bolt));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.NB_24Hour));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Holdup));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Duress));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Tamper));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.ArmingDevice));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.CALDELIO_Loop));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.CALDELIO_AuxPower));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.BusDevice));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Power));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.MonitoredPower));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.PowerACFail));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.MonPowerACFail));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Printer));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Communicator));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Output));
            m_PointTypeComboBox.Items.Add(LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Trouble));
            // DropDownList blocks typing, so SelectedItem can only be one of the strings added
            // above.
            m_PointTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Selects by equality with the string added for Duress, which gives GetBaseType a
            // selection before the user touches the list.
            m_PointTypeComboBox.SelectedItem = LSBaseNameOptions.ConvertToString(LSBaseNameTypes.Duress);
        }

        /// <summary>
        /// Returns the selected entry's display text, relying on the preselection made in Localize;
        /// with no selection SelectedItem would be null and the call would throw.
        /// </summary>
        public string GetBaseType()
        {
            return m_PointTypeComboBox.SelectedItem.ToString();
        }

        /// <summary>
        /// Point name.
        /// </summary>
        public string PointName
        {
            get
            {
                return m_PointNameTextBox.Text;
            }
            set
            {
                // Setting the text raises TextChanged, so assigning a name here also updates the
                // OK button.
                m_PointNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Handles the text changed event for the point name.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">empty event</param>
        private void OnPointNameChanged(object sender, EventArgs e)
        {
            // Runs on every text edit, keeping the OK button in step with the name.
            EnableOkButton();
        }

        /// <summary>
        /// Enables or disables the Ok button.
        /// </summary>
        private void EnableOkButton()
        {
            // Trimming keeps whitespace-only names out: "  " trims to length 0, so OK stays
            // disabled, while " A" gives length 1 and enables it.
            m_OkButton.Enabled = m_PointNameTextBox.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Validates the point name.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">cancel event args</param>
        private void OnPointNameValidating(object sender, CancelEventArgs e)
        {
            // Reserved names are matched against the raw text ignoring case, so "duress" or
            // "TAMPER" is refused; this list is separate from the drop-down entries and contains
            // names that are not offered there.
            List<string> zoneTypeNames = new List<string>(new string[] {
                "Standard",
            	"NotBypassable",
            	"Bolt",
            	"NB_Bolt",
            	"Holdup",
            	"Duress",
            	"24-Hour",
            	"NB_24-Hour",
            	"Tamper",
            	"ArmingDevice",
                "CALDELIO_Loop",
                "CALDELIO_AuxPower",
                "BusDevice",
            	"Power",
            	"MonitoredPower",
            	"PowerACFail",
            	"MonPowerACFail",
            	"Printer",
                "Communicator",
            	"Output",
            	"Trouble",
            	"B_Trouble",
            	"B_Trbl_NoLatch",
            	"NoLatch",
            	"Latchable"
            });

            // The name is rejected if it contains a double quote or an at sign.
            PropertyValidatorInvalidCharacter propertyValidator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!propertyValidator.Check(null, m_PointNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorInvalidCharacter.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the event keeps focus in the text box; return stops the later checks,
                // so only one message is shown.
                e.Cancel = true;
                return;
            }

            // Checks run in a fixed order: characters first, then built-in names, then the panel's
            // existing names.
            if (zoneTypeNames.Exists(delegate(string name) { return name.Equals(m_PointNameTextBox.Text, StringComparison.OrdinalIgnoreCase); }))
            {
                ShowMessageBox(GlobalizedResourceManager.GetString("StdPointTypeNameUsedError"),
                    GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

            // The predicate accepts every entry, so the name is compared against all point types
            // of the current panel.
            List<LSPointTypes> pointTypes = ValmemexSession.CurrentPanel.PointTypesListPP.FindAll(delegate(LSPointTypes ls) { return true; });
            foreach (LSPointTypes point in pointTypes)
            {
                // The comparison ignores case but not surrounding spaces: "Door" matches "door",
                // yet "Door " does not match "Door".
                if (String.Compare(point.Name, m_PointNameTextBox.Text, true) == 0)
                {
                    ShowMessageBox(String.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), m_PointNameTextBox.Text),
                        GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    // Stops at the first match so the duplicate message appears once.
                    break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The check for null is needed because components is only disposed when it was
            // assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //=========================================================================
        // Method          : InitializeComponent
        // Description     : Required method for Designer support - do not modify the 
        //                   contents of this method with the code editor.
        // Return type     : void 
        //=========================================================================
        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_InfoLabel = new System.Windows.Forms.Label();
            this.m_PointTypeComboBox = new System.Windows.Forms.ComboBox();
            this.m_NameLabel = new System.Windows.Forms.Label();
            this.m_PointNameTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.CausesValidation = false;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(341, 119);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(239, 119);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 3;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_InfoLabel
            // 
            this.m_InfoLabel.AutoSize = true;
            this.m_InfoLabel.Location = new System.Drawing.Point(12, 24);
            this.m_InfoLabel.Name = "m_InfoLabel";
            this.m_InfoLabel.Size = new System.Drawing.Size(92, 13);
            this.m_InfoLabel.TabIndex = 5;
            this.m_InfoLabel.Text = "Parent Point Type";
            // 
            // m_PointTypeComboBox
            // 
            this.m_PointTypeComboBox.FormattingEnabled = true;
            this.m_PointTypeComboBox.Location = new System.Drawing.Point(180, 16);
            this.m_PointTypeComboBox.Name = "m_PointTypeComboBox";
            this.m_PointTypeComboBox.Size = new System.Drawing.Size(236, 21);
            this.m_PointTypeComboBox.TabIndex = 1;
            // 
            // m_NameLabel
            // 
            this.m_NameLabel.AutoSize = true;
            this.m_NameLabel.Location = new System.Drawing.Point(12, 59);
            this.m_NameLabel.Name = "m_NameLabel";
            this.m_NameLabel.Size = new System.Drawing.Size(62, 13);
            this.m_NameLabel.TabIndex = 6;
            this.m_NameLabel.Text = "Point Name";
            // 
            // m_PointNameTextBox
            // 
            this.m_PointNameTextBox.Location = new System.Drawing.Point(180, 56);
            this.m_PointNameTextBox.MaxLength = 40;
            this.m_PointNameTextBox.Name = "m_PointNameTextBox";
            this.m_PointNameTextBox.Size = new System.Drawing.Size(236, 20);
            this.m_PointNameTextBox.TabIndex = 2;
            this.m_PointNameTextBox.TextChanged += new System.EventHandler(this.OnPointNameChanged);
            this.m_PointNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnPointNameValidating);
            // 
            // CreateLSPointTypes
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(436, 154);
            this.ControlBox = false;
            this.Controls.Add(this.m_PointNameTextBox);
            this.Controls.Add(this.m_NameLabel);
            this.Controls.Add(this.m_PointTypeComboBox);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_InfoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateLSPointTypes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Required Point Type Information";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
