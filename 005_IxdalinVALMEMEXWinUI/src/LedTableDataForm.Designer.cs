namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class LedTableDataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.lblSelectUser = new System.Windows.Forms.Label();
            this.m_UserComboBox = new System.Windows.Forms.ComboBox();
            this.lblSelectArea = new System.Windows.Forms.Label();
            this.m_AreaCombobox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(329, 124);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 5;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(248, 124);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 4;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // lblSelectUser
            // 
            this.lblSelectUser.AutoSize = true;
            this.lblSelectUser.Location = new System.Drawing.Point(20, 30);
            this.lblSelectUser.Name = "lblSelectUser";
            this.lblSelectUser.Size = new System.Drawing.Size(35, 13);
            this.lblSelectUser.TabIndex = 0;
            this.lblSelectUser.Text = "User: ";
            // 
            // m_UserComboBox
            // 
            this.m_UserComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_UserComboBox.FormattingEnabled = true;
            this.m_UserComboBox.Location = new System.Drawing.Point(92, 27);
            this.m_UserComboBox.Name = "m_UserComboBox";
            this.m_UserComboBox.Size = new System.Drawing.Size(312, 21);
            this.m_UserComboBox.TabIndex = 1;
            // 
            // lblSelectArea
            // 
            this.lblSelectArea.AutoSize = true;
            this.lblSelectArea.Location = new System.Drawing.Point(20, 81);
            this.lblSelectArea.Name = "lblSelectArea";
            this.lblSelectArea.Size = new System.Drawing.Size(35, 13);
            this.lblSelectArea.TabIndex = 2;
            this.lblSelectArea.Text = "Area: ";
            // 
            // m_AreaCombobox
            // 
            this.m_AreaCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_AreaCombobox.FormattingEnabled = true;
            this.m_AreaCombobox.Location = new System.Drawing.Point(92, 78);
            this.m_AreaCombobox.Name = "m_AreaCombobox";
            this.m_AreaCombobox.Size = new System.Drawing.Size(312, 21);
            this.m_AreaCombobox.TabIndex = 3;
            // 
            // LedTableDataForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(429, 157);
            this.ControlBox = false;
            this.Controls.Add(this.m_AreaCombobox);
            this.Controls.Add(this.lblSelectArea);
            this.Controls.Add(this.m_UserComboBox);
            this.Controls.Add(this.lblSelectUser);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LedTableDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Required LED Table information";
            this.Load += new System.EventHandler(this.OnLoadLedTableDataForm);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Label lblSelectUser;
        private System.Windows.Forms.ComboBox m_UserComboBox;
        private System.Windows.Forms.Label lblSelectArea;
        private System.Windows.Forms.ComboBox m_AreaCombobox;
    }
}
