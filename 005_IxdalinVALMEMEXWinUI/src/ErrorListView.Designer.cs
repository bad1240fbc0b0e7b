namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class ErrorListView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorListView));
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor3 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor4 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor5 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor6 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor7 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor8 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_Panel = new System.Windows.Forms.Panel();
            this.m_GridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.m_ValidationErrorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_ToolBar = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
            this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_ValidateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ValidateDuplicateNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridGroupingControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ValidationErrorBindingSource)).BeginInit();
            this.m_ContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            BlankImages.Fill(this.m_ImageList, 4);
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "");
            this.m_ImageList.Images.SetKeyName(1, "");
            this.m_ImageList.Images.SetKeyName(2, "");
            this.m_ImageList.Images.SetKeyName(3, "");
            // 
            // m_Panel
            // 
            this.m_Panel.Controls.Add(this.m_GridGroupingControl);
            this.m_Panel.Controls.Add(this.m_ToolBar);
            this.m_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Panel.Location = new System.Drawing.Point(0, 0);
            this.m_Panel.Name = "m_Panel";
            this.m_Panel.Size = new System.Drawing.Size(800, 400);
            this.m_Panel.TabIndex = 2;
            // 
            // m_GridGroupingControl
            // 
            this.m_GridGroupingControl.AllowResetTableDescriptorWhenDataSourceSetNull = false;
            this.m_GridGroupingControl.AllowSetCurrentRecordOnFocus = true;
            this.m_GridGroupingControl.Appearance.AlternateRecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ControlLight);
            this.m_GridGroupingControl.AutoPopulateRelations = false;
            this.m_GridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.m_GridGroupingControl.DataSource = this.m_ValidationErrorBindingSource;
            this.m_GridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridGroupingControl.Location = new System.Drawing.Point(0, 23);
            this.m_GridGroupingControl.Name = "m_GridGroupingControl";
            this.m_GridGroupingControl.Size = new System.Drawing.Size(800, 377);
            this.m_GridGroupingControl.TabIndex = 1;
            this.m_GridGroupingControl.TableDescriptor.AllowEdit = false;
            this.m_GridGroupingControl.TableDescriptor.AllowNew = false;
            this.m_GridGroupingControl.TableDescriptor.AllowRemove = false;
            gridColumnDescriptor1.AllowGroupByColumn = false;
            gridColumnDescriptor1.AllowSort = false;
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.CellType = "Image";
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.ImageList = this.m_ImageList;
            gridColumnDescriptor1.HeaderText = " ";
            gridColumnDescriptor1.MappingName = "SeverityImage";
            gridColumnDescriptor1.Width = 18;
            gridColumnDescriptor2.AllowGroupByColumn = false;
            gridColumnDescriptor2.HeaderText = "ID";
            gridColumnDescriptor2.MappingName = "ErrorNumber";
            gridColumnDescriptor2.Width = 50;
            gridColumnDescriptor3.HeaderText = "Error Code";
            gridColumnDescriptor3.MappingName = "ErrorCode";
            gridColumnDescriptor3.Width = 0;
            gridColumnDescriptor4.HeaderText = "Error Message";
            gridColumnDescriptor4.MappingName = "ErrorMessage";
            gridColumnDescriptor4.Width = 400;
            gridColumnDescriptor5.HeaderText = "Object";
            gridColumnDescriptor5.MappingName = "ErrorObjectString";
            gridColumnDescriptor5.Width = 250;
            gridColumnDescriptor6.HeaderText = "Property Name";
            gridColumnDescriptor6.MappingName = "DisplayName";
            gridColumnDescriptor6.Width = 250;
            gridColumnDescriptor7.HeaderText = "Check Type";
            gridColumnDescriptor7.MappingName = "CategoryString";
            gridColumnDescriptor7.Width = 0;
            gridColumnDescriptor8.MappingName = "Severity";
            gridColumnDescriptor8.Width = 0;
            this.m_GridGroupingControl.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] {
            gridColumnDescriptor1,
            gridColumnDescriptor2,
            gridColumnDescriptor3,
            gridColumnDescriptor4,
            gridColumnDescriptor5,
            gridColumnDescriptor6,
            gridColumnDescriptor7,
            gridColumnDescriptor8});
            this.m_GridGroupingControl.TableDescriptor.ForceEmptyRelations = true;
            this.m_GridGroupingControl.TableDescriptor.RecordFilters.Add(new Syncfusion.Grouping.RecordFilterDescriptor("Severity", Syncfusion.Grouping.FilterLogicalOperator.Or, new Syncfusion.Grouping.FilterCondition[] {new Syncfusion.Grouping.FilterCondition(Syncfusion.Grouping.FilterCompareOperator.Equals, "")}));
            this.m_GridGroupingControl.TableDescriptor.UnboundFields.AddRange(new Syncfusion.Grouping.FieldDescriptor[] {
            new Syncfusion.Grouping.FieldDescriptor("SeverityImage", "", true, ""),
            new Syncfusion.Grouping.FieldDescriptor("ErrorNumber", "", true, "")});
            this.m_GridGroupingControl.TableDescriptor.VisibleColumns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor[] {
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("SeverityImage"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("ErrorNumber"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("ErrorCode"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("ErrorMessage"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("CategoryString"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("ErrorObjectString"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("DisplayName")});
            this.m_GridGroupingControl.TableOptions.ListBoxSelectionCurrentCellOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionCurrentCellOptions.HideCurrentCell;
            this.m_GridGroupingControl.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;
            this.m_GridGroupingControl.TopLevelGroupOptions.CaptionText = "Errors: {RecordCount} Items";
            this.m_GridGroupingControl.VersionInfo = "6.102.0.34";
            this.m_GridGroupingControl.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.OnQueryCellStyleInfo);
            this.m_GridGroupingControl.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnGridGroupingControlHelpRequested);
            this.m_GridGroupingControl.QueryValue += new Syncfusion.Grouping.FieldValueEventHandler(this.OnQueryValue);
            // 
            // m_ValidationErrorBindingSource
            // 
            this.m_ValidationErrorBindingSource.DataSource = typeof(Domain.ValidationError);
            // 
            // m_ToolBar
            // 
            this.m_ToolBar.Bar.BarName = "";
            this.m_ToolBar.Bar.Manager = null;
            this.m_ToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_ToolBar.Location = new System.Drawing.Point(0, 0);
            this.m_ToolBar.Name = "m_ToolBar";
            this.m_ToolBar.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_ToolBar.Size = new System.Drawing.Size(800, 23);
            this.m_ToolBar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.m_ToolBar.TabIndex = 0;
            this.m_ToolBar.ThemesEnabled = true;
            this.m_ToolBar.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnToolBarHelpRequested);
            // 
            // m_ContextMenuStrip
            // 
            this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ValidateToolStripMenuItem,
            this.m_ValidateDuplicateNamesToolStripMenuItem});
            this.m_ContextMenuStrip.Name = "m_ContextMenuStrip";
            this.m_ContextMenuStrip.Size = new System.Drawing.Size(219, 48);
            // 
            // m_ValidateToolStripMenuItem
            // 
            this.m_ValidateToolStripMenuItem.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_run_icon;
            this.m_ValidateToolStripMenuItem.Name = "m_ValidateToolStripMenuItem";
            this.m_ValidateToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.m_ValidateToolStripMenuItem.Text = "Validate";
            this.m_ValidateToolStripMenuItem.Click += new System.EventHandler(this.OnValidateClick);
            // 
            // m_ValidateDuplicateNamesToolStripMenuItem
            // 
            this.m_ValidateDuplicateNamesToolStripMenuItem.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_run_icon;
            this.m_ValidateDuplicateNamesToolStripMenuItem.Name = "m_ValidateDuplicateNamesToolStripMenuItem";
            this.m_ValidateDuplicateNamesToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.m_ValidateDuplicateNamesToolStripMenuItem.Text = "Check for Duplicate Names";
            this.m_ValidateDuplicateNamesToolStripMenuItem.Click += new System.EventHandler(this.OnValidateDuplicateNamesClick);
            // 
            // ErrorListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.m_ContextMenuStrip;
            this.Controls.Add(this.m_Panel);
            this.Name = "ErrorListView";
            this.Size = new System.Drawing.Size(800, 400);
            this.m_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GridGroupingControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ValidationErrorBindingSource)).EndInit();
            this.m_ContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel m_Panel;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl m_GridGroupingControl;
        private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar m_ToolBar;
        private System.Windows.Forms.ImageList m_ImageList;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_ValidateToolStripMenuItem;
        private System.Windows.Forms.BindingSource m_ValidationErrorBindingSource;
        private System.Windows.Forms.ToolStripMenuItem m_ValidateDuplicateNamesToolStripMenuItem;
    }
}
