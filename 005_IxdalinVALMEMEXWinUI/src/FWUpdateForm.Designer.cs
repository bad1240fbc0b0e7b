namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class FWUpdateForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.lblFWUpdateStatusCaption = new System.Windows.Forms.Label();
            this.lblOldFWVersionValue = new System.Windows.Forms.Label();
            this.lblOldFWVersionCaption = new System.Windows.Forms.Label();
            this.lblFWUpdateSummaryValue = new System.Windows.Forms.Label();
            this.lblFWSummaryCaption = new System.Windows.Forms.Label();
            this.lblFWUpdateProgressCaption = new System.Windows.Forms.Label();
            this.pbFWUpdate = new System.Windows.Forms.ProgressBar();
            this.lblNewVersionCaption = new System.Windows.Forms.Label();
            this.lblNewVersionValue = new System.Windows.Forms.Label();
            this.lblCurrentVersionCaption = new System.Windows.Forms.Label();
            this.lblTimeElapsedValue = new System.Windows.Forms.Label();
            this.btnSelectFWFile = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblCurrentStatusValue = new System.Windows.Forms.Label();
            this.lblCurrentStateCaption = new System.Windows.Forms.Label();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.lblCurrentFWVersionValue = new System.Windows.Forms.Label();
            this.lbltimeEplpsedCaption = new System.Windows.Forms.Label();
            this.lblPreUpdateValue = new System.Windows.Forms.Label();
            this.lblPreUpdateCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFWUpdateStatusCaption
            // 
            this.lblFWUpdateStatusCaption.AutoSize = true;
            this.lblFWUpdateStatusCaption.Location = new System.Drawing.Point(124, 34);
            this.lblFWUpdateStatusCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFWUpdateStatusCaption.Name = "lblFWUpdateStatusCaption";
            this.lblFWUpdateStatusCaption.Size = new System.Drawing.Size(153, 16);
            this.lblFWUpdateStatusCaption.TabIndex = 57;
            this.lblFWUpdateStatusCaption.Text = "Firmware Update Status:";
            this.lblFWUpdateStatusCaption.Visible = false;
            // 
            // lblOldFWVersionValue
            // 
            this.lblOldFWVersionValue.Location = new System.Drawing.Point(311, 153);
            this.lblOldFWVersionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOldFWVersionValue.Name = "lblOldFWVersionValue";
            this.lblOldFWVersionValue.Size = new System.Drawing.Size(271, 28);
            this.lblOldFWVersionValue.TabIndex = 56;
            this.lblOldFWVersionValue.Text = "---";
            // 
            // lblOldFWVersionCaption
            // 
            this.lblOldFWVersionCaption.Location = new System.Drawing.Point(127, 153);
            this.lblOldFWVersionCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOldFWVersionCaption.Name = "lblOldFWVersionCaption";
            this.lblOldFWVersionCaption.Size = new System.Drawing.Size(169, 28);
            this.lblOldFWVersionCaption.TabIndex = 55;
            this.lblOldFWVersionCaption.Text = "Old FW Version:";
            // 
            // lblFWUpdateSummaryValue
            // 
            this.lblFWUpdateSummaryValue.Location = new System.Drawing.Point(311, 313);
            this.lblFWUpdateSummaryValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFWUpdateSummaryValue.Name = "lblFWUpdateSummaryValue";
            this.lblFWUpdateSummaryValue.Size = new System.Drawing.Size(399, 124);
            this.lblFWUpdateSummaryValue.TabIndex = 54;
            this.lblFWUpdateSummaryValue.Text = "---";
            // 
            // lblFWSummaryCaption
            // 
            this.lblFWSummaryCaption.Location = new System.Drawing.Point(127, 312);
            this.lblFWSummaryCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFWSummaryCaption.Name = "lblFWSummaryCaption";
            this.lblFWSummaryCaption.Size = new System.Drawing.Size(191, 53);
            this.lblFWSummaryCaption.TabIndex = 53;
            this.lblFWSummaryCaption.Text = "Firmware Update Summary:";
            // 
            // lblFWUpdateProgressCaption
            // 
            this.lblFWUpdateProgressCaption.AutoSize = true;
            this.lblFWUpdateProgressCaption.Location = new System.Drawing.Point(132, 445);
            this.lblFWUpdateProgressCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFWUpdateProgressCaption.Name = "lblFWUpdateProgressCaption";
            this.lblFWUpdateProgressCaption.Size = new System.Drawing.Size(171, 16);
            this.lblFWUpdateProgressCaption.TabIndex = 50;
            this.lblFWUpdateProgressCaption.Text = "Firmware Update Progress:";
            // 
            // pbFWUpdate
            // 
            this.pbFWUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.pbFWUpdate.Location = new System.Drawing.Point(129, 464);
            this.pbFWUpdate.Name = "pbFWUpdate";
            this.pbFWUpdate.Size = new System.Drawing.Size(455, 23);
            this.pbFWUpdate.TabIndex = 47;
            // 
            // lblNewVersionCaption
            // 
            this.lblNewVersionCaption.Location = new System.Drawing.Point(127, 209);
            this.lblNewVersionCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNewVersionCaption.Name = "lblNewVersionCaption";
            this.lblNewVersionCaption.Size = new System.Drawing.Size(191, 28);
            this.lblNewVersionCaption.TabIndex = 44;
            this.lblNewVersionCaption.Text = "New FW Version:";
            // 
            // lblNewVersionValue
            // 
            this.lblNewVersionValue.Location = new System.Drawing.Point(311, 205);
            this.lblNewVersionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNewVersionValue.Name = "lblNewVersionValue";
            this.lblNewVersionValue.Size = new System.Drawing.Size(271, 28);
            this.lblNewVersionValue.TabIndex = 43;
            this.lblNewVersionValue.Text = "---";
            // 
            // lblCurrentVersionCaption
            // 
            this.lblCurrentVersionCaption.Location = new System.Drawing.Point(127, 263);
            this.lblCurrentVersionCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentVersionCaption.Name = "lblCurrentVersionCaption";
            this.lblCurrentVersionCaption.Size = new System.Drawing.Size(176, 28);
            this.lblCurrentVersionCaption.TabIndex = 42;
            this.lblCurrentVersionCaption.Text = "Current FW Version:";
            // 
            // lblTimeElapsedValue
            // 
            this.lblTimeElapsedValue.Location = new System.Drawing.Point(311, 93);
            this.lblTimeElapsedValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTimeElapsedValue.Name = "lblTimeElapsedValue";
            this.lblTimeElapsedValue.Size = new System.Drawing.Size(271, 28);
            this.lblTimeElapsedValue.TabIndex = 41;
            this.lblTimeElapsedValue.Text = "---";
            // 
            // btnSelectFWFile
            // 
            this.btnSelectFWFile.Location = new System.Drawing.Point(61, 602);
            this.btnSelectFWFile.Name = "btnSelectFWFile";
            this.btnSelectFWFile.Size = new System.Drawing.Size(55, 27);
            this.btnSelectFWFile.TabIndex = 40;
            this.btnSelectFWFile.Text = "Select FWFile";
            this.btnSelectFWFile.UseVisualStyleBackColor = true;
            this.btnSelectFWFile.Visible = false;
            this.btnSelectFWFile.Click += new System.EventHandler(this.btnSelectFWFile_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(195, 518);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(108, 30);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblCurrentStatusValue
            // 
            this.lblCurrentStatusValue.Location = new System.Drawing.Point(311, 47);
            this.lblCurrentStatusValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentStatusValue.Name = "lblCurrentStatusValue";
            this.lblCurrentStatusValue.Size = new System.Drawing.Size(271, 28);
            this.lblCurrentStatusValue.TabIndex = 38;
            this.lblCurrentStatusValue.Text = "...";
            // 
            // lblCurrentStateCaption
            // 
            this.lblCurrentStateCaption.Location = new System.Drawing.Point(127, 51);
            this.lblCurrentStateCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentStateCaption.Name = "lblCurrentStateCaption";
            this.lblCurrentStateCaption.Size = new System.Drawing.Size(191, 28);
            this.lblCurrentStateCaption.TabIndex = 37;
            this.lblCurrentStateCaption.Text = "Current State:";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(344, 518);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(108, 30);
            this.m_CancelButton.TabIndex = 34;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // lblCurrentFWVersionValue
            // 
            this.lblCurrentFWVersionValue.Location = new System.Drawing.Point(311, 263);
            this.lblCurrentFWVersionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentFWVersionValue.Name = "lblCurrentFWVersionValue";
            this.lblCurrentFWVersionValue.Size = new System.Drawing.Size(271, 28);
            this.lblCurrentFWVersionValue.TabIndex = 31;
            this.lblCurrentFWVersionValue.Text = "---";
            // 
            // lbltimeEplpsedCaption
            // 
            this.lbltimeEplpsedCaption.Location = new System.Drawing.Point(127, 96);
            this.lbltimeEplpsedCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbltimeEplpsedCaption.Name = "lbltimeEplpsedCaption";
            this.lbltimeEplpsedCaption.Size = new System.Drawing.Size(191, 28);
            this.lbltimeEplpsedCaption.TabIndex = 28;
            this.lbltimeEplpsedCaption.Text = "Time Elapsed:";
            // 
            // lblPreUpdateValue
            // 
            this.lblPreUpdateValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPreUpdateValue.Location = new System.Drawing.Point(346, 632);
            this.lblPreUpdateValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPreUpdateValue.Name = "lblPreUpdateValue";
            this.lblPreUpdateValue.Size = new System.Drawing.Size(271, 28);
            this.lblPreUpdateValue.TabIndex = 52;
            this.lblPreUpdateValue.Text = "---";
            // 
            // lblPreUpdateCaption
            // 
            this.lblPreUpdateCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPreUpdateCaption.Location = new System.Drawing.Point(48, 632);
            this.lblPreUpdateCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPreUpdateCaption.Name = "lblPreUpdateCaption";
            this.lblPreUpdateCaption.Size = new System.Drawing.Size(275, 28);
            this.lblPreUpdateCaption.TabIndex = 51;
            this.lblPreUpdateCaption.Text = "Was a pre-update necessary ?";
            // 
            // FWUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 610);
            this.ControlBox = false;
            this.Controls.Add(this.lblFWUpdateStatusCaption);
            this.Controls.Add(this.lblOldFWVersionValue);
            this.Controls.Add(this.lblOldFWVersionCaption);
            this.Controls.Add(this.lblFWUpdateSummaryValue);
            this.Controls.Add(this.lblFWSummaryCaption);
            this.Controls.Add(this.lblPreUpdateValue);
            this.Controls.Add(this.lblPreUpdateCaption);
            this.Controls.Add(this.lblFWUpdateProgressCaption);
            this.Controls.Add(this.pbFWUpdate);
            this.Controls.Add(this.lblNewVersionCaption);
            this.Controls.Add(this.lblNewVersionValue);
            this.Controls.Add(this.lblCurrentVersionCaption);
            this.Controls.Add(this.lblTimeElapsedValue);
            this.Controls.Add(this.btnSelectFWFile);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblCurrentStatusValue);
            this.Controls.Add(this.lblCurrentStateCaption);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.lblCurrentFWVersionValue);
            this.Controls.Add(this.lbltimeEplpsedCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FWUpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FWUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.FWUpdateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Label lblCurrentFWVersionValue;
        private System.Windows.Forms.Label lbltimeEplpsedCaption;
        private System.Windows.Forms.Label lblCurrentStateCaption;
        private System.Windows.Forms.Label lblCurrentStatusValue;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnSelectFWFile;
        private System.Windows.Forms.Label lblTimeElapsedValue;
        private System.Windows.Forms.Label lblCurrentVersionCaption;
        private System.Windows.Forms.Label lblNewVersionCaption;
        private System.Windows.Forms.Label lblNewVersionValue;
        private System.Windows.Forms.ProgressBar pbFWUpdate;
        private System.Windows.Forms.Label lblFWUpdateProgressCaption;
        private System.Windows.Forms.Label lblFWUpdateSummaryValue;
        private System.Windows.Forms.Label lblFWSummaryCaption;
        private System.Windows.Forms.Label lblOldFWVersionCaption;
        private System.Windows.Forms.Label lblOldFWVersionValue;
        private System.Windows.Forms.Label lblFWUpdateStatusCaption;
        private System.Windows.Forms.Label lblPreUpdateValue;
        private System.Windows.Forms.Label lblPreUpdateCaption;
    }
}
