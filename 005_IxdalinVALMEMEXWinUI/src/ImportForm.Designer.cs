namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class ImportForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView m_PanelsList;
        private System.Windows.Forms.Button m_ImportButton;
        private System.Windows.Forms.Button m_CloseButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_IdColumn;
        private System.Windows.Forms.DataGridViewImageColumn m_ProgressColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_ToImportColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_SerialNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_PanelNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_CreatedDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_UpdatedDateColumn;
        private System.Windows.Forms.PictureBox m_PictureBox;
        private System.Windows.Forms.Label m_ProgressLabel;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Timer m_Timer;
        private System.Windows.Forms.Button m_BrowseButton;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_PanelsList = new System.Windows.Forms.DataGridView();
            this.m_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ProgressColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_ToImportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_SerialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_PanelNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_CreatedDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_UpdatedDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ImportButton = new System.Windows.Forms.Button();
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_PictureBox = new System.Windows.Forms.PictureBox();
            this.m_ProgressLabel = new System.Windows.Forms.Label();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_BrowseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PanelsList
            // 
            this.m_PanelsList.AllowUserToAddRows = false;
            this.m_PanelsList.AllowUserToDeleteRows = false;
            this.m_PanelsList.AllowUserToResizeColumns = false;
            this.m_PanelsList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.m_PanelsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.m_PanelsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_PanelsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.m_PanelsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_PanelsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_IdColumn,
            this.m_ProgressColumn,
            this.m_ToImportColumn,
            this.m_NameColumn,
            this.m_SerialNumberColumn,
            this.m_PanelNameColumn,
            this.m_CreatedDateColumn,
            this.m_UpdatedDateColumn});
            this.m_PanelsList.Location = new System.Drawing.Point(0, 0);
            this.m_PanelsList.MultiSelect = false;
            this.m_PanelsList.Name = "m_PanelsList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_PanelsList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_PanelsList.RowHeadersVisible = false;
            this.m_PanelsList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_PanelsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_PanelsList.ShowEditingIcon = false;
            this.m_PanelsList.Size = new System.Drawing.Size(784, 240);
            this.m_PanelsList.TabIndex = 0;
            this.m_PanelsList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPanelsListCellValueChanged);
            this.m_PanelsList.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnPanelsListCurrentCellDirtyStateChanged);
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
            // m_ProgressColumn
            // 
            this.m_ProgressColumn.DataPropertyName = "ProgressImage";
            this.m_ProgressColumn.HeaderText = "";
            this.m_ProgressColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.m_ProgressColumn.Name = "m_ProgressColumn";
            this.m_ProgressColumn.ReadOnly = true;
            this.m_ProgressColumn.Visible = false;
            this.m_ProgressColumn.Width = 22;
            // 
            // m_ToImportColumn
            // 
            this.m_ToImportColumn.DataPropertyName = "IsSelected";
            this.m_ToImportColumn.HeaderText = "";
            this.m_ToImportColumn.Name = "m_ToImportColumn";
            this.m_ToImportColumn.Width = 22;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_SerialNumberColumn.DefaultCellStyle = dataGridViewCellStyle4;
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
            // m_ImportButton
            // 
            this.m_ImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ImportButton.Location = new System.Drawing.Point(616, 258);
            this.m_ImportButton.Name = "m_ImportButton";
            this.m_ImportButton.Size = new System.Drawing.Size(75, 23);
            this.m_ImportButton.TabIndex = 1;
            this.m_ImportButton.Text = "Import";
            this.m_ImportButton.UseVisualStyleBackColor = true;
            this.m_ImportButton.Click += new System.EventHandler(this.OnImportButtonClick);
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(697, 258);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_CloseButton.TabIndex = 2;
            this.m_CloseButton.Text = "Close";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            // 
            // m_PictureBox
            // 
            this.m_PictureBox.Location = new System.Drawing.Point(0, 0);
            this.m_PictureBox.Name = "m_PictureBox";
            this.m_PictureBox.Size = new System.Drawing.Size(1, 1);
            this.m_PictureBox.TabIndex = 3;
            this.m_PictureBox.TabStop = false;
            // 
            // m_ProgressLabel
            // 
            this.m_ProgressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ProgressLabel.Location = new System.Drawing.Point(12, 258);
            this.m_ProgressLabel.Name = "m_ProgressLabel";
            this.m_ProgressLabel.Size = new System.Drawing.Size(598, 21);
            this.m_ProgressLabel.TabIndex = 6;
            this.m_ProgressLabel.Visible = false;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.Location = new System.Drawing.Point(697, 258);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 7;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Visible = false;
            this.m_CancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // m_Timer
            // 
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // m_BrowseButton
            // 
            this.m_BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_BrowseButton.Location = new System.Drawing.Point(15, 258);
            this.m_BrowseButton.Name = "m_BrowseButton";
            this.m_BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.m_BrowseButton.TabIndex = 8;
            this.m_BrowseButton.Text = "Browse ...";
            this.m_BrowseButton.UseVisualStyleBackColor = true;
            this.m_BrowseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(784, 293);
            this.Controls.Add(this.m_BrowseButton);
            this.Controls.Add(this.m_ProgressLabel);
            this.Controls.Add(this.m_PictureBox);
            this.Controls.Add(this.m_CloseButton);
            this.Controls.Add(this.m_ImportButton);
            this.Controls.Add(this.m_PanelsList);
            this.Controls.Add(this.m_CancelButton);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 329);
            this.Name = "ImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.Load += new System.EventHandler(this.OnImportFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
