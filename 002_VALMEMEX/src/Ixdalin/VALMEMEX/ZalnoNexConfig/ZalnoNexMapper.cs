/*
 * Converts between a CALDELIO gateway device and its ZalnoNex XML configuration object, in both
 * directions. CreateConfig writes the gateway's physical settings, logical layer entries, time
 * groups and the Classic bus mode device list. CreateDevice reads those back, restores the
 * topology and rebuilds each bus device, carrying settings over from the device with the same SIID
 * in the previous device list. Both methods set the shared static m_Panel first, because later
 * steps in the same call read the panel from it.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;
using Ixdalin.Utilities;
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public static partial class ZalnoNexMapper
    {
        private const uint SubTypeOfCALDELIOPro = 128;
        /// <summary>
        /// Shared by every call into this class. Each public entry point overwrites it, and it
        /// keeps the last panel after the call returns.
        /// </summary>
        static MapSecurityPanel m_Panel = null;
        #region Device to XmlObject
        #region CreateConfig

        /// <summary>
        /// Create ZalnoNexConfig XMl Object
        /// </summary>
        public static ZalnoNex CreateConfig(ZalnoNexDevice zalnoNex, MapSecurityPanel panel)
        {
            ZalnoNex config = new ZalnoNex();
            // Stored before any helper runs, so the time group section below and any helpers
            // reached from here see this panel.
            m_Panel = panel;

            #region PhysicalLayer
            // Booleans become yes or no. CreateDevice reads creeping detection and intrusion back
            // by comparing with yes, so any other value turns into false.
            config.physicalLayer.creepingDetectionShortAndOpen = zalnoNex.CreepingDetectionShortAndOpen ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
            config.physicalLayer.currentConsumption = (uint)zalnoNex.CurrentConsumed;
            // Written as no whatever the device holds, and CreateDevice does not read it back.
            config.physicalLayer.ertLoopSupervision = PhysicalLayerBooleanYesNoType.no;
            config.physicalLayer.intrusionFunctionality = zalnoNex.IntrusionFunctionality ? PhysicalLayerBooleanYesNoType.yes : PhysicalLayerBooleanYesNoType.no;
            config.physicalLayer.shortCircuitThreshold = (uint)zalnoNex.ShortCircuitThreshold;
            #endregion

            #region LogicalLayer
            //Add the wallswitch parameters and power ports
            AddLogicalLayer(config, zalnoNex, 0, 0);
            // Loop address 0 holds the gateway itself at device 0 and its two power ports at
            // devices 1 and 2. The external ports below use loop addresses 1 and 2 with device 0.
            AddLogicalLayer(config, zalnoNex.FirstPowerPort, 0, 1);
            AddLogicalLayer(config, zalnoNex.SecondPowerPort, 0, 2);
            //Add the logical layer for the external port 0
            if (zalnoNex.GetCALDELIOPortList()[0].ConnectedDeviceList.Count > 0)
            {
                // Port 0 gets a logical layer entry only when something is connected to it.
                AddLogicalLayer(config, zalnoNex.GetCALDELIOPortList()[0], 1, 0);
            }

            //Add the logical layer for the external port 1
            if (zalnoNex.Topology == CALDELIOTopologyOptions.Stub && zalnoNex.GetCALDELIOPortList()[1].ConnectedDeviceList.Count > 0)
            {
                // The second port is written only in stub topology, so in loop topology only port
                // 0 is walked.
                AddLogicalLayer(config, zalnoNex.GetCALDELIOPortList()[1], 2, 0);
            }
            #endregion

            #region BusMode
            //Add the device into Loop
            uint deviceAddress = 1;
            // Filled by AddLoopDevices and later turned into the Classic bus mode items.
            List<object> physicalAdress = new List<object>();
            // deviceAddress is passed by ref, so numbering carries on from port 0 into port 1
            // instead of restarting. For example, two devices on the first stub take 1 and 2, and
            // the second stub starts at 3.
            AddLoopDevices(config, zalnoNex.GetCALDELIOPortList()[0], 1, ref deviceAddress, physicalAdress);
            if (zalnoNex.Topology == CALDELIOTopologyOptions.Stub)
            {
                AddLoopDevices(config, zalnoNex.GetCALDELIOPortList()[1], 2, ref deviceAddress, physicalAdress);
                // Two stubs have no loop end, which is written as byte.MaxValue. CreateDevice reads
                // this marker back to decide between loop and stub topology, so the two must stay
                // in step.
                config.physicalLayer.loopEndDeviceAddress = byte.MaxValue;
            }
            else
            {
                // In loop topology the loop end is the last address handed out. For example, three
                // devices get addresses 1 to 3, deviceAddress ends at 4, and 3 is written.
                config.physicalLayer.loopEndDeviceAddress = deviceAddress - 1;
            }

            #region Set timegroup config in file ================================================
            //set time group count number
            if (m_Panel.GetConnectedSmartkeyList().Count > 0)
            {
                // One extra time group with no item number set here is added first, whenever any
                // smartkey is connected.
                config.logicalLayer.Items.Add(new LogicalLayerTimeGroup());
            }

            // Tracks the time models already written, so profiles that share a model (as judged by
            // Contains) produce one time group only. Profiles without a time model add nothing.
            List<TimeModel> modelList = new List<TimeModel>();
            foreach (SmartkeyProfile profile in m_Panel.SmartkeyProfileListPP)
            {
                if (profile.LimitedByTimeModel != null && !modelList.Contains(profile.LimitedByTimeModel))
                {
                    LogicalLayerTimeGroup timegroup = new LogicalLayerTimeGroup();
                    timegroup.itemNumber = (uint)profile.LimitedByTimeModel.TimeGroupId;
                    config.logicalLayer.Items.Add(timegroup);
                    modelList.Add(profile.LimitedByTimeModel);
                }
            }
            #endregion

            // Only Classic writes a bus mode item. For other modes the collected device list is
            // discarded, and CreateDevice, which only reads Classic, then rebuilds no bus devices.
            switch (zalnoNex.BusMode)
            {
                case CALDELIOBusModeTypes.Classic:
                    PhysicalLayerBusModeClassic mode = new PhysicalLayerBusModeClassic();
                    mode.Items.AddRange(physicalAdress.ToArray());
                    config.physicalLayer.Item = mode;
                    break;
                default:
                    break;
            }
            #endregion

            return config;
        }
        #endregion
        #region CreateDevice
        /// <summary>
        /// Create the devices of the CALDELIO gateway from the ZalnoNexConfig XMl Object
        /// </summary>
        /// <param name="config">the caldelio config file</param>
        /// <param name="zalnoNex">the gateway device to fill</param>
        /// <param name="containedDevices">the devices the gateway contained before</param>
        public static void CreateDevice(ZalnoNex config, ZalnoNexDevice zalnoNex, List<Device> containedDevices)
        {
            // Taken from the gateway itself rather than passed in, so the shared panel matches the
            // device being filled.
            m_Panel = zalnoNex.Panel;

            zalnoNex.CreepingDetectionShortAndOpen = (config.physicalLayer.creepingDetectionShortAndOpen == PhysicalLayerBooleanYesNoType.yes);
            zalnoNex.IntrusionFunctionality = (config.physicalLayer.intrusionFunctionality == PhysicalLayerBooleanYesNoType.yes);

            uint loopEnd = config.physicalLayer.loopEndDeviceAddress;
            // The topology is rebuilt only from the loop end marker. byte.MaxValue means stub and
            // any other value means loop. The topology is changed only when it differs from the
            // current one.
            if (loopEnd == byte.MaxValue && zalnoNex.Topology != CALDELIOTopologyOptions.Stub)
            {
                zalnoNex.ChangeToStubTopology(0);
            }
            else if (loopEnd != byte.MaxValue && zalnoNex.Topology == CALDELIOTopologyOptions.Stub)
            {
                zalnoNex.ChangeToLoopTopology();
            }
            // The topology may have just changed, so saved names are copied onto the current loop
            // or stub objects. An empty saved name leaves the existing name in place.
            if (zalnoNex.Topology == CALDELIOTopologyOptions.Loop)
            {
                if (zalnoNex.LoopName.Length > 0)
                {
                    zalnoNex.Loop.Name = zalnoNex.LoopName;
                }
            }
            else
            {
                if (zalnoNex.FirstStubName.Length > 0)
                {
                    zalnoNex.FirstStub.Name = zalnoNex.FirstStubName;
                }
                if (zalnoNex.SecondStubName.Length > 0)
                {
                    zalnoNex.SecondStub.Name = zalnoNex.SecondStubName;
                }
            }

            if (config.physicalLayer.Item is PhysicalLayerBusModeClassic)
            {
                PhysicalLayerBusModeClassic mode = config.physicalLayer.Item as PhysicalLayerBusModeClassic;
                foreach (object deviceObj in mode.Items)
                {
                    // The bus mode items are plain objects of varying types, so their fields are
                    // read by property name through reflection.
                    uint loopAddress = (uint)Ixdalin.Utilities.Reflection.Reflection.GetType(deviceObj).GetProperty("deviceAddress").GetValue(deviceObj, null);
                    uint preLoopAddress = (uint)Ixdalin.Utilities.Reflection.Reflection.GetType(deviceObj).GetProperty("previousDeviceAddress").GetValue(deviceObj, null);
                    //Find the logical layer of current physical layer
                    object logicalLayer = config.logicalLayer.Items.Find(obj =>
                    {
                        try
                        {
                            LogicalLayerPhysicalAddress address = (LogicalLayerPhysicalAddress)Ixdalin.Utilities.Reflection.Reflection.GetType(obj).GetProperty("physicalAddress").GetValue(obj, null);
                            return (address.deviceAddress == loopAddress &&
                                address.loopAddress > 0 &&
                                address.portAddress == 0);
                        }
                        catch
                        {
                        }
                        return false;
                    });
                    uint itemNumber = (uint)Ixdalin.Utilities.Reflection.Reflection.GetType(logicalLayer).GetProperty("itemNumber").GetValue(logicalLayer, null);
                    LogicalLayerPhysicalAddress physicalAdress = (LogicalLayerPhysicalAddress)Ixdalin.Utilities.Reflection.Reflection.GetType(logicalLayer).GetProperty("physicalAddress").GetValue(logicalLayer, null);
                    //Make relationship with other device
                    Device device = ConvertToDevice(deviceObj);

                    CALDELIOPort caldelioPort = null;
                    // Loop address 1 maps to the first CALDELIO port and 2 to the second, the same
                    // mapping CreateConfig uses. Any other value leaves caldelioPort null and the
                    // device is skipped.
                    if (physicalAdress.loopAddress == 1)
                    {
                        caldelioPort = zalnoNex.GetCALDELIOPortList()[0] as CALDELIOPort;
                    }
                    else if (physicalAdress.loopAddress == 2)
                    {
                        caldelioPort = zalnoNex.GetCALDELIOPortList()[1] as CALDELIOPort;
                    }
                    if (caldelioPort != null && device != null)
                    {
                        // The serial number is stored as bytes in the config and decoded as UTF-8.
                        device.SerialNumber = Encoding.UTF8.GetString((byte[])Ixdalin.Utilities.Reflection.Reflection.GetType(deviceObj).GetProperty("serialNumber").GetValue(deviceObj, null));
                        device.ConnectTo(caldelioPort);
                        // The remote alarm indicator and the battery supervision flags below are
                        // read from the new device before ObjectCopy.Copy overwrites it with the
                        // old device's values. They are written back afterwards, so these settings
                        // come from the config while the rest comes from the previous device.
                        RemoteAlarmIndicatorTypes RemoteAlarmIndicator = RemoteAlarmIndicatorTypes.None;
                        if (device is FNS420RDevice)
                        {
                            FNS420RDevice fnsDevice = device as FNS420RDevice;
                            if (fnsDevice != null)
                                RemoteAlarmIndicator = fnsDevice.RemoteAlarmIndicator;
                        }

                        bool batteryMonitoring = false;
                        if (device is FNB420UABDevice)
                        {

                            FNB420UABDevice fNB420UABDevice = device as FNB420UABDevice;
                            if (fNB420UABDevice != null)
                                batteryMonitoring = fNB420UABDevice.BatterySupervision;
                        }

                        bool UbsBatteryMonitoring = false;
                        if (device is FNB420UBSDevice)
                        {

                            FNB420UBSDevice fNB420UBSDevice = device as FNB420UBSDevice;
                            if (fNB420UBSDevice != null)
                                UbsBatteryMonitoring = fNB420UBSDevice.BatterySupervision;
                        }

                        // The SIID joins the device, the gateway number and itemNumber + 1. For
                        // example, item number 4 gives 5. A previous device with the same SIID is
                        // treated as this device's former self.
                        string siid = ZalnoNexDevice.MakeDeviceSIID(device, zalnoNex.CaldelioNumber, (int)itemNumber + 1);
                        Device orgDevice = containedDevices.Find(d => { return d.SIID == siid; });
                        if (orgDevice != null)
                        {
                            ObjectCopy.Copy(orgDevice, device);
                            if (device is FNS420RDevice)
                            {
                                FNS420RDevice fnsDevice = device as FNS420RDevice;
                                if (fnsDevice != null)
                                {
                                    fnsDevice.RemoteAlarmIndicator = RemoteAlarmIndicator;
                                }
                            }

                            if (device is FNB420UABDevice)
                            {
                                FNB420UABDevice fNB420UABDevice = device as FNB420UABDevice;
                                if (fNB420UABDevice != null)
                                {
                                    fNB420UABDevice.BatterySupervision = batteryMonitoring;
                                }
                            }

                            if (device is FNB420UBSDevice)
                            {
                                FNB420UBSDevice fNB420UBSDevice = device as FNB420UBSDevice;
                                if (fNB420UBSDevice != null)
                                {
                                    fNB420UBSDevice.BatterySupervision = UbsBatteryMonitoring;
                                }
                            }

                            device.SetName(orgDevice.Name);
                            // For output device types, the output function collection is rebuilt:
                            // each old function is remade through OutputFunctionFactory and its
                            // values copied across, instead of reusing the old function objects.
                            // Commanding keypads are then attached to the new device.
                            if (device is FNB420ABDevice || device is FNB420BSDevice || device is FNB420UBSDevice || device is FNB420UABDevice || device is FNS420RDevice)
                            {
                                (device as OutputDevice).OutputFunctions = new OutputFunctionCollection(device as OutputDevice);
                                (device as OutputDevice).OutputFunctions.IncludeBellTest = (orgDevice as OutputDevice).OutputFunctions.IncludeBellTest;
                                (device as OutputDevice).OutputFunctions.LogicLevelDefinition = (orgDevice as OutputDevice).OutputFunctions.LogicLevelDefinition;
                                foreach (OutputFunction function in (orgDevice as OutputDevice).OutputFunctions.OutputFunctions)
                                {
                                    OutputFunction newFunction = OutputFunctionFactory.Make(function.FunctionType, function.Scope);
                                    ObjectCopy.Copy(function, newFunction);
                                    (device as OutputDevice).OutputFunctions.AddOutputFunction(newFunction);
                                }
                                foreach (SystemKeypadDevice keypad in (orgDevice as OutputDevice).CommandingKeypadList)
                                {
                                    (device as OutputDevice).AddCommandingKeypad(keypad, false);
                                }
                            }
                            // The old device is destroyed and removed, so no later item can match
                            // it. Whatever is left in containedDevices after the loop had no
                            // counterpart in the config.
                            orgDevice.Destroy();
                            containedDevices.Remove(orgDevice);
                        }
                        // Identifier and SIID are set after the copy from the old device, so these
                        // values win over anything the copy set.
                        device.DeviceIdentifier = ZalnoNexDevice.MakeDeviceIdentifier(device, (int)itemNumber + 1);//make device identifier using first item number.
                        device.SIID = siid;
                        // Uses the same logical layer entry found above, and the device list as it
                        // is after the removal.
                        LoadLogicalLayerForDevice(device, logicalLayer, deviceObj, config, containedDevices);
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Private methods
        #region Logical Layer
        /// <summary>
        /// Shorthand that forwards to the five-argument overload with 0 as the last argument.
        /// </summary>
        private static void AddLogicalLayer(ZalnoNex config, Object obj, uint loopAddress, uint deviceAddress)
        {
            AddLogicalLayer(config, obj, loopAddress, deviceAddress, 0);
        }
        #endregion
        #endregion
    }
}
