/*
 * Shows an area's arming relationships as a tree and lets the user regroup blocklock units.
 * LoadArea builds one top node with no Tag, one group node per Guid from
 * GetArmingRelationshipVisibleGroups tagged with that Guid, and a node per device tagged with its
 * DeviceContainer. Dragging a node tagged with a BlocklockUnit onto another group joins that
 * group, and dropping it on the top node makes a new group; either way the unit's GroupGuid is set
 * to match, and a group left empty is removed. A right-click menu moves a unit into a new group of
 * its own. Dragging and the menu need the loaded area's panel to be editable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Win.UI.Views
{
    public partial class AreaArmingView : IxdalinUserControl
    {
        #region Fields
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private Area m_Area;
        #endregion

        #region Properties
        public ImageList ImageList
        {
            get { return m_RelationshipsTreeView.ImageList; }
            set { m_RelationshipsTreeView.ImageList = value; }
        }
        #endregion

        #region Constructor
        public AreaArmingView()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        private void OnItemDrag(object sender, ItemDragEventArgs e)
        {
            // Drag is allowed as Move only when an area is loaded and its panel is editable;
            // otherwise the effect is None and no drop can happen.
            m_RelationshipsTreeView.DoDragDrop(e.Item, (m_Area != null && m_Area.Panel.IsEditable ? DragDropEffects.Move : DragDropEffects.None));
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // Starts as None so any failed check below refuses the drop.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeNode draggingNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if ((draggingNode != null) && (draggingNode.Tag is BlocklockUnit))
                {
                    BlocklockUnit blocklockUnit = draggingNode.Tag as BlocklockUnit;
                    Point pointTarget = m_RelationshipsTreeView.PointToClient(new Point(e.X, e.Y));
                    TreeNode nodeTarget = m_RelationshipsTreeView.GetNodeAt(pointTarget);
                    // The target must not be a unit node; it must be a group whose Guid differs
                    // from the unit's current GroupGuid, or a node without a Guid tag such as the
                    // top node.
                    if ((nodeTarget != null) && !(nodeTarget.Tag is BlocklockUnit))
                    {
                        if (!(nodeTarget.Tag is Guid) || ((Guid)nodeTarget.Tag != blocklockUnit.GroupGuid))
                        {
                            // Expanding and selecting the hovered node shows the user where the
                            // unit will land.
                            nodeTarget.Expand();
                            m_RelationshipsTreeView.SelectedNode = nodeTarget;
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
            }
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // Repeats the checks of OnDragOver before changing anything.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeNode draggingNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if ((draggingNode != null) && (draggingNode.Tag is BlocklockUnit))
                {
                    BlocklockUnit blocklockUnit = draggingNode.Tag as BlocklockUnit;
                    Point pointTarget = m_RelationshipsTreeView.PointToClient(new Point(e.X, e.Y));
                    TreeNode nodeTarget = m_RelationshipsTreeView.GetNodeAt(pointTarget);
                    if ((nodeTarget != null) && !(nodeTarget.Tag is BlocklockUnit))
                    {
                        if (!(nodeTarget.Tag is Guid) || ((Guid)nodeTarget.Tag != blocklockUnit.GroupGuid))
                        {
                            // A Guid target joins that existing group; any other target gets a new
                            // group node with a fresh Guid beneath it, which then becomes the
                            // destination.
                            if(nodeTarget.Tag is Guid)
                            {
                                blocklockUnit.GroupGuid = (Guid)nodeTarget.Tag;
                            }
                            else
                            {
                                blocklockUnit.GroupGuid = Guid.NewGuid();
                                TreeNode blocklockGroupNode = new TreeNode(Program.ResourceManager.GetString("AnyAreaArmingRelationshipGroup"), (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED, (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED);
                                blocklockGroupNode.Tag = blocklockUnit.GroupGuid;
                                nodeTarget.Nodes.Add(blocklockGroupNode);
                                nodeTarget = blocklockGroupNode;
                            }

                            // Kept before removal, since removing a node clears its Parent.
                            TreeNode draggingNodeSourceParent = draggingNode.Parent;
                            draggingNodeSourceParent.Nodes.Remove(draggingNode);
                            nodeTarget.Nodes.Add(draggingNode);
                            nodeTarget.Expand();

                            // A group emptied by the move is removed from its parent, so no empty
                            // group node remains.
                            if(draggingNodeSourceParent.Nodes.Count == 0 )
                            {
                                draggingNodeSourceParent.Parent.Nodes.Remove(draggingNodeSourceParent);
                            }
                        }
                    }
                }
            }
        }

        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A fresh menu on every click drops items from the previous click; clicks failing the
            // check below leave it empty.
            m_RelationshipsTreeView.ContextMenuStrip = new ContextMenuStrip();
            // Count > 1 requires another unit in the same group, so the unit is not already alone.
            if ((e.Button == MouseButtons.Right) && (m_Area != null && m_Area.Panel.IsEditable) && (e.Node.Tag is BlocklockUnit) && (e.Node.Parent.Nodes.Count > 1))
            {
                m_RelationshipsTreeView.SelectedNode = e.Node;
                ToolStripItem createGroup = m_RelationshipsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create New Group"), null, OnCreateGroupClick);
                // The clicked node travels on the item's Tag to OnCreateGroupClick.
                createGroup.Tag = e.Node;
            }
        }

        private void OnCreateGroupClick(object sender, EventArgs e)
        {
            TreeNode nodeSelected = (sender as ToolStripItem).Tag as TreeNode;
            if (nodeSelected != null && nodeSelected.Tag is BlocklockUnit)
            {
                (nodeSelected.Tag as BlocklockUnit).GroupGuid = Guid.NewGuid();
                TreeNode blocklockGroupNode = new TreeNode(Program.ResourceManager.GetString("AnyAreaArmingRelationshipGroup"), (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED, (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED);
                blocklockGroupNode.Tag = (nodeSelected.Tag as BlocklockUnit).GroupGuid;
                // New groups always go under the first root node, the top node LoadArea builds.
                m_RelationshipsTreeView.Nodes[0].Nodes.Add(blocklockGroupNode);

                TreeNode draggingNodeSourceParent = nodeSelected.Parent;
                draggingNodeSourceParent.Nodes.Remove(nodeSelected);
                blocklockGroupNode.Nodes.Add(nodeSelected);
                blocklockGroupNode.Expand();

                // Same empty-group cleanup as after a drop.
                if (draggingNodeSourceParent.Nodes.Count == 0)
                {
                    draggingNodeSourceParent.Parent.Nodes.Remove(draggingNodeSourceParent);
                }
            }
        }

        public void LoadArea(Area area)
        {
            m_Area = area;
            // Cleared before the null check, so loading null leaves an empty tree and no area to
            // edit.
            Clear();

            if (m_Area != null)
            {
                // Add the "ANDed" groups
                TreeNode andGroupTreeNode = new TreeNode(Program.ResourceManager.GetString("AndAreaArmingRelationshipGroup"), (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED, (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED);
                m_RelationshipsTreeView.Nodes.Add(andGroupTreeNode);

                // Get the list of visible Guids to display
                foreach (KeyValuePair<Guid, List<Device>> orGroups in m_Area.GetArmingRelationshipVisibleGroups())
                {
                    TreeNode orGroupTreeNode = new TreeNode(Program.ResourceManager.GetString("AnyAreaArmingRelationshipGroup"), (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED, (int)DisplayableType.IconIndex.BLOCKLOCK_ALL_CLOSED);
                    // This Guid is what the drag code compares with a unit's GroupGuid.
                    orGroupTreeNode.Tag = orGroups.Key;
                    andGroupTreeNode.Nodes.Add(orGroupTreeNode);

                    foreach (Device device in orGroups.Value)
                    {
                        // The icon depends on the runtime type of the device's container.
                        int iconIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(device.DeviceContainer));
                        TreeNode blocklockTreeNode = new TreeNode(device.DeviceContainer.ToString(), iconIndex, iconIndex);
                        blocklockTreeNode.Tag = device.DeviceContainer;
                        orGroupTreeNode.Nodes.Add(blocklockTreeNode);
                    }
                }

                // The whole tree is shown expanded after loading.
                andGroupTreeNode.ExpandAll();
            }
        }

        public void Clear()
        {
            m_RelationshipsTreeView.Nodes.Clear();
        }

        private void OnRelationshipsTreeViewHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // A missing help file reports the file name; any other failure is logged at error
            // level and its message shown.
            try
            {
                HelpHelper.ShowHelp(this, "RelationshipsTreeView");
            }
            catch (System.IO.FileNotFoundException exception)
            {
                ShowMessageBox(String.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), exception.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                if (m_Logger.IsErrorEnabled) { m_Logger.Error("Error diplaying help", exception); }
                ShowMessageBox(String.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exception.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    }
}
