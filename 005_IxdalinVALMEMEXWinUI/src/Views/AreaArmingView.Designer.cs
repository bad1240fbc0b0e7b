namespace Ixdalin.VALMEMEX.Win.UI.Views
{
    partial class AreaArmingView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView m_RelationshipsTreeView;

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
            this.m_RelationshipsTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // m_RelationshipsTreeView
            // 
            this.m_RelationshipsTreeView.AllowDrop = true;
            this.m_RelationshipsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RelationshipsTreeView.Location = new System.Drawing.Point(0, 0);
            this.m_RelationshipsTreeView.Name = "m_RelationshipsTreeView";
            this.m_RelationshipsTreeView.Size = new System.Drawing.Size(206, 369);
            this.m_RelationshipsTreeView.TabIndex = 0;
            this.m_RelationshipsTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.m_RelationshipsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeMouseClick);
            this.m_RelationshipsTreeView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnRelationshipsTreeViewHelpRequested);
            this.m_RelationshipsTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            this.m_RelationshipsTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // AreaArmingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_RelationshipsTreeView);
            this.Name = "AreaArmingView";
            this.Size = new System.Drawing.Size(206, 369);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
