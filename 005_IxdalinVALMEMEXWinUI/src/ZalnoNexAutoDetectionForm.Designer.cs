namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class ZalnoNexAutoDetectionForm : Ixdalin.VALMEMEX.Domain.IxdalinForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_LoopDataGridView = new System.Windows.Forms.DataGridView();
            this.m_Image1Column = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_DeviceType1Column = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.m_Stub2DataGridView = new System.Windows.Forms.DataGridView();
            this.m_Image2Column = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_DeviceType2Column = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_LoopLabel = new System.Windows.Forms.Label();
            this.m_Stub2Label = new System.Windows.Forms.Label();
            this.m_InfoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_LoopDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Stub2DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LoopDataGridView
            // 
            this.m_LoopDataGridView.AllowUserToAddRows = false;
            this.m_LoopDataGridView.AllowUserToDeleteRows = false;
            this.m_LoopDataGridView.AllowUserToResizeColumns = false;
            this.m_LoopDataGridView.AllowUserToResizeRows = false;
            this.m_LoopDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_LoopDataGridView.ColumnHeadersVisible = false;
            this.m_LoopDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_Image1Column,
            this.m_DeviceType1Column});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_LoopDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_LoopDataGridView.Location = new System.Drawing.Point(14, 108);
            this.m_LoopDataGridView.MultiSelect = false;
            this.m_LoopDataGridView.Name = "m_LoopDataGridView";
            this.m_LoopDataGridView.RowHeadersVisible = false;
            this.m_LoopDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_LoopDataGridView.Size = new System.Drawing.Size(274, 442);
            this.m_LoopDataGridView.TabIndex = 1;
            // 
            // m_Image1Column
            // 
            this.m_Image1Column.DataPropertyName = "UnknownImage";
            this.m_Image1Column.HeaderText = "";
            this.m_Image1Column.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.m_Image1Column.Name = "m_Image1Column";
            this.m_Image1Column.ReadOnly = true;
            this.m_Image1Column.Width = 22;
            // 
            // m_DeviceType1Column
            // 
            this.m_DeviceType1Column.DataPropertyName = "DeviceType";
            this.m_DeviceType1Column.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.m_DeviceType1Column.HeaderText = "";
            this.m_DeviceType1Column.Name = "m_DeviceType1Column";
            this.m_DeviceType1Column.Width = 232;
            // 
            // m_Stub2DataGridView
            // 
            this.m_Stub2DataGridView.AllowUserToAddRows = false;
            this.m_Stub2DataGridView.AllowUserToDeleteRows = false;
            this.m_Stub2DataGridView.AllowUserToResizeColumns = false;
            this.m_Stub2DataGridView.AllowUserToResizeRows = false;
            this.m_Stub2DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Stub2DataGridView.ColumnHeadersVisible = false;
            this.m_Stub2DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_Image2Column,
            this.m_DeviceType2Column});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_Stub2DataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_Stub2DataGridView.Location = new System.Drawing.Point(304, 108);
            this.m_Stub2DataGridView.MultiSelect = false;
            this.m_Stub2DataGridView.Name = "m_Stub2DataGridView";
            this.m_Stub2DataGridView.RowHeadersVisible = false;
            this.m_Stub2DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_Stub2DataGridView.Size = new System.Drawing.Size(274, 442);
            this.m_Stub2DataGridView.TabIndex = 2;
            // 
            // m_Image2Column
            // 
            this.m_Image2Column.DataPropertyName = "UnknownImage";
            this.m_Image2Column.HeaderText = "";
            this.m_Image2Column.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.m_Image2Column.Name = "m_Image2Column";
            this.m_Image2Column.ReadOnly = true;
            this.m_Image2Column.Width = 22;
            // 
            // m_DeviceType2Column
            // 
            this.m_DeviceType2Column.DataPropertyName = "DeviceType";
            this.m_DeviceType2Column.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.m_DeviceType2Column.HeaderText = "";
            this.m_DeviceType2Column.Name = "m_DeviceType2Column";
            this.m_DeviceType2Column.Width = 232;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(504, 565);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 5;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.Location = new System.Drawing.Point(423, 565);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 4;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_LoopLabel
            // 
            this.m_LoopLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LoopLabel.Location = new System.Drawing.Point(14, 80);
            this.m_LoopLabel.Name = "m_LoopLabel";
            this.m_LoopLabel.Size = new System.Drawing.Size(274, 23);
            this.m_LoopLabel.TabIndex = 6;
            this.m_LoopLabel.Text = "Loop";
            this.m_LoopLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_Stub2Label
            // 
            this.m_Stub2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Stub2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Stub2Label.Location = new System.Drawing.Point(304, 80);
            this.m_Stub2Label.Name = "m_Stub2Label";
            this.m_Stub2Label.Size = new System.Drawing.Size(274, 23);
            this.m_Stub2Label.TabIndex = 7;
            this.m_Stub2Label.Text = "Stub 2";
            this.m_Stub2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_InfoLabel
            // 
            this.m_InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_InfoLabel.Location = new System.Drawing.Point(14, 14);
            this.m_InfoLabel.Name = "m_InfoLabel";
            this.m_InfoLabel.Size = new System.Drawing.Size(564, 52);
            this.m_InfoLabel.TabIndex = 8;
            this.m_InfoLabel.Text = "[Text]";
            // 
            // ZalnoNexAutoDetectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(593, 599);
            this.Controls.Add(this.m_InfoLabel);
            this.Controls.Add(this.m_Stub2Label);
            this.Controls.Add(this.m_LoopLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_Stub2DataGridView);
            this.Controls.Add(this.m_LoopDataGridView);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(609, 1200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(609, 300);
            this.Name = "ZalnoNexAutoDetectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Detection Results";
            ((System.ComponentModel.ISupportInitialize)(this.m_LoopDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Stub2DataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView m_LoopDataGridView;
        private System.Windows.Forms.DataGridView m_Stub2DataGridView;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Label m_LoopLabel;
        private System.Windows.Forms.Label m_Stub2Label;
        private System.Windows.Forms.DataGridViewImageColumn m_Image1Column;
        private System.Windows.Forms.DataGridViewComboBoxColumn m_DeviceType1Column;
        private System.Windows.Forms.DataGridViewImageColumn m_Image2Column;
        private System.Windows.Forms.DataGridViewComboBoxColumn m_DeviceType2Column;
        private System.Windows.Forms.Label m_InfoLabel;
    }
}
