namespace Ixdalin.VALMEMEX.Win.UI
{
    partial class PanelHistoryView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelHistoryView));
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor3 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor4 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor5 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor6 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor7 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor8 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor9 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor10 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor11 = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_Panel = new System.Windows.Forms.Panel();
            this.m_GridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.m_PanelEventBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_ToolBar = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
            this.m_AlarmsBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.m_WarningsBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.m_MessagesBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.m_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridGroupingControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelEventBindingSource)).BeginInit();
            this.m_ContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            BlankImages.Fill(this.m_ImageList, 6);
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "");
            this.m_ImageList.Images.SetKeyName(1, "");
            this.m_ImageList.Images.SetKeyName(2, "");
            this.m_ImageList.Images.SetKeyName(3, "event_occur.ico");
            this.m_ImageList.Images.SetKeyName(4, "event_acknowledge.ico");
            this.m_ImageList.Images.SetKeyName(5, "event_restore.ico");
            // 
            // m_Panel
            // 
            this.m_Panel.Controls.Add(this.m_GridGroupingControl);
            this.m_Panel.Controls.Add(this.m_ToolBar);
            this.m_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Panel.Location = new System.Drawing.Point(0, 0);
            this.m_Panel.Name = "m_Panel";
            this.m_Panel.Size = new System.Drawing.Size(800, 400);
            this.m_Panel.TabIndex = 1;
            // 
            // m_GridGroupingControl
            // 
            this.m_GridGroupingControl.AllowResetTableDescriptorWhenDataSourceSetNull = false;
            this.m_GridGroupingControl.AllowSetCurrentRecordOnFocus = true;
            this.m_GridGroupingControl.Appearance.AlternateRecordFieldCell.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.GradientInactiveCaption);
            this.m_GridGroupingControl.AutoPopulateRelations = false;
            this.m_GridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.m_GridGroupingControl.DataSource = this.m_PanelEventBindingSource;
            this.m_GridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridGroupingControl.Location = new System.Drawing.Point(0, 31);
            this.m_GridGroupingControl.Name = "m_GridGroupingControl";
            this.m_GridGroupingControl.ShowGroupDropArea = true;
            this.m_GridGroupingControl.Size = new System.Drawing.Size(800, 369);
            this.m_GridGroupingControl.TabIndex = 1;
            this.m_GridGroupingControl.TableDescriptor.AllowEdit = false;
            this.m_GridGroupingControl.TableDescriptor.AllowNew = false;
            this.m_GridGroupingControl.TableDescriptor.AllowRemove = false;
            gridColumnDescriptor1.AllowGroupByColumn = false;
            gridColumnDescriptor1.AllowSort = false;
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.AutoSize = true;
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.CellType = "Image";
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.ImageList = this.m_ImageList;
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.ImageSizeMode = Syncfusion.Windows.Forms.Grid.GridImageSizeMode.AutoFit;
            gridColumnDescriptor1.HeaderText = " ";
            gridColumnDescriptor1.MappingName = "TriggerActionImage";
            gridColumnDescriptor1.Width = 18;
            gridColumnDescriptor2.AllowGroupByColumn = false;
            gridColumnDescriptor2.HeaderText = "ID";
            gridColumnDescriptor2.MappingName = "EventId";
            gridColumnDescriptor2.Width = 40;
            gridColumnDescriptor3.AllowFilter = true;
            gridColumnDescriptor3.HeaderText = "Name";
            gridColumnDescriptor3.MappingName = "EventName";
            gridColumnDescriptor3.Width = 150;
            gridColumnDescriptor4.AllowFilter = true;
            gridColumnDescriptor4.Appearance.AnyRecordFieldCell.CellType = "OriginalTextBox";
            gridColumnDescriptor4.Appearance.AnyRecordFieldCell.CellValueType = typeof(System.DateTime);
            gridColumnDescriptor4.Appearance.AnyRecordFieldCell.Format = "";
            gridColumnDescriptor4.HeaderText = "Date/Time";
            gridColumnDescriptor4.MappingName = "EventTime";
            gridColumnDescriptor4.Width = 150;
            gridColumnDescriptor5.AllowFilter = true;
            gridColumnDescriptor5.HeaderText = "Source SIID";
            gridColumnDescriptor5.MappingName = "SourceSIID";
            gridColumnDescriptor5.Width = 150;
            gridColumnDescriptor6.MappingName = "Trigger";
            gridColumnDescriptor6.Width = 0;
            gridColumnDescriptor7.HeaderText = "Action";
            gridColumnDescriptor7.MappingName = "TriggerAction";
            gridColumnDescriptor7.Width = 150;
            gridColumnDescriptor8.MappingName = "TriggerModifier";
            gridColumnDescriptor8.Width = 0;
            gridColumnDescriptor9.MappingName = "TriggerResponse";
            gridColumnDescriptor9.Width = 0;
            gridColumnDescriptor10.MappingName = "TriggerResponseModifier";
            gridColumnDescriptor10.Width = 0;
            gridColumnDescriptor11.AllowGroupByColumn = false;
            gridColumnDescriptor11.AllowSort = false;
            gridColumnDescriptor11.MappingName = "Parameters";
            gridColumnDescriptor11.Width = 310;
            this.m_GridGroupingControl.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] {
            gridColumnDescriptor1,
            gridColumnDescriptor2,
            gridColumnDescriptor3,
            gridColumnDescriptor4,
            gridColumnDescriptor5,
            gridColumnDescriptor6,
            gridColumnDescriptor7,
            gridColumnDescriptor8,
            gridColumnDescriptor9,
            gridColumnDescriptor10,
            gridColumnDescriptor11});
            this.m_GridGroupingControl.TableDescriptor.SortedColumns.AddRange(new Syncfusion.Grouping.SortColumnDescriptor[] {
            new Syncfusion.Grouping.SortColumnDescriptor("EventTime", System.ComponentModel.ListSortDirection.Ascending)});
            this.m_GridGroupingControl.TableDescriptor.UnboundFields.AddRange(new Syncfusion.Grouping.FieldDescriptor[] {
            new Syncfusion.Grouping.FieldDescriptor("TriggerActionImage", "", true, ""),
            new Syncfusion.Grouping.FieldDescriptor("Parameters", "", true, "")});
            this.m_GridGroupingControl.TableDescriptor.VisibleColumns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor[] {
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("TriggerActionImage"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("EventId"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("EventTime"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("EventName"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("TriggerAction"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("SourceSIID"),
            new Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor("Parameters")});
            this.m_GridGroupingControl.TableOptions.ListBoxSelectionCurrentCellOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionCurrentCellOptions.OnItemFocusChanged;
            this.m_GridGroupingControl.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;
            this.m_GridGroupingControl.TopLevelGroupOptions.CaptionText = "Panel Events: {RecordCount} Items";
            this.m_GridGroupingControl.VersionInfo = "6.102.0.34";
            this.m_GridGroupingControl.SelectedRecordsChanged += new Syncfusion.Grouping.SelectedRecordsChangedEventHandler(this.OnSelectedRecordsChanged);
            this.m_GridGroupingControl.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.OnQueryCellStyleInfo);
            this.m_GridGroupingControl.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnGridGroupingControlHelpRequested);
            this.m_GridGroupingControl.TableControlMouseDown += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlMouseEventHandler(this.OnMouseDown);
            this.m_GridGroupingControl.QueryValue += new Syncfusion.Grouping.FieldValueEventHandler(this.OnQueryValue);
            // 
            // m_PanelEventBindingSource
            // 
            this.m_PanelEventBindingSource.AllowNew = false;
            this.m_PanelEventBindingSource.DataSource = typeof(Ixdalin.VALMEMEX.Domain.PanelEvent);
            // 
            // m_ToolBar
            // 
            this.m_ToolBar.Bar.BarName = "";
            this.m_ToolBar.Bar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.m_AlarmsBarItem,
            this.m_WarningsBarItem,
            this.m_MessagesBarItem});
            this.m_ToolBar.Bar.Manager = null;
            this.m_ToolBar.Bar.SeparatorIndices.AddRange(new int[] {
            1,
            2});
            this.m_ToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_ToolBar.Location = new System.Drawing.Point(0, 0);
            this.m_ToolBar.Name = "m_ToolBar";
            this.m_ToolBar.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_ToolBar.SeparatorIndices.AddRange(new int[] {
            1,
            2});
            this.m_ToolBar.Size = new System.Drawing.Size(800, 31);
            this.m_ToolBar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.m_ToolBar.TabIndex = 0;
            this.m_ToolBar.ThemesEnabled = true;
            this.m_ToolBar.Visible = false;
            this.m_ToolBar.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnToolBarHelpRequested);
            // 
            // m_AlarmsBarItem
            // 
            this.m_AlarmsBarItem.Checked = true;
            this.m_AlarmsBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_AlarmsBarItem.ID = "Alarms";
            this.m_AlarmsBarItem.ImageIndex = 0;
            this.m_AlarmsBarItem.ImageList = this.m_ImageList;
            this.m_AlarmsBarItem.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Office2007;
            this.m_AlarmsBarItem.Text = "Alarms";
            this.m_AlarmsBarItem.Click += new System.EventHandler(this.OnBarItemClick);
            // 
            // m_WarningsBarItem
            // 
            this.m_WarningsBarItem.Checked = true;
            this.m_WarningsBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_WarningsBarItem.ID = "Warnings";
            this.m_WarningsBarItem.ImageIndex = 1;
            this.m_WarningsBarItem.ImageList = this.m_ImageList;
            this.m_WarningsBarItem.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Office2007;
            this.m_WarningsBarItem.Text = "Warnings";
            this.m_WarningsBarItem.Click += new System.EventHandler(this.OnBarItemClick);
            // 
            // m_MessagesBarItem
            // 
            this.m_MessagesBarItem.Checked = true;
            this.m_MessagesBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_MessagesBarItem.ID = "Messages";
            this.m_MessagesBarItem.ImageIndex = 2;
            this.m_MessagesBarItem.ImageList = this.m_ImageList;
            this.m_MessagesBarItem.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Office2007;
            this.m_MessagesBarItem.Text = "Messages";
            this.m_MessagesBarItem.Click += new System.EventHandler(this.OnBarItemClick);
            // 
            // m_ContextMenuStrip
            // 
            this.m_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RefreshToolStripMenuItem});
            this.m_ContextMenuStrip.Name = "m_ContextMenuStrip";
            this.m_ContextMenuStrip.Size = new System.Drawing.Size(114, 26);
            // 
            // m_RefreshToolStripMenuItem
            // 
            this.m_RefreshToolStripMenuItem.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.refresh;
            this.m_RefreshToolStripMenuItem.Name = "m_RefreshToolStripMenuItem";
            this.m_RefreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.m_RefreshToolStripMenuItem.Text = "Refresh";
            this.m_RefreshToolStripMenuItem.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // PanelHistoryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.m_ContextMenuStrip;
            this.Controls.Add(this.m_Panel);
            this.Name = "PanelHistoryView";
            this.Size = new System.Drawing.Size(800, 400);
            this.m_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GridGroupingControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelEventBindingSource)).EndInit();
            this.m_ContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList m_ImageList;
        private System.Windows.Forms.Panel m_Panel;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl m_GridGroupingControl;
        private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar m_ToolBar;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem m_AlarmsBarItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem m_WarningsBarItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem m_MessagesBarItem;
        private System.Windows.Forms.BindingSource m_PanelEventBindingSource;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_RefreshToolStripMenuItem;

    }
}
