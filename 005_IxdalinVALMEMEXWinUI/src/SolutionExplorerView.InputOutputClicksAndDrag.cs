/*
 * Builds the right-click context menus for the inputs, outputs, schedules and IP receiver tree
 * views, and decides which drag-and-drop moves are allowed. Each click handler first runs the same
 * operator permission check, then selects the clicked node, clears the tree's shared
 * ContextMenuStrip and refills it from the node's Tag and text and from whether m_Panel is
 * editable. Menu items carry the clicked TreeNode, a type or an AreaDevice in their Tag so that
 * the click handlers they point at know their target. The clipboard top item, read with
 * Clipboard.Peek, decides whether a Paste entry is offered. Drag handlers only allow Move when an
 * area or device lands on a node that can accept it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Clipboard = Ixdalin.VALMEMEX.Application.Clipboard;

#endregion

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SolutionExplorerView : IxdalinUserControl
    {
        #region Event Handling Methods

        /// <summary>
        /// Builds the inputs tree menu in three cases: nodes tagged with a point type, the point
        /// type category nodes matched by their localized text, and other nodes of an editable or a
        /// read-only panel.
        /// </summary>
        private void OnInputsTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The permission check runs on every mouse click, left or right, before the button is
            // tested. When a panel and operator are set and the operator has either of the two
            // user-management rights, a message box is shown and no menu is built.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // Without a loaded panel the click does nothing, and the menu left over from the
                // last right click is not cleared.
                if (m_Panel != null)
                {
                    LazyLoad(e.Node);
                    m_InputsTreeView.SelectedNode = e.Node;

                    // The same ContextMenuStrip is refilled on every right click, so it must be
                    // emptied first or entries from earlier nodes would pile up.
                    m_InputsTreeView.ContextMenuStrip.Items.Clear();

                    // Point type nodes return early and never reach the shared Refresh at the end;
                    // a standard (non-custom) point type therefore gets an empty menu.
                    var pointType = e.Node.Tag as LSPointTypes;
                    if (pointType != null)
                    {
                        if (pointType.Custom)
                        {
                            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreatePointTypeClick);
                            var item = m_InputsTreeView.ContextMenuStrip.Items.Add(
                                                  string.Format(Program.ResourceManager.GetString("Delete ITEM"), pointType),
                                                  null,
                                                  OnRemovePointTypeClick);
                            // The node is stored in the Tag so OnRemovePointTypeClick knows which
                            // point type node was chosen.
                            item.Tag = e.Node;
                            item.Enabled = true;

                            // Copy is offered only when the clipboard accepts this point type.
                            if (Clipboard.CanCopy(pointType))
                            {
                                var copyItem = m_InputsTreeView.ContextMenuStrip.Items.Add(
                                                        string.Format(Program.ResourceManager.GetString("Copy ITEM"), pointType),
                                                        null,
                                                        OnCopyPointTypeToClipboardClick);
                                copyItem.Tag = e.Node;
                            }

                            m_InputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                        }
                        // The category nodes are matched by comparing the node text with the same
                        // localized resource strings, so a tree built with other texts would fall
                        // through to the later branches.
                        return;
                    }
                    else if (e.Node.Text == Program.ResourceManager.GetString("PointTypes") ||
                        e.Node.Text == Program.ResourceManager.GetString("CustomPointTypes") ||
                        e.Node.Text == Program.ResourceManager.GetString("StandardPointTypes"))
                    {
                        // Only the custom category gets Create, Paste and Refresh; the
                        // all-point-types and standard category nodes return with an empty menu.
                        if (e.Node.Text == Program.ResourceManager.GetString("CustomPointTypes"))
                        {
                            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreatePointTypeClick);
                            // Paste is offered only when the clipboard can paste and its top item
                            // is a point type, so a copied device never shows Paste here.
                            if (Clipboard.CanPaste() && Clipboard.Peek() is LSPointTypes)
                            {
                                m_InputsTreeView.ContextMenuStrip.Items.Add(
                                                      Program.ResourceManager.GetString("Paste"),
                                                      null,
                                                      OnPastePointTypeFromClipboardClick);
                            }

                            m_InputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                        }
                        return;
                    }
                    else if (m_Panel.IsEditable)
                    {
                        if (e.Node.Text == Program.ResourceManager.GetString("Points"))
                        {
                            var menuItem = (ToolStripMenuItem)m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateInputClick);
                            // ShortcutKeyDisplayString only shows the Insert key text beside the
                            // item and binds no key itself.
                            menuItem.ShortcutKeyDisplayString = Program.ResourceManager.GetString("InsertKeyDisplayName");
                        }
                        else if (e.Node.Text == Program.ResourceManager.GetString("VirtualPoints"))
                        {
                            var menuItem = (ToolStripMenuItem)m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateVirtualPointClick);
                            menuItem.ShortcutKeyDisplayString = Program.ResourceManager.GetString("InsertKeyDisplayName");
                        }
                        else if (e.Node.Text == Program.ResourceManager.GetString("VirtualKeySwitches"))
                        {
                            m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateVirtualKeySwitchClick);
                        }

                        // Adds the Assign submenu before Delete so it shows near the top for
                        // connected devices; it adds nothing for non-device nodes.
                        AddAreasToContextMenu(e.Node);

                        var device = e.Node.Tag as Device;
                        if (device != null)
                        {
                            var menuItem = m_InputsTreeView.ContextMenuStrip.Items.Add(
                                              string.Format(Program.ResourceManager.GetString("Delete ITEM"), device),
                                              null,
                                              OnRemoveDeviceClick);
                            // Delete is greyed out while the device is connected to something
                            // whose Locked flag is set; an unconnected device can always be
                            // deleted.
                            menuItem.Enabled = device.ConnectedTo == null || !device.ConnectedTo.Locked;
                            menuItem.Tag = e.Node;

                            if (Clipboard.CanCopy(device))
                            {
                                var copyItem = m_InputsTreeView.ContextMenuStrip.Items.Add(
                                                        string.Format(Program.ResourceManager.GetString("Copy ITEM"), device),
                                                        null,
                                                        OnCopyDeviceToClipboardClick);
                                copyItem.Tag = e.Node;
                            }
                        }
                        else if (((Clipboard.Peek() is PointDevice || Clipboard.Peek() is KeySwitchDevice) && !(Clipboard.Peek() is VirtualPointDevice) && e.Node.Text == Program.ResourceManager.GetString("Points")) ||
                                 (Clipboard.Peek() is VirtualPointDevice && e.Node.Text == Program.ResourceManager.GetString("VirtualPoints")) ||
                                 (Clipboard.Peek() is VirtualKeySwitchDevice && e.Node.Text == Program.ResourceManager.GetString("VirtualKeySwitches")))
                        {
                            m_InputsTreeView.ContextMenuStrip.Items.Add(
                                                  Program.ResourceManager.GetString("Paste"),
                                                  null,
                                                  OnPasteDeviceFromClipboardClick);
                        }

                        m_InputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                    else
                    {
                        // A panel that is not editable still gets a Create entry wired to point
                        // type creation, followed by Refresh.
                        m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreatePointTypeClick);
                    }

                    // Refresh is the last entry for every path that did not return early.
                    m_InputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                }
            }
        }

        /// <summary>
        /// Builds the outputs tree menu; unlike the inputs tree there is no point type branch, and
        /// a read-only panel gets only Refresh.
        /// </summary>
        private void OnOutputsTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same operator permission check as the inputs tree, run on any mouse button before
            // the right-click test.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (m_Panel != null)
                {
                    LazyLoad(e.Node);
                    m_OutputsTreeView.SelectedNode = e.Node;

                    // The strip is shared across clicks, so it is cleared before being refilled.
                    m_OutputsTreeView.ContextMenuStrip.Items.Clear();

                    if (m_Panel.IsEditable)
                    {
                        if (e.Node.Text == Program.ResourceManager.GetString("Outputs"))
                        {
                            // The Create entry on the Outputs node is a submenu whose items all
                            // call OnCreateOutputClick, which tells them apart only through the
                            // Type kept in each Tag.
                            var menuItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Create"));

                            menuItem.DropDownItems.Add(
                                DisplayInfo.GetDisplayName(typeof(LEDOutputDevice)),
                                null,
                                OnCreateOutputClick).Tag = typeof(LEDOutputDevice);
                            menuItem.DropDownItems.Add(
                                DisplayInfo.GetDisplayName(typeof(BellOutputDevice)),
                                null,
                                OnCreateOutputClick).Tag = typeof(BellOutputDevice);
                            // This item and the bell item above carry the same Tag type, and the
                            // strobe pair further down does the same; within a pair only the
                            // displayed text differs.
                            menuItem.DropDownItems.Add(
                                GlobalizedResourceManager.GetString("SirenOnReportFailure"),
                                null,
                                OnCreateOutputClick).Tag = typeof(BellOutputDevice);

                            menuItem.DropDownItems.Add(
                                DisplayInfo.GetDisplayName(typeof(ControlOutputDevice)),
                                null,
                                OnCreateOutputClick).Tag = typeof(ControlOutputDevice);
                            menuItem.DropDownItems.Add(
                                DisplayInfo.GetDisplayName(typeof(StrobeOutputDevice)),
                                null,
                                OnCreateOutputClick).Tag = typeof(StrobeOutputDevice);
                            menuItem.DropDownItems.Add(
                                GlobalizedResourceManager.GetString("StrobeOnReportFailure"),
                                null,
                                OnCreateOutputClick).Tag = typeof(StrobeOutputDevice);

                            m_OutputsTreeView.ContextMenuStrip.Items.Add(menuItem);
                        }
                        else if (e.Node.Text == Program.ResourceManager.GetString("VirtualOutputs"))
                        {
                            // Virtual outputs get a single Create item with the Insert key text
                            // shown beside it.
                            var menuItem = (ToolStripMenuItem)m_OutputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateVirtualOutputClick);
                            menuItem.ShortcutKeyDisplayString = Program.ResourceManager.GetString("InsertKeyDisplayName");
                        }

                        // Adds the Assign submenu for a connected device node and nothing for
                        // category nodes.
                        AddAreasToContextMenu(e.Node);

                        var device = e.Node.Tag as Device;
                        if (device != null)
                        {
                            var menuItem = m_OutputsTreeView.ContextMenuStrip.Items.Add(
                                              string.Format(Program.ResourceManager.GetString("Delete ITEM"), device),
                                              null,
                                              OnRemoveDeviceClick);
                            // Same lock rule as the inputs tree: Delete is enabled unless the
                            // device's connection is Locked.
                            menuItem.Enabled = device.ConnectedTo == null || !device.ConnectedTo.Locked;
                            menuItem.Tag = e.Node;

                            if (Clipboard.CanCopy(device))
                            {
                                var copyItem = m_OutputsTreeView.ContextMenuStrip.Items.Add(
                                                        string.Format(Program.ResourceManager.GetString("Copy ITEM"), device),
                                                        null,
                                                        OnCopyDeviceToClipboardClick);
                                copyItem.Tag = e.Node;
                            }
                        }
                        else if ((Clipboard.Peek() is OutputDevice && !(Clipboard.Peek() is VirtualOutputDevice) && e.Node.Text == Program.ResourceManager.GetString("Outputs")) ||
                                 (Clipboard.Peek() is VirtualOutputDevice && e.Node.Text == Program.ResourceManager.GetString("VirtualOutputs")))
                        {
                            m_OutputsTreeView.ContextMenuStrip.Items.Add(
                                                  Program.ResourceManager.GetString("Paste"),
                                                  null,
                                                  OnPasteDeviceFromClipboardClick);
                        }

                        m_OutputsTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }

                    m_OutputsTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                }
            }
        }

        /// <summary>
        /// Builds the schedules tree menu: an editable panel always gets Create, a node holding a
        /// scheduled action also gets Delete, and every panel gets Refresh.
        /// </summary>
        private void OnSchedulesTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same operator permission check, run on any mouse button.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (m_Panel != null)
                {
                    LazyLoad(e.Node);
                    m_SchedulesTreeView.SelectedNode = e.Node;

                    // Cleared first because the strip is reused on every right click.
                    m_SchedulesTreeView.ContextMenuStrip.Items.Clear();

                    if (m_Panel.IsEditable)
                    {
                        m_SchedulesTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateScheduleClick);

                        // Only nodes whose Tag is a ScheduledAction can be deleted; category nodes
                        // get only Create.
                        var action = e.Node.Tag as ScheduledAction;
                        if (action != null)
                        {
                            var menuItem = (ToolStripMenuItem)m_SchedulesTreeView.ContextMenuStrip.Items.Add(
                                              string.Format(Program.ResourceManager.GetString("Delete ITEM"), action),
                                              null,
                                              OnRemoveScheduleClick);
                            menuItem.Tag = e.Node;
                            // Shows the Delete key text only; setting ShortcutKeyDisplayString
                            // binds no key.
                            menuItem.ShortcutKeyDisplayString = Program.ResourceManager.GetString("DeleteKeyDisplayName");
                        }

                        m_SchedulesTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }

                    m_SchedulesTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                }
            }
        }

        /// <summary>
        /// Handles Insert and Delete in the IP receiver tree while an editable panel is loaded,
        /// raising the CreateIPReceiver and DeleteIPReceiver events instead of touching the model
        /// itself.
        /// </summary>
        private void OnLPRTreeViewKeyUp(object sender, KeyEventArgs e)
        {
            // Same operator permission check; it runs on every key release, not only Insert or
            // Delete.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            if ((m_Panel != null) && m_Panel.IsEditable)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    var view = sender as TreeView;
                    // Insert requires the sender tree to have a selected node, but the receiver
                    // test below reads the Tag of m_SelectedNode, so the two must point at the
                    // same node.
                    if ((view != null) && (view.SelectedNode != null))
                    {
                        // Create is raised both for the receiver list node and for a single
                        // receiver node, matching where the context menu offers Create.
                        if ((m_SelectedNode.Tag is List<IPReceiver>) || (m_SelectedNode.Tag is IPReceiver))
                        {
                            CreateIPReceiver.Invoke(sender, new EventArgs());
                        }
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // The Tag is cast with as, so subscribers receive null when the selected node
                    // is not a single receiver. Focus then goes back to SelectedTreeView so
                    // further keys reach the tree.
                    DeleteIPReceiver?.Invoke(this, m_SelectedNode.Tag as IPReceiver);
                    SelectedTreeView.Focus();
                }
            }
        }

        /// <summary>
        /// Builds the IP receiver tree menu, only for the receiver list node and receiver nodes of
        /// an editable panel; every other node gets an empty menu, without Refresh.
        /// </summary>
        private void OnLPRTreeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same operator permission check, run on any mouse button.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (m_Panel != null)
                {
                    LazyLoad(e.Node);
                    m_LPRTreeView.SelectedNode = e.Node;

                    // Cleared before refilling because the strip is shared across clicks.
                    m_LPRTreeView.ContextMenuStrip.Items.Clear();

                    if (m_Panel.IsEditable)
                    {
                        if ((e.Node.Tag is List<IPReceiver>) || (e.Node.Tag is IPReceiver))
                        {
                            var createItem = (ToolStripMenuItem)m_LPRTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Create"), m_ImageList.Images[CreateIconIndex], OnCreateIPReceiverClick);
                            // Unlike the other trees this sets ShortcutKeys, not just the display
                            // text, giving Create the Insert key, which OnLPRTreeViewKeyUp also
                            // handles.
                            createItem.ShortcutKeys = Keys.Insert;

                            var ipReceiver = e.Node.Tag as IPReceiver;
                            // A receiver node gets Delete and, if the clipboard accepts it, Copy;
                            // the list node can get Paste instead, so the two never show together.
                            if (ipReceiver != null)
                            {
                                var menuItem = (ToolStripMenuItem)m_LPRTreeView.ContextMenuStrip.Items.Add(
                                    string.Format(Program.ResourceManager.GetString("Delete ITEM"), ipReceiver), null, OnRemoveIPReceiverClick);
                                menuItem.Tag = e.Node;
                                menuItem.ShortcutKeys = Keys.Delete;

                                if (Clipboard.CanCopy(ipReceiver))
                                {
                                    var copyItem = (ToolStripMenuItem)m_LPRTreeView.ContextMenuStrip.Items.Add(
                                                    string.Format(Program.ResourceManager.GetString("Copy ITEM"), ipReceiver),
                                                    null,
                                                    OnCopyIPReceiverToClipboardClick);
                                    copyItem.Tag = e.Node;
                                }
                            }
                            else if (Clipboard.Peek() is IPReceiver && Clipboard.CanPaste())
                            {
                                var pasteItem = (ToolStripMenuItem)m_LPRTreeView.ContextMenuStrip.Items.Add(
                                                      Program.ResourceManager.GetString("Paste"),
                                                      null,
                                                      OnPasteIPReceiverFromClipboardClick);
                                pasteItem.Tag = e.Node;
                            }

                            m_LPRTreeView.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                            m_LPRTreeView.ContextMenuStrip.Items.Add(Program.ResourceManager.GetString("Refresh"), m_ImageList.Images[6], OnRefreshClick);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an Assign submenu for a device connected to something; unconnected devices and
        /// non-device nodes get no entry. The item is added even when disabled, so it shows greyed
        /// out.
        /// </summary>
        private void AddAreasToContextMenu(TreeNode deviceNode)
        {
            var device = deviceNode.Tag as Device;

            if ((device != null) && device.ConnectedTo != null)
            {
                var menuItem = new ToolStripMenuItem(string.Format(Program.ResourceManager.GetString("Assign ITEM To"), deviceNode.Text));
                // The submenu is enabled only for a device with no area that CanAssignToArea(null)
                // accepts; an enabled item lists the control panel area first, then every
                // top-level area the device may join together with all of its sub-areas.
                menuItem.Enabled = device.Area == null && device.CanAssignToArea(null);
                if (menuItem.Enabled)
                {
                    // Each entry's Tag pairs the target area with the device, which OnAssignClick
                    // reads.
                    menuItem.DropDownItems.Add(m_Panel.ControlPanelArea.ToString(), null, OnAssignClick).Tag = new AreaDevice(m_Panel.ControlPanelArea, deviceNode.Tag as Device);

                    foreach (Level2Area area in m_Panel.GetTopLevelAreaList())
                    {
                        // Only top-level areas are tested with CanAssignToArea; once one passes,
                        // its sub-areas are added by the recursion without their own test.
                        if (device.CanAssignToArea(area))
                        {
                            AddAreasToContextSubMenu(area, deviceNode.Tag as Device, menuItem);
                        }
                    }
                }

                deviceNode.TreeView.ContextMenuStrip.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Adds the area and then, depth first, every descendant to the same flat dropdown. For
        /// example, area A with sub-areas B and C, where B contains D, gives entries in the order
        /// A, B, D, C.
        /// </summary>
        private void AddAreasToContextSubMenu(Level2Area area, Device device, ToolStripMenuItem assignTo)
        {
            assignTo.DropDownItems.Add(area.ToString(), null, OnAssignClick).Tag = new AreaDevice(area, device);

            foreach (Level2Area subarea in area.ContainedAreaList)
            {
                AddAreasToContextSubMenu(subarea, device, assignTo);
            }
        }

        /// <summary>
        /// The main group bar refuses every drag, so nothing can be dropped onto it.
        /// </summary>
        private void OnMainGroupBarDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void OnMainGroupBarDragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Drags from the general tree views start with no allowed effect, so no target can accept
        /// them.
        /// </summary>
        private void OnTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            (sender as TreeView).DoDragDrop(e.Item, DragDropEffects.None);
        }

        /// <summary>
        /// Area tree drags allow Move only while an editable panel is loaded; otherwise the drag
        /// starts but cannot drop anywhere.
        /// </summary>
        private void OnAreaTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            (sender as TreeView).DoDragDrop(e.Item, m_Panel != null && m_Panel.IsEditable ? DragDropEffects.Move : DragDropEffects.None);
        }

        /// <summary>
        /// Decides the drag effect over the areas tree and selects the hovered node as visible
        /// feedback whenever a move is allowed. The effect starts as None, so any failed test
        /// leaves the drop refused.
        /// </summary>
        private void OnAreasTreeViewDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            // Only data carried as a TreeNode is considered; other drag payloads stay refused.
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString()))
            {
                var sourceTreeNode = e.Data.GetData(typeof(TreeNode).ToString()) as TreeNode;
                if (sourceTreeNode != null)
                {
                    if (sourceTreeNode.Tag is Area)
                    {
                        var sourceArea = sourceTreeNode.Tag as Area;

                        // Drag coordinates are in screen space and must be converted to client
                        // coordinates before GetNodeAt can find the node under the cursor.
                        var clientPoint = m_AreasTreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
                        var targetTreeNode = m_AreasTreeView.GetNodeAt(clientPoint);
                        // An area may not drop on itself. The target must be an area, or the area
                        // list node when the source is a Level2Area that has a parent (moving it
                        // to the top level). A Level2Area may not drop on its current parent. For
                        // example, area B under A is refused over A, allowed over the list node,
                        // and top-level A is refused over the list node. The earlier type tests
                        // ensure the target Tag is not null when Equals is called.
                        if (targetTreeNode != null &&
                            !sourceArea.Equals(targetTreeNode.Tag) &&
                            (targetTreeNode.Tag is Area || targetTreeNode.Tag is List<Area> && sourceArea is Level2Area && (sourceArea as Level2Area).ParentArea != null) &&
                            ((sourceArea is Level2Area && !targetTreeNode.Tag.Equals((sourceArea as Level2Area).ParentArea)) || !(sourceArea is Level2Area)))
                        {
                            m_AreasTreeView.SelectedNode = targetTreeNode;
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    else if (sourceTreeNode.Tag is Device)
                    {
                        var sourceDevice = sourceTreeNode.Tag as Device;

                        var clientPoint = m_AreasTreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
                        var targetTreeNode = m_AreasTreeView.GetNodeAt(clientPoint);
                        // A device may drop only on an area node whose DeviceListPP does not
                        // already contain it and which the device's CanAssignToArea accepts; list
                        // and device nodes stay refused.
                        if (targetTreeNode != null &&
                            targetTreeNode.Tag is Area &&
                            !(targetTreeNode.Tag as Area).DeviceListPP.Contains(sourceDevice) &&
                            (sourceDevice.CanAssignToArea(targetTreeNode.Tag as Area)))
                        {
                            m_AreasTreeView.SelectedNode = targetTreeNode;
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
            }
        }
        #endregion

    }
}
