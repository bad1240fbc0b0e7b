/*
 * Builds the right-click menu of the work area list view. The menu depends on the first selected
 * item's tag type, the operator's rights, whether the current panel is editable, the explorer
 * group, the clipboard, and the live connection state. A privilege gate runs first and may show an
 * error and return before the menu is touched; otherwise the menu property is cleared and rebuilt
 * from scratch. With items selected, a multi-selection in the Areas group gets bulk unassign and
 * delete entries; any other selection runs a series of independent type tests on the first tag,
 * where a later match replaces the strip and diagnostic blocks append to it. With nothing
 * selected, the else-if chain picks at most one paste or calendar menu from the explorer's
 * selected node and the clipboard object, and every menu item carries its target in Tag for its
 * click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Globalization;

using AMS.Profile;
using log4net;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;

using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Persistence;

using Clipboard = Ixdalin.VALMEMEX.Application.Clipboard;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class MainWinForm : RibbonForm
	{
		#region Methods

		/// <summary>
		/// Work area mouse up event handler.
		/// </summary>
		/// <param name="sender">Standard argument.</param>
		/// <param name="e">Standard argument.</param>
		void OnWorkAreaMouseUp( object sender, MouseEventArgs e )
		{
			// Marks whether the first selected tag is one of the nine user or profile types; it is
			// set here only for a right-click with a selection on an editable panel, and the
			// privilege gates below read it.
			bool bUserProfilesSelected = false;
			if ( ValmemexSession.CurrentPanel.IsEditable && e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count > 0 )
			{
				if ( m_WorkArea.SelectedItems[0].Tag is OperationSet || m_WorkArea.SelectedItems[0].Tag is DayModel ||
				     m_WorkArea.SelectedItems[0].Tag is TimeModel || m_WorkArea.SelectedItems[0].Tag is Holiday ||
				     m_WorkArea.SelectedItems[0].Tag is AreaTimeModel || m_WorkArea.SelectedItems[0].Tag is AccessProfile ||
				     m_WorkArea.SelectedItems[0].Tag is SmartkeyProfile || m_WorkArea.SelectedItems[0].Tag is PanelUser ||
				     m_WorkArea.SelectedItems[0].Tag is ScheduledAction )
				{
					bUserProfilesSelected = true;
				}
			}
			// An operator with rights over both users and profiles may right-click only user or
			// profile objects; for example, a selected Device leaves the flag false, so the error
			// box is shown and no menu is built.
			if ( ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null && ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
			{
				if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count > 0 && !bUserProfilesSelected )
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"),
						Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
					return;
				}
			}
			else if ( ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null && ValmemexSession.Operator.CanAddChangeDeleteUsers())
			{
				if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count > 0 )
				{
					if ( m_WorkArea.SelectedItems[0].Tag is PanelUser )
					{
						bUserProfilesSelected = true; // In case if current operator can only add, change and delete users
					}
					else
					{
						bUserProfilesSelected = false;
					}
				}
				if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count > 0 && !bUserProfilesSelected )
				{
					ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"),
						Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
					return;
				}
			}

			// Cleared before anything is built, so a left click, or a right click that matches no
			// case below, leaves the list view with no context menu rather than the previous one.
			m_WorkArea.ContextMenuStrip = null;


			if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count > 0 )
			{
				// Bulk mode applies only when more than one item is selected in the Areas group on
				// an editable panel. Devices that have an area, other than the four excluded
				// device kinds, go to one list and second-level areas to another; any other tag is
				// skipped.
				if ( m_WorkArea.SelectedItems.Count > 1 && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas &&
						ValmemexSession.CurrentPanel.IsEditable )
				{
					List<Device> deviceList = new List<Device>();
					List<Level2Area> areaList = new List<Level2Area>();
					foreach ( ListViewItem item in m_WorkArea.SelectedItems )
					{
						if ( item.Tag is Device && ( item.Tag as Device ).Area != null )	//devices
						{
							if ( !( item.Tag is BISDevice ) && !( item.Tag is EthernetDevice ) && !( item.Tag is WirelessModemDevice ) && !( item.Tag is UserSupervisionDevice ) )
							{
								deviceList.Add( item.Tag as Device );
								continue;
							}
						}	
						else if( item.Tag is Level2Area )	//areas
						{
							areaList.Add( item.Tag as Level2Area );
							continue;
						}
					}

					//Create context menu for selected devices to be unassigned or selected areas to be deleted.
					if ( deviceList.Count > 0 || areaList.Count > 0 )
						m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
					// Unassign carries the whole device list in Tag for OnUnassignClick; when
					// areas are also selected, the text switches to the more specific resource so
					// the two entries can be told apart.
					if ( deviceList.Count > 0 )	//devices
					{
						ToolStripMenuItem unassignItem = new ToolStripMenuItem( Program.ResourceManager.GetString( "Unassign" ),
							m_SmallImageList.Images[m_DisconnectIconIndex], OnUnassignClick );
						if( areaList.Count > 0 )
							unassignItem.Text = Program.ResourceManager.GetString( "UnassignDevice" );
						unassignItem.Tag = deviceList;
						m_WorkArea.ContextMenuStrip.Items.Add( unassignItem );
					}
					if ( areaList.Count > 0 )	//areas
					{
						// Delete carries the area list; its text likewise becomes the
						// area-specific resource when devices share the selection.
						ToolStripMenuItem deleteItem = new ToolStripMenuItem(Program.ResourceManager.GetString( "Delete" ), null, OnDeleteClick );
						if( deviceList.Count > 0 )
							deleteItem.Text = Program.ResourceManager.GetString( "DeleteArea" );
						deleteItem.Tag = areaList;
						m_WorkArea.ContextMenuStrip.Items.Add( deleteItem );
					}
				}	//end if ( m_WorkArea.SelectedItems.Count >= 2 && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas )
				else
				{
					// Covers a single selection, or several items outside bulk mode; only the
					// first selected item's tag is examined from here on, and each later type
					// block that creates a new strip discards what earlier blocks built.
					Port port = m_WorkArea.SelectedItems[0].Tag as Port;
					if ( port != null )
					{
						if (ValmemexSession.CurrentPanel.IsEditable)
						{
							List<ToolboxItem> allowedList = new List<ToolboxItem>();
							// The allowed toolbox items come from the port's device-type
							// constraints. A port without them gets logged and reported, and the
							// list stays empty, which leaves Create/Connect disabled for a
							// single-device port.
							IHasDeviceTypeConstraints c = port as IHasDeviceTypeConstraints;
							if ( c != null )
							{
								allowedList.AddRange( Toolbox.GetAllowedDevices(c ) );
							}
							else
							{
								if ( m_Logger.IsErrorEnabled )
								{
									m_Logger.Error("Port must implement IHasDeviceTypeConstraints");
								}
								ShowMessageBox("Port must implement IHasDeviceTypeConstraints",
									"Development Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
							}

							ToolStripMenuItem createConnectMenu = new ToolStripMenuItem(Program.ResourceManager.GetString( "Create/Connect" ),
								m_SmallImageList.Images[m_CreateConnectIconIndex] );
							ToolStripMenuItem disconnectMenu = new ToolStripMenuItem(Program.ResourceManager.GetString( "Disconnect" ),
								m_SmallImageList.Images[m_DisconnectIconIndex] );
							ToolStripMenuItem deleteMenu = new ToolStripMenuItem(Program.ResourceManager.GetString( "Delete" ) );
							ToolStripMenuItem copyToClipboard = null;
							ToolStripMenuItem pasteFromClipboard = null;
							// A single-device port holds at most one device, so Create/Connect is
							// enabled only when the port is empty and at least one type is
							// allowed.
							SingleDevicePort devicePort = port as SingleDevicePort;
							if ( devicePort != null )
							{
								Device device = devicePort.ConnectedDevice;

								//Set create-connect menu
								createConnectMenu.Enabled = device == null && allowedList.Count > 0;
								if ( allowedList.Count > 0 )
								{
									// With exactly one allowed type, or with a device already
									// connected, the top item itself carries the first toolbox
									// item; otherwise a submenu lists each type. For example,
									// three allowed types on an empty port give three entries.
									if ( allowedList.Count == 1 || device != null )
									{
										createConnectMenu.Tag = allowedList[0];
										createConnectMenu.Click += OnCreateConnectClick;
										createConnectMenu.ShortcutKeys = Keys.Insert;
									}
									else
									{
										// Only the first submenu entry gets the Insert shortcut,
										// so the key maps to a single choice; the rest are added
										// plainly with the same handler.
										bool bIsFirst = false;
										foreach ( ToolboxItem item in allowedList )
										{
											if ( !bIsFirst )
											{
												ToolStripMenuItem oMenuAllow = new ToolStripMenuItem( item.DisplayText );
												oMenuAllow.Tag = item;
												oMenuAllow.Click += OnCreateConnectClick;
												oMenuAllow.ShortcutKeys = Keys.Insert;
												createConnectMenu.DropDownItems.Add ( oMenuAllow );
												bIsFirst = true;
											}
											else
											{
												createConnectMenu.DropDownItems.Add( item.DisplayText, null,
													OnCreateConnectClick ).Tag = item;
											}
										}
									}
								}
								//Set disconnect menu
								disconnectMenu.Enabled = device != null && device.ContainedDeviceType == ContainedDeviceTypes.None;
								disconnectMenu.Tag = device;
								disconnectMenu.Click += OnDisconnectClick;
								disconnectMenu.ShortcutKeys = Keys.Delete;
								//Set delete menu
								deleteMenu.Enabled = device != null;
								deleteMenu.Tag = device;
								deleteMenu.Click += OnDeleteClick;
								// Copy is offered only when the clipboard accepts this device, and
								// the item carries the device to OnCopyToClipboardClick.
								if ( Clipboard.CanCopy( device ) )
								{
									//Set copy menu
									copyToClipboard = new ToolStripMenuItem(Program.ResourceManager.GetString( "Copy" ) );
									copyToClipboard.Tag = device;
									copyToClipboard.Click += OnCopyToClipboardClick;
									copyToClipboard.ShortcutKeys = Keys.Control | Keys.C;
								}
								
								// Paste is offered only on an empty port when the clipboard's
								// object type matches one of this port's allowed toolbox types;
								// the port itself is the Tag, so the handler knows the target.
								if ( device == null && Clipboard.CanPaste() )
								{
									ToolboxItem item = allowedList.Find( toolboxItem => { return toolboxItem.Type == Clipboard.GetObjectType(); });
									if ( item != null )
									{
										//Set paste menu
										pasteFromClipboard = new ToolStripMenuItem(Program.ResourceManager.GetString( "Paste" ) );
										pasteFromClipboard.Tag = devicePort;
										pasteFromClipboard.Click += OnPasteFromClipboardClick;
										pasteFromClipboard.ShortcutKeys = Keys.Control | Keys.V;
									}
								}
							}
							else
							{
								// A multi-device port offers every allowed type as a submenu entry
								// and lists each connected device under both Disconnect and
								// Delete; Create/Connect stays enabled, and the other two need at
								// least one device.
								foreach ( ToolboxItem item in allowedList )
								{
									createConnectMenu.DropDownItems.Add( item.DisplayText, null,
										OnCreateConnectClick ).Tag = item;
								}

								foreach ( Device device in port.ConnectedDeviceList )
								{
									disconnectMenu.DropDownItems.Add( device.ToString(), null,
										OnDisconnectClick ).Tag = device;
									deleteMenu.DropDownItems.Add( device.ToString(), null,
										OnDeleteClick ).Tag = device;
								}
								createConnectMenu.Enabled = true;
								disconnectMenu.Enabled = port.ConnectedDeviceList.Count > 0;
								deleteMenu.Enabled = disconnectMenu.Enabled;
							}
							// A locked port disables create, disconnect and delete regardless of
							// the choices above; Copy and Paste are not affected by the lock.
							if ( port.Locked )
							{
								createConnectMenu.Enabled = false;
								disconnectMenu.Enabled = false;
                                deleteMenu.Enabled = false;
							}
							// Items appear in a fixed order: create/connect, disconnect and
							// delete, then Copy and Paste only when they were built.
							m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							m_WorkArea.ContextMenuStrip.Items.Add( createConnectMenu );
							m_WorkArea.ContextMenuStrip.Items.Add( disconnectMenu );
							m_WorkArea.ContextMenuStrip.Items.Add( deleteMenu );
							if ( copyToClipboard != null )
							{
								m_WorkArea.ContextMenuStrip.Items.Add ( copyToClipboard );
							}
							if ( pasteFromClipboard != null )
							{
								m_WorkArea.ContextMenuStrip.Items.Add ( pasteFromClipboard );
							}
						}

						//Could not set m_TestToolStripButton.Enabled when device is online (valid SIID).
						//Because these menu items also can be accessed by objects which do not have m_TestToolStripButton member variables.
						//So use m_Connection != null instead.
						if ( m_Connection != null && port is SingleDevicePort && ( port as SingleDevicePort ).ConnectedDevice != null
							&& ( port as SingleDevicePort ).ConnectedDevice.AvailableDiagnosticActions.Count > 0
							&& m_Status.ContainsKey( ValmemexSession.CurrentPanel.GetSiidForDatabase( ( port as SingleDevicePort ).ConnectedDevice.SIID) ) )
						{
							// Diagnostics need a connection, a device on a single-device port with
							// at least one action, and a status entry under that device's database
							// SIID. A separator divides them from an existing menu; when none was
							// built, for instance on a read-only panel, a fresh strip is made.
							if ( m_WorkArea.ContextMenuStrip != null )
							{
								m_WorkArea.ContextMenuStrip.Items.Add( new ToolStripSeparator() );
							}
							else
							{
								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							}
							foreach ( string action in ( port as SingleDevicePort ).ConnectedDevice.AvailableDiagnosticActions )
							{
								// Each action is enabled or disabled together with the
								// refresh-diagnostics toolbar button when that button exists, and
								// defaults to enabled otherwise.
								bool bEnable = true;
								if ( m_RefreshDiagToolStripButton != null )
								{
									bEnable = m_RefreshDiagToolStripButton.Enabled;
								}

								// The action string is both the resource key for the text and the
								// item's Name, which lets OnActionClick tell the actions apart,
								// while Tag holds the device.
								ToolStripMenuItem deviceDiagnosticAction = new ToolStripMenuItem( (Program.ResourceManager.GetString(action)),
									null, OnActionClick);
								deviceDiagnosticAction.Name = action;
								deviceDiagnosticAction.Tag = ( port as SingleDevicePort ).ConnectedDevice;
								// The "Unavailable CALDELIO" action is always listed disabled, whatever
								// the refresh state.
								deviceDiagnosticAction.Enabled =  (action != "Unavailable CALDELIO") ? bEnable : false;
								m_WorkArea.ContextMenuStrip.Items.Add( deviceDiagnosticAction );
							}
						}
					}	//end if ( port != null )

					// An LED table device gets a single Disconnect entry that replaces any strip
					// built above, and this case is not gated by panel editability.
					LEDTableDevice ledTableDevice = m_WorkArea.SelectedItems[0].Tag as LEDTableDevice;
					if ( ledTableDevice != null )
					{
						ToolStripMenuItem fDisconnectLedTableMs = new ToolStripMenuItem(Program.ResourceManager.GetString( "Disconnect" ),
							m_SmallImageList.Images[m_DisconnectIconIndex], OnDisconnectLEDTableClick, Keys.Delete);
						fDisconnectLedTableMs.Tag = ledTableDevice;

						m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
                        m_WorkArea.ContextMenuStrip.Items.Add(fDisconnectLedTableMs);
                    }

					Device device2 = m_WorkArea.SelectedItems[0].Tag as Device;
					if ( device2 != null )
					{
						if ( ValmemexSession.CurrentPanel.IsEditable )
						{
							// A connected device shown in the Devices group gets Disconnect and
							// Delete, both disabled while the port it hangs on is locked.
							if ( device2.ConnectedTo != null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Devices )
							{
								ToolStripMenuItem disconnectDeviceMs = new ToolStripMenuItem(Program.ResourceManager.GetString( "Disconnect" ),
									m_SmallImageList.Images[m_DisconnectIconIndex], OnDisconnectClick, Keys.Delete);
								disconnectDeviceMs.Enabled = !device2.ConnectedTo.Locked;
								disconnectDeviceMs.Tag = device2;
                                ToolStripMenuItem fDeleteDeviceMsgItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"), null, OnDeleteClick);
                                fDeleteDeviceMsgItem.Enabled = !device2.ConnectedTo.Locked;
                                fDeleteDeviceMsgItem.Tag = device2;
								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
								m_WorkArea.ContextMenuStrip.Items.Add( disconnectDeviceMs );
								m_WorkArea.ContextMenuStrip.Items.Add( fDeleteDeviceMsgItem );
							}
							else if ( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points ||
									  m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs)
							{
								// In the Points or Outputs group the strip is created first so
								// Assign To, Delete and Copy can be appended in turn; Assign To
								// appears only for a device that is connected somewhere.
								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
								if (device2.ConnectedTo != null)
								{
									//Create assign menu for Point/Output object.
									ToolStripMenuItem assignMenu = new ToolStripMenuItem(Program.ResourceManager.GetString("Assign To"));
									// Assignment is enabled only for a device without an area that
									// accepts a null area; the submenu then lists the control
									// panel area first and each top-level area the device accepts,
									// with AddAreasToContextSubMenu filling in each one.
									assignMenu.Enabled = device2.Area == null && device2.CanAssignToArea(null);
									if(assignMenu.Enabled) // if assignMenu is aviable to be assigned, add area list; 
									//Add panel area first.
									{
										assignMenu.DropDownItems.Add(ValmemexSession.CurrentPanel.ControlPanelArea.ToString(), null, OnAssignClick).Tag = ValmemexSession.CurrentPanel.ControlPanelArea;
										//Then add top-level areas tree.
										foreach (Level2Area topLevelArea in ValmemexSession.CurrentPanel.GetTopLevelAreaList())
										{
											if (device2.CanAssignToArea(topLevelArea))
												AddAreasToContextSubMenu(topLevelArea, assignMenu);
										}
									}
									m_WorkArea.ContextMenuStrip.Items.Add(assignMenu);
								}

								ToolStripMenuItem deleteDeviceMsgItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"), null, OnDeleteClick);
								// Delete stays enabled for a device that is not connected, and for
								// a connected one only while its port is unlocked.
								deleteDeviceMsgItem.Enabled = device2.ConnectedTo == null || !device2.ConnectedTo.Locked;
								deleteDeviceMsgItem.Tag = device2;
								m_WorkArea.ContextMenuStrip.Items.Add(deleteDeviceMsgItem);

								if (Ixdalin.VALMEMEX.Application.Clipboard.CanCopy(device2))
								{
									ToolStripMenuItem copyDeviceToClipboardMsgItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Copy"), null, OnCopyToClipboardClick);
									copyDeviceToClipboardMsgItem.Tag = device2;
									copyDeviceToClipboardMsgItem.ShortcutKeys = Keys.Control | Keys.C;
									m_WorkArea.ContextMenuStrip.Items.Add(copyDeviceToClipboardMsgItem);
								}
							}
							else if ( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas &&
									  !( device2 is BISDevice ) && !( device2 is EthernetDevice ) && !( device2 is WirelessModemDevice )
									  && !( device2 is UserSupervisionDevice ) )
							{
								// In the Areas group, Unassign is enabled only when the device has
								// an area. It is tagged with a one-element list so OnUnassignClick
								// receives the same shape as in bulk mode.
								ToolStripMenuItem unassignMenu = new ToolStripMenuItem(Program.ResourceManager.GetString( "Unassign" ),
									m_SmallImageList.Images[m_DisconnectIconIndex], OnUnassignClick);
								unassignMenu.Enabled = device2.Area != null;
								List<Device> deviceList = new List<Device>();
								deviceList.Add( device2 );
								unassignMenu.Tag = deviceList;

								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
								m_WorkArea.ContextMenuStrip.Items.Add( unassignMenu );
							}
						}

						//Could not set m_TestToolStripButton.Enabled when device is online (valid SIID).
						//Because these menu items also can be accessed by objects which do not have m_TestToolStripButton member variables.
						//So use m_Connection != null instead.
						if ( m_Connection != null && ( device2.IsConnectedToPanel ) && device2.AvailableDiagnosticActions.Count > 0
							&& m_Status.ContainsKey( ValmemexSession.CurrentPanel.GetSiidForDatabase( device2.SIID ) ) )
						{
							if ( m_WorkArea.ContextMenuStrip != null )
							{
								m_WorkArea.ContextMenuStrip.Items.Add( new ToolStripSeparator() );
							}
							else
							{
								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							}
							foreach ( string action in device2.AvailableDiagnosticActions )
							{
								bool bEnable = true;
								if ( m_RefreshDiagToolStripButton != null )
								{
									bEnable = m_RefreshDiagToolStripButton.Enabled;
								}

								ToolStripMenuItem deviceDiagnosticAction = new ToolStripMenuItem( (Program.ResourceManager.GetString(action)),
									null, OnActionClick);
								deviceDiagnosticAction.Name = action;
								deviceDiagnosticAction.Tag = device2;
								deviceDiagnosticAction.Enabled =  (action != "Unavailable CALDELIO") ? bEnable : false;
								m_WorkArea.ContextMenuStrip.Items.Add( deviceDiagnosticAction );
							}
						}
					}	//end if ( device != null )

					if ( ValmemexSession.CurrentPanel.IsEditable )
					{
						// A device container on an editable panel gets only a container
						// Disconnect; if that tag is also a device, this new strip replaces the
						// device menu built above, diagnostics included.
						IDeviceContainer container = m_WorkArea.SelectedItems[0].Tag as IDeviceContainer;
						if ( container != null )
						{
							ToolStripMenuItem disconnectDeviceContainerMs = new ToolStripMenuItem(Program.ResourceManager.GetString( "Disconnect" ),
								m_SmallImageList.Images[m_DisconnectIconIndex], OnDisconnectDeviceContainer, Keys.Delete);
							disconnectDeviceContainerMs.Tag = container;

							m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							m_WorkArea.ContextMenuStrip.Items.Add( disconnectDeviceContainerMs );
						}
					}

					Area area = m_WorkArea.SelectedItems[0].Tag as Area;
					if ( area != null )
					{
						// Only second-level areas can be deleted, and only on an editable panel;
						// other areas can still reach the diagnostic block.
						if ( area is Level2Area && ValmemexSession.CurrentPanel.IsEditable )
						{
							m_WorkArea.ContextMenuStrip = new ContextMenuStrip();

							ToolStripMenuItem deleteAreaMs = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"), null, OnDeleteClick);
							deleteAreaMs.Tag = area;
							m_WorkArea.ContextMenuStrip.Items.Add( deleteAreaMs );
						}

						// Area diagnostics also require m_Connected, which the port and device
						// cases do not test, along with a status entry under the area's database
						// SIID.
						if ( m_Connection != null && m_Connected && ( ( area as Area ) as DiagnosticObject ).AvailableDiagnosticActions.Count > 0
									   && m_Status.ContainsKey( ValmemexSession.CurrentPanel.GetSiidForDatabase( area.SIID ) ) )
						{
							if ( m_WorkArea.ContextMenuStrip != null )
							{
								m_WorkArea.ContextMenuStrip.Items.Add( new ToolStripSeparator() );
							}
							else
							{
								m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							}
							foreach ( string action in ( ( area as Area ) as DiagnosticObject ).AvailableDiagnosticActions )
							{
								bool bEnable = true;
								if ( m_RefreshDiagToolStripButton != null )
								{
									bEnable = m_RefreshDiagToolStripButton.Enabled;
								}

								ToolStripMenuItem deviceDiagnosticAction = new ToolStripMenuItem( (Program.ResourceManager.GetString(action)),
									null, OnActionClick);
								deviceDiagnosticAction.Name = action;
								deviceDiagnosticAction.Tag = area;
								// Same rule as above: the one named action is always listed
								// disabled.
								deviceDiagnosticAction.Enabled = ( action != "Unavailable CALDELIO") ? bEnable : false;
								m_WorkArea.ContextMenuStrip.Items.Add( deviceDiagnosticAction );
							}
						}
					}	//end if ( area != null )

					// Only custom point types get Delete and Copy. No clipboard check or
					// editability test is made here, and any earlier strip is replaced.
					LSPointTypes pointTypeMs = m_WorkArea.SelectedItems[0].Tag as LSPointTypes;
					if ( pointTypeMs != null && pointTypeMs.Custom )
					{
						m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
						ToolStripMenuItem deleteCustPtMs = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"), null, OnDeleteClick);
						deleteCustPtMs.Tag = pointTypeMs;
						ToolStripMenuItem copyToClipboardMs = new ToolStripMenuItem(Program.ResourceManager.GetString( "Copy" ), null, OnCopyToClipboardClick);
						copyToClipboardMs.Tag = pointTypeMs;
						copyToClipboardMs.ShortcutKeys = Keys.Control | Keys.C;
						m_WorkArea.ContextMenuStrip.Items.Add( deleteCustPtMs );
						m_WorkArea.ContextMenuStrip.Items.Add( copyToClipboardMs );
					}
					// An IP receiver gets Delete with the Delete shortcut, plus Copy when the
					// clipboard accepts it; this block also ignores panel editability.
					IPReceiver ipReceiver = m_WorkArea.SelectedItems[0].Tag as IPReceiver;
					if ( ipReceiver != null )
					{
						m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
						ToolStripMenuItem deleteMenu = new ToolStripMenuItem(Program.ResourceManager.GetString( "Delete" ), null, OnDeleteClick);
						deleteMenu.Tag = ipReceiver;
						deleteMenu.ShortcutKeys = Keys.Delete;
						m_WorkArea.ContextMenuStrip.Items.Add( deleteMenu );
						if ( Clipboard.CanCopy ( ipReceiver ))
						{
							ToolStripMenuItem copyToClipboardMs = new ToolStripMenuItem(Program.ResourceManager.GetString( "Copy" ), null, OnCopyToClipboardClick);
							copyToClipboardMs.Tag = ipReceiver;
							copyToClipboardMs.ShortcutKeys = Keys.Control | Keys.C;
							m_WorkArea.ContextMenuStrip.Items.Add( copyToClipboardMs );
						}
					}
					// User and profile objects get a lone Delete entry. With one selected, its tag
					// is the object; with several, every selected item's tag goes into a list, and
					// only the first tag was type-checked.
					if (ValmemexSession.CurrentPanel.IsEditable)
					{
						if (m_WorkArea.SelectedItems[0].Tag is OperationSet || m_WorkArea.SelectedItems[0].Tag is DayModel ||
							m_WorkArea.SelectedItems[0].Tag is TimeModel || m_WorkArea.SelectedItems[0].Tag is Holiday ||
							m_WorkArea.SelectedItems[0].Tag is AreaTimeModel || m_WorkArea.SelectedItems[0].Tag is AccessProfile ||
							m_WorkArea.SelectedItems[0].Tag is SmartkeyProfile || m_WorkArea.SelectedItems[0].Tag is PanelUser ||
							m_WorkArea.SelectedItems[0].Tag is ScheduledAction)
						{
							ToolStripMenuItem deleteUserProfileMenuItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Delete"), null, OnDeleteClick);
							if (m_WorkArea.SelectedItems.Count == 1)
							{
								deleteUserProfileMenuItem.Tag = m_WorkArea.SelectedItems[0].Tag;
							}
							else
							{
								List<object> userProfileList = new List<object>();
								foreach (ListViewItem userProfileItem in m_WorkArea.SelectedItems)
								{
									userProfileList.Add(userProfileItem.Tag);
								}
								deleteUserProfileMenuItem.Tag = userProfileList;
							}
							m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
							m_WorkArea.ContextMenuStrip.Items.Add(deleteUserProfileMenuItem);
						}
					}
				}

				// Clears the property once the menu closes, so the strip does not stay attached to
				// the list view; a new handler is hooked to each strip built in this branch.
				if ( m_WorkArea.ContextMenuStrip != null )
				{
					m_WorkArea.ContextMenuStrip.Closed += delegate(object sender2, ToolStripDropDownClosedEventArgs e2)
					{
						m_WorkArea.ContextMenuStrip = null; 
					};
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
				&& Clipboard.CanPaste() && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points
				&& Clipboard.Peek() is VirtualPointDevice )
			{
				// With nothing selected, a virtual point on the clipboard may be pasted when the
				// explorer node is a virtual point or the folder whose text matches the localized
				// VirtualPoints label.
				VirtualPointDevice virtualPointDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualPointDevice;
				if ( virtualPointDevice != null )
				{
					AddPasteToolStripMenuItem();
				}
				else
				{
					if ( m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "VirtualPoints" )))
						AddPasteToolStripMenuItem();
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
				&& Clipboard.CanPaste() && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs
				&& Clipboard.Peek() is VirtualOutputDevice )
			{
				// Same rule for virtual outputs in the Outputs group, keyed on the VirtualOutputs
				// folder label.
				VirtualOutputDevice virtualOutputDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualOutputDevice;
				if ( virtualOutputDevice != null )
				{
					AddPasteToolStripMenuItem();
				}
				else
				{
					if ( m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "VirtualOutputs" )))
						AddPasteToolStripMenuItem();
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
				&& Clipboard.CanPaste() && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points
				&& Clipboard.Peek() is VirtualKeySwitchDevice )
			{
				// Same rule for virtual key switches in the Points group; this test runs only if
				// the virtual point branch above did not match.
				VirtualKeySwitchDevice virtualKeySwitchDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualKeySwitchDevice;
				if ( virtualKeySwitchDevice != null )
				{
					AddPasteToolStripMenuItem();
				}
				else
				{
					if ( m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "VirtualKeySwitches" )))
						AddPasteToolStripMenuItem();
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
													  && Clipboard.CanPaste() && ( (( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points )
													  && ( Clipboard.Peek() as object is PointDevice))
													  || (( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs ) &&
													  ( Clipboard.Peek() as object is OutputDevice)))
													  )
			{
				// These casts let the test below tell real point and output nodes from their
				// virtual counterparts.
				PointDevice pointDevice = m_PanelExplorerView.SelectedNode.Tag as PointDevice;
				OutputDevice outputDevice = m_PanelExplorerView.SelectedNode.Tag as OutputDevice;
				VirtualPointDevice virtualPointDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualPointDevice;
				VirtualOutputDevice virtualOutputDevice = m_PanelExplorerView.SelectedNode.Tag as VirtualOutputDevice;
				// By De Morgan the negation offers Paste when the node is a non-virtual point, the
				// Points folder, a non-virtual output, or the Outputs folder. For example, a
				// virtual point node makes both inner parts true, so the negated result is false
				// and nothing is added.
				if ( !( ( pointDevice == null || virtualPointDevice != null ) && !m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "Points" ))
					  && ( ( outputDevice == null || virtualOutputDevice != null ) && !m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "Outputs" )))))
				{
					AddPasteToolStripMenuItem();
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 &&
					m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Users &&
					m_PanelExplorerView.SelectedNode.Tag is List<Holiday> )
			{
				// The holiday list node in the Users group gets Calendar View without any
				// editability or clipboard test.
				ToolStripMenuItem calendarViewMenuItem = new ToolStripMenuItem(Program.ResourceManager.GetString("Calendar View"));
				calendarViewMenuItem.Click += OnHolidayCalendarViewClick;
				m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
				m_WorkArea.ContextMenuStrip.Items.Add(calendarViewMenuItem);
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
				&& Clipboard.CanPaste() && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points
				&& Clipboard.Peek() is LSPointTypes )
			{
				// A copied custom point type may be pasted onto another custom type or onto the
				// CustomPointTypes folder; the item has no Tag, since its own handler deals with
				// the paste.
				LSPointTypes customPointTypeMs = m_PanelExplorerView.SelectedNode.Tag as LSPointTypes;
				if ( ( customPointTypeMs != null && customPointTypeMs.Custom )
					|| m_PanelExplorerView.SelectedNode.Text.Equals(Program.ResourceManager.GetString( "CustomPointTypes" )) )
				{
					ToolStripMenuItem pasteFromClipboard = new ToolStripMenuItem(Program.ResourceManager.GetString("Paste"));
					pasteFromClipboard.Click += OnPastePointTypeFromClipboardClick;
					pasteFromClipboard.ShortcutKeys = Keys.Control | Keys.V;
					m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
					m_WorkArea.ContextMenuStrip.Items.Add( pasteFromClipboard );
				}
			}
			else if ( e.Button == MouseButtons.Right && m_WorkArea.SelectedItems.Count == 0 && ValmemexSession.CurrentPanel.IsEditable
				&& Clipboard.CanPaste() && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.LPR
				&& Clipboard.Peek() is IPReceiver )
			{
				// An IP receiver on the clipboard may be pasted in the LPR group when the explorer
				// node is a receiver or the receiver list.
				if( m_PanelExplorerView.SelectedNode.Tag is IPReceiver || m_PanelExplorerView.SelectedNode.Tag is List<IPReceiver> )
				{
					ToolStripMenuItem pasteFromClipboard = new ToolStripMenuItem(Program.ResourceManager.GetString("Paste"), null, OnPasteIPReceiverFromClipboardClick);
					pasteFromClipboard.ShortcutKeys = Keys.Control | Keys.V;
					m_WorkArea.ContextMenuStrip = new ContextMenuStrip();
					m_WorkArea.ContextMenuStrip.Items.Add( pasteFromClipboard );
				}
			}
		}

		#endregion
	}
}
