/*
 * Dialog that asks for a loop current. The drop-down lists the values DropDownConverter gives for
 * CaldelioChipCurrentOptions, and OK stays disabled until one is picked. GetLoopCurrent then turns
 * the chosen item's text back into a CaldelioChipCurrentTypes value through
 * CaldelioChipCurrentOptions.ConvertFromString.
 */
using System;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class RequiredCaldelioStandardDeviceInfoForm : IxdalinForm
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Label m_LoopCurrentLabel;
        private System.Windows.Forms.ComboBox m_LoopCurrentComboBox;

        public RequiredCaldelioStandardDeviceInfoForm() :
            base()
        {
            // Required by Windows Forms
            InitializeComponent();

            // Initialize localization
            this.Localize();

            m_LoopCurrentComboBox.DataSource = DropDownConverter.GetValues(typeof(CaldelioChipCurrentOptions));
            // Clearing the selection after binding, and again on Load once the handle exists,
            // leaves SelectedIndex at -1, so OK stays disabled until the user picks a current.
            m_LoopCurrentComboBox.SelectedItem = null;
            this.Load += delegate { m_LoopCurrentComboBox.SelectedItem = null; };

        } // End constructor

        /// <summary>
        /// Localize all the text in the dialog
        /// </summary>
        private void Localize()
        {
            // Set Text of form
            this.Text = Program.ResourceManager.GetString("RequiredCaldelioStandardDeviceInfoFormTitle");

            // The label text comes from the domain's GlobalizedResourceManager under the device
            // property's display-name key, not from Program.ResourceManager.
            m_LoopCurrentLabel.Text = GlobalizedResourceManager.GetString("StdIntr50Device.LoopCurrent.DisplayName");

            // Set text of OK/Cancel buttons
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        } 

        private void OnLoopCurrentChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, which keeps OK disabled.
            m_OkButton.Enabled = m_LoopCurrentComboBox.SelectedIndex >= 0;
        } // OnLoopCurrentChanged

        /// <summary>
        /// Meant for after the dialog closes with OK; with no selection SelectedItem is null and
        /// the ToString call throws.
        /// </summary>
        public CaldelioChipCurrentTypes GetLoopCurrent()
        {
            return CaldelioChipCurrentOptions.ConvertFromString(m_LoopCurrentComboBox.SelectedItem.ToString());
        } // GetLoopCurrent

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_LoopCurrentLabel = new System.Windows.Forms.Label();
            this.m_LoopCurrentComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(303, 52);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Enabled = false;
            this.m_OkButton.Location = new System.Drawing.Point(222, 52);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_LoopCurrentLabel
            // 
            this.m_LoopCurrentLabel.AutoSize = true;
            this.m_LoopCurrentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LoopCurrentLabel.Location = new System.Drawing.Point(17, 19);
            this.m_LoopCurrentLabel.Name = "m_LoopCurrentLabel";
            this.m_LoopCurrentLabel.Size = new System.Drawing.Size(124, 15);
            this.m_LoopCurrentLabel.TabIndex = 0;
            this.m_LoopCurrentLabel.Text = "Loop Current (mA)";
            // 
            // m_LoopCurrentComboBox
            // 
            this.m_LoopCurrentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_LoopCurrentComboBox.FormattingEnabled = true;
            this.m_LoopCurrentComboBox.Location = new System.Drawing.Point(18, 52);
            this.m_LoopCurrentComboBox.Name = "m_LoopCurrentComboBox";
            this.m_LoopCurrentComboBox.Size = new System.Drawing.Size(188, 21);
            this.m_LoopCurrentComboBox.TabIndex = 1;
            this.m_LoopCurrentComboBox.SelectedIndexChanged += new EventHandler(this.OnLoopCurrentChanged);
            // 
            // RequiredCaldelioStandardDeviceInfoForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(394, 94);
            this.ControlBox = false;
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_LoopCurrentLabel);
            this.Controls.Add(this.m_LoopCurrentComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequiredCaldelioStandardDeviceInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Required Caldelio Standard Device Information";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
} // End of namespace
