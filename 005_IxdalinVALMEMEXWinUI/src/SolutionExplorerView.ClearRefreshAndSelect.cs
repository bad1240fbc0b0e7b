/*
 * Keeps the solution explorer's tree views in step with the panel configuration. The Add methods
 * append a node for a new domain object, add that object to the list stored in the Tag of its
 * category node, and expand that node. The Clear methods empty trees, and the Refresh methods
 * rebuild a tree only if its group is the one shown in the group bar. The Find and Select methods
 * look for the node whose Tag equals an object, lazy-loading children as they descend, then select
 * it and switch groups if needed. State shared between these paths includes m_SelectedNode, which
 * the event handlers keep current, and a fixed child-index layout under the root of the users
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms.VisualStyles;
using log4net;

using Ixdalin.Utilities;
using ComponentFactory.Krypton.Toolkit;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Domain = Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : Ixdalin.VALMEMEX.Domain.IxdalinUserControl
    {
        /// <summary>
        /// Returns null and changes nothing for a null argument. Otherwise the node is appended and
        /// the object is added to the List&lt;TimeModel&gt; held in the Tag of child 2 of the users
        /// root, so that list keeps matching the visible children. That Tag must be a
        /// List&lt;TimeModel&gt;.
        /// </summary>
        public TreeNode AddTimeModel(TimeModel timeModel)
        {
            TreeNode node = null;
            if (timeModel != null)
            {
                node = AppendTimeModel(timeModel);
                (m_UsersTreeView.Nodes[0].Nodes[2].Tag as List<TimeModel>).Add(timeModel);
                m_UsersTreeView.Nodes[0].Nodes[2].Expand();
            }
            return (node);
        }

        /// <summary>
        /// Same pattern as AddTimeModel, using child 3 of the users root, whose Tag must be a
        /// List&lt;Holiday&gt;.
        /// </summary>
        public TreeNode AddHoliday(Holiday holiday)
        {
            TreeNode node = null;
            if (holiday != null)
            {
                node = AppendHoliday(holiday);
                (m_UsersTreeView.Nodes[0].Nodes[3].Tag as List<Holiday>).Add(holiday);
                m_UsersTreeView.Nodes[0].Nodes[3].Expand();
            }
            return (node);
        }

        /// <summary>
        /// Same pattern, using child 4 of the users root, whose Tag holds the
        /// List&lt;AreaTimeModel&gt;.
        /// </summary>
        public TreeNode AddAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            TreeNode node = null;
            if (areaTimeModel != null)
            {
                node = AppendAreaTimeModel(areaTimeModel);
                (m_UsersTreeView.Nodes[0].Nodes[4].Tag as List<AreaTimeModel>).Add(areaTimeModel);
                m_UsersTreeView.Nodes[0].Nodes[4].Expand();
            }
            return (node);
        }

        /// <summary>
        /// Same pattern, using child 5 of the users root, whose Tag holds the
        /// List&lt;AccessProfile&gt;.
        /// </summary>
        public TreeNode AddAccessProfile(AccessProfile accessProfile)
        {
            TreeNode node = null;
            if (accessProfile != null)
            {
                node = AppendAccessProfile(accessProfile);
                (m_UsersTreeView.Nodes[0].Nodes[5].Tag as List<AccessProfile>).Add(accessProfile);
                m_UsersTreeView.Nodes[0].Nodes[5].Expand();
            }
            return (node);
        }

        /// <summary>
        /// The new node goes under whatever node is currently selected in the inputs tree, so the
        /// caller must have selected the intended parent first. The node returned was built before
        /// the inputs tree is cleared and reloaded at the end of this method.
        /// </summary>
        public TreeNode AddPointTypes(LSPointTypes lsp)
        {
            TreeNode node = null;
            if (lsp != null)
            {
                TreeNode pointNode = m_InputsTreeView.SelectedNode;
                node = AppendPointTypes(lsp, pointNode);
                try
                {
                    // If the panel rejects the point type, the exception is logged and the user
                    // sees the maximum-count message, whatever the actual exception was. Execution
                    // then continues to the reload below.
                    ValmemexSession.CurrentPanel.AddPointTypes(lsp);

                }
                catch (Exception e)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error Adding Point Type", e);
                    }
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("MaximumPointTypeCountExceededMessage")), Program.ResourceManager.GetString("CouldNotAddPointTypeCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                // The flag is true only while the inputs tree is cleared and reloaded, so
                // LoadGroupBarItem can tell this reload apart from others. It runs whether or not
                // the panel accepted the point type.
                m_bCreateLSPointType = true;
                ClearInputs();
                LoadGroupBarItem();
                m_bCreateLSPointType = false;
            }
            return (node);
        }

        /// <summary>
        /// Adds the receiver under the LPR node that holds the receiver list. That node's Tag must
        /// be a List&lt;IPReceiver&gt;, and the new receiver is added to it.
        /// </summary>
        public TreeNode AddIPReceiver(IPReceiver ipReceiver)
        {
            TreeNode node = null;
            TreeNode ipcomNode = null;
            if (ipReceiver != null)
            {
                // When the LPR tree is missing or has no selection, there is no node to add the
                // receiver under, and null is returned.
                if (m_LPRTreeView != null && m_LPRTreeView.SelectedNode != null)
                {
                    ipcomNode = m_LPRTreeView.SelectedNode;
                    // If a receiver itself is selected, its parent list node is used instead, so
                    // the new receiver becomes a sibling rather than a child. For example, with
                    // "Receivers > R1" and R1 selected, the new node goes under "Receivers".
                    if (ipcomNode.Tag is IPReceiver)
                        ipcomNode = ipcomNode.Parent;
                    node = AppendIPReceivers(ipReceiver, ipcomNode);

                    (ipcomNode.Tag as List<IPReceiver>).Add(ipReceiver);
                    // ExpandAll opens the whole subtree of the list node, not just its first
                    // level.
                    ipcomNode.ExpandAll();
                }
            }
            return (node);
        }

        /// <summary>
        /// Same pattern as the other users-tree adds, using child 6, whose Tag holds the
        /// List&lt;SmartkeyProfile&gt;.
        /// </summary>
        public TreeNode AddSmartkeyProfile(SmartkeyProfile smartkeyProfile)
        {
            TreeNode node = null;
            if (smartkeyProfile != null)
            {
                node = AppendSmartkeyProfile(smartkeyProfile);
                (m_UsersTreeView.Nodes[0].Nodes[6].Tag as List<SmartkeyProfile>).Add(smartkeyProfile);
                m_UsersTreeView.Nodes[0].Nodes[6].Expand();
            }
            return (node);
        }

        /// <summary>
        /// Users are inserted rather than appended. Instead of adding to the existing Tag list, the
        /// Tag of child 7 is replaced with a freshly sorted list taken from the user's BelongsTo
        /// object. The sort flag passed is the negation of DebugSolutionExplorer.
        /// </summary>
        public TreeNode AddUser(PanelUser user)
        {
            TreeNode node = null;
            if (user != null)
            {
                node = InsertUser(user);
                m_UsersTreeView.Nodes[0].Nodes[7].Tag = user.BelongsTo.GetPanelUserSortedList(!Program.ApplicationOverrides.DebugSolutionExplorer);
                m_UsersTreeView.Nodes[0].Nodes[7].Expand();
            }
            return (node);
        }

        /// <summary>
        /// The schedules tree has its list in the Tag of its first root node, not in a nested
        /// child.
        /// </summary>
        public TreeNode AddSchedule(ScheduledAction sked)
        {
            TreeNode node = null;
            if (sked != null)
            {
                // Order matters for the return value: the node is created before the object is
                // recorded in the root's list.
                node = AppendSchedule(sked);
                (m_SchedulesTreeView.Nodes[0].Tag as List<ScheduledAction>).Add(sked);
                m_SchedulesTreeView.Nodes[0].Expand();
            }
            return (node);
        }

        /// <summary>
        /// Empties all seven group trees without reloading any of them. Each Clear method skips a
        /// tree field that is still null.
        /// </summary>
        public void Clear()
        {
            ClearHardware();
            ClearAreas();
            ClearUsers();
            ClearInputs();
            ClearOutputs();
            ClearSchedules();
            ClearLPR();
        }

        /// <summary>
        /// Only the nodes are removed. The TreeView control itself and its event wiring stay in
        /// place for the next load.
        /// </summary>
        public void ClearHardware()
        {
            if (m_HardwareTreeView != null)
                m_HardwareTreeView.Nodes.Clear();
        }

        public void ClearAreas()
        {
            if (m_AreasTreeView != null)
                m_AreasTreeView.Nodes.Clear();
        }

        public void ClearUsers()
        {
            if (m_UsersTreeView != null)
                m_UsersTreeView.Nodes.Clear();
        }

        public void ClearInputs()
        {
            if (m_InputsTreeView != null)
                m_InputsTreeView.Nodes.Clear();
        }

        public void ClearOutputs()
        {
            if (m_OutputsTreeView != null)
                m_OutputsTreeView.Nodes.Clear();
        }

        public void ClearSchedules()
        {
            if (m_SchedulesTreeView != null)
                m_SchedulesTreeView.Nodes.Clear();
        }

        public void ClearLPR()
        {
            if (m_LPRTreeView != null)
                m_LPRTreeView.Nodes.Clear();
        }

        /// <summary>
        /// The hardware tree is always emptied, but it is reloaded here only when Hardware is the
        /// active group. Otherwise it stays empty until LoadGroupBarItem runs for it, for example
        /// from OnMainGroupBarItemSelected.
        /// </summary>
        public void RefreshHardware()
        {
            ClearHardware();

            if (SelectedGroup == GroupBarTypes.Hardware)
                LoadGroupBarItem();
        }

        /// <summary>
        /// Same clear-then-conditional-reload rule as RefreshHardware, for the Areas group.
        /// </summary>
        public void RefreshAreas()
        {
            ClearAreas();

            if (SelectedGroup == GroupBarTypes.Areas)
                LoadGroupBarItem();
        }

        /// <summary>
        /// Same rule for the Users group. Any nodes returned earlier by the users-tree Add methods
        /// are removed from the tree by the clear.
        /// </summary>
        public void RefreshUsers()
        {
            ClearUsers();

            if (SelectedGroup == GroupBarTypes.Users)
                LoadGroupBarItem();
        }

        /// <summary>
        /// The inputs tree corresponds to the group value Points, not a group named Inputs.
        /// </summary>
        public void RefreshInputs()
        {
            ClearInputs();

            if (SelectedGroup == GroupBarTypes.Points)
            {
                LoadGroupBarItem();
            }
        }

        /// <summary>
        /// Same rule for the outputs tree and the Outputs group.
        /// </summary>
        public void RefreshOutputs()
        {
            ClearOutputs();

            if (SelectedGroup == GroupBarTypes.Outputs)
            {
                LoadGroupBarItem();
            }
        }

        /// <summary>
        /// Same rule for the schedules tree.
        /// </summary>
        public void RefreshSchedules()
        {
            ClearSchedules();

            if (SelectedGroup == GroupBarTypes.Schedules)
                LoadGroupBarItem();
        }

        /// <summary>
        /// Same rule for the LPR tree and the LPR group.
        /// </summary>
        public void RefreshLPR()
        {
            ClearLPR();

            if (SelectedGroup == GroupBarTypes.LPR)
                LoadGroupBarItem();
        }

        /// <summary>
        /// Returns null when obj or findIn is null. Matching uses Tag.Equals(obj), so it follows
        /// the Equals override of the tag's type.
        /// </summary>
        private TreeNode Find(object obj, TreeNodeCollection findIn, bool recursive)
        {
            if (obj != null && findIn != null)
            {
                // Every node at the current level is checked before any subtree is entered. With
                // findIn = [A (child X), B (Tag = obj)], the search returns B without descending
                // into A.
                foreach (TreeNode node in findIn)
                {
                    if (node.Tag != null && node.Tag.Equals(obj))
                        return node;
                }

                if (recursive)
                {
                    foreach (TreeNode node in findIn)
                    {
                        // Children are lazily loaded before each descent, so a recursive search
                        // that finds nothing loads the entire tree beneath findIn.
                        LazyLoad(node);
                        TreeNode result = Find(obj, node.Nodes, recursive);
                        if (result != null)
                            return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks first at the remembered selection and its subtree, then at the whole active tree
        /// view. m_SelectedNode is dereferenced directly, so a node must have been selected before
        /// this is called.
        /// </summary>
        public TreeNode FindObject(object obj)
        {
            TreeNode foundNode = null;
            if (m_SelectedNode.Tag != null && m_SelectedNode.Tag.Equals(obj))
            {
                foundNode = m_SelectedNode;
            }
            else
            {
                foundNode = Find(obj, m_SelectedNode.Nodes, true);
            }
            if (foundNode == null)
            {
                // The fallback searches the entire active tree again, including the subtree just
                // searched, so a match outside the selection is still found.
                foundNode = Find(obj, SelectedTreeView.Nodes, true);
            }
            return foundNode;
        }

        /// <summary>
        /// Searches only the active group's tree and never switches groups. When no node matches,
        /// the selection is unchanged.
        /// </summary>
        public void SelectObjectInCurrentGroup(object obj)
        {
            TreeNode node = Find(obj, SelectedTreeView.Nodes, true);
            if (node != null)
            {
                // Selecting through node.TreeView targets whichever control owns the match.
                // Select() then gives that control focus, which also fires OnTreeViewGotFocus.
                node.TreeView.SelectedNode = node;
                node.TreeView.SelectedNode.Expand();
                node.TreeView.Select();
            }
        }

        /// <summary>
        /// Only the direct children of parentNode are searched, because recursive is false.
        /// LazyLoad runs first so those children exist even if the parent was never expanded.
        /// </summary>
        public void SelectObject(object obj, TreeNode parentNode)
        {
            if (obj != null && parentNode != null)
            {
                // Swap Port with contained device for selection find
                if (obj is Port && (obj as Port).ConnectedDeviceList.Count > 0)
                    obj = (obj as Port).ConnectedDeviceList[0];

                LazyLoad(parentNode);

                TreeNode foundNode = Find(obj, parentNode.Nodes, false);

                if (foundNode != null)
                {
                    parentNode.TreeView.SelectedNode = foundNode;
                    parentNode.TreeView.SelectedNode.Expand();
                    parentNode.TreeView.Select();
                }
            }
        }

        /// <summary>
        /// Picks the tree from the runtime type of obj, loads it, and searches it recursively. Only
        /// when a node is found does it switch the group bar, scroll the node into view and select
        /// it. If nothing matches, the tree is still loaded but the selection and group stay as
        /// they were.
        /// </summary>
        public void SelectObject(object obj)
        {

            // The branches are tested in order, so an object matching several of these type tests
            // takes the first branch that applies.
            if ((obj is Area) || (obj is InternalProgramUI))
            {
                if (m_AreasTreeView != null)
                {
                    // The tree is loaded before the search so Find walks freshly built nodes.
                    LoadGroupBarItem(m_AreasTreeView);

                    TreeNode node = Find(obj, m_AreasTreeView.Nodes, true);
                    if (node != null)
                    {
                        // EnsureVisible expands the node's ancestors and scrolls to it, so a match
                        // deep in a collapsed branch becomes visible before it is selected.
                        this.SelectedGroup = GroupBarTypes.Areas;
                        node.EnsureVisible();
                        m_AreasTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is OperationSet || obj is DayModel || obj is TimeModel || obj is Holiday || obj is AreaTimeModel || obj is AccessProfile || obj is SmartkeyProfile
                || obj is PanelUser)
            {
                // All user-related configuration types, including day models and operation sets,
                // live in the users tree.
                if (m_UsersTreeView != null)
                {
                    LoadGroupBarItem(m_UsersTreeView);

                    TreeNode node = Find(obj, m_UsersTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Users;
                        node.EnsureVisible();
                        m_UsersTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is ScheduledAction)
            {
                if (m_SchedulesTreeView != null)
                {
                    LoadGroupBarItem(m_SchedulesTreeView);

                    TreeNode node = Find(obj, m_SchedulesTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Schedules;
                        node.EnsureVisible();
                        m_SchedulesTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is GenericLogicalDevice || obj is VirtualKeySwitchDevice)
            {
                if (m_InputsTreeView != null)
                {
                    LoadGroupBarItem(m_InputsTreeView);

                    TreeNode node = Find(obj, m_InputsTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Points;
                        node.EnsureVisible();
                        m_InputsTreeView.SelectedNode = node;
                        return;
                    }
                    else
                    {
                        if (m_HardwareTreeView != null)
                        {
                            LoadGroupBarItem(m_HardwareTreeView);
                            node = Find(obj, m_HardwareTreeView.Nodes, true);

                            if (node != null)
                            {
                                this.SelectedGroup = GroupBarTypes.Hardware;
                                node.EnsureVisible();
                                m_HardwareTreeView.SelectedNode = node;
                                return;
                            }
                        }
                    }
                }
            }
            else if (obj is VirtualOutputDevice)
            {
                if (m_OutputsTreeView != null)
                {
                    LoadGroupBarItem(m_OutputsTreeView);

                    TreeNode node = Find(obj, m_OutputsTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Outputs;
                        node.EnsureVisible();
                        m_OutputsTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if ((obj is LPRMiscOptions) || (obj is LoggingEvent))
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is IPCommunicator)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is IPReceiver)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is WirelessModemDevice)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is EthernetDevice)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is UserSupervisionDevice)
            {
                if (m_UsersTreeView != null)
                {
                    LoadGroupBarItem(m_UsersTreeView);

                    TreeNode node = Find(obj, m_UsersTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Users;
                        node.EnsureVisible();
                        m_UsersTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is EventGroups)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode node = Find(obj, m_LPRTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        node.EnsureVisible();
                        m_LPRTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else if (obj is List<IPReceiver>)
            {
                if (m_LPRTreeView != null)
                {
                    LoadGroupBarItem(m_LPRTreeView);

                    TreeNode listNode = null;
                    foreach (TreeNode ipcomNode in m_LPRTreeView.Nodes)
                    {
                        if (ipcomNode.Tag is IPCommunicator)
                        {
                            foreach (TreeNode node in ipcomNode.Nodes)
                            {
                                if (node.Tag is List<IPReceiver>)
                                {
                                    listNode = node;
                                    // The break leaves only the inner loop, so the outer loop
                                    // keeps going. With several communicators, listNode ends up as
                                    // the list node of the last communicator that has one.
                                    break;
                                }
                            }
                        }
                    }

                    if (listNode != null)
                    {
                        this.SelectedGroup = GroupBarTypes.LPR;
                        listNode.EnsureVisible();
                        m_LPRTreeView.SelectedNode = listNode;
                        return;
                    }
                }
            }
            else if (obj is LSPointTypes)
            {
                // Point types are searched in the inputs tree, where AddPointTypes places them
                // under point nodes.
                if (m_InputsTreeView != null)
                {
                    LoadGroupBarItem(m_InputsTreeView);

                    TreeNode node = Find(obj, m_InputsTreeView.Nodes, true);
                    if (node != null)
                    {
                        this.SelectedGroup = GroupBarTypes.Points;
                        node.EnsureVisible();
                        m_InputsTreeView.SelectedNode = node;
                        return;
                    }
                }
            }
            else
            {
                // Any other non-null object is looked up in the hardware tree. A null object
                // reaches this branch and does nothing.
                if (obj != null)
                {
                    if (m_HardwareTreeView != null)
                    {
                        LoadGroupBarItem(m_HardwareTreeView);
                        TreeNode node = Find(obj, m_HardwareTreeView.Nodes, true);

                        if (node != null)
                        {
                            this.SelectedGroup = GroupBarTypes.Hardware;
                            node.EnsureVisible();
                            m_HardwareTreeView.SelectedNode = node;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The inputs and outputs context menus are rebuilt after the copy, so they are constructed
        /// against the updated clipboard contents.
        /// </summary>
        public void CopyToClipboard(ICopyPaste obj)
        {
            Ixdalin.VALMEMEX.Application.Clipboard.Copy(obj);
            InitInputsContextMenu();
            InitOutputsContextMenu();
        }
        #region Events

        /// <summary>
        /// The active group's tree is loaded before GroupSelected is raised, so handlers see
        /// populated nodes.
        /// </summary>
        private void OnMainGroupBarItemSelected(object sender, System.EventArgs e)
        {
            LoadGroupBarItem();

            if (GroupSelected != null)
            {
                GroupSelected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Records the node so FindObject and the focus handler can use it, then reports the
        /// selection with the flag set to true.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            m_SelectedNode = e.Node;
            if (NodeSelected != null)
            {
                NodeSelected(this, new NodeSelectedEventArgs(m_SelectedNode, true));
            }
        }

        /// <summary>
        /// When focus returns, the remembered node is reported again with the flag false, and no
        /// selection change takes place. Nothing is raised if nothing has been selected yet.
        /// </summary>
        private void OnTreeViewGotFocus(object sender, System.EventArgs e)
        {
            if ((NodeSelected != null) && (m_SelectedNode != null))
            {
                NodeSelected(this, new NodeSelectedEventArgs(m_SelectedNode, false));
            }
        }
        #endregion
    }
}
