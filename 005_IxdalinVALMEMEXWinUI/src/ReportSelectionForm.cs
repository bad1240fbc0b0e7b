/*
 * Shows a dialog in which the user ticks sections of a panel's configuration in a checkbox tree
 * and picks a summary or a detailed report, then turns the ticked sections into an ordered list of
 * domain objects for the caller. The Load handler builds the tree and tags each selectable leaf
 * with a key string; grouping nodes carry no tag. Ticking a node by mouse or keyboard pushes its
 * state down to all descendants and recomputes each ancestor from its children. When OK is
 * clicked, the tree is walked depth-first, and each ticked, tagged node is expanded through one of
 * two key switches, one per report type. Both switches read from the panel assigned to Panel, so
 * it must be set before OK, and the caller reads ReportObjects and ReportType after the dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Lets the user select the sections of a panel that should be included in a report.
    /// </summary>
    public class ReportSelectionForm : IxdalinForm
    {
        /// <summary>
        /// Source of every object collected on OK; only the Panel setter assigns it, so it has to
        /// be set before the user confirms, because every tagged section reads from it.
        /// </summary>
        private MapSecurityPanel m_Panel;
        private System.ComponentModel.IContainer components;
        private Label m_InstructionLabel;
        private TreeView m_TreeView;
        private Button m_OkButton;
        private Button m_CancelButton;
        private RadioButton m_SummaryRadioButton;
        private RadioButton m_DetailsRadioButton;
        /// <summary>
        /// Result of the last OK click, in tree order. OnOkButtonClick replaces the list instance
        /// instead of clearing it, so a reference taken from ReportObjects before a later click
        /// keeps the earlier contents.
        /// </summary>
        private List<object> m_ReportObjects = new List<object>();

        public MapSecurityPanel Panel
        {
            get
            {
                return m_Panel;
            }

            set
            {
                m_Panel = value;
            }
        }

        /// <summary>
        /// Read live from the radio buttons rather than stored, so it reflects the dialog's final
        /// state after it closes; whenever Summary is not checked the answer is Details.
        /// </summary>
        public ReportTypes ReportType
        {
            get
            {
                if (m_SummaryRadioButton.Checked == true)
                {
                    return ReportTypes.Summary;
                }
                else
                {
                    return ReportTypes.Details;
                }
            }
        }

        /// <summary>
        /// Empty until OK is clicked; OnOkButtonClick sets DialogResult.OK only when this list ends
        /// up with at least one entry.
        /// </summary>
        public List<object> ReportObjects
        {
            get
            {
                return m_ReportObjects;
            }
        }

        /// <summary>
        /// Chooses which switch OnOkButtonClick uses: Summary mostly yields whole collections as
        /// single entries, Details yields the individual items.
        /// </summary>
        public enum ReportTypes
        {
            Summary,
            Details
        }

        public ReportSelectionForm()
        {
            // Creates the controls with designer captions and wires the Load and OK click
            // handlers; Localize must run after it because it overwrites those captions.
            InitializeComponent();

            Localize();

            // The tree is still empty at this point, so no check events can arrive before Load
            // fills it.
            m_TreeView.AfterCheck += OnTreeViewAfterCheck;
        }

        /// <summary>
        /// Replaces every designer caption with a resource string looked up through
        /// Program.ResourceManager by plain keys such as Summary or OK.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("ReportSelectionFormTitle");

            m_InstructionLabel.Text = Program.ResourceManager.GetString("ReportSelectionInstructionLabelText");
            m_SummaryRadioButton.Text = Program.ResourceManager.GetString("Summary");
            m_DetailsRadioButton.Text = Program.ResourceManager.GetString("Details");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Builds the checkbox tree under a single root whose children are either selectable leaves
        /// or untagged grouping nodes. Each leaf's Tag is the key that GetSummaryObjects and
        /// GetDetailsObjects switch on, so a Tag must match a case label exactly, or that leaf
        /// contributes nothing. Insertion order of the nodes is the order in which the sections
        /// appear in ReportObjects.
        /// </summary>
        private void ReportSelectionForm_Load(object sender, EventArgs e)
        {
            #region general information node
            // The root has no Tag, so when it is ticked the collectors descend into every child;
            // ticking it by hand also ticks all leaves through CheckAllNodes.
            TreeNode generalNode = m_TreeView.Nodes.Add(Program.ResourceManager.GetString("All"));

            TreeNode hardwareNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("Hardware"));
            hardwareNode.Tag = "Hardware";

            TreeNode areasNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("Areas"));
            areasNode.Tag = "Areas";

            TreeNode internalProgramNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("InternalPrograms"));
            internalProgramNode.Tag = "InternalPrograms";

            // users and access
            TreeNode userAccessNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("Access"));

            // The same string is used as resource key and as Tag here and for several leaves
            // below; only the Tag is compared in the switches, so it must keep matching the case
            // labels even if the caption key changes.
            TreeNode operationSetNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Permission Sets"));
            operationSetNode.Tag = "Permission Sets";

            TreeNode dayModelNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Day Models"));
            dayModelNode.Tag = "Day Models";

            TreeNode timeModelNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Time Models"));
            timeModelNode.Tag = "Time Models";

            TreeNode holidayNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Holidays"));
            holidayNode.Tag = "Holidays";

            TreeNode areaTimeModelNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Area Time Models"));
            areaTimeModelNode.Tag = "Area Time Models";

            TreeNode accessProfileNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Access Profiles"));
            accessProfileNode.Tag = "Access Profiles";

            TreeNode smartkeyProfileNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Smartkey Profiles"));
            smartkeyProfileNode.Tag = "Smartkey Profiles";

            TreeNode userNode = userAccessNode.Nodes.Add(Program.ResourceManager.GetString("Users"));
            userNode.Tag = "Users";

            // Expansion only affects what is shown, not what is selected or collected.
            userAccessNode.Expand();

            // user supervision by LD
            TreeNode userSupervisionByLD = generalNode.Nodes.Add(Program.ResourceManager.GetString("UserSupervisionLD"));
            // A leaf despite the Expand call below; it collects the five user supervision devices
            // of the root device.
            userSupervisionByLD.Tag = "UserSupervisionLD";
            userSupervisionByLD.Expand();

            TreeNode scheduledActionsNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("Schedules"));
            scheduledActionsNode.Tag = "Schedules";

            generalNode.Expand();
            #endregion

            #region panel event configuration
            // Still a child of the root even though it is added after generalNode.Expand(); like
            // the point type, virtual device and communicator groups below, it has no Tag and only
            // groups leaves.
            TreeNode panelEventsNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("PanelEventGroups"));

            // Alarm
            TreeNode alarmEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.Alarm));
            // Event group captions come from EventGroupNameOptions instead of resources, while the
            // Tags stay fixed keys such as AlarmGroup that the collectors map back to
            // EventGroupNameTypes values.
            alarmEventsNode.Tag = "AlarmGroup";

            // trouble
            TreeNode troubleEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.Trouble));
            troubleEventsNode.Tag = "TroubleGroup";

            // system events
            TreeNode systemEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.System));
            systemEventsNode.Tag = "SystemGroup";

            // arm/disarm events
            TreeNode armdisarmEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.ArmDisarm));
            armdisarmEventsNode.Tag = "ArmDisarmGroup";

            // operation events
            TreeNode operationEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.Operation));
            operationEventsNode.Tag = "OperationGroup";

            TreeNode maintenanceEventsNode = panelEventsNode.Nodes.Add(EventGroupNameOptions.ConvertToString(EventGroupNameTypes.Maintenance));
            maintenanceEventsNode.Tag = "MaintenanceGroup";

            panelEventsNode.Expand();
            #endregion

            #region point types
            TreeNode pointTypeNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("PointTypes"));

            TreeNode stdPointTypeNode = pointTypeNode.Nodes.Add(Program.ResourceManager.GetString("StandardPointTypes"));
            // The Tag differs from the resource key here (StandardPointTypes against
            // StandardPointType); only the Tag is compared in the switches.
            stdPointTypeNode.Tag = "StandardPointType";

            TreeNode custPointTypeNode = pointTypeNode.Nodes.Add(Program.ResourceManager.GetString("CustomPointTypes"));
            custPointTypeNode.Tag = "CustomPointType";

            pointTypeNode.Expand();
            #endregion

            #region virtual devices
            TreeNode virtualDevicesNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("VirtualDevices"));

            TreeNode virtualPointsNode = virtualDevicesNode.Nodes.Add(Program.ResourceManager.GetString("VirtualPoints"));
            virtualPointsNode.Tag = "VirtualPointType";

            TreeNode virtualOutputsNode = virtualDevicesNode.Nodes.Add(Program.ResourceManager.GetString("VirtualOutputs"));
            virtualOutputsNode.Tag = "VirtualOutputType";

            TreeNode virtualKeySwitchesNode = virtualDevicesNode.Nodes.Add(Program.ResourceManager.GetString("VirtualKeySwitches"));
            virtualKeySwitchesNode.Tag = "VirtualKeySwitchType";

            virtualDevicesNode.Expand();
            #endregion

            #region comms
            TreeNode commsNode = generalNode.Nodes.Add(Program.ResourceManager.GetString("IPCommunicator"));

            TreeNode ipReceiverNode = commsNode.Nodes.Add(Program.ResourceManager.GetString("IPReceivers"));
            ipReceiverNode.Tag = "IPReceiver";

            TreeNode ipModuleNode = commsNode.Nodes.Add(Program.ResourceManager.GetString("IPTransmissionPath"));
            // Tagged TransmissionDevice although captioned by the IPTransmissionPath resource; it
            // collects the root device's Ethernet and modem devices.
            ipModuleNode.Tag = "TransmissionDevice";

            commsNode.Expand();
            #endregion
            // Scrolls so the root node is in view once the groups above have been expanded.
            generalNode.EnsureVisible();
        }

        /// <summary>
        /// Sets the node and every descendant to the given state, depth first; a null node does
        /// nothing. Assigning Checked raises AfterCheck with TreeViewAction.Unknown, which
        /// OnTreeViewAfterCheck ignores, so this recursion is not re-entered. The equality test
        /// skips nodes already in the target state, so those raise no event at all.
        /// </summary>
        private static void CheckAllNodes(TreeNode node, bool check)
        {
            if (node != null)
            {
                if (node.Checked != check)
                {
                    node.Checked = check;
                }

                foreach (TreeNode childNode in node.Nodes)
                {
                    CheckAllNodes(childNode, check);
                }
            }
        }

        /// <summary>
        /// Makes a parent ticked exactly when all of its children are ticked, then repeats one
        /// level up until the root. Example: with seven of the eight access leaves ticked, ticking
        /// the eighth ticks Access, and the root then becomes ticked only if every other root child
        /// is ticked as well; unticking any leaf unticks every ancestor. The Checked assignment
        /// raises AfterCheck with the Unknown action, which the handler ignores.
        /// </summary>
        private static void UpdateParentNode(TreeNode node)
        {
            if (node != null && node.Parent != null)
            {
                // check if all childs are checked
                TreeNode tmpNode = node.Parent.FirstNode;
                // Starts true so the parent ends up ticked when no unticked child is found; the
                // scan begins at the parent's first child, so the changed node itself is included.
                bool checkParent = true;
                while (tmpNode != null)
                {
                    if (tmpNode.Checked == false)
                    {
                        checkParent = false;

                        // One unticked child decides the result, so the scan stops early.
                        break;
                    }

                    tmpNode = tmpNode.NextNode;
                }

                if (node.Parent.Checked != checkParent)
                {
                    node.Parent.Checked = checkParent;
                }

                // Recursion ends at the root, whose Parent is null.
                UpdateParentNode(node.Parent);
            }
        }

        /// <summary>
        /// Reacts only to user actions. The programmatic changes made by the two helpers arrive
        /// with TreeViewAction.Unknown and are ignored, which keeps the cascade from looping.
        /// Re-setting e.Node itself inside CheckAllNodes is skipped by that method's equality test.
        /// </summary>
        private void OnTreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            if ((e.Action == TreeViewAction.ByKeyboard) ||
                (e.Action == TreeViewAction.ByMouse))
            {
                CheckAllNodes(e.Node, e.Node.Checked);

                UpdateParentNode(e.Node);
            }
        }

        /// <summary>
        /// Depth-first collection of a visible port's devices for the detailed report. A port is
        /// skipped entirely when it is null, hidden or has no connected devices. Only CALDELIO ports add
        /// themselves. Each device is followed by its coupler container or LED table, when present,
        /// and then by everything under its own ports. The order of the result is the report's
        /// order.
        /// </summary>
        private List<object> GetDetailsObjects(Port port)
        {
            List<object> result = new List<object>();

            if (port != null &&
                port.Visible == true &&
                port.ConnectedDeviceList.Count > 0)
            {
                if (port is CALDELIOPort)
                {
                    result.Add(port);
                }

                foreach (Device device in port.ConnectedDeviceList)
                {
                    result.Add(device);
                    // Type test followed by a cast; the coupler container and the LED table list
                    // are each added as one object, not expanded.
                    if (device is CALDELIOExtendedCoupler &&
                        (device as CALDELIOExtendedCoupler).ConnectedDeviceContainer != null)
                    {
                        result.Add((device as CALDELIOExtendedCoupler).ConnectedDeviceContainer);
                    }

                    if (device is EMIL120Device &&
                        (device as EMIL120Device).ConnectedLEDTableList != null)
                    {
                        result.Add((device as EMIL120Device).ConnectedLEDTableList);
                    }

                    // Only ported devices have ports to descend into; the recursion ends at ports
                    // that are hidden or have no devices.
                    PortedDevice portedDevice = device as PortedDevice;
                    if (portedDevice != null)
                    {
                        foreach (Port portTemp in portedDevice.PortList)
                        {
                            result.AddRange(GetDetailsObjects(portTemp));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Expands one tree node into individual report items for a detailed report. A ticked node
        /// with a Tag adds the items for its section. Any other node, ticked or not, passes the
        /// request to its children, so a ticked grouping node such as the root collects all its
        /// tagged leaves, while an unticked leaf adds nothing because it has no children. A Tag
        /// without a matching case adds nothing.
        /// </summary>
        private List<object> GetDetailsObjects(TreeNode node)
        {
            List<object> result = new List<object>();

            if (node != null)
            {
                if (node.Checked == true &&
                    node.Tag != null)
                {
                    string checkNodeName = node.Tag.ToString();
                    
                    switch (checkNodeName)
                    {
                        // general information
                        case "Hardware":
                            // The panel object heads the hardware section, followed by the device
                            // tree under each port of the root device; the cast requires
                            // PanelRootDevice to be a PortedDevice.
                            result.Add(m_Panel);

                            foreach (Port port in ((PortedDevice)m_Panel.PanelRootDevice).PortList)
                            {
                                result.AddRange(GetDetailsObjects(port));
                            }
                            break;

                        case "Areas":
                            // Adds the control panel area and then each entry of AreaList as a
                            // flat sequence, whereas the summary starts from the top-level areas
                            // and recurses into contained areas.
                            result.Add(m_Panel.ControlPanelArea);

                            foreach (Level2Area level2Area in m_Panel.AreaList)
                            {
                                result.Add(level2Area);
                            }
                            break;

                        case "Permission Sets":
                            foreach (OperationSet operationSet in m_Panel.OperationSetList)
                            {
                                result.Add(operationSet);
                            }
                            break;

                        case "Day Models":
                            foreach (DayModel dayModel in m_Panel.DayModelList)
                            {
                                result.Add(dayModel);
                            }
                            break;

                        case "Time Models":
                            foreach (TimeModel timeModel in m_Panel.TimeModelList)
                            {
                                result.Add(timeModel);
                            }
                            break;

                        case "Holidays":
                            foreach (Holiday holiday in m_Panel.HolidayList)
                            {
                                result.Add(holiday);
                            }
                            break;

                        case "Area Time Models":
                            foreach (AreaTimeModel areaTimeModel in m_Panel.AreaTimeModelList)
                            {
                                result.Add(areaTimeModel);
                            }
                            break;

                        case "Access Profiles":
                            foreach (AccessProfile accessProfile in m_Panel.AccessProfileList)
                            {
                                result.Add(accessProfile);
                            }
                            break;

                        case "Smartkey Profiles":
                            foreach (SmartkeyProfile smartkeyProfile in m_Panel.SmartkeyProfileList)
                            {
                                result.Add(smartkeyProfile);
                            }
                            break;

                        case "Users":
                            foreach (PanelUser panelUser in m_Panel.PanelUserList)
                            {
                                // Only accounts of type User are reported; other account types in
                                // PanelUserList are skipped, as in the summary branch.
                                if (panelUser.AccountType == UserAccountTypes.User)
                                {
                                    result.Add(panelUser);
                                }
                            }
                            break;

                        case "Schedules":
                            foreach (ScheduledAction scheduledAction in m_Panel.ScheduledActionList)
                            {
                                result.Add(scheduledAction);
                            }
                            break;

                        // panel event configuration
                        case "AlarmGroup":
                            {
                                // The braces around each event case give eventGroups its own
                                // scope, which lets every following case declare the same name.
                                // The group of the matching type is looked up, and each of its
                                // events is added individually.
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.Alarm;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        case "TroubleGroup":
                            {
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.Trouble;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        case "SystemGroup":
                            {
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.System;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        case "ArmDisarmGroup":
                            {
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.ArmDisarm;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        case "OperationGroup":
                            {
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.Operation;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        case "MaintenanceGroup":
                            {
                                EventGroups eventGroups = m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg)
                                {
                                    return eg.EventGroupNameType == EventGroupNameTypes.Maintenance;
                                });

                                foreach (LoggingEvent loggingEvent in eventGroups.AllEvent)
                                {
                                    result.Add(loggingEvent);
                                }

                                break;
                            }

                        // point types
                        case "StandardPointType":
                            foreach (LSPointTypes standardPointType in m_Panel.LSStandardPointTypeList)
                            {
                                result.Add(standardPointType);
                            }

                            break;

                        case "CustomPointType":
                            foreach (LSPointTypes customPointType in m_Panel.LSCustomPointTypeList)
                            {
                                result.Add(customPointType);
                            }

                            break;

                        // virtual devices
                        case "VirtualPointType":
                            foreach (VirtualPointDevice virtualPointDevice in m_Panel.VirtualPointList)
                            {
                                result.Add(virtualPointDevice);
                            }
                            break;

                        case "VirtualOutputType":
                            foreach (VirtualOutputDevice virtualOutputDevice in m_Panel.VirtualOutputList)
                            {
                                result.Add(virtualOutputDevice);
                            }
                            break;

                        case "VirtualKeySwitchType":
                            foreach (VirtualKeySwitchDevice virtualKeySwitchDevice in m_Panel.VirtualKeySwitchList)
                            {
                                result.Add(virtualKeySwitchDevice);
                            }
                            break;

                        // utilities
                        case "InternalPrograms":
                            // Each InternalProgramUI entry is added on its own, without the list
                            // entry that the summary adds first.
                            foreach (InternalProgramUI internalProgram in m_Panel.InternalProgramUIList)
                            {
                                result.Add(internalProgram);
                            }

                            break;

                        // ip communicator
                        case "IPReceiver":
                            // Reads IPReceiverList here, while the summary adds IPReceiverListPP
                            // as one object.
                            foreach (IPReceiver receiver in m_Panel.IPCommunicator.IPReceiverList)
                            {
                                result.Add(receiver);
                            }
                            break;

                        // special group to show transmission devices
                        case "TransmissionDevice":
                            // Both devices are added as read, Ethernet first and then modem; the
                            // summary branch adds the same two.
                            result.Add(m_Panel.PanelRootDevice.EthernetDevice);
                            result.Add(m_Panel.PanelRootDevice.ModemDevice);
                            break;
                    
                        // user supervision by LD
                        case "UserSupervisionLD":
                            // All five supervision devices are added in numeric order, and the
                            // summary adds the same five.
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice1);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice2);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice3);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice4);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice5);
                            break;
                    }
                }
                else
                {
                    // Reached for unticked nodes and for untagged grouping nodes; leaves have no
                    // children, so an unticked leaf returns an empty list.
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        result.AddRange(GetDetailsObjects(childNode));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Summary counterpart of the port walk. It keeps the same visibility and empty-port checks
        /// and still adds CALDELIO ports, but it lists only ported devices, skipping plain devices
        /// as well as coupler containers and LED tables, and recurses into each listed device's
        /// ports. Example: a visible CALDELIO port with one plain device and one ported device
        /// yields the port and the ported device, followed by whatever that device's ports add.
        /// </summary>
        private List<object> GetSummaryObjects(Port port)
        {
            List<object> result = new List<object>();

            if (port != null &&
                port.Visible == true &&
                port.ConnectedDeviceList.Count > 0)
            {
                if (port is CALDELIOPort)
                {
                    result.Add(port);
                }

                foreach (Device device in port.ConnectedDeviceList)
                {
                    PortedDevice portedDevice = device as PortedDevice;
                    if (portedDevice != null)
                    {
                        result.Add(portedDevice);
                        foreach (Port portTemp in portedDevice.PortList)
                        {
                            result.AddRange(GetSummaryObjects(portTemp));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Pre-order flattening of an area and, for level 2 areas, every area nested inside it.
        /// Example: area A containing B, which contains C, gives A, B, C. A null area yields an
        /// empty list, and an area that is not a Level2Area is added without descent.
        /// </summary>
        private List<object> GetSummaryObjects(Area area)
        {
            List<object> result = new List<object>();

            if (area != null)
            {
                result.Add(area);

                Level2Area level2Area = area as Level2Area;
                if (level2Area != null)
                {
                    foreach (Level2Area containedArea in level2Area.ContainedAreaList)
                    {
                        result.AddRange(GetSummaryObjects(containedArea));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Summary counterpart of the details switch with the same pass-through rule for unticked
        /// and untagged nodes, but most sections add a whole collection as a single entry instead
        /// of its elements.
        /// </summary>
        private List<object> GetSummaryObjects(TreeNode node)
        {
            List<object> result = new List<object>();

            if (node != null)
            {
                if (node.Checked == true &&
                    node.Tag != null)
                {
                    string checkNodeName = node.Tag.ToString();

                    switch (checkNodeName)
                    {
                        // Unlike the details branch, the panel object itself is not added, only
                        // the port hierarchy below the root device.
                        case "Hardware":
                            foreach (Port port in ((PortedDevice)m_Panel.PanelRootDevice).PortList)
                            {
                                result.AddRange(GetSummaryObjects(port));
                            }
                            break;

                        case "Areas":
                            // Adds the list of the control panel area plus the top-level areas as
                            // one entry, then each of those areas with its nested areas
                            // individually, so the list entry comes first and the flattened area
                            // tree follows it.
                            List<Area> areaList = new List<Area>();

                            areaList.Add(m_Panel.ControlPanelArea);
                            foreach (Level2Area level2Area in m_Panel.GetTopLevelAreaList())
                            {
                                areaList.Add(level2Area);
                            }

                            result.Add(areaList);
                            foreach (Area area in areaList)
                            {
                                result.AddRange(GetSummaryObjects(area));
                            }
                            break;

                        case "Permission Sets":
                            // Each case from here down to Schedules adds the panel's collection
                            // object as one entry.
                            result.Add(m_Panel.OperationSetListPP);
                            break;

                        case "Day Models":
                            result.Add(m_Panel.DayModelListPP);
                            break;

                        case "Time Models":
                            result.Add(m_Panel.TimeModelListPP);
                            break;

                        case "Holidays":
                            result.Add(m_Panel.HolidayListPP);
                            break;

                        case "Area Time Models":
                            result.Add(m_Panel.AreaTimeModelListPP);
                            break;

                        case "Access Profiles":
                            result.Add(m_Panel.AccessProfileListPP);
                            break;

                        case "Smartkey Profiles":
                            result.Add(m_Panel.SmartkeyProfileListPP);
                            break;

                        case "Users":
                            // Builds a new list with only the User accounts, so that the filtered
                            // set can be added as one entry like the other collections.
                            List<PanelUser> panelUserList = new List<PanelUser>();
                        
                            foreach (PanelUser panelUser in m_Panel.PanelUserList)
                            {
                                if (panelUser.AccountType == UserAccountTypes.User)
                                {
                                    panelUserList.Add(panelUser);
                                }
                            }

                            result.Add(panelUserList);
                            break;

                        case "Schedules":
                            result.Add(m_Panel.ScheduledActionListPP);
                            break;

                        case "AlarmGroup":
                            // Adds the matching event group object itself rather than its events;
                            // the following group cases do the same for their types.
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Alarm; }));
                            break;

                        case "TroubleGroup":
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Trouble; }));
                            break;

                        case "SystemGroup":
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.System; }));
                            break;

                        case "ArmDisarmGroup":
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.ArmDisarm; }));
                            break;

                        case "OperationGroup":
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Operation; }));
                            break;

                        case "MaintenanceGroup":
                            result.Add(m_Panel.EventGroupsListPP.Find(delegate(EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Maintenance; }));
                            break;

                        // Point type and virtual device lists are added as they are, one entry per
                        // list.
                        case "StandardPointType":
                            result.Add(m_Panel.LSStandardPointTypeList);
                            break;

                        case "CustomPointType":
                            result.Add(m_Panel.LSCustomPointTypeList);
                            break;

                        case "VirtualPointType":
                            result.Add(m_Panel.VirtualPointList);
                            break;

                        case "VirtualOutputType":
                            result.Add(m_Panel.VirtualOutputList);
                            break;

                        case "VirtualKeySwitchType":
                            result.Add(m_Panel.VirtualKeySwitchList);
                            break;

                        case "InternalPrograms":
                            // Copies the programs into a new list and adds that list as one entry,
                            // then adds each program again individually, so every program occurs
                            // both inside the list and on its own.
                            List<InternalProgramUI> internalProgramList = new List<InternalProgramUI>();
                            foreach (InternalProgramUI internalProgramUI in m_Panel.InternalProgramUIList)
                            {
                                internalProgramList.Add(internalProgramUI);
                            }

                            result.Add(internalProgramList);
                            foreach (InternalProgramUI internalProgram in internalProgramList)
                            {
                                result.Add(internalProgram);
                            }

                            break;

                        case "IPReceiver":
                            result.Add(m_Panel.IPCommunicator.IPReceiverListPP);
                            break;

                        // special group to show transmission devices
                        case "TransmissionDevice":
                            result.Add(m_Panel.PanelRootDevice.EthernetDevice);
                            result.Add(m_Panel.PanelRootDevice.ModemDevice);

                            break;

                        // user supervision by LD
                        case "UserSupervisionLD":
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice1);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice2);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice3);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice4);
                            result.Add(m_Panel.PanelRootDevice.UserSupervisionDevice5);
                            break;
                    }
                }
                else
                {
                    // Same descent as in the details walk: unticked or untagged nodes pass the
                    // request to their children.
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        result.AddRange(GetSummaryObjects(childNode));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds ReportObjects from the tree and closes the dialog. DialogResult starts as
        /// Cancel and becomes OK only if at least one object was collected, so a selection that
        /// yields nothing closes the dialog as if it had been cancelled. Summary is checked by
        /// default; if neither button were checked, nothing would be collected and the result would
        /// be Cancel.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // A new list on every click, so results of an earlier click never carry over.
            m_ReportObjects = new List<object>();

            DialogResult = DialogResult.Cancel;

            if (m_SummaryRadioButton.Checked == true)
            {
                // Walks every top-level node in order; with the single root built in Load this
                // covers the whole tree, and collection order follows node order.
                foreach (TreeNode childNode in m_TreeView.Nodes)
                {
                    m_ReportObjects.AddRange(GetSummaryObjects(childNode));
                }
            }
            else if (m_DetailsRadioButton.Checked == true)
            {
                foreach (TreeNode childNode in m_TreeView.Nodes)
                {
                    m_ReportObjects.AddRange(GetDetailsObjects(childNode));
                }
            }

            if (m_ReportObjects.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }

            // The OK button has no DialogResult of its own, so the form is closed here with the
            // value set above.
            Close();
        }

        /// <summary>
        /// Disposes the components container when disposing and there is one, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls; the captions set here are replaced by Localize. It
        /// also wires the Load and OK click handlers. The Cancel button's DialogResult together
        /// with the form's CancelButton property let both that button and the Escape key close the
        /// dialog with Cancel, while OK relies on OnOkButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            m_InstructionLabel = new System.Windows.Forms.Label();
            m_TreeView = new System.Windows.Forms.TreeView();
            m_OkButton = new System.Windows.Forms.Button();
            m_CancelButton = new System.Windows.Forms.Button();
            m_SummaryRadioButton = new System.Windows.Forms.RadioButton();
            m_DetailsRadioButton = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            // 
            // m_InstructionLabel
            // 
            m_InstructionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            m_InstructionLabel.Location = new System.Drawing.Point(0, 0);
            m_InstructionLabel.Name = "m_InstructionLabel";
            m_InstructionLabel.Padding = new System.Windows.Forms.Padding(10);
            m_InstructionLabel.Size = new System.Drawing.Size(534, 36);
            m_InstructionLabel.TabIndex = 0;
            m_InstructionLabel.Text = "Please select sections that should be included in the report.";
            // 
            // m_TreeView
            // 
            m_TreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            m_TreeView.CheckBoxes = true;
            m_TreeView.Location = new System.Drawing.Point(0, 36);
            m_TreeView.Name = "m_TreeView";
            m_TreeView.Size = new System.Drawing.Size(534, 308);
            m_TreeView.TabIndex = 1;
            // 
            // m_OkButton
            // 
            m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            m_OkButton.Location = new System.Drawing.Point(351, 368);
            m_OkButton.Name = "m_OkButton";
            m_OkButton.Size = new System.Drawing.Size(75, 23);
            m_OkButton.TabIndex = 4;
            m_OkButton.Text = "&OK";
            m_OkButton.UseVisualStyleBackColor = true;
            m_OkButton.Click += new System.EventHandler(OnOkButtonClick);
            // 
            // m_CancelButton
            // 
            m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_CancelButton.Location = new System.Drawing.Point(435, 368);
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Size = new System.Drawing.Size(75, 23);
            m_CancelButton.TabIndex = 5;
            m_CancelButton.Text = "&Cancel";
            m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_SummaryRadioButton
            // 
            m_SummaryRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            m_SummaryRadioButton.AutoSize = true;
            m_SummaryRadioButton.Checked = true;
            m_SummaryRadioButton.Location = new System.Drawing.Point(18, 370);
            m_SummaryRadioButton.Name = "m_SummaryRadioButton";
            m_SummaryRadioButton.Size = new System.Drawing.Size(68, 17);
            m_SummaryRadioButton.TabIndex = 2;
            m_SummaryRadioButton.TabStop = true;
            m_SummaryRadioButton.Text = "Summary";
            m_SummaryRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_DetailsRadioButton
            // 
            m_DetailsRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            m_DetailsRadioButton.AutoSize = true;
            m_DetailsRadioButton.Location = new System.Drawing.Point(136, 372);
            m_DetailsRadioButton.Name = "m_DetailsRadioButton";
            m_DetailsRadioButton.Size = new System.Drawing.Size(57, 17);
            m_DetailsRadioButton.TabIndex = 3;
            m_DetailsRadioButton.Text = "Details";
            m_DetailsRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReportSelectionForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_CancelButton;
            ClientSize = new System.Drawing.Size(534, 414);
            Controls.Add(m_DetailsRadioButton);
            Controls.Add(m_SummaryRadioButton);
            Controls.Add(m_CancelButton);
            Controls.Add(m_OkButton);
            Controls.Add(m_TreeView);
            Controls.Add(m_InstructionLabel);
            Name = "ReportSelectionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Report Selection";
            Load += new System.EventHandler(ReportSelectionForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
