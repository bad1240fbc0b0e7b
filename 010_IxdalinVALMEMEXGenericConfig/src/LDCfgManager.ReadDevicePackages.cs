/*
 * Maps parsed configuration packages onto domain device objects. Each reader takes a device and a
 * ConfigPackage and first checks the device: a wrong concrete type, or a null output, returns with
 * no changes. It then reads the package's items by key and writes typed values onto the device.
 * Values arrive as strings and become Yes/No flags, bools, integers, enums or option values
 * through ConfigManager.IsTrue, int.TryParse and the ConvertFrom...String helpers. Keys that no
 * case matches are skipped, so a property keeps its earlier value unless a reader sets a default
 * for it first, as the point, output and power supply readers do for some fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using log4net;

using Newtonsoft.Json;

using AMS.Profile;

using ICSharpCode.SharpZipLib.Zip;

using Ixdalin.Utilities;

using Ixdalin.VALMEMEX.Domain;

using Path = System.IO.Path;
using File = System.IO.File;

namespace Ixdalin.VALMEMEX.GenericConfig
{    
    public static partial class LDCfgManager
    {
        #region Supplemental mapping code

        /// <summary>
        /// Fills a PointDevice from a point package. Several flags are first given fixed defaults.
        /// Each ConfigItem is then applied in order, so when a key appears twice the last one wins.
        /// A nested package named PointDeviceInfo supplies the sub type, and other nested packages
        /// are ignored.
        /// </summary>
        private static void ReadPointPackage(Device device, ConfigPackage configPackage)
        {
            // Any other device type returns at once and is left untouched. The pattern variable d
            // is the same object as device.
            if (!(device is PointDevice d)) return;                           
            // These defaults apply when the package has no item for the flag: bypass, retrigger,
            // latch and feedback are on, and hold-up and amok non-silent are off. ResetVerify,
            // Verify and Watch get no default here and keep their prior values when their items
            // are absent.
            d.Bypassable = YesNoTypes.Yes;
            d.Retriggerable = YesNoTypes.Yes;
            d.Latchable = YesNoTypes.Yes;
            d.HoldUpNonSilent = YesNoTypes.No;
            d.AmokNonSilent = YesNoTypes.No;
            d.Feedback = YesNoTypes.Yes;

            // FirstTime and Upgraded are set to true on every call that gets past the type check,
            // whatever the package holds.
            d.FirstTime = true;

            d.Upgraded = true;
            // Holds the monitor_inactivity flag while the items are read. It starts true, so a
            // package without that key keeps any parsed inactivity period. It is applied only
            // after the loop, so its position among the items does not matter.
            bool retVal = true;

            foreach (var item in configPackage.Items)
            {
                // An item is either a leaf ConfigItem or a nested ConfigPackage, and the type test
                // picks the branch that reads it.
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;                    
                    // Most keys are accepted in both a snake_case and a PascalCase spelling. A key
                    // that matches no case falls to default and is skipped.
                    switch (configItem.Item)
                    {                      
                        case "point_type":                           
                        case "PointType":
                            // This overload of Enum.Parse is case-sensitive. It throws
                            // ArgumentException when the text names no PointTypes member, which
                            // stops the whole read.
                            d.PointType = (PointTypes)Enum.Parse(typeof(PointTypes), configItem.Value);
                            break;
                        case "bypassable_point":
                        case "BypassablePoint":
                            // ConfigManager.IsTrue turns the string into a bool, which then maps
                            // to Yes or No. The flags below use the same mapping.
                            d.Bypassable = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes: YesNoTypes.No;
                            break;
                        case "RetriggerablePoint":
                            d.Retriggerable = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "HoldUpNonSilentPoint":
                            d.HoldUpNonSilent = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "AmokNonSilentPoint":
                            d.AmokNonSilent = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "LatchablePoint":
                            d.Latchable = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "FeedbackPoint":
                            d.Feedback = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "ResetVerifyPoint":
                        case "reset_verify_point":
                            d.ResetVerify = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "VerifyPoint":
                        case "verify_point":
                            d.Verify = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "watchable_point":
                        case "WatchPoint":
                            d.Watch = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            break;
                        case "monitor_inactivity":
                        case "MonitorInactivity":
                            // Only records the flag here; the check after the loop applies it.
                            retVal = ConfigManager.IsTrue(configItem.Value);
                            break;
                        case "InactivityPeriod":
                        case "inactivity_period":
                            {
                                // TryParse leaves InactivityHours unchanged when the text is not
                                // an integer. For example, "24" sets 24 hours, while "abc" keeps
                                // the previous value.
                                int iInactivityPeriod = 0;
                                if (int.TryParse(configItem.Value, out iInactivityPeriod))
                                    d.InactivityHours = iInactivityPeriod;
                            }
                            break;
                        case "entry_point":
                        case "EntryPoint":
                            // The option classes convert the entry and exit delay config strings
                            // into their option values.
                            d.Entry = PointEntryDelayOptions.ConvertFromConfigString(configItem.Value);                            
                            break;
                        case "exit_point":
                        case "ExitPoint":
                            d.Exit = PointExitDelayOptions.ConvertFromConfigString(configItem.Value);                   
                            break;
                        case "KeyswitchDelay":
                        case "key_switch_delay":
                            {
                                int iKeyswitchDelay = 0;
                                if (int.TryParse(configItem.Value, out iKeyswitchDelay))
                                    d.KeyswitchDelay = iKeyswitchDelay;
                            }
                            break;
                        case "walk_test_category":
                        case "WalktestCategory": 
                            d.WalkTestCategory = PointWalktestCategoryOptions.ConvertFromConfigString(configItem.Value);
                            break;
                        case "invisible_point":
                        case "InvisiblePoint":
                            // Matched so that it does not reach default, but the value is not
                            // read.
                            break;
                        case "internal_program":
                            {                                
                                // Value holds the program number and SecondValue the flag. For
                                // example, Value "3" with a true SecondValue sets InternalProgram3
                                // to Yes. The property is found by name through reflection on the
                                // device's type.
                                PropertyInfo property = Ixdalin.Utilities.Reflection.Reflection.GetType(d).GetProperty(string.Format("InternalProgram{0}", configItem.Value));
                                property.SetValue(d, ConfigManager.IsTrue(configItem.SecondValue)? YesNoTypes.Yes : YesNoTypes.No, null);                                
                            }
                            break;
                        case "InternalPrograms":
                            {
                                int iInternalPrograms = 0;
                                // If parsing fails, TryParse sets iInternalPrograms to 0, and that
                                // 0 is still converted and applied below.
                                int.TryParse(configItem.Value, out iInternalPrograms);
                                // Converts the decimal number into a list of bool flags, asking
                                // for 15 positions.
                                List<bool> configList = BitSet.DecimalToBitSet(iInternalPrograms, 15);
                                // Index 0 is skipped, and entry i sets InternalProgram{i}. A
                                // 15-entry list therefore overwrites InternalProgram1 through
                                // InternalProgram14 all at once, whereas internal_program sets a
                                // single program.
                                for (int i = 1; i < configList.Count; ++i)
                                {
                                    PropertyInfo property = Ixdalin.Utilities.Reflection.Reflection.GetType(d).GetProperty(string.Format("InternalProgram{0}", i));
                                    property.SetValue(d, configList[i] ? YesNoTypes.Yes : YesNoTypes.No, null);
                                }
                            }
                            break;
                        case "expect_trigger_freq":
                        case "ExpectedTriggerFreq":
                            d.TriggerFrequency = PointTriggerFrequencyOptions.ConvertFromConfigString(configItem.Value);
                            break;
                        case "IsPanelWideLD":
                            // Stored as a plain bool rather than as a Yes/No value.
                            d.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                            break;
                        case "DelayForAlarmDetection":
                            {
                                int delayTime = 0;
                                if (int.TryParse(configItem.Value, out delayTime))
                                    d.DelayForAlarmDetection = delayTime;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (item is ConfigPackage)
                {
                    ConfigPackage package = item as ConfigPackage;
                    // Only a nested package with this exact name is read. From it, only the Sub
                    // Type item is used, and its raw string is stored as the sub type.
                    if (package.Name == "PointDeviceInfo")
                    {
                        foreach (var i in package.Items)
                        {
                            if (i is ConfigItem)
                            {
                                ConfigItem configItem = i as ConfigItem;
                                string name = configItem.Item;
                                if (name != null)
                                {
                                    switch (name)
                                    {
                                        case "Sub Type":
                                            d.SubType = configItem.Value;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Applied last, so a false monitor_inactivity zeroes the period even when
            // inactivity_period comes after it. For example, inactivity_period=24 followed by
            // monitor_inactivity=false gives 0 hours. A later monitor_inactivity=true sets the
            // flag back to true and keeps the 24.
            if (!retVal)
                d.InactivityHours = 0;
        }

        /// <summary>
        /// Reads an output package by looking up named items with GetConfigItem and GetVALMEMEXItem
        /// rather than walking the item list. A null output does nothing. Most settings change only
        /// when their item exists, but ActivationDelay and DetectOutputTrigger fall back to
        /// defaults when their items are absent.
        /// </summary>
        private static void ReadOutputPackage(OutputDevice output, ConfigPackage configPackage)
        {
            if (output != null)
            {
                // These class-wide static fields hold the last output function group identifier
                // and name. They are cleared before each output is read, and because they are
                // static, every method of the partial class sees the change.
                m_LastOutputFunctionGroupIdentifier = string.Empty;
                m_LastOutputFunctionName = string.Empty;

                ConfigItem configItem = configPackage.GetConfigItem("ActivationDelay");                
                if (configItem != null)
                {
                    // ConvertToTimeCodingType maps the string to a time coding value. When the
                    // item is missing, the delay is reset to None rather than keeping its old
                    // value.
                    output.ActivationDelay = ConvertToTimeCodingType(configItem.Value);
                }
                else                
                    output.ActivationDelay = CaldelioOutputTimeCodingTypes.None;

                configItem = configPackage.GetConfigItem("DetectOutputTrigger");
                if (configItem != null)
                {
                    // An exact, case-sensitive comparison with "Yes", unlike the IsTrue checks
                    // further down. Any other text, including "yes", gives false.
                    output.DetectOutputTrigger = (configItem.Value == "Yes");
                }
                else
                {
                    //by default for Bell, Strobe, and FNB Sounders detect output trigger is Yes.
                    if (output is BellOutputDevice || output is StrobeOutputDevice ||
                        output is FNB420ABDevice || output is FNB420BSDevice ||
                        output is FNB420UBSDevice || output is FNB420UABDevice || output is FNS420RDevice)
                    {
                        output.DetectOutputTrigger = true;
                    }
                    else
                    {
                        // Every other output type defaults to false when the item is absent.
                        output.DetectOutputTrigger = false;
                    }

                }

                // IncludeBellTest, ReverseLogic and ActivateForOnboardTamper also compare with
                // "Yes" exactly. When one of these items is missing, the existing OutputFunctions
                // value stays.
                configItem = configPackage.GetConfigItem("IncludeBellTest");
                if (configItem != null)
                {
                    output.OutputFunctions.IncludeBellTest =
                        (configItem.Value == "Yes");
                }

                configItem = configPackage.GetConfigItem("ReverseLogic");
                if (configItem != null)
                {
                    // Any value other than "Yes" selects Normal logic, including an empty value.
                    if (configItem.Value == "Yes")
                    {
                        output.OutputFunctions.LogicLevelDefinition = LogicLevelDefinitionTypes.Reverse;
                    }
                    else
                    {
                        output.OutputFunctions.LogicLevelDefinition = LogicLevelDefinitionTypes.Normal;
                    }
                }

                configItem = configPackage.GetConfigItem("ActivateForOnboardTamper");
                if (configItem != null)
                {
                    output.OutputFunctions.ActivateForOnboardTamper =
                        (configItem.Value == "Yes");
                }

                configItem = configPackage.GetConfigItem("IsPanelWideLD");
                if (configItem != null)
                {
                    output.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                }

                configItem = configPackage.GetConfigItem("TurnOffOnlyWhenMaxTimerExpires");
                if (configItem != null)
                {
                    output.TurnOffOnlyWhenMaxTimerExpires = ConfigManager.IsTrue(configItem.Value);
                }

                configItem = configPackage.GetConfigItem("OutputANDLogic");

                if (configItem != null)
                {
                    // A true value selects AND and anything else selects OR. Without the item, the
                    // previous turn-on logic stays.
                    if (ConfigManager.IsTrue(configItem.Value))
                        output.OutputTurnOnLogic = AndOrTypes.AND;
                    else
                        output.OutputTurnOnLogic = AndOrTypes.OR;
                }
                configItem = configPackage.GetConfigItem("OutputActivationDelay");

                if (configItem != null)
                {
                    // Separate from ActivationDelay above: this is an integer time, and it stays
                    // unchanged when the text does not parse.
                    int activationdelay = 0;
                    if (int.TryParse(configItem.Value, out activationdelay))
                        output.ActivationDelayTime = activationdelay;
                }
                
                configItem = configPackage.GetConfigItem("ModifyBehaviorItems");
                if (configItem != null)
                {
                    output.ModifyBehaviorItems = ConfigManager.IsTrue(configItem.Value);
                }

                // Sounder volume and pattern are stored as VALMEMEX items rather than config items, so
                // they are looked up with GetVALMEMEXItem. Each sounder type is handled separately
                // because the properties belong to the concrete class.
                if (output is FNB420ABDevice)
                {
                    // A volume that is not an integer leaves SounderVolume unchanged.
                    // OutputPatternOptions converts the pattern string, and a missing pattern item
                    // leaves OutputPattern as it was.
                    VALMEMEXItem valmemexItem = configPackage.GetVALMEMEXItem("SounderDeviceVolume");
                    if (valmemexItem != null)
                    {
                        int volumeValue = 0;
                        if (int.TryParse(valmemexItem.Value, out volumeValue))
                            (output as FNB420ABDevice).SounderVolume = volumeValue;
                    }

                    valmemexItem = configPackage.GetVALMEMEXItem("SounderDevicePatternType");
                    if (valmemexItem != null)
                    {
                        (output as FNB420ABDevice).OutputPattern = OutputPatternOptions.ConvertFromConfigString(valmemexItem.Value);
                    }
                }

                // Repeats the same volume and pattern lookups as the block above for this sounder
                // class; the next two blocks do the same for their classes.
                if (output is FNB420BSDevice)
                {
                    VALMEMEXItem valmemexItem = configPackage.GetVALMEMEXItem("SounderDeviceVolume");
                    if (valmemexItem != null)
                    {
                        int volumeValue = 0;
                        if (int.TryParse(valmemexItem.Value, out volumeValue))
                            (output as FNB420BSDevice).SounderVolume = volumeValue;
                    }

                    valmemexItem = configPackage.GetVALMEMEXItem("SounderDevicePatternType");
                    if (valmemexItem != null)
                    {
                        (output as FNB420BSDevice).OutputPattern = OutputPatternOptions.ConvertFromConfigString(valmemexItem.Value);
                    }
                }

                if (output is FNB420UBSDevice)
                {
                    VALMEMEXItem valmemexItem = configPackage.GetVALMEMEXItem("SounderDeviceVolume");
                    if (valmemexItem != null)
                    {
                        int volumeValue = 0;
                        if (int.TryParse(valmemexItem.Value, out volumeValue))
                            (output as FNB420UBSDevice).SounderVolume = volumeValue;
                    }

                    valmemexItem = configPackage.GetVALMEMEXItem("SounderDevicePatternType");
                    if (valmemexItem != null)
                    {
                        (output as FNB420UBSDevice).OutputPattern = OutputPatternOptions.ConvertFromConfigString(valmemexItem.Value);
                    }
                }

                if (output is FNB420UABDevice)
                {
                    VALMEMEXItem valmemexItem = configPackage.GetVALMEMEXItem("SounderDeviceVolume");
                    if (valmemexItem != null)
                    {
                        int volumeValue = 0;
                        if (int.TryParse(valmemexItem.Value, out volumeValue))
                            (output as FNB420UABDevice).SounderVolume = volumeValue;
                    }

                    valmemexItem = configPackage.GetVALMEMEXItem("SounderDevicePatternType");
                    if (valmemexItem != null)
                    {
                        (output as FNB420UABDevice).OutputPattern = OutputPatternOptions.ConvertFromConfigString(valmemexItem.Value);
                    }
                }

                // Read last, and like most settings here it changes the property only when the
                // item exists.
                configItem = configPackage.GetConfigItem("AllowActivationDuringInsatallerMode");
                if (configItem != null)
                {
                    output.ActivationDuringInsatallerMode = ConfigManager.IsTrue(configItem.Value);
                }
            }
        }

        /// <summary>
        /// parses the power supply package from the config file
        /// </summary>
        /// <param name="device">the device that is to be configured</param>
        /// <param name="configPackage">the ConfigPackage to be parsed</param>
        private static void ReadPowerSupplyPackage(Device device, ConfigPackage configPackage)
        {
            // Devices that are not power supplies are left untouched.
            if (device is PowerSupplyDevice d)
            {            
                // Reset before the loop so that a package without a monitored item leaves AC fail
                // monitoring off. The other ACFailTimeMonitored fields keep their prior values
                // when their items are absent.
                d.ACFailTimeMonitored.Monitored = false;

                foreach (var item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        switch (configItem.Item)
                        {
                            // Delay text that is not an integer keeps the previous ACFailTime.
                            case "ac_fail_delay":
                                {
                                    int iAcFailTime = 0;
                                    if (int.TryParse(configItem.Value, out iAcFailTime))
                                        d.ACFailTimeMonitored.ACFailTime = iAcFailTime;
                                }
                                break;
                            // These keys are matched but have no effect. Keys with no case are
                            // skipped the same way, as are any nested packages, since only
                            // ConfigItems are examined.
                            case "battery_1":
                            case "battery_2":
                            case "output_Aux":
                            case "tamper_detection":
                            case "ground_fault_detection": 
                                break;
                            case "monitored":
                                d.ACFailTimeMonitored.Monitored = ConfigManager.IsTrue(configItem.Value);
                                break;                                
                            case "Consider_Device_Missing_Alarm":
                                d.DeviceMissingAsAlarm = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                break;
                            case "IsPanelWideLD":
                                d.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "ReportWhenArmed":
                                // Reporting when armed and reporting when disarmed are separate
                                // flags on the same ACFailTimeMonitored object.
                                d.ACFailTimeMonitored.ReportWhenArmed = ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "ReportWhenDisArmed":
                                d.ACFailTimeMonitored.ReportWhenDisArmed = ConfigManager.IsTrue(configItem.Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// parses the DE module package from the config file
        /// </summary>
        /// <param name="device">the device that is to be configured</param>
        /// <param name="configPackage">the ConfigPackage to be parsed</param>
        private static void ReadDEModulePackage(Device device, ConfigPackage configPackage)
        {
            // Only the Consider_Device_Missing_Alarm key is read. Other items and nested packages
            // are skipped.
            if (device is DEModuleDevice d)
            {
                foreach (var item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        string name = configItem.Item;
                        if (name != null)
                        {
                            switch (name)
                            {                                
                                case "Consider_Device_Missing_Alarm":
                                    d.DeviceMissingAsAlarm = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// parses the communicator package from the config file for an AT-3000 
        /// </summary>
        /// <param name="device">the device that is to be configured</param>
        /// <param name="configPackage">the ConfigPackage to be parsed</param>
        private static void ReadCommunicatorPackageForAT3000(Device device, ConfigPackage configPackage)
        {
            // Only nested packages are read here, and top-level ConfigItems are skipped. Within a
            // CommunicationModule package, only the BaudRate item is used.
            if (device is CommunicationsDevice d)
            {
                foreach (var item in configPackage.Items)
                {
                    if (item is ConfigPackage)
                    {
                        ConfigPackage config = item as ConfigPackage;
                        string name = config.Name;
                        if (name != null)
                        {
                            switch (name)
                            {
                                case "CommunicationModule":
                                    {
                                        foreach (var it in config.Items)
                                        {
                                            if (it is ConfigItem)
                                            {
                                                ConfigItem configItem = it as ConfigItem;
                                                // Baud rates are converted with ConvertFromString
                                                // rather than ConvertFromConfigString, here and in
                                                // the modem reader. Other items in the module are
                                                // ignored.
                                                if (configItem.Item == "BaudRate")
                                                    d.BaudRate = WirelessModemBaudRateOptions.ConvertFromString(configItem.Value);
                                            }
                                        }
                                        break;

                                    }
                            }
                        }
                    }
                }
            }
        }
        #region CALDELIO Wireless Modem
        /// <summary>
        /// Parse XML and set DWC Modem properties
        /// </summary>
        /// <param name="device"></param>
        /// <param name="configPackage"></param>
        private static void ReadModemDevicePackage(Device device, ConfigPackage configPackage)
        {
            // Reads two levels. Top-level items set the panel-wide LD flag and the diagnostic
            // time, and a nested CommunicationModule package supplies the modem settings.
            if (device is WirelessModemDevice d)
            {
                foreach (var item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        string name = configItem.Item;
                        if (name != null)
                        {
                            switch (name)
                            {
                                case "IsPanelWideLD":
                                    d.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "Layer1TroubleTimer":
                                    {
                                        int layer1TroubleTimer = 0;
                                        // Layer1TroubleTimer maps to DiagnosticTime, and a
                                        // non-integer value keeps the previous time.
                                        if (int.TryParse(configItem.Value, out layer1TroubleTimer))
                                            d.DiagnosticTime = layer1TroubleTimer;
                                    }
                                    break;
                            }
                        }
                    }
                    else if (item is ConfigPackage)
                    {
                        ConfigPackage config = item as ConfigPackage;
                        string name = config.Name;
                        if (name != null)
                        {
                            switch (name)
                            {
                                case "CommunicationModule":
                                    {
                                        foreach (var it in config.Items)
                                        {
                                            if (it is ConfigItem)
                                            {
                                                ConfigItem configItem = it as ConfigItem;
                                                // The else-if chain tests each item against the keys
                                                // in turn, and an unknown key sets nothing. Here the
                                                // baud rate goes to ModemBaudRate, whereas the
                                                // communicator reader writes BaudRate. ApnName,
                                                // UserName, Password and SimPin are stored as their
                                                // raw strings.
                                                if (configItem.Item == "BaudRate")
                                                    d.ModemBaudRate = WirelessModemBaudRateOptions.ConvertFromString(configItem.Value);
                                                else if (configItem.Item == "ModemType")
                                                    d.ModemType = WirelessModemTypeOptions.ConvertFromConfigString(configItem.Value);
                                                else if (configItem.Item == "ApnName")
                                                    d.ApnName = configItem.Value;
                                                else if (configItem.Item == "UserName")
                                                    d.UserName = configItem.Value;
                                                else if (configItem.Item == "Password")
                                                    d.Password = configItem.Value;
                                                else if (configItem.Item == "IsUSBModem")
                                                    d.IsUSBModem = (ConfigManager.IsTrue(configItem.Value)) ? YesNoTypes.Yes : YesNoTypes.No;
                                                else if (configItem.Item == "SimPin")
                                                    d.SimPin = configItem.Value;
                                            }
                                        }
                                        break;

                                    }
                            }
                        }
                    }
                }

            }
        }
        #endregion CALDELIO Wireless Modem

        #region Ethernet
        /// <summary>
        /// Reads the panel-wide LD flag and the layer 1 trouble timer from the top-level items of
        /// an EthernetDevice. Nested packages are ignored.
        /// </summary>
        private static void ReadEthernetDevicePackage(Device device, ConfigPackage configPackage)
        {
            if (device is EthernetDevice d)
            {
                foreach (var item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        string name = configItem.Item;
                        if (name != null)
                        {
                            switch (name)
                            {
                                case "IsPanelWideLD":
                                    // Writing through device rather than d reaches the same
                                    // object, since after the type test d refers to device.
                                    device.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "Layer1TroubleTimer":
                                    {
                                        int layer1TroubleTimer = 0;
                                        // A value that is not an integer leaves DiagnosticTime
                                        // unchanged, as in the modem reader.
                                        if (int.TryParse(configItem.Value, out layer1TroubleTimer))
                                            d.DiagnosticTime = layer1TroubleTimer;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
