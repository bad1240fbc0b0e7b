namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class ActionButtonView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_FlowLayout = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_FlowLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // m_FlowLayout
            // 
            this.m_FlowLayout.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Center;
            this.m_FlowLayout.AutoLayout = false;
            this.m_FlowLayout.ContainerControl = this;
            this.m_FlowLayout.LayoutMode = Syncfusion.Windows.Forms.Tools.FlowLayoutMode.Vertical;
            // 
            // ActionButtonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "ActionButtonView";
            this.Size = new System.Drawing.Size(150, 50);
            ((System.ComponentModel.ISupportInitialize)(this.m_FlowLayout)).EndInit();
            this.ResumeLayout(false);
        }

        private Syncfusion.Windows.Forms.Tools.FlowLayout m_FlowLayout;
    }
}
