/*
 * Handles keyboard and context-menu input for the main form's work area list. It builds the work
 * area's paste menu and the area-assignment submenu, shows context help for the selected item, and
 * routes Insert, Delete, Ctrl+C and Ctrl+V to connect, disconnect, copy, paste and delete
 * operations defined elsewhere in the form. Most handlers read the Tag of the first selected
 * work-area item, or the Tag of the clicked menu item, and choose an action by the Tag's runtime
 * type. Keyboard actions also depend on which group the panel explorer view has selected and on
 * whether the current panel is editable. Pasting uses the application Clipboard: Peek picks the
 * branch from the clipboard content, then Paste retrieves the object that is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;

using Clipboard = Ixdalin.VALMEMEX.Application.Clipboard;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// <see cref="MainWinForm"/>
    /// </summary>
    public partial class MainWinForm : Syncfusion.Windows.Forms.Tools.RibbonForm
    {
        /// <summary>
        /// Adds the paste tool strip menu item.
        /// </summary>
        private void AddPasteToolStripMenuItem()
        {
            // The menu text is looked up in the resource manager under the key Paste, and Ctrl+V
            // is shown as its shortcut.
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Paste"));
            toolStripMenuItem.Click += OnPasteFromClipboardClick;
            toolStripMenuItem.ShortcutKeys = Keys.V | Keys.Control;
            // Assigns a brand-new context menu strip to the work area, so any items it held before
            // are dropped and the strip ends up holding only the Paste item.
            m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
            m_WorkArea.ContextMenuStrip.Items.Add(toolStripMenuItem);
        }


        /// <summary>
        /// Adds the areaes to context sub menu.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="assignTo">
        /// The assign to.
        /// </param>
        private void AddAreasToContextSubMenu(Level2Area area, ToolStripMenuItem assignTo)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start AddAreasToContextSubMenu - area: {0}; assignTo: {1}", area, assignTo);
            }

            // Adds one flat entry per area, with the area stored in the entry's Tag so that
            // OnAssignClick can read it back. Contained areas are added recursively to the same
            // drop-down rather than to nested submenus, in depth-first order. For example, area A
            // containing B and C, where B contains D, produces the entries A, B, D, C.
            assignTo.DropDownItems.Add(area.ToString(), null, OnAssignClick).Tag = area;
            foreach (Level2Area areaInList in area.ContainedAreaList)
            {
                AddAreasToContextSubMenu(areaInList, assignTo);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End AddAreasToContextSubMenu - area: {0}; assignTo: {1}", area, assignTo);
            }
        }

        /// <summary>
        /// Called when [work area help requested].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="hlpevent">
        /// The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.
        /// </param>
        private void OnWorkAreaHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Only the first selected item is used. If it has a Tag, the help topic is chosen by
            // that Tag's type name; otherwise general help for the work area is opened.
            if (m_WorkArea.SelectedItems.Count > 0 && m_WorkArea.SelectedItems[0].Tag != null)
            {
                string deviceType = Reflection.GetType(m_WorkArea.SelectedItems[0].Tag).Name;

                // For a port, the topic becomes the connected device's type name, so help
                // describes the device in the port. An empty port keeps the port's own type name.
                if (m_WorkArea.SelectedItems[0].Tag is SingleDevicePort)
                {
                    SingleDevicePort port = m_WorkArea.SelectedItems[0].Tag as SingleDevicePort;
                    if (port.ConnectedDevice != null)
                    {
                        deviceType = Reflection.GetType(port.ConnectedDevice).Name;
                    }
                }

                // A missing help file is reported with the file name from the exception and is not
                // logged. Any other exception is logged at error level, and its message is shown
                // in a message box.
                try
                {
                    HelpHelper.ShowHelp(m_WorkArea, deviceType);
                }
                catch (FileNotFoundException fnfe)
                {
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfe.FileName),
                        Program.ResourceManager.GetString("FileNotFoundCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error diplaying help", exception);
                    }

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exception.Message),
                        Program.ResourceManager.GetString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // With no selection, or a selected item without a Tag, help opens without a topic
                // and uses the same error handling.
                try
                {
                    HelpHelper.ShowHelp(m_WorkArea);
                }
                catch (FileNotFoundException fnfe)
                {
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfe.FileName),
                        Program.ResourceManager.GetString("FileNotFoundCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error diplaying help", exception);
                    }

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exception.Message),
                        Program.ResourceManager.GetString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Called when [work area key down].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.
        /// </param>
        private void OnWorkAreaKeyDown(object sender, KeyEventArgs e)
        {
            // Every action in this block reads the first selected item's Tag. When the current
            // panel is not editable, the handler returns at once and no key is acted on.
            if (m_WorkArea.SelectedItems.Count > 0)
            {
                if (!ValmemexSession.CurrentPanel.IsEditable)
                {
                    return;
                }

                // Insert and Delete on a port connect or disconnect a device: Insert connects the
                // first allowed device type if the port is empty, and Delete disconnects the first
                // connected device. Neither happens while the port is locked.
                if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Delete)
                {
                    var port = m_WorkArea.SelectedItems[0].Tag as SingleDevicePort;
                    if (null != port)
                    {
                        List<ToolboxItem> allowedDeviceTypes = new List<ToolboxItem>();

                        IHasDeviceTypeConstraints constrainedPort = port as IHasDeviceTypeConstraints;
                        if (constrainedPort != null)
                        {
                            // The allowed device types come from the Toolbox and are based on the
                            // port's constraints; their list order decides which type Insert uses.
                            allowedDeviceTypes.AddRange(Toolbox.GetAllowedDevices(constrainedPort));
                        }
                        else
                        {
                            // A port without the constraints interface is logged and reported with
                            // a fixed English message. allowedDeviceTypes stays empty, so the key
                            // is not marked handled below.
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("Port must implement IHasDeviceTypeConstraints");
                            }

                            ShowMessageBox(
                                "Port must implement IHasDeviceTypeConstraints",
                                "Development Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                        }

                        if (allowedDeviceTypes.Count > 0)
                        {
                            // Example: an unlocked port with no connected devices, allowed types
                            // [X, Y], and the Insert key creates and connects an X. The same port
                            // with one device and the Delete key disconnects that device.
                            if (port.ConnectedDeviceList.Count == 0 && allowedDeviceTypes.Count > 0 && e.KeyCode == Keys.Insert && !port.Locked)
                            {
                                CreateConnectDevice(allowedDeviceTypes[0]);
                            }
                            else if (port.ConnectedDeviceList.Count > 0 && e.KeyCode == Keys.Delete && !port.Locked)
                            {
                                DisconnectDevice(port.ConnectedDeviceList[0]);
                            }

                            // The key is marked handled whenever allowed types exist, even when
                            // neither branch acted (for example Insert on an occupied port), which
                            // stops default key processing.
                            e.Handled = true;
                        }
                    }
                }

                // In the Panel group, Delete also removes a selected Device, device container or
                // LED table device. A Device is handled first and ends this test.
                if (e.KeyCode == Keys.Delete && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Panel)
                {
                    Device device = m_WorkArea.SelectedItems[0].Tag as Device;
                    if (null != device)
                    {
                        DisconnectDevice(device);
                        e.Handled = true;
                    }
                    else
                    {
                        // The container test and the LED table test are separate ifs, so a Tag
                        // matching both types is passed to both disconnect methods.
                        IDeviceContainer deviceContainer = m_WorkArea.SelectedItems[0].Tag as IDeviceContainer;
                        if (deviceContainer != null)
                        {
                            DisconnectDeviceContainer(deviceContainer);
                            e.Handled = true;
                        }

                        // Checks the selection again before indexing it.
                        if (m_WorkArea.SelectedItems.Count > 0)
                        {
                            LEDTableDevice ledTableDevice = m_WorkArea.SelectedItems[0].Tag as LEDTableDevice;
                            if (null != ledTableDevice)
                            {
                                DisconnectLEDTable(ledTableDevice);
                                e.Handled = true;
                            }
                        }
                    }
                }

                // Copy and paste shortcuts apply in the Panel, Points and Outputs groups. Because
                // Modifiers must equal Control exactly, combinations such as Ctrl+Shift+C are
                // ignored.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Panel ||
                    m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points ||
                    m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs)
                {
                    if (e.Modifiers == Keys.Control)
                    {
                        SingleDevicePort port = m_WorkArea.SelectedItems[0].Tag as SingleDevicePort;
                        if (null != port)
                        {
                            if (e.KeyCode == Keys.C)
                            {
                                // Copying from a port copies its connected device cast to
                                // ICopyPaste. That value is null when the port is empty or the
                                // device does not implement the interface, and CopyToClipboard
                                // decides what happens with null.
                                m_PanelExplorerView.CopyToClipboard(port.ConnectedDevice as ICopyPaste);
                            }
                            else if (e.KeyCode == Keys.V)
                            {
                                // Ctrl+V on a port pastes the clipboard content into that port.
                                PasteDeviceFromClipboard(port);
                            }
                        }

                        // A selected Device can be copied with Ctrl+C; this block has no Ctrl+V
                        // action for a device.
                        Device device = m_WorkArea.SelectedItems[0].Tag as Device;
                        if ((null != device) && (e.KeyCode == Keys.C))
                        {
                            m_PanelExplorerView.CopyToClipboard(device as ICopyPaste);
                        }

                        // Only point types marked Custom can be copied.
                        LSPointTypes pointtype = m_WorkArea.SelectedItems[0].Tag as LSPointTypes;
                        if ((null != pointtype) && pointtype.Custom && (e.KeyCode == Keys.C))
                        {
                            m_PanelExplorerView.CopyToClipboard(pointtype);
                        }
                    }
                }


                // In the LPR group, a receiver is acted on only when the explorer's selected node
                // is a receiver or a list of receivers. Delete works without modifiers, while copy
                // requires exactly Ctrl+C.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.LPR)
                {
                    if (m_PanelExplorerView.SelectedNode.Tag is IPReceiver || m_PanelExplorerView.SelectedNode.Tag is List<IPReceiver>)
                    {
                        if (e.KeyCode == Keys.C || e.KeyCode == Keys.Delete)
                        {
                            IPReceiver ipReceiver = m_WorkArea.SelectedItems[0].Tag as IPReceiver;
                            if (null != ipReceiver)
                            {
                                if (e.KeyCode == Keys.Delete)
                                {
                                    DeleteIPReceiver(ipReceiver);
                                }
                                else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                                {
                                    m_PanelExplorerView.CopyToClipboard(ipReceiver);
                                }
                            }
                        }
                    }
                }
            }

            // With nothing selected in the work area, Ctrl+V pastes into the explorer's selected
            // node. These else-if branches are tested in order: virtual point, virtual output,
            // virtual key switch, then plain point or output, and the first whose clipboard type
            // matches wins.
            if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && e.Modifiers == Keys.Control && e.KeyCode == Keys.V &&
                m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points && Clipboard.Peek() is VirtualPointDevice)
            {
                VirtualPointDevice virtualPointDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualPointDevice;
                // The target must be a virtual point node, or the folder node whose text equals
                // the localized VirtualPoints string.
                if (null != virtualPointDevice || m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualPoints")))
                {
                    PasteDeviceandRefreshControls();
                }
            }
            else if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && e.Modifiers == Keys.Control && e.KeyCode == Keys.V &&
                m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs && Clipboard.Peek() is VirtualOutputDevice)
            {
                VirtualOutputDevice virtualPointDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualOutputDevice;
                // The target must be a virtual output node, or the folder whose text equals the
                // localized VirtualOutputs string.
                if (null != virtualPointDevice || m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualOutputs")))
                {
                    PasteDeviceandRefreshControls();
                }
            }
            else if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && e.Modifiers == Keys.Control && e.KeyCode == Keys.V &&
                m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points && Clipboard.Peek() is VirtualKeySwitchDevice)
            {
                VirtualKeySwitchDevice virtualPointDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualKeySwitchDevice;
                // The target must be a virtual key switch node, or the folder whose text equals
                // the localized VirtualKeySwitches string.
                if (null != virtualPointDevice || m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString("VirtualKeySwitches")))
                {
                    PasteDeviceandRefreshControls();
                }
            }
            else if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
            {
                // Handles a plain point device pasted in the Points group, or an output device
                // pasted in the Outputs group.
                if ((m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points && Clipboard.Peek() is PointDevice)
                    || (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs && Clipboard.Peek() is OutputDevice))
                {
                    PointDevice pointDevice = m_PanelExplorerView.SelectedNode.Tag as PointDevice;
                    OutputDevice outputDevice = m_PanelExplorerView.SelectedNode.Tag as OutputDevice;

                    VirtualPointDevice virtialPoint = m_PanelExplorerView.SelectedNode.Tag as VirtualPointDevice;
                    VirtualOutputDevice virtialOutput = m_PanelExplorerView.SelectedNode.Tag as VirtualOutputDevice;

                    
                    // The target must be a point or output node that is not virtual, or the Points
                    // or Outputs folder matched by localized text. A virtual node fails this test.
                    if ((pointDevice != null && virtialPoint == null) || m_PanelExplorerView.SelectedNode.Text.Equals( Program.ResourceManager.GetString("Points"))
                        || (outputDevice != null && virtialOutput == null) || m_PanelExplorerView.SelectedNode.Text.Equals( Program.ResourceManager.GetString( "Outputs")))
                    {
                        PasteDeviceandRefreshControls();
                    }
                }
            }
            // This is a separate if, so a pasted point type is considered regardless of the device
            // branches above. The clipboard object is retrieved first, and a point type is created
            // only under a custom point type node or the CustomPointTypes folder.
            if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && e.Modifiers == Keys.Control && e.KeyCode == Keys.V &&
                m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points && Clipboard.Peek() is LSPointTypes)
            {
                LSPointTypes pointType = Clipboard.Paste() as LSPointTypes;
                LSPointTypes lsPointType = m_PanelExplorerView.SelectedNode.Tag as LSPointTypes;
               
                if (pointType != null)
                {
                    if ((lsPointType != null && lsPointType.Custom) || m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString("CustomPointTypes")))
                    {
                        m_PanelExplorerView.CreateNewPointType(pointType);
                    }
                }

            }
            // Pasting an IP receiver also requires Clipboard.CanPaste, and the target node must be
            // a receiver or a receiver list.
            if (m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable && Clipboard.CanPaste() && e.Modifiers == Keys.Control && e.KeyCode == Keys.V &&
                m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.LPR && Clipboard.Peek() is IPReceiver)
            {
                if (m_PanelExplorerView.SelectedNode.Tag is IPReceiver || m_PanelExplorerView.SelectedNode.Tag is List<IPReceiver>)
                {
                    CreateIPReceiverOnPaste(Clipboard.Paste() as IPReceiver);
                }
            }
        }

        /// <summary>
        /// Pastes the device andrefresh all open controls.
        /// </summary>
        private void PasteDeviceandRefreshControls()
        {
            // Clipboard content that is not a Device is ignored.
            Device device = Clipboard.Paste() as Device;

            if (null != device)
            {
                // For the three virtual kinds, IsConnectedToPanel is set false while the limits
                // are checked and set true only after both checks pass. If a check fails, the
                // device is destroyed, a message is shown and nothing is added.
                if (device is VirtualPointDevice || device is VirtualOutputDevice || device is VirtualKeySwitchDevice)
                {
                    device.IsConnectedToPanel = false;
                    // The paste is refused once the current panel's connected device list holds
                    // 1500 or more entries. With 1499 entries the device is still accepted.
                    if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                    {
                        device.Destroy();
                        ShowMessageBox(
                            Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                            Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // The key switch limit is refused only when the creatable count is strictly
                    // greater than the licensed maximum. With a maximum of 10, a count of 10
                    // passes and a count of 11 is refused.
                    if (device is VirtualKeySwitchDevice && ValmemexSession.CurrentPanel != null
                        && (ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount > ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches))
                    {
                        device.Destroy();
                        ShowMessageBox(
                            Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage"),
                            Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                        return;
                    }

                    device.IsConnectedToPanel = true;
                }

                // The pasted device gets a name generated by the current panel before it is added.
                device.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(device);


                // All three virtual kinds, across the two checks, get AfterVirtualDeviceCreated;
                // non-virtual devices do not.
                if (device is VirtualPointDevice || device is VirtualOutputDevice)
                {
                    device.AfterVirtualDeviceCreated();
                }

                if (device is VirtualKeySwitchDevice)
                {
                    device.AfterVirtualDeviceCreated();
                }

                // Adds the device to the explorer, refreshes the controls for it, and returns
                // focus to the work area so that later key presses reach this handler.
                m_PanelExplorerView.AddDevice(device);
                RefreshControls(device);
                m_WorkArea.Select();
            }
        }

        /// <summary>
        /// Called when [create connect click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnCreateConnectClick(object sender, EventArgs e)
        {
            // The clicked item's Tag carries the toolbox item; a Tag of another type is passed on
            // as null.
            CreateConnectDevice(((ToolStripItem)sender).Tag as ToolboxItem);
        }

        /// <summary>
        /// Called when [disconnect click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnDisconnectClick(object sender, EventArgs e)
        {
            // The clicked item's Tag is passed on as the Device to disconnect.
            DisconnectDevice(((ToolStripItem)sender).Tag as Device);
        }

        /// <summary>
        /// Called when [disconnect device container click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnDisconnectDeviceContainer(object sender, EventArgs e)
        {
            // The clicked item's Tag is passed on as the device container.
            DisconnectDeviceContainer(((ToolStripItem)sender).Tag as IDeviceContainer);
        }

        /// <summary>
        /// Called when [disconnect LED table click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnDisconnectLEDTableClick(object sender, EventArgs e)
        {
            // The clicked item's Tag is passed on as the LED table device.
            DisconnectLEDTable(((ToolStripItem)sender).Tag as LEDTableDevice);
        }

        /// <summary>
        /// Called when [delete click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            int iteration;
            int collectionCount;
            // Dispatches on the type of the clicked item's Tag, and only the first matching type
            // is deleted. Single area and user deletes pass true here, while the bulk loops below
            // pass false.
            if ((((ToolStripItem)sender).Tag as Device) != null)
            {
                DeleteDevice(((ToolStripItem)sender).Tag as Device);
            }
            else if ((((ToolStripItem)sender).Tag as Level2Area) != null)
            {
                DeleteArea(((ToolStripItem)sender).Tag as Level2Area, true);
            }
            else if ((((ToolStripItem)sender).Tag as OperationSet) != null)
            {
                DeleteOperationSet(((ToolStripItem)sender).Tag as OperationSet);
            }
            else if ((((ToolStripItem)sender).Tag as DayModel) != null)
            {
                DeleteDayModel(((ToolStripItem)sender).Tag as DayModel);
            }
            else if ((((ToolStripItem)sender).Tag as TimeModel) != null)
            {
                DeleteTimeModel(((ToolStripItem)sender).Tag as TimeModel);
            }
            else if ((((ToolStripItem)sender).Tag as Holiday) != null)
            {
                DeleteHoliday(((ToolStripItem)sender).Tag as Holiday);
            }
            else if ((((ToolStripItem)sender).Tag as AreaTimeModel) != null)
            {
                DeleteAreaTimeModel(((ToolStripItem)sender).Tag as AreaTimeModel);
            }
            else if ((((ToolStripItem)sender).Tag as AccessProfile) != null)
            {
                DeleteAccessProfile(((ToolStripItem)sender).Tag as AccessProfile);
            }
            else if ((((ToolStripItem)sender).Tag as SmartkeyProfile) != null)
            {
                DeleteSmartkeyProfile(((ToolStripItem)sender).Tag as SmartkeyProfile);
            }
            else if ((((ToolStripItem)sender).Tag as PanelUser) != null)
            {
                DeleteUser(((ToolStripItem)sender).Tag as PanelUser, true);
            }
            else if ((((ToolStripItem)sender).Tag as ScheduledAction) != null)
            {
                DeleteSchedule(((ToolStripItem)sender).Tag as ScheduledAction);
            }
            else if ((((ToolStripItem)sender).Tag as IPReceiver) != null)
            {
                DeleteIPReceiver(((ToolStripItem)sender).Tag as IPReceiver);
            }
            else if ((((ToolStripItem)sender).Tag as IList) != null)
            {
                // For a list Tag, the kind of list is judged by its first element. Users get a
                // confirmation showing the count, so three selected users put 3 into the
                // DeleteUsersConfirmText message.
                iteration = 0;
                collectionCount = (((ToolStripItem)sender).Tag as IList).Count;
                if ((((ToolStripItem)sender).Tag as IList)[0] is PanelUser &&
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("DeleteUsersConfirmText"), collectionCount),
                        Program.ResourceManager.GetString("DeleteConfirmCaption"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The progress bar starts at 0 of collectionCount and advances after each
                    // deletion. The controls are refreshed only once, after the whole loop.
                    UpdateProgressBar(iteration, collectionCount);



                    foreach (object device in (((ToolStripItem)sender).Tag as IList))
                    {
                        DeleteUser(device as PanelUser, false);
                        UpdateProgressBar(++iteration, collectionCount);
                    }

                    HideProgressBar();
                    RefreshControls();
                    m_WorkArea.Select();
                }

                // The area test is a separate if that runs after the user block. Only elements
                // that are Area are deleted, but the progress bar advances for every element.
                if ((((ToolStripItem)sender).Tag as IList)[0] is Area &&
                    ShowMessageBox(
                        Program.ResourceManager.GetString("DeleteAreasConfirmText"),
                        Program.ResourceManager.GetString("DeleteConfirmCaption"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    UpdateProgressBar(iteration, collectionCount);

                    foreach (object tag in (((ToolStripItem)sender).Tag as IList))
                    {
                        if (tag is Area)
                        {
                            DeleteArea(tag as Level2Area, false);
                        }

                        UpdateProgressBar(++iteration, collectionCount);
                    }

                    HideProgressBar();
                    RefreshControls();
                    m_WorkArea.Select();

                    // After areas are deleted, both validations start on two new threads at once;
                    // the handler does not wait for either of them.
                    new Thread(ValidatePanel).Start();

                    new Thread(ValidatePanelUniqueNames).Start();
                }
            }
            else if ((((ToolStripItem)sender).Tag as LSPointTypes) != null)
            {
                // Point types are deleted last in the dispatch order.
                DeletePointType(((ToolStripItem)sender).Tag as LSPointTypes);
            }
        }

        /// <summary>
        /// Called when [copy to clipboard click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnCopyToClipboardClick(object sender, EventArgs e)
        {
            // A Tag that does not implement ICopyPaste is passed as null.
            m_PanelExplorerView.CopyToClipboard(((ToolStripItem)sender).Tag as ICopyPaste);
        }

        /// <summary>
        /// Called when [paste from clipboard click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnPasteFromClipboardClick(object sender, EventArgs e)
        {
            // The clicked item's Tag, cast to Port, is the paste target.
            PasteDeviceFromClipboard(((ToolStripItem)sender).Tag as Port);
        }

        /// <summary>
        /// Called when [paste Point Type from clipboard click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void OnPastePointTypeFromClipboardClick(object sender, EventArgs e)
        {
            // A point type is created only when the clipboard reports it can paste. The pasted
            // object is cast to LSPointTypes.
            if (Clipboard.CanPaste())
            {
                m_PanelExplorerView.CreateNewPointType(Clipboard.Paste() as LSPointTypes);
            }
        }

        /// <summary>
        /// Called when [paste IP receiver from clipboard click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnPasteIPReceiverFromClipboardClick(object sender, EventArgs e)
        {
            // Whatever Paste returns, cast to IPReceiver, is handed to CreateIPReceiverOnPaste.
            CreateIPReceiverOnPaste(Clipboard.Paste() as IPReceiver);
        }

        /// <summary>
        /// Called when [assign click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnAssignClick(object sender, EventArgs e)
        {
            // Assigns the first selected work-area item, taken as a Device, to the area stored in
            // the menu entry's Tag by AddAreasToContextSubMenu. Nothing happens when the selection
            // is empty.
            if (m_WorkArea.SelectedItems.Count > 0)
            {
                AssignDeviceToArea(m_WorkArea.SelectedItems[0].Tag as Device, ((ToolStripItem)sender).Tag as Area);
            }
        }

        /// <summary>
        /// Called when [unassign click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnUnassignClick(object sender, EventArgs e)
        {
            // The clicked item's Tag is expected to hold the list of devices to unassign.
            UnassignDevicesFromArea(((ToolStripItem)sender).Tag as List<Device>);
        }

        /// <summary>
        /// Called when [action click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnActionClick(object sender, EventArgs e)
        {
            Area area;
            Device device;
            // The menu item's Name is the command to send. The target's SIID is converted by the
            // current panel before it is sent. The area test and device test are independent, so a
            // Tag that is both sends the command twice.
            if ((area = ((ToolStripItem)sender).Tag as Area) != null)
            {
                SendCommand(((ToolStripItem)sender).Name, ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID));
            }

            if ((device = ((ToolStripItem)sender).Tag as Device) != null)
            {
                SendCommand(((ToolStripItem)sender).Name, ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
            }
        }

        /// <summary>
        /// Called when [holiday calendar view click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnHolidayCalendarViewClick(object sender, EventArgs e)
        {
            // Switches holidays to the calendar view, then clears and reloads the work area and
            // refreshes the toolbox with no selection.
            m_ShowHolidaysInCalendar = true;
            ClearWorkArea();
            LoadWorkArea();
            RefreshToolbox(null);
        }

        /// <summary>
        /// Called when [holiday list view click].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void OnHolidayListViewClick(object sender, EventArgs e)
        {
            // Switches holidays back to the list view and redraws through RefreshControls.
            m_ShowHolidaysInCalendar = false;
            RefreshControls();
        }
    }
}
