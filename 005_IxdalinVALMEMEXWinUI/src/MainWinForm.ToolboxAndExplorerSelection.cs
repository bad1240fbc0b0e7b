/*
 * Rebuilds the toolbox to match the explorer group and node that are selected, and handles the
 * explorer and work-area events that drive RefreshControls, RefreshToolbox and SetSelectedObject.
 * RefreshToolbox clears m_ToolBoxView, then fills it with "New ..." tool entries and device groups
 * chosen from m_PanelExplorerView's selected group and the selected node's Tag or Text. The event
 * handlers pick between a full RefreshControls, a toolbox-only refresh and a plain selection
 * change. HighlightProperty and SelectProperty act on the property grid in m_PropertyPageView, and
 * SelectProperty reads m_PropertyToSelect, so that field must be set before it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using log4net;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Core;
using System.Collections.Concurrent;
using System.Management;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Private Methods

        /// <summary>
        /// Refreshes the toolbox.
        /// </summary>
        /// <param name="device">The device.</param>
        private void RefreshToolbox(PortedDevice device)
        {
            // The log call sits behind IsInfoEnabled, so nothing is formatted while info logging
            // is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start RefreshToolbox", device);
            }

            // The group index is read before Clear drops all groups. Only the Hardware branch
            // restores it.
            int selectedGroupIndex = m_ToolBoxView.SelectedGroupIndex;
            m_ToolBoxView.Clear();
            // Deletion starts disabled for every group. Only the Hardware branch turns it back on,
            // after its "Not Connected Devices" group has been added.
            m_ToolBoxView.AllowDeviceDeletion = false;
            
            // For a panel that isn't editable the toolbox stays empty after Clear, whatever group
            // is selected.
            if (ValmemexSession.CurrentPanel.IsEditable)
            {
                // A group with no case here also leaves the toolbox empty.
                switch (m_PanelExplorerView.SelectedGroup)
                {
                    case SolutionExplorerView.GroupBarTypes.Hardware:
                        {
                            // With no device the toolbox stays empty, the previous group index is
                            // not restored and deletion stays disabled.
                            if (device == null)
                            {
                                break;
                            }
                            // The tool list depends on the device and on the browsable level in
                            // the application overrides.
                            List<ToolboxItem> tools = Toolbox.GetAvailableTools(device, Program.ApplicationOverrides.BrowsableLevel);
                            // Keying on the category string keeps the category groups in sorted
                            // key order, not in the order the tools arrived.
                            SortedDictionary<string, List<ToolboxItem>> sortedTools = new SortedDictionary<string, List<ToolboxItem>>();
                            foreach (ToolboxItem item in tools)
                            {
                                // An instance is created only to read its category. The true
                                // argument lets a non-public parameterless constructor be used.
                                // Tools whose instance is not an ILSNDevice appear only in the
                                // "All Available Devices" group.
                                object itemObject = Activator.CreateInstance(item.Type, true);
                                if (itemObject is ILSNDevice)
                                {
                                    ILSNDevice caldelioDevice = itemObject as ILSNDevice;
                                    string category = CALDELIODeviceCategoryOptions.ConvertToString(caldelioDevice.CALDELIODeviceCategory);
                                    // The first tool of a category creates its list and later ones
                                    // append to it. For example, tools in categories Input, Input
                                    // and Control give two keys, with two items and one item.
                                    if (!sortedTools.ContainsKey(category))
                                    {
                                        sortedTools.Add(category, new List<ToolboxItem>());
                                    }
                                    sortedTools[category].Add(item);
                                }
                            }

                            // The full list goes in first as one group, so each categorised tool
                            // appears twice: once here and once under its category.
                            m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("All Available Devices"), false);
                            foreach (string category in sortedTools.Keys)
                            {
                                // The Control category group is left out for an EMIL120Device. Its
                                // tools still show in the "All Available Devices" group added
                                // above.
                                if (!((category == CALDELIODeviceCategoryOptions.ConvertToString(CALDELIODeviceCategoryTypes.Control)) &&
                                       (device is EMIL120Device)))
                                {
                                    m_ToolBoxView.AddToolboxItems(sortedTools[category], category, false);
                                }
                            }
                            // These are the panel's devices that are not connected anywhere. This
                            // is the only group added while deletion is disabled and then
                            // re-enabled.
                            m_ToolBoxView.AddDevices(ValmemexSession.CurrentPanel.GetUnconnectedDeviceList(), Program.ResourceManager.GetString("Not Connected Devices"), false);
                            // The saved index comes from the previous layout, so after a device
                            // change it may point to a different group.
                            m_ToolBoxView.SelectedGroupIndex = selectedGroupIndex;
                            m_ToolBoxView.AllowDeviceDeletion = true;
                            break;
                        }

                    case SolutionExplorerView.GroupBarTypes.Areas:
                        {
                            // A Tag holding a List<Area> marks a collection node, which offers
                            // only a new Level2Area. For such a node the Area cast below gives
                            // null, so the branch stops after this group.
                            List<Area> levelTwoAreas = m_PanelExplorerView.SelectedNode.Tag as List<Area>;
                            if (levelTwoAreas != null)
                            {
                                List<ToolboxItem> availableAreas = new List<ToolboxItem>();
                                availableAreas.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(Level2Area))), typeof(Level2Area)));
                                m_ToolBoxView.AddToolboxItems(availableAreas, Program.ResourceManager.GetString("Available Areas"), false);
                            }

                            // For a single area node the devices that can still be assigned to it
                            // are listed. A new Level2Area is offered only if CanHaveChildren is
                            // true. Otherwise the "Available Areas" group gets an empty list.
                            Area area = m_PanelExplorerView.SelectedNode.Tag as Area;
                            if (area == null)
                            {
                                break;
                            }

                            List<ToolboxItem> tools = new List<ToolboxItem>();
                            if (area.CanHaveChildren)
                            {
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(Level2Area))), typeof(Level2Area)));
                            }

                            m_ToolBoxView.AddDevices(ValmemexSession.CurrentPanel.GetAvailableForAreaAssignmentDeviceList(area), Program.ResourceManager.GetString("Existing Devices"), true);
                            m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Areas"), true);
                            break;
                        }

                    // Users and Schedules share one body, so they build the same tools for the
                    // same kind of node.
                    case SolutionExplorerView.GroupBarTypes.Users:
                    case SolutionExplorerView.GroupBarTypes.Schedules:
                        {
                            List<ToolboxItem> tools = new List<ToolboxItem>();
                            // A Tag holding a List<ListViewItem> gets the fixed set of eight
                            // creatable types, whatever the node.
                            if (m_PanelExplorerView.SelectedNode.Tag is List<ListViewItem>)
                            {
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(OperationSet))), typeof(OperationSet)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(DayModel))), typeof(DayModel)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(TimeModel))), typeof(TimeModel)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(Holiday))), typeof(Holiday)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(AreaTimeModel))), typeof(AreaTimeModel)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(AccessProfile))), typeof(AccessProfile)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(SmartkeyProfile))), typeof(SmartkeyProfile)));
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(PanelUser))), typeof(PanelUser)));
                            }
                            else
                            {
                                // Otherwise the tool type comes from the Tag itself. For an IList,
                                // the first generic argument is the element type, so a
                                // List<Holiday> tag offers a new Holiday.
                                object objptr = m_PanelExplorerView.SelectedNode.Tag;
                                Type objType = Reflection.GetType(objptr);
                                if (objptr is IList)
                                {
                                    objType = objType.GetGenericArguments()[0];
                                }
                                // Only the next statement is governed by this if. The node whose
                                // text matches the "UserSupervisionLD" resource, and any
                                // UserSupervisionDevice tag, get no new-item entry.
                                if(!m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString("UserSupervisionLD")) && !(m_PanelExplorerView.SelectedNode.Tag is UserSupervisionDevice))
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(objType)), objType)); 
                            }

                            // While the work area is hidden the tools are built but never added,
                            // so the toolbox stays empty.
                            if (!m_WorkArea.Visible)
                            {
                                break;
                            }

                            m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Items"), false);

                            break;
                        }

                    case SolutionExplorerView.GroupBarTypes.Points:
                        {   
                            // SelectedNode may be null in this group, so every access is guarded.
                            // The Tag is cast three ways, and a cast that doesn't match gives
                            // null.
                            object pointsTag = m_PanelExplorerView.SelectedNode != null ? m_PanelExplorerView.SelectedNode.Tag : null;
                            LSPointTypes points = pointsTag as LSPointTypes;
                            VirtualPointDevice virtualPoint = pointsTag as VirtualPointDevice;
                            VirtualKeySwitchDevice virtualKeySwitch = pointsTag as VirtualKeySwitchDevice;

                            // The checks run in order and the first match ends the branch.
                            // Point-type folder nodes and custom LSPointTypes offer a new point
                            // type, labelled with the literal "Point Type" rather than a
                            // DisplayInfo name.
                            if ((m_PanelExplorerView.SelectedNode != null && (m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("CustomPointTypes") || m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("PointTypes"))) ||
                                (points != null && points.Custom))
                            {

                                List<ToolboxItem> tools = new List<ToolboxItem>();
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), "Point Type"), typeof(LSPointTypes)));
                                m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Points Types"), false);
                                break;
                            }

                            // Standard point types, as a folder node or as a non-custom
                            // LSPointTypes tag, get an empty toolbox.
                            if ((m_PanelExplorerView.SelectedNode != null && m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("StandardPointTypes")) ||
                                (points != null && !points.Custom))
                            {
                                break;
                            }


                            // The virtual points folder, or a selected VirtualPointDevice, offers
                            // only a new virtual point.
                            if ((m_PanelExplorerView.SelectedNode != null && m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("VirtualPoints")) ||
                                virtualPoint != null)
                            {
                                List<ToolboxItem> tools = new List<ToolboxItem>();
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(VirtualPointDevice))), typeof(VirtualPointDevice)));
                                m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Virtual Points"), false);
                                break;
                            }

                            // The virtual key switch folder, or a selected VirtualKeySwitchDevice,
                            // offers only a new virtual key switch.
                            if ((m_PanelExplorerView.SelectedNode != null && m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("VirtualKeySwitches")) ||
                                virtualKeySwitch != null)
                            {
                                List<ToolboxItem> tools = new List<ToolboxItem>();
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(VirtualKeySwitchDevice))), typeof(VirtualKeySwitchDevice)));
                                m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Virtual KeySwitches"), false);
                                break;
                            }
                            
                            // Any other Points node, including no selection at all, falls through
                            // to offering a plain PointDevice.
                            List<ToolboxItem> todolist = new List<ToolboxItem>();
                            todolist.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(PointDevice))), typeof(PointDevice)));
                            m_ToolBoxView.AddToolboxItems(todolist, Program.ResourceManager.GetString("Available Points"), false);
                            break;
                        }
                    case SolutionExplorerView.GroupBarTypes.Outputs:
                        {
                            // A null SelectedNode gives null here, so the code moves on to the
                            // general outputs list below.
                            VirtualOutputDevice virtualOutput = m_PanelExplorerView.SelectedNode != null ? m_PanelExplorerView.SelectedNode.Tag as VirtualOutputDevice : null;
                            if ((m_PanelExplorerView.SelectedNode != null && m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("VirtualOutputs")) ||
                                virtualOutput != null)
                            {
                                List<ToolboxItem> tools = new List<ToolboxItem>();
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(VirtualOutputDevice))), typeof(VirtualOutputDevice)));
                                m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("Available Virtual Outputs"), false);
                                break;
                            }


                            // Fallback for every other Outputs node. The siren and strobe "on
                            // report failure" entries reuse the Bell and Strobe types and differ
                            // only in the label taken from GlobalizedResourceManager.
                            List<ToolboxItem> todolist = new List<ToolboxItem>();
                            todolist.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(LEDOutputDevice))), typeof(LEDOutputDevice)));
                            todolist.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(BellOutputDevice))), typeof(BellOutputDevice)));
                            todolist.Add(new ToolboxItem(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("SirenOnReportFailure")), typeof(BellOutputDevice)));
                            todolist.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(ControlOutputDevice))), typeof(ControlOutputDevice)));
                            todolist.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(StrobeOutputDevice))), typeof(StrobeOutputDevice)));
                            todolist.Add(new ToolboxItem(string.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("StrobeOnReportFailure")), typeof(StrobeOutputDevice)));
                            m_ToolBoxView.AddToolboxItems(todolist, Program.ResourceManager.GetString("Available Outputs"), false);
                            break;
                        }
                    case SolutionExplorerView.GroupBarTypes.LPR:
                        {
                            // In the LPR group only the IP receivers folder, or a selected
                            // IPReceiver, offers a tool. Any other node leaves the toolbox empty.
                            IPReceiver iPReceiver = m_PanelExplorerView.SelectedNode != null ? m_PanelExplorerView.SelectedNode.Tag as IPReceiver : null;
                            if ((m_PanelExplorerView.SelectedNode != null && m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("IPReceivers")) ||
                               iPReceiver != null)
                            {
                                List<ToolboxItem> tools = new List<ToolboxItem>();
                                tools.Add(new ToolboxItem(string.Format(Program.ResourceManager.GetString("New ITEM_NAME"), DisplayInfo.GetDisplayName(typeof(IPReceiver))), typeof(IPReceiver)));
                                m_ToolBoxView.AddToolboxItems(tools, Program.ResourceManager.GetString("AvailableIPReceivers"), false);
                                break;
                            }

                            break;
                        }
                }
            }

            // This is logged on every exit path of the switch, since each case leaves with break
            // and not return.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End RefreshToolbox", device);
            }
        }


        /// <summary>
        /// Finds the work area object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        private ListViewItem FindWorkAreaObject(object obj)
        {
            // Tags are compared with == on object, which checks the reference, not equality of
            // value. The first match is returned, and null if no item holds that object.
            foreach (ListViewItem item in m_WorkArea.Items)
            {
                if (item.Tag == obj)
                {
                    return item;
                }
            }

            return null;
        }


        /// <summary>
        /// Highlights the property.
        /// </summary>
        /// <param name="parentEnum">The parent enum.</param>
        /// <param name="findResult">The find result.</param>
        /// <returns></returns>
        bool HighlightProperty(VisualHint.SmartPropertyGrid.PropertyEnumerator parentEnum , FindResult findResult)
        {
            // A null enumerator, or one without a property, returns false at once, so callers can
            // pass any level of the grid.
            if (parentEnum != null && parentEnum.Property != null)
            {
                // The deep enumerator walks the visible descendants at every depth, not only the
                // direct children.
                VisualHint.SmartPropertyGrid.PropertyEnumerator enumerator =
                         parentEnum.GetVisibleDeepEnumerator();
                if (enumerator.Count > 0)
                {
                    // The walk runs from MoveFirst until MoveNext gives null or an enumerator with
                    // no property.
                    enumerator = enumerator.MoveFirst();
                    for (; enumerator != null && enumerator.Property != null; enumerator = enumerator.MoveNext())
                    {
                        // Rows with no Value are skipped, since the match text is built from the
                        // Value's target and display name.
                        if (enumerator.Property.Value != null)
                        {                            
                            // The text to match is "Target: DisplayName". For a TimeModelDay the
                            // day is inserted in between, for example "Office: <Day NUMBER text
                            // for 2>: Start" for time model Office, day 2, property Start.
                            string testecase = string.Empty;
                            if (enumerator.Property.Value.TargetInstance is TimeModelDay)
                            {
                                testecase = string.Format("{0}: {1}: {2}", (enumerator.Property.Value.TargetInstance as TimeModelDay).TimeModel.ToString(), string.Format(GlobalizedResourceManager.GetString("Day NUMBER"), (enumerator.Property.Value.TargetInstance as TimeModelDay).DayNumber), enumerator.Property.Value.DisplayName);
                            }
                            else
                            {
                                testecase = string.Format("{0}: {1}", enumerator.Property.Value.TargetInstance, enumerator.Property.Value.DisplayName);
                            }
                            // A suffix match on the find result's text. The first matching row
                            // wins, and the rest are not checked.
                            if (findResult.ToString().EndsWith(testecase))
                            {
                                
                                // The row is tinted light red (255, 128, 128). This method never
                                // resets the colour.
                                enumerator.Property.BackColor =
                                    Color.FromArgb(255, 0x80, 0x80);

                                // The grid scrolls so the matched row is visible before true is
                                // returned.
                                m_PropertyPageView.PropGrid.EnsureVisible(enumerator);

                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Selects the property.
        /// </summary>
        void SelectProperty()
        {
            // Calls from a worker thread are re-run on the UI thread through a blocking Invoke, so
            // the grid is only touched on its own thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(SelectProperty));
                return;
            }
            // m_PropertyToSelect must be set by the caller before this runs. It is read only here,
            // on the UI thread.
            m_PropertyPageView.PropGrid.SelectProperty(m_PropertyToSelect);
            m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToSelect);
        }


        /// <summary>
        /// Called when [panel explorer view group selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnPanelExplorerViewGroupSelected(object sender, EventArgs e)
        {
            // Switching groups always rebuilds everything, because the toolbox and work area
            // depend on the group.
            RefreshControls();
        }


        /// <summary>
        /// Called when [panel explorer view node selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ixdalin.VALMEMEX.Win.UI.NodeSelectedEventArgs"/> instance containing the event data.</param>
        void OnPanelExplorerViewNodeSelected(object sender, NodeSelectedEventArgs e)
        {
            // Again in this situation we are required to reload the entire workspace
            // If the selected Node should be removed..eg. On deletion of the panel, ReLoad should atleast refresh
            // the selected node may be null .. eg the first time you open the VALMEMEX item control form
            // in this situation also we are required to reload the entire workspace
            if (e.RefreshRequired || e.SelectedNode==null || e.SelectedNode.Tag==null)
            {
                RefreshControls();
                return;
            }

            // Otherwise only the selection changes: the node's Tag becomes the selected object
            // without a full refresh.
            SetSelectedObject(e.SelectedNode.Tag);
        }


        /// <summary>
        /// Called when [panel explorer view node removed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ixdalin.VALMEMEX.Win.UI.NodeRemovedEventArgs"/> instance containing the event data.</param>
        void OnPanelExplorerViewNodeRemoved(object sender, NodeRemovedEventArgs e)
        {
            // A work-area refresh passes the port the node was removed from. Focus then goes to
            // the work area if it still has items, and to the explorer if not.
            if (e.WorkAreaRefreshRequired)
            {
                RefreshControls(e.RemovedFromPort);

                if (m_WorkArea.Items.Count > 0)
                {
                    m_WorkArea.Select();
                }
                else
                {
                    m_PanelExplorerView.Select();
                }
            }
            else if (e.ToolboxRefreshRequired && m_PanelExplorerView.SelectedNode.Tag is PortedDevice)
            {
               
                    // A toolbox-only refresh happens only when the selected node holds a
                    // PortedDevice. Any other node leaves everything as it was.
                    RefreshToolbox(m_PanelExplorerView.SelectedNode.Tag as PortedDevice);
               
            }
        }


        /// <summary>
        /// Called when [panel explorer view node added].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ixdalin.VALMEMEX.Win.UI.NodeAddedEventArgs"/> instance containing the event data.</param>
        void OnPanelExplorerViewNodeAdded(object sender, NodeAddedEventArgs e)
        {
            // Both validations run on their own new threads and are not joined, so RefreshControls
            // below goes ahead at once on the calling thread.
            new Thread(() => { ValidatePanel(); }).Start();
            new Thread(() => { ValidatePanelUniqueNames(); }).Start();
            // The refresh is keyed to the selected node's Tag, not to the node that was added.
            RefreshControls(m_PanelExplorerView.SelectedNode.Tag);

            // When an area's child is added while the parent area is shown in the grid (reference
            // comparison), the grid is refreshed so the parent's properties show the new child.
            if ( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas &&
                 e.AddedNode.Parent != null &&
                 m_PropertyPageView.PropGrid.SelectedObject == e.AddedNode.Parent.Tag)
            {
                m_PropertyPageView.PropGrid.RefreshProperties();
            }
        }


        /// <summary>
        /// Called when [work area item selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ListViewItemSelectionChangedEventArgs"/> instance containing the event data.</param>
        void OnWorkAreaItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Any exception is logged at error level and swallowed, so the selection event handler
            // always returns normally.
            try
            {
                // Diagnostics dock visibility is read before SetSelectedObject, so the code can
                // tell afterwards whether the selection showed or hid that view.
                bool oldVisibility = m_DockingManager.GetDockVisibility(m_DiagnosticsView);

                // With several items selected, the property grid gets a List<object> of all of
                // them.
                if (m_WorkArea.SelectedItems.Count > 1)
                {
                    List<object> list = new List<object>();
                    foreach (ListViewItem item in m_WorkArea.SelectedItems)
                    {
                        // A port with a connected device is replaced by that device. An empty
                        // port, or any other tag, is added as it is.
                        SingleDevicePort port = item.Tag as SingleDevicePort;
                        if (port != null && port.ConnectedDevice != null)
                        {
                            list.Add(port.ConnectedDevice);
                        }
                        else
                        {
                            list.Add(item.Tag);
                        }
                    }

                    SetSelectedObject(list);
                }
                else if (m_WorkArea.SelectedItems.Count == 1)
                {
                    // A single selection uses the same swap of port for connected device. With no
                    // items selected the selected object is left unchanged.
                    SingleDevicePort port = m_WorkArea.SelectedItems[0].Tag as SingleDevicePort;
                    if (port != null && port.ConnectedDevice != null)
                    {
                        SetSelectedObject(port.ConnectedDevice);
                    }
                    else
                    {
                        SetSelectedObject(m_WorkArea.SelectedItems[0].Tag);
                    }
                }

                // If the diagnostics view was shown or hidden, the work area is repainted and
                // takes back focus so the keyboard stays on the list.
                if (oldVisibility != m_DockingManager.GetDockVisibility(m_DiagnosticsView))
                {
                    m_WorkArea.Refresh();
                    m_WorkArea.Focus();
                }
            }
            catch (Exception exp)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error processing work area change", exp);
                }
            }
        }
        #endregion
    }
}
