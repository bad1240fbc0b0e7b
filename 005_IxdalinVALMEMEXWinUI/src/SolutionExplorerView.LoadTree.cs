/*
 * Builds the contents of the solution explorer's tree views from the current panel model, one tree
 * per group bar item, and fills collapsed nodes when they are needed. LoadGroupBarItem fills an
 * empty tree once, choosing the branch by which tree view field it was given, and sets each
 * category node's Tag to the domain list or object it stands for. Children that are deferred are
 * marked by a placeholder child with text "To Expand" and a null Tag. LazyLoad later finds that
 * placeholder, clears it, and chooses what to append from the Tag type of the parent node. The
 * Append helpers each make one node tagged with its domain object, and AppendDevice works out an
 * insert position that keeps the hardware and areas trees in model order. The methods share
 * m_Panel, m_SelectedNode, the m_bCreate flags and SelectedGroup.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Logger;
using Ixdalin.Utilities.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : IxdalinUserControl
    {


        /// <summary>
        /// Fills the given tree only when it has no nodes, so a later call on a filled tree only
        /// fixes up the selection and focus; a caller that wants a rebuild must clear the tree's
        /// Nodes first. m_SelectedNode is reset before any checks, so a call with a null panel or
        /// null tree leaves it null and does nothing else but log.
        /// </summary>
        private void LoadGroupBarItem(TreeView treeView)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start LoadGroupBarItem");
            }
            m_SelectedNode = null;

            if (m_Panel != null && treeView != null)
            {
                if (treeView.Nodes.Count == 0)
                {
                    // Hardware tree: one root node tagged with the panel itself, whose children
                    // are the devices on the root device's ports.
                    if (treeView == m_HardwareTreeView)
                    {
                        TreeNode node = new TreeNode(m_Panel.ToString(), HardwareIconIndex, HardwareIconIndex);
                        node.Tag = m_Panel;

                        treeView.Nodes.Add(node);

                        // The ports are appended before Expand so the root opens already showing
                        // its devices; AppendPort skips ports that are not Visible, since this is
                        // not the areas tree.
                        AppendPorts(m_Panel.PanelRootDevice.PortList, node);

                        node.Expand();
                    }
                    else if (treeView == m_AreasTreeView)
                    {
                        // Areas tree: two root nodes. The Areas node gets the control panel area
                        // first and then the top-level areas in the panel's order, and its Tag
                        // list collects the same areas in the same order, so list index i matches
                        // child i.
                        TreeNode panelsNode = new TreeNode(Program.ResourceManager.GetString("Areas"), 67, 67);

                        treeView.Nodes.Add(panelsNode);

                        TreeNode internalProgramsNode = new TreeNode(Program.ResourceManager.GetString("InternalPrograms"), 67, 67);

                        treeView.Nodes.Add(internalProgramsNode);

                        List<Area> areaList = new List<Area>();

                        AppendArea(m_Panel.ControlPanelArea, panelsNode);
                        areaList.Add(m_Panel.ControlPanelArea);
                        foreach (Area area in m_Panel.GetTopLevelAreaList())
                        {
                            AppendArea(area, panelsNode);
                            areaList.Add(area);
                        }
                        // The Tag is set only after the loop, so it holds the complete list; an
                        // area that AppendArea declines to show would still be in the list, which
                        // can break the index match.
                        panelsNode.Tag = areaList;

                        panelsNode.Expand();

                        // Internal programs are handled the same way, but their root node is left
                        // collapsed.
                        List<InternalProgramUI> ipList = new List<InternalProgramUI>();

                        foreach (InternalProgramUI ip in m_Panel.InternalProgramUIList)
                        {
                            AppendIP(ip, internalProgramsNode);
                            ipList.Add(ip);
                        }
                        internalProgramsNode.Tag = ipList;
                    }
                    else if (treeView == m_UsersTreeView)
                    {
                        // Users tree: an Access root with eight category nodes plus a supervision
                        // root. Category children are not built here; each category only gets a
                        // placeholder, and LazyLoad builds the entries on first expansion.
                        TreeNode accessNode = new TreeNode(Program.ResourceManager.GetString("Access"), 67, 67);

                        treeView.Nodes.Add(accessNode);

                        // build the list here so we don't have to recursively&repeatedly find all accessProfiles
                        List<OperationSet> operationSets = m_Panel.OperationSetListPP;
                        List<DayModel> dayModels = m_Panel.DayModelListPP;
                        List<TimeModel> timeModels = m_Panel.TimeModelListPP;
                        List<Holiday> holidays = m_Panel.HolidayListPP;
                        List<AreaTimeModel> areaTimeModels = m_Panel.AreaTimeModelListPP;
                        List<AccessProfile> accessProfiles = m_Panel.AccessProfileListPP;
                        List<SmartkeyProfile> smartkeyProfiles = m_Panel.SmartkeyProfileListPP;
                        // The sorted user list is requested with false when the
                        // DebugSolutionExplorer override is set and with true otherwise.
                        List<PanelUser> panelUsers = m_Panel.GetPanelUserSortedList(Program.ApplicationOverrides.DebugSolutionExplorer == false);

                        // Each category makes a ListViewItem and a TreeNode that share the same
                        // list as Tag. The ListViewItems are not added to any tree; they are only
                        // gathered into accessNode.Tag below.
                        ListViewItem permissionSetsItem = new ListViewItem(Program.ResourceManager.GetString("Permission Sets"), 67);
                        permissionSetsItem.Tag = operationSets;
                        TreeNode permissionSetsNode = new TreeNode(Program.ResourceManager.GetString("Permission Sets"), 67, 67);
                        permissionSetsNode.Tag = operationSets;
                        // A category with an empty list gets no placeholder and so shows no expand
                        // glyph. A non-empty one gets a single string child with a null Tag, which
                        // LazyLoad treats as the marker; with three holidays, for example, the
                        // node has one "To Expand" child until LazyLoad replaces it.
                        if (operationSets.Count > 0)
                        {
                            permissionSetsNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(permissionSetsNode);

                        ListViewItem dayModelsItem = new ListViewItem(Program.ResourceManager.GetString("Day Models"), 67);
                        dayModelsItem.Tag = dayModels;
                        TreeNode dayModelsNode = new TreeNode(Program.ResourceManager.GetString("Day Models"), 67, 67);
                        dayModelsNode.Tag = dayModels;
                        if (dayModels.Count > 0)
                        {
                            dayModelsNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(dayModelsNode);

                        ListViewItem timeModelsItem = new ListViewItem(Program.ResourceManager.GetString("Time Models"), 67);
                        timeModelsItem.Tag = timeModels;
                        TreeNode timeModelsNode = new TreeNode(Program.ResourceManager.GetString("Time Models"), 67, 67);
                        timeModelsNode.Tag = timeModels;
                        if (timeModels.Count > 0)
                        {
                            timeModelsNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(timeModelsNode);

                        ListViewItem holidaysItem = new ListViewItem(Program.ResourceManager.GetString("Holidays"), 67);
                        holidaysItem.Tag = holidays;
                        TreeNode holidaysNode = new TreeNode(Program.ResourceManager.GetString("Holidays"), 67, 67);
                        holidaysNode.Tag = holidays;
                        if (holidays.Count > 0)
                        {
                            holidaysNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(holidaysNode);

                        ListViewItem areaTimeModelsItem = new ListViewItem(Program.ResourceManager.GetString("Area Time Models"), 67);
                        areaTimeModelsItem.Tag = areaTimeModels;
                        TreeNode areaTimeModelsNode = new TreeNode(Program.ResourceManager.GetString("Area Time Models"), 67, 67);
                        areaTimeModelsNode.Tag = areaTimeModels;
                        if (areaTimeModels.Count > 0)
                        {
                            areaTimeModelsNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(areaTimeModelsNode);

                        ListViewItem accessProfilesItem = new ListViewItem(Program.ResourceManager.GetString("Access Profiles"), 67);
                        accessProfilesItem.Tag = accessProfiles;
                        TreeNode accessProfilesNode = new TreeNode(Program.ResourceManager.GetString("Access Profiles"), 67, 67);
                        accessProfilesNode.Tag = accessProfiles;
                        if (accessProfiles.Count > 0)
                        {
                            accessProfilesNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(accessProfilesNode);

                        ListViewItem smartkeyProfilesItem = new ListViewItem(Program.ResourceManager.GetString("Smartkey Profiles"), 67);
                        smartkeyProfilesItem.Tag = smartkeyProfiles;
                        TreeNode smartkeyProfilesNode = new TreeNode(Program.ResourceManager.GetString("Smartkey Profiles"), 67, 67);
                        smartkeyProfilesNode.Tag = smartkeyProfiles;
                        if (smartkeyProfiles.Count > 0)
                        {
                            smartkeyProfilesNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(smartkeyProfilesNode);

                        ListViewItem usersItem = new ListViewItem(Program.ResourceManager.GetString("Users"), 67);
                        usersItem.Tag = panelUsers;
                        TreeNode usersNode = new TreeNode(Program.ResourceManager.GetString("Users"), 67, 67);
                        usersNode.Tag = panelUsers;
                        if (panelUsers.Count > 0)
                        {
                            usersNode.Nodes.Add("To Expand");
                        }
                        accessNode.Nodes.Add(usersNode);

                        // The items are added in the same order as the category nodes above, so
                        // item i and category node i stand for the same list.
                        List<ListViewItem> items = new List<ListViewItem>();
                        items.Add(permissionSetsItem);
                        items.Add(dayModelsItem);
                        items.Add(timeModelsItem);
                        items.Add(holidaysItem);
                        items.Add(areaTimeModelsItem);
                        items.Add(accessProfilesItem);
                        items.Add(smartkeyProfilesItem);
                        items.Add(usersItem);
                        accessNode.Tag = items;

                        accessNode.Expand();

                        // The supervision node's Tag comes from GetUserSupervisionDeviceList, but
                        // its children come from the five fixed slots on the root device.
                        // AppendUserSupervisionDevices skips null slots, so if only slots 1 and 4
                        // are set, the node has two children in that order.
                        TreeNode supervisionNode = new TreeNode(Program.ResourceManager.GetString("UserSupervisionLD"), 67, 67);
                        treeView.Nodes.Add(supervisionNode);
                        supervisionNode.Tag = m_Panel.GetUserSupervisionDeviceList();
                        AppendUserSupervisionDevices(m_Panel.PanelRootDevice.UserSupervisionDevice1, supervisionNode);
                        AppendUserSupervisionDevices(m_Panel.PanelRootDevice.UserSupervisionDevice2, supervisionNode);
                        AppendUserSupervisionDevices(m_Panel.PanelRootDevice.UserSupervisionDevice3, supervisionNode);
                        AppendUserSupervisionDevices(m_Panel.PanelRootDevice.UserSupervisionDevice4, supervisionNode);
                        AppendUserSupervisionDevices(m_Panel.PanelRootDevice.UserSupervisionDevice5, supervisionNode);

                        // Turning off Sorted keeps the slot order 1 to 5 instead of alphabetical
                        // order. The setting applies to the whole tree view, not just this node.
                        // The node was already added to the tree, so the null check guards only
                        // the case where no tree is attached.
                        if (supervisionNode.TreeView != null)
                        {
                            supervisionNode.TreeView.Sorted = false;
                        }
                        supervisionNode.Expand();
                    }
                    else if (treeView == m_InputsTreeView)
                    {
                        // Inputs tree: four root nodes, for points, virtual points, virtual key
                        // switches and point types. Each device group comes from its own full pass
                        // over DeviceListPP.
                        TreeNode pointsNode = new TreeNode(Program.ResourceManager.GetString("Points"), 67, 67);

                        treeView.Nodes.Add(pointsNode);

                        List<Device> pointsList = new List<Device>();
                        foreach (Device device in m_Panel.DeviceListPP)
                        {
                            // A device is listed here if it is a point but not a virtual point, or
                            // a key switch but not a virtual key switch. Virtual ones go to the
                            // two nodes below instead.
                            if ((device is PointDevice && device is VirtualPointDevice == false) ||
                                (device is KeySwitchDevice && device is VirtualKeySwitchDevice == false))
                            {
                                AppendDevice(device, pointsNode);
                                pointsList.Add(device);
                            }
                        }
                        pointsNode.Tag = pointsList;

                        pointsNode.Expand();

                        // append virtual points
                        TreeNode vpointsNode = new TreeNode(Program.ResourceManager.GetString("VirtualPoints"), 67, 67);

                        treeView.Nodes.Add(vpointsNode);

                        List<Device> vpointsList = new List<Device>();

                        // Second pass: only virtual points, in DeviceListPP order.
                        foreach (Device device in m_Panel.DeviceListPP)
                        {
                            if (device is VirtualPointDevice)
                            {
                                AppendDevice(device, vpointsNode);
                                vpointsList.Add(device);
                            }
                        }
                        vpointsNode.Tag = vpointsList;

                        vpointsNode.Expand();

                        // append virtual key switches
                        TreeNode vKeySwitchesNode = new TreeNode(Program.ResourceManager.GetString("VirtualKeySwitches"), 67, 67);

                        treeView.Nodes.Add(vKeySwitchesNode);

                        List<Device> vKeySwitchesList = new List<Device>();

                        // Third pass: only virtual key switches.
                        foreach (Device device in m_Panel.DeviceListPP)
                        {
                            if (device is VirtualKeySwitchDevice)
                            {
                                AppendDevice(device, vKeySwitchesNode);
                                vKeySwitchesList.Add(device);
                            }
                        }
                        vKeySwitchesNode.Tag = vKeySwitchesList;

                        vKeySwitchesNode.Expand();

                        // append point types
                        TreeNode ptypesNode = new TreeNode(Program.ResourceManager.GetString("PointTypes"), 67, 67);

                        // The point types root has a custom and a standard sub-node, each tagged
                        // with its own list from the panel. Their visible children, however, are
                        // sorted out of PointTypesList below, so the Tag lists and the children
                        // come from different properties.
                        treeView.Nodes.Add(ptypesNode);
                        // add custom point types list
                        TreeNode cusotmPTypesNode = new TreeNode(Program.ResourceManager.GetString("CustomPointTypes"), 67, 67);
                        ptypesNode.Nodes.Add(cusotmPTypesNode);
                        cusotmPTypesNode.Tag = m_Panel.LSCustomPointTypeList;

                        // add std point types list
                        TreeNode standardPTypesNode = new TreeNode(Program.ResourceManager.GetString("StandardPointTypes"), 67, 67);
                        ptypesNode.Nodes.Add(standardPTypesNode);
                        standardPTypesNode.Tag = m_Panel.LSStandardPointTypeList;

                        // Custom types go under the custom node. Non-custom types go under the
                        // standard node, except those with the Dual base name.
                        foreach (LSPointTypes ptype in m_Panel.PointTypesList)
                        {
                            if (ptype.Custom)
                            {
                                AppendPointTypes(ptype, cusotmPTypesNode);
                            }
                            else
                            {
                                // Never add dual point types since they cannot be manually created
                                if (ptype.LSBaseName != LSBaseNameTypes.Dual)
                                {
                                    AppendPointTypes(ptype, standardPTypesNode);
                                }
                            }
                        }

                        ptypesNode.Tag = m_Panel.PointTypesList;

                        ptypesNode.Expand();

                        // The create flags are checked in order and the first one that is true
                        // wins. If both m_bCreateLSPointType and m_bCreateVirtualPoint are true,
                        // the custom point types node is selected; if none is set, the Points node
                        // is selected.
                        if (m_bCreateLSPointType)
                        {
                            treeView.SelectedNode = cusotmPTypesNode;
                            cusotmPTypesNode.Expand();
                        }
                        else if (m_bCreateVirtualPoint)
                        {
                            treeView.SelectedNode = vpointsNode;
                            vpointsNode.Expand();
                        }
                        else if (m_bCreateVirtualKeySwitch)
                        {
                            treeView.SelectedNode = vKeySwitchesNode;
                            vKeySwitchesNode.Expand();
                        }
                        else
                        {
                            treeView.SelectedNode = pointsNode;
                            pointsNode.Expand();
                        }
                    }
                    else if (treeView == m_OutputsTreeView)
                    {
                        // Outputs tree: plain outputs and virtual outputs, each from its own pass
                        // over DeviceListPP.
                        TreeNode outputsNode = new TreeNode(Program.ResourceManager.GetString("Outputs"), 67, 67);

                        treeView.Nodes.Add(outputsNode);

                        List<Device> outputsList = new List<Device>();

                        foreach (Device device in m_Panel.DeviceListPP)
                        {
                            // CALDELIO output devices are counted as outputs here even though only the
                            // plain OutputDevice test excludes virtual outputs.
                            if ((device is OutputDevice && device is VirtualOutputDevice == false) ||
                                (device is CaldelioOutputDevice))
                            {
                                AppendDevice(device, outputsNode);
                                outputsList.Add(device);
                            }
                        }
                        outputsNode.Tag = outputsList;

                        outputsNode.Expand();

                        // append virtual outputs
                        TreeNode voutputsNode = new TreeNode(Program.ResourceManager.GetString("VirtualOutputs"), 67, 67);

                        treeView.Nodes.Add(voutputsNode);

                        List<Device> voutputsList = new List<Device>();

                        // Second pass: only virtual outputs.
                        foreach (Device device in m_Panel.DeviceListPP)
                        {
                            if (device is VirtualOutputDevice)
                            {
                                AppendDevice(device, voutputsNode);
                                voutputsList.Add(device);
                            }
                        }
                        voutputsNode.Tag = voutputsList;

                        voutputsNode.Expand();

                        // Only m_bCreateVirtualOutput decides the selection here; when it is
                        // false, the plain outputs node is selected.
                        if (m_bCreateVirtualOutput == false)
                        {
                            treeView.SelectedNode = outputsNode;
                            outputsNode.Expand();
                        }
                        else
                        {
                            treeView.SelectedNode = voutputsNode;
                            voutputsNode.Expand();
                        }
                    }
                    else if (treeView == m_SchedulesTreeView)
                    {
                        // Schedules tree: AppendSchedule is given only the action, so where its
                        // node goes is decided inside that method. The root's Tag is the panel's
                        // scheduled action list itself.
                        TreeNode schedsNode = new TreeNode(Program.ResourceManager.GetString("Schedules"), 67, 67);

                        treeView.Nodes.Add(schedsNode);

                        foreach (ScheduledAction sa in m_Panel.ScheduledActionListPP)
                        {
                            AppendSchedule(sa);
                        }

                        schedsNode.Tag = m_Panel.ScheduledActionListPP;

                        schedsNode.Expand();
                    }
                    else if (treeView == m_LPRTreeView)
                    {
                        // LPR tree: an event groups root with one child per group and that group's
                        // logging events beneath it, followed by an IP communicator root.
                        TreeNode egsNode = new TreeNode(Program.ResourceManager.GetString("PanelEventGroups"), 67, 67);

                        treeView.Nodes.Add(egsNode);

                        foreach (EventGroups eg in m_Panel.EventGroupsList)
                        {
                            TreeNode egNode = AppendEventGroups(eg, egsNode);
                            // egNode has no children yet when it is expanded here; the ExpandAll
                            // on egsNode after the loop is what opens the groups together with
                            // their events.
                            egNode.ExpandAll();
                            foreach (LoggingEvent le in eg.AllEventPP)
                            {
                                AppendLoggingEvents(le, egNode);
                            }
                        }

                        // This root is tagged with the panel's LPRMiscOptions object, not with the
                        // list of event groups.
                        egsNode.Tag = m_Panel.LPRMiscOptions;

                        egsNode.ExpandAll();

                        TreeNode ipCommNode = new TreeNode(Program.ResourceManager.GetString("IPCommunicator"), 67, 67);

                        treeView.Nodes.Add(ipCommNode);

                        // The IP receivers node is tagged with IPReceiverListPP, while its
                        // children are built from IPReceiverList.
                        TreeNode ipReceiversNode = new TreeNode(Program.ResourceManager.GetString("IPReceivers"), 67, 67);
                        ipCommNode.Nodes.Add(ipReceiversNode);
                        ipReceiversNode.Tag = m_Panel.IPCommunicator.IPReceiverListPP;
                        if (ipReceiversNode.TreeView != null)
                        {
                            ipReceiversNode.TreeView.Sorted = false;
                        }
                        foreach (IPReceiver ipReceiver in m_Panel.IPCommunicator.IPReceiverList)
                        {
                            AppendIPReceivers(ipReceiver, ipReceiversNode);
                        }

                        // The transmission path node holds the Ethernet device and then the modem
                        // device; a null device is skipped, so this node can end up with zero, one
                        // or two children.
                        TreeNode tpaNode = new TreeNode(Program.ResourceManager.GetString("IPTransmissionPath"), 67, 67);
                        List<Device> transmissionDevices = new List<Device>();
                        transmissionDevices = m_Panel.GetTransmissionPathDeviceList();
                        tpaNode.Tag = transmissionDevices;

                        ipCommNode.Nodes.Add(tpaNode);
                        AppendTransmissionDevices(m_Panel.PanelRootDevice.EthernetDevice, tpaNode);
                        AppendTransmissionDevices(m_Panel.PanelRootDevice.ModemDevice, tpaNode);

                        // Sorted is turned off again so that Ethernet stays before modem instead
                        // of being sorted by text.
                        if (tpaNode.TreeView != null)
                        {
                            tpaNode.TreeView.Sorted = false;
                        }

                        ipCommNode.Tag = m_Panel.IPCommunicator;
                        ipCommNode.ExpandAll();
                    }
                }

                // Falls back to the first root node when nothing in the tree is selected (a node
                // cleared with the tree's nodes may still be the selected one), so a non-empty
                // tree always has a selection.
                if ((treeView.SelectedNode == null || treeView.SelectedNode.TreeView != treeView) && treeView.Nodes.Count > 0)
                {
                    treeView.SelectedNode = treeView.Nodes[0];
                }

                // Need to do this since tree node selections don't generate an event.
                m_SelectedNode = treeView.SelectedNode;

                // The tree takes focus even when it was already filled, so switching back to a
                // group puts the keyboard on its tree.
                treeView.Focus(); 
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End LoadGroupBarItem");
            }
        }

        /// <summary>
        /// Meant to run before a node expands. It acts only when the first child has a null Tag,
        /// which is true of the "To Expand" placeholders but not of real nodes, since every Append
        /// helper sets a Tag. After the first expansion, later expansions therefore change nothing.
        /// </summary>
        private void LazyLoad(TreeNode node)
        {
            // I have contents
            if (node.Nodes.Count > 0)
            {
                // I'm empty
                if (node.Nodes[0].Tag == null)
                {
                    // The placeholder is removed before real children are added, so it never sits
                    // among them. If the Tag matches none of the checks below, the node is simply
                    // left with no children.
                    node.Nodes.Clear();

                    // parent device with ports
                    PortedDevice portedDevice = node.Tag as PortedDevice;
                    // A device with ports gets its port children from AppendDevicePorts.
                    if (portedDevice != null)
                    {
                        AppendDevicePorts(portedDevice, node);
                    }

                    // area (both types)
                    Area area = node.Tag as Area;
                    if (area != null)
                    {
                        // A Level2Area gets its contained areas first and its devices after them.
                        // AppendDevice relies on this order when it offsets a device's index by
                        // the number of contained areas.
                        if (area is Level2Area)
                        {
                            foreach (Area innerArea in ((Level2Area)area).ContainedAreaList)
                            {
                                AppendArea(innerArea, node);
                            }
                        }

                        foreach (Device device in area.DeviceList)
                        {
                            AppendDevice(device, node);
                        }
                    }

                    // Each List check matches only a list whose element type is exactly that type.
                    // The category items below are appended with methods that take no parent node,
                    // so those methods decide where their nodes go.
                    List<OperationSet> operationSets = node.Tag as List<OperationSet>;
                    if (operationSets != null)
                    {
                        foreach (OperationSet operationSet in operationSets)
                        {
                            AppendOperationSet(operationSet);
                        }
                    }

                    List<DayModel> dayModels = node.Tag as List<DayModel>;
                    if (dayModels != null)
                    {
                        foreach (DayModel dayModel in dayModels)
                        {
                            AppendDayModel(dayModel);
                        }
                    }

                    List<TimeModel> timeModels = node.Tag as List<TimeModel>;
                    if (timeModels != null)
                    {
                        foreach (TimeModel timeModel in timeModels)
                        {
                            AppendTimeModel(timeModel);
                        }
                    }

                    List<Holiday> holidays = node.Tag as List<Holiday>;
                    if (holidays != null)
                    {
                        foreach (Holiday holiday in holidays)
                        {
                            AppendHoliday(holiday);
                        }
                    }

                    List<AreaTimeModel> areaTimeModels = node.Tag as List<AreaTimeModel>;
                    if (areaTimeModels != null)
                    {
                        foreach (AreaTimeModel areaTimeModel in areaTimeModels)
                        {
                            AppendAreaTimeModel(areaTimeModel);
                        }
                    }

                    List<AccessProfile> accessProfiles = node.Tag as List<AccessProfile>;
                    if (accessProfiles != null)
                    {
                        foreach (AccessProfile accessProfile in accessProfiles)
                        {
                            AppendAccessProfile(accessProfile);
                        }
                    }

                    List<SmartkeyProfile> smartkeyProfiles = node.Tag as List<SmartkeyProfile>;
                    if (smartkeyProfiles != null)
                    {
                        foreach (SmartkeyProfile smartkeyProfile in smartkeyProfiles)
                        {
                            AppendSmartkeyProfile(smartkeyProfile);
                        }
                    }

                    List<PanelUser> usersList = node.Tag as List<PanelUser>;
                    if (usersList != null)
                    {
                        foreach (PanelUser user in usersList)
                        {
                            AppendUser(user);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Which ports count depends on the tree: in the areas tree only ports with
        /// EnforceParentAreaAssignment, in every other tree only Visible ports. The test depends
        /// only on the port, so either all of a port's devices are added or none are. A null port,
        /// or a port with no connected devices, adds nothing.
        /// </summary>
        private void AppendPort(Port port, TreeNode addTo)
        {
            if (port != null && port.ConnectedDeviceList.Count > 0)
            {
                foreach (Device device in port.ConnectedDeviceList)
                {
                    if ((addTo.TreeView == m_AreasTreeView && port.EnforceParentAreaAssignment)
                        || (addTo.TreeView != m_AreasTreeView && port.Visible))
                    {
                        AppendDevice(device, addTo);
                    }
                }
            }
        }

        /// <summary>
        /// A null port list is ignored. Ports are handled in list order, and each one's devices are
        /// appended after those of the ports before it.
        /// </summary>
        private void AppendPorts(IList<Port> ports, TreeNode addTo)
        {
            if (ports != null)
            {
                foreach (Port port in ports)
                {
                    AppendPort(port, addTo);
                }
            }
        }

        /// <summary>
        /// The icon is chosen from the type's base name. Inserting at Nodes.Count is the same as
        /// appending. A null point type returns null and adds nothing.
        /// </summary>
        private TreeNode AppendPointTypes(LSPointTypes pointtype, TreeNode addTo)
        {
            TreeNode node = null;

            if (pointtype != null)
            {
                int index = LSBaseNameOptions.GetImageIconIndex(pointtype.LSBaseName);

                node = new TreeNode(pointtype.Name.ToString(), index, index);

                node.Tag = pointtype;
                int nInsertIndex = addTo.Nodes.Count;

                addTo.Nodes.Insert(nInsertIndex, node);
            }

            return node;
        }

        /// <summary>
        /// The icon is the active icon for the runtime type of the group. A null group returns null
        /// and adds nothing.
        /// </summary>
        private TreeNode AppendEventGroups(EventGroups eventGroups, TreeNode addTo)
        {
            TreeNode node = null;

            if (eventGroups != null)
            {
                int index = DisplayInfo.GetActiveIconIndex(Reflection.GetType(eventGroups));

                node = new TreeNode(eventGroups.Name.ToString(), index, index);

                node.Tag = eventGroups;
                int nInsertIndex = addTo.Nodes.Count;

                addTo.Nodes.Insert(nInsertIndex, node);
            }

            return node;
        }

        /// <summary>
        /// Same pattern as for event groups; the ExpandAll applies to a node that has no children
        /// at this point.
        /// </summary>
        private TreeNode AppendLoggingEvents(LoggingEvent logEvent, TreeNode addTo)
        {
            TreeNode node = null;

            if (logEvent != null)
            {
                int index = DisplayInfo.GetActiveIconIndex(Reflection.GetType(logEvent));

                node = new TreeNode(logEvent.Name.ToString(), index, index);

                node.Tag = logEvent;
                int nInsertIndex = addTo.Nodes.Count;

                addTo.Nodes.Insert(nInsertIndex, node);

                node.ExpandAll();
            }

            return node;
        }

        /// <summary>
        /// Labelled with the receiver's ToString and appended at the end; a null receiver adds
        /// nothing.
        /// </summary>
        private TreeNode AppendIPReceivers(IPReceiver ipReceiver, TreeNode addTo)
        {
            TreeNode node = null;

            if (ipReceiver != null)
            {
                int index = DisplayInfo.GetActiveIconIndex(Reflection.GetType(ipReceiver));

                node = new TreeNode(ipReceiver.ToString(), index, index);

                node.Tag = ipReceiver;

                int nInsertIndex = addTo.Nodes.Count;

                addTo.Nodes.Insert(nInsertIndex, node);

                node.ExpandAll();
            }

            return node;
        }

        /// <summary>
        /// Unlike the helpers above, this one also checks for a null parent. Either null gives a
        /// null result and adds no node.
        /// </summary>
        private TreeNode AppendTransmissionDevices(Device device, TreeNode addTo)
        {
            TreeNode node = null;

            if (device != null && addTo != null)
            {
                int index = DisplayInfo.GetActiveIconIndex(Reflection.GetType(device));

                node = new TreeNode(device.ToString(), index, index);

                node.Tag = device;

                addTo.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Same as AppendTransmissionDevices; the caller passes a null slot directly, and this
        /// check skips it.
        /// </summary>
        private TreeNode AppendUserSupervisionDevices(Device device, TreeNode addTo)
        {
            TreeNode node = null;

            if (device != null && addTo != null)
            {
                int index = DisplayInfo.GetActiveIconIndex(Reflection.GetType(device));

                node = new TreeNode(device.ToString(), index, index);

                node.Tag = device;

                addTo.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Adds one device node, following a visibility rule, an icon rule and an insert position
        /// that depends on the group. Ported devices that have something to show get a placeholder,
        /// which LazyLoad later expands.
        /// </summary>
        private TreeNode AppendDevice(Device device, TreeNode addTo)
        {
            TreeNode node = null;

            if (device != null)
            {
                // Don't show undefined devices, unless they are connected port panels.
                if (device.ConnectedTo == null || (device.ConnectedTo != null && device.ConnectedTo.Visible))
                {
                    // The active icon is used only when the device has a port and
                    // IsConnectedToPanel is true; a device with no port always gets the inactive
                    // icon.
                    int index = (device.ConnectedTo != null && device.IsConnectedToPanel)
                        ? DisplayInfo.GetActiveIconIndex(Reflection.GetType(device))
                        : DisplayInfo.GetInactiveIconIndex(Reflection.GetType(device));

                    node = new TreeNode(device.ToString(), index, index);

                    node.Tag = device;

                    int nInsertIndex = addTo.Nodes.Count;

                    // In the hardware group, the position follows the model, not the order of the
                    // calls. A device on a single-device port goes at the index of that port among
                    // the parent's visible ports that have connected devices; for the third such
                    // port, that is index 2. A device on a multi-device port goes at its own index
                    // in that port's device list.
                    if (SelectedGroup == GroupBarTypes.Hardware)
                    {
                        // if device is connected to a port
                        if (device.ConnectedTo is SingleDevicePort)
                        {
                            // don't count multiport children as Single children
                            // addTo.Nodes.Count won't take changes to pointPort.EnforceAreaParentAssign into account
                            nInsertIndex = device.ConnectedTo.ParentDevice.GetVisiblePortsWithConnectedDevices().IndexOf(device.ConnectedTo);
                        }
                        else if (device.ConnectedTo is MultiDevicePort)
                        {
                            nInsertIndex = device.ConnectedTo.ConnectedDeviceListPP.IndexOf(device);
                        }

                        // placeholder to expand
                        if (nInsertIndex == 0 && addTo.Nodes.Count > 0 && addTo.Nodes[0].Tag == null)
                        {
                            nInsertIndex = 1;
                        }
                    }
                    else if (SelectedGroup == GroupBarTypes.Areas && addTo.Tag is Area)
                    {
                        Area area = addTo.Tag as Area;

                        nInsertIndex = area.DeviceList.IndexOf(device);

                        // add area children before devices
                        if (area is Level2Area)
                        {
                            nInsertIndex += (area as Level2Area).ContainedAreaList.Count;
                        }
                    }
                    
                    // An index past either end puts the node at that end, as Windows Forms on .NET
                    // does (Mono's Insert throws).
                    addTo.Nodes.Insert(Math.Max(0, Math.Min(nInsertIndex, addTo.Nodes.Count)), node);

                    // A placeholder is added only for a ported device that has at least one
                    // visible port with connected devices. In the areas tree, at least one of
                    // those ports must also enforce parent area assignment, which matches the
                    // filter AppendPort uses there.
                    if (device is PortedDevice && (device as PortedDevice).GetVisiblePortsWithConnectedDevices().Count > 0)
                    {
                        bool bExpand = true;
                        if (addTo.TreeView == m_AreasTreeView)
                        {
                            bExpand = false;
                            foreach (Port port in (device as PortedDevice).GetVisiblePortsWithConnectedDevices())
                            {
                                if (port.EnforceParentAreaAssignment)
                                {
                                    bExpand = true;
                                    break;
                                }
                            }
                        }

                        if (bExpand)
                        {
                            node.Nodes.Add("To Expand");
                        }
                    }
                }
            }

            return node;
        }
    }
}
