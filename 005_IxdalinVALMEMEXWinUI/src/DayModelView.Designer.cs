namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class DayModelView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_DayModelNameLabel;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private Ixdalin.VALMEMEX.Domain.DayModelControl m_DayModelControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_DayModelNameLabel = new System.Windows.Forms.Label();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_DayModelControl = new Ixdalin.VALMEMEX.Domain.DayModelControl();
            this.SuspendLayout();
            // 
            // m_DayModelNameLabel
            // 
            this.m_DayModelNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DayModelNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DayModelNameLabel.Location = new System.Drawing.Point(3, 18);
            this.m_DayModelNameLabel.Name = "m_DayModelNameLabel";
            this.m_DayModelNameLabel.Size = new System.Drawing.Size(554, 24);
            this.m_DayModelNameLabel.TabIndex = 0;
            this.m_DayModelNameLabel.Text = "[Day Model Name]";
            this.m_DayModelNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_DayModelControl
            // 
            this.m_DayModelControl.Location = new System.Drawing.Point(0, 64);
            this.m_DayModelControl.Name = "m_DayModelControl";
            this.m_DayModelControl.Size = new System.Drawing.Size(560, 150);
            this.m_DayModelControl.TabIndex = 1;
            // 
            // DayModelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_DayModelControl);
            this.Controls.Add(this.m_DayModelNameLabel);
            this.Name = "DayModelView";
            this.Size = new System.Drawing.Size(560, 216);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
