/*
 * Saves the panel's device tree to an XML configuration file named by OutputFile and restores
 * identifiers, port connections and gateway setups from it onto the devices the panel already
 * holds. WriteConfigFile builds a root package with three fixed component packages, nests one
 * package per included device under its parent through the recursive CreateConfigPackages, adds a
 * serial package for a DE module printer and appends ConstSiid items that record each device's
 * position. ReadConfigFile deserializes that tree and hands it to the recursive ReadConfigPackage,
 * which passes the device restored for a package down as connectTo, the parent for its child
 * packages. The three static CALDELIO fields carry state across those recursive calls and across
 * gateway packages, so they are shared by every caller of this class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.ZalnoNexConfig;


namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static class MHFCfgManager
    {
        #region Constants
        /// <summary>
        /// Several device kinds share one type string: Point, Generic, CALDELIO loop, CALDELIO aux
        /// power, coded arming and keyswitch all write "Point", and Smartkey and Blocklock both
        /// write "ArmingDevice", so the reader can only tell them apart by SIID and DeviceID.
        /// </summary>
        private const string PanelDeviceType = "Panel";
        private const string OnboardDDIFDeviceType = "OnboardDDIF";
        private const string CANDDIFDeviceType = "CANDDIF";
        private const string PointDeviceType = "Point";
        private const string GenericDeviceType = "Point";
        private const string OutputDeviceType = "Output";
        private const string PrinterDeviceType = "MHPrinter";
        private const string BatteryDeviceType = "Battery";
        private const string CommunicatorDeviceType = "AT2000";
        private const string DEModuleDeviceType = "MHDEModule";
        private const string SystemKeypadDeviceType = "MHSystemKeypad";
        private const string PowerSupplyDeviceType = "MHPowerSupply";
        private const string ZalnoNexDeviceType = "MHCaldelio";
        private const string CALDELIOAuxPowerDeviceType = "Point";
        private const string CALDELIOLoopDeviceType = "Point";
        private const string CouplerDeviceType = "Coupler";
        private const string SmartkeyDeviceType = "ArmingDevice";   // SE310 Door Opener, SE320 SkipArm, Contact Smartkey & Mag Lock Smartkey
        private const string BlocklockDeviceType = "ArmingDevice";
        private const string CodedArmingDeviceType = "Point";
        private const string GlassBreakDeviceType = "GlassBreakDevice";
        private const string KeyswitchDeviceType = "Point";
        #endregion Constants

        #region Variables
        /// <summary>
        /// Logger keyed to the declaring class; the read path uses it only to log connection and
        /// gateway failures, which it swallows.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// The same name is used for writing and reading, combined with the caller's outputPath, so
        /// a write replaces the previous file.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                return "mhf_framework_cfg_001.xml";
            }
        }

        #region Read Config
        /// <summary>
        /// Walks the saved package tree and restores identifiers, port connections and CALDELIO gateway
        /// setups onto the devices that already exist in thisPanel. The file must exist;
        /// deserialization failures are not caught here.
        /// </summary>
        public static void ReadConfigFile(Ixdalin.VALMEMEX.Domain.MapSecurityPanel thisPanel, string outputPath)
        {
            // Any missing file or malformed XML makes the deserializer throw, and nothing here
            // catches it.
            GS_Config_File outputFile = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), Path.Combine(outputPath, OutputFile));

            // Clearing the gateway lists first means that a gateway package left open by an
            // earlier failed read cannot make this read collect its children.
            m_CaldelioContainedDevices = null;
            m_CaldelioContainerDevices = null;

            // The ConstSiid list must exist before the walk, because gateway children are added to
            // it during recursion and consumed by ConstSiid items later in the same walk; it is
            // emptied afterwards so no device reference outlives the read.
            m_CaldelioContainedDevicesForConstSIID = new List<Device>();
            ReadConfigPackage(thisPanel, null, outputFile.ConfigPackage, outputPath);
            m_CaldelioContainedDevicesForConstSIID.Clear();
        }

        /// <summary>
        /// Non-null only while a gateway package and its subtree are being read; ReadConfigPackage
        /// treats its non-null state as the signal to collect child devices, and because it is
        /// static the collecting also covers grandchildren reached by deeper recursion.
        /// </summary>
        private static List<Device> m_CaldelioContainedDevices = null;
        /// <summary>
        /// Maps the SIID of each device collected under a gateway to that gateway package's SIID;
        /// Dictionary.Add throws on a repeated key, and that exception is not caught.
        /// </summary>
        private static Dictionary<string, string> m_CaldelioContainerDevices = null;
        /// <summary>
        /// Devices seen under any CALDELIO gateway during this read, kept so that ConstSiid items can
        /// later take over their settings.
        /// </summary>
        private static List<Device> m_CaldelioContainedDevicesForConstSIID = null;

        /// <summary>
        /// Restores one package and then recurses into its children; connectTo is the device
        /// restored by the enclosing package, or null at the root. Packages whose SIID is in
        /// ConfigConstants.SIIDList skip the device handling, but their children and ConstSiid
        /// items are still walked with connectTo passed through unchanged.
        /// </summary>
        private static void ReadConfigPackage(MapSecurityPanel thisPanel, Device connectTo, ConfigPackage configPackage, string outputPath)
        {
            DeviceSIID deviceSiid = new DeviceSIID(configPackage.SIID);
            if (!ConfigConstants.SIIDList.Contains(deviceSiid))
            {
                // The switch fills device, port or both; the device is connected only when both
                // end up set, and otherwise connectTo is left as received, so child packages are
                // matched against the parent's ports.
                Device device = null;
                Port port = null;
                switch (configPackage.Type)
                {
                    #region on board DDIF
                    case (OnboardDDIFDeviceType):
                        // The onboard DDIF is always initialized fresh from the panel rather than
                        // looked up by SIID. Its ports get no default devices: the received tamper
                        // and aux devices are connected to them below; only the BIS device, which the
                        // device file does not hold, is added.
                        OnboardDDIFDevice onboardDDIFDevice = thisPanel.PanelRootDevice.InitializeOnboardDDIF(thisPanel, false);
                        onboardDDIFDevice.AddBISDevice();
                        // Everything below reads only ConfigItems here; nested packages are
                        // handled by the shared child loop after the switch.
                        onboardDDIFDevice.Name = configPackage.Name;

                        foreach (Item item in configPackage.Items)
                        {
                            if (item is ConfigItem)
                            {
                                ConfigItem configItem = (ConfigItem)item;
                                switch (configItem.Item)
                                {
                                    case ("DeviceFile"):
                                        onboardDDIFDevice.DeviceFile = configItem.Value;
                                        break;
                                    case ("PortSpeed"):
                                        // A non-numeric value fails TryParse and leaves the
                                        // device's existing speed in place.
                                        int portSpeed = 0;
                                        if (int.TryParse(configItem.Value, out portSpeed))
                                            onboardDDIFDevice.PortSpeed = portSpeed;
                                        break;
                                    case ("PortInterface"):
                                        onboardDDIFDevice.PortInterface = configItem.Value;
                                        break;
                                    case ("Point Info"):
                                        // Value holds the point number and SecondValue the point
                                        // type string; the writer emits numbers 1 to 8, so Value
                                        // "3" sets OnboardPoint3 through reflection, and a number
                                        // with no such property makes GetProperty return null and
                                        // the SetValue call throw.
                                        OnboardPointTypes onboardPointType = OnboardPointTypeOptions.ConvertFromConfigString(configItem.SecondValue);
                                        Reflection.GetType(onboardDDIFDevice).GetProperty(String.Format("OnboardPoint{0}", configItem.Value)).SetValue(onboardDDIFDevice, onboardPointType, null);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Children of this package, including the Onboard sub-package whose type
                        // has no case below, are then matched against the DDIF's ports.
                        connectTo = onboardDDIFDevice;
                        break;
                    #endregion

                    #region canddif
                    case (CANDDIFDeviceType):
                        CanDDIFDevice canDDIFDevice = null;
                        // A sub-device number of 3 selects the panel's internal CAN DDIF; any
                        // other value initializes the external one.
                        if (deviceSiid.SubDeviceNumber == 3)
                            canDDIFDevice = thisPanel.PanelRootDevice.InitializeInternalCanDDIF(thisPanel);
                        else
                            canDDIFDevice = thisPanel.PanelRootDevice.InitializeExternalCanDDIF(thisPanel);
                        canDDIFDevice.Name = configPackage.Name;

                        foreach (Item item in configPackage.Items)
                        {
                            if (item is ConfigItem)
                            {
                                ConfigItem configItem = (ConfigItem)item;
                                switch (configItem.Item)
                                {
                                    case ("DeviceFile"):
                                        canDDIFDevice.DeviceFile = configItem.Value;
                                        break;
                                    case ("PortSpeed"):
                                        // The value is parsed and formatted again before
                                        // conversion, so for example "125" becomes 125 and then
                                        // "125"; non-numeric text is skipped and the speed stays
                                        // unchanged.
                                        int portSpeed = 0;
                                        if (int.TryParse(configItem.Value, out portSpeed))
                                            canDDIFDevice.PortSpeed = CanDDIFPortSpeedOptions.ConvertFromConfigString(portSpeed.ToString());
                                        break;
                                    case ("PortInterface"):
                                        canDDIFDevice.PortInterface = configItem.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Peripheral bus packages have no case in this switch, so DE modules,
                        // keypads, power supplies and gateways under them arrive with this CAN
                        // DDIF as connectTo.
                        connectTo = canDDIFDevice;
                        break;
                    #endregion

                    #region point, output, blc, aux power supply
                    // These types are found by SIID and connected to the parent's port whose
                    // StaticIdentifier equals the package's DeviceID; every kind that writes
                    // "Point" lands here.
                    case (PointDeviceType):
                    case (OutputDeviceType):
                    case (BatteryDeviceType):	// Battery
                    case (CommunicatorDeviceType):	// Communicator
                    case (GlassBreakDeviceType):
                        device = thisPanel.FindDeviceBySiid(configPackage.SIID);
                        if (device != null)
                        {
                            device.DeviceIdentifier = configPackage.DeviceID;
                        }
                        // The port search runs even when no device has the SIID, so a loop package
                        // whose SIID matches no device still renames its port while leaving
                        // connectTo as the gateway.
                        if (connectTo is PortedDevice)
                        {
                            foreach (Port deviceport in (connectTo as PortedDevice).PortList)
                            {
                                if (deviceport.StaticIdentifier == configPackage.DeviceID)
                                {
                                    port = deviceport;
                                    // These two IDs are the CALDELIO loop packages the writer emits,
                                    // named "gateway: port". Only the port part is kept as the
                                    // port name; for example, "GW1: Loop A" becomes "Loop A".
                                    if (configPackage.DeviceID == "0x050001" || configPackage.DeviceID == "0x050003")
                                    {
                                        port.Name = configPackage.Name;
                                        if (port.ParentDevice != null && port.Name.StartsWith(String.Format("{0}: ", port.ParentDevice.Name)))
                                            port.Name = port.Name.Remove(0, port.ParentDevice.Name.Length + 2);
                                    }
                                    break;
                                }
                            }
                        }
                        break;
                    #endregion
                    #region printer
                    // The printer's parent port is not taken from connectTo but from the first DE
                    // module on the internal CAN DDIF's first peripheral bus port, so this case
                    // requires that CAN DDIF to be present.
                    case (PrinterDeviceType):	// Printer
                        device = thisPanel.FindDeviceBySiid(configPackage.SIID);
                        if (device != null)
                        {
                            device.DeviceIdentifier = configPackage.DeviceID;
                        }
                        Device debug = (thisPanel.PanelRootDevice.InternalCanDDIFPort.ConnectedDevice as CanDDIFDevice).GetPeripheralBusPortList()[0].ConnectedDeviceListPP.Find
                            (delegate(Device d) { return d is DEModuleDevice; });
                        if (debug != null)
                        {
                            foreach (Port deviceport in (debug as DEModuleDevice).PortList)
                            {
                                if (deviceport.StaticIdentifier == configPackage.DeviceID)
                                {
                                    port = deviceport;
                                    break;
                                }
                            }
                        }
                        break;
                    #endregion

                    #region DEModule, Systemkeypad, PowerSupply, ZalnoNex
                    // These devices attach to the first peripheral bus port of a CAN DDIF parent;
                    // under any other parent neither device nor port is set and nothing is
                    // connected.
                    case (DEModuleDeviceType):	// DE2020
                    case (SystemKeypadDeviceType):	// DE 2016
                    case (PowerSupplyDeviceType):	// Auxiliary Power
                    case (ZalnoNexDeviceType):	// 520 CALDELIO Gateway
                        if (connectTo is CanDDIFDevice)
                        {
                            port = (connectTo as CanDDIFDevice).GetPeripheralBusPortList()[0];
                            device = thisPanel.FindDeviceBySiid(configPackage.SIID);
                        }
                        break;
                    #endregion
                    #region Coupler
                    // A coupler is not connected to anything; it only becomes connectTo, so its
                    // child point packages search the coupler's ports, and if no coupler has the
                    // SIID they find no port.
                    case (CouplerDeviceType):
                        connectTo = thisPanel.FindDeviceBySiid(configPackage.SIID);
                        break;
                    #endregion

                    #region Smartkey, Blocklock, Coded Arming, KeyswitchType
                    // Arming devices only get their identifier back; with no port set they are not
                    // reconnected and connectTo stays unchanged.
                    case (SmartkeyDeviceType):
                        device = thisPanel.FindDeviceBySiid(configPackage.SIID);
                        if (device != null) device.DeviceIdentifier = configPackage.DeviceID;
                        break;
                    #endregion
                    default:
                        break;
                }

                if (device != null && port != null)
                {
                    try
                    {
                        // Port 0x0D0009 on a power supply takes a generic logical device through
                        // ConnectGroundFault instead of ConnectTo, and that branch does not
                        // reassign the device's SIID.
                        if (port.ParentDevice is PowerSupplyDevice && device is GenericLogicalDevice && port.StaticIdentifier == "0x0D0009")
                        {
                            (port.ParentDevice as PowerSupplyDevice).ConnectGroundFault(device as GenericLogicalDevice);
                        }
                        else
                        {
                            device.ConnectTo(port);
                            // The SIID is written only after ConnectTo returns, so a failed
                            // connection leaves the device's SIID as it was.
                            device.SIID = configPackage.SIID;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Connection failures are logged and swallowed, and the device still
                        // becomes connectTo, so its children are read as if it had connected.
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error(String.Format("Failed to connect Device [{0}] to Port [{1}]", device, port), ex);
                        }
                    }
                    connectTo = device;
                }
            }

            // The lists are created before the children are walked so that each child package
            // found under this gateway is collected; the condition holds only when the gateway was
            // both found and connected above.
            if (configPackage.Type == ZalnoNexDeviceType && connectTo is ZalnoNexDevice)
            {
                m_CaldelioContainedDevices = new List<Device>();
                m_CaldelioContainerDevices = new Dictionary<string, string>();
            }

            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigPackage)
                {
                    if (m_CaldelioContainedDevices != null)
                    {
                        // Only children that already exist in the panel are collected; each is
                        // also kept in the ConstSiid list, which outlives this gateway.
                        Device d = thisPanel.FindDeviceBySiid((item as ConfigPackage).SIID);
                        if (d != null)
                        {
                            m_CaldelioContainedDevices.Add(d);
                            m_CaldelioContainerDevices.Add(d.SIID, configPackage.SIID);
                            m_CaldelioContainedDevicesForConstSIID.Add(d);
                        }
                    }
                    // Each child is read with the device this package restored, or with the
                    // inherited connectTo when none was restored.
                    ReadConfigPackage(thisPanel, connectTo, (item as ConfigPackage), outputPath);
                }
                else if (item is ConfigItem)
                {
                    ConfigItem configItem = (item as ConfigItem);
                    switch (configItem.Item)
                    {
                        // ConstSiid items come from the root package: Value is the parent's SIID,
                        // SecondValue the device's SIID and ThirdValue "position@identifier", so
                        // "4@0x010004" gives position "4" and identifier "0x010004"; a ThirdValue
                        // without '@' makes the index 1 lookup throw.
                        case "ConstSiid":
                            string staticPosition = configItem.ThirdValue.Split('@')[0];
                            string deviceIdentifier = configItem.ThirdValue.Split('@')[1];
                            // Finds the device now sitting at that parent and position; a hidden
                            // port is accepted only when it is an SE3x0 second point port,
                            // matching the door opener items the writer emits.
                            Device device = thisPanel.DeviceListPP.Find(delegate(Device d)
                                                                            {
                                                                                return d.ConnectedTo != null
                                                                                       && d.ConnectedTo.ParentDevice != null
                                                                                       && !String.IsNullOrEmpty(configItem.Value)
                                                                                       && d.ConnectedTo.ParentDevice.SIID == configItem.Value
                                                                                       && (d.ConnectedTo.StaticPosition.ToString() == staticPosition)
                                                                                       && (d.ConnectedTo.Visible || (d.ConnectedTo.ParentDevice is SE3x0Device && d.ConnectedTo == ((d.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort)));
                                                                            });
                            if (device != null)
                            {
                                // EDGE I case
                                string siid = configItem.SecondValue;

                                Device fromDevice = null;
                                // A device read under a gateway with the saved SIID takes
                                // priority: its settings and identifier are copied onto the device
                                // at the position, it is destroyed, and it is removed from the
                                // list so it cannot be matched twice.
                                if (m_CaldelioContainedDevicesForConstSIID != null)
                                    fromDevice = m_CaldelioContainedDevicesForConstSIID.Find(delegate(Device d)
                                    {
                                        return d.SIID == siid;
                                    });
                                if (fromDevice != null)
                                {
                                    ObjectCopy.Copy(fromDevice, device);
                                    device.DeviceIdentifier = fromDevice.DeviceIdentifier;
                                    fromDevice.Destroy();
                                    m_CaldelioContainedDevicesForConstSIID.Remove(fromDevice);
                                }
                                else
                                {

                                    // Without a gateway match the saved identifier is applied when
                                    // a device container holds a device at the same parent and
                                    // position; the break ends only the inner loop, so the search
                                    // continues through the remaining containers.
                                    foreach (IDeviceContainer devicecontainer in thisPanel.DeviceContainerListPP)
                                    {
                                        foreach (Device d in devicecontainer.DeviceList)
                                        {
                                            if (d.ConnectedTo != null
                                                       && d.ConnectedTo.ParentDevice != null
                                                       && (d.ConnectedTo.ParentDevice as Device).SIID == configItem.Value
                                                       && (d.ConnectedTo.StaticPosition.ToString() == staticPosition))
                                            {
                                                device.DeviceIdentifier = deviceIdentifier;
                                                break;
                                            }
                                        }
                                    }
                                }
                                //in case of edge I use 708 type device (ex: IO-Plugin) placed there instead of that device
                                device.SIID = siid;

                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Runs after all children are read, so the gateway file sees the collected devices;
            // the file name uses the gateway's ConfigurationVersion, for example version 3 gives
            // "Gateway_Config-3.xml".
            if (configPackage.Type == ZalnoNexDeviceType && connectTo is ZalnoNexDevice)
            {
                ZalnoNexDevice caldelio = (connectTo as ZalnoNexDevice);
                string filename = Path.Combine(outputPath, String.Format("Gateway_Config-{0}.xml", caldelio.ConfigurationVersion));
                // A missing gateway file is skipped without logging, and mapper failures are
                // logged and swallowed; PopulateDefaultPorts runs in every case.
                if (File.Exists(filename))
                {
                    try
                    {
                        ZalnoNex thisGateway = (ZalnoNex)XmlUtility.Deserialize(typeof(ZalnoNex), filename);
                        ZalnoNexMapper.CreateDevice(thisGateway, caldelio, m_CaldelioContainedDevices);
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error(String.Format("Failed creating CALDELIO gateway {0} from config file.", caldelio), ex);
                        }
                    }
                }
                caldelio.PopulateDefaultPorts();
                // Resetting the lists ends collection, so sibling packages after this gateway are
                // not treated as gateway children.
                m_CaldelioContainedDevices = null;
                m_CaldelioContainerDevices = null;
            }
        }
        #endregion Read Config


        #region WriteConfig

        /// <summary>
        /// Builds the whole package tree in memory and serializes it once at the end, overwriting
        /// any earlier file in outputPath.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {

            ConfigPackage rootConfigPackage = ConfigWriterHelper.HeaderPackage("Package Manager", "Module Handler Framework", "0.1.1", true, 100, 100, true, false, valmemexVersion.ToString());

            // The three fixed component packages carry constant SIIDs; only the command package
            // receives the device tree and the serial package.
            ConfigPackage mdoPackage = new ConfigPackage("MHFramework", "MHF Data Output Component", "0.1.1");
            mdoPackage.SIID = "0.0.MHAPI.2.3";
            mdoPackage.AddItem(new ConfigItem("InterfaceType", "DataOutput"));
            rootConfigPackage.AddItem(mdoPackage);

            ConfigPackage mhfStatusPackage = new ConfigPackage("MHFramework", "MHF Status Component", "0.1.1");
            mhfStatusPackage.SIID = "0.0.MHAPI.2.2";
            mhfStatusPackage.AddItem(new ConfigItem("InterfaceType", "Status"));
            rootConfigPackage.AddItem(mhfStatusPackage);

            ConfigPackage mhfCmdPackage = new ConfigPackage("MHFramework", "MHF Command Component", "0.1.1");
            mhfCmdPackage.SIID = "0.0.MHAPI.2.1";
            mhfCmdPackage.AddItem(new ConfigItem("InterfaceType", "Command"));
            rootConfigPackage.AddItem(mhfCmdPackage);

            // Every root port is passed along, including empty ones, which CreateConfigPackages
            // returns from at once.
            foreach (Port port in thisPanel.PanelRootDevice.PortList)
            {
                CreateConfigPackages(port, mhfCmdPackage);
            }

            // The printer is skipped by CreateConfigPackages, so this serial package is the only
            // place it is written; it is nested under the serial package, and the reader finds its
            // port through the DE module instead of through the parent package.
            if (thisPanel.PanelRootDevice.InternalCanDDIFPort != null && thisPanel.PanelRootDevice.InternalCanDDIFPort.ConnectedDevice != null)
            {
                CanDDIFDevice debug = thisPanel.PanelRootDevice.InternalCanDDIFPort.ConnectedDevice as CanDDIFDevice;
                // The match uses the exact runtime type, so subclasses of DEModuleDevice are not
                // chosen here, whereas the reader's printer lookup uses an is test.
                DEModuleDevice dd = (debug.InternalPeripheralBus).ConnectedDeviceListPP.Find
                    (delegate(Device d) { return Reflection.GetType(d) == typeof(DEModuleDevice); })
                                         as DEModuleDevice;
                if (dd != null && dd.PrinterPort.ConnectedDevice != null)
                {
                    // The serial line settings are fixed strings and are not taken from the
                    // printer device.
                    ConfigPackage serialDDIFPackage = new ConfigPackage("SerialDDIF", "Serial Port", ConfigConstants.SerialDdifSIID.ToString(), "0");
                    serialDDIFPackage.AddItem(new ConfigItem("PortInterface", "serial"));
                    serialDDIFPackage.AddItem(new ConfigItem("DeviceFile", "/dev/ttyUSSP0port1"));
                    serialDDIFPackage.AddItem(new ConfigItem("PortSpeed", "9600"));
                    serialDDIFPackage.AddItem(new ConfigItem("CharacterSize", "8"));
                    serialDDIFPackage.AddItem(new ConfigItem("StopBits", "1"));
                    serialDDIFPackage.AddItem(new ConfigItem("Parity", "0"));
                    serialDDIFPackage.AddItem(new ConfigPackage(GetMHFType(dd.PrinterPort.ConnectedDevice.DeviceType), dd.PrinterPort.ConnectedDevice.NameSentToPanel, dd.PrinterPort.ConnectedDevice.SIID, dd.PrinterPort.ConnectedDevice.DeviceIdentifier));
                    mhfCmdPackage.AddItem(serialDDIFPackage);
                }
            }

            // Devices are taken from the session's current panel rather than from the thisPanel
            // parameter.
            foreach (IDeviceContainer container in ValmemexSession.CurrentPanel.DeviceContainerListPP)
            {
                foreach (Device d in container.DeviceList)
                {
                    Device fromDevice = d;
                    // Only devices on visible ports connected to the panel get an item; the parent
                    // SIID, the device SIID and "position@identifier" become Value, SecondValue
                    // and ThirdValue for the reader.
                    if (fromDevice.ConnectedTo != null && fromDevice.IsConnectedToPanel && fromDevice.ConnectedTo.Visible)
                        rootConfigPackage.AddItem(new VALMEMEXItem("ConstSiid", fromDevice.ConnectedTo.ParentDevice.SIID, fromDevice.SIID, fromDevice.ConnectedTo.StaticPosition.ToString() + "@" + fromDevice.DeviceIdentifier));
                }
            }

            // Visible-port items above miss a point on a hidden SE3x0 second point port; this loop
            // adds that point when the door opener sits on the relay port with DoorOpenerWithPL2
            // set and a generic logical device occupies the hidden port.
            foreach (Device d in thisPanel.GetConnectedSmartkeyDoorOpenerDeviceList())
            {
                Device fromDevice = d;
                SmartkeyDoorOpenerDevice skDevice = fromDevice as SmartkeyDoorOpenerDevice;

                // LegacyBurg/EdgeBurg blocks don't work with this feature, they need feature enabled on panel via USERTEXT
                if (skDevice != null && skDevice.ConnectedTo != null && skDevice.ConnectedTo.ParentDevice != null
                    && skDevice.ConnectedTo.ParentDevice is SE3x0Device && skDevice.ConnectedTo == (skDevice.ConnectedTo.ParentDevice as SE3x0Device).RelayPort
                    && skDevice.DoorOpenerWithPL2 == true && (skDevice.ConnectedTo.ParentDevice as SmartkeyDevice).SecondPointPort.Visible == false
                    && (skDevice.ConnectedTo.ParentDevice as SmartkeyDevice).SecondPointPort.ConnectedDevice is GenericLogicalDevice)
                {
                    GenericLogicalDevice gpDevice = (skDevice.ConnectedTo.ParentDevice as SmartkeyDevice).SecondPointPort.ConnectedDevice as GenericLogicalDevice;
                    rootConfigPackage.AddItem(new VALMEMEXItem("ConstSiid", gpDevice.ConnectedTo.ParentDevice.SIID, gpDevice.SIID, gpDevice.ConnectedTo.StaticPosition.ToString() + "@" + gpDevice.DeviceIdentifier));
                }
            }

            // The root package becomes the file's single top-level package, which ReadConfigFile
            // later hands to ReadConfigPackage.
            GS_Config_File outputFile = new GS_Config_File();
            outputFile.ConfigPackage = rootConfigPackage;


            XmlUtility.Serialize(outputFile, Path.Combine(outputPath, OutputFile));
        }

        /// <summary>
        /// Adds one package per included device on the port under addToPackage and then recurses
        /// into the device's ports; addingPackage is where that device's children go, which may be
        /// a sub-package deeper than the device's own package.
        /// </summary>
        private static void CreateConfigPackages(Port port, ConfigPackage addToPackage)
        {
            // A null or empty port contributes nothing.
            if (port == null || port.ConnectedDeviceList.Count == 0) return;
            ConfigPackage addingPackage = addToPackage;
            foreach (Device device in port.ConnectedDeviceList)
            {
                // A skipped device also skips its whole subtree, because the recursion into its
                // ports happens further down this loop body.
                if (!ConfigBusinessRules.IncludeDeviceInMHF(device))
                {
                    continue;
                }
                #region Ignore unsupported Printer, BIS, Keyswitch, and Output
                else if (device is PrinterDevice)
                {
                    continue;
                }
                else if (device is BISDevice)
                {
                    // Do not config BIS
                    continue;
                }
                else if (device is KeySwitchDevice &&
                    ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V7 &&
                    ValmemexSession.Connected)
                {
                    // For VALMEMEX-198
                    // Do not config Keyswitch devices that have values greater than 127 (7 bits)
                    // Not supported by EWO-514
                    continue;
                }
                else if (device is OutputDevice &&
                    ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V7 &&
                    ValmemexSession.Connected &&
                    device.ConnectedTo != null &&
                    device.ConnectedTo.ParentDevice is DEModuleDevice &&
                    device.ConnectedTo.StaticPosition >= 7 && device.ConnectedTo.StaticPosition <= 13) // 7-13 not supported by EWO-514
                {
                    //do not configure points 7-13 on the DE if this is a 7X20 Panel and VALMEMEX is connected

                    continue;
                }
                #endregion
                // Written type strings come from GetMHFType, so the reader sees "Point" for
                // several device kinds.
                ConfigPackage ourPackage = new ConfigPackage(GetMHFType(device.DeviceType), device.NameSentToPanel);
                ourPackage.SIID = device.SIID;
                ourPackage.DeviceID = device.DeviceIdentifier;
                addToPackage.AddItem(ourPackage);
                // Reassigned for each device, so a sub-package chosen for one device never
                // receives another device's children.
                addingPackage = ourPackage; // put any new items into this package

                if (device is DEModuleDevice)
                {
                    DEModuleDevice d = device as DEModuleDevice;
                    // The USSPD package is a child of the DE module package; its SIID is built
                    // from the panel's network and panel identifiers with fixed remaining parts,
                    // and its DeviceID is "0x0".
                    ConfigPackage hackForUsspdConfigPackage = new ConfigPackage("MHUSSPD", String.Format("USSPD_on_{0}", d.NameSentToPanel),
                                                                                    new DeviceSIID(device.Panel.SIIDNetworkIdentifier, device.Panel.SIIDPanelIdentifier,
                                                                                    "Gateway", 15, 1, 999).ToString(), "0x0");
                    hackForUsspdConfigPackage.AddItem(new ConfigItem("DEModuleNumber", "0"));
                    hackForUsspdConfigPackage.AddItem(new ConfigItem("DR2020PrinterCurrentLoopEnable", "1"));
                    hackForUsspdConfigPackage.AddItem(new ConfigItem("DriverDebugFlags", "0x0"));
                    hackForUsspdConfigPackage.AddItem(new ConfigItem("MHDebugFlags", "0x0"));
                    // The parity item is written only for firmware V2 or later, or when no panel
                    // is connected; otherwise the package carries no EvenParityBit item.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V2 ||
                        !ValmemexSession.Connected)
                    {
                        if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.NotCompliant)
                        {
                            // If the panel will be sending proprietary events, then the MH needs to be set to even parity
                            //   so it will interface with the printer propertly.
                            hackForUsspdConfigPackage.AddItem(new ConfigItem("EvenParityBit", "Yes"));
                        }
                        else
                        {
                            // If the panel is not going to send any proprietary events, then we can allow the
                            //    MH to go to no parity
                            hackForUsspdConfigPackage.AddItem(new ConfigItem("EvenParityBit", "No"));
                        }
                    }

                    ourPackage.AddItem(hackForUsspdConfigPackage);
                }

                if (device is DDIFDevice)
                {
                    DDIFDevice ddifDevice = device as DDIFDevice;
                    // Onboard and CAN DDIFs both write PortInterface and DeviceFile, which the
                    // reader restores in their own cases.
                    ourPackage.AddItem(new ConfigItem("PortInterface", ddifDevice.PortInterface));
                    ourPackage.AddItem(new ConfigItem("DeviceFile", ddifDevice.DeviceFile));

                    if (device is OnboardDDIFDevice)
                    {
                        OnboardDDIFDevice onboardDDIFDevice = device as OnboardDDIFDevice;
                        ourPackage.AddItem(new ConfigItem("PortSpeed", onboardDDIFDevice.PortSpeed.ToString()));
                        // The eight Point Info items carry numbers "1" to "8", which the reader
                        // turns back into the property names OnboardPoint1 to OnboardPoint8.
                        ourPackage.AddItem(new ConfigItem("Point Info", "1", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint1)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "2", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint2)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "3", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint3)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "4", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint4)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "5", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint5)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "6", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint6)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "7", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint7)));
                        ourPackage.AddItem(new ConfigItem("Point Info", "8", OnboardPointTypeOptions.ConvertToConfigString(onboardDDIFDevice.OnboardPoint8)));
                        // The reader has no case for the Onboard type, so connectTo stays the
                        // onboard DDIF and the installer switch and other children placed here are
                        // matched against that DDIF's ports.
                        ConfigPackage OnboardPackage = new ConfigPackage("MHOnboard", "Onboard", ConfigConstants.OnboardSIID.ToString(), "0x150000");
                        ourPackage.AddItem(OnboardPackage);
                        OnboardPackage.AddItem(new ConfigPackage("Point", "Standby/Installer Switch",
                            ConfigConstants.InstallerSwitchSIID.ToString(), "0x010001"));
                        addingPackage = OnboardPackage;
                    }
                    if (device is CanDDIFDevice)
                    {
                        CanDDIFDevice canDDIFDevice = device as CanDDIFDevice;
                        ourPackage.AddItem(new ConfigItem("PortSpeed", CanDDIFPortSpeedOptions.ConvertToConfigString(canDDIFDevice.PortSpeed)));
                        ConfigPackage peripheralBusPackage = new ConfigPackage("MHPeripheralBus", canDDIFDevice.Name);
                        // Position 3 of the CAN DDIF's own port chooses bus A with DeviceID
                        // 0x160001; any other position chooses bus B with 0x160002.
                        if (canDDIFDevice.ConnectedTo.StaticPosition == 3) // if connected to the panels internal canddif
                        {
                            peripheralBusPackage.SIID = ConfigConstants.PeripheralBusASIID.ToString();
                            peripheralBusPackage.DeviceID = "0x160001";
                        }
                        else // if connected to an external can addif
                        {
                            peripheralBusPackage.SIID = ConfigConstants.PeripheralBusBSIID.ToString();
                            peripheralBusPackage.DeviceID = "0x160002";
                        }
                        ourPackage.AddItem(peripheralBusPackage);
                        // Peripheral bus devices go under this package, which the reader passes
                        // through with the CAN DDIF still as connectTo.
                        addingPackage = peripheralBusPackage;
                    }
                }
                else if (device is ZalnoNexDevice)
                {
                    ZalnoNexDevice gateway = device as ZalnoNexDevice;
                    // A loop package is written only for a port with devices on it; its DeviceID
                    // 0x050001, or 0x050003 for the second port, is what the reader checks before
                    // stripping the "gateway: " prefix from the name.
                    if (gateway.GetCALDELIOPortList()[0].ConnectedDeviceList.Count > 0)
                    {
                        ConfigPackage loopPackage = new ConfigPackage(
                            GetMHFType(Device.DeviceTypes.CALDELIOLoop),
                            String.Format("{0}: {1}", gateway, gateway.GetCALDELIOPortList()[0]));
                        loopPackage.SIID = (gateway.GetCALDELIOPortList()[0] as CALDELIOPort).SIID;
                        loopPackage.DeviceID = "0x050001";
                        ourPackage.AddItem(loopPackage);
                    }
                    // If the CALDELIO gateway has two stubs, do DCLPort2
                    if (gateway.Topology == CALDELIOTopologyOptions.Stub && gateway.GetCALDELIOPortList()[1].ConnectedDeviceList.Count > 0)
                    {
                        ConfigPackage loopPackage = new ConfigPackage(
                            GetMHFType(Device.DeviceTypes.CALDELIOLoop),
                            String.Format("{0}: {1}", gateway, gateway.GetCALDELIOPortList()[1]));
                        loopPackage.SIID = ((gateway.GetCALDELIOPortList()[1]) as CALDELIOPort).SIID;
                        loopPackage.DeviceID = "0x050003";
                        ourPackage.AddItem(loopPackage);
                    }
                }

                // Children of a gateway go into the gateway package itself, beside the loop
                // packages rather than inside them, because addingPackage is still the device
                // package for gateways.
                if (device is PortedDevice)
                {
                    foreach (Port p in (device as PortedDevice).PortList)
                        if (p.ConnectedDeviceList.Count > 0)
                            CreateConfigPackages(p, addingPackage);
                }
            }
        }

        /// <summary>
        /// Maps device kinds to their written type strings; Generic, for example, returns "Point",
        /// and any kind without a case is written as its enum member name.
        /// </summary>
        private static string GetMHFType(Device.DeviceTypes deviceType)
        {
            switch (deviceType)
            {
                case (Device.DeviceTypes.Panel):
                    return PanelDeviceType;
                case (Device.DeviceTypes.OnboardDDIF):
                    return OnboardDDIFDeviceType;
                case (Device.DeviceTypes.CANDDIF):
                    return CANDDIFDeviceType;
                case (Device.DeviceTypes.Point):
                    return PointDeviceType;
                case Device.DeviceTypes.Generic:     // generic can be configured as a point, transparent to MHF
                    return GenericDeviceType;
                case (Device.DeviceTypes.Output):
                    return OutputDeviceType;
                case (Device.DeviceTypes.Printer):
                    return PrinterDeviceType;
                case (Device.DeviceTypes.Battery):
                    return BatteryDeviceType;
                case (Device.DeviceTypes.Communicator):
                    return CommunicatorDeviceType;
                case (Device.DeviceTypes.DEModule):
                    return DEModuleDeviceType;
                case (Device.DeviceTypes.SystemKeypad):
                    return SystemKeypadDeviceType;
                case (Device.DeviceTypes.PowerSupply):
                    return PowerSupplyDeviceType;
                case (Device.DeviceTypes.ZalnoNex):
                    return ZalnoNexDeviceType;
                case (Device.DeviceTypes.CALDELIOLoop):
                    return CALDELIOLoopDeviceType;
                case (Device.DeviceTypes.CALDELIOAuxPower):
                    return CALDELIOAuxPowerDeviceType;
                case (Device.DeviceTypes.Coupler):
                    return CouplerDeviceType;
                case (Device.DeviceTypes.SmartkeyDoorOpenerDevice):
                    return SmartkeyDeviceType;
                case (Device.DeviceTypes.BlocklockDoorController):
                    return BlocklockDeviceType;
                case (Device.DeviceTypes.CodedArmingDevice):
                    return CodedArmingDeviceType;
                case (Device.DeviceTypes.GlassBreakDevice):
                    return GlassBreakDeviceType;
                case (Device.DeviceTypes.KeySwitch):
                    return KeyswitchDeviceType;
                default:
                    return deviceType.ToString();
            }
        }
        #endregion WriteConfig

    }
}
