/*
 * Shows the devices attached to one gateway's ports in list views and lets the operator connect,
 * reorder, move between ports, disconnect and delete them. Concrete subclasses own the list views
 * and implement RefreshControls to rebuild them. Each list view's Tag holds its port, and each
 * row's Tag holds a Device or a ToolboxItem. An edit changes the domain objects first, then
 * rebuilds the lists and raises events such as DeviceRemoved, DeviceAdded, OperationCompleted and
 * DeviceSelected so the host can follow. Drag-and-drop shares m_InsertIndex across DragOver,
 * DragLeave and DragDrop to track where a placeholder row sits and where dropped devices should
 * go.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using log4net;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// ZalnoNexView is a user control that displays and manages the devices of an CALDELIO gateway.
    /// It comes equipped with support for a context menu, as well as support for accepting 
    /// drag-n-drop toolbox items (see Ixdalin.VALMEMEX.Application.ToolboxItem). 
    /// </summary>
    public abstract partial class ZalnoNexView : IxdalinUserControl
    {

        #region constants
        // index (in m_ImageList) of icon depicting Disconnect action (for context menu)
        protected int m_DisconnectIconIndex = 90;
        #endregion

        #region members
        // private logger instance
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // CALDELIO device reference
        protected ZalnoNexDevice m_ZalnoNexDevice = null;

        // data management tools
        protected ImageList m_ImageList = null;

        // work area index (for drag-n-drop)
        private int m_InsertIndex = -1;
        #endregion

        #region Constructors

        protected ZalnoNexView()
        {
        }

        #endregion

        #region Public Events & Delegates

        // DeviceItemSelected handler
        public delegate void DeviceSelectedHandler(object sender, Device e);
        /// <summary>
        /// Raised after most edits with the device to select, or with the gateway when a port has
        /// been emptied; DragDrop may raise it with null when nothing was added.
        /// </summary>
        public event DeviceSelectedHandler DeviceSelected;

        // DeviceAdded handler
        public delegate void DeviceAddedHandler(object sender, Device e);
        public event DeviceAddedHandler DeviceAdded;

        // DeviceMoved handler
        public delegate void DeviceMovedHandler(object sender, Device e, MoveDirection direction);
        /// <summary>
        /// Raised only after a reorder really happened, that is, after port.MoveDevice succeeded
        /// within the list bounds; the direction is passed through unchanged.
        /// </summary>
        public event DeviceMovedHandler DeviceMoved;

        // DeviceRemoved handler
        public delegate void DeviceRemovedHandler(object sender, Device e);
        /// <summary>
        /// Raised before the device is detached or reconnected, so subscribers still see its old
        /// connection.
        /// </summary>
        public event DeviceRemovedHandler DeviceRemoved;

        // OperationCompleted handler
        public delegate void OperationCompletedHandler(object sender, Device e);
        public event OperationCompletedHandler OperationCompleted;

        // DeviceDoubleClicked handler
        public delegate void DeviceDoubleClickedHandler(object sender, Device e);
        public event DeviceDoubleClickedHandler DeviceDoubleClicked;

        public delegate void DeviceDeleteHandler(object sender, Device e);
        /// <summary>
        /// Subscribers are expected to remove the device; DeleteDevice does its own follow-up only
        /// when the device's Panel is null afterwards.
        /// </summary>
        public event DeviceDeleteHandler DeviceDelete;

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting this does not redraw anything; it is read when the context menu is built, at
        /// m_DisconnectIconIndex.
        /// </summary>
        public virtual ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        /// <summary>
        /// Read-only; the gateway can only be changed through LoadGateway.
        /// </summary>
        public virtual ZalnoNexDevice ZalnoNex
        {
            get { return m_ZalnoNexDevice; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces the gateway reference and rebuilds every port list with no row selected;
        /// passing null leaves later gateway-based calls working on null.
        /// </summary>
        public void LoadGateway(ZalnoNexDevice gateway)
        {
            m_ZalnoNexDevice = gateway;
            RefreshControls(null);
        }

        /// <summary>
        /// Shows the gateway's current consumption against its allowed current.
        /// </summary>
        public abstract void UpdateStatistics();

        /// <summary>
        /// Fills the port lists from the gateway and selects the device (null: none).
        /// </summary>
        protected abstract void RefreshControls(Device selectedDevice);

        #endregion

        #region Private/Protected Methods

        #region Data/Event

        #region ListViewItem Selected

        /// <summary>
        /// Fire DeviceSelected event
        /// </summary>
        protected virtual void OnWorkAreaItemSelected(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The selection-changed event can fire while nothing is selected, which is why the
            // count is checked before reading the first item.
            ListView listView = sender as ListView;

            if (listView.SelectedItems.Count > 0 && DeviceSelected != null)
            {
                // Only the first selected row is reported; a row whose Tag is not a Device, such
                // as the drag placeholder, is reported as null.
                DeviceSelected(this, listView.SelectedItems[0].Tag as Device);
            }
        }
        #endregion

        #region MouseUp

        /// <summary>
        /// Display proper context menu based on mouse events
        /// </summary>
        protected virtual void OnWorkAreaMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// The same operator check opens each editing handler: when a panel and an operator are
			// both set and the operator has either user-management capability, a stop message is
			// shown and nothing is edited.
			if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
			{
				if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					return;
				}
			}
            // Only a right click on an editable panel builds the menu; this line reads
            // CurrentPanel directly even when the check above was skipped because it was null.
            if (e.Button == MouseButtons.Right && ValmemexSession.CurrentPanel.IsEditable)
            {
                ListView listView = sender as ListView;

                if (listView.SelectedItems.Count > 0)
                {
                    Device device = listView.SelectedItems[0].Tag as Device;

                    if (device != null)
                    {
                        // The item's label is a resource format string filled with the device's
                        // text, and its shortcut is the Delete key, matching OnWorkAreaKeyUp.
                        ToolStripMenuItem disconnectItem = new ToolStripMenuItem(
							String.Format(Program.ResourceManager.GetString("Disconnect ITEM"), device),
                            m_ImageList.Images[m_DisconnectIconIndex], new EventHandler(OnDisconnectClick), Keys.Delete);
                        // Each menu item carries its device in Tag, so the click handlers need no
                        // access to the list view selection.
                        disconnectItem.Tag = device;

                        ToolStripMenuItem deleteItem = new ToolStripMenuItem(
							String.Format(Program.ResourceManager.GetString("Delete ITEM"), device), null,
                            new EventHandler(OnDeleteClick));
                        deleteItem.Tag = device;

                        // The new items are appended to whatever the strip already holds, then the
                        // strip is shown.
                        listView.ContextMenuStrip.Items.Add(disconnectItem);
                        listView.ContextMenuStrip.Items.Add(deleteItem);

                        listView.ContextMenuStrip.Show();
                    }
                }
            }
        }

        #endregion

        #region KeyUp

        /// <summary>
        /// Catch delete key and remove item
        /// </summary>
        protected virtual void OnWorkAreaKeyUp(object sender, KeyEventArgs e)
        {
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Delete disconnects the device from its port; it does not call DeleteDevice, so the
            // device itself is not removed.
            if (e.KeyCode == Keys.Delete && ValmemexSession.CurrentPanel.IsEditable)
            {
                ListView listView = sender as ListView;

                if (listView.SelectedItems.Count > 0)
                {
                    Device device = listView.SelectedItems[0].Tag as Device;

                    if (device != null)
                    {
                        DisconnectDevice(device);
                        // Marked handled only when a device was actually disconnected, so other
                        // Delete handling still runs otherwise.
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion

        #region MouseDoubleClick

        /// <summary>
        /// Fire DeviceDoubleClicked event
        /// </summary>
        protected virtual void OnWorkAreaMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView.SelectedItems.Count > 0)
            {
                // The device may be null when the selected row has a non-Device Tag, and the event
                // is still raised with that null.
                Device device = listView.SelectedItems[0].Tag as Device;

                if (DeviceDoubleClicked != null)
                {
                    DeviceDoubleClicked(this, device);
                }
            }
        }

        #endregion

        #region ContextMenu Click Items

        #region Connect/Disconnect

        /// <summary>
        /// Disconnect from port on right-click
        /// </summary>
        private void OnDisconnectClick(object sender, EventArgs e)
        {
            // Both menu handlers read the device back from the clicked item's Tag set in
            // OnWorkAreaMouseUp.
            DisconnectDevice((sender as ToolStripItem).Tag as Device);
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete from port on right-click
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            DeleteDevice((sender as ToolStripItem).Tag as Device);
        }

        #endregion

        #endregion

        #region Disconnect Device

        /// <summary>
        /// Disconnect Device from parent
        /// </summary>
        /// <param name="device"></param>
        private void DisconnectDevice(Device device)
        {
			// This repeats the operator check because the context menu reaches this method without
			// going through the key handler's check.
			if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
			{
				if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					return;
				}
			}
            if (device != null)
            {
                if (DeviceRemoved != null)
                {
                    // Fired before Disconnect so subscribers still see the device on its port.
                    DeviceRemoved(this, device);
                }
                // Captured first so the former port is still known once Disconnect has run.
                Port connectedTo = device.ConnectedTo;

                device.Disconnect();

                if (OperationCompleted != null)
                {
                    OperationCompleted(this, device);
                }

                // Example: with devices A, B, C on a port, disconnecting A rebuilds the lists with
                // B selected; disconnecting the only device rebuilds with nothing selected and
                // reports the gateway as the selection.
                if (connectedTo.ConnectedDeviceList.Count == 0)
                {
                    RefreshControls(null);

                    if (DeviceSelected != null)
                    {
                        DeviceSelected(this, m_ZalnoNexDevice);
                    }
                }
                else
                {
                    // In this branch the selection event comes from RefreshControls, if at all; it
                    // is not raised here.
                    RefreshControls(connectedTo.ConnectedDeviceList[0]);
                }
            }
        }

        #endregion

        #region Delete Device

        /// <summary>
        /// Delete Device from parent and database
        /// </summary>
        /// <param name="device"></param>
        private void DeleteDevice(Device device)
        {
            // Without a DeviceDelete subscriber this method does nothing at all, not even a
            // refresh.
            if (device != null)
            {
                if (DeviceDelete != null)
                {
                    //When poted devices are deleted from system, it causes OverloadedPortException from psu caldelio port because of exception during current calculations.
                    //Proper fix would be if current calculation is corrected. Workaround fix is, remove device from port and then delete the device.
                    
                    Port connectedTo = device.ConnectedTo;
                    DeviceDelete(this, device);
                    // A non-null Panel means the subscriber did not remove the device, so the view
                    // is left as it is.
                    if ( device.Panel == null)
                    {
                        if (OperationCompleted != null)
                        {
                            OperationCompleted(this, device);
                        }

                        // Same follow-up as DisconnectDevice: select the port's first remaining
                        // device, or the gateway when the port is now empty.
                        if (connectedTo.ConnectedDeviceList.Count == 0)
                        {
                            RefreshControls(null);

                            if (DeviceSelected != null)
                            {
                                DeviceSelected(this, m_ZalnoNexDevice);
                            }
                        }
                        else
                        {
                            RefreshControls(connectedTo.ConnectedDeviceList[0]);
                        }
                    }
                }
            }
        }
        #endregion

        #region Placeholder
        /// <summary>
        /// Add placeholder at index
        /// </summary>
        private void AddPlaceholder(ListView listView, int index)
        {
            // Out-of-range indexes, including -1 and Count, add nothing and leave m_InsertIndex
            // unchanged, so a pointer below the last row shows no placeholder and the drop
            // appends.
            if (index >= 0 && index < listView.Items.Count)
            {
                // The placeholder is a plain text row with no Tag, which is how RemovePlaceholder
                // tells it apart from device rows.
                listView.Items.Insert(index, Program.ResourceManager.GetString("CALDELIOLoopInsertText")).EnsureVisible();
                m_InsertIndex = index;
            }
        }

        /// <summary>
        /// Remove placeholder
        /// </summary>
        private void RemovePlaceholder(ListView listView)
        {
            if (m_InsertIndex >= 0)
            {
                // Removes the row only if it is still within range and untagged, so a rebuilt list
                // whose row at that index now holds a device is left intact.
                if (m_InsertIndex < listView.Items.Count && listView.Items[m_InsertIndex].Tag == null)
                {
                    listView.Items.RemoveAt(m_InsertIndex);
                }

                // Reset even when nothing was removed, so later drops never reuse a stale
                // position.
                m_InsertIndex = -1;
            }
        }
        #endregion
        #endregion

        #region Drag Drop

        #region DragEnter

        /// <summary>
        /// Only payloads carrying a List of ListViewItem are accepted; per-item checks happen in
        /// DragOver.
        /// </summary>
        protected virtual void OnWorkAreaDragEnter(object sender, DragEventArgs e)
        {
            // Check to see if drop can happen
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #region DragLeave

        protected virtual void OnWorkAreaDragLeave(object sender, EventArgs e)
        {
            // Called when the pointer leaves the list, so an abandoned drag leaves no placeholder
            // row behind.
            RemovePlaceholder(sender as ListView);
        }

        #endregion

        #region DragOver

        protected virtual void OnWorkAreaDragOver(object sender, DragEventArgs e)
        {
            ListView listView = sender as ListView;
            int targetIndex = -1;
            // Starts as no-drop; any one acceptable item in the payload switches the effect to
            // Copy.
            e.Effect = DragDropEffects.None;

            // Check to see if drop can happen
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                List<ListViewItem> items = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));
                Point clientLocation = listView.PointToClient(new Point(e.X, e.Y));
                // The item under the pointer, converted from screen to client coordinates; null
                // when the pointer is over empty space.
                ListViewItem targetItem = listView.GetItemAt(clientLocation.X, clientLocation.Y);

                foreach (ListViewItem item in items)
                {
                    if (item != null)
                    {
                        // An existing device is acceptable only if it is not yet connected
                        // anywhere and can connect to this list's constraints; a toolbox item only
                        // needs to pass the constraint check.
                        if (((item.Tag is Device) && (item.Tag as Device).ConnectedTo == null && (item.Tag as Device).CanConnectTo(listView.Tag as IHasDeviceTypeConstraints)) ||
                            ((item.Tag is ToolboxItem) && (item.Tag as ToolboxItem).CanConnectTo(listView.Tag as IHasDeviceTypeConstraints)))
                        {
                            e.Effect = DragDropEffects.Copy;

                            if (targetItem != null)
                            {
                                // For example, hovering over row 3 gives targetIndex 3; once the
                                // placeholder sits at 3, hovering over it returns index 3 again,
                                // so the list is not rebuilt on every mouse move.
                                targetIndex = targetItem.Index;
                            }
                        }
                    }
                }
            }

            // When the target changes, the old placeholder is removed before a new one is
            // inserted, so at most one placeholder exists.
            if (targetIndex != m_InsertIndex)
            {
                RemovePlaceholder(listView);
                AddPlaceholder(listView, targetIndex);
            }
        }

        #endregion

        #region DragDrop

        protected virtual void OnWorkAreaDragDrop(object sender, DragEventArgs e)
        {
            // Check for no active privilege 
            if (ValmemexSession.Operator != null && (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()))
            {
                ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }

			/* Check to see if drop can happen */
            ListView listView = sender as ListView;
            Device selectedDevice = null;

            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                List<ListViewItem> items = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

                if (items != null)
                {
                    // The drop target's port comes from the list view's Tag; every device in this
                    // drop is connected to that same port.
                    CALDELIOPort port = listView.Tag as CALDELIOPort;

                    // adding existing device
                    foreach (ListViewItem item in items)
                    {
                        if (item.Tag is Device)
                        {
                            // The panel-wide cap of 1500 connected devices is checked before each
                            // existing device; reaching it aborts the whole drop without
                            // refreshing, though the placeholder is left in place.
                            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"), Program.ResourceManager.GetString("CouldNotAddDeviceCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            selectedDevice = item.Tag as Device;
                            if (DeviceRemoved != null)
                            {
                                // Raised before ConnectTo so subscribers see the device in its
                                // pre-drop state.
                                DeviceRemoved(this, selectedDevice);
                            }
                            try
                            {
	                            selectedDevice.ConnectTo(port);

	                            // Identifiers come from the gateway that owns the loop. For a
	                            // device on a sub-port of another CALDELIO device, this walks one level
	                            // up to reach it, and assumes that grandparent is an
	                            // ZalnoNexDevice.
	                            if(selectedDevice.ConnectedTo != null && selectedDevice.ConnectedTo.ParentDevice != null
	                                 && selectedDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
	                            {
									(selectedDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(selectedDevice);
	                            }
	                            else if (selectedDevice.ConnectedTo != null && selectedDevice.ConnectedTo.ParentDevice != null
	                                 && selectedDevice.ConnectedTo.ParentDevice is ILSNDevice)
	                            {
									((selectedDevice.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(selectedDevice);
	                            }

								// Moves the device to the placeholder's row index in the port
								// list; without a placeholder the device keeps the position
								// ConnectTo gave it.
								if (m_InsertIndex >= 0)
	                            {
		                            port.MoveDevice(selectedDevice, m_InsertIndex);
	                            }

	                            if (DeviceAdded != null)
	                            {
		                            // OperationCompleted for an existing device is raised only
		                            // when a DeviceAdded subscriber exists.
		                            DeviceAdded(this, selectedDevice);

		                            if (OperationCompleted != null)
		                            {
			                            OperationCompleted(this, selectedDevice);
		                            }
	                            }
                            }
                            catch (OverloadedPortException overloadedPortException)
                            {
                                // display message about port current overload
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.InfoFormat("Gateway Current Exceeded. {0}", overloadedPortException.Message);
                                }
                                ShowMessageBox(Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager.GetString("PortCurrentOverloadException"),
                                     Program.ResourceManager.GetString("PortCurrentOverloadErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (ManagedItemsExceededException managedItemsExceededException)
                            {
                                // display message about exceeded managed items
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.InfoFormat("Gateway Managed Items Exceeded. {0}", managedItemsExceededException.Message);
                                }

                                ShowMessageBox(Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorText"),
                                     Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (PortDevicesExceededException portExceededException)
                            {
                                // display message about port overload (too many devices attached)
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.InfoFormat("CALDELIO Gateway Devices Exceeded. {0}", portExceededException.Message);
                                }
                                ShowMessageBox(Program.ResourceManager.GetString("GatewayDevicesExceededErrorText"),
                                    Program.ResourceManager.GetString("GatewayDevicesExceededErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Too many devices on the port stops the remaining items, since
                                // later items would hit the same limit.
                                break;
                            }
                        }
                        // creating new device
                        else if (item.Tag is ToolboxItem)
                        {
                            ToolboxItem toolboxItem = item.Tag as ToolboxItem;
                            // Defaults to one new device; holding Ctrl (key state bit 8) during
                            // the drop asks for a quantity instead.
                            int count = 1;

                            // check if Ctrl-key is being held down, if so, ask for a quantity
                            if ((e.KeyState & 8) == 8)
                            {
                                SelectDeviceCountForm dialog = new SelectDeviceCountForm();
                                dialog.Location = new Point(e.X, e.Y);

                                // Cancelling either dialog abandons the drop, removes the
                                // placeholder and skips the refresh and events.
                                if (dialog.ShowDialog(Parent) == DialogResult.Cancel)
                                {
                                    RemovePlaceholder(listView);
                                    return;
                                }

                                count = dialog.GetDeviceCount();
                            }
                            bool isCaldelioStandardDeviceType = Reflection.ImplementsInterface(toolboxItem.Type, typeof(ICaldelioStandardDevice));
                            CaldelioChipCurrentTypes loopCurrent = CaldelioChipCurrentTypes.NoChip;

                            // Prompt user for loop current when adding standard CALDELIO device
                            if (isCaldelioStandardDeviceType && !(item.Text.Equals(GlobalizedResourceManager.GetString("DeviceTypeName.CALDELIOProWA16KDevice")) || item.Text.Equals(GlobalizedResourceManager.GetString("DeviceTypeName.CALDELIOProWA18KDevice"))))
                            {
                                RequiredCaldelioStandardDeviceInfoForm infoForm = new RequiredCaldelioStandardDeviceInfoForm();
                                if (infoForm.ShowDialog(Parent) == DialogResult.Cancel)
                                {
                                    RemovePlaceholder(listView);
                                    return;
                                }

                                loopCurrent = infoForm.GetLoopCurrent();
                            }

                            // Each iteration creates one device; any failure, or reaching the 1500
                            // cap, stops the rest of the quantity, while the outer loop goes on to
                            // the next dragged item.
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                    {
                                        ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"), Program.ResourceManager.GetString("CouldNotAddDeviceCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                        break;
                                    }

                                    if (isCaldelioStandardDeviceType)
                                    {
                                        selectedDevice = toolboxItem.CreateConnect(port, loopCurrent) as Device;
                                    }
                                    else
                                    {
                                        selectedDevice = toolboxItem.CreateConnect(port) as Device;
                                    }
									if (m_InsertIndex >= 0)
                                    {
                                        // Consecutive new devices go to consecutive positions:
                                        // with the placeholder at 2 and a count of 3, they land at
                                        // indexes 2, 3 and 4.
                                        port.MoveDevice(selectedDevice, m_InsertIndex + i);
                                    }
                                    if (DeviceAdded != null)
                                    {
                                        // New devices raise DeviceAdded per device, but
                                        // OperationCompleted fires only once after the loop.
                                        DeviceAdded(this, selectedDevice);
                                    }
                                }
                                catch (OverloadedPortException overloadedPortException)
                                {
                                    // display message about port current overload
                                    if (m_Logger.IsInfoEnabled)
                                    {
                                        m_Logger.InfoFormat("Gateway Current Exceeded. {0}", overloadedPortException.Message);
                                    }
                                    ShowMessageBox(Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager.GetString("PortCurrentOverloadException"),
                                         Program.ResourceManager.GetString("PortCurrentOverloadErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                                catch (ManagedItemsExceededException managedItemsExceededException)
                                {
                                    // display message about exceeded managed items
                                    if (m_Logger.IsInfoEnabled)
                                    {
                                        m_Logger.InfoFormat("Gateway Managed Items Exceeded. {0}", managedItemsExceededException.Message);
                                    }

                                    ShowMessageBox(Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorText"),
                                         Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                                catch (PortDevicesExceededException portExceededException)
                                {
                                    // display message about port overload (too many devices attached)
                                    if (m_Logger.IsInfoEnabled)
                                    {
                                        m_Logger.InfoFormat("CALDELIO Gateway Devices Exceeded. {0}", portExceededException.Message);
                                    }
                                    ShowMessageBox(Program.ResourceManager.GetString("GatewayDevicesExceededErrorText"),
                                        Program.ResourceManager.GetString("GatewayDevicesExceededErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            }
                        }
                    }

                    // show updated listView
                    RefreshControls(selectedDevice);
                    
                    // Fire DeviceSelected event
                    if (DeviceSelected != null)
                    {
                        DeviceSelected(this, selectedDevice);
                    }

                    // show newly added device
                    if (selectedDevice != null && OperationCompleted != null)
                    {
                        OperationCompleted(this, selectedDevice);
                    }
                }
            }

            // Runs on every path that reaches the end, including a drop of an unrecognised
            // payload.
            RemovePlaceholder(listView);
        }

        #endregion

        #region Move Device

        /// <summary>
        /// Reorganize device to upper/lower position
        /// </summary>
        protected void MoveDevice(ListView listView, MoveDirection direction)
        {
            // Check for no active privilege 
			if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
			{
				if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					return;
				}
			}
            if (listView.SelectedItems.Count > 0)
            {
                Device device = listView.SelectedItems[0].Tag as Device;

                // Reordering applies only to devices on a CALDELIO port; devices elsewhere, or a
                // non-Device row, are ignored.
                if (device != null && device.ConnectedTo is CALDELIOPort)
                {
                    // Up moves toward index 0, and any other direction moves toward the end
                    // of the port list.
                    int addend = ((direction == MoveDirection.Up) ? -1 : 1);
                    CALDELIOPort port = device.ConnectedTo as CALDELIOPort;
                    int originalIndex = port.ConnectedDeviceList.IndexOf(device);

                    // Moves that would leave the list are ignored. For example, originalIndex 2
                    // with Up gives 1 and the device moves; originalIndex 0 with Up gives -1, and
                    // the last index with Down gives Count, so nothing changes and no events fire.
                    if ((originalIndex + addend) >= 0 && (originalIndex + addend) < port.ConnectedDeviceList.Count)
                    {
                        port.MoveDevice(device, originalIndex + addend);

                        if (DeviceMoved != null)
                        {
                            DeviceMoved(this, device, direction);
                        }

                        // The moved device stays selected after the rebuild, so repeated moves
                        // keep acting on the same device.
                        RefreshControls(device);

                        if (DeviceSelected != null)
                        {
                            DeviceSelected(this, device);
                        }
                    }
                }
            }
        }

        #endregion

        #region Move Device to another CALDELIO Port

        /// <summary>
        /// Move Device to another CALDELIO Port
        /// </summary>
        protected void MoveDevice(ListView fromListView, ListView toListView)
        {
            // Check for no active privilege 
			if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
			{
				if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					return;
				}
			}
            if (fromListView.SelectedItems.Count > 0)
            {
                Device device = fromListView.SelectedItems[0].Tag as Device;
                // Identifiers are saved before reconnecting and written back after ConnectTo, so
                // the device keeps its SIID and device identifier across ports.
                string originalSiid = string.Empty;
                string originalDeviceId = string.Empty;
                Dictionary<int, string> originalPortDevSiids = new Dictionary<int, string>();
                Dictionary<int, string> originalPortDevIds = new Dictionary<int, string>();
                if (device != null && device.ConnectedTo is CALDELIOPort)
                {
                    originalSiid = device.SIID;
                    originalDeviceId = device.DeviceIdentifier;
                    // For a ported device, the gateway saves its descendants' SIIDs and
                    // identifiers into dictionaries keyed by int and reassigns them after the
                    // move; without a loaded gateway this step is skipped.
                    if (device is PortedDevice && ZalnoNex != null)
                    {
                        originalPortDevSiids = ZalnoNex.StorePortedDeviceSIIDs(device as PortedDevice);
                        originalPortDevIds = ZalnoNex.StorePortedDeviceIds(device as PortedDevice);
                    }

                    // remove
                    if (DeviceRemoved != null)
                    {
                        DeviceRemoved(this, device);
                    }

                    // add
                    CALDELIOPort port = toListView.Tag as CALDELIOPort;
                    device.ConnectTo(port);

                    // keep original SIID
                    device.SIID = originalSiid;
                    // Restored after ConnectTo, since the values are reassigned once connecting
                    // has finished.
                    device.DeviceIdentifier = originalDeviceId;
                    if (device is PortedDevice && ZalnoNex != null)
                    {
                        ZalnoNex.AssignPortedDeviceDescendantsSIIDs(device as PortedDevice, originalPortDevSiids);
                        ZalnoNex.AssignPortedDeviceDescendantsDeviceIds(device as PortedDevice, originalPortDevIds);
                    }
                    if (DeviceAdded != null)
                    {
                        DeviceAdded(this, device);
                    }

                    // Rebuilds the lists with the moved device selected, then reports that
                    // selection.
                    RefreshControls(device);

                    if (DeviceSelected != null)
                    {
                        DeviceSelected(this, device);
                    }
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
