/*
 * Builds a side explorer for a user control. A panel fills the control and holds a stacked
 * Syncfusion GroupBar whose seven items each host one TreeView: hardware, areas, access, points,
 * outputs, schedules and LPR. Every tree view shares one handler each for expanding, selecting and
 * gaining focus. Node clicks go to a separate handler per view. The Areas view alone has its own
 * item-drag, drag-over and drop handlers. The GroupBar starts on its seventh item, the LPR view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AMS.Profile;

using Ixdalin.VALMEMEX.Domain;
using log4net;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : IxdalinUserControl
    {
        private const int RefreshIconIndex = 6;
        private const int CreateIconIndex = 91;
        private const int DisconnectIconIndex = 90;
        private const int HardwareIconIndex = 97;

        /// <summary>
        /// Eight positions running 0 through 7 with no gaps, one per named node. They stay correct
        /// only while those nodes keep this order.
        /// </summary>
        private const int OperationSetsTreeNodeIndex = 0;
        private const int DayModelsTreeNodeIndex = 1;
        private const int TimeModelsTreeNodeIndex = 2;
        private const int HolidaysTreeNodeIndex = 3;
        private const int AreaTimeModelsTreeNodeIndex = 4;
        private const int AccessProfilesTreeNodeIndex = 5;
        private const int SmartkeyProfilesTreeNodeIndex = 6;
        private const int UsersTreeNodeIndex = 7;

        private System.ComponentModel.IContainer components;
        private Panel m_PanelSolutionExplorer;
        /// <summary>
        /// Each group bar item shows its tree view as its client. Changing the order of the items
        /// changes which item the initial SelectedItem value of 6 picks.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.GroupBar m_MainGroupBar;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_HardwareGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_AreasGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_UsersGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_InputsGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_OutputsGroupBarItem;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_SchedulesGroupBarItem;
        private TreeView m_HardwareTreeView;
        private TreeView m_AreasTreeView;
        private TreeView m_UsersTreeView;
        private TreeView m_InputsTreeView;
        private TreeView m_OutputsTreeView;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem m_LPRGroupBarItem;
        private TreeView m_LPRTreeView;
        private TreeView m_SchedulesTreeView;
        private ImageList m_ImageList;
        private MapSecurityPanel m_Panel;
        private TreeNode m_SelectedNode;

        #region events


        private bool m_bCreateLSPointType = false;
        private bool m_bCreateVirtualPoint = false;
        private bool m_bCreateVirtualOutput = false;
        private bool m_bCreateVirtualKeySwitch = false;

        /// <summary>
        /// The layout code raises none of these events. It only connects the controls' own events
        /// to handler methods.
        /// </summary>
        public event GroupSelectedHandler GroupSelected;

        public event NodeSelectedHandler NodeSelected;

        public event NodeAddedHandler NodeAdded;

        public event NodeRemovedHandler NodeRemoved;

        public event DisconnectDeviceHandler DisconnectDevice;

        public event DeleteDeviceHandler DeleteDevice;

        #endregion events

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolutionExplorerView));
            this.m_PanelSolutionExplorer = new System.Windows.Forms.Panel();
            this.m_MainGroupBar = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.m_LPRTreeView = new System.Windows.Forms.TreeView();
            this.m_SchedulesTreeView = new System.Windows.Forms.TreeView();
            this.m_OutputsTreeView = new System.Windows.Forms.TreeView();
            this.m_InputsTreeView = new System.Windows.Forms.TreeView();
            this.m_UsersTreeView = new System.Windows.Forms.TreeView();
            this.m_AreasTreeView = new System.Windows.Forms.TreeView();
            this.m_HardwareTreeView = new System.Windows.Forms.TreeView();
            this.m_HardwareGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_AreasGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_UsersGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_InputsGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_OutputsGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_SchedulesGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_LPRGroupBarItem = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.m_PanelSolutionExplorer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGroupBar)).BeginInit();
            this.m_MainGroupBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PanelSolutionExplorer
            // 
            this.m_PanelSolutionExplorer.Controls.Add(this.m_MainGroupBar);
            this.m_PanelSolutionExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PanelSolutionExplorer.Location = new System.Drawing.Point(0, 0);
            this.m_PanelSolutionExplorer.Name = "m_PanelSolutionExplorer";
            this.m_PanelSolutionExplorer.Size = new System.Drawing.Size(176, 328);
            this.m_PanelSolutionExplorer.TabIndex = 0;
            // 
            // m_MainGroupBar
            // 
            this.m_MainGroupBar.AllowDrop = true;
            this.m_MainGroupBar.AnimatedSelection = false;
            this.m_MainGroupBar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_MainGroupBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_MainGroupBar.Controls.Add(this.m_LPRTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_SchedulesTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_OutputsTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_InputsTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_UsersTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_AreasTreeView);
            this.m_MainGroupBar.Controls.Add(this.m_HardwareTreeView);
            this.m_MainGroupBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainGroupBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_MainGroupBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.m_MainGroupBar.GroupBarItems.AddRange(new Syncfusion.Windows.Forms.Tools.GroupBarItem[] {
                this.m_HardwareGroupBarItem,
            this.m_AreasGroupBarItem,
            this.m_UsersGroupBarItem,
            this.m_InputsGroupBarItem,
            this.m_OutputsGroupBarItem,
            this.m_SchedulesGroupBarItem,
            this.m_LPRGroupBarItem});
            this.m_MainGroupBar.HeaderBackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_MainGroupBar.HeaderFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainGroupBar.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(65)))), ((int)(((byte)(140)))));
            this.m_MainGroupBar.Location = new System.Drawing.Point(0, 0);
            this.m_MainGroupBar.Name = "m_MainGroupBar";
            this.m_MainGroupBar.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_MainGroupBar.PopupClientSize = new System.Drawing.Size(0, 0);
            this.m_MainGroupBar.SelectedItem = 6;
            this.m_MainGroupBar.Size = new System.Drawing.Size(176, 328);
            this.m_MainGroupBar.StackedMode = true;
            this.m_MainGroupBar.TabIndex = 11;
            this.m_MainGroupBar.TextAlign = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            this.m_MainGroupBar.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook;
            this.m_MainGroupBar.GroupBarItemSelected += new System.EventHandler(this.OnMainGroupBarItemSelected);
            this.m_MainGroupBar.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnMainGroupBarDragDrop);
            this.m_MainGroupBar.DragOver += new System.Windows.Forms.DragEventHandler(this.OnMainGroupBarDragOver);
            // 
            // m_LPRTreeView
            // 
            this.m_LPRTreeView.AllowDrop = true;
            this.m_LPRTreeView.BackColor = System.Drawing.Color.White;
            this.m_LPRTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_LPRTreeView.HideSelection = false;
            this.m_LPRTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_LPRTreeView.Name = "m_LPRTreeView";
            this.m_LPRTreeView.Size = new System.Drawing.Size(174, 108);
            this.m_LPRTreeView.TabIndex = 11;
            this.m_LPRTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_LPRTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_LPRTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnLPRTreeViewKeyUp);
            this.m_LPRTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnLPRTreeViewNodeMouseClick);
            this.m_LPRTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);

            // 
            // m_SchedulesTreeView
            // 
            this.m_SchedulesTreeView.AllowDrop = true;
            this.m_SchedulesTreeView.BackColor = System.Drawing.Color.White;
            this.m_SchedulesTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SchedulesTreeView.HideSelection = false;
            this.m_SchedulesTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_SchedulesTreeView.Name = "m_SchedulesTreeView";
            this.m_SchedulesTreeView.Size = new System.Drawing.Size(174, 130);
            this.m_SchedulesTreeView.TabIndex = 10;
            this.m_SchedulesTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_SchedulesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_SchedulesTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnSchedulesTreeViewNodeMouseClick);
            this.m_SchedulesTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_SchedulesTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeViewItemDrag);

            // 
            // m_OutputsTreeView
            // 
            this.m_OutputsTreeView.AllowDrop = true;
            this.m_OutputsTreeView.BackColor = System.Drawing.Color.White;
            this.m_OutputsTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_OutputsTreeView.HideSelection = false;
            this.m_OutputsTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_OutputsTreeView.Name = "m_OutputsTreeView";
            this.m_OutputsTreeView.Size = new System.Drawing.Size(174, 152);
            this.m_OutputsTreeView.TabIndex = 5;
            this.m_OutputsTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_OutputsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_OutputsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnOutputsTreeViewNodeMouseClick);
            this.m_OutputsTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_OutputsTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeViewItemDrag);
            this.m_OutputsTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnOutputTreeViewKeyUp);

            // 
            // m_InputsTreeView
            // 
            this.m_InputsTreeView.AllowDrop = true;
            this.m_InputsTreeView.BackColor = System.Drawing.Color.White;
            this.m_InputsTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_InputsTreeView.HideSelection = false;
            this.m_InputsTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_InputsTreeView.Name = "m_InputsTreeView";
            this.m_InputsTreeView.Size = new System.Drawing.Size(174, 174);
            this.m_InputsTreeView.TabIndex = 4;
            this.m_InputsTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_InputsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_InputsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnInputsTreeViewNodeMouseClick);
            this.m_InputsTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_InputsTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeViewItemDrag);
            this.m_InputsTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnInputTreeViewKeyUp);

            // 
            // m_UsersTreeView
            // 
            this.m_UsersTreeView.AllowDrop = true;
            this.m_UsersTreeView.BackColor = System.Drawing.Color.White;
            this.m_UsersTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_UsersTreeView.HideSelection = false;
            this.m_UsersTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_UsersTreeView.Name = "m_UsersTreeView";
            this.m_UsersTreeView.Size = new System.Drawing.Size(174, 196);
            this.m_UsersTreeView.TabIndex = 9;
            this.m_UsersTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_UsersTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_UsersTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUsersTreeViewKeyUp);
            this.m_UsersTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnUsersTreeViewNodeMouseClick);
            this.m_UsersTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_UsersTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeViewItemDrag);
            // 
            // m_AreasTreeView
            // 
            this.m_AreasTreeView.AllowDrop = true;
            this.m_AreasTreeView.BackColor = System.Drawing.Color.White;
            this.m_AreasTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_AreasTreeView.HideSelection = false;
            this.m_AreasTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_AreasTreeView.Name = "m_AreasTreeView";
            this.m_AreasTreeView.Size = new System.Drawing.Size(174, 218);
            this.m_AreasTreeView.TabIndex = 6;
            this.m_AreasTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_AreasTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnAreasTreeViewDragDrop);
            this.m_AreasTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_AreasTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnAreasTreeViewKeyUp);
            this.m_AreasTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnAreasTreeViewNodeMouseClick);
            this.m_AreasTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_AreasTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnAreaTreeViewItemDrag);
            this.m_AreasTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnAreasTreeViewDragOver);
            // 
            // m_HardwareTreeView
            // 
            this.m_HardwareTreeView.AllowDrop = true;
            this.m_HardwareTreeView.BackColor = System.Drawing.Color.White;
            this.m_HardwareTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HardwareTreeView.HideSelection = false;
            this.m_HardwareTreeView.Location = new System.Drawing.Point(1, 27);
            this.m_HardwareTreeView.Name = "m_HardwareTreeView";
            this.m_HardwareTreeView.Size = new System.Drawing.Size(174, 240);
            this.m_HardwareTreeView.TabIndex = 2;
            this.m_HardwareTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
            this.m_HardwareTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_HardwareTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnHardwareTreeViewNodeMouseClick);
            this.m_HardwareTreeView.GotFocus += new System.EventHandler(this.OnTreeViewGotFocus);
            this.m_HardwareTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeViewItemDrag);
            //
            // m_HardwareGroupBarItem
            // 
            this.m_HardwareGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_HardwareGroupBarItem.Client = this.m_HardwareTreeView;
            this.m_HardwareGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_HardwareGroupBarItem.Icon")));
            this.m_HardwareGroupBarItem.Padding = 5;
            this.m_HardwareGroupBarItem.Text = "Hardware";
            // 
            // m_AreasGroupBarItem
            // 
            this.m_AreasGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_AreasGroupBarItem.Client = this.m_AreasTreeView;
            this.m_AreasGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_AreasGroupBarItem.Icon")));
            this.m_AreasGroupBarItem.Padding = 5;
            this.m_AreasGroupBarItem.Text = "Area Manager";
            // 
            // m_UsersGroupBarItem
            // 
            this.m_UsersGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_UsersGroupBarItem.Client = this.m_UsersTreeView;
            this.m_UsersGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_UsersGroupBarItem.Icon")));
            this.m_UsersGroupBarItem.Padding = 5;
            this.m_UsersGroupBarItem.Text = "Access Manager";
            // 
            // m_InputsGroupBarItem
            // 
            this.m_InputsGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_InputsGroupBarItem.Client = this.m_InputsTreeView;
            this.m_InputsGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_InputsGroupBarItem.Icon")));
            this.m_InputsGroupBarItem.Padding = 5;
            this.m_InputsGroupBarItem.Text = "Point Manager";
            // 
            // m_OutputsGroupBarItem
            // 
            this.m_OutputsGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_OutputsGroupBarItem.Client = this.m_OutputsTreeView;
            this.m_OutputsGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_OutputsGroupBarItem.Icon")));
            this.m_OutputsGroupBarItem.Padding = 5;
            this.m_OutputsGroupBarItem.Text = "Output Manager";
            // 
            // m_SchedulesGroupBarItem
            // 
            this.m_SchedulesGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_SchedulesGroupBarItem.Client = this.m_SchedulesTreeView;
            this.m_SchedulesGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_SchedulesGroupBarItem.Icon")));
            this.m_SchedulesGroupBarItem.Padding = 5;
            this.m_SchedulesGroupBarItem.Text = "Schedules";
            // 
            // m_LPRGroupBarItem
            // 
            this.m_LPRGroupBarItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_LPRGroupBarItem.Client = this.m_LPRTreeView;
            this.m_LPRGroupBarItem.Icon = ((System.Drawing.Icon)(resources.GetObject("m_LPRGroupBarItem.Icon")));
            this.m_LPRGroupBarItem.Padding = 5;
            this.m_LPRGroupBarItem.Text = "LPR Manager";
            // 
            // SolutionExplorerView
            // 
            this.Controls.Add(this.m_PanelSolutionExplorer);
            this.Name = "SolutionExplorerView";
            this.Size = new System.Drawing.Size(176, 328);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.m_PanelSolutionExplorer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_MainGroupBar)).EndInit();
            this.m_MainGroupBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
