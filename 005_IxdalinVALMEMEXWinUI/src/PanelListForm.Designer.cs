namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class PanelListForm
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
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle serialNumberStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_PanelsList = new System.Windows.Forms.DataGridView();
            this.m_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_IsLockedColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_SerialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_PanelNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_CreatedDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_UpdatedDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_SelectButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_DeleteButton = new System.Windows.Forms.Button();
            this.m_RenameButton = new System.Windows.Forms.Button();
            this.m_RefreshButton = new System.Windows.Forms.Button();
            this.m_ConfigurationCountLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PanelsList
            // 
            this.m_PanelsList.AllowUserToAddRows = false;
            this.m_PanelsList.AllowUserToDeleteRows = false;
            this.m_PanelsList.AllowUserToResizeColumns = false;
            this.m_PanelsList.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = System.Drawing.SystemColors.Info;
            this.m_PanelsList.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.m_PanelsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_PanelsList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.m_PanelsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_PanelsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_IdColumn,
            this.m_IsLockedColumn,
            this.m_NameColumn,
            this.m_SerialNumberColumn,
            this.m_PanelNameColumn,
            this.m_CreatedDateColumn,
            this.m_UpdatedDateColumn});
            this.m_PanelsList.Location = new System.Drawing.Point(0, 0);
            this.m_PanelsList.Name = "m_PanelsList";
            this.m_PanelsList.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_PanelsList.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.m_PanelsList.RowHeadersVisible = false;
            this.m_PanelsList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_PanelsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_PanelsList.ShowEditingIcon = false;
            this.m_PanelsList.Size = new System.Drawing.Size(784, 240);
            this.m_PanelsList.TabIndex = 0;
            this.m_PanelsList.Sorted += new System.EventHandler(this.OnPanelsListSorted);
            this.m_PanelsList.DoubleClick += new System.EventHandler(this.OnPanelsListDoubleClick);
            this.m_PanelsList.SelectionChanged += new System.EventHandler(this.OnPanelsListSelectionChanged);
            // 
            // m_IdColumn
            // 
            this.m_IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_IdColumn.DataPropertyName = "Id";
            this.m_IdColumn.HeaderText = "Id";
            this.m_IdColumn.Name = "m_IdColumn";
            this.m_IdColumn.ReadOnly = true;
            this.m_IdColumn.Visible = false;
            // 
            // m_IsLockedColumn
            // 
            this.m_IsLockedColumn.DataPropertyName = "LockImage";
            this.m_IsLockedColumn.HeaderText = "";
            this.m_IsLockedColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.m_IsLockedColumn.Name = "m_IsLockedColumn";
            this.m_IsLockedColumn.ReadOnly = true;
            this.m_IsLockedColumn.Width = 22;
            // 
            // m_NameColumn
            // 
            this.m_NameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_NameColumn.DataPropertyName = "PanelConfigurationName";
            this.m_NameColumn.HeaderText = "Configuration Name";
            this.m_NameColumn.Name = "m_NameColumn";
            this.m_NameColumn.ReadOnly = true;
            // 
            // m_SerialNumberColumn
            // 
            this.m_SerialNumberColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.m_SerialNumberColumn.DataPropertyName = "SerialNumber";
            serialNumberStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_SerialNumberColumn.DefaultCellStyle = serialNumberStyle;
            this.m_SerialNumberColumn.HeaderText = "Serial Number";
            this.m_SerialNumberColumn.Name = "m_SerialNumberColumn";
            this.m_SerialNumberColumn.ReadOnly = true;
            this.m_SerialNumberColumn.Width = 130;
            // 
            // m_PanelNameColumn
            // 
            this.m_PanelNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_PanelNameColumn.DataPropertyName = "PanelName";
            this.m_PanelNameColumn.HeaderText = "Panel Name";
            this.m_PanelNameColumn.Name = "m_PanelNameColumn";
            this.m_PanelNameColumn.ReadOnly = true;
            this.m_PanelNameColumn.Visible = false;
            // 
            // m_CreatedDateColumn
            // 
            this.m_CreatedDateColumn.DataPropertyName = "CreatedDate";
            this.m_CreatedDateColumn.HeaderText = "Created Date";
            this.m_CreatedDateColumn.Name = "m_CreatedDateColumn";
            this.m_CreatedDateColumn.ReadOnly = true;
            this.m_CreatedDateColumn.Width = 140;
            // 
            // m_UpdatedDateColumn
            // 
            this.m_UpdatedDateColumn.DataPropertyName = "UpdatedDate";
            this.m_UpdatedDateColumn.HeaderText = "Last Changed Date";
            this.m_UpdatedDateColumn.Name = "m_UpdatedDateColumn";
            this.m_UpdatedDateColumn.ReadOnly = true;
            this.m_UpdatedDateColumn.Width = 140;
            // 
            // m_SelectButton
            // 
            this.m_SelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_SelectButton.Location = new System.Drawing.Point(566, 258);
            this.m_SelectButton.Name = "m_SelectButton";
            this.m_SelectButton.Size = new System.Drawing.Size(100, 23);
            this.m_SelectButton.TabIndex = 1;
            this.m_SelectButton.Text = "Select";
            this.m_SelectButton.UseVisualStyleBackColor = true;
            this.m_SelectButton.Click += new System.EventHandler(this.OnSelectButtonClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(672, 258);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 23);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_DeleteButton.Location = new System.Drawing.Point(12, 258);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(100, 23);
            this.m_DeleteButton.TabIndex = 3;
            this.m_DeleteButton.Text = "Delete";
            this.m_DeleteButton.UseVisualStyleBackColor = true;
            this.m_DeleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // m_RenameButton
            // 
            this.m_RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_RenameButton.Location = new System.Drawing.Point(118, 258);
            this.m_RenameButton.Name = "m_RenameButton";
            this.m_RenameButton.Size = new System.Drawing.Size(100, 23);
            this.m_RenameButton.TabIndex = 4;
            this.m_RenameButton.Text = "Rename";
            this.m_RenameButton.UseVisualStyleBackColor = true;
            this.m_RenameButton.Click += new System.EventHandler(this.OnRenameButtonClick);
            // 
            // m_RefreshButton
            // 
            this.m_RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_RefreshButton.Location = new System.Drawing.Point(224, 258);
            this.m_RefreshButton.Name = "m_RefreshButton";
            this.m_RefreshButton.Size = new System.Drawing.Size(100, 23);
            this.m_RefreshButton.TabIndex = 5;
            this.m_RefreshButton.Text = "Refresh";
            this.m_RefreshButton.UseVisualStyleBackColor = true;
            this.m_RefreshButton.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // m_ConfigurationCountLabel
            // 
            this.m_ConfigurationCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ConfigurationCountLabel.AutoSize = true;
            this.m_ConfigurationCountLabel.Location = new System.Drawing.Point(336, 263);
            this.m_ConfigurationCountLabel.Name = "m_ConfigurationCountLabel";
            this.m_ConfigurationCountLabel.Size = new System.Drawing.Size(65, 13);
            this.m_ConfigurationCountLabel.TabIndex = 6;
            this.m_ConfigurationCountLabel.Text = "Count: 1000";
            // 
            // PanelListForm
            // 
            this.AcceptButton = this.m_SelectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(784, 293);
            this.Controls.Add(this.m_ConfigurationCountLabel);
            this.Controls.Add(this.m_RefreshButton);
            this.Controls.Add(this.m_RenameButton);
            this.Controls.Add(this.m_DeleteButton);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_SelectButton);
            this.Controls.Add(this.m_PanelsList);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 329);
            this.Name = "PanelListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Panel List";
            this.Load += new System.EventHandler(this.OnPanelListLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView m_PanelsList;
        private System.Windows.Forms.Button m_SelectButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_DeleteButton;
        private System.Windows.Forms.Button m_RenameButton;
        private System.Windows.Forms.Button m_RefreshButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_IdColumn;
        private System.Windows.Forms.DataGridViewImageColumn m_IsLockedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_SerialNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_PanelNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_CreatedDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_UpdatedDateColumn;
        private System.Windows.Forms.Label m_ConfigurationCountLabel;
    }
}
