/*
 * Rebuilds the main form's work area list whenever the explorer selection changes. It clears the
 * list, reads the tag of the selected explorer node and, depending on the selected group bar, adds
 * columns and one row per child object: ports, devices, areas, users, profiles, point types,
 * events, receivers or schedules. Column widths come from m_ColumnWidth, a cache keyed by the
 * tag's type. The cache is seeded with a branch's default widths the first time that type is shown
 * and is reused afterwards. Live state columns appear only while a connection is open and the
 * operator may run panel diagnostics, and their cells are filled from m_Status by SIID. After the
 * rows are in, RefreshToolbox receives the hardware device found, if any, and the property pane is
 * pointed at the node's own tag.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Schedule;

using log4net;
using Skybound.VisualTips;
using Ixdalin.VALMEMEX.Win.UI.Views;

using Ixdalin.MAP.Core;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;

using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;

using AMS.Profile;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.IO.Compression;
using ComponentFactory.Krypton.Toolkit;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaStatus = Ixdalin.VALMEMEX.Domain.AreaStatus;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;
using OutputStatus = Ixdalin.VALMEMEX.Domain.OutputStatus;


namespace Ixdalin.VALMEMEX.Win.UI
{
public partial class MainWinForm : RibbonForm
    {
/// <summary>
/// Rebuilds m_WorkArea for the current explorer node and highlights the row whose tag is
/// selectedObject. Because selectedObject is typed object, each == test below compares references.
/// selectedObject may be null; then no row is highlighted and the property pane is always reset at
/// the end. The steps run in a fixed order: move to the UI thread, clear, stop if nothing is
/// selected, load, resolve the tag and its cached widths, fill the list by group, relayout, refresh
/// the toolbox, then sync the property pane.
/// </summary>
private void RefreshControls( object selectedObject )
        {
            // Controls may only be touched on the thread that created them. When called from
            // another thread, the call is re-posted through Invoke and this invocation returns, so
            // the body below runs only on the UI thread. Invoke blocks the caller until that
            // re-entered call has finished.
            if( InvokeRequired )
            {                
                // Invoke takes the arguments as an object array, and RefreshControlsHandler has to
                // match this method's single object parameter for the re-entry to work.
                object[] args = new object[] { selectedObject };
                Invoke(new RefreshControlsHandler(this.RefreshControls), args);
                return;
            }

            // The guard avoids calling ToString on the selected object when info logging is off.
            if( m_Logger.IsInfoEnabled )
            {
                // A null selection is logged as the text null instead of failing on the ToString
                // call.
                string selected_object = ( ( selectedObject != null ) ? selectedObject.ToString() : "null" );
                m_Logger.InfoFormat( "Start RefreshControls ({0})", selected_object );
            }

            // This text is re-read from resources on every refresh, so it follows the current UI
            // culture. It is what a row shows whenever it qualifies for status but m_Status holds
            // no entry for its SIID yet.
            m_NotReceived = Program.ResourceManager.GetString( "Not Received" );
            // The list is cleared before the null check below, so deselecting the explorer node
            // leaves an empty work area instead of stale rows.
            ClearWorkArea();

            // With no node selected, the property pane is cleared and the method stops early.
            // LoadWorkArea, RefreshToolbox and the End log entry are all skipped on this path.
            if( m_PanelExplorerView.SelectedNode == null )
            {
                SetSelectedObject( null );                
                return;
            }
            // Every branch below tests m_WorkArea.Visible as it stands after this call. While the
            // list is hidden, no columns or rows are added, although the toolbox device can still
            // be found.
            LoadWorkArea();

            // This is a working copy of the node's tag, and it may be swapped for the parent's tag
            // below. The property pane at the end still uses SelectedNode.Tag itself.
            object selected_node_tag = m_PanelExplorerView.SelectedNode.Tag;
            // type and column_width stay null unless the tag is non-null and the list is visible.
            // Each branch that adds columns creates and caches default widths only when
            // column_width is still null.
            Type type = null;
            List<int> column_width = null;

            // Both conditions matter. A null tag gives no type to key the width cache, and a
            // hidden list will draw nothing.
            if( ( selected_node_tag != null ) && m_WorkArea.Visible )
            {
                // Outside the Points, Areas and LPR groups, a node whose tag is a single object
                // rather than an IList is shown through its parent: the parent's tag decides the
                // rows, and selectedObject can be highlighted among its siblings. Example: if a
                // Users-group node is tagged with one Holiday and its parent with a List<Holiday>,
                // the holiday branch runs and lists every holiday in that parent list.
                if( ( m_PanelExplorerView.SelectedGroup != SolutionExplorerView.GroupBarTypes.Points       ) && 
                    ( m_PanelExplorerView.SelectedGroup != SolutionExplorerView.GroupBarTypes.Areas        ) &&
                    ( m_PanelExplorerView.SelectedGroup != SolutionExplorerView.GroupBarTypes.LPR          ) &&
                    ( selected_node_tag is System.Collections.IList == false                               ) &&
                    ( m_PanelExplorerView.SelectedNode.Parent != null ) )
                {
                    // Only the local copy changes. SelectedNode.Tag itself is left as it is.
                    selected_node_tag = m_PanelExplorerView.SelectedNode.Parent.Tag;
                }

                // m_WorkArea.Tag records the object whose contents are shown, after any parent
                // substitution, so it matches the rows rather than the node that was clicked.
                m_WorkArea.Tag = selected_node_tag;
                // The resolved type is the key into the column width cache. All tags of one type
                // therefore share a single width list across calls.
                type = Reflection.GetType( selected_node_tag );

                // A cached list found here is reused as it is. The defaults written by the
                // branches below apply only the first time a type is shown.
                if( m_ColumnWidth.ContainsKey( type ) )
                {
                    column_width = m_ColumnWidth[ type ];
                }
            }

            // This is the hardware device handed to RefreshToolbox at the end. Only the Hardware
            // case assigns it; every other group leaves it null.
            PortedDevice device = null;

            // Each case runs a series of separate tag tests rather than an else-if chain. A test
            // whose type does not match adds nothing. The node-text tests in Users and LPR depend
            // on the node's text, not on the tag.
            switch( m_PanelExplorerView.SelectedGroup )
            {
                // Hardware group: a ported device lists either the devices on its single
                // peripheral bus port or all of its ports, and a Port lists its connected devices.
                case SolutionExplorerView.GroupBarTypes.Hardware:
                {
                    PortedDevice ported_device = ( selected_node_tag as PortedDevice );
                    // The device counts only when it is attached to something visible. A detached
                    // or hidden ported device adds no rows and does not set the toolbox device.
                    if( ( ported_device != null ) && 
                        ( ported_device.ConnectedTo != null ) && 
                        ported_device.ConnectedTo.Visible )
                    {
                        // This is set before the visibility check, so the toolbox still gets the
                        // device when the work area is hidden.
                        device = ported_device;

                        if( m_WorkArea.Visible )
                        {
                            // With exactly one peripheral bus port, the port level is skipped and
                            // that port's devices are listed directly. With zero ports or several,
                            // each visible port becomes a row instead.
                            if( ported_device.GetPeripheralBusPortList().Count == 1 )
                            {                             
                                // Six widths: Device 200, Connected To 150 and SIID 150, then 100,
                                // 100 and 120 for the three state columns, which are added only
                                // while diagnostics are possible.
                                if( column_width == null )
                                {
                                    column_width = new List<int>();
                                    column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 120 } );
                                    // The cache holds this same list object, so later refreshes of
                                    // this type reuse it instead of the literal defaults.
                                    m_ColumnWidth.Add( type , column_width );
                                }

                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"        ), column_width[ 0 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Connected To"  ), column_width[ 1 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );

                                // The same three-part test gates both the state headers here and
                                // the state cells of each row, so headers and cells line up. It
                                // needs a connection object, the connected flag and the operator's
                                // diagnostics right.
                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                { 
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 3 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 4 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 5 ] );
                                }

                                // Only the first peripheral bus port is read. The Count == 1 test
                                // above guarantees that it exists.
                                foreach( Device connected_device in ported_device.GetPeripheralBusPortList()[ 0 ].ConnectedDeviceList )
                                {
                                    // A device whose parent is missing or hidden is skipped, so
                                    // this view lists only devices attached to a visible parent.
                                    if( ( connected_device.ConnectedTo != null ) && 
                                        connected_device.ConnectedTo.Visible )
                                    {
                                        ListViewItem li = new ListViewItem( connected_device.ToString() );
                                        // Inside this loop ConnectedTo is already non-null, so
                                        // IsConnectedToPanel alone chooses between the active and
                                        // inactive icon for the device's type.
                                        li.ImageIndex   = ( ( connected_device.ConnectedTo != null ) && ( connected_device.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( connected_device ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( connected_device ) );
                                        li.Tag          = connected_device;

                                        li.SubItems.Add( CreateSubItem( "Connected To", ( connected_device.ConnectedTo != null ) ? connected_device.ConnectedTo.ToString() : string.Empty ) );
                                        li.SubItems.Add( CreateSubItem( "SIID"        , connected_device.SIID                                          ) );
                                        
                                        if( ( m_Connection  != null            ) && 
                                            ( m_Connected                      ) && 
                                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                        {  
                                            // The state cells default to empty, which is what a
                                            // device rejected by IncludeDeviceInArea shows.
                                            string physical_state = string.Empty;
                                            string logical_state = string.Empty;
                                            string logical_state_modifier = string.Empty;

                                            // A device accepted by IncludeDeviceInArea starts at
                                            // the Not Received text. Its cells change only when
                                            // m_Status holds an entry for it.
                                            if( ConfigBusinessRules.IncludeDeviceInArea( connected_device ) )
                                            {
                                                physical_state = m_NotReceived;
                                                logical_state = m_NotReceived;
                                                logical_state_modifier = m_NotReceived;

                                                // m_Status is looked up with the panel's database
                                                // form of the SIID, so the device's SIID goes
                                                // through GetSiidForDatabase before the lookup.
                                                string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( connected_device.SIID );
                                                if( m_Status.ContainsKey( siid ) )
                                                {
                                                    // The entry is read as DeviceStatusBase, and its
                                                    // physical, logical and modifier strings replace the
                                                    // placeholders.
                                                    DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                                    physical_state = device_status.PhysicalStateString;
                                                    logical_state = device_status.LogicalStateString;
                                                    logical_state_modifier = device_status.LogicalStateModifierString;
                                                }
                                            }

                                            // When IsArmingDeviceOnSmartKey is true, the three
                                            // state cells are left out even though their headers
                                            // exist. The row then ends after SIID, and those
                                            // columns stay blank.
                                            if( !IsArmingDeviceOnSmartKey( connected_device ) ) 
                                            { 
                                                li.SubItems.Add( CreateSubItem( "Physical State", physical_state ) );
                                                li.SubItems.Add( CreateSubItem( "Logical State", logical_state ) );
                                                li.SubItems.Add( CreateSubItem( "Logical State Modifier", logical_state_modifier ) );
                                            }
                                        }

                                        // The row is added to the list before selection is
                                        // applied, because EnsureVisible scrolls to an item that
                                        // already belongs to the list view.
                                        m_WorkArea.Items.Add( li );

                                        // The row whose tag is the same object as selectedObject
                                        // is selected, focused and scrolled into view. If no row
                                        // matches, nothing is selected.
                                        if( connected_device == selectedObject )
                                        {
                                            li.Selected = true;
                                            li.Focused = true;
                                            li.EnsureVisible();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Five widths for the port view: Port 200 and Connected Device(s)
                                // 300, then 100, 100 and 120 for the state columns.
                                if( column_width == null )
                                {
                                    column_width = new List<int>();
                                    column_width.AddRange( new int[] { 200, 300, 100, 100, 120 } );
                                    m_ColumnWidth.Add( type , column_width );
                                }

                                // Port rows have no SIID column. The state cells, when shown, use
                                // widths [2] to [4].
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Port"                 ), column_width[ 0 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Connected Device(s)"  ), column_width[ 1 ] );

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                { 
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 2 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 3 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 4 ] );
                                }

                                // Hidden ports are skipped. Each visible port becomes one row,
                                // however many devices it holds.
                                foreach( Port port in ported_device.PortList )
                                {
                                    if( port.Visible )
                                    {
                                        ListViewItem li = new ListViewItem( port.ToString() );
                                        // An empty port gets the inactive port icon and an
                                        // occupied port the active one. For a single-device port
                                        // with a device, the icon is replaced after the row is
                                        // added.
                                        li.ImageIndex   = ( port.ConnectedDeviceList.Count == 0 ) ? DisplayInfo.GetInactiveIconIndex( Reflection.GetType( port ) ) : DisplayInfo.GetActiveIconIndex( Reflection.GetType( port ) );
                                        li.Tag          = port;

                                        // The second cell holds the text returned by
                                        // GetConnectedDevices for the port.
                                        li.SubItems.Add( CreateSubItem( "Connected Device(s)", port.GetConnectedDevices() ) );

                                        if( ( m_Connection  != null            ) && 
                                            ( m_Connected                      ) && 
                                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                        {  
                                            // For ports that are not single-device ports, the
                                            // state cells stay empty, because one row cannot carry
                                            // several devices' states.
                                            string physical_state = string.Empty;
                                            string logical_state = string.Empty;
                                            string logical_state_modifier = string.Empty;

                                            // Status is shown only for a SingleDevicePort holding
                                            // a device that IncludeDeviceInArea accepts. The
                                            // status comes from that first device's SIID, not from
                                            // the port.
                                            if( ( port is SingleDevicePort ) && 
                                                ( port.ConnectedDeviceList.Count > 0 ) && 
                                                ConfigBusinessRules.IncludeDeviceInArea( port.ConnectedDeviceList[ 0 ] ) )
                                            {
                                                physical_state = m_NotReceived;
                                                logical_state = m_NotReceived;
                                                logical_state_modifier = m_NotReceived;

                                                string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( port.ConnectedDeviceList[ 0 ].SIID );
                                                if( m_Status.ContainsKey( siid ) )
                                                {
                                                    DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                                    physical_state = device_status.PhysicalStateString;
                                                    logical_state = device_status.LogicalStateString;
                                                    logical_state_modifier = device_status.LogicalStateModifierString;
                                                }
                                            }

                                            // The state cells are added unless the port is a
                                            // SingleDevicePort whose first device is an arming
                                            // device on a smart key. Example: a multi-device port
                                            // fails the first test, so it still gets three cells,
                                            // all empty.
                                            if( !( port is SingleDevicePort ) || !( port.ConnectedDeviceList.Count > 0 ) || !IsArmingDeviceOnSmartKey( port.ConnectedDeviceList[ 0 ] ) )
                                            {
                                                li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                                li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                                li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                            }
                                        }

                                        m_WorkArea.Items.Add( li );

                                        // A single-device port that holds a device is presented as
                                        // that device. Its icon becomes the device's active icon,
                                        // and the row is selected when selectedObject is the
                                        // device rather than the port. Empty ports and
                                        // multi-device ports are matched against the port itself.
                                        if( ( port is SingleDevicePort ) && ( port.ConnectedDeviceList.Count > 0 ) )
                                        {
                                            li.ImageIndex = DisplayInfo.GetActiveIconIndex( Reflection.GetType( port.ConnectedDeviceList[ 0 ] ) );

                                            if( port.ConnectedDeviceList[ 0 ] == selectedObject )
                                            {
                                                li.Selected = true;
                                                li.Focused = true;
                                                li.EnsureVisible();
                                            }
                                        }
                                        else if( port == selectedObject )
                                        {
                                            li.Selected = true;
                                            li.Focused = true;
                                            li.EnsureVisible();
                                        }                                                                
                                    }                     
                                }
                            }

                            // Add the connected Device Container so we can control Arming Unit.
                            if (ported_device is CALDELIOExtendedCoupler && (ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer != null)
                            {
                                // After the port or device rows, the coupler's device container
                                // gets one extra row. That row is tagged with the container
                                // itself, so it can be selected like any other row.
                                ListViewItem li = new ListViewItem((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer.Name);
                                li.ImageIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer));
                                li.Tag = (ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer;
                                // The container row's second cell is an empty string.
                                li.SubItems.Add(CreateSubItem("Connected Device(s)", string.Empty));

                                // Under the diagnostics test the container row always gets all
                                // three state cells, even when they stay empty. Unlike device
                                // rows, there is no smart key exception here.
                                if( ( m_Connection != null ) && ( m_Connected ) && ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {
                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    // Only an CaldelioArmingUnit holding an ArmingSABDevice that
                                    // IsConnectedToPanel accepts shows live values. Logical State
                                    // is never filled here and stays empty even when status was
                                    // received.
                                    if ((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer is CaldelioArmingUnit && ((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).ArmingDevice != null &&
                                        ((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.ArmingSABDevice
                                        && ConfigBusinessRules.IncludeDeviceInArea(((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).ArmingDevice))
                                    {
                                        physical_state = m_NotReceived;
                                        logical_state_modifier = m_NotReceived;

                                        // The status key is the arming device's SIID, converted
                                        // with GetSiidForDatabase, not the container's SIID.
                                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer as CaldelioArmingUnit).ArmingDevice.SIID);
                                        if (m_Status.ContainsKey(siid))
                                        {
                                            DeviceStatusBase device_status = m_Status[siid] as DeviceStatusBase;
                                            physical_state = device_status.PhysicalStateString;
                                            logical_state_modifier = device_status.LogicalStateModifierString;
                                        }
                                    }

                                    li.SubItems.Add(CreateSubItem("Physical State", physical_state));
                                    li.SubItems.Add(CreateSubItem("Logical State", logical_state));
                                    li.SubItems.Add(CreateSubItem("Logical State Modifier", logical_state_modifier));
                                }

                                m_WorkArea.Items.Add(li);

                                // Selection compares against the container object, so passing the
                                // container as selectedObject highlights this row.
                                if ((ported_device as CALDELIOExtendedCoupler).ConnectedDeviceContainer == selectedObject)
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                            // Add the Led Tabels for EMIL120 devices.
                            else if (ported_device is CALDELIOExtendedCoupler && ported_device is EMIL120Device && (ported_device as EMIL120Device).ConnectedLEDTableList != null)
                            {
                                // This is reached only when the coupler has no device container
                                // but is also an EMIL120Device with an LED table list. That list
                                // gets one row tagged with the list object, with no state cells
                                // and no selection handling.
                                EMIL120Device device_object = ported_device as EMIL120Device;
                                ListViewItem li = new ListViewItem(device_object.ConnectedLEDTableList.Name);
                                li.ImageIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(device_object.ConnectedLEDTableList));
                                li.Tag = device_object.ConnectedLEDTableList;
                                li.SubItems.Add(CreateSubItem("Connected Device(s)", string.Empty));
                                m_WorkArea.Items.Add(li);
                            }
                        }
                    }

                    // A Port tag lists the devices plugged into it. This test is separate from the
                    // PortedDevice test above, so it runs for any Port tag, including one taken
                    // from the parent node by the substitution.
                    Port selected_port = ( selected_node_tag as Port );
                    if( selected_port != null )
                    {
                        // The toolbox device becomes the port's parent device, set whether or not
                        // the list is visible.
                        device = selected_port.ParentDevice;
                        if( m_WorkArea.Visible )
                        {
                            // Seven widths: Device 200, Area 150, Connected To 150 and SIID 150,
                            // then 100, 100 and 120 for the state columns.
                            if( column_width == null )
                            {
                                column_width = new List<int>();
                                column_width.AddRange( new int[] { 200, 150, 150, 150, 100, 100, 120 } );
                                m_ColumnWidth.Add( type , column_width );
                            }

                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"           ), column_width[ 1 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Connected To"   ), column_width[ 2 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 3 ] );                            

                            if( ( m_Connection  != null            ) && 
                                ( m_Connected                      ) && 
                                ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                            {                               
                                // A cached list for this type with fewer than seven entries has no
                                // widths [4] to [6]. In that case fixed widths of 100, 100 and 120
                                // are used instead of indexing past its end.
                                if( column_width.Count >= 7 )
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 4 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 5 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 6 ] );
                                }
                                else
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"         ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"          ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier" ), 120 );
                                }
                            }

                            // Unlike the bus port view, each row here also shows the device's
                            // Area, and only devices under a visible parent are listed.
                            foreach( Device connected_device in selected_port.ConnectedDeviceList )
                            {
                                if( ( connected_device.ConnectedTo != null ) && 
                                    connected_device.ConnectedTo.Visible )
                                {
                                    // Area may be null; its cell is then an empty string.
                                    Area area = connected_device.Area;

                                    ListViewItem li = new ListViewItem( connected_device.ToString() );
                                    li.ImageIndex   = ( ( connected_device.ConnectedTo != null ) && ( connected_device.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( connected_device ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( connected_device ) );
                                    li.Tag          = connected_device;

                                    li.SubItems.Add( CreateSubItem( "Area"          , ( area != null ) ? area.ToString() : string.Empty ) );
                                    li.SubItems.Add( CreateSubItem( "Connected To"  , ( connected_device.ConnectedTo != null ) ? connected_device.ConnectedTo.ToString() : string.Empty ) );
                                    li.SubItems.Add( CreateSubItem( "SIID"          , connected_device.SIID ) );                                    

                                    if( ( m_Connection  != null            ) && 
                                        ( m_Connected                      ) && 
                                        ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                    {                                        
                                        string physical_state = string.Empty;
                                        string logical_state = string.Empty;
                                        string logical_state_modifier = string.Empty;

                                        // The status rules match the bus port view: a rejected
                                        // device shows empty cells, and an accepted one starts at
                                        // Not Received until a status entry for its converted SIID
                                        // exists.
                                        if( ConfigBusinessRules.IncludeDeviceInArea( connected_device ) )
                                        {
                                            physical_state = m_NotReceived;
                                            logical_state = m_NotReceived;
                                            logical_state_modifier = m_NotReceived;

                                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( connected_device.SIID );
                                            if( m_Status.ContainsKey( siid ) )
                                            {
                                                DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                                physical_state = device_status.PhysicalStateString;
                                                logical_state = device_status.LogicalStateString;
                                                logical_state_modifier = device_status.LogicalStateModifierString;
                                            }
                                        }

                                        // Here too, an arming device on a smart key gets no state
                                        // cells, leaving those columns blank on its row.
                                        if( !IsArmingDeviceOnSmartKey( connected_device ) ) 
                                        { 
                                            li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                            li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                            li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                        }
                                    }

                                    m_WorkArea.Items.Add( li );

                                    if( connected_device == selectedObject )
                                    {
                                        li.Selected = true;
                                        li.Focused = true;
                                        li.EnsureVisible();
                                    }
                                }
                            }
                        }
                    }
                    break;
                }

                // Areas group: a List<Area> tag lists the areas with their arming state, and a
                // single Area tag lists its contained areas, if any, and then its devices. The
                // parent substitution above does not apply to this group.
                case SolutionExplorerView.GroupBarTypes.Areas:
                {
                    List<Area> area_list = selected_node_tag as List<Area>;
                    if( ( area_list != null ) && m_WorkArea.Visible )
                    {
                        // Four widths: Area 200 and SIID 150, then Arming State 100 and Ready To
                        // 100.
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200, 150, 100, 100 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area" ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID" ), column_width[ 1 ] );                        

                        if( ( m_Connection  != null            ) && 
                            ( m_Connected                      ) && 
                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                        {
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Arming State"   ), column_width[ 2 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Ready To"       ), column_width[ 3 ] );
                        }

                        // Each area in the list becomes a row; unlike the device views, there is
                        // no visibility filter.
                        foreach( Area item in area_list )
                        { 
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;

                            li.SubItems.Add( CreateSubItem( "SIID", item.SIID ) );

                            if( ( m_Connection  != null            ) && 
                                ( m_Connected                      ) && 
                                ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                            {                                
                                // Area rows carry arming and ready strings instead of device
                                // states. Both start at Not Received and change only when a status
                                // entry exists.
                                string arming_state = m_NotReceived; 
                                string ready_to = m_NotReceived;

                                // The area's SIID is converted with GetSiidForDatabase, as for
                                // devices, before the m_Status lookup.
                                string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( item.SIID );
                                if( m_Status.ContainsKey( siid ) )
                                {
                                    // An entry found under an area's SIID is read as AreaStatus
                                    // rather than DeviceStatusBase.
                                    AreaStatus area_status = m_Status[ siid ] as AreaStatus;
                                    arming_state = area_status.ArmingStateString;
                                    ready_to = area_status.ReadyToString;
                                }

                                li.SubItems.Add( CreateSubItem( "Arming State"  , arming_state ) );
                                li.SubItems.Add( CreateSubItem( "Ready To"      , ready_to ) );
                            }   

                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                        // Several rows of the area list can be selected at once.
                        m_WorkArea.MultiSelect = true;
                    }

                    Area area = ( selected_node_tag as Area );
                    if( ( area != null ) && m_WorkArea.Visible )
                    {
                        // These flags decide which state columns exist. Example: a Level2Area
                        // holding two areas and no devices gives include_contained_areas true and
                        // include_points false. With diagnostics on, the headers are then Device,
                        // Connected To, SIID, Arming State and Ready To.
                        bool include_contained_areas = ( ( area is Level2Area ) && ( ( area as Level2Area ).ContainedAreaList.Count > 0 ) );
                        bool include_points          = ( area.DeviceList.Count > 0 );

                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            // Eight widths: Device 200, Connected To 150, SIID 150, Arming State
                            // 100 and Ready To 100, then 100, 100 and 120 for the device state
                            // columns.
                            column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 100, 100, 120 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Connected To"   ), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );
                      

                        if( ( m_Connection  != null            ) && 
                            ( m_Connected                      ) && 
                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                        {
                            // Arming State and Ready To appear only when contained areas exist,
                            // and the device state headers only when the area holds devices.
                            if( include_contained_areas )
                            {
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Arming State"   ), column_width[ 3 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Ready To"       ), column_width[ 4 ] );
                            }

                            if( include_points )
                            {
                                // The fixed widths cover a cached list for this type with fewer
                                // than eight entries, whose indices [5] to [7] would not exist.
                                if( column_width.Count >= 8 )
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 5 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 6 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 7 ] );
                                }
                                else
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"         ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"          ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier" ), 120 );
                                }
                            }
                        }

                        // Areas must be first!
                        if( area is Level2Area )
                        {
                            // Contained areas come before devices to match the header order: area
                            // rows fill Arming State and Ready To, which precede the device state
                            // columns.
                            foreach( Area item in ( area as Level2Area ).ContainedAreaList )
                            { 
                                ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                                li.Tag = item;

                                // Areas have no parent connection, so Connected To is an empty
                                // cell that keeps SIID under its own header.
                                li.SubItems.Add( CreateSubItem( "Connected To"  , string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID"          , item.SIID    ) );
                                

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {                                    
                                    // Contained areas use the same Not Received default and
                                    // AreaStatus lookup as the area list view.
                                    string arming_state = m_NotReceived; 
                                    string ready_to     = m_NotReceived;

                                    string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( item.SIID );
                                    if( m_Status.ContainsKey( siid ) )
                                    {
                                        AreaStatus area_status = m_Status[ siid ] as AreaStatus;
                                        arming_state = area_status.ArmingStateString;
                                        ready_to = area_status.ReadyToString;
                                    }

                                    li.SubItems.Add( CreateSubItem( "Arming State"  , arming_state ) );
                                    li.SubItems.Add( CreateSubItem( "Ready To"      , ready_to ) );

                                    // When the area also holds devices, three empty cells pad the
                                    // area row out to the full header set.
                                    if( include_points )
                                    { 
                                        li.SubItems.Add( CreateSubItem( "Physical State"            , string.Empty ) );
                                        li.SubItems.Add( CreateSubItem( "Logical State"             , string.Empty ) );
                                        li.SubItems.Add( CreateSubItem( "Logical State Modifier"    , string.Empty ) );
                                    }
                                }

                                m_WorkArea.Items.Add( li );

                                if( item == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }

                        // Devices follow the contained areas, one row each.
                        foreach( Device device2 in area.DeviceList )
                        {
                            // Unlike the Hardware views, devices with no ConnectedTo are still
                            // listed here. Only devices attached to a hidden parent are skipped.
                            if( ( device2.ConnectedTo == null ) || ( ( device2.ConnectedTo != null ) && device2.ConnectedTo.Visible ) )
                            {
                                ListViewItem li = new ListViewItem( device2.ToString() );
                                li.ImageIndex   = ( ( device2.ConnectedTo != null ) && ( device2.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( device2 ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( device2 ) );
                                li.Tag          = device2;
                                li.SubItems.Add( CreateSubItem( "Connected To"  , ( device2.ConnectedTo != null ) ? device2.ConnectedTo.ToString() : string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID"          , device2.SIID ) );
                                

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                { 
                                    // Empty Arming State and Ready To cells are added only when
                                    // those headers exist, so the device state cells stay under
                                    // their own headers. A device row exists only when the area
                                    // holds devices, so include_points is always true for these
                                    // rows.
                                    if( include_contained_areas )
                                    { 
                                        li.SubItems.Add( CreateSubItem( "Arming State"  , string.Empty ) );
                                        li.SubItems.Add( CreateSubItem( "Ready To"      , string.Empty ) );
                                    }

                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    // Virtual point, virtual output and virtual key switch devices
                                    // get status cells even when IncludeDeviceInArea rejects them.
                                    if( ConfigBusinessRules.IncludeDeviceInArea( device2 ) || ( device2 is VirtualPointDevice ) || ( device2 is VirtualOutputDevice ) || ( device2 is VirtualKeySwitchDevice ) )
                                    {
                                        physical_state = m_NotReceived;
                                        logical_state = m_NotReceived;
                                        logical_state_modifier = m_NotReceived;

                                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( device2.SIID );
                                        if( m_Status.ContainsKey( siid ) )
                                        {
                                            DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                            physical_state = device_status.PhysicalStateString;
                                            logical_state = device_status.LogicalStateString;
                                            logical_state_modifier = device_status.LogicalStateModifierString;
                                        }
                                    }

                                    if( !IsArmingDeviceOnSmartKey( device2 ) )
                                    {
                                        li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                        li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                        li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                    }
                                }

                                m_WorkArea.Items.Add( li );

                                if( device2 == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }

                        // MultiSelect is turned on when there are at least two devices, or
                        // otherwise at least two contained areas; this method never turns it off.
                        // Example: one device and three contained areas fail the first test, reach
                        // the second, and enable it.
                        if( area.DeviceList.Count > 1 )
                        {
                            m_WorkArea.MultiSelect = true;
                        }
                        else if( ( area is Level2Area ) && ( (area as Level2Area).ContainedAreaList.Count > 1 ) )
                        {
                            m_WorkArea.MultiSelect = true;
                        }
                    }

                    break;
                } 

                // Users group: lists of category items, operation sets, day models, time models,
                // holidays, area time models, access profiles, smartkey profiles and panel users.
                // It also has two device views, one chosen by the node's text and one by a
                // UserSupervisionDevice tag.
                case SolutionExplorerView.GroupBarTypes.Users:
                {
                    // A List<ListViewItem> tag holds ready-made rows. They are added as they are,
                    // under one column with an empty header and with no selection handling.
                    List<ListViewItem> category_group_list = selected_node_tag as List<ListViewItem>;
                    if( ( category_group_list != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( string.Empty, column_width[ 0 ] );
                        m_WorkArea.Items.AddRange( category_group_list.ToArray() );
                    }

                    // This list and the day model, time model, area time model, access profile and
                    // smartkey profile lists share one pattern. Each has a Name column, 200 wide
                    // by default, one row per item with its type's active icon, and selection by
                    // reference.
                    List<OperationSet> operation_set_list = selected_node_tag as List<OperationSet>;
                    if( ( operation_set_list != null ) && m_WorkArea.Visible )
                    {                    
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name" ), column_width[ 0 ] );

                        foreach( OperationSet item in operation_set_list )
                        {
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;                            
                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    // DayModel and TimeModel here are the domain types named by the using aliases
                    // at the top of the file.
                    if ((selected_node_tag as List<DayModel>) != null && m_WorkArea.Visible)
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add(Program.ResourceManager.GetString("Name"), column_width[0]);

                        foreach (DayModel item in (selected_node_tag as List<DayModel>))
                        {
                            ListViewItem li = new ListViewItem(item.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(item)));
                            li.Tag = item;
                            m_WorkArea.Items.Add(li);

                            if (item == selectedObject)
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    if ((selected_node_tag as List<TimeModel>) != null && m_WorkArea.Visible)
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add(Program.ResourceManager.GetString("Name"), column_width[0]);

                        foreach (TimeModel item in (selected_node_tag as List<TimeModel>))
                        {
                            ListViewItem li = new ListViewItem(item.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(item)));
                            li.Tag = item;
                            m_WorkArea.Items.Add(li);

                            if (item == selectedObject)
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    // Holidays add Priority, Next Occurrence and Description columns; the default
                    // widths are 200, 70, 80 and 450.
                    List<Holiday> holiday_list = selected_node_tag as List<Holiday>;
                    if( ( holiday_list  != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200, 70, 80, 450 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name"               ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Priority"           ), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Next Occurrence"    ), column_width[ 2 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Description"        ), column_width[ 3 ] );

                        foreach( Holiday item in holiday_list )
                        { 
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;

                            // Priority is turned into text with ToString. Next Occurrence and
                            // Description are passed to CreateSubItem as they are.
                            li.SubItems.Add( CreateSubItem( "Priority"            , item.Priority.ToString() ) );
                            li.SubItems.Add( CreateSubItem( "Next Occurrence"     , item.NextOccurrence      ) );
                            li.SubItems.Add( CreateSubItem( "Description"         , item.HolidayDescription  ) );

                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }   
                    }

                    List<AreaTimeModel> area_time_model = selected_node_tag as List<AreaTimeModel>;
                    if( ( area_time_model  != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name" ), column_width[ 0 ] );

                        foreach( AreaTimeModel item in area_time_model )
                        {
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;

                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    List<AccessProfile> access_profile_list = selected_node_tag as List<AccessProfile>;
                    if( ( access_profile_list  != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name" ), column_width[ 0 ] );

                        foreach( AccessProfile item in access_profile_list )
                        { 
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;
                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    List<SmartkeyProfile> smartkey_profile_list = selected_node_tag as List<SmartkeyProfile>;
                    if( ( smartkey_profile_list  != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name" ), column_width[ 0 ] );

                        foreach( SmartkeyProfile item in smartkey_profile_list )
                        { 
                            ListViewItem li = new ListViewItem( item.ToString(), DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) );
                            li.Tag = item;
                            m_WorkArea.Items.Add( li );

                            if( item == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }

                    // Panel users have four columns: User Name 200, User Login 80, User Type 150
                    // and Active 70.
                    List<PanelUser> panel_user_list = selected_node_tag as List<PanelUser>;
                    if( ( panel_user_list  != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200, 80, 150, 70 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "User Name" ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "User Login"), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "User Type"), column_width[ 2 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Active"), column_width[ 3 ] );

                        foreach( PanelUser item in panel_user_list )
                        {
                            // Only accounts of type User get rows; other account types are
                            // skipped.
                            if (item.AccountType == UserAccountTypes.User)
                            {
                                ListViewItem li = new ListViewItem(item.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(item)));
                                li.Tag = item;

                                // This is the second cell, so it sits under the User Login header
                                // and carries UserLoginIdString. The first column shows the user's
                                // ToString.
                                li.SubItems.Add(CreateSubItem("User Name", item.UserLoginIdString));
                                // The user type enum is shown through
                                // PanelUserOptions.ConvertToString instead of its raw name.
                                li.SubItems.Add(CreateSubItem("User Type", PanelUserOptions.ConvertToString(item.UserType)));
                                // Active shows the localized Yes or No resource text for the flag.
                                li.SubItems.Add(CreateSubItem("Active", Program.ResourceManager.GetString(item.Active ? "Yes" : "No")));

                                m_WorkArea.Items.Add(li);

                                if (item == selectedObject)
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                        // Multiple selection is enabled for the user list whatever its length.
                        m_WorkArea.MultiSelect = true;
                    }

                    // This view is chosen by the node's localized text, not by its tag, so it
                    // works whatever the substituted tag is. It lists the panel's user supervision
                    // devices.
                    if( ( m_PanelExplorerView.SelectedNode != null ) && 
                        m_PanelExplorerView.SelectedNode.Text.Equals( Program.ResourceManager.GetString( "UserSupervisionLD" ) ) && 
                        m_WorkArea.Visible ) 
                    {  
                        // Six widths: Device 200, Area 150 and SIID 150, then 100, 100 and 120 for
                        // the state columns.
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 120 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"           ), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );

                        if( ( m_Connection  != null            ) && 
                            ( m_Connected                      ) && 
                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                        { 
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 3 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 4 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 5 ] );
                        }

                        // The rows come from the current panel, not from the node's tag.
                        foreach( Device connected_device in ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList() )
                        {
                            Area area = connected_device.Area;

                            // Devices not connected to the panel are left out of this list.
                            if( connected_device.IsConnectedToPanel )
                            {
                                ListViewItem li = new ListViewItem( connected_device.ToString() );
                                // IsConnectedToPanel is already true here, so the icon depends
                                // only on whether ConnectedTo is set.
                                li.ImageIndex   =( ( connected_device.ConnectedTo != null ) && ( connected_device.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( connected_device ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( connected_device ) );
                                li.Tag          = connected_device;

                                li.SubItems.Add( CreateSubItem( "Area"          , ( area != null ) ? area.ToString() : string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID"          , connected_device.SIID ) );
                                

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {  
                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    // Every listed device gets the three state cells. This view
                                    // has no IncludeDeviceInArea test and no smart key exception.
                                    physical_state = m_NotReceived;
                                    logical_state = m_NotReceived;
                                    logical_state_modifier = m_NotReceived;

                                    // The lookup key is the raw SIID. Unlike the hardware, area
                                    // and point views, this view does not pass it through
                                    // GetSiidForDatabase.
                                    string siid = ( connected_device.SIID );
                                    if( m_Status.ContainsKey( siid ) )
                                    {
                                        DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                        physical_state = device_status.PhysicalStateString;
                                        logical_state = device_status.LogicalStateString;
                                        logical_state_modifier = device_status.LogicalStateModifierString;
                                    }

                                    li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                }

                                m_WorkArea.Items.Add( li );

                                if( connected_device == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }                            
                        }
                    }

                    // A UserSupervisionDevice tag shows that device alone, with the same columns
                    // as the supervision list.
                    Device device1 = ( selected_node_tag as Device );
                    
                    if( ( device1 != null ) && ( device1 is UserSupervisionDevice ) )
                    {
                        Area area = device1.Area;
                        if( m_WorkArea.Visible )
                        {
                            if( column_width == null )
                            {
                                column_width = new List<int>();
                                column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 120 } );
                                m_ColumnWidth.Add( type , column_width );
                            }

                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"           ), column_width[ 1 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );
                            if( ( m_Connection  != null            ) && 
                                ( m_Connected                      ) && 
                                ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                            { 
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 3 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 4 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 5 ] );
                            }

                            // A device that is not connected to the panel still gets the headers
                            // but no row.
                            if( device1.IsConnectedToPanel )
                            {
                                ListViewItem li = new ListViewItem( device1.ToString() );
                                li.ImageIndex = ( ( device1.ConnectedTo != null ) && ( device1.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( device1 ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( device1 ) );
                                li.Tag = device1;

                                li.SubItems.Add( CreateSubItem( "Area", ( area != null ) ? area.ToString() : string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID", device1.SIID ) );

                                if( ( m_Connection != null ) && 
                                    ( m_Connected ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {                                    
                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    physical_state = m_NotReceived;
                                    logical_state = m_NotReceived;
                                    logical_state_modifier = m_NotReceived;

                                    // As in the supervision list, the raw SIID is the m_Status
                                    // key.
                                    string siid = ( device1.SIID );
                                    if( m_Status.ContainsKey( siid ) )
                                    {
                                        DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                        physical_state = device_status.PhysicalStateString;
                                        logical_state = device_status.LogicalStateString;
                                        logical_state_modifier = device_status.LogicalStateModifierString;
                                    }

                                    li.SubItems.Add( CreateSubItem( "Physical State", physical_state ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State", logical_state ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State Modifier", logical_state_modifier ) );
                                }

                                m_WorkArea.Items.Add( li );

                                if( device1 == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                    }
                    break;
                }
                
                // Points and Outputs share one case. The group decides whether the state columns
                // show physical and logical state (Points) or a single Output State column
                // (Outputs). Points is excluded from the parent substitution; Outputs is not.
                case SolutionExplorerView.GroupBarTypes.Points:
                case SolutionExplorerView.GroupBarTypes.Outputs:
                {
                                                                   
                    List<Device> device_list = selected_node_tag as List<Device>;
                    if( ( device_list != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            // Seven widths: Device 200, Area 150, Connected To 150 and SIID 180,
                            // then 100, 100 and 120. Output State reuses width [4].
                            column_width.AddRange( new int[] { 200, 150, 150, 180, 100, 100, 120 } );
                            m_ColumnWidth.Add( type , column_width );
                        }
                        
                        // If even one virtual device is in the list, the Connected To column is
                        // left out for every row. Rows add the Connected To cell only when that
                        // header was added, so later cells stay under their headers.
                        int virtual_point_count = device_list.FindAll( (Device d) => d is VirtualPointDevice || d is VirtualOutputDevice || d is VirtualKeySwitchDevice ).Count;
                        bool show_connected_to = false;
                        
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"         ), column_width[ 1 ] );                        
                        // Besides the virtual device count, the node's localized text
                        // VirtualPoints, VirtualOutputs or VirtualKeySwitches also leaves out the
                        // Connected To column.
                        if( ( m_PanelExplorerView.SelectedNode != null ) && 
                            ( m_PanelExplorerView.SelectedNode.Text != Program.ResourceManager.GetString( "VirtualPoints" ) ) && 
                            ( virtual_point_count == 0 ) && 
                            ( m_PanelExplorerView.SelectedNode.Text != Program.ResourceManager.GetString( "VirtualOutputs" ) ) && 
                            ( m_PanelExplorerView.SelectedNode.Text != Program.ResourceManager.GetString( "VirtualKeySwitches" ) ) )
                        {
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Connected To"   ), column_width[ 2 ] );
                            show_connected_to = true;
                        }
                        // SIID always takes width [3], whether or not Connected To used width [2].
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 3 ] ); 
                        if( ( m_Connection  != null            ) && 
                            ( m_Connected                      ) && 
                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                        {
                            // Points get three state columns; Outputs get only Output State.
                            if( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points )
                            {
                                // A cached list with fewer than seven entries falls back to fixed
                                // widths of 100, 100 and 120.
                                if(column_width.Count >= 7 )
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 4 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 5 ] );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 6 ] );
                                }
                                else
                                {
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"         ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"          ), 100 );
                                    m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier" ), 120 );
                                }
                            }
                            else
                            { 
                                // Output State takes width [4], which is 100 in the default list.
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Output State"            ), column_width[ 4 ] );
                            }
                        }

                        foreach( Device item in device_list )
                        {
                            // Unconnected devices are listed; only devices under a hidden parent
                            // are skipped.
                            if( ( item.ConnectedTo == null ) || 
                                ( ( item.ConnectedTo != null ) && item.ConnectedTo.Visible ) )
                            {
                                Area area = item.Area;

                                ListViewItem li = new ListViewItem( item.ToString() );
                                li.ImageIndex   = ( ( item.ConnectedTo != null ) && ( item.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( item ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( item ) );
                                li.Tag          = item;

                                li.SubItems.Add( CreateSubItem( "Area", ( area != null ) ? area.ToString() : string.Empty ) ); 
                                if( !( item is VirtualPointDevice ) && 
                                    !( item is VirtualOutputDevice ) && 
                                    !( item is VirtualKeySwitchDevice ) &&
                                    show_connected_to )
                                {
                                    li.SubItems.Add( CreateSubItem( "Connected To"  , ( item.ConnectedTo != null ) ? item.ConnectedTo.ToString() : string.Empty ) );
                                }
                                li.SubItems.Add( CreateSubItem( "SIID"          , item.SIID  ) );
                                

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {
                                    // Each row's state cells follow the same group test as the
                                    // headers, so Points rows get three cells and Outputs rows
                                    // one.
                                    if( m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points )
                                    {
                                        string physical_state = string.Empty;
                                        string logical_state = string.Empty;
                                        string logical_state_modifier = string.Empty;

                                        // Virtual devices get status even when IncludeDeviceInArea
                                        // rejects them, and their converted SIID is looked up like
                                        // any other device's.
                                        if( ConfigBusinessRules.IncludeDeviceInArea( item ) || ( item is VirtualPointDevice ) || ( item is VirtualOutputDevice ) || ( item is VirtualKeySwitchDevice ) )
                                        {
                                            physical_state = m_NotReceived;
                                            logical_state = m_NotReceived;
                                            logical_state_modifier = m_NotReceived;

                                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( item.SIID );
                                            if( m_Status.ContainsKey( siid ) )
                                            {
                                                DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                                physical_state = device_status.PhysicalStateString;
                                                logical_state = device_status.LogicalStateString;
                                                logical_state_modifier = device_status.LogicalStateModifierString;
                                            }
                                        }

                                        // Smart-key arming devices omit the three state cells,
                                        // leaving those columns blank on their row.
                                        if( !IsArmingDeviceOnSmartKey( item ) )
                                        {
                                            li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                            li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                            li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                        }
                                    }
                                    else
                                    {
                                        // Output rows show an empty cell for a rejected device,
                                        // Not Received for an accepted one with no entry, or the
                                        // entry's OutputPatternString.
                                        string output_state = string.Empty;
                                        if( ConfigBusinessRules.IncludeDeviceInArea( item ) || ( item is VirtualPointDevice ) || ( item is VirtualOutputDevice ) || ( item is VirtualKeySwitchDevice ) )
                                        {
                                            output_state = m_NotReceived;

                                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase( item.SIID );
                                            if( m_Status.ContainsKey( siid ) )
                                            {
                                                // In the Outputs group, m_Status entries are read as
                                                // OutputStatus.
                                                OutputStatus output_status = m_Status[ siid ] as OutputStatus;
                                                output_state = output_status.OutputPatternString;
                                            }
                                        }

                                        li.SubItems.Add( CreateSubItem( "Output State", output_state  ) );
                                    }
                                }

                                m_WorkArea.Items.Add( li );

                                if( item == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                        // Ascending sorting is set after the rows are in, so the device list is
                        // ordered by its first-column text.
                        m_WorkArea.Sorting = SortOrder.Ascending;
                    }

                    // Point type lists are shown when the node is the custom or standard point
                    // types node, matched by localized text, or when the node's own tag is an
                    // LSPointTypes.
                    List<LSPointTypes> ms_pointTypes = selected_node_tag as List<LSPointTypes>;

                    if(ms_pointTypes != null)
                    {
                        // This reads SelectedNode.Tag directly. In the Points group it is the same
                        // object as selected_node_tag, because no parent substitution happens
                        // there.
                        LSPointTypes pointType = m_PanelExplorerView.SelectedNode.Tag as LSPointTypes;
                        if(m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("CustomPointTypes")
                            || m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("StandardPointTypes")
                            || pointType != null)
                        {
                            if (m_WorkArea.Visible)
                            {
                                if (column_width == null)
                                {
                                    column_width = new List<int>();
                                    // Two widths of 200, for the name and the point type.
                                    column_width.AddRange(new int[] { 200, 200 });
                                    m_ColumnWidth.Add(type, column_width);
                                }
                                m_WorkArea.Columns.Add(Program.ResourceManager.GetString("NameColumnHeader"), column_width[0]);
                                m_WorkArea.Columns.Add(Program.ResourceManager.GetString("PointTypeColumnHeader"), column_width[1]);
                                foreach (LSPointTypes item in ms_pointTypes)
                                {
                                    // Entries whose LSBaseName is None are skipped.
                                    if (item.LSBaseName != LSBaseNameTypes.None)
                                    {
                                        ListViewItem li = new ListViewItem(item.Name);
                                        // The icon index comes from the base name through
                                        // LSBaseNameOptions, not from the item's runtime type as
                                        // in the other lists.
                                        li.ImageIndex = LSBaseNameOptions.GetImageIconIndex(item.LSBaseName);
                                        li.Tag = item;
                                        li.SubItems.Add(CreateSubItem("PointType", LSBaseNameOptions.ConvertToString(item.LSBaseName)));
                                        m_WorkArea.Items.Add(li);
                                        if (item == selectedObject)
                                        {
                                            li.Selected = true;
                                            li.Focused = true;
                                            li.EnsureVisible();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Sorting is set for both groups whether or not any of the lists above was
                    // filled.
                    m_WorkArea.Sorting = SortOrder.Ascending;
                    break;
                }

                // LPR group: event groups, IP receivers, the IP transmission path node, and
                // Ethernet or wireless modem devices. This group is excluded from the parent
                // substitution, so the tag is the node's own.
                case SolutionExplorerView.GroupBarTypes.LPR:
                {
                    EventGroups eventGroups = selected_node_tag as EventGroups;

                    if (eventGroups != null)
                    {
                        if (m_WorkArea.Visible)
                        {
                            if (column_width == null)
                            {
                                column_width = new List<int>();
                                // Four widths: event name 200, then 100 each for logged, printed
                                // and alarm counting.
                                column_width.AddRange(new int[] { 200, 100, 100 , 100});
                                m_ColumnWidth.Add(type, column_width);
                            }

                            m_WorkArea.Columns.Add(Program.ResourceManager.GetString("EventName"), column_width[0]);
                            m_WorkArea.Columns.Add(Program.ResourceManager.GetString("LoggedColumnHeader"), column_width[1]);
                            m_WorkArea.Columns.Add(Program.ResourceManager.GetString("PrintedColumnHeader"), column_width[2]);
                            // Alarm event groups get a fourth column for the alarm counting flag.
                            if(eventGroups.EventGroupNameType == EventGroupNameTypes.AlarmEventGroup)
                            {
                                m_WorkArea.Columns.Add(Program.ResourceManager.GetString("IsEnabledForAlarmCountingColumnHeader"), column_width[2]);
                            }

                            foreach (LoggingEvent eventObj in eventGroups.AllEvent)
                            {
                                ListViewItem li = new ListViewItem(eventObj.Name.ToString());
                                li.ImageIndex = DisplayInfo.GetActiveIconIndex(Reflection.GetType(eventObj));
                                li.Tag = eventObj;
                                // Logged and Printed are shown as localized Yes or No text through
                                // YesNoOptions.
                                li.SubItems.Add(CreateSubItem("Logged", YesNoOptions.ConvertToString(eventObj.IsLogged ? YesNoTypes.Yes : YesNoTypes.No)));
                                li.SubItems.Add(CreateSubItem("Printed", YesNoOptions.ConvertToString(eventObj.IsPrinted ? YesNoTypes.Yes : YesNoTypes.No)));
                                if (eventGroups.EventGroupNameType == EventGroupNameTypes.AlarmEventGroup)
                                {
                                    // The alarm counting cell is added under the same test as its
                                    // header, so rows and headers stay in step.
                                    li.SubItems.Add(CreateSubItem("IsEnabledForAlarmCounting", YesNoOptions.ConvertToString(eventObj.IsEnabledForAlarmCounting ? YesNoTypes.Yes : YesNoTypes.No)));

                                }
                                m_WorkArea.Items.Add(li);

                                if (eventObj == selectedObject)
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                        // Ascending sorting is set for any event group tag, even when the list is
                        // hidden.
                        m_WorkArea.Sorting = SortOrder.Ascending;
                    }

                    // IP receivers: a receiver node shows its parent's receiver list with that
                    // receiver highlighted, and the list node shows its own list directly.
                    List<IPReceiver> mi_ipReceivers = null;

                    if (selected_node_tag is IPReceiver)
                    {
                        // For a single receiver, the list comes from the parent node's tag.
                        mi_ipReceivers = m_PanelExplorerView.SelectedNode.Parent.Tag as List<IPReceiver>;
                    }

                    if (selected_node_tag is List<IPReceiver>)
                    {
                        mi_ipReceivers = selected_node_tag as List<IPReceiver>;
                    }

                    if (mi_ipReceivers != null)
                    {
                        if (m_WorkArea.Visible)
                        {
                            if (column_width == null)
                            {
                                column_width = new List<int>();
                                // Two widths of 200, for the receiver name and SIID.
                                column_width.AddRange(new int[] { 200, 200 });
                                m_ColumnWidth.Add(type, column_width);
                            }
                            m_WorkArea.Columns.Add(Program.ResourceManager.GetString("IPReceiverName"), column_width[0]);

                            m_WorkArea.Columns.Add(Program.ResourceManager.GetString("SIID"), column_width[1]);

                            foreach (IPReceiver item in mi_ipReceivers)
                            {
                                // Receivers always get the active icon of their type; there is no
                                // connection test for them.
                                ListViewItem li = new ListViewItem(item.ToString(), DisplayInfo.GetActiveIconIndex(Reflection.GetType(item)));
                                li.Tag = item;
                                li.SubItems.Add(CreateSubItem("SIID", item.SIID));
                                m_WorkArea.Items.Add(li);

                                if (item == selectedObject)
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                    }

                    // The IP transmission path view is chosen by the node's localized text. It
                    // lists the panel's transmission path devices with the same layout as the
                    // supervision list.
                    if( ( m_PanelExplorerView.SelectedNode != null ) && 
                        m_PanelExplorerView.SelectedNode.Text.Equals( Program.ResourceManager.GetString( "IPTransmissionPath" ) ) && 
                        m_WorkArea.Visible ) 
                    { 
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 120 } );
                            m_ColumnWidth.Add( type , column_width );
                        }
                        
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"           ), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );

                        if( ( m_Connection  != null            ) && 
                            ( m_Connected                      ) && 
                            ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                        { 
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 3 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 4 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 5 ] );
                        }

                        // Only devices connected to the panel get rows. Each row gets status cells
                        // without an IncludeDeviceInArea or smart key test.
                        foreach( Device connected_device in ValmemexSession.CurrentPanel.GetTransmissionPathDeviceList() )
                        {
                            Area area = connected_device.Area;

                            if( connected_device.IsConnectedToPanel )
                            {
                                ListViewItem li = new ListViewItem( connected_device.ToString() );
                                li.ImageIndex   =( ( connected_device.ConnectedTo != null ) && ( connected_device.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( connected_device ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( connected_device ) );
                                li.Tag          = connected_device;

                                li.SubItems.Add( CreateSubItem( "Area",  ( area != null ) ? area.ToString() : string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID", connected_device.SIID ) );
                                

                                if( ( m_Connection  != null            ) && 
                                    ( m_Connected                      ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {   
                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    physical_state = m_NotReceived;
                                    logical_state = m_NotReceived;
                                    logical_state_modifier = m_NotReceived;

                                    // As in the supervision views, the raw SIID is the lookup key,
                                    // without GetSiidForDatabase.
                                    string siid = ( connected_device.SIID );
                                    if( m_Status.ContainsKey( siid ) )
                                    {
                                        DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                        physical_state = device_status.PhysicalStateString;
                                        logical_state = device_status.LogicalStateString;
                                        logical_state_modifier = device_status.LogicalStateModifierString;
                                    }

                                    li.SubItems.Add( CreateSubItem( "Physical State",           physical_state           ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State",            logical_state            ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State Modifier",   logical_state_modifier   ) );
                                }

                                m_WorkArea.Items.Add( li );

                                if( connected_device == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }                            
                        }
                    }

                    // An Ethernet or wireless modem device tag shows that single device with the
                    // transmission path layout.
                    Device device3 = ( selected_node_tag as Device );
                    
                    if( ( device3 != null ) && ( ( device3 is EthernetDevice ) || ( device3 is WirelessModemDevice ) ) )
                    {
                        Area area = device3.Area;
                        if( m_WorkArea.Visible )
                        {
                            if( column_width == null )
                            {
                                column_width = new List<int>();
                                column_width.AddRange( new int[] { 200, 150, 150, 100, 100, 120 } );
                                m_ColumnWidth.Add( type , column_width );
                            }

                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Device"         ), column_width[ 0 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Area"           ), column_width[ 1 ] );
                            m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "SIID"           ), column_width[ 2 ] );
                            if( ( m_Connection  != null            ) && 
                                ( m_Connected                      ) && 
                                ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                            { 
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Physical State"            ), column_width[ 3 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State"             ), column_width[ 4 ] );
                                m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Logical State Modifier"    ), column_width[ 5 ] );
                            }

                            // A device that is not connected to the panel gets headers but no row.
                            if( device3.IsConnectedToPanel )
                            {
                                ListViewItem li = new ListViewItem( device3.ToString() );
                                li.ImageIndex = ( ( device3.ConnectedTo != null ) && ( device3.IsConnectedToPanel ) ) ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( device3 ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( device3 ) );
                                li.Tag = device3;

                                li.SubItems.Add( CreateSubItem( "Area",  ( area != null ) ? area.ToString() : string.Empty ) );
                                li.SubItems.Add( CreateSubItem( "SIID", device3.SIID ) );

                                if( ( m_Connection != null ) && 
                                    ( m_Connected ) && 
                                    ( ValmemexSession.Operator.CanRunPanelDiagnostics() ) )
                                {                                    
                                    string physical_state = string.Empty;
                                    string logical_state = string.Empty;
                                    string logical_state_modifier = string.Empty;

                                    physical_state = m_NotReceived;
                                    logical_state = m_NotReceived;
                                    logical_state_modifier = m_NotReceived;

                                    // The raw SIID is the m_Status key here as well.
                                    string siid = ( device3.SIID );
                                    if( m_Status.ContainsKey( siid ) )
                                    {
                                        DeviceStatusBase device_status = m_Status[ siid ] as DeviceStatusBase;
                                        physical_state = device_status.PhysicalStateString;
                                        logical_state = device_status.LogicalStateString;
                                        logical_state_modifier = device_status.LogicalStateModifierString;
                                    }

                                    li.SubItems.Add( CreateSubItem( "Physical State", physical_state ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State", logical_state ) );
                                    li.SubItems.Add( CreateSubItem( "Logical State Modifier", logical_state_modifier ) );
                                }

                                m_WorkArea.Items.Add( li );

                                if( device3 == selectedObject )
                                {
                                    li.Selected = true;
                                    li.Focused = true;
                                    li.EnsureVisible();
                                }
                            }
                        }
                    }

                    break;
                }
                
                // Schedules group: one row per scheduled action, with Enabled, Frequency and Run
                // columns.
                case SolutionExplorerView.GroupBarTypes.Schedules:
                {
                    List<ScheduledAction> schedule_list = selected_node_tag as List<ScheduledAction>;                    
                    if( ( schedule_list != null ) && m_WorkArea.Visible )
                    {
                        if( column_width == null )
                        {
                            column_width = new List<int>();
                            // Four widths: Name 200, Enabled 100, Frequency 100 and Run 300.
                            column_width.AddRange( new int[] { 200, 100, 100, 300 } );
                            m_ColumnWidth.Add( type , column_width );
                        }

                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Name"      ), column_width[ 0 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Enabled"   ), column_width[ 1 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Frequency" ), column_width[ 2 ] );
                        m_WorkArea.Columns.Add( Program.ResourceManager.GetString( "Run"       ), column_width[ 3 ] );

                        foreach( ScheduledAction scheduled_action in schedule_list )
                        {
                            ListViewItem li = new ListViewItem( scheduled_action.ToString() );
                            // Disabled actions get the inactive icon of their type; enabled ones
                            // get the active icon.
                            li.ImageIndex =  scheduled_action.IsEnabled ? DisplayInfo.GetActiveIconIndex( Reflection.GetType( scheduled_action ) ) : DisplayInfo.GetInactiveIconIndex( Reflection.GetType( scheduled_action ) );
                            li.Tag        = scheduled_action;
                            li.SubItems.Add( CreateSubItem( "Enabled"   , YesNoOptions.ConvertToString( scheduled_action.IsEnabled ? YesNoTypes.Yes : YesNoTypes.No ) ) );
                            // The Frequency and Run text both come from the action's
                            // TimeConstraint.
                            li.SubItems.Add( CreateSubItem( "Frequency" , ScheduleFrequencyOptions.ConvertToString( scheduled_action.TimeConstraint.FrequencyType ) ) );
                            li.SubItems.Add( CreateSubItem( "Run"       , scheduled_action.TimeConstraint.RunOnString ) );

                            m_WorkArea.Items.Add( li );

                            if( scheduled_action == selectedObject )
                            {
                                li.Selected = true;
                                li.Focused = true;
                                li.EnsureVisible();
                            }
                        }
                    }
                    break;
                }
                
                // Any other group adds nothing, leaving the list as ClearWorkArea and LoadWorkArea
                // left it.
                default:
                {                    
                    break;
                }
            }

            // Only the SmallIcon view goes through this step. Setting Alignment to Top and then
            // back to SnapToGrid makes the list view arrange its icons again after the rows
            // changed.
            if( m_WorkArea.Visible && ( m_WorkArea.View == View.SmallIcon ) )
            {
                // Refresh the work area.
                m_WorkArea.Alignment = ListViewAlignment.Top;
                m_WorkArea.Alignment = ListViewAlignment.SnapToGrid;
            }
            // This runs on every path that gets past the early return. device is null unless the
            // Hardware case found one.
            RefreshToolbox( device );

            // Refresh the property pane.
            if(( m_PropertyPageView.PropGrid.SelectedObject != selectedObject ) || 
                (m_PropertyPageView.PropGrid.SelectedObject == null ) || 
                ( selectedObject == null ) )
            {
                // The pane gets the node's own tag, not selectedObject and not the substituted
                // tag. When the grid already shows selectedObject and neither is null, the grid is
                // left as it is. Any difference, or a null on either side, resets it.
                SetSelectedObject( m_PanelExplorerView.SelectedNode.Tag );
            }

            // The end is logged only when this point is reached, never after the early return for
            // an empty selection.
            if( m_Logger.IsInfoEnabled )
            {
                m_Logger.InfoFormat( "End RefreshControls");
            }
        }
    }
}
