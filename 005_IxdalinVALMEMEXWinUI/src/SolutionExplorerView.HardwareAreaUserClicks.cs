/*
 * Builds the right-click context menus for the solution explorer's three tree views: hardware,
 * areas and users. Each handler lazy-loads and selects the clicked node, clears that view's shared
 * ContextMenuStrip, and adds items based on the object in the node's Tag and on whether m_Panel is
 * editable. The hardware and areas handlers check ValmemexSession operator rights before anything
 * else. The users handler checks them only inside its editable branch. Most items store the
 * clicked TreeNode, a child node or a ToolboxItem in their Tag, so the separate click handlers can
 * find their target. A Refresh item goes last, except where the users handler returns early.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using log4net;

using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The solution explorer itself.
    /// </summary>
    public partial class SolutionExplorerView : IxdalinUserControl
    {
        #region VisualCode

        /// <summary>
        /// Handle node mouse click event - primarily to show and handle context menus.
        /// </summary>
        /// <param name="sender">tree view.</param>
        /// <param name="e">node that was right clicked.</param>
        private void OnHardwareTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // This privilege gate runs before the mouse button is checked, so it fires on left
            // clicks as well as right clicks. It applies only while a session panel and an
            // operator are both set.
            if ((ValmemexSession.CurrentPanel != null) && (ValmemexSession.Operator != null))
            {
                // An operator for whom either user-administration check returns true gets the
                // error box and no menu. This happens on every click in the hardware tree.
                if ((ValmemexSession.Operator.CanAddChangeDeleteUsers()) || (ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()))
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Only a right click with a loaded panel builds a menu. Any other click that passes
            // the gate does nothing more.
            if ((e.Button == MouseButtons.Right) && (m_Panel != null))
            {
                // LazyLoad is called on the clicked node before the menu is built. The peripheral
                // bus submenus further down list the entries of e.Node.Nodes.
                LazyLoad(e.Node);
                // Selecting the clicked node first matters because the port check below reads the
                // node through SelectedNode, not through e.Node.
                m_HardwareTreeView.SelectedNode = e.Node;
                // The same menu strip is reused on every right click, so the items from the
                // previous click must be removed first.
                m_HardwareTreeView.ContextMenuStrip.Items.Clear();

                // On a read-only panel this whole block is skipped, and the menu holds only the
                // Refresh item.
                if (m_Panel.IsEditable)
                {
                    // A port node gets a generate-MID item that is enabled only when the port has
                    // at least one connected device. This item carries no Tag.
                    if (m_HardwareTreeView.SelectedNode.Tag is CALDELIOPort)
                    {
                        if (((CALDELIOPort)(m_HardwareTreeView.SelectedNode.Tag as CALDELIOPort)).ConnectedDeviceListPP.Count > 0)
                        {
                            m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("GenerateMIDFile"), null, OnMIDFileGeneratePortClick);
                        }
                        else
                        {
                            // With no connected devices the item is still shown, but disabled, so
                            // the menu keeps the same layout.
                            m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("GenerateMIDFile"), null, OnMIDFileGeneratePortClick).Enabled = false;
                        }
                    }

                    // The as-cast yields null for non-device tags. All device items below also
                    // need ConnectedTo to be set, so a device that is not attached to anything
                    // gets none of them.
                    Device device = e.Node.Tag as Device;

                    if ((device != null) && (device.ConnectedTo != null))
                    {
                        // For a ZalnoNexDevice gateway, the MID item is enabled only when
                        // TotalConnectedDeviceCount is above zero. Only the enabled variant
                        // carries the node as its Tag.
                        if (device is ZalnoNexDevice)
                        {
                            ZalnoNexDevice gateway = device as ZalnoNexDevice;
                            if (gateway.TotalConnectedDeviceCount > 0)
                            {
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("GenerateMIDFile"), null, OnMIDFileGenerateClick).Tag = e.Node;
                            }
                            else
                            {
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("GenerateMIDFile"), null, OnMIDFileGenerateClick).Enabled = false;
                            }

                            // The item offers the other topology: a Loop gateway offers the stub
                            // switch, and any other topology offers the loop switch.
                            if (gateway.Topology == CALDELIOTopologyOptions.Loop)
                            {
                                // The node goes in the Tag so OnMakeStubClick can find the gateway
                                // it should switch.
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("SwitchToStub"), null, OnMakeStubClick).Tag = e.Node;
                            }
                            else
                            {
                                // Same pattern as the stub item: OnMakeLoopClick reads its target
                                // gateway from the node in the Tag.
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("SwitchToLoop"), null, OnMakeLoopClick).Tag = e.Node;
                            }
                        }
                        // A ported device gets the create, disconnect and delete submenus only
                        // when it has exactly one peripheral bus port. With zero ports or several
                        // ports, none of these items appear.
                        if (device is PortedDevice)
                        {
                            #region Add device to previously connected peripheral bus
                            if (device is PortedDevice && (device as PortedDevice).GetPeripheralBusPortList().Count == 1)
                            {
                                // Taking index 0 is valid here because the condition above
                                // guarantees the list holds exactly one entry.
                                PeripheralBusPort peripheralBusPort = ((device as PortedDevice).GetPeripheralBusPortList()[0] as PeripheralBusPort);
                                // The tools offered depend on the device and on the configured
                                // BrowsableLevel. An empty result leaves the create submenu with
                                // no entries.
                                List<ToolboxItem> availableItems = Toolbox.GetAvailableTools(device as PortedDevice, Program.ApplicationOverrides.BrowsableLevel);
                                ToolStripMenuItem createConnectDevice = new ToolStripMenuItem(Program.ResourceManager.GetString("Create/Connect"), m_ImageList.Images[CreateIconIndex]);
                                ToolStripMenuItem disconnectDevice = new ToolStripMenuItem(Program.ResourceManager.GetString("Disconnect"), m_ImageList.Images[DisconnectIconIndex]);
                                ToolStripMenuItem deleteDevice = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"));

                                // Each available tool becomes one entry in the create submenu. The
                                // entry's Tag holds the ToolboxItem, which OnCreateConnectClick
                                // receives as the clicked item.
                                foreach (ToolboxItem availableItem in availableItems)
                                {
                                    ToolStripItem item = createConnectDevice.DropDownItems.Add(availableItem.DisplayText, null, OnCreateConnectClick);
                                    item.Tag = availableItem;
                                }

                                // Each child tree node under the device gets one disconnect entry
                                // and one delete entry. Both entries carry that child node in
                                // their Tag, so the handlers act on the child and not on the bus
                                // device itself.
                                foreach (TreeNode devicenode in e.Node.Nodes)
                                {
                                    ToolStripItem disconnectItem = disconnectDevice.DropDownItems.Add(devicenode.Text, null, OnDisconnectDeviceClick);
                                    disconnectItem.Tag = devicenode;

                                    ToolStripItem deleteItem = deleteDevice.DropDownItems.Add(devicenode.Text, null, OnRemoveDeviceClick);
                                    deleteItem.Tag = devicenode;
                                }

                                // A locked port disables all three submenus. Disconnect also needs
                                // at least one connected device, and delete copies disconnect's
                                // state. Example: an unlocked port with two devices enables all
                                // three; an unlocked port with none enables only create.
                                createConnectDevice.Enabled = (!peripheralBusPort.Locked);
                                disconnectDevice.Enabled = (!peripheralBusPort.Locked && peripheralBusPort.ConnectedDeviceList.Count > 0);
                                deleteDevice.Enabled = disconnectDevice.Enabled;

                                // In debug mode, an empty unlocked bus makes the delete parent
                                // item itself clickable, shown in italics, and tagged with the
                                // device's own node. Example: zero connected devices means
                                // disconnect is false at 115 and delete is false at 116, and here
                                // delete becomes true again.
                                if (Program.ApplicationOverrides.DebugSolutionExplorer && !peripheralBusPort.Locked && peripheralBusPort.ConnectedDeviceList.Count == 0)
                                {
                                    deleteDevice.Font = new System.Drawing.Font(createConnectDevice.Font, System.Drawing.FontStyle.Italic);
                                    deleteDevice.Tag = e.Node;
                                    deleteDevice.Enabled = true;
                                    deleteDevice.Click += new EventHandler(OnRemoveDeviceClick);
                                }

                                m_HardwareTreeView.ContextMenuStrip.Items.Add(createConnectDevice);
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(disconnectDevice);
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(deleteDevice);
                            }
                            #endregion
                        }
                        // DDIF devices get no disconnect or delete items.
                        if (!(device is DDIFDevice))
                        {
                            //Disconnect
                            String disconnectText = String.Format(CultureInfo.CurrentCulture, Program.ResourceManager.GetString("Disconnect ITEM"), device);
                            // The device object is passed as the format argument, so its text form
                            // fills the placeholder in the localized "Disconnect ITEM" string.
                            ToolStripItem disconnectItem = m_HardwareTreeView.ContextMenuStrip.Items.Add(disconnectText, m_ImageList.Images[DisconnectIconIndex], OnDisconnectDeviceClick);
                            // Disconnecting needs an unlocked parent and a ContainedDeviceType of
                            // None. Deleting only needs an unlocked parent, so a contained device
                            // can show delete enabled and disconnect disabled.
                            disconnectItem.Enabled = (!(device.ConnectedTo.Locked) && device.ContainedDeviceType == ContainedDeviceTypes.None);
                            disconnectItem.Tag = e.Node;

                            //Delete
                            String deleteText = String.Format(CultureInfo.CurrentCulture, Program.ResourceManager.GetString("Delete ITEM"), device);
                            ToolStripItem deleteItem = m_HardwareTreeView.ContextMenuStrip.Items.Add(deleteText, null, OnRemoveDeviceClick);
                            deleteItem.Enabled = (!(device.ConnectedTo.Locked));
                            deleteItem.Tag = e.Node;
                        }
                        
                        // Provide right click menu item only when clipboard can accept this device for copy 
                        if (Ixdalin.VALMEMEX.Application.Clipboard.CanCopy(device))
                        {
                            // The copy item carries the node in its Tag so
                            // OnCopyDeviceToClipboardClick can find the device to copy.
                            String copyText = String.Format(CultureInfo.CurrentCulture, Program.ResourceManager.GetString("Copy ITEM"), device);
                            ToolStripItem copyItem = m_HardwareTreeView.ContextMenuStrip.Items.Add(copyText, null, OnCopyDeviceToClipboardClick);
                            copyItem.Tag = e.Node;
                        }
                    }
                    #region IPPanel
                    // This debug-only section gives a panel node a create submenu. The submenu
                    // lists each onboard or CAN DDIF port that has no connected device.
                    if (Program.ApplicationOverrides.DebugSolutionExplorer)
                    {
                        // The as-cast leaves panel null for every non-panel node, and such nodes
                        // skip this section.
                        MapSecurityPanel panel = e.Node.Tag as MapSecurityPanel;
                        if (panel != null)
                        {
                            ToolStripMenuItem createConnectDevice = new ToolStripMenuItem(Program.ResourceManager.GetString("Create/Connect"), m_ImageList.Images[CreateIconIndex]);
                            createConnectDevice.Font = new System.Drawing.Font(createConnectDevice.Font, System.Drawing.FontStyle.Italic);
                            if (panel.PanelRootDevice.OnboardDDIFPort.ConnectedDevice == null)
                            {
                                ToolStripItem item = createConnectDevice.DropDownItems.Add(GlobalizedResourceManager.GetString("OnboardDDIFDeviceName"));
                                item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Italic);
                                // The anonymous handler captures this panel. On click it creates
                                // the onboard DDIF device through the panel root device and passes
                                // the result to AddDevice.
                                item.Click += delegate(object sender2, EventArgs e2)
                                {
                                    this.AddDevice(panel.PanelRootDevice.InitializeOnboardDDIF(panel, true));
                                };
                            }
                            if (panel.PanelRootDevice.InternalCanDDIFPort.ConnectedDevice == null)
                            {
                                ToolStripItem item = createConnectDevice.DropDownItems.Add(GlobalizedResourceManager.GetString("InternalCANDDIFDeviceName"));
                                item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Italic);
                                // Same pattern as the onboard entry: a click creates the internal
                                // CAN DDIF device and hands it to AddDevice.
                                item.Click += delegate(object sender2, EventArgs e2)
                                {
                                    this.AddDevice(panel.PanelRootDevice.InitializeInternalCanDDIF(panel));
                                };
                            }
                            if (panel.PanelRootDevice.ExternalCanDDIFPort.ConnectedDevice == null)
                            {
                                ToolStripItem item = createConnectDevice.DropDownItems.Add(GlobalizedResourceManager.GetString("ExternalCANDDIFDeviceName"));
                                item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Italic);
                                // Same pattern: a click creates the external CAN DDIF device and
                                // hands it to AddDevice.
                                item.Click += delegate(object sender2, EventArgs e2)
                                {
                                    this.AddDevice(panel.PanelRootDevice.InitializeExternalCanDDIF(panel));
                                };
                            }

                            // When all three ports are already occupied the submenu would be
                            // empty, so it is left out completely.
                            if (createConnectDevice.DropDownItems.Count > 0)
                            {
                                m_HardwareTreeView.ContextMenuStrip.Items.Add(createConnectDevice);
                            }
                        }
                    }

                    #endregion

                    // A separator is added only when items were added above. This keeps a lone
                    // separator from appearing above Refresh.
                    if (m_HardwareTreeView.ContextMenuStrip.Items.Count > 0)
                    {
                        m_HardwareTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                }

                // Refresh is added on every right click that gets past the gate, including on
                // read-only panels. It uses the image at index 6 in the list.
                m_HardwareTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            }
        }

        /// <summary>
        /// Handle node mouse click event - primarily to show and handle context menus.
        /// </summary>
        /// <param name="sender">tree view.</param>
        /// <param name="e">node that was right clicked.</param>
        private void OnAreasTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same privilege gate as the hardware tree. It runs on every click, before the mouse
            // button is examined.
            if ((ValmemexSession.CurrentPanel != null) && (ValmemexSession.Operator != null))
            {
                if ((ValmemexSession.Operator.CanAddChangeDeleteUsers()) || (ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()))
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Only a right click with a loaded panel goes on to build the areas menu.
            if ((e.Button == MouseButtons.Right) && (m_Panel != null))
            {
                // The node is lazy-loaded and selected, and the previous menu contents are
                // cleared, in the same order as in the hardware handler.
                LazyLoad(e.Node);
                m_AreasTreeView.SelectedNode = e.Node;
                m_AreasTreeView.ContextMenuStrip.Items.Clear();

                // On a read-only panel only the Refresh item appears.
                if (m_Panel.IsEditable)
                {
                    Device device = e.Node.Tag as Device;
                    // An unassign item is shown only for a device that has an Area and for which
                    // CanAssignToArea(null) returns true; BIS devices are excluded. A separator
                    // follows it.
                    if ((device != null) && (device.CanAssignToArea(null)) && (device.Area != null) && (!(device is BISDevice)))
                    {
                        String unAssignText = String.Format(CultureInfo.CurrentCulture, Program.ResourceManager.GetString("Unassign ITEM"), device);
                        m_AreasTreeView.ContextMenuStrip.Items.Add(unAssignText, m_ImageList.Images[DisconnectIconIndex], OnUnassignClick).Tag = e.Node;
                        m_AreasTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }

                    // Area menus apply to the node holding the List<Area> and to individual
                    // Level2Area nodes. Any other tag gets no area items.
                    if ((e.Node.Tag is List<Area>) || (e.Node.Tag is Level2Area))
                    {
                        if (e.Node.Tag is List<Area>)
                        {
                            // The node holding the List<Area> can only add areas. The Insert key
                            // text is display-only here; ShortcutKeyDisplayString does not bind a
                            // key.
                            ToolStripMenuItem item = (ToolStripMenuItem)m_AreasTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Add Area"), null, OnAddAreaClick);
                            item.Tag = e.Node;
                            item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("InsertKeyDisplayName");
                        }
                        else
                        {
                            Level2Area area = e.Node.Tag as Level2Area;
                            // Add Area is offered for a Level2Area only when CanHaveChildren is
                            // true. Delete is offered for every Level2Area.
                            if (area.CanHaveChildren)
                            {
                                ToolStripMenuItem itemAdd = (ToolStripMenuItem)m_AreasTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Add Area"), null, OnAddAreaClick);
                                itemAdd.Tag = e.Node;
                                itemAdd.ShortcutKeyDisplayString = Program.ResourceManager.GetString("InsertKeyDisplayName");
                            }

                            // The area is the format argument, so its text fills the placeholder
                            // in the localized "Delete ITEM" string. The item's Tag holds the node
                            // for OnRemoveAreaClick.
                            ToolStripMenuItem itemRemove = (ToolStripMenuItem)m_AreasTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), (Level2Area)e.Node.Tag), null, OnRemoveAreaClick);
                            itemRemove.Tag = e.Node;
                            itemRemove.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                        }
                        // This separator follows the area items, keeping them apart from Refresh.
                        m_AreasTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                }

                // Refresh closes every areas menu built on a right click.
                m_AreasTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            }
        }
        /// <summary>
        /// Handle node mouse click event - primarily to show and handle context menus.
        /// </summary>
        /// <param name="sender">tree view.</param>
        /// <param name="e">node that was right clicked.</param>
        private void OnUsersTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Unlike the other two trees, this handler has no privilege gate at the top. Rights
            // are checked only after the menu has been cleared, and only on editable panels.
            if ((e.Button == MouseButtons.Right) && (m_Panel != null))
            {
                LazyLoad(e.Node);
                m_UsersTreeView.SelectedNode = e.Node;
                // If a return happens further down, the menu stays empty after this clear, with
                // not even Refresh.
                m_UsersTreeView.ContextMenuStrip.Items.Clear();
                
                if(m_Panel.IsEditable)
                {
                    #region roleCheck
                    if ((ValmemexSession.CurrentPanel != null) && (ValmemexSession.Operator != null))
                    {
                       // An operator with user-and-profile rights is not restricted. An operator
                       // with neither right is not restricted by this block either.
                       if ((ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()))
                       {
                            //no limitation to edit or add or remove config for VALMEMEXAdmin.
                       }
                       else if ((ValmemexSession.Operator.CanAddChangeDeleteUsers()) && (!ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()))//UserAdmin
                        {
                            //only users allowed to edit and add users
                           bool isroleAllowed = false;
                           // An operator who can only manage users may open menus only on a single
                           // PanelUser node or on the node holding the List<PanelUser>.
                           if (e.Node.Tag is PanelUser || (e.Node.Tag is List<PanelUser>))
                            {
                                isroleAllowed = true;
                            }
                           // Any other node shows the error and returns. The menu is left cleared,
                           // with no items.
                           if (!(isroleAllowed))
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                    }
                    #endregion
                    // The user supervision node is recognized either by its localized text or by
                    // its tag type. Returning here leaves the menu empty.
                    if (e.Node.Text.Equals(Program.ResourceManager.GetString("UserSupervisionLD")) || ((e.Node.Tag) is UserSupervisionDevice))
                    {
                        #region RMC for "User Supervision" LD
                        //do nothing - no options are presented in RMC for LD "User Supervision" (always Greyed Out)
                        return;
                        #endregion
                    }
                    // The node holding the List<ListViewItem> gets a create item for every
                    // users-tree category.
                    if(e.Node.Tag is List<ListViewItem>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Permission Set"), null, OnCreateOperationSetClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Day Model"), null, OnCreateDayModelClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Time Model"), null, OnCreateTimeModelClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Holiday"), null, OnCreateHolidayClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Area Time Model"), null, OnCreateAreaTimeModelClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Access Profile"), null, OnCreateAccessProfileClick);
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create Smartkey Profile"), null, OnCreateSmartkeyProfileClick);                        
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create User"), null, OnCreateUserClick);
                    }
                    // Each category below follows the same pattern: a single object gets a delete
                    // item whose Tag is the node, and the node holding the list of that type gets
                    // a plain Create item. Operation sets also get a copy item.
                    OperationSet operationSet = e.Node.Tag as OperationSet;
                    if (operationSet != null)
                    {
                        ToolStripMenuItem itemcopy = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Copy ITEM"), operationSet), null, OnCopyOperationSetClick);
                        itemcopy.Tag = e.Node;

                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), operationSet), null, OnRemoveOperationSetClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<OperationSet>)
                    {
                        // The Create item carries no Tag; the handler is the same one used by the
                        // "Create Permission Set" item.
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateOperationSetClick);
                    }
                    // Day models follow the same single-object and list pattern as operation sets.
                    DayModel dayModel = e.Node.Tag as DayModel;
                    if (dayModel != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), dayModel), null, OnRemoveDayModelClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<DayModel>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateDayModelClick);
                    }
                    // Time models follow the same pattern; the delete item's Tag holds the node
                    // for OnRemoveTimeModelClick.
                    TimeModel timeModel = e.Node.Tag as TimeModel;
                    if (timeModel != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), timeModel), null, OnRemoveTimeModelClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<TimeModel>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateTimeModelClick);
                    }
                    // Holidays follow the same pattern as the categories above.
                    Holiday holiday = e.Node.Tag as Holiday;
                    if (holiday != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), holiday), null, OnRemoveHolidayClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<Holiday>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateHolidayClick);
                    }
                    // Area time models follow the same pattern as the categories above.
                    AreaTimeModel areaTimeModel = e.Node.Tag as AreaTimeModel;
                    if (areaTimeModel != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), areaTimeModel), null, OnRemoveAreaTimeModelClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<AreaTimeModel>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateAreaTimeModelClick);
                    }
                    // Access profiles follow the same pattern as the categories above.
                    AccessProfile accessProfile = e.Node.Tag as AccessProfile;
                    if (accessProfile != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), accessProfile), null, OnRemoveAccessProfileClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<AccessProfile>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateAccessProfileClick);
                    }
                    // Smartkey profiles follow the same pattern as the categories above.
                    SmartkeyProfile smartkeyProfile = e.Node.Tag as SmartkeyProfile;
                    if (smartkeyProfile != null)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), smartkeyProfile), null, OnRemoveSmartkeyProfileClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<SmartkeyProfile>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateSmartkeyProfileClick);
                    }
                    PanelUser panelUser = e.Node.Tag as PanelUser;
                    if (panelUser != null)
                    {
                        // Copying a user is offered only when the EnableCopyUser override is set.
                        // Delete is always offered for a user node.
                        if (Program.ApplicationOverrides.EnableCopyUser)
                        {
                            ToolStripMenuItem itemcopy = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Copy ITEM"), panelUser), null, OnCopyUserClick);
                            itemcopy.Tag = e.Node;
                        }

                        ToolStripMenuItem item = (ToolStripMenuItem)m_UsersTreeView.ContextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("Delete ITEM"), panelUser), null, OnRemoveUserClick);
                        item.Tag = e.Node;
                        item.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                    }
                    else if (e.Node.Tag is List<PanelUser>)
                    {
                        m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateUserClick);
                    }
                    // On an editable panel this separator is added even when no item was added
                    // above, so it can appear directly above Refresh.
                    m_UsersTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                }

                // Refresh is added for every right click that reaches this point without returning
                // early.
                m_UsersTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
            }
        }
        #endregion
    }
}
