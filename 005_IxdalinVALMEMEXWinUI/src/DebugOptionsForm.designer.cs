using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class DebugOptionsForm : Ixdalin.VALMEMEX.Domain.IxdalinForm
    {
        private IContainer components = null;
        private Button m_CancelButton;
        private Button m_OkButton;
        private CheckBox m_IncludePanelAccountCheckBox;
        private FolderBrowserDialog m_FolderBrowserDialog;
        private Syncfusion.Windows.Forms.ButtonAdv m_DebugFileFolderBrowseButton;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_DebugFileFolderTextBox;
        private Label m_DebugFileFolderLabel;
         
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //=========================================================================
        // Method          : InitializeComponent
        // Description     : Required method for Designer support - do not modify 
        //                   the contents of this method with the code editor.
        // Return type     : void 
        //=========================================================================
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_DebugFileFolderLabel = new System.Windows.Forms.Label();
            this.m_DebugFileFolderBrowseButton = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_DebugFileFolderTextBox = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_IncludePanelAccountCheckBox = new System.Windows.Forms.CheckBox();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // m_DebugFileFolderLabel
            // 
            this.m_DebugFileFolderLabel.Location = new System.Drawing.Point(22, 25);
            this.m_DebugFileFolderLabel.Name = "m_DebugFileFolderLabel";
            this.m_DebugFileFolderLabel.Size = new System.Drawing.Size(146, 16);
            this.m_DebugFileFolderLabel.TabIndex = 0;
            this.m_DebugFileFolderLabel.Text = "Support File Location";
            this.m_DebugFileFolderLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_DebugFileFolderBrowseButton
            // 
            this.m_DebugFileFolderBrowseButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_DebugFileFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_DebugFileFolderBrowseButton.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Flat;
            this.m_DebugFileFolderBrowseButton.Location = new System.Drawing.Point(495, 21);
            this.m_DebugFileFolderBrowseButton.Name = "m_DebugFileFolderBrowseButton";
            this.m_DebugFileFolderBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.m_DebugFileFolderBrowseButton.TabIndex = 6;
            this.m_DebugFileFolderBrowseButton.Text = "&Browse...";
            this.m_DebugFileFolderBrowseButton.UseVisualStyle = false;
            this.m_DebugFileFolderBrowseButton.Click += new System.EventHandler(this.OnDebugFileFolderBrowseButtonClick);
            // 
            // m_DebugFileFolderTextBox
            // 
            this.m_DebugFileFolderTextBox.Enabled = false;
            this.m_DebugFileFolderTextBox.Location = new System.Drawing.Point(172, 23);
            this.m_DebugFileFolderTextBox.Name = "m_DebugFileFolderTextBox";
            this.m_DebugFileFolderTextBox.OverflowIndicatorToolTipText = null;
            this.m_DebugFileFolderTextBox.Size = new System.Drawing.Size(314, 20);
            this.m_DebugFileFolderTextBox.TabIndex = 5;
            // 
            // m_IncludePanelAccountCheckBox
            // 
            this.m_IncludePanelAccountCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_IncludePanelAccountCheckBox.Location = new System.Drawing.Point(20, 58);
            this.m_IncludePanelAccountCheckBox.Name = "m_IncludePanelAccountCheckBox";
            this.m_IncludePanelAccountCheckBox.Size = new System.Drawing.Size(168, 16);
            this.m_IncludePanelAccountCheckBox.TabIndex = 7;
            this.m_IncludePanelAccountCheckBox.Text = "Include Panel Account";
            this.m_IncludePanelAccountCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_IncludePanelAccountCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(494, 96);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 9;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(413, 96);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 8;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // DebugOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(590, 132);
            this.ControlBox = false;
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_IncludePanelAccountCheckBox);
            this.Controls.Add(this.m_DebugFileFolderBrowseButton);
            this.Controls.Add(this.m_DebugFileFolderTextBox);
            this.Controls.Add(this.m_DebugFileFolderLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DebugOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Support File Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
