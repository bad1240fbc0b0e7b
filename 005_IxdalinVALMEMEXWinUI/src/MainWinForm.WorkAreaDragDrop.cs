/*
 * Handles a drop onto the main form's work area and turns the dropped items into changes to the
 * current panel. The rights checks and the processing both read the same List<ListViewItem> from
 * the drag data, so the list is fetched twice. A Device tag is placed by attaching it to a
 * selected port, to a device's only peripheral bus port, or to a selected area. A ToolboxItem tag
 * either opens one of the form's creator methods and returns, or builds new areas or devices whose
 * target comes from the explorer selection or the work-area selection. Each handled item is added
 * to the explorer, the last one drives RefreshControls, and panel validation then starts on two
 * threads. Many paths leave the handler early, and those paths skip both the refresh and the
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.Exceptions;
using System.Deployment.Application;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Reporting;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using CrystalDecisions.CrystalReports.Engine;
using Syncfusion.Windows.Forms.Grid.Grouping;

using Ixdalin.Utilities;
using CrystalDecisions.Shared;
using System.Linq;
using Ixdalin.MAP.Core;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using System.Drawing;
using AMS.Profile;
using System.Threading;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Handles a drop onto the work area. It first checks the operator's rights against the
        /// dropped toolbox items, then processes each dropped item in order. Last it refreshes the
        /// controls for the last item handled and starts validation on two background threads.
        /// </summary>
        private void OnWorkAreaDragDrop(object sender, DragEventArgs e)
        {
            #region To enable and disable user authorizations to create & delete panel configuration elements considering the contents in the drop event.
            // When no panel is open, or the operator has neither right, both checks are skipped
            // and the drop goes on to the processing below.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null && ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
            {
                // Starts false, so a drop with no list, a null list or an empty list is refused by
                // the check below for an operator who has this right.
                bool AccessProfileOrUserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsersAndProfiles = false;

                // GetDataPresent is checked first, so the cast below only runs when the drag data
                // holds a list of exactly this type.
                if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
                {
                    List<ListViewItem> itemList = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

                    // A null list skips the loop and leaves the flag false, so the drop is
                    // refused.
                    if (itemList != null)
                    {
                        foreach (ListViewItem item in itemList)
                        {
                            // Only ToolboxItem tags can pass. A Device tag from the network
                            // explorer falls to the else branch and refuses the drop.
                            if (item.Tag is ToolboxItem)
                            {
                                ToolboxItem toolboxItem = item.Tag as ToolboxItem;
                                // The flag stays true only if every dropped item is a toolbox item
                                // of an allowed type. Any other item clears it and ends the loop.
                                if (toolboxItem.Type == typeof(OperationSet)
                                    || toolboxItem.Type == typeof(DayModel)
                                    || toolboxItem.Type == typeof(TimeModel)
                                    || toolboxItem.Type == typeof(Holiday)
                                    || toolboxItem.Type == typeof(AreaTimeModel)
                                    || toolboxItem.Type == typeof(AccessProfile)
                                    || toolboxItem.Type == typeof(SmartkeyProfile)
                                    || toolboxItem.Type == typeof(PanelUser))
                                {
                                    // The flag is set again for each allowed item, so it only ends
                                    // true when the loop finishes without hitting a break.
                                    AccessProfileOrUserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsersAndProfiles = true;
                                }
                                else
                                {
                                    // The break ends the loop at the first item that is not
                                    // allowed, so no later item can set the flag back to true.
                                    AccessProfileOrUserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsersAndProfiles = false;
                                    break;
                                }
                            }
                            else
                            {
                                // A tag that is not a ToolboxItem counts as a disallowed item in
                                // the same way.
                                AccessProfileOrUserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsersAndProfiles = false;
                                break;
                            }
                        }
                    }
                }

                // The flag also stays false when the drop holds no ListViewItem list, or holds
                // only Device tags. For an operator with this right, such a drop is refused here.
                if (AccessProfileOrUserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsersAndProfiles == false)
                {
                    // The refusal uses the same message and caption as the users-only branch
                    // below.
                    ShowMessageBox(
                            Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption")
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                            , MessageBoxDefaultButton.Button1);

                    // Returning here skips the rest of the handler, so no item is created and no
                    // validation thread starts.
                    return;
                }
            }
            else if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null && ValmemexSession.Operator.CanAddChangeDeleteUsers() && ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles() == false)
            {
                // This branch is reached only by an operator who may change users but not
                // profiles. The same scan runs against a single allowed type.
                bool UserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsers = false;
                // The drag data is read again here, in the same way as in the branch above.
                if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
                {
                    // The list is fetched again from the drag data. Nothing carries over from the
                    // branch above, because only one of the two branches runs.
                    List<ListViewItem> itemList = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

                    // As above, a null list leaves the flag false and the drop is refused.
                    if (itemList != null)
                    {
                        // Each item is checked in order, and the first one that is not allowed
                        // ends the scan.
                        foreach (ListViewItem item in itemList)
                        {
                            // Here too, Device tags from the network explorer are refused.
                            if (item.Tag is ToolboxItem)
                            {
                                // The as-cast cannot give null here, because the is-check on the
                                // tag has already passed.
                                ToolboxItem toolboxItem = item.Tag as ToolboxItem;
                                // Only PanelUser items count here. As in the branch above, any
                                // other item clears the flag and ends the loop.
                                if (toolboxItem.Type == typeof(PanelUser))
                                {
                                    // Set again for each PanelUser item, so a list of several
                                    // users passes.
                                    UserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsers = true;
                                }
                                else
                                {
                                    // Any other toolbox type, including profiles and models,
                                    // refuses the whole drop for this operator.
                                    UserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsers = false;
                                    // Nothing is created before this break, because the scan only
                                    // reads the items.
                                    break;
                                }
                            }
                            else
                            {
                                // A tag of any other kind counts as disallowed here as well.
                                UserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsers = false;
                                // The loop ends at this item and the flag stays false.
                                break;
                            }
                        }
                    }
                }

                // A false flag means the list was absent, empty, or held an item this operator may
                // not add.
                if (UserItemListIncludesOnlyAllowedItemsForAddChangeDeleteUsers == false)
                {
                    // The message shown is the same as in the profiles branch.
                    ShowMessageBox(
                            Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption")
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                            , MessageBoxDefaultButton.Button1);

                    // As in the branch above, leaving here skips all creation, the refresh and the
                    // validation threads.
                    return;
                }
            }
            #endregion

            #region Device from Network Explorer List View
            // Drag data of any other type skips this region entirely and goes straight to the
            // validation threads at the end.
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                // For an operator with either right, this list has already passed the checks
                // above.
                List<ListViewItem> itemList = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

                // A null list skips the processing, but the validation threads at the end still
                // start.
                if (itemList != null)
                {
                    // Holds whichever object the last processed item produced. It is passed to
                    // RefreshControls after the loop.
                    Object lastItem = null;

                    // Items are handled in drop order, and any early return leaves the remaining
                    // items unprocessed.
                    foreach (ListViewItem item in itemList)
                    {
                        // Reset for each item, so an item that produces no device passes null to
                        // AddDevice at the bottom of the loop.
                        Device networkElement = null;
                        // Device tags come from the network explorer list and are existing
                        // devices, not new ones.
                        if (item.Tag is Device)
                        {
                            // The cast cannot give null, because the tag was just checked to be a
                            // Device.
                            networkElement = item.Tag as Device;

                            // Network group with a selected work-area item: the dragged device is
                            // connected to the selected port.
                            if ((m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Network)
                                && (m_WorkArea.SelectedItems.Count > 0))
                            {
                                // The target is logged as the tag of the first selected work-area
                                // item, which is the same object used for the connection below.
                                if (m_Logger.IsDebugEnabled)
                                {
                                    // Only the first selected work-area item is used as the
                                    // target, even when several items are selected.
                                    m_Logger.DebugFormat("Connecting {0} to {1}", networkElement, m_WorkArea.SelectedItems[0].Tag);
                                }

                                // 1500 is the limit on connected devices for the whole panel. The
                                // count is taken before each connection, so a multi-item drop
                                // stops at the first item that would go past it. Items handled
                                // earlier in the same drop stay connected, and RefreshControls and
                                // validation are skipped, because return leaves the handler.
                                if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                {
                                    // The limit message uses the device caption, as the other 1500
                                    // checks in this handler do.
                                    ShowMessageBox(
                                        Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                        Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);

                                    // Returning here also leaves out AddDevice for the current
                                    // item.
                                    return;
                                }

                                // The target port comes from the first selected item in the work
                                // area. If that tag is not a Port, the as-cast passes null to
                                // ConnectTo.
                                networkElement.ConnectTo(m_WorkArea.SelectedItems[0].Tag as Port);

                                // The identifiers are only generated when the new connection leads
                                // to a ZalnoNex gateway.
                                if (networkElement.IsConnectedToZalnoNex)
                                {
                                    // The gateway is either the direct parent of the port, or, for
                                    // an ILSNDevice parent, the parent of that device's own port.
                                    // Identifiers for the whole gateway are generated first, then
                                    // those for the new device.
                                    if (networkElement.ConnectedTo.ParentDevice is ZalnoNexDevice)
                                    {
                                        (networkElement.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                        (networkElement.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(networkElement);
                                    }
                                    else if (networkElement.ConnectedTo.ParentDevice is ILSNDevice)
                                    {
                                        (((Device)networkElement.ConnectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                        (((Device)networkElement.ConnectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(networkElement);
                                    }
                                }
                            }
                            else if ((m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Network)
                                && m_PanelExplorerView.SelectedNode != null
                                && m_PanelExplorerView.SelectedNode.Tag is PortedDevice
                                && (m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList().Count == 1)
                            {
                                // The device limit is checked in this branch too, before the
                                // connection is made.
                                if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                {
                                    ShowMessageBox(
                                        Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                        Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);

                                    // Items already connected earlier in the same drop stay
                                    // connected after this return.
                                    return;
                                }
                                // The Count == 1 test in the branch condition makes index 0 the
                                // device's only peripheral bus port.
                                networkElement.ConnectTo((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()[0]);

                                // When the dropped device is itself a gateway, identifiers are
                                // generated for the whole gateway. Its attached devices get theirs
                                // just below.
                                if (networkElement is ZalnoNexDevice)
                                {
                                    (networkElement as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                                }
                               
                                // For a gateway that was dropped with devices already attached,
                                // identifiers are generated for each attached device except Helios
                                // types, after the gateway-wide generation above.
                                if (networkElement is ZalnoNexDevice)
                                {
                                    // The PortedDevice cast works because the is-check above has
                                    // already shown the device is a ZalnoNexDevice, which this
                                    // code treats as a PortedDevice.
                                    foreach (Port port in (networkElement as PortedDevice).PortList)
                                    {
                                        // Empty ports are skipped without doing anything.
                                        if (port.ConnectedDeviceList.Count > 0)
                                        {
                                            // Every device on every port of the gateway is
                                            // visited, one port after another.
                                            foreach (Device device in port.ConnectedDeviceList)
                                            {
                                                // Helios devices are left without generated
                                                // identifiers.
                                                if (device.DeviceType != Device.DeviceTypes.Helios)
                                                {
                                                    (networkElement as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The as-cast gives null for any device that is not a system
                                // keypad, and then the keypad steps below are skipped.
                                SystemKeypadDevice skd = networkElement as SystemKeypadDevice;

                                // Keypad set-up only happens in this bus-port branch, not when a
                                // keypad is dropped on a selected work-area port.
                                if (skd != null)
                                {
                                    // The first system keypad connected becomes the installer
                                    // control center. A center that is already set is never
                                    // replaced.
                                    if (ValmemexSession.CurrentPanel.InstallerControlCenter == null)
                                    {
                                        // This assignment runs only when no installer control
                                        // center has been set yet.
                                        ValmemexSession.CurrentPanel.InstallerControlCenter = skd;
                                    }

                                    // The keypad takes the printer attached to the first DE module
                                    // that has one; later modules are not looked at.
                                    foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDEModuleList())
                                    {
                                        // Check to see if a device is connected to the DE Printer Port.
                                        if ((device as DEModuleDevice).PrinterPort.ConnectedDevice != null)
                                        {
                                            // The as-cast gives null when the device on the
                                            // printer port is not a PrinterDevice, and that null
                                            // is then stored as the default.
                                            skd.DefaultPrinter = (device as DEModuleDevice).PrinterPort.ConnectedDevice as PrinterDevice;
                                            // Stops at the first DE module whose printer port has
                                            // a device attached.
                                            break;
                                        }
                                    }
                                }

                                // Like the keypad steps above, this only runs in the
                                // single-bus-port branch.
                                PowerSupplyDevice psd = (networkElement) as PowerSupplyDevice;

                                // The first power supply connected becomes the ground-faulted
                                // supply, and is kept once set.
                                if ((psd != null)
                                        && (ValmemexSession.CurrentPanel.GroundFaultedPowerSupply == null))
                                {
                                    // The explicit as-cast here does nothing more, because psd is
                                    // already a PowerSupplyDevice.
                                    ValmemexSession.CurrentPanel.GroundFaultedPowerSupply = psd as PowerSupplyDevice;
                                }
                            }
                            else if ((m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas)
                                && m_PanelExplorerView.SelectedNode != null
                                && (m_PanelExplorerView.SelectedNode.Tag is Area))
                            {
                                // The cast cannot give null, because the tag was just checked to
                                // be an Area.
                                Area area = m_PanelExplorerView.SelectedNode.Tag as Area;

                                // Only the Areas group takes this path. A Network group selection
                                // is handled by the two branches above.
                                if (m_Logger.IsDebugEnabled)
                                {
                                    // Logged before the attempt, so the log shows the add even
                                    // when the area refuses it.
                                    m_Logger.DebugFormat("Adding {0} to area {1}", networkElement, area);
                                }

                                // If the area refuses the device, the error is shown and the whole
                                // drop stops. Devices handled earlier in this drop stay added, and
                                // the refresh below is skipped.
                                try
                                {
                                    // A device added to an area is not connected to any port by
                                    // this handler.
                                    area.AddDevice(networkElement);
                                }
                                catch (Exception ex)
                                {
                                    // The exception's own message is shown to the user with a
                                    // generic error caption.
                                    ShowMessageBox(
                                        ex.Message,
                                        Program.ResourceManager.GetString("ErrorMessageCaption"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);

                                    // AddDevice for this item and the validation threads are
                                    // skipped as well.
                                    return;
                                }
                            }
                            
                            // lastItem is set even when no branch above matched, so
                            // RefreshControls gets the dragged device anyway.
                            lastItem = networkElement;

                        }
                        else if (item.Tag is ToolboxItem)
                        {
                            // Toolbox items describe new objects to create, unlike the existing
                            // devices in Device tags.
                            ToolboxItem toolboxItem = item.Tag as ToolboxItem;

                            // Stays null when creation fails, when it is cancelled, or when no
                            // creation branch matches. That null then reaches AddDevice, lastItem
                            // and RefreshControls.
                            object retVal = null;
                            // Each of these creators handles only the first such item and returns
                            // at once. Any other items in the drop, and the refresh and validation
                            // at the end, are skipped.
                            if (toolboxItem.Type == typeof(OperationSet))
                            {
                                // The creator methods below each create one object of the dropped
                                // type. Each call is followed at once by return.
                                this.CreateOperationSet();
                                // The refresh and validation at the end of the handler are skipped
                                // after each of these creators.
                                return;
                            }
                            else if (toolboxItem.Type == typeof(LSPointTypes))
                            {
                                // LSPointTypes is not in the allowed list of the rights check
                                // above, so an operator with either right never reaches this
                                // creator.
                                this.CreateLSPointTypes();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(DayModel))
                            {
                                // Day models and the types below them go through the same
                                // create-and-return pattern.
                                this.CreateDayModel();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(TimeModel))
                            {
                                // Time models go through the same create-and-return pattern.
                                this.CreateTimeModel();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(Holiday))
                            {
                                // Holidays go through the same create-and-return pattern.
                                this.CreateHoliday();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(AreaTimeModel))
                            {
                                // Area time models go through the same create-and-return pattern.
                                this.CreateAreaTimeModel();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(AccessProfile))
                            {
                                // Access profiles go through the same create-and-return pattern.
                                this.CreateAccessProfile();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(SmartkeyProfile))
                            {
                                // Smartkey profiles go through the same create-and-return pattern.
                                this.CreateSmartkeyProfile();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(PanelUser))
                            {
                                // This is the only toolbox type that the users-only right allows.
                                this.CreateUser();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(ScheduledAction))
                            {
                                // ScheduledAction is not in the allowed list of the rights check,
                                // so, as with LSPointTypes, only an operator without either right
                                // gets here.
                                this.CreateSchedule();
                                return;
                            }
                            else if (toolboxItem.Type == typeof(Level2Area))
                            {
                                // Stays null if creation throws. The code further on uses that
                                // null to decide whether anything is added to the explorer.
                                Level2Area newLevel2Area = null;

                                // Bit 4 of KeyState is the SHIFT key. With SHIFT held, the
                                // operator picks how many areas to create; otherwise exactly one
                                // area is made.
                                if ((e.KeyState & 4) == 4)
                                {
                                    // The count the operator picks is read from the dialog below,
                                    // after it closes.
                                    int newAreaCount = 0;
                                    // The dialog is not disposed here, unlike the LED table form
                                    // further down, which sits in a using block.
                                    SelectAreaCountForm frm = new SelectAreaCountForm();
                                    // e.X and e.Y are the drop point in screen coordinates, so the
                                    // dialog opens where the mouse was released.
                                    frm.Location = new System.Drawing.Point(e.X, e.Y);

                                    // Cancelling creates no areas and skips the refresh and the
                                    // validation.
                                    if (frm.ShowDialog(this.Parent) == DialogResult.Cancel)
                                    {
                                        return;
                                    }

                                    // A count of zero makes the loop below run no times, and the
                                    // cursor and progress bar are still reset after it.
                                    newAreaCount = frm.GetNewAreaCount();

                                    // Areas are created one at a time, with progress shown. The
                                    // first failure ends the loop, and areas already created stay
                                    // in place.
                                    for (int i = 0; i < newAreaCount; i++)
                                    {
                                        // The wait cursor is set again on each pass. It is only
                                        // reset after the loop ends.
                                        this.Cursor = Cursors.WaitCursor;
                                        // The progress is reported before each area is made. For
                                        // example, with a count of 5 the calls are made with 0, 1,
                                        // 2, 3 and 4.
                                        UpdateProgressBar(i, newAreaCount);

                                        try
                                        {
                                            // The panel makes a fresh name from the resource base
                                            // "Area" for each area. This constructor is where the
                                            // maximum-area exception is caught below.
                                            newLevel2Area = new Level2Area(ValmemexSession.CurrentPanel.GenerateNewAreaName(Program.ResourceManager.GetString("Area")), ValmemexSession.CurrentPanel);

                                            // SelectedNode is dereferenced without a null check
                                            // here. The new area is nested under the selected node
                                            // only when that node is a Level2Area; it is always
                                            // added to the explorer.
                                            if (newLevel2Area != null && m_PanelExplorerView.SelectedNode.Tag is Level2Area)
                                            {
                                                (m_PanelExplorerView.SelectedNode.Tag as Level2Area).AddArea(newLevel2Area);
                                            }

                                            // The area is added to the explorer whether or not it
                                            // was also nested under a selected Level2Area.
                                            m_PanelExplorerView.AddArea(newLevel2Area);
                                        }
                                        catch (MaximumAreaCountExceededException ex)
                                        {
                                            // The maximum-area case is logged as an error even
                                            // though it is expected, and the areas made so far are
                                            // kept.
                                            if (m_Logger.IsErrorEnabled)
                                            {
                                                m_Logger.Error("Maximum Area Count Exceeded", ex);
                                            }

                                            ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumAreaCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                            // The break stops any further attempts, because every
                                            // later area would hit the same limit.
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any other failure is logged and shown with the
                                            // exception message, and the loop is stopped.
                                            if (m_Logger.IsErrorEnabled)
                                            {
                                                m_Logger.Error("Error Adding Area", ex);
                                            }

                                            // The localized message is a format string that takes
                                            // the exception message as its argument.
                                            ShowMessageBox(
                                                string.Format(Program.ResourceManager.GetString("MainWinForm.AddAreaErrorMessage MESSAGE"), ex.Message),
                                                Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);
                                            // Areas created before the failure stay in place.
                                            break;
                                        }
                                    }
                                    // The cursor and progress bar are reset after the loop,
                                    // whether it finished or stopped on an error.
                                    this.Cursor = Cursors.Arrow;
                                    // Hides the progress shown during the loop above.
                                    HideProgressBar();



                                }
                                else
                                {

                                    // Without SHIFT, exactly one area is attempted. A failure
                                    // leaves newLevel2Area null.
                                    try
                                    {
                                        newLevel2Area = new Level2Area(ValmemexSession.CurrentPanel.GenerateNewAreaName(Program.ResourceManager.GetString("Area")), ValmemexSession.CurrentPanel);
                                    }
                                    catch (MaximumAreaCountExceededException ex)
                                    {
                                        // The same logging and message as in the multi-area loop
                                        // are used here.
                                        if (m_Logger.IsErrorEnabled)
                                        {
                                            m_Logger.Error("Maximum Area Count Exceeded", ex);
                                        }

                                        // No return follows this message, so the code goes on with
                                        // a null area and adds nothing.
                                        ShowMessageBox(
                                            Program.ResourceManager.GetString("MaximumAreaCountExceededMessage"),
                                            Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other failure also leaves the area null after the
                                        // message.
                                        if (m_Logger.IsErrorEnabled)
                                        {
                                            m_Logger.Error("Error Adding Area", ex);
                                        }

                                        // The same formatted message as in the loop is shown.
                                        ShowMessageBox(
                                            string.Format(Program.ResourceManager.GetString("MainWinForm.AddAreaErrorMessage MESSAGE"), ex.Message),
                                            Program.ResourceManager.GetString("CouldNotAddAreaCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }

                                    // This null check is what keeps a failed creation out of the
                                    // explorer.
                                    if (newLevel2Area != null)
                                    {
                                        // A node whose tag is the area list is the top level, so
                                        // the area is not nested. Only a Level2Area node takes the
                                        // area as a child.
                                        if (m_PanelExplorerView.SelectedNode != null && !(m_PanelExplorerView.SelectedNode.Tag is List<Area>))
                                        { 
                                            // Any other kind of selected node leaves the area at
                                            // the top level.
                                            if (m_PanelExplorerView.SelectedNode.Tag is Level2Area)
                                            {
                                                (m_PanelExplorerView.SelectedNode.Tag as Level2Area).AddArea(newLevel2Area);
                                            }
                                        }

                                        // Unlike the loop above, this path checks SelectedNode for
                                        // null before using it.
                                        m_PanelExplorerView.AddArea(newLevel2Area);
                                    }
                                }
                                
                            }
                            else
                            {
                                // Handles the case where a user drags a new item, such as an LED table, onto an CALDELIO extended coupler.
                                if (  ( m_PanelExplorerView.SelectedNode != null )
                                    && ( m_PanelExplorerView.SelectedNode.Tag is CALDELIOExtendedCoupler )
                                    && ( toolboxItem.CanConnectTo( m_PanelExplorerView.SelectedNode.Tag as IHasDeviceTypeConstraints ) ) )
                                {
                                    // The catches below show the error and go on with the rest of
                                    // the loop. They do not return.
                                    try
                                    {
                                        // The device limit applies to all items created on the
                                        // extended coupler.
                                        if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                        {
                                            // This is the same limit message as in the other
                                            // branches.
                                            ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                            // This early return, unlike the exits in the LED table
                                            // case below, does not clear the work-area selection.
                                            return;
                                        }

                                        // A glass break device dropped on an EMIL120 keypad is
                                        // connected to the selected work-area item, not to the
                                        // keypad node.
                                        if (  ( m_PanelExplorerView.SelectedNode.Tag is EMIL120Device   )
                                            && ( toolboxItem.Type == typeof( GlassBreakDevice )         ) )
                                        {
                                            // The glass break device goes through CreateConnect.
                                            // Its result is handled below like any other.
                                            retVal = toolboxItem.CreateConnect(m_WorkArea.SelectedItems[0].Tag);
                                        }
                                        else if (toolboxItem.Type == typeof(LEDTableDevice))
                                        {
                                            // The LED table is refused one short of the key switch
                                            // licence limit, unlike the key switch check further
                                            // down, which uses the full limit. For example, with a
                                            // limit of 16, an LED table is refused once 15 key
                                            // switches can be created.
                                            if (ValmemexSession.CurrentPanel.CreatableKeySwitchCount >= (ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfKeySwitches - 1)
                                                && toolboxItem.Type == typeof(LEDTableDevice))
                                            {
                                                // The key switch message is shown even though the
                                                // dropped item is an LED table.
                                                ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumKeySwitchCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                                // Every early exit in this branch also clears the
                                                // work-area selection and turns off multi-select,
                                                // just as a finished connect does.
                                                this.m_WorkArea.SelectedItems.Clear();
                                                // MultiSelect is turned off together with clearing
                                                // the selection.
                                                this.m_WorkArea.MultiSelect = false;
                                                // Nothing has been created on this path.
                                                return;
                                            }
                                            // The using block disposes the form whether the dialog
                                            // was confirmed or cancelled.
                                            using (LedTableDataForm frm = new LedTableDataForm())
                                            {
                                                // Only OK creates the LED table. Any other result
                                                // takes the else path and returns.
                                                if (frm.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    // The LED table is created on the keypad, then
                                                    // linked to the user and area chosen in the dialog.
                                                    // Cancelling the dialog creates nothing.
                                                    retVal = toolboxItem.CreateConnect(this.m_PanelExplorerView.SelectedNode.Tag);

                                                    (retVal as LEDTableDevice).ConnectTo((m_PanelExplorerView.SelectedNode.Tag as EMIL120Device), frm.SelectedPanelUser, frm.SelectedArea);
                                                }
                                                else
                                                {
                                                    // A cancelled dialog clears the selection, as every
                                                    // other exit from this branch does.
                                                    this.m_WorkArea.SelectedItems.Clear();
                                                    // Multi-select is turned off here as well.
                                                    this.m_WorkArea.MultiSelect = false;
                                                    // This return also skips the refresh and the
                                                    // validation threads.
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Every other toolbox type that the coupler accepts is
                                            // created on the selected explorer node.
                                            retVal = toolboxItem.CreateConnect(m_PanelExplorerView.SelectedNode.Tag);
                                        }

                                        // This runs after a successful create and connect. A
                                        // caught exception skips it.
                                        this.m_WorkArea.SelectedItems.Clear();
                                        // Turns off multi-select after the connect, as the early
                                        // exits above do.
                                        this.m_WorkArea.MultiSelect = false;
                                    }
                                    catch (ManagedItemsExceededException ex)
                                    {
                                        // A gateway over its managed-item count is treated as
                                        // information, logged at info level rather than as an
                                        // error.
                                        if (m_Logger.IsInfoEnabled)
                                        {
                                            // The exception's own message goes to the log, while
                                            // the user sees a localized text.
                                            m_Logger.InfoFormat("Gateway Managed Items Exceeded. {0}", ex.Message);
                                        }
                                        
                                        // Processing goes on after the message, with retVal still
                                        // null for this item.
                                        ShowMessageBox(
                                            Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorText"),
                                            Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other failure is shown with the exception's message,
                                        // and the loop then goes on to the next item.
                                        ShowMessageBox(
                                            ex.Message,
                                            Program.ResourceManager.GetString("ErrorMessageCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else if (m_PanelExplorerView.SelectedNode != null
                                    && m_PanelExplorerView.SelectedNode.Tag is PortedDevice
                                    && (m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList().Count == 1)
                                {
                                    // Same single-peripheral-bus-port rule as for network devices:
                                    // the new item goes onto that one port.
                                    if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                    {
                                        // This is the same device limit check as in the network
                                        // device branch.
                                        ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                        // Returning here skips the remaining items as well.
                                        return;
                                    }
                                    // There is no try block on this path, so an exception from
                                    // CreateConnect leaves the handler without a message.
                                    retVal = toolboxItem.CreateConnect((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()[0]);
                                }
                                else if (m_WorkArea.SelectedItems.Count > 0)
                                {
                                    // Here the target is the first selected work-area item, as in
                                    // the network device branch.
                                    try
                                    {
                                        // The device limit is checked before the key switch
                                        // licence limits.
                                        if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                        {
                                            // This is the same device limit message as elsewhere
                                            // in the handler.
                                            ShowMessageBox(
                                                    Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                                    Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1);

                                            // The key switch limits below are not checked once
                                            // this limit is reached.
                                            return;
                                        }
                                        // Virtual key switches are checked against the combined
                                        // count of key switches and virtual key switches, compared
                                        // with the virtual key switch limit.
                                        if (toolboxItem != null &&
                                            toolboxItem.Type != null && toolboxItem.Type == typeof(VirtualKeySwitchDevice) && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches)
                                        {
                                            // Shown when the combined key switch count has already
                                            // reached the virtual key switch licence limit.
                                            ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                            // Nothing has been created on this path.
                                            return;
                                        }

                                        // Key switches do not go through CreateConnect. They are
                                        // created through CreateKeySwitchDevice and then connected
                                        // here.
                                        if (toolboxItem != null &&
                                            toolboxItem.Type != null && toolboxItem.Type == typeof(KeySwitchDevice))
                                        {
                                            // Physical key switches use the same combined count,
                                            // against the key switch limit.
                                            if (ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfKeySwitches)
                                            {
                                                // The limit uses the combined count, so virtual key
                                                // switches also use up key switch capacity.
                                                ShowMessageBox(
                                                    Program.ResourceManager.GetString("MaximumKeySwitchCountExceededMessage"),
                                                    Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1);

                                                // The key switch is not created when the limit has
                                                // been reached.
                                                return;
                                            }

                                            // CreateKeySwitchDevice returns false when no device
                                            // is created. In that case the drop stops with nothing
                                            // connected. A created switch is connected to the
                                            // selected port, and identifiers are then generated on
                                            // the nearest CALDELIO gateway.
                                            if (CreateKeySwitchDevice(ref retVal, false))
                                            {
                                                (retVal as Device).ConnectTo(m_WorkArea.SelectedItems[0].Tag as Port);
                                                
                                                // The as-cast of retVal works because the call above
                                                // returned true and the device was just connected.
                                                Device device = retVal as Device;    
                                          
                                                // For an ILSNDevice parent, the gateway is looked up
                                                // one level further up, in the same way as for a
                                                // dropped network device.
                                                if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                                                {
                                                    (device.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                                                }
                                                else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ILSNDevice)
                                                {
                                                    (((Device)device.ConnectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device);
                                                }
                                            }
                                            else
                                                return;
                                        }
                                        else
                                        {
                                            // Any other toolbox type is created and connected to
                                            // the selected work-area item. Only
                                            // ManagedItemsExceededException is caught around it.
                                            retVal = toolboxItem.CreateConnect(m_WorkArea.SelectedItems[0].Tag);
                                        }
                                    }
                                    catch (ManagedItemsExceededException ex)
                                    {
                                        // Only this one exception type is caught on this path, so
                                        // any other exception leaves the handler.
                                        if (m_Logger.IsInfoEnabled)
                                        {
                                            // Logged at info level, as in the coupler branch.
                                            m_Logger.InfoFormat("Gateway Managed Items Exceeded. {0}", ex.Message);
                                        }
                                        
                                        // The user sees the same localized gateway text as in the
                                        // coupler branch.
                                        ShowMessageBox(
                                            Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorText"),
                                            Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else if (toolboxItem != null &&
                                    toolboxItem.Type != null && toolboxItem.Type == typeof(IPReceiver))
                                {
                                    // An IP receiver is only created this way when nothing is
                                    // selected in the work area and no single-bus-port device is
                                    // selected.
                                    this.CreateIPReceiver();
                                    // Returning here skips the refresh and the validation threads,
                                    // as the other creator calls do.
                                    return;                                    
                                }
                                else
                                {
                                    // No target is selected here, so virtual points, outputs and
                                    // key switches are created without a connection.
                                    try
                                    {
                                        // Only these three virtual types count against the device
                                        // limit here. Any other type goes on without that check.
                                        if (toolboxItem != null &&
                                            toolboxItem.Type != null && (toolboxItem.Type == typeof(VirtualPointDevice) || toolboxItem.Type == typeof(VirtualOutputDevice) || toolboxItem.Type == typeof(VirtualKeySwitchDevice)))
                                        {
                                            // This is the same device limit as in the connected
                                            // branches.
                                            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                                            {
                                                // The device limit message is the same as in the
                                                // other branches.
                                                ShowMessageBox(
                                                        Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                                                        Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error,
                                                        MessageBoxDefaultButton.Button1);

                                                // Returning here leaves any later items unprocessed.
                                                return;
                                            }
                                        }

                                        // This is the same virtual key switch limit as in the
                                        // work-area branch above.
                                        if (toolboxItem != null &&
                                            toolboxItem.Type != null && toolboxItem.Type == typeof(VirtualKeySwitchDevice) && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches)
                                        {
                                            // The virtual key switch limit message is the same as
                                            // in the work-area branch.
                                            ShowMessageBox(
                                                Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage"),
                                                Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);

                                            // Nothing is created when this return is taken.
                                            return;
                                        }

                                        // Virtual key switches get their own creation path, with
                                        // true passed as the second argument.
                                        if (toolboxItem.Type == typeof(VirtualKeySwitchDevice))
                                        {
                                            // The bool result is not checked here. retVal holds
                                            // whatever the call put into it.
                                            CreateKeySwitchDevice(ref retVal, true);
                                        }
                                        else
                                        {
                                            // Passing null creates the item without connecting it
                                            // to anything.
                                            retVal = toolboxItem.CreateConnect(null);
                                        }


                                    }
                                    catch (Exception ex)
                                    {
                                        // Logged with the exception, and then shown to the user
                                        // with an English message.
                                        if (m_Logger.IsErrorEnabled)
                                        {
                                            m_Logger.Error("Error creating unconnected input or output", ex);
                                        }

                                        // The message text is built here in English instead of
                                        // being read from the resources.
                                        ShowMessageBox(
                                            String.Format("Error creating unconnected input or output. {0}", ex.Message),
                                            "Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }

                                    // An item named exactly like the default "new" name for a
                                    // report-failure siren or strobe gets the plain resource name.
                                    // Every other item is named after its type's display name. The
                                    // panel then makes the final name unique.
                                    if (retVal is Device && !(retVal is VirtualKeySwitchDevice))
                                    {
                                        // VirtualKeySwitchDevice results are left out of the
                                        // renaming below.
                                        Device device = retVal as Device;
                                        // The name is compared with the default name the resource
                                        // format builds for a siren on report failure.
                                        if (device.Name.Equals(String.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("SirenOnReportFailure"))))
                                        {
                                            // The siren gets the resource name without the "new"
                                            // format around it.
                                            device.Name = GlobalizedResourceManager.GetString("SirenOnReportFailure");
                                        }
                                        else if (device.Name.Equals(String.Format(GlobalizedResourceManager.GetString("New ITEM_NAME"), GlobalizedResourceManager.GetString("StrobeOnReportFailure"))))
                                        {
                                            // The strobe is treated in the same way as the siren.
                                            device.Name = GlobalizedResourceManager.GetString("StrobeOnReportFailure");
                                        }
                                        else
                                        {
                                            // The type is found through reflection and turned into
                                            // its display name, which becomes the base for the
                                            // unique name.
                                            device.Name = Ixdalin.VALMEMEX.Domain.DisplayInfo.GetDisplayName(Ixdalin.Utilities.Reflection.Reflection.GetType(retVal));
                                        }
                                        // This is always the last step, so two devices of the same
                                        // type end up with different names.
                                        device.Name = device.Panel.GenerateNewDeviceName(device);
                                    }
                                }
                            }

                            // A Device result becomes the item that AddDevice puts into the
                            // explorer at the bottom of the loop.
                            if (retVal is Device)
                            {
                                // networkElement held null for toolbox items until this point.
                                networkElement = retVal as Device;
                            }
                            else if (retVal is IDeviceContainer)
                            {
                                // A container's devices go into the explorer one by one. The
                                // container itself is not assigned to networkElement, so null is
                                // passed to AddDevice below.
                                foreach (Device device in (retVal as IDeviceContainer).DeviceList)
                                {
                                    // Each device from the container is added to the explorer
                                    // here, one by one.
                                    m_PanelExplorerView.AddDevice(device);
                                }
                            }
                            else if (retVal is LEDTableDevice && (retVal as LEDTableDevice).ConnectedTo != null)
                            {
                                // The keypad is the one the LED table was connected to in the
                                // coupler branch above.
                                EMIL120Device Keypad = (retVal as LEDTableDevice).ConnectedTo;

                                // The seven port devices created on the keypad are each added to
                                // the explorer. The keypad itself is not added.
                                m_PanelExplorerView.AddDevice(Keypad.PL1Port.ConnectedDevice);
                                // Each port's connected device is added to the explorer in turn.
                                m_PanelExplorerView.AddDevice(Keypad.PL2Port.ConnectedDevice);
                                // This device is added in the same way as the others.
                                m_PanelExplorerView.AddDevice(Keypad.PL4Port.ConnectedDevice);
                                // The lock status port device is added next.
                                m_PanelExplorerView.AddDevice(Keypad.LockStatusPort.ConnectedDevice);
                                // The area status port device is added next.
                                m_PanelExplorerView.AddDevice(Keypad.AreaStatusPort.ConnectedDevice);
                                // The C point port device is added next.
                                m_PanelExplorerView.AddDevice(Keypad.CPointPort.ConnectedDevice);
                                // The BS magnet port device is the last of the seven.
                                m_PanelExplorerView.AddDevice(Keypad.BSMagnetPort.ConnectedDevice);
                            }

                            // lastItem takes retVal even when it is null, so a failed creation as
                            // the last item sends null to RefreshControls.
                            lastItem = retVal;
                        }

                        // This runs for every item, including items whose tag was neither a Device
                        // nor a ToolboxItem, which pass null.
                        m_PanelExplorerView.AddDevice(networkElement);
                    }

                    // Only the last item handled drives the refresh. With an empty list, lastItem
                    // stays null.
                    RefreshControls(lastItem);

                    // Focus goes back to the work area after the drop has been handled.
                    m_WorkArea.Select();
                }
            }
            #endregion

            // These threads start on every path that reaches the end of the handler, including
            // drops that changed nothing. They do not start on any path that returns early.
            // ValidatePanel and ValidatePanelUniqueNames run alongside each other and alongside
            // the UI thread, with no join or lock here.
            new Thread(() => ValidatePanel()).Start();
            // The second thread checks the panel for unique names, and the first one runs the
            // general validation.
            new Thread(() => ValidatePanelUniqueNames()).Start();

        }
    }
}
