/*
 * Holds the main form's logic for finding what refers to a device before it is deleted or
 * disconnected, pasting a device from the clipboard onto a port, deleting a level-2 area, and
 * creating a permission set. FindDeviceReferences scans the current panel's devices and scheduled
 * actions, then recurses into every device on the ports of a ported device. It threads abortFind,
 * findAll and okToDelete by reference through the whole recursion, so one prompt answered once
 * governs the entire search. DeleteArea builds a list of structural back-references to ignore and
 * asks the reflection helper whether any other reference to the area remains. It deletes only when
 * none does; otherwise it can load the references into the find-results view. Paste and
 * permission-set creation enforce count and license limits before adding anything to the panel and
 * the explorer tree.
 */
namespace Ixdalin.VALMEMEX.Win.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Deployment;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Ixdalin.MAP.Communication;
    using Ixdalin.MAP.Communication.Common;
    using Ixdalin.VALMEMEX.Application;
    using Ixdalin.VALMEMEX.Domain;
    using Ixdalin.Utilities;
    using Ixdalin.Utilities.Reflection;
    using log4net;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using SWF = Syncfusion.Windows.Forms;
    using log4net.Config;
    using log4net.Appender;
    using System.Windows.Forms.VisualStyles;
    using Ixdalin.VALMEMEX.Persistence;
    using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Finds all of the references to the specified Device.
        /// </summary>
        /// <param name="device">The Device for which to search.</param>
        /// <param name="abortFind">Whether to abort the search.</param>
        /// <param name="findAll">Whether to find all instances of the Device.</param>
        /// <param name="okToDelete">Whether it is okay to delete the device.</param>
        /// <param name="isDelete">Flag to indicate whether the search is initiated by delete operation or disconnect operation. If true, search is initiated by the delete operation. If false, the search is initiated by disconnect event.</param>
        /// <returns>List of FindResults objects.</returns>
        private List<Ixdalin.Utilities.Reflection.FindResult> FindDeviceReferences(
                object parent, Device device, ref bool abortFind,
                ref bool findAll, ref bool okToDelete, bool isDelete)
        {
            // The level check keeps the message from being formatted at all when info logging is
            // off; the same pattern is used throughout these methods.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("FindDeviceReferences {0}", device);
            }

            // Each call builds its own list; results from recursive calls on connected devices are
            // appended to it with AddRange further down.
            List<Ixdalin.Utilities.Reflection.FindResult> findResults = new List<Ixdalin.Utilities.Reflection.FindResult>();

            string findResultText = string.Empty;

            // The prompt text depends on the caller: delete uses a localized resource with the
            // parent formatted in, while disconnect uses a fixed English sentence.
            if (isDelete)
            {
                findResultText = String.Format(Program.ResourceManager.GetString("CannotDeleteDeviceInfoText"), parent);
            }
            else
            {
                findResultText = String.Format("'{0}' device cannot be disconnected!  Would you like to find all of the occurrences of this device?", parent);
            }
            
            // If the caller passes abortFind already set, no device or scheduled-action scan runs
            // and an empty list is returned.
            if (!abortFind)
            {
                // Every panel device is tested for three kinds of reference: output functions of
                // output devices, keypad actions of key switches, and virtual point lists of
                // virtual output devices.
                foreach (Device d in ValmemexSession.CurrentPanel.DeviceListPP)
                {
                    // Output devices under the parent are skipped. The parent stays the same
                    // through recursion, so this exclusion always refers to the subtree of the
                    // original parent.
                    if (d is OutputDevice && !d.IsChildOf(parent))
                    {
                        foreach (OutputFunction op in (d as OutputDevice).OutputFunctions.OutputFunctions)
                        {
                            // A device-specific output function matches when its SourceDevice
                            // equals the searched device and CheckParentDeviceforLEDTable also
                            // returns true.
                            if (op is DeviceSpecificOutputFunction && device.Equals((op as DeviceSpecificOutputFunction).SourceDevice)
                                && CheckParentDeviceforLEDTable(parent, device, d))
                            {
                                // okToDelete is cleared on any match, whether or not the user then
                                // chooses to list the references.
                                okToDelete = false;

                                // && binds tighter than ||, so this reads findAll || (!findAll &&
                                // answer == Yes). The dialog is shown only while findAll is false,
                                // so it appears at most once per search, at the first match, even
                                // across recursive calls. Yes switches the rest of the search to
                                // silent collection.
                                if (findAll || !findAll &&
                                    ShowMessageBox(findResultText,
                                    Program.ResourceManager.GetString("In Use"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    // Setting the shared flag here makes every later match, in
                                    // this call or any recursive one, skip the prompt.
                                    findAll = true;

                                    // The result first points at the output function, so the
                                    // property lookup below finds the localized display name of
                                    // its SourceDevice property.
                                    Ixdalin.Utilities.Reflection.FindResult findResult = new Ixdalin.Utilities.Reflection.FindResult(op, "SourceDevice");

                                    PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                               .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    // The text is built while FoundObject is still the output
                                    // function, giving "<function>: <property display name>".
                                    findResult.DisplayName = String.Format("{0}: {1}",
                                                                            findResult.FoundObject, propertyDescriptor.DisplayName);

                                    // FoundObject is then swapped to the owning device, so the
                                    // result opens the device while its text still names the
                                    // function.
                                    findResult.FoundObject = d;

                                    findResults.Add(findResult);

                                    // The suffix is added after the result is already in the list;
                                    // FindResult is modified in place, so the stored entry gets
                                    // the suffix too.
                                    if (!d.IsConnectedToPanel)
                                    {
                                        findResult.DisplayName = String.Format("{0} ({1})",
                                                                              findResult.DisplayName,
                                                                              Program.ResourceManager.GetString("Unconnected"));
                                    }
                                }
                                else
                                {
                                    // No at the prompt aborts the whole search. The break leaves
                                    // the output-function loop, and the abortFind checks after it
                                    // unwind the enclosing loops.
                                    abortFind = true;
                                    break;
                                }
                            }
                            // This is tested independently of the device-specific check above: a
                            // user-specific function is matched when the device appears in its
                            // keypad list.
                            if (op is UserSpecificOutputFunction) 
                            {
                                foreach (SystemKeypadDevice kd in (op as UserSpecificOutputFunction).SystemKeypadDeviceList)
                                {
                                    if (device.Equals(kd))
                                    {
                                        // Each matching keypad entry is treated as a separate
                                        // reference, so a function that lists the device twice
                                        // produces two results.
                                        okToDelete = false;

                                        if (findAll || !findAll &&
                                            ShowMessageBox(findResultText,
                                            Program.ResourceManager.GetString("In Use"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                        {
                                            findAll = true;

                                            // The property name given is SystemKeypadDeviceListPP,
                                            // while the loop reads SystemKeypadDeviceList. The
                                            // name has to match a property the converter exposes
                                            // for the descriptor lookup to succeed.
                                            Ixdalin.Utilities.Reflection.FindResult findResult = new Ixdalin.Utilities.Reflection.FindResult(op, "SystemKeypadDeviceListPP");

                                            PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                                       .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                            findResult.DisplayName = String.Format("{0}: {1}",
                                                                                    findResult.FoundObject,
                                                                                    propertyDescriptor.DisplayName);

                                            findResult.FoundObject = d;

                                            findResults.Add(findResult);

                                            if (!d.IsConnectedToPanel)
                                            {
                                                findResult.DisplayName = String.Format("{0} ({1})",
                                                                                      findResult.DisplayName,
                                                                                      Program.ResourceManager.GetString("Unconnected"));
                                            }
                                        }
                                        else
                                        {
                                            // This break only leaves the keypad loop; the check
                                            // just below carries the abort out to the
                                            // output-function loop, and the one after that carries
                                            // it to the device loop.
                                            abortFind = true;
                                            break;
                                        }
                                    }
                                }
                                if (abortFind)
                                {
                                    break;
                                }
                            }
                        }

                        // Without this check, an abort inside the output-function loop would go on
                        // to test the same device as a key switch or virtual output device.
                        if (abortFind)
                        {
                            break;
                        }
                    }
                    // Key switches outside the parent subtree are searched for login-on-keypad and
                    // enable-keypad actions whose ControlCenter is the searched device.
                    if (d is KeySwitchDevice && !d.IsChildOf(parent))
                    {
                        // The device is cast again on every access because the loop variable is
                        // typed as Device.
                        for (int j = 0; j < (d as KeySwitchDevice).KeySwitchActionListPP.Count; j++)
                        {
                            KeySwitchAction ksa = (d as KeySwitchDevice).KeySwitchActionListPP[j];
                            if ((ksa is KeySwitchLoginOnKeypadAction && device.Equals((ksa as KeySwitchLoginOnKeypadAction).ControlCenter)) ||
                                (ksa is KeySwitchEnableAnKeypadAction && device.Equals((ksa as KeySwitchEnableAnKeypadAction).ControlCenter)))
                            {
                                okToDelete = false;

                                if (findAll || !findAll &&
                                    ShowMessageBox(findResultText,
                                    Program.ResourceManager.GetString("In Use"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    findAll = true;

                                    // The result is first attached to the key switch action so
                                    // that its ControlCenter property supplies the display name;
                                    // it is re-pointed to the key switch device below.
                                    Ixdalin.Utilities.Reflection.FindResult findResult = new Ixdalin.Utilities.Reflection.FindResult(ksa, "ControlCenter");

                                    PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                               .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    findResult.DisplayName = String.Format("{0}: {1}",
                                                                            findResult.FoundObject,
                                                                            propertyDescriptor.DisplayName);

                                    findResult.FoundObject = d;

                                    findResults.Add(findResult);

                                    if (!d.IsConnectedToPanel)
                                    {
                                        findResult.DisplayName = String.Format("{0} ({1})",
                                                                              findResult.DisplayName,
                                                                              Program.ResourceManager.GetString("Unconnected"));
                                    }
                                }
                                else
                                {
                                    // Leaves the action loop; the check below then leaves the
                                    // device loop.
                                    abortFind = true;
                                    break;
                                }
                            }
                        }
                        if (abortFind)
                        {
                            break;
                        }
                    }
                    // Virtual output devices are matched by SIID, not by Equals. There is no
                    // IsChildOf test here, so this match applies even to virtual outputs under the
                    // parent.
                    if (d is VirtualOutputDevice)
                    {
                        VirtualOutputDevice vpd = d as VirtualOutputDevice;
                        // vpd is never null after the type test. The device null check keeps the
                        // SIID comparison inside the predicate from dereferencing null.
                        if (vpd != null && device != null)
                        {
                            List<Device> dev = vpd.VirtualPointListPP;

                            // Only whether any virtual point shares the SIID matters. Two matching
                            // points in one virtual output still give a single result for that
                            // device.
                            if (dev.FindAll(delegate(Device vp) { return vp.SIID == device.SIID; }).Count > 0)
                            {
                                okToDelete = false;
                                if (findAll || (!findAll
                                            && ShowMessageBox(findResultText
                                            , Program.ResourceManager.GetString("In Use")
                                            , MessageBoxButtons.YesNo
                                            , MessageBoxIcon.Question
                                            , MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                                {
                                    findAll = true;

                                    Ixdalin.Utilities.Reflection.FindResult findResult = new Ixdalin.Utilities.Reflection.FindResult(vpd, "VirtualPointListPP");

                                    PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                               .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    // Unlike the other branches, the text here is only the
                                    // property display name, with no "<object>: " prefix.
                                    findResult.DisplayName = propertyDescriptor.DisplayName;

                                    findResult.FoundObject = d;

                                    findResults.Add(findResult);

                                    if (!d.IsConnectedToPanel)
                                    {
                                        findResult.DisplayName = String.Format("{0} ({1})",
                                                                              findResult.DisplayName,
                                                                              Program.ResourceManager.GetString("Unconnected"));
                                    }
                                }
                                else
                                {
                                    // No break is needed: this branch is the last step in the
                                    // device loop body, and the check below ends the device loop.
                                    abortFind = true;
                                    
                                }
                            }
                           
                        }
                        if (abortFind)
                        {
                            break;
                        }
                        
                    }
                }
            }

            // Scheduled actions are searched only if the device scan finished without an abort.
            if (!abortFind)
            {
                foreach (ScheduledAction sa in ValmemexSession.CurrentPanel.ScheduledActionListPP)
                {
                    foreach (Ixdalin.VALMEMEX.Domain.Action a in sa.ActionListPP)
                    {
                        // Only output actions whose output list holds exactly one entry, and that
                        // entry is the device, count. An action listing the device alongside
                        // others is not reported.
                        if (a is OutputAction &&
                            (a as OutputAction).OutputListPP.Count == 1 &&
                            (a as OutputAction).OutputListPP[0].Equals(device))
                        {
                            okToDelete = false;

                            if (findAll || !findAll &&
                                ShowMessageBox(findResultText,
                                Program.ResourceManager.GetString("In Use"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                findAll = true;

                                Ixdalin.Utilities.Reflection.FindResult findResult = new Ixdalin.Utilities.Reflection.FindResult(a, "OutputListPP");

                                PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                           .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                findResult.DisplayName = String.Format("{0}: {1}",
                                                                        findResult.FoundObject,
                                                                        propertyDescriptor.DisplayName);

                                // The result is re-pointed to the scheduled action that owns the
                                // action. Scheduled actions are not devices, so no Unconnected
                                // suffix is added.
                                findResult.FoundObject = sa;
                                findResults.Add(findResult);
                            }
                            else
                            {
                                // Leaves the action loop of this scheduled action; the check below
                                // stops the outer loop.
                                abortFind = true;
                                break;
                            }
                        }
                    }
                    if (abortFind)
                    {
                        break;
                    }
                }
            }

            // A ported device carries the devices connected to its ports, so references to each of
            // those are searched too, with the same parent and the same ref flags. For example, if
            // two detectors sit on one port and the first is referenced, the prompt shows once.
            // Yes makes the second detector's references collect silently; No stops both loops.
            if (!abortFind && device is PortedDevice)
            {
                foreach (Port port in (device as PortedDevice).GetPortsWithConnectedDevices())
                {
                    foreach (Device connectedDevice in port.ConnectedDeviceListPP)
                    {
                        findResults.AddRange(FindDeviceReferences(
                            parent, connectedDevice, ref abortFind, ref findAll, ref okToDelete, isDelete));

                        if (abortFind)
                        {
                            break;
                        }
                    }
                    if (abortFind)
                    {
                        break;
                    }
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End FindDeviceReferences {0}", device);
            }

            // After an abort the list holds whatever was collected before the No answer. Callers
            // see this through abortFind and okToDelete, not through the list.
            return findResults;
        }


        
        /// <summary>
        /// Takes the device from the application clipboard, checks it against the panel's limits,
        /// names it, connects it to the port when one is given, and adds it to the explorer tree.
        /// Each rejection after the paste destroys the pasted copy before returning.
        /// </summary>
        private void PasteDeviceFromClipboard(Port port)
        {
            // When there is no panel or no operator, the privilege check is skipped entirely.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                // An operator holding either user-administration right is refused here with the
                // no-privilege message, and nothing is taken from the clipboard.
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    ShowMessageBox(
                     Program.ResourceManager.GetString("NoprivilegeToEditConfig")
                     , Program.ResourceManager.GetString("ErrorMessageCaption")
                     , MessageBoxButtons.OK
                     , MessageBoxIcon.Hand
                     , MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            try
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Start PasteDeviceFromClipboard {0}", port);
                }

                // Paste         
                if (Ixdalin.VALMEMEX.Application.Clipboard.CanPaste())
                {
                    // A clipboard object that is not a Device becomes null; every later device
                    // branch then skips it, and only the end log is written.
                    Device dev = Ixdalin.VALMEMEX.Application.Clipboard.Paste() as Device;
                    if (dev != null)
                    {
                        // The pasted copy starts with reporting number 0.
                        dev.DeviceReportingNumber = 0;
                    }

                    // This limit is checked only when pasting onto a port: 1500 or more connected
                    // devices already on the panel rejects the paste. With a null port, only the
                    // virtual-device check below applies.
                    if (port != null && ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                    {
                        ShowMessageBox(
                         Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage")
                         , Program.ResourceManager.GetString("CouldNotAddDeviceCaption")
                         , MessageBoxButtons.OK
                         , MessageBoxIcon.Hand
                         , MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (dev != null)
                    { 
                        // Virtual devices are marked unconnected while the connected-device count
                        // is taken. They are restored to connected only when the count is still
                        // under 1500; otherwise they are destroyed.
                        if (dev is VirtualPointDevice || dev is VirtualOutputDevice || dev is VirtualKeySwitchDevice)
                        {
                            dev.IsConnectedToPanel = false;
                            if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                            {
                                dev.Destroy();
                                ShowMessageBox(
                                 Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage")
                                 , Program.ResourceManager.GetString("CouldNotAddDeviceCaption")
                                 , MessageBoxButtons.OK
                                 , MessageBoxIcon.Hand
                                 , MessageBoxDefaultButton.Button1);
                                return;
                            }
                            else
                            {
                                dev.IsConnectedToPanel = true;
                            }

                        }
                    }

                    // Virtual key switches repeat the pattern against the license limit. Because
                    // the test is strictly greater, a count equal to MaxNumberOfVirtualKeySwitches
                    // is still accepted.
                    if (dev != null && dev is VirtualKeySwitchDevice)
                    {
                        dev.IsConnectedToPanel = false;
                        if (ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount > ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches)
                        {
                            dev.Destroy();
                            ShowMessageBox(
                             Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage")
                             , Program.ResourceManager.GetString("CouldNotAddDeviceCaption")
                             , MessageBoxButtons.OK
                             , MessageBoxIcon.Hand
                             , MessageBoxDefaultButton.Button1);
                            return;
                        }
                        else
                            dev.IsConnectedToPanel = true;

                    }

                    // Physical key switches are checked with the same creatable count but against
                    // MaxNumberOfKeySwitches. This check does not touch the connected flag.
                    if (dev != null && dev is KeySwitchDevice && !(dev is VirtualKeySwitchDevice) && ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount > ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfKeySwitches)
                    {
                        dev.Destroy();
                        ShowMessageBox(
                         Program.ResourceManager.GetString("MaximumKeySwitchCountExceededMessage")
                         , Program.ResourceManager.GetString("CouldNotAddDeviceCaption")
                         , MessageBoxButtons.OK
                         , MessageBoxIcon.Hand
                         , MessageBoxDefaultButton.Button1);
                        return;
                    }
                    
                    if (dev != null)
                    {
                        // The panel assigns a fresh name, so a pasted copy does not keep the
                        // source device's name.
                        dev.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(dev);
                        if (port != null)
                        {
                            // If the port's type constraints reject the device, it is destroyed
                            // and the method returns without any message to the user.
                            if (dev.CanConnectTo(port as IHasDeviceTypeConstraints))
                            {
                                dev.ConnectTo(port);
                            }
                            else
                            {
                                dev.Destroy();
                                return;
                            }
                        }

                        // Identifiers come from the CALDELIO gateway. For a device below another CALDELIO
                        // device, the gateway is found two levels up, through the port of the
                        // parent device.
                        if (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is ZalnoNexDevice)
                        {
                            (dev.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(dev);
                        }
                        else if (dev.ConnectedTo != null && dev.ConnectedTo.ParentDevice != null && dev.ConnectedTo.ParentDevice is ILSNDevice)
                        {
                            ((dev.ConnectedTo.ParentDevice as Device).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(dev);
                        }

                        // AfterVirtualDeviceCreated is called for all three virtual types, and
                        // only after connection and identifier generation.
                        if (dev is VirtualPointDevice || dev is VirtualOutputDevice)
                        {
                            dev.AfterVirtualDeviceCreated();
                        }

                        if (dev is VirtualKeySwitchDevice)
                        {
                            dev.AfterVirtualDeviceCreated();
                        }
                        
                        // The device appears in the explorer tree, the other views refresh around
                        // it, and focus returns to the work area.
                        m_PanelExplorerView.AddDevice(dev);
                        RefreshControls(dev);
                        m_WorkArea.Select();
                    }
                }

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("End PasteDeviceFromClipboard {0}", port);
                }
            }
            catch (Exception e)
            {
                // Any exception during the paste is shown with its own message and logged; a
                // pasted device created before the failure is left as it is.
                ShowMessageBox(
                    e.Message,
                    GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error while paste", e);
                }
            }
        }

        /// <summary>
        /// When confirmDeletion is false, no dialog, find-results view or validation runs: the area
        /// is removed silently only if nothing else refers to it, and otherwise left alone.
        /// </summary>
        private void DeleteArea(Level2Area area, bool confirmDeletion)
        {
                      
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteArea {0}", area);
            }

            if (area != null)
            {
                // The reflection search walks the whole panel, so the wait cursor is shown for its
                // duration.
                Cursor = Cursors.WaitCursor;
                    
                // Determine if the area can be deleted.
                List<Ixdalin.Utilities.Reflection.FindResult> ignore = new List<Ixdalin.Utilities.Reflection.FindResult>();
                // The ignore list holds the references that exist only because of the area's own
                // place in the model. These are the panel's area list, the parent link in both
                // directions, and each contained device's Area or LocalArea. Without them, every
                // area would always count as referenced.
                ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(ValmemexSession.CurrentPanel, "AreaList"));
                if (area.ParentArea != null)
                {
                    ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(area, "ParentArea"));
                    ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(area.ParentArea, "ContainedAreaList"));
                }
                foreach (Device device in area.FullDeviceList)
                {
                    ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(device, "Area"));

                    if (device is ICanArmArea)
                    {
                        ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(device, "LocalArea"));
                    }

                    // Arming units that contain a device in the area hold a LocalArea of their
                    // own, which is ignored as well.
                    if (device.DeviceContainer is CaldelioArmingUnit)
                    {
                        ignore.Add(new Ixdalin.Utilities.Reflection.FindResult(device.DeviceContainer, "LocalArea"));
                    }
                }

                // okToDelete is true only when nothing outside the ignore list refers to the area.
                bool okToDelete =
                    !Ixdalin.Utilities.Reflection.Reflection.ReferenceExists(ValmemexSession.CurrentPanel, area, true, ignore);

                Cursor = Cursors.Default;

                // Warn that deletion may lead to missing area references.
                if (confirmDeletion && (!okToDelete &&
                    ShowMessageBox(
                    String.Format(
                    Program.ResourceManager.GetString("CannotDeleteAreaInfoText"), area),
                    Program.ResourceManager.GetString("In Use"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                {
                    // This branch is reached only with confirmation on, references present and a
                    // Yes answer. A No, or confirmDeletion false, leaves the area in place without
                    // showing any results.
                    Cursor = Cursors.WaitCursor;

                    List<Ixdalin.Utilities.Reflection.FindResult> findResults = new List<Ixdalin.Utilities.Reflection.FindResult>();
                    // The same ignore list is passed, so the listed references are exactly the
                    // ones that blocked deletion.
                    findResults =
                        Ixdalin.Utilities.Reflection.Reflection.FindAllReferences(
                        ValmemexSession.CurrentPanel, area, true, ignore);

                    // Results to drop are gathered here and removed after the loop, because the
                    // list cannot be changed while it is being enumerated.
                    List<Ixdalin.Utilities.Reflection.FindResult> exceptionList = new List<Ixdalin.Utilities.Reflection.FindResult>();

                    // Additional manipulations for more coherent FIND RESULTS
                    foreach (Ixdalin.Utilities.Reflection.FindResult findResult in findResults)
                    {
                        // Each result starts with the localized display name of the referencing
                        // property; the branches below may prefix it with the owning object or
                        // replace it.
                        PropertyDescriptor propertyDescriptor = new GlobalizedObjectConverter()
                                   .GetProperties(findResult.FoundObject)[findResult.PropertyName];

                       
                        findResult.DisplayName = propertyDescriptor.DisplayName;
                        
                        // In the case of output function(s), see if they belong to a device
                        // and, if so, show the device instead.
                        if (findResult.FoundObject is OutputFunction)
                        {                           
                            foreach (Device device in ValmemexSession.CurrentPanel.DeviceListPP)
                            {
                                if (device is OutputDevice &&
                                    (device as OutputDevice).OutputFunctions.OutputFunctions.Contains(findResult.FoundObject as OutputFunction))
                                {
                                    // The text is prefixed with the function before FoundObject is
                                    // swapped, so the entry opens the device but still names the
                                    // function.
                                    findResult.DisplayName = String.Format("{0}: {1}",
                                        findResult.FoundObject, findResult.DisplayName);
                                    findResult.FoundObject = device;                                    
                                    break;
                                }
                            }
                        }
                        // In the case of action(s), see if they belong to a scheduled action and,
                        // if so, show the scheduled action instead.
                        else if (findResult.FoundObject is Ixdalin.VALMEMEX.Domain.Action)
                        {
                            foreach (ScheduledAction scheduledAction in ValmemexSession.CurrentPanel.ScheduledActionListPP)
                            {
                                if (scheduledAction.ActionListPP.Contains(findResult.FoundObject as Ixdalin.VALMEMEX.Domain.Action))
                                {
                                    // Same swap as for output functions: the text keeps the
                                    // action, and navigation goes to its scheduled action.
                                    findResult.DisplayName = String.Format("{0}: {1}",
                                        findResult.FoundObject, findResult.DisplayName);
                                    findResult.FoundObject = scheduledAction;
                                    break;
                                }
                            }
                        }
                        // In the case of a scheduled action area set constraint(s), show the scheduled action that references it.
                        else if (findResult.FoundObject is ScheduledActionAreaArmConstraint)
                        {
                            foreach (ScheduledAction scheduledAction in ValmemexSession.CurrentPanel.ScheduledActionListPP)
                            {
                                if (scheduledAction.AreaArmConstraint.Equals(findResult.FoundObject))
                                {
                                    // The prefix here is the localized name of the constraint
                                    // property, not the constraint object's own text.
                                    findResult.DisplayName = String.Format("{0}: {1}",
                                        GlobalizedResourceManager.GetString("ScheduledAction.AreaArmConstraint.DisplayName"), findResult.DisplayName);
                                    findResult.FoundObject = scheduledAction;                                    
                                    break;
                                }
                            }
                        }
                        // In the case of a level-2 area with the parent area set to the area
                        // being deleted, just display a message saying they will need to be
                        // deleted first.
                        else if (findResult.FoundObject is Level2Area && findResult.PropertyName == "ParentArea")
                        {
                            // FoundObject stays the child area; only the text changes to say it
                            // must be deleted first.
                            findResult.DisplayName = Program.ResourceManager.GetString("MustBeDeletedFirstText");
                        }
                        // In the case of key switch action(s), see if they belong to a keyswitch device and,
                        // if so, show the keyswitch device instead.
                        else if (findResult.FoundObject is KeySwitchAction)
                        {
                            foreach (Device device in ValmemexSession.CurrentPanel.DeviceListPP)
                            {
                                if (device is KeySwitchDevice && (device as KeySwitchDevice).KeySwitchActionListPP.Contains(findResult.FoundObject as KeySwitchAction))
                                {
                                    // && binds tighter than ||, so this is (ArmDisarm and
                                    // AreaListPP) or (TwoPositionSwitch and ShowSingleArea). Such
                                    // a reference is reported only when the device's first action
                                    // disarms, or arms and disarms, an area; otherwise it is
                                    // queued for removal.
                                    if (((device as KeySwitchDevice).KeySwitchType == KeySwitchTypes.ArmDisarm) && findResult.PropertyName.Equals("AreaListPP") ||
                                        ((device as KeySwitchDevice).KeySwitchType == KeySwitchTypes.TwoPositionSwitch) && findResult.PropertyName.Equals("ShowSingleArea"))
                                    {

                                        if ((device as KeySwitchDevice).KeySwitchActionList[0].KeySwitchOperationType == KeySwitchOperationTypes.DisarmArea || (device as KeySwitchDevice).KeySwitchActionList[0].KeySwitchOperationType == KeySwitchOperationTypes.ArmDisarmArea)
                                        {
                                            findResult.DisplayName = String.Format("{0}: {1}",
                                       findResult.FoundObject, findResult.DisplayName);
                                            findResult.FoundObject = device;

                                            break;
                                        }
                                        else
                                        {
                                            // No break follows, so the search goes on through the
                                            // remaining devices while the result is already queued
                                            // for removal.
                                            exceptionList.Add(findResult);
                                        }
                                    }
                                    else
                                    {
                                        findResult.DisplayName = String.Format("{0}: {1}",
                                        findResult.FoundObject, findResult.DisplayName);
                                        findResult.FoundObject = device;

                                        break;
                                    }
                                }
                            }
                        }
                        // Checked after all branches, so the suffix applies both to results that
                        // were devices from the start and to results re-pointed to a device above.
                        if (findResult.FoundObject is Device && !(findResult.FoundObject as Device).IsConnectedToPanel)
                        {
                            findResult.DisplayName = String.Format("{0} ({1})",
                                                                  findResult.DisplayName,
                                                                  Program.ResourceManager.GetString("Unconnected"));
                        }
                    }

                    if (exceptionList.Count > 0)
                    {
                        foreach (Ixdalin.Utilities.Reflection.FindResult findResult in exceptionList)
                        {
                            // Contains and Remove rely on FindResult equality; with reference
                            // equality, each queued entry is the same object taken from
                            // findResults.
                            if (findResults.Contains(findResult))
                            {
                                findResults.Remove(findResult);
                            }
                        }
                        exceptionList.Clear();
                    }

                    // The view is filled and then docked into sight; the area itself is not
                    // deleted on this path.
                    m_FindResultsView.LoadResults(findResults);
                    Cursor = Cursors.Default;
                    ShowDockableControl(m_FindResultsView);
                }

                // Deletion happens only when no blocking reference was found, whatever the answer
                // to the in-use prompt.
                if (okToDelete)
                {
                    if (!confirmDeletion || ShowMessageBox(
                        String.Format(
                        Program.ResourceManager.GetString("DeleteAreaConfirmText"), area),
                        Program.ResourceManager.GetString("DeleteConfirmCaption"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            // The selection handler is detached while the node is removed and
                            // reattached in finally, so it is restored even if RemoveArea throws.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemoveArea(area);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }
                        
                        // The local is cleared after Destroy, so the closing log line formats a
                        // null area.
                        area.Destroy();
                        area = null;

                        if (confirmDeletion)
                        {
                            // Both validations run on new background threads, and the form
                            // refreshes right away without waiting for them. They run only on the
                            // confirmed path.
                            new Thread(delegate() { ValidatePanel(); }).Start();
                            new Thread(delegate() { ValidatePanelUniqueNames(); }).Start();

                            RefreshControls();
                            // The property grid is refreshed separately from RefreshControls.
                            m_PropertyPageView.PropGrid.RefreshProperties();
                            m_WorkArea.Select();
                        }
                    }
                }

                // Close the Find Results View window.
                if (okToDelete)
                {
                    // The find-results view is cleared whenever deletion was allowed, even if the
                    // user then declined the confirmation.
                    m_FindResultsView.Clear();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteArea {0}", area);
            }
        }


        /// <summary>
        /// Prompts for a name until the user enters a valid one or cancels, then adds the new
        /// permission set to the panel and the explorer tree.
        /// </summary>
        private void CreateOperationSet()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateOperationSet");
            }

            try
            {
                //Max operation Set should be less then 100, so max operator is 99 so check for 99 as new operator
                if (ValmemexSession.CurrentPanel.OperationSetList.Count > 99)
                {
                    // The test is count > 99, so with 99 sets one more is allowed and the total
                    // reaches 100; with 100, creation is refused before any dialog opens.
                    ShowMessageBox(
                       Program.ResourceManager.GetString("CannotAddPermissionSetErrorText")
                       , Program.ResourceManager.GetString("ErrorMessageCaption")
                       , MessageBoxButtons.OK
                       , MessageBoxIcon.Hand
                       , MessageBoxDefaultButton.Button1);

                    return;
                }
                using (InputBox inputBox = new InputBox())
                {
                    // The same 64 serves as the input box limit and as the validator's maximum
                    // byte length below.
                    inputBox.MaxLength = 64;
                    inputBox.Title = Program.ResourceManager.GetString("Permission Set Name");
                    inputBox.Prompt = Program.ResourceManager.GetString("NewPermissionSetNamePrompt");
                    // The suggested name is generated by the panel from the localized base name
                    // "Permission Set".
                    inputBox.Value = ValmemexSession.CurrentPanel.GenerateNewOperationSetName(Program.ResourceManager.GetString("Permission Set"));

                    do
                    {
                        // Cancel, or an empty value, leaves without creating anything; the loop
                        // repeats only after a failed validation.
                        if (inputBox.ShowDialog(this) != DialogResult.OK ||
                            String.IsNullOrEmpty(inputBox.Value))
                        {
                            return;
                        }
                        // The validator accepts a length of 1 to 64 bytes and rejects double
                        // quotes and @; on success the loop breaks with the entered value.
                        if ((new PropertyValidatorStringMinMaxByteLength(1, 
                            inputBox.MaxLength, 
                            new char[] { '\"', '@'}).Check(null
                            , inputBox.Value, false)))
                        {
                            break;
                        }

                        // The error text comes from the validator base class's static Message. The
                        // dialog then reopens, keeping the value that was entered.
                        ShowMessageBox(
                            VisualHint.SmartPropertyGrid.PropertyValidatorBase.Message
                            , Program.ResourceManager.GetString("ErrorMessageCaption")
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Hand
                            , MessageBoxDefaultButton.Button1);

                    } while (true);

                    // The set is created with a reference to the panel, added to the panel first,
                    // and then to the tree.
                    OperationSet newOS = new OperationSet(inputBox.Value, ValmemexSession.CurrentPanel);
                  
                    ValmemexSession.CurrentPanel.AddOperationSet(newOS);

                    // The views refresh and focus moves only when the tree returned a node; the
                    // set stays in the panel model either way.
                    if (m_PanelExplorerView.AddOperationSet(newOS) != null)
                    {
                        RefreshControls(newOS);
                        m_WorkArea.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    // A failure is logged at info level with the exception, and its message is
                    // shown to the user.
                    m_Logger.Info("OperationSet Create Failed", ex);
                }

                ShowMessageBox(
                    ex.Message,
                    Program.ResourceManager.GetString("ErrorMessageCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateOperationSet");
            }
        }
    }
}
