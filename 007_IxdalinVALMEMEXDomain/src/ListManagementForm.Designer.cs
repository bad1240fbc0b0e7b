namespace Ixdalin.VALMEMEX.Domain
{
	partial class ListManagementForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListManagementForm));
			this.m_AddButton = new System.Windows.Forms.Button();
			this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_RemoveButton = new System.Windows.Forms.Button();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_AvailableListView = new System.Windows.Forms.ListView();
			this.m_AvaiableColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_ExistingListView = new System.Windows.Forms.ListView();
			this.m_ExistingColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_AddButton
			// 
			this.m_AddButton.ImageIndex = 0;
			this.m_AddButton.ImageList = this.m_ImageList;
			this.m_AddButton.Location = new System.Drawing.Point(296, 122);
			this.m_AddButton.Name = "m_AddButton";
			this.m_AddButton.Size = new System.Drawing.Size(92, 23);
			this.m_AddButton.TabIndex = 1;
			this.m_AddButton.UseVisualStyleBackColor = true;
			this.m_AddButton.Click += new System.EventHandler(this.OnAddButtonClick);
			// 
			// m_ImageList
			// 
			this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
			this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_ImageList.Images.SetKeyName(0, "Arrow-Left.png");
			this.m_ImageList.Images.SetKeyName(1, "Arrow-Right.png");
			// 
			// m_RemoveButton
			// 
			this.m_RemoveButton.ImageIndex = 1;
			this.m_RemoveButton.ImageList = this.m_ImageList;
			this.m_RemoveButton.Location = new System.Drawing.Point(296, 151);
			this.m_RemoveButton.Name = "m_RemoveButton";
			this.m_RemoveButton.Size = new System.Drawing.Size(92, 23);
			this.m_RemoveButton.TabIndex = 2;
			this.m_RemoveButton.UseVisualStyleBackColor = true;
			this.m_RemoveButton.Click += new System.EventHandler(this.OnRemoveButtonClick);
			// 
			// m_OkButton
			// 
			this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OkButton.ImageIndex = 102;
			this.m_OkButton.Location = new System.Drawing.Point(500, 329);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(83, 23);
			this.m_OkButton.TabIndex = 4;
			this.m_OkButton.Text = "&OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.ImageIndex = 101;
			this.m_CancelButton.Location = new System.Drawing.Point(589, 329);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(83, 23);
			this.m_CancelButton.TabIndex = 5;
			this.m_CancelButton.Text = "&Cancel";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			// 
			// m_AvailableListView
			// 
			this.m_AvailableListView.AllowDrop = true;
			this.m_AvailableListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_AvaiableColumnHeader});
			this.m_AvailableListView.FullRowSelect = true;
			this.m_AvailableListView.Location = new System.Drawing.Point(0, 0);
			this.m_AvailableListView.Name = "m_AvailableListView";
			this.m_AvailableListView.ShowGroups = false;
			this.m_AvailableListView.Size = new System.Drawing.Size(290, 315);
			this.m_AvailableListView.TabIndex = 0;
			this.m_AvailableListView.UseCompatibleStateImageBehavior = false;
			this.m_AvailableListView.View = System.Windows.Forms.View.Details;
			this.m_AvailableListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
			this.m_AvailableListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
			this.m_AvailableListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
			this.m_AvailableListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnListViewItemDrag);
			// 
			// m_AvaiableColumnHeader
			// 
			this.m_AvaiableColumnHeader.Text = "Available";
			this.m_AvaiableColumnHeader.Width = 286;
			// 
			// m_ExistingListView
			// 
			this.m_ExistingListView.AllowDrop = true;
			this.m_ExistingListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ExistingColumnHeader});
			this.m_ExistingListView.FullRowSelect = true;
			this.m_ExistingListView.Location = new System.Drawing.Point(394, 0);
			this.m_ExistingListView.Name = "m_ExistingListView";
			this.m_ExistingListView.ShowGroups = false;
			this.m_ExistingListView.Size = new System.Drawing.Size(290, 315);
			this.m_ExistingListView.TabIndex = 3;
			this.m_ExistingListView.UseCompatibleStateImageBehavior = false;
			this.m_ExistingListView.View = System.Windows.Forms.View.Details;
			this.m_ExistingListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
			this.m_ExistingListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
			this.m_ExistingListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
			this.m_ExistingListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnListViewItemDrag);
			// 
			// m_ExistingColumnHeader
			// 
			this.m_ExistingColumnHeader.Text = "Existing";
			this.m_ExistingColumnHeader.Width = 286;
			// 
			// ListManagementForm
			// 
			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(684, 364);
			this.Controls.Add(this.m_ExistingListView);
			this.Controls.Add(this.m_AvailableListView);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_AddButton);
			this.Controls.Add(this.m_RemoveButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ListManagementForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "List Management";
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Button m_AddButton;
		private System.Windows.Forms.Button m_RemoveButton;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.ImageList m_ImageList;
		private System.Windows.Forms.ListView m_AvailableListView;
		private System.Windows.Forms.ListView m_ExistingListView;
        private System.Windows.Forms.ColumnHeader m_AvaiableColumnHeader;
        private System.Windows.Forms.ColumnHeader m_ExistingColumnHeader;
	}
}
