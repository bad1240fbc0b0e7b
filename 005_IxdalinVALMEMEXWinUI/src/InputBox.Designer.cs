namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class InputBox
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
            this.m_PromptLabel = new System.Windows.Forms.Label();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_InputTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_PromptLabel
            // 
            this.m_PromptLabel.AutoSize = true;
            this.m_PromptLabel.Location = new System.Drawing.Point(12, 9);
            this.m_PromptLabel.Name = "m_PromptLabel";
            this.m_PromptLabel.Size = new System.Drawing.Size(46, 13);
            this.m_PromptLabel.TabIndex = 0;
            this.m_PromptLabel.Text = "[Prompt]";
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(297, 34);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(297, 63);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_InputTextBox
            // 
            this.m_InputTextBox.Location = new System.Drawing.Point(15, 102);
            this.m_InputTextBox.Name = "m_InputTextBox";
            this.m_InputTextBox.Size = new System.Drawing.Size(357, 20);
            this.m_InputTextBox.TabIndex = 1;
            // 
            // InputBox
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(384, 139);
            this.ControlBox = false;
            this.Controls.Add(this.m_InputTextBox);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_PromptLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[Title]";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_PromptLabel;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.TextBox m_InputTextBox;
    }
}
