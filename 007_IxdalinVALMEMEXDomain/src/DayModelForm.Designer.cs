namespace Ixdalin.VALMEMEX.Domain
{
    partial class DayModelForm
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
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_InstructionLabel = new System.Windows.Forms.Label();
            this.m_DayModelControl = new Ixdalin.VALMEMEX.Domain.DayModelControl();
            this.SuspendLayout();
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.Location = new System.Drawing.Point(415, 236);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 9;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(507, 236);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 10;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_InstructionLabel
            // 
            this.m_InstructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_InstructionLabel.Location = new System.Drawing.Point(22, 18);
            this.m_InstructionLabel.Name = "m_InstructionLabel";
            this.m_InstructionLabel.Size = new System.Drawing.Size(560, 34);
            this.m_InstructionLabel.TabIndex = 11;
            this.m_InstructionLabel.Text = "Identify the interval(s) during which access is permitted.";
            // 
            // m_DayModelControl
            // 
            this.m_DayModelControl.Location = new System.Drawing.Point(22, 66);
            this.m_DayModelControl.Name = "m_DayModelControl";
            this.m_DayModelControl.Size = new System.Drawing.Size(560, 150);
            this.m_DayModelControl.TabIndex = 12;
            // 
            // DayModelForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(607, 276);
            this.Controls.Add(this.m_InstructionLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_DayModelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DayModelForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Day Model Intervals";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Label m_InstructionLabel;
        private DayModelControl m_DayModelControl;
    }
}
