/*
 * Handles the explorer control's user-driven edits: dragging area and device nodes within the
 * areas tree, the Insert and Delete keys on the areas and users trees, and context-menu clicks
 * that create, copy, remove, assign or reconfigure items. Most menu handlers read their target
 * from the clicked ToolStripItem's Tag, usually a TreeNode whose own Tag holds the domain object.
 * They then either raise one of the control's events so a subscriber does the work, or change the
 * domain model and the tree directly. Direct edits update the domain object first, then move or
 * append the TreeNode, expand the parent and raise NodeAdded, NodeRemoved or NodeSelected so other
 * views can follow. Creation paths share checks: a limit of 1500 connected devices on the current
 * panel, operator rights read from ValmemexSession, and unique names generated by m_Panel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Reflection.Emit;
using System.Drawing;
using log4net;
using Migrator;
using Skybound.VisualTips;

using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.Exceptions;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : IxdalinUserControl
    {
        #region Drag and Drop

        /// <summary>
        /// Handles only payloads that carry a TreeNode. An Area node is re-parented under another
        /// area or the root list node, and a Device node is reassigned to an area. Any other drop
        /// is ignored silently.
        /// </summary>
        private void OnAreasTreeViewDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeNode shellTreeNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (shellTreeNode != null)
                {
                    if (shellTreeNode.Tag is Area)
                    {
                        Area areaSource = shellTreeNode.Tag as Area;
                        // Drop coordinates arrive in screen space, so they are converted to client
                        // space before the node under the cursor is looked up.
                        Point p = m_AreasTreeView.PointToClient(new Point(e.X, e.Y));
                        TreeNode targetNode = m_AreasTreeView.GetNodeAt(p);
                        // Accepts the drop only if a node is under the cursor and it is not the
                        // dragged area itself. The target must be an Area, or the root list node
                        // when the source is a nested Level2Area. It must also not be the source's
                        // current parent. For example, dragging B, a child of A, onto A is
                        // ignored, while dragging B onto the root list node makes B top-level.
                        if ((targetNode != null) && (!areaSource.Equals(targetNode.Tag)) && ((targetNode.Tag is Area)
                                || (targetNode.Tag is List<Area> && areaSource is Level2Area && (areaSource as Level2Area).ParentArea != null))
                            && ((areaSource is Level2Area && !targetNode.Tag.Equals((areaSource as Level2Area).ParentArea)) || (!(areaSource is Level2Area))))
                        {
                            // one cannot move to control panel area
                            if (targetNode.Tag is ControlPanelArea)
                            {
                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("CanNotMoveToCPAText"), areaSource), Program.ResourceManager.GetString("CanNotMoveAreaCaption"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (areaSource is ControlPanelArea)
                            {
                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("CanNotMoveCPAText"), targetNode.Tag), Program.ResourceManager.GetString("CanNotMoveAreaCaption"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // A Level2Area target must allow children. The explicit Area cast
                            // reaches the base CanHaveChildren member.
                            if ((targetNode.Tag is Level2Area) && !((Area)(targetNode.Tag as Level2Area)).CanHaveChildren)
                            {
                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("CanNotHaveChildrenText"), targetNode.Tag), Program.ResourceManager.GetString("CanNotMoveAreaCaption"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // IsChildArea takes the candidate descendant first and the ancestor
                            // second. This rejects dropping an area into one of its own
                            // descendants, which would make the area its own ancestor.
                            if (IsChildArea(targetNode.Tag as Level2Area, areaSource as Level2Area))
                            {
                                ShowMessageBox(string.Format(Program.ResourceManager.GetString("CanNotMoveToChildText"), areaSource, targetNode.Tag), Program.ResourceManager.GetString("CanNotMoveAreaCaption"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            (areaSource as Level2Area).ParentArea = targetNode.Tag as Level2Area;
                            // ParentArea was just set from the target's tag. For the root list
                            // node the cast yields null, so the area becomes top-level. If the
                            // area was top-level before, it is also taken out of the root list
                            // here.
                            if (shellTreeNode.Parent.Tag is List<Area>)
                            {
                                (shellTreeNode.Parent.Tag as List<Area>).Remove(areaSource);
                            }
                            // The same TreeNode instance is moved rather than rebuilt, so its
                            // child nodes and tag travel with it.
                            shellTreeNode.Parent.Nodes.Remove(shellTreeNode);
                            targetNode.Nodes.Add(shellTreeNode);
                            // A move to the root list node adds the area to that list so the list
                            // and the tree stay in step.
                            if (targetNode.Tag is List<Area>)
                            {
                                (targetNode.Tag as List<Area>).Add(areaSource);
                            }
                            targetNode.Expand();
                            // NodeAdded reports the moved node in its new position.
                            if (NodeAdded != null)
                            {
                                NodeAdded(this, new NodeAddedEventArgs(shellTreeNode));
                            }
                        }
                    }
                    else if (shellTreeNode.Tag is Device)
                    {
                        Device deviceSource = shellTreeNode.Tag as Device;
                        Point p = m_AreasTreeView.PointToClient(new Point(e.X, e.Y));
                        TreeNode targetNode = m_AreasTreeView.GetNodeAt(p);
                        // The device moves only onto an Area that does not already list it and
                        // that the device itself accepts through CanAssignToArea.
                        if (targetNode != null && targetNode.Tag is Area
                            && !(targetNode.Tag as Area).DeviceListPP.Contains(deviceSource)
                            && (deviceSource.CanAssignToArea(targetNode.Tag as Area)))

                        {
                            (targetNode.Tag as Area).AddDevice(deviceSource);
                            // The node is moved after the domain assignment. NodeSelected is then
                            // raised for the target area with doFireEvent set, rather than
                            // NodeAdded.
                            shellTreeNode.Parent.Nodes.Remove(shellTreeNode);
                            targetNode.Nodes.Add(shellTreeNode);
                            targetNode.Expand();
                            if (NodeSelected != null)
                            {
                                NodeSelected(this, new NodeSelectedEventArgs(targetNode, true/* doFireEvent*/));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region ContextMenu Key Event

        /// <summary>
        /// Runs Insert and Delete shortcuts for the areas tree on the currently selected node.
        /// </summary>
        private void OnAreasTreeViewKeyUp(object sender, KeyEventArgs e)
        {
            // The rights check runs only when the session has both a current panel and an
            // operator. If either is missing, it is skipped and only the editable check below
            // applies.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                // Operators for whom either user-management predicate returns true are refused
                // here with a stop message, and no key is processed.
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"),
                      Program.ResourceManager.GetString("ErrorMessageCaption"),
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Stop,
                      MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (m_Panel != null && m_Panel.IsEditable)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    // The root list node always accepts a new area. Any other node must hold an
                    // Area whose CanHaveChildren is true. Otherwise Insert does nothing, but focus
                    // is still returned.
                    if (m_SelectedNode.Tag is List<Area>)
                    {
                        AddArea(m_SelectedNode);
                    }
                    else
                    {
                        Area area = m_SelectedNode.Tag as Area;
                        if (area != null && area.CanHaveChildren)
                        {
                            AddArea(m_SelectedNode);
                        }
                    }
                    SelectedTreeView.Focus();
                    return;
                }

                if (e.KeyCode == Keys.Delete)
                {
                    if (DeleteArea != null)
                    {
                        // The as cast passes null to DeleteArea when the selected node is not a
                        // Level2Area, such as the root list node. The subscriber receives that
                        // null.
                        DeleteArea(this, m_SelectedNode.Tag as Level2Area);
                    }
                    SelectedTreeView.Focus();
                }
            }
        }

        /// <summary>
        /// On Delete, dispatches the selected node's tag to the matching delete event by its
        /// runtime type. A tag of any other type raises nothing, but focus is still restored.
        /// </summary>
        private void OnUsersTreeViewKeyUp(object sender, KeyEventArgs e)
        {
            if (m_Panel != null && m_Panel.IsEditable)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (m_SelectedNode.Tag is OperationSet)
                    {
                        if (DeleteOperationSet != null)
                        {
                            DeleteOperationSet(this, (OperationSet)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is DayModel)
                    {
                        if (DeleteDayModel != null)
                        {
                            DeleteDayModel(this, (DayModel)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is TimeModel)
                    {
                        if (DeleteTimeModel != null)
                        {
                            DeleteTimeModel(this, (TimeModel)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is Holiday)
                    {
                        if (DeleteHoliday != null)
                        {
                            DeleteHoliday(this, (Holiday)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is AreaTimeModel)
                    {
                        if (DeleteAreaTimeModel != null)
                        {
                            DeleteAreaTimeModel(this, (AreaTimeModel)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is AccessProfile)
                    {
                        if (DeleteAccessProfile != null)
                        {
                            DeleteAccessProfile(this, (AccessProfile)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is SmartkeyProfile)
                    {
                        if (DeleteSmartkeyProfile != null)
                        {
                            DeleteSmartkeyProfile(this, (SmartkeyProfile)m_SelectedNode.Tag);
                        }
                    }
                    else if (m_SelectedNode.Tag is PanelUser)
                    {
                        if (DeleteUser != null)
                        {
                            DeleteUser(this, (PanelUser)m_SelectedNode.Tag);
                        }
                    }
                    // Focus goes back to whichever tree SelectedTreeView reports, so keyboard
                    // navigation continues after a delete.
                    SelectedTreeView.Focus();
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads the node's children just before it expands, so subtrees are only built when first
        /// opened.
        /// </summary>
        private void OnTreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            LazyLoad(e.Node);
        }

        /// <summary>
        /// This method is used to check whether the given child Area is a child of the parent area.
        /// </summary>
        private bool IsChildArea(Level2Area childArea, Level2Area parentArea)
        {
            // Searches depth-first through ContainedAreaList at every level. For example, if A
            // contains B and B contains C, IsChildArea(C, A) checks B, which does not match, then
            // recurses into IsChildArea(C, B), which finds C and returns true. If either argument
            // is null, the result is false.
            if (childArea != null && parentArea != null)
            {
                foreach (Level2Area area in parentArea.ContainedAreaList)
                {
                    if (area.Equals(childArea) || IsChildArea(childArea, area))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Done for refresh the tree under virtual points
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Clears the view and reloads it with LoadGroupBarItem. If the selected node is one of
            // four category nodes or an item inside one, the matching flag is set for that reload
            // only.
            Clear();
            // Each tag is cast once so the checks below can match either the category node, by its
            // localized text, or any item beneath it, by its type.
            VirtualPointDevice pointDevice = SelectedNode != null ? SelectedNode.Tag as VirtualPointDevice : null;
            VirtualOutputDevice outputDevice = SelectedNode != null ? SelectedNode.Tag as VirtualOutputDevice : null;
            LSPointTypes ptTypes = SelectedNode != null ? SelectedNode.Tag as LSPointTypes : null;
            VirtualKeySwitchDevice virtualKeySwitchDevice = SelectedNode != null ? SelectedNode.Tag as VirtualKeySwitchDevice : null;
            // This unbraced if governs the whole else-if chain, so with no selection no flag is
            // set. Since it is a chain, at most one flag is set.
            if (SelectedNode != null)
                if ((SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualPoints"))) || (pointDevice != null))
                {
                    m_bCreateVirtualPoint = true;
                }
                else if ((SelectedNode.Text.Equals(Program.ResourceManager.GetString("CustomPointTypes"))) || (ptTypes != null))
                {
                    m_bCreateLSPointType = true;
                }
                else if ((SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualOutputs"))) || (outputDevice != null))
                {
                    m_bCreateVirtualOutput = true;
                }
                else if ((SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualKeySwitches"))) || (virtualKeySwitchDevice != null))
                {
                    m_bCreateVirtualKeySwitch = true;
                }
            LoadGroupBarItem();
            // All four flags are cleared right after the reload, so later reloads start with none
            // set.
            m_bCreateVirtualPoint = false;
            m_bCreateLSPointType = false;
            m_bCreateVirtualOutput = false;
            m_bCreateVirtualKeySwitch = false;
        }
        /// <summary>
        /// Creates a device from the toolbox item stored in the menu item's Tag and connects it.
        /// This only happens when the selected node is a PortedDevice with exactly one peripheral
        /// bus port. That single port, index 0, is the connection point.
        /// </summary>
        private void OnCreateConnectClick(object sender, EventArgs e)
        {
            ToolboxItem toolboxItem = ((ToolStripItem)sender).Tag as ToolboxItem;
            if (toolboxItem != null
                && m_SelectedNode != null
                && m_SelectedNode.Tag is PortedDevice
                && (m_SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList().Count == 1)
            {
                // New devices are refused once the current panel already has 1500 or more
                // connected devices.
                if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                    Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
                Device device = toolboxItem.CreateConnect((m_SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()[0]) as Device;
                AddDevice(device);
                if (NodeAdded != null)
                {
                    // NodeAdded is raised with the selected ported-device node, not a node for the
                    // new device.
                    NodeAdded(this, new NodeAddedEventArgs(m_SelectedNode));
                }
            }
        }
        private void OnCreatePointTypeClick(object sender, EventArgs e)
        {
            if (CreateLSPointTypes != null)
            {
                CreateLSPointTypes(this, new EventArgs());
            }
        }
        /// <summary>
        /// Unlike the virtual device handlers, this path does not check the 1500-device limit
        /// before creation.
        /// </summary>
        private void OnCreateInputClick(object sender, EventArgs e)
        {
            CreateNewDevice(new PointDevice(string.Empty, m_Panel));
        }
        /// <summary>
        /// The device type comes from the menu item's Tag and is constructed with a name and the
        /// panel. For the two report-failure siren and strobe items, the item's text becomes the
        /// initial name. Every other output starts with an empty name.
        /// </summary>
        private void OnCreateOutputClick(object sender, EventArgs e)
        {
            // DOP #32035 - Create Siren and Strobe with "Siren On (Report Failure)" "Siren Off" - "Strobe On (Report Failure)" "Strobe Off" function group
            if (sender.ToString().Equals(GlobalizedResourceManager.GetString("SirenOnReportFailure")) || sender.ToString().Equals(GlobalizedResourceManager.GetString("StrobeOnReportFailure")))
            {
                Type OutputType = ((ToolStripItem)sender).Tag as Type;
                OutputDevice outdevice = Activator.CreateInstance(OutputType, sender.ToString(), m_Panel) as OutputDevice;
                CreateNewDevice(outdevice);
            }
            else
            {
                Type OutputType = ((ToolStripItem)sender).Tag as Type;
                OutputDevice outdevice = Activator.CreateInstance(OutputType, string.Empty, m_Panel) as OutputDevice;
                CreateNewDevice(outdevice);
            }
        }

        // DOP#32304 - Create a Virtual Key Switch Device.
        private void OnCreateVirtualKeySwitchClick(object sender, EventArgs e)
        {
            // Applies two limits in order: the panel-wide limit of 1500 connected devices, then
            // the licensed maximum of virtual key switches.
            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
            {
                ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // The count compared against the licence includes key switches as well as virtual key
            // switch devices, as the property name indicates. Creation stops once it reaches the
            // licensed maximum.
            if (ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches)
            {
                ShowMessageBox(Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage"),
                               Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Stop,
                               MessageBoxDefaultButton.Button1);
                return;
            }

            // The device is produced through the ref parameter. It goes straight to AddDevice, so
            // the naming steps in CreateNewDevice do not apply here. If the result is not a
            // Device, the cast passes null.
            object device = null;
            MainWinForm.CreateKeySwitchDevice(ref device, true);
            // Add the created virtual key switch
            AddDevice(device as Device);
        }

        /// <summary>
        /// Checks the 1500-device limit, then builds an unnamed virtual point that CreateNewDevice
        /// names and adds.
        /// </summary>
        private void OnCreateVirtualPointClick(object sender, EventArgs e)
        {
            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
            {
                ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop,
                                MessageBoxDefaultButton.Button1);
                return;
            }
            CreateNewDevice(new VirtualPointDevice(string.Empty, m_Panel));
        }
        private void OnCreateVirtualOutputClick(object sender, EventArgs e)
        {
            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
            {
                ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop,
                                MessageBoxDefaultButton.Button1);
                return;
            }
            CreateNewDevice(new VirtualOutputDevice(string.Empty, m_Panel));
        }
        /// <summary>
        /// Prepares a new device and then adds it. Virtual devices get their post-creation hook
        /// first. The name is then reset to the type's display name, except for the two
        /// report-failure names. Siren and strobe outputs get their output functions built from
        /// that name. Finally the panel makes the name unique before AddDevice. A null device is
        /// ignored.
        /// </summary>
        private void CreateNewDevice(Device device)
        {
            if (device != null)
            {
                if ((device is VirtualPointDevice) || (device is VirtualOutputDevice))
                {
                    device.AfterVirtualDeviceCreated();
                }

                if (device is VirtualKeySwitchDevice)
                {
                    device.AfterVirtualDeviceCreated();
                }

                // The two report-failure names set in OnCreateOutputClick survive here. They are
                // needed by the siren and strobe function setup below and then serve as the base
                // for the unique name.
                if ((device.Name != GlobalizedResourceManager.GetString("SirenOnReportFailure")) && (device.Name != GlobalizedResourceManager.GetString("StrobeOnReportFailure")))
                {
                    device.Name = DisplayInfo.GetDisplayName(Ixdalin.Utilities.Reflection.Reflection.GetType(device));
                }
                if (device is BellOutputDevice || device is StrobeOutputDevice)
                {
                    ToolboxItem.AddOutputFunctionsforSirenStrobe(device, device.Name);
                }
                // GenerateNewDeviceName runs last, so the unique name is derived from the display
                // name or kept report-failure name chosen above.
                device.Name = m_Panel.GenerateNewDeviceName(device);
                AddDevice(device);
            }
        }

        /// <summary>
        /// Names the point type with the panel's next generated name and adds it. Any exception
        /// from AddPointTypes is logged and reported to the user as the maximum point type count
        /// being exceeded.
        /// </summary>
        public void CreateNewPointType(LSPointTypes LSpoint)
        {
            if (LSpoint != null)
            {
                string baseType = LSpoint.LSBaseName.ToString();
                LSpoint.Name = m_Panel.GenerateNewPointTypeName();
                try
                {
                    AddPointTypes(LSpoint);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error Adding Point Type", ex);
                    }
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("MaximumPointTypeCountExceededMessage")),
                                    Program.ResourceManager.GetString("CouldNotAddPointTypeCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop,
                                    MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// Passes the device on the menu's target node to DisconnectDevice. A tag that is not a
        /// Device is passed as null.
        /// </summary>
        private void OnDisconnectDeviceClick(object sender, EventArgs e)
        {
            if (DisconnectDevice != null)
            {
                DisconnectDevice(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as Device);
            }
        }
        private void OnRemoveDeviceClick(object sender, EventArgs e)
        {
            if (DeleteDevice != null)
            {
                DeleteDevice(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as Device);
            }
        }
        private void OnRemovePointTypeClick(object sender, EventArgs e)
        {
            if (DeletePointType != null)
            {
                DeletePointType(this, ((((ToolStripItem)sender).Tag as TreeNode).Tag as LSPointTypes));
            }
        }
        /// <summary>
        /// Removes a device from its area. The tree node is detached first, then the area drops the
        /// device, then NodeRemoved is raised with the device and its node. Devices with no area
        /// are left alone.
        /// </summary>
        private void OnUnassignClick(object sender, EventArgs e)
        {
            TreeNode node = ((ToolStripItem)sender).Tag as TreeNode;
            if (node != null)
            {
                Device device = node.Tag as Device;
                if (device != null && device.Area != null)
                {
                    node.Remove();
                    device.Area.RemoveDevice(device);
                    if (NodeRemoved != null)
                    {
                        NodeRemoved(this, new NodeRemovedEventArgs(null, device, node, true, true));
                    }
                    // Focus returns to the areas tree after the node is removed.
                    m_AreasTreeView.Select();
                }
            }
        }

        /// <summary>
        /// The menu item's Tag here holds the AreaDevice itself, not a TreeNode.
        /// </summary>
        private void OnAssignClick(object sender, EventArgs e)
        {
            if (AssignDeviceToArea != null)
            {
                AssignDeviceToArea(this, ((ToolStripItem)sender).Tag as AreaDevice);
            }
        }
        /// <summary>
        /// Switches an CALDELIO gateway to loop topology and rebuilds its port nodes. When the node is
        /// already selected, setting SelectedNode would not raise AfterSelect, so the handler is
        /// called directly to refresh the dependent views.
        /// </summary>
        private void OnMakeLoopClick(object sender, EventArgs e)
        {
            TreeNode node = ((ToolStripItem)sender).Tag as TreeNode;
            if (node != null && node.Tag is ZalnoNexDevice)
            {
                ZalnoNexDevice gateway = node.Tag as ZalnoNexDevice;
                gateway.ChangeToLoopTopology();
                // The old port nodes describe the previous topology, so they are cleared and
                // rebuilt from the gateway before the view refreshes.
                node.Nodes.Clear();
                AppendDevicePorts(gateway, node);
                ClearAreas();
                if (node.TreeView.SelectedNode != node)
                {
                    node.TreeView.SelectedNode = node;
                }
                else
                {
                    OnTreeViewAfterSelect(node.TreeView, new TreeViewEventArgs(node));
                }
            }
        }
        /// <summary>
        /// Switches a ZalnoNexDevice gateway to stub topology. If its loop has connected devices,
        /// the user picks one in SelectStubDeviceForm, and that index is passed to
        /// ChangeToStubTopology. An empty loop uses index 0. Cancelling the dialog returns before
        /// anything changes.
        /// </summary>
        private void OnMakeStubClick(object sender, EventArgs e)
        {
            TreeNode node = ((ToolStripItem)sender).Tag as TreeNode;
            if (node != null && node.Tag is ZalnoNexDevice)
            {
                ZalnoNexDevice gateway = node.Tag as ZalnoNexDevice;
                int selectedIndex = 0;
                if (gateway.Loop.ConnectedDeviceList.Count > 0)
                {
                    SelectStubDeviceForm form = new SelectStubDeviceForm();
                    form.LoadGateway(gateway);
                    if (form.ShowDialog(this.Parent) == DialogResult.Cancel)
                    {
                        return;
                    }
                    selectedIndex = form.GetSelectedDeviceIndex();
                }
                gateway.ChangeToStubTopology(selectedIndex);
                node.Nodes.Clear();
                // The port rebuild and reselection follow the same steps as OnMakeLoopClick. When
                // the node is already selected, the after-select handler is called directly to
                // refresh dependent views.
                AppendDevicePorts(gateway, node);
                ClearAreas();
                if (node.TreeView.SelectedNode != node)
                {
                    node.TreeView.SelectedNode = node;
                }
                else
                {
                    OnTreeViewAfterSelect(node.TreeView, new TreeViewEventArgs(node));
                }
            }
        }

        /// <summary>
        /// Applies the same operator rights gate as the areas tree key handler, then adds an area
        /// under the node stored in the menu item's Tag.
        /// </summary>
        private void OnAddAreaClick(object sender, EventArgs e)
        {
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"),
                      Program.ResourceManager.GetString("ErrorMessageCaption"),
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Stop,
                      MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            AddArea(((ToolStripItem)sender).Tag as TreeNode);
        }

        /// <summary>
        /// Creates an area with a generated name under the root list node or a Level2Area node.
        /// Nodes with other tags, and null, are ignored.
        /// </summary>
        private void AddArea(TreeNode areasNode)
        {
            if (areasNode != null)
            {
                if ((areasNode.Tag is List<Area>) || (areasNode.Tag is Level2Area))
                {
                    Level2Area area = null;
                    try
                    {
                        // Creating the area can throw when the panel has reached its area limit.
                        // That case gets its own message, while any other exception is shown with
                        // its message text. In both cases area stays null and nothing is added.
                        area = new Level2Area(m_Panel.GenerateNewAreaName(Program.ResourceManager.GetString("Area")), m_Panel);

                    }
                    catch (MaximumAreaCountExceededException exception)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Maximum Area Count Exceeded", exception);
                        }
                        ShowMessageBox(Program.ResourceManager.GetString("MaximumAreaCountExceededMessage"),
                                        Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop,
                                        MessageBoxDefaultButton.Button1);
                    }
                    catch (Exception exception)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error(string.Format("Error Adding Area '{0}'", area), exception);
                        }
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("MainWinForm.AddAreaErrorMessage MESSAGE"), exception.Message),
                                        Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop,
                                        MessageBoxDefaultButton.Button1);
                    }
                    // The area is registered in the domain first, either in the root list or
                    // through the parent's AddArea. Only then is its node appended and the parent
                    // expanded, and NodeAdded reports the new node.
                    if (area != null)
                    {
                        if (areasNode.Tag is List<Area>)
                        {
                            (areasNode.Tag as List<Area>).Add(area);
                        }
                        else if (areasNode.Tag is Level2Area)
                        {
                            ((Level2Area)areasNode.Tag).AddArea(area);
                        }
                        TreeNode node = AppendArea(area, areasNode);
                        areasNode.Expand();
                        if (NodeAdded != null)
                        {
                            NodeAdded(this, new NodeAddedEventArgs(node));
                        }
                    }
                }
            }
        }
        private void OnRemoveAreaClick(object sender, EventArgs e)
        {
            if (DeleteArea != null)
            {
                DeleteArea(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as Level2Area);
            }
        }
        /// <summary>
        /// Create handlers carry no target. The subscriber decides where the new item goes.
        /// </summary>
        private void OnCreateOperationSetClick(object sender, EventArgs e)
        {
            if (CreateOperationSet != null)
            {
                CreateOperationSet(this, new EventArgs());
            }
        }
        /// <summary>
        /// Copy and remove handlers pass the domain object on the menu's target node. A tag of
        /// another type arrives as null.
        /// </summary>
        private void OnCopyOperationSetClick(object sender, EventArgs e)
        {
            if (CopyOperationSet != null)
            {
                CopyOperationSet(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as OperationSet);
            }
        }
        private void OnRemoveOperationSetClick(object sender, EventArgs e)
        {
            if (DeleteOperationSet != null)
            {
                DeleteOperationSet(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as OperationSet);
            }
        }
        private void OnCreateDayModelClick(object sender, EventArgs e)
        {
            if (CreateDayModel != null)
            {
                CreateDayModel(this, new EventArgs());
            }
        }
        private void OnRemoveDayModelClick(object sender, EventArgs e)
        {
            if (DeleteDayModel != null)
            {
                DeleteDayModel(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as DayModel);
            }
        }
        private void OnCreateTimeModelClick(object sender, EventArgs e)
        {
            if (CreateTimeModel != null)
            {
                CreateTimeModel(this, new EventArgs());
            }
        }
        private void OnRemoveTimeModelClick(object sender, EventArgs e)
        {
            if (DeleteTimeModel != null)
            {
                DeleteTimeModel(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as TimeModel);
            }
        }
        private void OnCreateHolidayClick(object sender, EventArgs e)
        {
            if (CreateHoliday != null)
            {
                CreateHoliday(this, new EventArgs());
            }
        }
        private void OnRemoveHolidayClick(object sender, EventArgs e)
        {
            if (DeleteHoliday != null)
            {
                DeleteHoliday(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as Holiday);
            }
        }
        private void OnCreateAreaTimeModelClick(object sender, EventArgs e)
        {
            if (CreateAreaTimeModel != null)
            {
                CreateAreaTimeModel(this, new EventArgs());
            }
        }
        private void OnRemoveAreaTimeModelClick(object sender, EventArgs e)
        {
            if (DeleteAreaTimeModel != null)
            {
                DeleteAreaTimeModel(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as AreaTimeModel);
            }
        }
        private void OnCreateAccessProfileClick(object sender, EventArgs e)
        {
            if (CreateAccessProfile != null)
            {
                CreateAccessProfile(this, new EventArgs());
            }
        }
        private void OnRemoveAccessProfileClick(object sender, EventArgs e)
        {
            if (DeleteAccessProfile != null)
            {
                DeleteAccessProfile(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as AccessProfile);
            }
        }
        private void OnCreateSmartkeyProfileClick(object sender, EventArgs e)
        {
            if (CreateSmartkeyProfile != null)
            {
                CreateSmartkeyProfile(this, new EventArgs());
            }
        }
        private void OnRemoveSmartkeyProfileClick(object sender, EventArgs e)
        {
            if (DeleteSmartkeyProfile != null)
            {
                DeleteSmartkeyProfile(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as SmartkeyProfile);
            }
        }
        private void OnCreateUserClick(object sender, EventArgs e)
        {
            if (CreateUser != null)
            {
                CreateUser(this, new EventArgs());
            }
        }
        private void OnCopyUserClick(object sender, EventArgs e)
        {
            if (CopyUser != null)
            {
                CopyUser(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as PanelUser);
            }
        }
        private void OnRemoveUserClick(object sender, EventArgs e)
        {
            if (DeleteUser != null)
            {
                DeleteUser(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as PanelUser);
            }
        }
        /// <summary>
        /// The scheduled action to remove comes from the target node's tag, as with the other
        /// remove handlers.
        /// </summary>
        private void OnCreateScheduleClick(object sender, EventArgs e)
        {
            if (CreateSchedule != null)
            {
                CreateSchedule(this, new EventArgs());
            }
        }
        private void OnRemoveScheduleClick(object sender, EventArgs e)
        {
            if (DeleteSchedule != null)
            {
                DeleteSchedule(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as ScheduledAction);
            }
        }

        #region IP Receiver

        /// <summary>
        /// Unlike the other menu handlers, this one is public and can be invoked from outside the
        /// control. It only raises CreateIPReceiver when something has subscribed.
        /// </summary>
        public void OnCreateIPReceiverClick(object sender, EventArgs e)
        {
            if (CreateIPReceiver != null)
            {
                CreateIPReceiver(this, new EventArgs());
            }
        }
        /// <summary>
        /// Passes the IPReceiver on the menu's target node to DeleteIPReceiver.
        /// </summary>
        private void OnRemoveIPReceiverClick(object sender, EventArgs e)
        {
            if (DeleteIPReceiver != null)
            {
                DeleteIPReceiver(this, (((ToolStripItem)sender).Tag as TreeNode).Tag as IPReceiver);
            }
        }
        #endregion
    }
}
