/*
 * Turns a tree of config packages into logical device objects for one panel. It also gathers
 * references that are resolved later into a shared post-processing package. ReadConfigPackage
 * handles one package and then calls itself for each child package, passing the device that is
 * current at this level. So child packages without a new SIID keep filling in the device made by
 * an ancestor. A package creates a device only when it carries an SIID that is not in
 * ConfigConstants.SIIDList, and its Type then picks the device class and a type-specific Read
 * helper. Output functions from behaviour items are grouped through static last-function fields
 * that carry state from one call to the next, so packages must be visited in file order.
 */
using Ixdalin.VALMEMEX.Domain;
using System;
using System.Linq;
using System.Resources;
using System.Runtime;
using System.Text;
using System.Text.RegularExpressions;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        #region ReadConfigPackage
        //*************************************************
        /// <summary>
        /// Read the Config Package.  Create the logical device it describes and collect items for post processing
        /// </summary>
        /// <param name="thisPanel">The panel the devices belong to</param>
        /// <param name="device">The device created by the enclosing package</param>
        /// <param name="configPackage">The ConfigPackage object where Item settings come from</param>
        /// <param name="postProcessingPackage">The ConfigPackage collecting items for post processing</param>
        private static void ReadConfigPackage(Ixdalin.VALMEMEX.Domain.MapSecurityPanel thisPanel,
            Ixdalin.VALMEMEX.Domain.Device device,
            ConfigPackage configPackage,
            ConfigPackage postProcessingPackage)
        {
            //Logic for detremining the type of the logical device
            if ((configPackage.SIID != null) && (!ConfigConstants.SIIDList.Contains(new Ixdalin.VALMEMEX.Domain.DeviceSIID(configPackage.SIID))))
            {
                // Every branch below assigns device, except a transmission path whose kind matches
                // neither name, and the new value replaces the device passed in for this package
                // and its children. Branches that assign null leave descendants without a device
                // unless they carry their own SIID.
                switch (configPackage.Type)
                {
                    case PointDeviceType:
                        // The VALMEMEX items are tested in a fixed order, so a package carrying both
                        // IsGlassBreak and IgnoreMagneticSupervision becomes a GlassBreakDevice
                        // and the magnetic supervision flag is ignored.
                        if (configPackage.GetVALMEMEXItem("IsGlassBreak") != null)
                        {
                            device = new GlassBreakDevice(configPackage.Name, thisPanel);
                        }
                        else if (configPackage.GetVALMEMEXItem("IsBatteryOrAuxOnFLM420NAC") != null)
                        {
                            // A point carrying IsBatteryOrAuxOnFLM420NAC but not IsGlassBreak
                            // becomes the same power device class that the non-PANELEXPC power sub
                            // types get further down.
                            device = new CaldelioNev300PowerDevice(configPackage.Name, thisPanel);
                        }
                        else if (configPackage.GetVALMEMEXItem("IgnoreMagneticSupervision") != null)
                        {
                            device = new EMK36SDevice(configPackage.Name, thisPanel);
                            // Presence of the item picks EMK36SDevice, while its value decides the
                            // flag. An item whose value ConfigManager.IsTrue rejects still yields
                            // an EMK36SDevice, with the flag false.
                            ConfigItem configItem = configPackage.GetVALMEMEXItem("IgnoreMagneticSupervision") as ConfigItem;
                            (device as EMK36SDevice).IgnoreMagneticSupervision = ConfigManager.IsTrue(configItem.Value);
                        }                        
                        else
                        {
                            device = new PointDevice(configPackage.Name, thisPanel);
                        }
                        // All four point classes above share ReadPointPackage. It runs before this
                        // method assigns the package's SIID to the device after the switch.
                        ReadPointPackage(device, configPackage);
                        break;

                    case VirtualPointDeviceType:
                        // Virtual points use the same point reader as physical points; only the
                        // device class differs.
                        device = new VirtualPointDevice(configPackage.Name, thisPanel);
                        ReadPointPackage(device, configPackage);
                        break;

                    case GenericDeviceType:
                        // The generic class is chosen from the "Sub Type" item of the package's
                        // DeviceInfo child package, not from an item on this package itself.
                        ConfigItem deviceInfo = configPackage.GetConfigPackage("DeviceInfo").GetConfigItem("Sub Type");
                        switch (deviceInfo.Value)
                        {
                            case "Tamper":
                            case "TamperNotReportable":
                                // Tamper and TamperNotReportable both map to TamperDevice.
                                // IsPanelWideLD is applied only when present, so a missing item
                                // leaves PanelWideLD as TamperDevice starts with it.
                                device = new TamperDevice(configPackage.Name, thisPanel);
                                ConfigItem config = configPackage.GetConfigItem("IsPanelWideLD");
                                if (config != null)
                                {
                                    device.PanelWideLD = ConfigManager.IsTrue(config.Value);
                                }
                                break;
                            case "Power":
                            case "PowerACFail":
                            case "MonPowerACFail":
                                {
                                    // For the power sub types the device class depends on the
                                    // SIID's device type: a PANELEXPC source becomes a generic
                                    // logical device that may be panel wide, and any other source
                                    // becomes an CaldelioNev300PowerDevice.
                                    Ixdalin.VALMEMEX.Domain.DeviceSIID deviceSIID = new Ixdalin.VALMEMEX.Domain.DeviceSIID(configPackage.SIID);
                                    if (deviceSIID.DeviceTypeIdentifier == (short)Ixdalin.VALMEMEX.Domain.DeviceTypesWithPointID.PANELEXPC)
                                    {
                                        // Unlike the CaldelioNev300PowerDevice branch below, this
                                        // branch also reads IsPanelWideLD.
                                        device = new GenericLogicalDevice(configPackage.Name, thisPanel);
                                        Ixdalin.VALMEMEX.GenericConfig.ConfigItem config1 = configPackage.GetConfigItem("IsPanelWideLD");
                                        if (config1 != null)
                                        {
                                            device.PanelWideLD = ConfigManager.IsTrue(config1.Value);
                                        }
                                    }
                                    else
                                    {
                                        device = new CaldelioNev300PowerDevice(configPackage.Name, thisPanel);
                                    }
                                    break;
                                }
                            default:
                                // Any other sub type string falls back to a plain
                                // GenericLogicalDevice without reading IsPanelWideLD.
                                device = new GenericLogicalDevice(configPackage.Name, thisPanel);
                                break;
                        }
                        // Runs for every generic sub type once the device is chosen, handing both
                        // this package and the post-processing package to
                        // ReadEMIL120ForLEDTablePackage.
                        ReadEMIL120ForLEDTablePackage(configPackage, postProcessingPackage);
                        break;

                    case OutputDeviceType:
                        // The OutputType item is optional: when missing, the device defaults to
                        // LEDOutputDevice. When present, its value must match one of the
                        // case-sensitive names below exactly, or reading stops with an exception.
                        ConfigItem item = configPackage.GetConfigItem("OutputType");

                        if (item == null)
                        {
                            device = new LEDOutputDevice(configPackage.Name, thisPanel);
                        }
                        else
                        {
                            switch (item.Value)
                            {
                                case "LEDOutputDevice":
                                    device = new LEDOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "LEDOutputDeviceforATG420":
                                    device = new LEDOutputDeviceforATG420(configPackage.Name, thisPanel);
                                    break;
                                case "BellOutputDevice":
                                    device = new BellOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "StrobeOutputDevice":
                                    device = new StrobeOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "SpeakerOutputDevice":
                                    device = new SpeakerOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "BuzzerOutputDevice":
                                    device = new BuzzerOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "ControlOutputDevice":
                                    device = new ControlOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "CaldelioOutputDevice":
                                    device = new CaldelioOutputDevice(configPackage.Name, thisPanel);
                                    break;
                                case "FNB420ABDevice":
                                    device = new FNB420ABDevice(configPackage.Name, thisPanel);
                                    break;
                                case "FNB420BSDevice":
                                    device = new FNB420BSDevice(configPackage.Name, thisPanel);
                                    break;
                                case "FNB420UBSDevice":
                                    device = new FNB420UBSDevice(configPackage.Name, thisPanel);
                                    break;
                                case "FNB420UABDevice":
                                    device = new FNB420UABDevice(configPackage.Name, thisPanel);
                                    break;
                                case "FNS420RDevice":
                                    device = new FNS420RDevice(configPackage.Name, thisPanel);
                                    break;
                                default:
                                    {
                                        // An unknown value aborts reading with the value in the
                                        // message, e.g. "Unknown Output Type found while reading
                                        // LogicalDevice config file: HornDevice". Nothing after
                                        // this point runs for the package.
                                        throw new ApplicationException(
                                            string.Format("Unknown Output Type found while reading LogicalDevice config file: {0}", item.Value));
                                    }
                            }
                        }

                        // All output classes above share ReadOutputPackage, which receives the
                        // device as OutputDevice.
                        ReadOutputPackage(device as OutputDevice, configPackage);
                        break;

                    case VirtualOutputDeviceType:
                        device = new VirtualOutputDevice(configPackage.Name, thisPanel);
                        // Virtual outputs share ReadOutputPackage too. The VirtualPtsList and
                        // AreasList branches further down act only when the current device is a
                        // VirtualOutputDevice.
                        ReadOutputPackage(device as OutputDevice, configPackage);
                        break;

                    case PrinterDeviceType:
                        ConfigItem printLangConfig = configPackage.GetConfigItem("PrintLanguage");
                        Ixdalin.VALMEMEX.Domain.PrinterDevice printerDevice = new Ixdalin.VALMEMEX.Domain.PrinterDevice(configPackage.Name, thisPanel);
                        // A missing or empty PrintLanguage defaults to English. Any other value
                        // goes to ConvertFromIso639_2CodeString, so it is expected as a
                        // three-letter ISO 639-2 code such as "deu".
                        printerDevice.PrintLanguage = printLangConfig != null && !string.IsNullOrEmpty(printLangConfig.Value)
                                                          ? Ixdalin.VALMEMEX.Domain.OperatorPrinterLanguageOptions.ConvertFromIso639_2CodeString(printLangConfig.Value)
                                                          : Ixdalin.VALMEMEX.Domain.OperatorPrinterLanguageTypes.English;

                        // PrinterMonitored is set only when the Monitored item exists; otherwise
                        // it keeps whatever PrinterDevice starts with.
                        ConfigItem printerMonitoredConfig = configPackage.GetConfigItem("Monitored");
                        if (printerMonitoredConfig != null)
                        {
                            printerDevice.PrinterMonitored = ConfigManager.IsTrue(printerMonitoredConfig.Value);
                        }
                        // The printer is built in a typed local so its printer-only properties can
                        // be set before it becomes the current device.
                        device = printerDevice;
                        break;

                    case BatteryDeviceType:
                        {
                            // Battery devices read only IsPanelWideLD here; any other settings
                            // come from the shared item handling after the switch.
                            device = new BatteryDevice(configPackage.Name, thisPanel);
                            ConfigItem config = configPackage.GetConfigItem("IsPanelWideLD");
                            if (config != null)
                            {
                                device.PanelWideLD = ConfigManager.IsTrue(config.Value);
                            }
                        }
                        break;
                    case CommunicatorDeviceType:
                        {
                            // The plain communicator reads only IsPanelWideLD, while the AT3000
                            // variant below also runs ReadCommunicatorPackageForAT3000.
                            device = new Ixdalin.VALMEMEX.Domain.CommunicationsDevice(configPackage.Name, thisPanel);
                            Ixdalin.VALMEMEX.GenericConfig.ConfigItem config = configPackage.GetConfigItem("IsPanelWideLD");
                            if (config != null)
                            {
                                device.PanelWideLD = ConfigManager.IsTrue(config.Value);
                            }
                        }
                        break;

                    // AT3000 communicators build the same CommunicationsDevice class as the plain
                    // communicator type; only the extra reader call differs.
                    case CommunicatorDeviceTypeForAT3000:
                        //AT3000, panel wide device
                        device = new Ixdalin.VALMEMEX.Domain.CommunicationsDevice(configPackage.Name, thisPanel);
                        {
                            Ixdalin.VALMEMEX.GenericConfig.ConfigItem config = configPackage.GetConfigItem("IsPanelWideLD");
                            if (config != null)
                            {
                                device.PanelWideLD = ConfigManager.IsTrue(config.Value);
                            }
                        }
                        // Called after PanelWideLD is set, so ReadCommunicatorPackageForAT3000
                        // already sees the flag taken from this package.
                        ReadCommunicatorPackageForAT3000(device, configPackage);
                        break;
                    case DEModuleDeviceType:
                        device = new DEModuleDevice(configPackage.Name, thisPanel);
                        ReadDEModulePackage(device, configPackage);
                        break;
                    case SystemKeypadDeviceType:
                        // Of these four reader calls, only the keypad reader also receives the
                        // post-processing package.
                        device = new SystemKeypadDevice(configPackage.Name, thisPanel);
                        ReadSystemKeypadPackage(device, configPackage, postProcessingPackage);
                        break;
                    case PowerSupplyDeviceType:
                        device = new PowerSupplyDevice(configPackage.Name, thisPanel);
                        ReadPowerSupplyPackage(device, configPackage);
                        break;
                    case ZalnoNexDeviceType:
                        device = new ZalnoNexDevice(configPackage.Name, thisPanel);
                        ReadZalnoNexPackage(device, configPackage);
                        break;
                    case CALDELIOAuxPowerDeviceType:
                        // The auxiliary power type creates a ZalnoNexPowerDevice without calling
                        // any type-specific reader.
                        device = new ZalnoNexPowerDevice(configPackage.Name, thisPanel);
                        break;
                    case CALDELIOLoopDeviceType:
                    case CouplerDeviceType:
                        // Loop and coupler packages produce no device, so their own items are not
                        // applied. Their children without an SIID of their own get no device to
                        // configure.
                        device = null;
                        break;
                    case CodedArmingDeviceType:
                        device = new CodedArmingDevice(configPackage.Name, thisPanel);
                        break;
                    case GlassBreakDeviceType:
                        // This dedicated glass break type gets no reader call, unlike the
                        // IsGlassBreak path in the point branch, which also runs ReadPointPackage.
                        device = new GlassBreakDevice(configPackage.Name, thisPanel);
                        break;
                    case KeyswitchDeviceType:
                        // Only an IsVirtual item that ConfigManager.IsTrue accepts gives a
                        // VirtualKeySwitchDevice. A missing item or a false value gives a
                        // KeySwitchDevice, and both go through ReadKeySwitchPackage.
                        ConfigItem config2 = configPackage.GetConfigItem("IsVirtual");
                        if (config2 != null && Ixdalin.VALMEMEX.GenericConfig.ConfigManager.IsTrue(config2.Value))
                        {
                            device = new VirtualKeySwitchDevice(configPackage.Name, thisPanel);
                        }
                        else
                        {
                            device = new KeySwitchDevice(configPackage.Name, thisPanel);
                        }
                        ReadKeySwitchPackage(device, configPackage, postProcessingPackage);
                        break;
                    case SmartkeyDeviceType:
                    case BlocklockDeviceType:
                        // Smartkey and blocklock packages are read into the post-processing
                        // package and create no device. The shared item handling below is
                        // therefore skipped for them, and their children receive null.
                        ReadArmingDevicePackage(configPackage, postProcessingPackage);
                        device = null;
                        break;
                    case TransmissionPathDeviceType:
                        // The path kind comes from the TransmissionDeviceType VALMEMEX item when
                        // present, otherwise from the package name; either way only "EthernetPath"
                        // and "WirelessPath" create a device, and the device name comes from
                        // localized resources rather than from the package.
                        VALMEMEXItem valmemexItem = configPackage.GetVALMEMEXItem("TransmissionDeviceType");

                        if (valmemexItem != null)
                        {
                            if (valmemexItem.Value == "EthernetPath")
                            {
                                device = new EthernetDevice(
                                    GlobalizedResourceManager.GetString("EthernetDeviceName"),
                                    thisPanel);
                                ReadEthernetDevicePackage(device, configPackage);
                            }
                            else if (valmemexItem.Value == "WirelessPath")
                            {
                                device = new WirelessModemDevice(
                                    GlobalizedResourceManager.GetString("ModemDeviceName"),
                                    thisPanel);
                                ReadModemDevicePackage(device, configPackage);
                            }
                        }
                        else
                        {
                            if (configPackage.Name == "EthernetPath")
                            {
                                device = new EthernetDevice(
                                    GlobalizedResourceManager.GetString("EthernetDeviceName"),
                                    thisPanel);
                                ReadEthernetDevicePackage(device, configPackage);
                            }
                            else if (configPackage.Name == "WirelessPath")
                            {
                                device = new WirelessModemDevice(
                                    GlobalizedResourceManager.GetString("ModemDeviceName"),
                                     thisPanel);
                                ReadModemDevicePackage(device, configPackage);
                            }
                        }

                        break;
                    default:
                        // A type not listed above clears the current device, so neither this
                        // package's items nor children without their own SIID configure an
                        // ancestor's device.
                        device = null;
                        break;
                }

                if (device != null)
                {
                    // The SIID is set after the type-specific readers above have run, and before
                    // the feedback and post-processing packages below copy device.SIID.
                    device.SIID = configPackage.SIID;
                }
            }

            // From here on, device may be the one created above or the one inherited from the
            // caller. Packages with no SIID, or with an SIID listed in ConfigConstants.SIIDList,
            // only add settings to the inherited device.
            if (device != null)
            {
                // Only direct ConfigItems of this package are examined here; nested packages are
                // handled by the recursive call at the end.
                foreach (Item thisItem in configPackage.Items)
                {
                    if (thisItem is ConfigItem)
                    {
                        ConfigItem thisConfigItem = thisItem as ConfigItem;
                        switch (thisConfigItem.Item)
                        {
                            // Any value ConfigManager.IsTrue rejects, including unexpected text,
                            // maps to No rather than leaving the previous setting.
                            case "SupportsDelayedTransmission":
                                device.SupportsDelayedTransmission = (ConfigManager.IsTrue(thisConfigItem.Value) ? YesNoTypes.Yes : YesNoTypes.No);
                                break;
                            case "Input1FeedbackTimeout":
                                // The parsed number is discarded; parsing only filters out
                                // non-numeric values, so "30" is forwarded and "abc" is dropped.
                                // The item goes unchanged into a one-item package built from the
                                // device's Name and SIID, so the later pass can find the device
                                // again.
                                int input1FeedbackTimeout = 0;
                                if (int.TryParse(thisConfigItem.Value, out input1FeedbackTimeout))
                                {
                                    ConfigPackage feedbackInputTimesValues = new ConfigPackage(String.Empty,
                                        device.Name, device.SIID, String.Empty);
                                    feedbackInputTimesValues.AddItem(thisConfigItem);
                                    postProcessingPackage.AddItem(feedbackInputTimesValues);
                                }
                                break;
                            case "Input2FeedbackTimeout":
                                int input2FeedbackTimeout = 0;
                                if (int.TryParse(thisConfigItem.Value, out input2FeedbackTimeout))
                                {
                                    ConfigPackage feedbackInputTimesValues = new ConfigPackage(String.Empty,
                                        device.Name, device.SIID, String.Empty);
                                    feedbackInputTimesValues.AddItem(thisConfigItem);
                                    postProcessingPackage.AddItem(feedbackInputTimesValues);
                                }
                                break;
                            case "Feedback1":
                                // Feedback items are forwarded without the numeric check the
                                // timeout items get, in the same one-item package form.
                                ConfigPackage notificationFeedBack1 = new ConfigPackage(String.Empty,
                                    device.Name, device.SIID, String.Empty);
                                notificationFeedBack1.AddItem(thisConfigItem);
                                postProcessingPackage.AddItem(notificationFeedBack1);
                                break;
                            case "Feedback2":
                                ConfigPackage notificationFeedBack2 = new ConfigPackage(String.Empty,
                                                device.Name, device.SIID, String.Empty);
                                notificationFeedBack2.AddItem(thisConfigItem);
                                postProcessingPackage.AddItem(notificationFeedBack2);
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Type-specific items are read only for the package types checked below. The
                // DirectCommand, VirtualPtsList, AreasList and BehaviorItem branches also require
                // the current device to be of a matching class, otherwise their items are ignored.
                if (configPackage.Type == "DeviceInfo")
                {
                    foreach (Item thisItem in configPackage.Items)
                    {
                        if (thisItem is ConfigItem)
                        {
                            ConfigItem thisConfigItem = thisItem as ConfigItem;
                            switch (thisConfigItem.Item)
                            {
                                case "Serial Number":
                                    // A blank or whitespace-only serial leaves the existing value.
                                    // A non-blank one is stored as given, without trimming, so "
                                    // 123 " keeps its spaces.
                                    if (thisConfigItem.Value.Trim().Length > 0)
                                        device.SerialNumberPanelFormat = thisConfigItem.Value;
                                    break;
                                case "Reporting Number":
                                    int deviceReportingNumber = 0;
                                    // A non-numeric reporting number is skipped silently and the
                                    // device keeps its previous number.
                                    if (Int32.TryParse(thisConfigItem.Value, out deviceReportingNumber))
                                    {
                                        device.DeviceReportingNumber = deviceReportingNumber;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (configPackage.Type == "DirectCommand"
                    && device is OutputDevice)
                {
                    OutputDevice outputDevice = device as OutputDevice;

                    foreach (Item thisItem in configPackage.Items)
                    {
                        if (thisItem is ConfigItem)
                        {
                            ConfigItem thisConfigItem = thisItem as ConfigItem;
                            switch (thisConfigItem.Item)
                            {
                                // Items apply in file order, so when a package holds both
                                // MaxOnTime and OffTimerPeriod, the later of the two decides
                                // OffTimerPeriod.
                                case "MaxOnTime":
                                    int maxOnTime = 0;
                                    if (Int32.TryParse(thisConfigItem.Value, out maxOnTime))
                                        outputDevice.OffTimerPeriod = maxOnTime;
                                    break;
                                case "OffTimerPeriod":
                                    int offTimerPeriod = 0;
                                    if (Int32.TryParse(thisConfigItem.Value, out offTimerPeriod))
                                        outputDevice.OffTimerPeriod = offTimerPeriod;
                                    break;
                                case "SilentAlarmRule":
                                    outputDevice.SilentAlarmRule = OutputSilentRuleOptions.ConvertFromConfigString(thisConfigItem.Value);
                                    break;
                                case "DefaultActivationPattern":
                                    outputDevice.DefaultActivation = OutputPatternOptions.ConvertFromConfigString(thisConfigItem.Value);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (configPackage.Type == "VirtualPtsList"
                    && device is VirtualOutputDevice)
                {
                    VirtualOutputDevice outputDevice = device as VirtualOutputDevice;

                    foreach (Item thisItem in configPackage.Items)
                    {
                        if (thisItem is ConfigItem)
                        {
                            ConfigItem thisConfigItem = thisItem as ConfigItem;
                            switch (thisConfigItem.Item)
                            {
                                case "VirtualPointID":
                                    // Each VirtualPointID becomes its own one-item post-processing
                                    // package tagged with the virtual output's Name and SIID, so a
                                    // list of three point IDs yields three packages.
                                    ConfigPackage newPostProcessingPackage = new ConfigPackage(String.Empty, outputDevice.Name, outputDevice.SIID, String.Empty);
                                    newPostProcessingPackage.AddItem(thisConfigItem);
                                    postProcessingPackage.AddItem(newPostProcessingPackage);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (configPackage.Type == "AreasList"
                    && device is VirtualOutputDevice)
                {
                    VirtualOutputDevice outputDevice = device as VirtualOutputDevice;

                    foreach (Item thisItem in configPackage.Items)
                    {
                        if (thisItem is ConfigItem)
                        {
                            ConfigItem thisConfigItem = thisItem as ConfigItem;
                            switch (thisConfigItem.Item)
                            {
                                case "AreaSIID":
                                    // Area SIIDs follow the same one-package-per-item pattern as
                                    // the virtual point IDs above.
                                    ConfigPackage newPostProcessingPackage = new ConfigPackage(String.Empty, outputDevice.Name, outputDevice.SIID, String.Empty);
                                    newPostProcessingPackage.AddItem(thisConfigItem);
                                    postProcessingPackage.AddItem(newPostProcessingPackage);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (configPackage.Type == "BehaviorItem"
                    && device is OutputDevice)
                {
                    // A behaviour item with this exact name adds no output function and leaves the
                    // last-function state untouched. The next behaviour item is therefore compared
                    // against the function before it.
                    if (configPackage.Name == "Hidden.Int.Ext.Tmp.Alarm.Disarmed")
                    {
                        // Skip the function.
                    }
                    else
                    {
                        OutputDevice outputDevice = device as OutputDevice;

                        // A behaviour item joins the previous output function when both share a
                        // GroupIdentifier, or when it has none and its Name equals the last
                        // function's name. Two consecutive items named "Fire" without identifiers
                        // make one function with two events, while a different name in between
                        // starts a new function.
                        ConfigItem groupIdentifierItem = configPackage.GetConfigItem("GroupIdentifier");
                        bool isAdditionalEvent = false;

                        //Group the function in the system settings file around the GroupIdentifier
                        if (groupIdentifierItem != null && m_LastOutputFunctionGroupIdentifier == groupIdentifierItem.Value)
                        {
                            // The identifier match is tried first, so an item that has a
                            // GroupIdentifier is never grouped by name, even when its name
                            // repeats.
                            isAdditionalEvent = true;
                        }
                        else if (groupIdentifierItem == null && m_LastOutputFunctionName == configPackage.Name)
                        {
                            isAdditionalEvent = true;
                        }

                        //If additional events, add to the last Output Function
                        if (isAdditionalEvent)
                        {
                            // An additional event contributes only its source reference to the
                            // last function's post-processing package; its other items and
                            // patterns are not read.
                            ConfigPackage onEventConfigPackage = configPackage.GetConfigPackage("EventDesc", "OnEvent");

                            if (onEventConfigPackage != null)
                            {
                                ConfigItem typeAndScopeCfgItem = configPackage.GetConfigItem("TypeAndScope");

                                if (typeAndScopeCfgItem != null)
                                {
                                    // Enum.Parse throws unless SecondValue is an
                                    // OutputFunctionScopeTypes name or number, so an unreadable
                                    // scope aborts reading instead of being skipped.
                                    OutputFunctionScopeTypes scopeType = ((OutputFunctionScopeTypes)Enum.Parse(typeof(OutputFunctionScopeTypes), typeAndScopeCfgItem.SecondValue));

                                    // Scopes not listed here add nothing to the last function.
                                    switch (scopeType)
                                    {
                                        case OutputFunctionScopeTypes.PointMonitor:
                                        case OutputFunctionScopeTypes.PanelEquipment:
                                        case OutputFunctionScopeTypes.System:
                                            ConfigItem sourceSIIDCfgItem = onEventConfigPackage.GetConfigItem("SourceSIID");

                                            if (sourceSIIDCfgItem != null)
                                            {
                                                // Appends to the package saved when the group's
                                                // first event was read, so every SourceSIID of the
                                                // group ends up in one package keyed by that
                                                // function's index.
                                                m_LastOutputFunctionForPostProcessing.AddItem(sourceSIIDCfgItem);
                                            }

                                            break;
                                        case OutputFunctionScopeTypes.AreaWide:
                                            ConfigItem area_IPNumberCfgItem = onEventConfigPackage.GetConfigItem("Area_IPNumber");

                                            if (area_IPNumberCfgItem != null)
                                            {
                                                m_LastOutputFunctionForPostProcessing.AddItem(area_IPNumberCfgItem);
                                            }

                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A function without a GroupIdentifier gets a fresh GUID, so later
                            // items can join it only by name.
                            m_LastOutputFunctionGroupIdentifier = groupIdentifierItem == null ? Guid.NewGuid().ToString() : groupIdentifierItem.Value;
                            m_LastOutputFunctionName = configPackage.Name;

                            ConfigItem typeAndScopeCfgItem = configPackage.GetConfigItem("TypeAndScope");

                            if (typeAndScopeCfgItem != null)
                            {
                                // BellTest only sets a flag on the device's function list and
                                // creates no OutputFunction or post-processing package.
                                if (typeAndScopeCfgItem.Value == "BellTest")
                                {
                                    outputDevice.OutputFunctions.IncludeBellTest = true;
                                }
                                else
                                {
                                    // The scope is parsed before the type is checked, so an
                                    // invalid scope still throws even when FindOutputFunctionType
                                    // returns null and the item would be dropped.
                                    OutputFunctionType type = OutputFunctionType.FindOutputFunctionType(typeAndScopeCfgItem.Value);
                                    OutputFunctionScopeTypes scope = ((OutputFunctionScopeTypes)Enum.Parse(typeof(OutputFunctionScopeTypes), typeAndScopeCfgItem.SecondValue));

                                    if (type != null)
                                    {
                                        OutputFunction outputFunction = OutputFunctionFactory.Make(type, scope);
                                        // new Guid throws a FormatException unless the group
                                        // identifier is in a GUID format, so supplied
                                        // GroupIdentifier values must be GUID strings.
                                        outputFunction.Guid = new Guid(m_LastOutputFunctionGroupIdentifier);
                                        outputFunction.Name = configPackage.Name;

                                        outputDevice.OutputFunctions.AddOutputFunction(outputFunction);

                                        // Both direct ConfigItems and the nested Pattern and
                                        // OnEvent packages are read here. The recursive call at
                                        // the end visits those nested packages again, but as they
                                        // are not BehaviorItem packages they create no functions
                                        // there.
                                        foreach (Item thisItem in configPackage.Items)
                                        {
                                            if (thisItem is ConfigItem)
                                            {
                                                ConfigItem thisConfigItem = thisItem as ConfigItem;
                                                switch (thisConfigItem.Item)
                                                {
                                                    case "MaxOnTime":
                                                        int maxOnTime = 0;
                                                        // Here MaxOnTime sets the function's
                                                        // MaximumTimeBeforeDeactivation, unlike the
                                                        // DirectCommand branch, where it sets the device's
                                                        // OffTimerPeriod.
                                                        if (Int32.TryParse(thisConfigItem.Value, out maxOnTime))
                                                            outputFunction.MaximumTimeBeforeDeactivation = maxOnTime;
                                                        break;
                                                    case "SilentAlarmRule":
                                                        outputFunction.SilentRule = OutputSilentRuleOptions.ConvertFromConfigString(thisConfigItem.Value);
                                                        break;
                                                    // ItemPriority is matched only so that it is
                                                    // ignored.
                                                    case "ItemPriority":
                                                        break;
                                                    case "ReverseLogic":
                                                        // A ReverseLogic value that ConfigManager.IsTrue
                                                        // accepts gives ActiveLow, any other value
                                                        // ActiveHigh. Without the item, the logic level
                                                        // stays as OutputFunctionFactory.Make set it.
                                                        outputFunction.LogicLevelDefinition = ConfigManager.IsTrue(thisConfigItem.Value) ? LogicLevelDefinitionTypes.ActiveLow : LogicLevelDefinitionTypes.ActiveHigh;
                                                        break;
                                                    case "SounderVolume":
                                                        int soundVolume = 0;
                                                        if (Int32.TryParse(thisConfigItem.Value, out soundVolume))
                                                            outputFunction.SounderVolume = soundVolume;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            else if (thisItem is ConfigPackage)
                                            {
                                                // Only the PatternType of a Pattern child is used. A
                                                // missing PatternType leaves the pattern as the
                                                // factory made it.
                                                if ((thisItem as ConfigPackage).Type == "Pattern")
                                                {
                                                    ConfigItem patternType = (thisItem as ConfigPackage).GetConfigItem("PatternType");
                                                    if (patternType != null)
                                                        outputFunction.OutputPattern = OutputPatternOptions.ConvertFromConfigString(patternType.Value);
                                                }
                                                else if ((thisItem as ConfigPackage).Type == "EventDesc" && (thisItem as ConfigPackage).Name == "OnEvent")
                                                {
                                                    string newProcessingPackgeName = String.Empty;
                                                    // The ID is the last index of the device's function
                                                    // list after the add: with two functions already
                                                    // present, the new one gets "2". This index and the
                                                    // output's SIID identify the function in the
                                                    // post-processing package.
                                                    int outputFunctionID = outputDevice.OutputFunctions.OutputFunctions.Count - 1;
                                                    ConfigPackage newPostProcessingPackage = new ConfigPackage(newProcessingPackgeName, outputFunctionID.ToString(), outputDevice.SIID, String.Empty);
                                                    postProcessingPackage.AddItem(newPostProcessingPackage);

                                                    // Remembered so that later additional events of the
                                                    // same group append their source references to this
                                                    // package.
                                                    m_LastOutputFunctionForPostProcessing = newPostProcessingPackage;

                                                    foreach (Item subItem in (thisItem as ConfigPackage).Items)
                                                    {
                                                        ConfigItem subConfigItem = subItem as ConfigItem;

                                                        if (subConfigItem != null)
                                                        {
                                                            // Source, second SIID, area and ActiveInactiveUser
                                                            // references are deferred unchanged to the
                                                            // post-processing pass; the single-ring flag is the
                                                            // only OnEvent setting applied at once.
                                                            if (subConfigItem.Item == "SourceSIID" ||
                                                                subConfigItem.Item == "SecondSIID" ||
                                                                subConfigItem.Item == "Area_IPNumber")
                                                            {
                                                                newPostProcessingPackage.AddItem(subItem);
                                                            }
                                                            else if ((subItem as ConfigItem).Item == "InhibitedForSingleRing")
                                                            {
                                                                // The item states inhibition, so the flag is
                                                                // inverted: a value IsTrue accepts disables single
                                                                // ring, and anything else enables it.
                                                                outputFunction.SingleRingEnabled = !ConfigManager.IsTrue((subItem as ConfigItem).Value);
                                                            }
                                                            else if ((subItem as ConfigItem).Item == "ActiveInactiveUser")
                                                            {
                                                                newPostProcessingPackage.AddItem(subItem);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //Call Recursion
            foreach (Item thisCfgItem in configPackage.Items)
                if (thisCfgItem is ConfigPackage) ReadConfigPackage(thisPanel, device, thisCfgItem as ConfigPackage, postProcessingPackage);
        }
        #endregion
    }
}
