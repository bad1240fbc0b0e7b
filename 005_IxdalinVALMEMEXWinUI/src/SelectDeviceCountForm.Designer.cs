namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class SelectDeviceCountForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Label m_InfoLabel;
        private System.Windows.Forms.NumericUpDown m_NumberOfDevices;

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
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_InfoLabel = new System.Windows.Forms.Label();
            this.m_NumberOfDevices = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(194, 44);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 7;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(113, 44);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 6;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_InfoLabel
            // 
            this.m_InfoLabel.AutoSize = true;
            this.m_InfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_InfoLabel.Location = new System.Drawing.Point(10, 11);
            this.m_InfoLabel.Name = "m_InfoLabel";
            this.m_InfoLabel.Size = new System.Drawing.Size(244, 15);
            this.m_InfoLabel.TabIndex = 4;
            this.m_InfoLabel.Text = "Number of devices to create/connect:";
            // 
            // m_NumberOfDevices
            // 
            this.m_NumberOfDevices.Location = new System.Drawing.Point(13, 47);
            this.m_NumberOfDevices.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.m_NumberOfDevices.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumberOfDevices.Name = "m_NumberOfDevices";
            this.m_NumberOfDevices.Size = new System.Drawing.Size(83, 20);
            this.m_NumberOfDevices.TabIndex = 8;
            this.m_NumberOfDevices.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_NumberOfDevices.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // SelectDeviceCountForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(284, 104);
            this.ControlBox = false;
            this.Controls.Add(this.m_NumberOfDevices);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_InfoLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDeviceCountForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Count";
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfDevices)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
