/*
 * Holds a set of in-place edits to the panel model, together with the panel's XML save and load
 * entry points and a few small helpers. The edit methods set arming flags on smartkey and SE1x0
 * devices, generate identifiers, unlock and show ports, turn system alarm output functions into
 * tamper functions, move area assignment from parent devices to their connected devices, and add
 * logging events to event groups. None of these edit methods calls another. Most of them walk
 * DeviceListPP or the device lists the panel returns, but the event methods write to the event
 * groups of ValmemexSession.CurrentPanel. Serialize copies proxied panels before writing, and
 * Deserialize runs AfterDeserialize before returning the panel.
 */
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities.XML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using AMS.Profile;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>
        /// This function sets the EvaluateVUToArm flag functionality for all the smartkey devices using the bolt contact.
        /// </summary>
        private void SetSEDeviceEvaluateVUToArm()
        {
            // FindAll keeps only SmartkeyDevice entries, so the cast that foreach makes on each
            // element cannot fail.
            foreach (SmartkeyDevice device in DeviceListPP.FindAll(d => d is SmartkeyDevice))
            {
                // The flag is only ever raised, never cleared. A device without the bolt contact
                // keeps its current value, and a device that is already true is left as it is.
                if (device != null && device.UseSmartkeyBoltContact && device.EvaluateVUToArm == false)
                {
                    device.EvaluateVUToArm = true;
                }
            }
        }

        /// <summary>
        /// This function sets the device identifiers for all smartkey door opener devices connected to a PL2 port.
        /// </summary>
        private void SetDeviceIdentifiersForSmartkeyDoorOpenerDeviceWithPL2()
        {
            // Any entry that is not a SmartkeyDoorOpenerDevice becomes null after the as-cast
            // below and is skipped by the first test of the condition.
            foreach (Device device in GetConnectedSmartkeyDoorOpenerDeviceList())
            {
                SmartkeyDoorOpenerDevice smartkeyDoorOpenerDevice = device as SmartkeyDoorOpenerDevice;
                // All of these must hold: the opener hangs on the RelayPort of an SE3x0Device,
                // DoorOpenerWithPL2 is set, that SE3x0's SecondPointPort is hidden, and a
                // GenericLogicalDevice is connected to that port. The tests run left to right, so
                // each null check guards the member access that follows it.
                if (smartkeyDoorOpenerDevice != null && smartkeyDoorOpenerDevice.ConnectedTo != null && smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice != null && smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice is SE3x0Device && smartkeyDoorOpenerDevice.ConnectedTo == (smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice as SE3x0Device).RelayPort && smartkeyDoorOpenerDevice.DoorOpenerWithPL2 && !(smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort.Visible && (smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort.ConnectedDevice is GenericLogicalDevice)
                {
                    // This follows the same path the condition has just checked, so the as-cast
                    // here yields the GenericLogicalDevice and not null.
                    GenericLogicalDevice genericLogicalDevice = (smartkeyDoorOpenerDevice.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort.ConnectedDevice as GenericLogicalDevice;
                    // Identifiers come from the CALDELIO gateway two levels above the logical device.
                    // If it sits under any other parent, nothing is generated.
                    if (genericLogicalDevice.ConnectedTo.ParentDevice.ConnectedTo != null && genericLogicalDevice.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
                    {
                        (genericLogicalDevice.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(genericLogicalDevice);
                    }
                }
            }
        }

        /// <summary>
        /// This function sets the EvaluatePL1ToArm and EvaluatePL2ToArm flag functionality for all the SE1x0 smartkey devices.
        /// </summary>
        public virtual void SetSEDeviceEvaluatePL1PL2ToArm()
        {
            // Only SE1x0 devices are visited, and of those only ones whose
            // ConnectedDeviceContainer is an SE1x0Smartkey are changed. The method is virtual, so
            // a subclass can replace this rule.
            foreach (SE1x0Device device in DeviceListPP.FindAll(d => d is SE1x0Device))
            {
                if (device.ConnectedDeviceContainer is SE1x0Smartkey)
                {
                    // A device with no area can arm on neither point, so both flags are cleared
                    // without looking at the ports.
                    if (device.Area == null)
                    {
                        device.EvaluatePL1ToArm = false;
                        device.EvaluatePL2ToArm = false;
                    }
                    else
                    {
                        // If the first point port is missing or nothing is connected to it,
                        // EvaluatePL1ToArm keeps the value it already had.
                        if (device.FirstPointPort != null && device.FirstPointPort.ConnectedDevice != null)
                        {
                            if (device.FirstPointPort.ConnectedDevice.Area != null)
                            {
                                // Areas are compared by SIID, not by reference. For example,
                                // device area SIID 3 with first-point device area SIID 3 gives
                                // true, while SIID 5 on the connected device gives false.
                                if (device.Area.SIID == device.FirstPointPort.ConnectedDevice.Area.SIID)
                                {
                                    device.EvaluatePL1ToArm = true;
                                }
                                else
                                {
                                    device.EvaluatePL1ToArm = false;
                                }
                            }
                            else
                            {
                                // A connected device with no area never shares the SE1x0's area,
                                // so PL1 is not evaluated for arming.
                                device.EvaluatePL1ToArm = false;
                            }
                        }

                        // The second point uses the same rules as the first. An absent port or an
                        // empty port leaves EvaluatePL2ToArm unchanged.
                        if (device.SecondPointPort != null && device.SecondPointPort.ConnectedDevice != null)
                        {
                            if (device.SecondPointPort.ConnectedDevice.Area != null)
                            {
                                // For example, device area SIID 3 with second-point device area
                                // SIID 3 sets PL2 to true, and any other SIID sets it to false.
                                if (device.Area.SIID == device.SecondPointPort.ConnectedDevice.Area.SIID)
                                {
                                    device.EvaluatePL2ToArm = true;
                                }
                                else
                                {
                                    device.EvaluatePL2ToArm = false;
                                }
                            }
                            else
                            {
                                // A connected device with no area clears PL2, just as it clears
                                // PL1 above.
                                device.EvaluatePL2ToArm = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the System Alarms Output function it marks them as System Tampers.
        /// </summary>
        public virtual void UpdateSystemAlarms()
        {
            // Each output is visited. Devices with no OutputFunctions container, or with no list
            // inside it, are skipped by the check below.
            foreach (OutputDevice device in GetAllOutputList())
            {
                if (device != null && device.OutputFunctions != null && device.OutputFunctions.OutputFunctions != null)
                {
                    // FindAll gathers the three alarm types into a new list. Because this is a
                    // separate list, the loop further down can remove entries from the device's
                    // own collection while it walks this list.
                    List<OutputFunction> outputFunctionList = device.OutputFunctions.OutputFunctions.FindAll(outputFunction => outputFunction.FunctionType == OutputFunctionType.SystemAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.InternalSystemAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType);
                    if (outputFunctionList != null && outputFunctionList.Count > 0)
                    {
                        // Outputs that sit on a SystemKeypadDevice lose these functions entirely.
                        // All other outputs keep them but under the matching tamper type name.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is SystemKeypadDevice)
                        {
                            foreach (OutputFunction function in outputFunctionList)
                            {
                                // The function is first taken out of the device and then
                                // destroyed, so the device is never left holding a destroyed
                                // function.
                                device.OutputFunctions.RemoveOutputFunction(function);
                                function.Destroy();
                            }
                        }
                        else
                        {
                            foreach (OutputFunction function in outputFunctionList)
                            {
                                // The mapping is one to one. SystemAlarm becomes
                                // ExternalSystemTamper, InternalSystemAlarm becomes
                                // InternalSystemTamper, and ReportableExternalSystemAlarm becomes
                                // ReportableExternalSystemTamper. Only FunctionTypeName is
                                // written; the function stays attached to the same device.
                                if (function.FunctionType == OutputFunctionType.SystemAlarmFunctionType)
                                {
                                    function.FunctionTypeName = OutputFunctionType.ExternalSystemTamperFunctionType.Name;
                                }
                                else if (function.FunctionType == OutputFunctionType.InternalSystemAlarmFunctionType)
                                {
                                    function.FunctionTypeName = OutputFunctionType.InternalSystemTamperFunctionType.Name;
                                }
                                else if (function.FunctionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType)
                                {
                                    function.FunctionTypeName = OutputFunctionType.ReportableExternalSystemTamperFunctionType.Name;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method unlocks the powersupply battery ports. 
        /// </summary>
        private void UnlockPowerSupplyBatteryPorts()
        {
            // Only FirstBatteryPort is unlocked. Any other port on a power supply is not touched
            // here.
            foreach (PowerSupplyDevice device in GetConnectedPowerSupplyList())
            {
                if (device.FirstBatteryPort != null)
                {
                    device.FirstBatteryPort.Locked = false;
                }
            }
        }

        /// <summary>
        /// This method sets the SmartKey device ports to visible. 
        /// </summary>
        private void SetSmartKeyDevicePortsVisible()
        {
            // The same SmartkeyDevice filter is used as in SetSEDeviceEvaluateVUToArm. Devices
            // without an ArmingDevicePort are skipped.
            foreach (SmartkeyDevice device in DeviceListPP.FindAll(d => d is SmartkeyDevice))
            {
                if (device != null && device.ArmingDevicePort != null)
                {
                    // The port is made visible and its name is set from the localized resource, so
                    // the name follows the current UI language.
                    device.ArmingDevicePort.Visible = true;
                    device.ArmingDevicePort.Name = GlobalizedResourceManager.GetString("SmartkeyCouplerArmingDevicePortName"); // Fix for tamper shown for Smartkey coupler for non-acceptable events.
                }
            }
        }

        /// <summary>
        /// This method adds the following events in the Panel Model for MAP 131:
        /// - Management System Trouble
        /// - Management System Trouble Restoral
        /// </summary>
        private void AddLoggingEventsofMAP131()
        {
            // Both events are logged and printed but not reported, are not counted as alarms, and
            // have no detect trigger action.
            LoggingEvent evManagementSystemTrouble = new LoggingEvent(LoggingEventTypes.ManagementSystemTrouble);
            evManagementSystemTrouble.IsLogged = true;
            evManagementSystemTrouble.IsPrinted = true;
            evManagementSystemTrouble.IsReported = false;
            evManagementSystemTrouble.IsEnabledForAlarmCounting = false;
            evManagementSystemTrouble.IsInstallerModeReporting = false;
            evManagementSystemTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evManagementSystemTroubleRestoral = new LoggingEvent(LoggingEventTypes.ManagementSystemTroubleRestoral);
            evManagementSystemTroubleRestoral.IsLogged = true;
            evManagementSystemTroubleRestoral.IsPrinted = true;
            evManagementSystemTroubleRestoral.IsReported = false;
            evManagementSystemTroubleRestoral.IsEnabledForAlarmCounting = false;
            evManagementSystemTroubleRestoral.IsInstallerModeReporting = false;
            evManagementSystemTroubleRestoral.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // The events go into the event groups of ValmemexSession.CurrentPanel, not this
            // instance. The trouble event is placed in the Trouble group and its restoral in the
            // Operation group.
            ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Trouble).AddLoggingEvent(evManagementSystemTrouble);
            ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Operation).AddLoggingEvent(evManagementSystemTroubleRestoral);
        }

        /// <summary>
        /// This method is used to add logging events of MAP 135
        /// - Panel Summary Intrusion Trouble Restoral For Clearing.
        /// </summary>        
        private void AddLoggingEventsofMAP135()
        {
            // Unlike the MAP 131 events, this restoral is not printed. It is reported, including
            // in installer mode.
            LoggingEvent evPanelSummaryIntrusionTroubleRestoral = new LoggingEvent(LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral);
            evPanelSummaryIntrusionTroubleRestoral.IsLogged = true;
            evPanelSummaryIntrusionTroubleRestoral.IsPrinted = false;
            evPanelSummaryIntrusionTroubleRestoral.IsReported = true;
            evPanelSummaryIntrusionTroubleRestoral.IsEnabledForAlarmCounting = false;
            evPanelSummaryIntrusionTroubleRestoral.IsInstallerModeReporting = true;
            evPanelSummaryIntrusionTroubleRestoral.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
            // It is placed in the System event group of the session's current panel.
            ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.System).AddLoggingEvent(evPanelSummaryIntrusionTroubleRestoral);
        }

        /// <summary>
        /// This method is used to set Enforce Parent Area Assignment to false.
        /// </summary>        
        private void SetEnforceParentAreaAssignmentToFalse()
        {
            // For every IF100 or NTK100 device, parent area enforcement is switched off on all of
            // its CALDELIO point and output ports, and each connected device is given the parent
            // device's area.
            foreach (Device device in GetConnectedDeviceList())
            {
                // Only IF100 and NTK100 devices are handled. All other connected devices are left
                // as they are.
                if (device is IF100Device || device is NTK100Device)
                {
                    PortedDevice portedDevice = device as PortedDevice;
                    foreach (CALDELIOPointPort port in portedDevice.GetCALDELIOPointPortList())
                    {
                        port.EnforceParentAreaAssignment = false;
                        if (port != null && port.ConnectedDevice != null)
                        {
                            // The connected device takes the parent's area even if it had a
                            // different area before. A parent with a null area therefore gives its
                            // connected devices a null area too.
                            port.ConnectedDevice.Area = portedDevice.Area;
                        }
                    }

                    // Output ports get the same treatment as point ports, so devices on both kinds
                    // of port end up in the parent's area.
                    foreach (CALDELIOOutputPort port in portedDevice.GetCALDELIOOutputPortList())
                    {
                        port.EnforceParentAreaAssignment = false;
                        if (port != null && port.ConnectedDevice != null)
                        {
                            port.ConnectedDevice.Area = portedDevice.Area;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is the Xml Panel serialize function.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="path"></param>
        public static void Serialize(MapSecurityPanel panel, string path)
        {
            // When no proxy is involved, the caller's own object is written directly.
            MapSecurityPanel panelSerialize = panel;
            // Fix for issues while saving the panel
            // NHibernate generates proxies to support lazy loading and serialization fails for proxy objects.
            // In this case always create a copy of the panel object and serialize it.
            if (panel.GetType().Assembly.FullName.Contains("Proxy"))
            {
                // The deep copy is only made for proxy types. Its result is what gets written, and
                // the caller's panel is left as it was.
                panelSerialize = ObjectCopy.Copy(panel, true) as MapSecurityPanel;
            }
            XmlUtility.Serialize(panelSerialize, path);
        }

        /// <summary>
        /// This is the Xml Panel serialize function.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="stream"></param>
        public static void Serialize(MapSecurityPanel panel, Stream stream)
        {
            // Uses the same proxy test and copy as the path overload, but writes to a
            // caller-supplied stream. The stream is not closed here.
            MapSecurityPanel panelSerialize = panel;
            if (panel.GetType().Assembly.FullName.Contains("Proxy"))
            {
                panelSerialize = ObjectCopy.Copy(panel, true) as MapSecurityPanel;
            }
            XmlUtility.Serialize(panelSerialize, stream);
        }

        /// <summary>
        /// This is the Xml Panel dserialize function.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static MapSecurityPanel Deserialize(String path)
        {
            // AfterDeserialize runs before the panel is returned, so callers never get a panel
            // that has only been read from XML.
            MapSecurityPanel securityPanel = (MapSecurityPanel)XmlUtility.Deserialize(typeof(MapSecurityPanel), path);
            securityPanel.AfterDeserialize();
            return securityPanel;
        }

        /// <summary>
        /// This is the Xml Panel dserialize function.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static MapSecurityPanel Deserialize(Stream stream)
        {
            // Matches the path overload: it reads from the stream, then calls AfterDeserialize on
            // the result.
            MapSecurityPanel securityPanel = (MapSecurityPanel)XmlUtility.Deserialize(typeof(MapSecurityPanel), stream);
            securityPanel.AfterDeserialize();
            return securityPanel;
        }

        /// <summary>
        /// This method returns the list of static identifiers of output ports which should be treated as programmable only
        /// </summary>
        /// <returns></returns>
        public static List<string> GetNonProgrammableOutputPortStaticIdentifiers()
        {
            // A new list is built on every call, so a caller that changes the returned list does
            // not affect later callers.
            List<string> m_NonProgrammableOutputPortStaticIdentifiers = new List<string>() { "0x0D0005", "0x0D0006", "0x020007", "0x020009", "0x02000A" }; // Ex. IQ8Control Outputs, Expander Connected Outputs
            return m_NonProgrammableOutputPortStaticIdentifiers;
        }

        /// <summary>
        /// Returns true for exactly three identifiers. All three are also in the list that
        /// GetNonProgrammableOutputPortStaticIdentifiers returns, and the comparison is exact and
        /// case-sensitive.
        /// </summary>
        public static bool IsKeypadOutputEnabledPortStaticIdentifiers(String sIdentifier) // Output 1, 2 and 3 of the keypad connected to expanders
        {
            switch (sIdentifier)
            {
                case "0x020007": // Means Keypad Output 2
                case "0x020009": // Means Keypad Output 3
                case "0x02000A": // Means Keypad output 4
                    {
                        return true;
                    }
                // Any other string, including null, falls through to the false result below.
                default:
                    {
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="object"/>. 
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="object"/>. </returns>
        public override string ToString()
        {
            // The localized panel label and PanelConfigurationName are joined with a spaced dash.
            // For example, a configuration named Lobby gives the label followed by " - Lobby".
            return string.Format("{0} - {1}", GlobalizedResourceManager.GetString("MAP 5000 Panel"), PanelConfigurationName);
        }

        /// <summary>
        /// A user who is already in PanelUserList is returned unchanged, and the user limit is not
        /// checked for them.
        /// </summary>
        public override PanelUser AddUser(PanelUser user)
        {
            if (!PanelUserList.Contains(user))
            {
                // The limit is checked before the user is added. For example, with
                // MaxNumberOfUsers at 10 and CreatableUserCount at 10, a new user causes an
                // exception and nothing is added.
                if (CreatableUserCount >= LicensedFeatures.MaxNumberOfUsers)
                {
                    throw new Exception(GlobalizedResourceManager.GetString("CannotCreateUserException"));
                }

                // The base class does the actual adding. This override only places the licence
                // limit in front of it.
                base.AddUser(user);
            }
            return user;
        }
        /// <summary>
        /// This is a plain accessor over m_CreatedDate. Browsable(false) hides it from property
        /// grids, and virtual lets a subclass override it.
        /// </summary>
        [Browsable(false)]
        public virtual DateTime CreatedDate
        {
            get
            {
                return m_CreatedDate;
            }
            set
            {
                m_CreatedDate = value;
            }
        }
        /// <summary>
        /// Works like CreatedDate, over m_UpdatedDate, with no checks or conversion.
        /// </summary>
        [Browsable(false)]
        public virtual DateTime UpdatedDate
        {
            get
            {
                return m_UpdatedDate;
            }
            set
            {
                m_UpdatedDate = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this list out of the panel XML, so it is rebuilt in memory rather than
        /// loaded from a file.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore, ReflectionIgnore(true)]
        public virtual IList<InternalProgramUI> InternalProgramUIList
        {
            get
            {
                // The list is filled on the first read while it is empty, with one entry for each
                // of the fourteen internal programs in order. Later reads return the same list
                // without adding anything.
                if (m_InternalProgramUIList.Count == 0)
                {
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram1));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram2));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram3));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram4));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram5));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram6));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram7));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram8));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram9));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram10));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram11));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram12));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram13));
                    m_InternalProgramUIList.Add(new InternalProgramUI(InternalProgramTypes.InternalProgram14));
                }
                return m_InternalProgramUIList;
            }
        }

        /// <summary>
        /// This method is used to add the logging events of fire
        /// </summary>
        private void AddLoggingEventsforFire()
        {
            // Twelve fire events are built. Eleven of them are logged and printed but not
            // reported, are not counted as alarms, and have no trigger action.
            LoggingEvent evInternalFireTrouble = new LoggingEvent(LoggingEventTypes.InternalFireTrouble);

            evInternalFireTrouble.IsLogged = true;
            evInternalFireTrouble.IsPrinted = true;
            evInternalFireTrouble.IsReported = false;
            evInternalFireTrouble.IsEnabledForAlarmCounting = false;
            evInternalFireTrouble.IsInstallerModeReporting = false;
            evInternalFireTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evExternalFireTrouble = new LoggingEvent(LoggingEventTypes.ExternalFireTrouble);
            evExternalFireTrouble.IsLogged = true;
            evExternalFireTrouble.IsPrinted = true;
            evExternalFireTrouble.IsReported = false;
            evExternalFireTrouble.IsEnabledForAlarmCounting = false;
            evExternalFireTrouble.IsInstallerModeReporting = false;
            evExternalFireTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evInternalFireTroubleOptical = new LoggingEvent(LoggingEventTypes.InternalFireTroubleOptical);
            evInternalFireTroubleOptical.IsLogged = true;
            evInternalFireTroubleOptical.IsPrinted = true;
            evInternalFireTroubleOptical.IsReported = false;
            evInternalFireTroubleOptical.IsEnabledForAlarmCounting = false;
            evInternalFireTroubleOptical.IsInstallerModeReporting = false;
            evInternalFireTroubleOptical.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evInternalFireTroubleThermal = new LoggingEvent(LoggingEventTypes.InternalFireTroubleThermal);
            evInternalFireTroubleThermal.IsLogged = true;
            evInternalFireTroubleThermal.IsPrinted = true;
            evInternalFireTroubleThermal.IsReported = false;
            evInternalFireTroubleThermal.IsEnabledForAlarmCounting = false;
            evInternalFireTroubleThermal.IsInstallerModeReporting = false;
            evInternalFireTroubleThermal.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evInternalFireTroubleChemical = new LoggingEvent(LoggingEventTypes.InternalFireTroubleChemical);
            evInternalFireTroubleChemical.IsLogged = true;
            evInternalFireTroubleChemical.IsPrinted = true;
            evInternalFireTroubleChemical.IsReported = false;
            evInternalFireTroubleChemical.IsEnabledForAlarmCounting = false;
            evInternalFireTroubleChemical.IsInstallerModeReporting = false;
            evInternalFireTroubleChemical.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evExternalFireTroubleOptical = new LoggingEvent(LoggingEventTypes.ExternalFireTroubleOptical);
            evExternalFireTroubleOptical.IsLogged = true;
            evExternalFireTroubleOptical.IsPrinted = true;
            evExternalFireTroubleOptical.IsReported = false;
            evExternalFireTroubleOptical.IsEnabledForAlarmCounting = false;
            evExternalFireTroubleOptical.IsInstallerModeReporting = false;
            evExternalFireTroubleOptical.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evExternalFireTroubleThermal = new LoggingEvent(LoggingEventTypes.ExternalFireTroubleThermal);
            evExternalFireTroubleThermal.IsLogged = true;
            evExternalFireTroubleThermal.IsPrinted = true;
            evExternalFireTroubleThermal.IsReported = false;
            evExternalFireTroubleThermal.IsEnabledForAlarmCounting = false;
            evExternalFireTroubleThermal.IsInstallerModeReporting = false;
            evExternalFireTroubleThermal.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evExternalFireTroubleChemical = new LoggingEvent(LoggingEventTypes.ExternalFireTroubleChemical);
            evExternalFireTroubleChemical.IsLogged = true;
            evExternalFireTroubleChemical.IsPrinted = true;
            evExternalFireTroubleChemical.IsReported = false;
            evExternalFireTroubleChemical.IsEnabledForAlarmCounting = false;
            evExternalFireTroubleChemical.IsInstallerModeReporting = false;
            evExternalFireTroubleChemical.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evInternalFireSupervisoryTrouble = new LoggingEvent(LoggingEventTypes.InternalFireSupervisoryTrouble);
            evInternalFireSupervisoryTrouble.IsLogged = true;
            evInternalFireSupervisoryTrouble.IsPrinted = true;
            evInternalFireSupervisoryTrouble.IsReported = false;
            evInternalFireSupervisoryTrouble.IsEnabledForAlarmCounting = false;
            evInternalFireSupervisoryTrouble.IsInstallerModeReporting = false;
            evInternalFireSupervisoryTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evExternalFireSupervisoryTrouble = new LoggingEvent(LoggingEventTypes.ExternalFireSupervisoryTrouble);
            evExternalFireSupervisoryTrouble.IsLogged = true;
            evExternalFireSupervisoryTrouble.IsPrinted = true;
            evExternalFireSupervisoryTrouble.IsReported = false;
            evExternalFireSupervisoryTrouble.IsEnabledForAlarmCounting = false;
            evExternalFireSupervisoryTrouble.IsInstallerModeReporting = false;
            evExternalFireSupervisoryTrouble.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            LoggingEvent evInternalFireAlarm = new LoggingEvent(LoggingEventTypes.InternalFireAlarm);
            evInternalFireAlarm.IsLogged = true;
            evInternalFireAlarm.IsPrinted = true;
            evInternalFireAlarm.IsReported = false;
            evInternalFireAlarm.IsEnabledForAlarmCounting = false;
            evInternalFireAlarm.IsInstallerModeReporting = false;
            evInternalFireAlarm.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

            // ExternalFireAlarm is the only fire event that is reported, including in installer
            // mode, and that uses DetectReportedTriggerActionOn Failure.
            LoggingEvent evExternalFireAlarm = new LoggingEvent(LoggingEventTypes.ExternalFireAlarm);
            evExternalFireAlarm.IsLogged = true;
            evExternalFireAlarm.IsPrinted = true;
            evExternalFireAlarm.IsReported = true;
            evExternalFireAlarm.IsEnabledForAlarmCounting = false;
            evExternalFireAlarm.IsInstallerModeReporting = true;
            evExternalFireAlarm.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.Failure;

            // The two fire alarm events go to the Alarm group of the session's current panel.
            EventGroups egAlarm = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Alarm);
            egAlarm.AddLoggingEvent(evInternalFireAlarm);
            egAlarm.AddLoggingEvent(evExternalFireAlarm);

            // The remaining ten trouble and supervisory events go to the Trouble group, in the
            // order listed below.
            EventGroups egTrouble = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.Trouble);
            egTrouble.AddLoggingEvent(evInternalFireTrouble);
            egTrouble.AddLoggingEvent(evExternalFireTrouble);
            egTrouble.AddLoggingEvent(evInternalFireTroubleOptical);
            egTrouble.AddLoggingEvent(evInternalFireTroubleThermal);
            egTrouble.AddLoggingEvent(evInternalFireTroubleChemical);
            egTrouble.AddLoggingEvent(evExternalFireTroubleOptical);
            egTrouble.AddLoggingEvent(evExternalFireTroubleThermal);
            egTrouble.AddLoggingEvent(evExternalFireTroubleChemical);
            egTrouble.AddLoggingEvent(evInternalFireSupervisoryTrouble);
            egTrouble.AddLoggingEvent(evExternalFireSupervisoryTrouble);
        }
    }
}
