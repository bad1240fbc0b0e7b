/*
 * Sets up the explorer's group bar and gives each tree view a right-click menu for the loaded
 * panel. The constructor tags every group bar item with a GroupBarTypes value, which SelectedGroup
 * and InitCurrentContextMenu later use to find the active group. It also rebuilds the navigation
 * pane drop-down so localized proxy items sit at the top and forward their clicks to the hidden
 * default items. LoadPanel stores the panel, calls Clear and subscribes to the panel's name and
 * ground-fault events. If the panel is not null it then builds all seven context menus, and in
 * either case it finishes by loading the selected group's tree. Each context menu rebuilds itself
 * when it closes, so its entries follow the panel's IsEditable flag and the clipboard content at
 * build time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.VALMEMEX.Persistence;
using System.Collections;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms;
using System.Drawing.Design;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using System.Resources;
using Ixdalin.VALMEMEX.Reporting;
using System.Data;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using AMS.Profile;
using Ixdalin.VALMEMEX.Win;
using log4net;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Core;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : IxdalinUserControl
    {
        #region Constants
        #endregion Constants
        #region Fields
        public event CreateLSPointTypesHandler CreateLSPointTypes;
        /// <summary>
        /// Holds the last drop-down menu provider that got a Popup handler. The click handler
        /// compares against it by reference, so clicking again with the same provider does not
        /// attach a second handler.
        /// </summary>
        private PopupMenu m_NavigationPaneContextMenuProvider;
        #endregion Fields
        
        #region Constructor

        public SolutionExplorerView()
        {
            // Must run before anything else here, because it creates the group bar items, tree
            // views and image list that the following lines use. Localize then replaces the
            // designer texts.
            InitializeComponent();
            Localize();

            // SelectedGroup unboxes these tags and InitCurrentContextMenu switches on the result,
            // so every group bar item needs one; an item with a null Tag would throw when it is
            // selected and read. Note that the inputs item carries Points and the events item
            // carries LPR.
            m_HardwareGroupBarItem.Tag  = GroupBarTypes.Hardware;
            m_AreasGroupBarItem.Tag     = GroupBarTypes.Areas;
            m_UsersGroupBarItem.Tag     = GroupBarTypes.Users;
            m_InputsGroupBarItem.Tag    = GroupBarTypes.Points;
            m_OutputsGroupBarItem.Tag   = GroupBarTypes.Outputs;
            m_SchedulesGroupBarItem.Tag = GroupBarTypes.Schedules;
            m_LPRGroupBarItem.Tag       = GroupBarTypes.LPR;

            m_MainGroupBar.SelectedItem = 0; // This will display the Hardware Group.

            // This code will show on the NavigationPanedDropDown "Fewer Buttons" and "More Buttons",
            // instead of the default "MoreButtons" and "Less Buttons".
            // Note: For some reason it needs to be done here and not in the Localize() method, as it
            // get reset when displayed.  Also, since the items are for the drop down that is generated
            // after the control is displayed, it also needs to be in the Click handler.
            m_MainGroupBar.NavigationPaneDropDownClick += delegate(Object sender, NavigationPaneDropDownClickEventArgs args)
                {
                    // The Popup handler is attached once to each provider, as a later drop-down
                    // click can hand the same provider again; the provider's menu is rebuilt there
                    // because the drop-down items only exist once it is shown.
                    if (args.ContextMenuProvider == m_NavigationPaneContextMenuProvider)
                    {
                        return;
                    }
                    // Stored before subscribing, so a later drop-down click that hands back the
                    // same provider returns early above instead of subscribing again.
                    m_NavigationPaneContextMenuProvider = args.ContextMenuProvider;
                    args.ContextMenuProvider.Popup += delegate(Object sender2, EventArgs e2)
                    {
                        // The sender is the popup menu, and its ParentBarItem.Items holds both the
                        // default entries and any proxies from earlier popups.
                        PopupMenu contextMenu = sender2 as PopupMenu;

                        // We will be removing and re-adding the items to the drop down as we go, because
                        // if we only removed the items that were not in the group, then they would appear
                        // at the bottom of the drop down.  Where as the new drop down items should appear
                        // at the top of the drop down, since they operate on the groupbar and not the current
                        // panel showing in the group.
                        List<BarItem> newItems = new List<BarItem>();
                        // The collection is only read inside this loop, and the proxies are
                        // inserted after it ends, because inserting into the ArrayList while
                        // enumerating it would throw.
                        foreach (BarItem dropDownItem in (IEnumerable)contextMenu.ParentBarItem.Items)
                        {
                            // A default item hidden by an earlier popup, and its replacement
                            // (which holds it in Tag), are already in place.
                            if (!dropDownItem.Visible || dropDownItem.Tag is BarItem)
                            {
                                continue;
                            }
                            // Only items with ImageIndex 0 or 1 get a proxy. Any other visible
                            // item is relabeled in place and keeps its own click behaviour.
                            bool doReplaceItem = true;
                            string text = string.Empty;

                            // ImageIndex of 0 = "items are above last visible item" and ImageIndex of 1 = "items are below last visible item"

                            if (dropDownItem.ImageIndex == 0)
                            {
                                text = Program.ResourceManager.GetString("MoreButtonsItemsText");
                            }
                            else if (dropDownItem.ImageIndex == 1)
                            {
                                text = Program.ResourceManager.GetString("FewerButtonsItemsText");
                            }
                            else
                            {
                                text = Program.ResourceManager.GetString("AddOrRemoveButtons");
                                doReplaceItem = false;
                            }

                            // Add a BarItem so we can "intercept" the click event on this item.
                            if (doReplaceItem)
                            {
                                // The proxy copies Enabled, ImageList and ImageIndex so it looks
                                // and behaves like the default item. Its Tag holds the default
                                // item, which the click handler reads back, and a later popup uses
                                // that Tag to recognise the proxy as already in place.
                                BarItem item = new BarItem(text);
                                item.Enabled = dropDownItem.Enabled;
                                item.ImageList = dropDownItem.ImageList;
                                item.ImageIndex = dropDownItem.ImageIndex;
                                item.Tag = dropDownItem;
                                newItems.Add(item);

                                // Clicking on the Resource Text, we will perform a click() on the default item.
                                item.Click += delegate(Object sender3, EventArgs e3)
                                {
                                    // sender3 is the proxy, and its Tag is the hidden default
                                    // item. PerformClick on that item runs the group bar's own
                                    // handling, as if the user had clicked the original entry.
                                    BarItem barItem = sender3 as BarItem;
                                    barItem = barItem.Tag as BarItem;
                                    barItem.PerformClick();
                                };

                                // Hide the Default Item, but keep it so when we perform a click on it, the
                                // code will act the same way as if we selected it.
                                dropDownItem.Visible = false;
                            }
                            else
                            {
                                // Nothing to add, we just need to set the text.
                                dropDownItem.Text = text;
                            }
                        }

                        // Add the custom items at the beginning.
                        ((ArrayList)contextMenu.ParentBarItem.Items).InsertRange(0, newItems);
                    };
                };

	        // Sets the type of sorting to be performed by the TreeView, that is Compare().
	        m_InputsTreeView.TreeViewNodeSorter = new NodeSorter();
            // Each tree gets its own NodeSorter instance; the inputs tree is assigned one just
            // above.
            m_OutputsTreeView.TreeViewNodeSorter = new NodeSorter();
	        m_LPRTreeView.TreeViewNodeSorter = new NodeSorter();
        }
        #endregion Constructor




        #region Public Methods
        /// <summary>
        /// Does nothing when Program.ResourceManager is null, which leaves the designer texts in
        /// place. The resource keys do not match the field names: inputs uses "Point Manager" and
        /// the LPR item uses "Events Manager". Because the method is public, callers can run it
        /// again to reapply the texts.
        /// </summary>
        public void Localize()
        {
            if (Program.ResourceManager != null)
            {
                this.m_HardwareGroupBarItem.Text = Program.ResourceManager.GetString("Hardware Manager");
                this.m_AreasGroupBarItem.Text = Program.ResourceManager.GetString("Area Manager");
                this.m_UsersGroupBarItem.Text = Program.ResourceManager.GetString("Access Manager");
                this.m_InputsGroupBarItem.Text = Program.ResourceManager.GetString("Point Manager");
                this.m_OutputsGroupBarItem.Text = Program.ResourceManager.GetString("Output Manager");
                this.m_SchedulesGroupBarItem.Text = Program.ResourceManager.GetString("Schedule Manager");
                this.m_LPRGroupBarItem.Text = Program.ResourceManager.GetString("Events Manager");
            }
        }

        /// <summary>
        /// Disposes the designer's components container only when disposing is true and the
        /// container exists. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Public Methods

        #region Properties
        /// <summary>
        /// Passes straight through to the group bar; no copy of the theme is kept here.
        /// </summary>
        public Office2007Theme Office2007Theme
        {
            get { return m_MainGroupBar.Office2007Theme; }
            set { m_MainGroupBar.Office2007Theme = value; }
        }

        /// <summary>
        /// The setter stores the list and pushes it to every tree view that exists, skipping any
        /// still null. The context menus read Images[6] and Images[CreateIconIndex] from this list
        /// when they are built, so any list assigned here needs those indexes.
        /// </summary>
        public ImageList ImageList
        {
            get { return m_ImageList; }
            set
            {
                m_ImageList = value;
                if (m_HardwareTreeView != null)
                {
                    m_HardwareTreeView.ImageList = m_ImageList;
                }
                if (m_AreasTreeView != null)
                {
                    m_AreasTreeView.ImageList = m_ImageList;
                }
                if (m_UsersTreeView != null)
                {
                    m_UsersTreeView.ImageList = m_ImageList;
                }
                if (m_InputsTreeView != null)
                {
                    m_InputsTreeView.ImageList = m_ImageList;
                }
                if (m_OutputsTreeView != null)
                {
                    m_OutputsTreeView.ImageList = m_ImageList;
                }
                if (m_SchedulesTreeView != null)
                {
                    m_SchedulesTreeView.ImageList = m_ImageList;
                }
                if (m_LPRTreeView != null)
                {
                    m_LPRTreeView.ImageList = m_ImageList;
                }
            }
        }
        #endregion Properties

        #region Private Methods

        /// <summary>
        /// The getter unboxes the Tag of the selected group bar item. The private setter searches
        /// the items in order and selects the first one whose Tag equals the value. For example, if
        /// the Outputs item is at index 4, SelectedItem becomes 4 and the loop stops. If no item
        /// matches, the selection stays unchanged.
        /// </summary>
        [Browsable(false)]
        public GroupBarTypes SelectedGroup
        {
            get { return (GroupBarTypes)m_MainGroupBar.GroupBarItems[m_MainGroupBar.SelectedItem].Tag; }
            private set
            {
                for (int i = 0; i < m_MainGroupBar.GroupBarItems.Count; i++)
                {
                    if ((GroupBarTypes)m_MainGroupBar.GroupBarItems[i].Tag == value)
                    {
                        m_MainGroupBar.SelectedItem = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected group's Client as a TreeView, or null when that client is some
        /// other control.
        /// </summary>
        [Browsable(false)]
        private TreeView SelectedTreeView { get { return m_MainGroupBar.GroupBarItems[m_MainGroupBar.SelectedItem].Client as TreeView; } }

        /// <summary>
        /// Returns the stored m_SelectedNode field as it is, without searching any tree.
        /// </summary>
        [Browsable(false)]
        public TreeNode SelectedNode { get { return m_SelectedNode; } }

        /// <summary>
        /// Logs the start and end at info level. The panel is stored before Clear runs. With a null
        /// panel there are no subscriptions and no menu rebuild, but LoadGroupBarItem still runs.
        /// </summary>
        public void LoadPanel(MapSecurityPanel panel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start LoadPanel({0})", panel);
            }
            m_Panel = panel;

            Clear();

            if (m_Panel != null)
            {
                // Renames the hardware tree's root node (index 0) from m_Panel.ToString(). The
                // guard skips this when the tree is missing or empty.
                this.m_Panel.PanelNameChanged += new MapSecurityPanel.PanelNameChangedHandler(delegate(object sender, PanelNameChangedEventArgs e)
                    {
                        if (m_HardwareTreeView != null && m_HardwareTreeView.Nodes.Count > 0)
                            m_HardwareTreeView.Nodes[0].Text = m_Panel.ToString();
                    });
                // Adds a node only when the device is not already in the tree and is connected to
                // something. The node goes under the node of the connection's parent device; if
                // that parent is not in the tree either, nothing is added. For example, a second
                // connect event for a device that already has a node changes nothing.
                this.m_Panel.GroundFaultConnected += delegate(Object sender, GenericLogicalDevice groundFaultDevice)
                {
                    TreeNode node = FindObject(groundFaultDevice);
                    if (node == null && groundFaultDevice.ConnectedTo != null)
                    {
                        TreeNode connectedTo = FindObject(groundFaultDevice.ConnectedTo.ParentDevice);
                        if (connectedTo != null)
                        {
                            AppendDevice(groundFaultDevice, connectedTo);
                        }
                    }
                };

                // Removes the device's node if FindObject finds one; otherwise the event is
                // ignored.
                this.m_Panel.GroundFaultDisconnected += delegate(Object sender, GenericLogicalDevice groundFaultDevice)
                {
                    TreeNode node = FindObject(groundFaultDevice);
                    if (node != null)
                    {
                        node.Remove();
                    }
                };

                // Rebuilds every menu so it reflects the new panel's IsEditable flag. When the
                // panel is null the menus keep whatever items they had before.
                InitHardwareContextMenu();
                InitAreasContextMenu();
                InitUsersContextMenu();
                InitInputsContextMenu();
                InitOutputsContextMenu();
                InitSchedulesContextMenu();
                InitIPReceiverContextMenu();
            }

            // Loads only the tree of the group that is currently selected.
            LoadGroupBarItem();


            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End LoadPanel({0})", panel);
            }
        }


        /// <summary>
        /// Rebuilds only the selected group's menu. Points maps to the inputs menu and LPR to the
        /// IP receiver menu; a value with no case does nothing.
        /// </summary>
        public void InitCurrentContextMenu()
        {
            switch(SelectedGroup)
            {
                case GroupBarTypes.Hardware:
                    {
                        InitHardwareContextMenu();
                        break;
                    }
                case GroupBarTypes.Areas:
                    {
                        InitAreasContextMenu();
                        break;
                    }
                case GroupBarTypes.Users:
                    {
                        InitUsersContextMenu();
                        break;
                    }
                case GroupBarTypes.Points:
                    {
                        InitInputsContextMenu();
                        break;
                    }
                case GroupBarTypes.Outputs:
                    {
                        InitOutputsContextMenu();
                        break;
                    }
                case GroupBarTypes.Schedules:
                    {
                        InitSchedulesContextMenu();
                        break;
                    }
                case GroupBarTypes.LPR:
                    {
                        InitIPReceiverContextMenu();
                        break;
                    }
            }
        }

        /// <summary>
        /// Each call assigns a new ContextMenuStrip that contains only Refresh. The Closed handler
        /// calls this method again, so after every close the tree gets a fresh strip, built once
        /// more from the current state.
        /// </summary>
        private void InitHardwareContextMenu()
        {
            this.m_HardwareTreeView.ContextMenuStrip = new ContextMenuStrip();
            m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_HardwareTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitHardwareContextMenu();
            };
        }

        /// <summary>
        /// Same pattern as the hardware menu: Refresh only, rebuilt on each close.
        /// </summary>
        private void InitAreasContextMenu()
        {
            this.m_AreasTreeView.ContextMenuStrip = new ContextMenuStrip();
            m_AreasTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_AreasTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitAreasContextMenu();
            };
        }

        /// <summary>
        /// The create entries appear only for an editable panel and have no icon. The separator
        /// keeps them apart from Refresh, which is always the last entry. With a null or read-only
        /// panel the menu holds only Refresh.
        /// </summary>
        private void InitUsersContextMenu()
        {
            this.m_UsersTreeView.ContextMenuStrip = new ContextMenuStrip();
            if (m_Panel != null && m_Panel.IsEditable)
            {
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Permission Set"), null, OnCreateOperationSetClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Day Model"), null, OnCreateDayModelClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Time Model"), null, OnCreateTimeModelClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Holiday"), null, OnCreateHolidayClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Area Time Model"), null, OnCreateAreaTimeModelClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Access Profile"), null, OnCreateAccessProfileClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Smartkey Profile"), null, OnCreateSmartkeyProfileClick);
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create User"), null, OnCreateUserClick);
				m_UsersTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_UsersTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitUsersContextMenu();
            };
        }

        /// <summary>
        /// Paste appears only when the clipboard can paste and its top item is a PointDevice. This
        /// is checked when the strip is built, meaning at LoadPanel, at InitCurrentContextMenu or
        /// at the previous close. The menu therefore shows the clipboard as it was at that moment,
        /// not at the moment it opens.
        /// </summary>
        private void InitInputsContextMenu()
        {
            this.m_InputsTreeView.ContextMenuStrip = new ContextMenuStrip();
            if (m_Panel != null && m_Panel.IsEditable)
            {
                m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateInputClick);
                if (Ixdalin.VALMEMEX.Application.Clipboard.CanPaste() && Ixdalin.VALMEMEX.Application.Clipboard.Peek() is PointDevice)
                {
                    m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Paste"), null, OnPasteDeviceFromClipboardClick);
                }
                m_InputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_InputsTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitInputsContextMenu();
            };
        }

        /// <summary>
        /// Each Create sub-item carries a device type in its Tag for OnCreateOutputClick. Two
        /// entries share BellOutputDevice and two share StrobeOutputDevice and differ only in their
        /// text, so the Tag alone does not tell them apart. Paste appears only when the clipboard's
        /// top item is an OutputDevice.
        /// </summary>
        private void InitOutputsContextMenu()
        {
            this.m_OutputsTreeView.ContextMenuStrip = new ContextMenuStrip();
            if (m_Panel != null && m_Panel.IsEditable)
            {
                ToolStripMenuItem createSubMenu = new ToolStripMenuItem(Program.ResourceManager.GetString("Create"));
                ToolStripItem subMenuItem;

                subMenuItem = createSubMenu.DropDownItems.Add(DisplayInfo.GetDisplayName(typeof(LEDOutputDevice)), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(LEDOutputDevice);
                subMenuItem = createSubMenu.DropDownItems.Add(DisplayInfo.GetDisplayName(typeof(BellOutputDevice)), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(BellOutputDevice);
                subMenuItem = createSubMenu.DropDownItems.Add(GlobalizedResourceManager.GetString("SirenOnReportFailure"), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(BellOutputDevice);
                subMenuItem = createSubMenu.DropDownItems.Add(DisplayInfo.GetDisplayName(typeof(ControlOutputDevice)), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(ControlOutputDevice);
                subMenuItem = createSubMenu.DropDownItems.Add(DisplayInfo.GetDisplayName(typeof(StrobeOutputDevice)), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(StrobeOutputDevice);
                subMenuItem = createSubMenu.DropDownItems.Add(GlobalizedResourceManager.GetString("StrobeOnReportFailure"), null, OnCreateOutputClick);
                subMenuItem.Tag = typeof(StrobeOutputDevice);

                m_OutputsTreeView.ContextMenuStrip.Items.Add(createSubMenu);
                if (Ixdalin.VALMEMEX.Application.Clipboard.CanPaste() && Ixdalin.VALMEMEX.Application.Clipboard.Peek() is OutputDevice)
                {
                    m_OutputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Paste"), null, OnPasteDeviceFromClipboardClick);
                }

                m_OutputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            m_OutputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_OutputsTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitOutputsContextMenu();
            };
        }

        /// <summary>
        /// Adds Create and a separator only for an editable panel; Refresh is always present and
        /// always last.
        /// </summary>
        private void InitSchedulesContextMenu()
        {
            this.m_SchedulesTreeView.ContextMenuStrip = new ContextMenuStrip();
            if (m_Panel != null && m_Panel.IsEditable)
            {
                m_SchedulesTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateScheduleClick);
				m_SchedulesTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            m_SchedulesTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_SchedulesTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitSchedulesContextMenu();
            };
        }

        /// <summary>
        /// The LPR tree's menu holds only Refresh and, like the others, is rebuilt each time it
        /// closes.
        /// </summary>
        private void InitIPReceiverContextMenu()
        {
            this.m_LPRTreeView.ContextMenuStrip = new ContextMenuStrip();
            m_LPRTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            m_LPRTreeView.ContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                InitIPReceiverContextMenu();
            };
        }

        /// <summary>
        /// Forwards the selected tree view, which is null when the selected group's client is not a
        /// TreeView.
        /// </summary>
        private void LoadGroupBarItem()
        {
            LoadGroupBarItem(SelectedTreeView);
        }

        #endregion Private Methods

    }

}
