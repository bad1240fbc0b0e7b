namespace Ixdalin.VALMEMEX.Reporting
{
    partial class ZoomForm
    {
        /// <summary>
        /// 设计器所需的容器。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">是否释放托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成的代码

        /// <summary>
        /// 初始化窗口中的控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ZoomTextBox = new System.Windows.Forms.TextBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ZoomLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_ZoomTextBox
            // 
            this.m_ZoomTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ZoomTextBox.Location = new System.Drawing.Point(18, 46);
            this.m_ZoomTextBox.Name = "m_ZoomTextBox";
            this.m_ZoomTextBox.Size = new System.Drawing.Size(240, 22);
            this.m_ZoomTextBox.TabIndex = 1;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(276, 46);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(118, 28);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(276, 78);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(118, 28);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_ZoomLabel
            // 
            this.m_ZoomLabel.Location = new System.Drawing.Point(18, 20);
            this.m_ZoomLabel.Name = "m_ZoomLabel";
            this.m_ZoomLabel.Size = new System.Drawing.Size(374, 20);
            this.m_ZoomLabel.TabIndex = 0;
            this.m_ZoomLabel.Text = "Please specify the &zooming factor: (25 - 400)";
            // 
            // ZoomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(419, 142);
            this.Controls.Add(this.m_ZoomLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_ZoomTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoomForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zooming";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox m_ZoomTextBox;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Label m_ZoomLabel;
    }
}
