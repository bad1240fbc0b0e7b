/*
 * Turns parsed configuration packages into settings on keypad, key switch, loop gateway, LED-table
 * and arming devices. Each reader walks its package's items once and matches item names exactly.
 * Values that belong to the device alone are written straight onto it. Items that name other parts
 * of the configuration, such as areas, outputs, other devices or IPs, are copied into a fresh
 * package that carries the source package's SIID and is queued on the caller's post-processing
 * package. Unknown names are skipped silently, and the device-specific readers do nothing when the
 * device is of another type.
 */
using System;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Convert = System.Convert;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Newtonsoft.Json;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Applies keypad settings to a SystemKeypadDevice and defers LocalArea, AreaInScope,
        /// DirectlyCommandableOutput and DefaultPrinter into a queued package. Items are handled in
        /// package order. If a direct setting appears twice, the later value wins. If a deferred
        /// name appears twice, both items land in the queued package.
        /// </summary>
        private static void ReadSystemKeypadPackage(Device device, ConfigPackage configPackage, ConfigPackage postProcessingPackage)
        {
            // The as cast yields null for any other Device type, so the whole method does nothing
            // instead of throwing.
            var systemKeypadDevice = device as SystemKeypadDevice;

            if (systemKeypadDevice != null)
            {
                // Area is set before the loop as the default LED scope. A KeypadLEDScope item
                // later in the package overrides it, and a package without one leaves Area in
                // place.
                systemKeypadDevice.KeypadLEDScope = KeypadLEDScopeTypes.Area;

                // The deferred package takes only the SIID from the source. Its name is passed as
                // string.Empty here, whereas ReadArmingDevicePackage copies the source package's
                // Name.
                ConfigPackage armingDevicePackage = new ConfigPackage(string.Empty, string.Empty, configPackage.SIID,
                    string.Empty);

                // The package is queued before any item is read, so each keypad adds a deferred
                // package even when none of the four routed names occur.
                postProcessingPackage.AddItem(armingDevicePackage);

                foreach (Item item in configPackage.Items)
                {
                    // Nested packages and any other Item kinds are skipped; only flat ConfigItem
                    // entries carry keypad settings.
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;

                        // The string switch compares exactly and case-sensitively. A name that
                        // differs only in case, such as localarea, matches no label and is
                        // ignored.
                        switch (configItem.Item)
                        {
                            case "LocalArea":
                            case "AreaInScope":
                            case "DirectlyCommandableOutput":
                            case "DefaultPrinter":
                                // These four items are not resolved here; each is handed to the
                                // deferred package as it is.
                                armingDevicePackage.AddItem(configItem);
                                break;

                            case "DisarmLocalAreaOnLogin":
                                // The assignment is unconditional. Any string that
                                // ConfigManager.IsTrue does not accept turns the option off,
                                // rather than leaving an earlier value in place.
                                systemKeypadDevice.DisarmLocalAreaOnLogin = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "DisarmAllInScopeOnLogin":
                                systemKeypadDevice.DisarmAllInScopeOnLogin = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "DefaultArmCmd":
                                //not use anymore.
                                break;

                            case "Exit_Delay":
                                // The delay text is converted by ExitDelayOptions and stored on
                                // the keypad. Key switch arm actions read their own ExitDelay
                                // separately.
                                systemKeypadDevice.ExitDelay =
                                    ExitDelayOptions.ConvertFromConfigString(configItem.Value);
                                break;

                            case "DefaultLanguage":
                                // The value is passed to the ISO 639-2 code converter, so it is
                                // expected to hold a three-letter language code.
                                systemKeypadDevice.DefaultLanguage =
                                    LanguageOptions.ConvertFromIso639_2CodeString(configItem.Value);
                                break;

                            case "IsInstallerControlCenter":
                                // Only a true value assigns. A false value leaves any control
                                // center already set on the panel untouched. If several keypads on
                                // one panel say true, the last one read becomes the panel's
                                // control center.
                                if (ConfigManager.IsTrue(configItem.Value))
                                    systemKeypadDevice.Panel.InstallerControlCenter = systemKeypadDevice;
                                break;

                            case "TeleserviceAuthorizedSeconds":
                                // The seconds are stored on the panel, not the keypad, so any
                                // keypad package carrying this item sets the panel-wide value. A
                                // non-numeric string leaves that value unchanged.
                                int seconds = 0;
                                if (int.TryParse(configItem.Value, out seconds))
                                    systemKeypadDevice.Panel.TeleserviceAuthorizedSeconds = seconds;
                                break;

                            case "ManufacturerHoursAuthorized":
                                int hours = 0;
                                // int.TryParse uses the current culture and allows surrounding
                                // whitespace and a leading sign. For example, " 12 " sets 12
                                // hours, while "12h" fails and changes nothing.
                                if (int.TryParse(configItem.Value, out hours))
                                    systemKeypadDevice.ManufacturerHoursAuthorized = hours;
                                break;

                            case "LogicalModifierDuress":
                                break;
                            case "LogicalModifierUserTamper":
                                break;

                            case "IdleTimeout":
                                int _s = 0;
                                // IdleTimeout, MessageDelay and SuccessDelay are stored as parsed,
                                // in seconds, with no conversion and no range check.
                                if (int.TryParse(configItem.Value, out _s))
                                    systemKeypadDevice.IdleTimeoutSecs = _s;
                                break;

                            case "MessageDelay":
                                int _m = 0;
                                if (int.TryParse(configItem.Value, out _m))
                                    systemKeypadDevice.MessageDelaySecs = _m;
                                break;

                            case "SuccessDelay":
                                int _ss = 0;
                                if (int.TryParse(configItem.Value, out _ss))
                                    systemKeypadDevice.SuccessDelaySecs = _ss;
                                break;

                            case "IsPublicKeypad":
                                systemKeypadDevice.PublicKeypad = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "WalktestTimeoutSecs":
                                int _w = 0;
                                // The item is given in seconds but the property holds minutes.
                                // Integer division truncates toward zero, so 90 becomes 1, 150
                                // becomes 2 and 59 becomes 0.
                                if (int.TryParse(configItem.Value, out _w))
                                    systemKeypadDevice.WalktestTimeoutMinutes = _w / (60);
                                break;

                            case "WalktestWarningSecsBeforeEnd":
                                int _ww = 0;
                                // This uses the same seconds-to-minutes truncation as the walk
                                // test timeout: a warning 30 seconds before the end is stored as 0
                                // minutes.
                                if (int.TryParse(configItem.Value, out _ww))
                                    systemKeypadDevice.WalktestWarningMinutesBeforeEnd = _ww/(60);
                                break;

                            case "AllowAccessOutsideScope":
                                systemKeypadDevice.AllowAccessOutsideScope = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "UserTamperEnabled":
                                // These settings go onto the keypad's UserTamper object. Enabled,
                                // LockoutMinutes and MaxIncorrectAttempts are separate items, and
                                // any of them may be absent without affecting the others.
                                systemKeypadDevice.UserTamper.Enabled = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "LockoutMinutes":
                                int _ld = 0;
                                if (int.TryParse(configItem.Value, out _ld))
                                {
                                    systemKeypadDevice.UserTamper.LockoutMinutes = _ld;
                                }

                                break;

                            case "MaxIncorrectAttempts":
                                int att = 1;
                                // On failure TryParse writes 0 to att, so the starting 1 never
                                // reaches the property. The attempt count is assigned only when
                                // parsing succeeds.
                                if (int.TryParse(configItem.Value, out att))
                                {
                                    systemKeypadDevice.UserTamper.MaxIncorrectAttempts = att;
                                }

                                break;

                            case "Consider_Device_Missing_Alarm":
                                // The flag is mapped to YesNoTypes rather than stored as a bool,
                                // the same mapping the gateway reader uses for its own flags.
                                systemKeypadDevice.DeviceMissingAsAlarm = ConfigManager.IsTrue(configItem.Value)
                                    ? YesNoTypes.Yes
                                    : YesNoTypes.No;
                                break;

                            case "KeypadLEDScope":
                                // An explicit scope from the package replaces the Area default set
                                // before the loop.
                                systemKeypadDevice.KeypadLEDScope =
                                    KeypadLEDScopeOptions.ConvertFromConfigString(configItem.Value);
                                break;

                            case "EnableOutputsOnHoldUp":
                                systemKeypadDevice.EnableOutputsOnHoldUp = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "EnableSpeakerOnAmokAlarm":
                                systemKeypadDevice.EnableSpeakerOnAmokAlarm = ConfigManager.IsTrue(configItem.Value);
                                break;

                            case "KeypadSilentRule":
                                // The normal and Amok silent rules are separate items, both
                                // converted by OutputSilentRuleOptions.
                                systemKeypadDevice.KeypadSilentRule =
                                    OutputSilentRuleOptions.ConvertFromConfigString(configItem.Value);
                                break;

                            case "KeypadSilentRuleAmok":
                                systemKeypadDevice.KeypadSilentRuleAmok =
                                    OutputSilentRuleOptions.ConvertFromConfigString(configItem.Value);
                                break;

                            case "BlackScreenTimeout":
                                int whereParsed;
                                // The display-off value changes only on a successful parse, so an
                                // empty or malformed timeout keeps whatever the keypad already
                                // held.
                                if (int.TryParse(configItem.Value, out whereParsed))
                                    systemKeypadDevice.KeypadDisplayOff = whereParsed;
                                break;

                            case "SuppressHoldupDuressAlarm":
                                systemKeypadDevice.SuppressDuressHoldupAlarms =
                                    ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "SuppressIndicationsArmedAreas":
                                systemKeypadDevice.SuppressIndicationsArmedAreas =
                                    ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "SplitArmingMenu":
                                systemKeypadDevice.SplitArmingMenu = ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "SupportArmDisarmAllOption":
                                systemKeypadDevice.SupportArmDisarmAll = ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "KeypadAlarmVolume":
                                int _ala = 0;
                                // The alarm and trouble volumes are stored exactly as parsed, with
                                // no clamping to any range.
                                if (int.TryParse(configItem.Value, out _ala))
                                    systemKeypadDevice.KeypadAlarmVolume = _ala;
                                break;

                            case "KeypadTroubleVolume":
                                int _trb = 0;
                                if (int.TryParse(configItem.Value, out _trb))
                                    systemKeypadDevice.KeypadTroubleVolume = _trb;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a key switch. Its type and walk-test category go onto the device, and each nested
        /// operation package becomes one action appended to the device in package order. Sub-items
        /// naming areas, devices or IPs are deferred. Two operation packages of the same Type
        /// produce two actions.
        /// </summary>
        private static void ReadKeySwitchPackage(Device device, ConfigPackage configPackage,
            ConfigPackage postProcessingPackage)
        {
            var keySwitchDevice = device as KeySwitchDevice;

            if (keySwitchDevice != null)
            {
                // The deferred package has the same shape as the keypad reader's: the source SIID,
                // an empty name, and queuing before any item is read.
                ConfigPackage armingDevicePackage = new ConfigPackage(string.Empty, string.Empty, configPackage.SIID,
                    string.Empty);

                postProcessingPackage.AddItem(armingDevicePackage);

                foreach (Item item in configPackage.Items)
                {
                    // Unlike the keypad reader, this loop also handles nested ConfigPackage items,
                    // dispatching on their Type rather than on an Item name.
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;

                        switch (configItem.Item)
                        {
                            case "LocalArea":
                                // At the top level of a key switch, only LocalArea is deferred.
                                armingDevicePackage.AddItem(configItem);
                                break;

                            case "KeyswitchType":
                                keySwitchDevice.KeySwitchType =
                                    KeySwitchTypeOptions.ConvertFromConfigString(configItem.Value);
                                break;

                            case "WalktestCategory":
                                keySwitchDevice.WalkTestCategory =
                                    PointWalktestCategoryOptions.ConvertFromConfigString(configItem.Value);
                                break;
                        }
                    }
                    else if (item is ConfigPackage)
                    {
                        ConfigPackage configPackageItem = item as ConfigPackage;

                        switch (configPackageItem.Type)
                        {
                            case "Operation_ArmDisarm":
                                // A fresh action is created for each operation package and added
                                // even when none of its sub-items match.
                                KeySwitchArmAreaAction kArm = new KeySwitchArmAreaAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    // Packages nested inside an operation are ignored; only
                                    // ConfigItem sub-items are examined.
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "ExitDelay")
                                        {
                                            // ExitDelay is stored on the action itself, while
                                            // AreaToArm is only deferred, so at this point the
                                            // action holds the delay and no area.
                                            kArm.ExitDelay =
                                                ExitDelayOptions.ConvertFromConfigString(subConfigItem.Value);
                                        }
                                        else if (subConfigItem.Item == "AreaToArm")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kArm);
                                break;

                            case "Operation_EnableDisable":
                                KeySwitchEnableAnKeypadAction kEnable = new KeySwitchEnableAnKeypadAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "DeviceSiid")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                            // The item is deferred before the conversion runs.
                                            // Convert.ToInt32 on a string returns 0 for null and
                                            // throws FormatException on non-numeric text, so
                                            // ThirdValue must be an integer string or null.
                                            kEnable.TimeoutForAutomicDisable = Convert.ToInt32(subConfigItem.ThirdValue);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kEnable);
                                break;

                            case "Operation_LoginLogout":
                                // This action and the ones after it carry no settings of their
                                // own. Each is added bare, and only the item naming its target
                                // device, area or IP is deferred.
                                KeySwitchLoginOnKeypadAction kLogin = new KeySwitchLoginOnKeypadAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "DeviceSiid")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kLogin);
                                break;

                            case "Operation_AckReset":
                                KeySwitchResetCommandAction kAck = new KeySwitchResetCommandAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "AreaToClear")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kAck);
                                break;

                            case "Operation_IPOnOff":
                                // IPOnOff and IPOnlyOff differ only in the action class and the
                                // sub-item name they look for: IPToOnOff versus IPToOnlyOff.
                                KeySwitchIPOnOffAction kOnOff = new KeySwitchIPOnOffAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "IPToOnOff")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kOnOff);
                                break;

                            case "Operation_IPOnlyOff":
                                KeySwitchIPOnlyOffAction kOff = new KeySwitchIPOnlyOffAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "IPToOnlyOff")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kOff);
                                break;

                            case "Operation_Silence":
                                KeySwitchSilentAction kSilence = new KeySwitchSilentAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "AreaToSilence")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kSilence);
                                break;
                            case "Operation_MotionDetectorTest":
                                // Each action is appended after its sub-items are scanned, so the
                                // device's actions keep the order of their operation packages.
                                KeySwitchMotionDetectorTestAction kMdt = new KeySwitchMotionDetectorTestAction();

                                foreach (var sub in configPackageItem.Items)
                                {
                                    ConfigItem subConfigItem = sub as ConfigItem;

                                    if (subConfigItem != null)
                                    {
                                        if (subConfigItem.Item == "AreaForMotionDetectorTest")
                                        {
                                            armingDevicePackage.AddItem(subConfigItem);
                                        }
                                    }
                                }

                                keySwitchDevice.AddKeySwitchAction(kMdt);

                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies loop gateway settings onto the device directly. Nothing is deferred, so a gateway
        /// has no post-processing package. A device that is not an ZalnoNexDevice is ignored.
        /// </summary>
        private static void ReadZalnoNexPackage(Device device, ConfigPackage configPackage)
        {
            // Any device that is not a ZalnoNexDevice makes the method return without changes.
            var zalnoNexDevice = device as ZalnoNexDevice;
            if (zalnoNexDevice != null)
            {
                foreach (Item item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        // Names here include a space and LSNGW prefixes and must match exactly.
                        // For example, "Configuration Version" needs its space.
                        switch (configItem.Item)
                        {
                            case "Configuration Version":
                                // Text values are stored as given, with no trimming or validation.
                                zalnoNexDevice.ConfigurationVersion = configItem.Value;
                                break;
                            case "Consider_Device_Missing_Alarm":
                                zalnoNexDevice.DeviceMissingAsAlarm = ConfigManager.IsTrue(configItem.Value)
                                    ? YesNoTypes.Yes
                                    : YesNoTypes.No;
                                break;
                            case "Consider_LoopFailureas_Tamper":
                                // Each of the three flags goes through IsTrue and maps to
                                // YesNoTypes, so any value that IsTrue rejects becomes No.
                                zalnoNexDevice.ConsiderLoopFailureasTamper = ConfigManager.IsTrue(configItem.Value)
                                    ? YesNoTypes.Yes
                                    : YesNoTypes.No;
                                break;
                            case "IsLoopFailureReportableEvent":
                                zalnoNexDevice.IsLoopFailureReportableEvent = ConfigManager.IsTrue(configItem.Value)
                                    ? YesNoTypes.Yes
                                    : YesNoTypes.No;
                                break;
                            case "LSNGWLoopName":
                                zalnoNexDevice.LoopName = configItem.Value;
                                break;
                            case "LSNGWFirstStubName":
                                zalnoNexDevice.FirstStubName = configItem.Value;
                                break;
                            case "LSNGWSecondStubName":
                                zalnoNexDevice.SecondStubName = configItem.Value;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other readers, this one looks for VALMEMEXItem entries, not ConfigItem entries.
        /// The package is queued only when a ConnectedLEDTable item is found, so a module with no
        /// connected table adds nothing to post-processing.
        /// </summary>
        private static void ReadEMIL120ForLEDTablePackage(ConfigPackage configPackage,
            ConfigPackage postProcessingPackage)
        {
            // Unlike the keypad and key switch readers, this package copies the source Name as
            // well as the SIID.
            ConfigPackage connectedLEDTablePackage = new ConfigPackage(string.Empty, configPackage.Name,
                configPackage.SIID, string.Empty);

            foreach (Item item in configPackage.Items)
            {
                // Entries that are not VALMEMEXItem are skipped by this check.
                if (item is VALMEMEXItem)
                {
                    VALMEMEXItem configItem = item as VALMEMEXItem;

                    switch (configItem.Item)
                    {
                        case "ConnectedLEDTable":
                            connectedLEDTablePackage.AddItem(configItem);
                            // Each ConnectedLEDTable item both joins the package and queues it.
                            // Two such items therefore queue the same package twice, and that
                            // package holds both items.
                            postProcessingPackage.AddItem(connectedLEDTablePackage);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only defers and touches no device. Six named top-level items, plus nested packages of
        /// Type "Coded Arming Device Info" or "DeviceInfo", are copied into one package queued
        /// under the source's Name and SIID. Everything else is dropped.
        /// </summary>
        private static void ReadArmingDevicePackage(ConfigPackage configPackage, ConfigPackage postProcessingPackage)
        {
            ConfigPackage armingDevicePackage = new ConfigPackage(string.Empty, configPackage.Name, configPackage.SIID,
                string.Empty);

            // The package is queued first, so it is added even when nothing in the source matches.
            postProcessingPackage.AddItem(armingDevicePackage);

            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;

                    // The labels are separate but behave identically. To defer another item name,
                    // add another label, using its exact spelling with spaces.
                    switch (configItem.Item)
                    {
                        case "LocalArea":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        case "Exit_Delay":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        case "Force Open Enable":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        case "Force Open Delay":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        case "Alarm Override":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        case "Alarm Override Delay":
                            armingDevicePackage.AddItem(configItem);
                            break;

                        default:
                            break;
                    }
                }
                else if (item is ConfigPackage)
                {
                    ConfigPackage configPackageItem = item as ConfigPackage;

                    // Nested packages are matched on Type, and the whole nested package is kept
                    // rather than its individual items.
                    switch (configPackageItem.Type)
                    {
                        case "Coded Arming Device Info":
                            armingDevicePackage.AddItem(configPackageItem);
                            break;

                        case "DeviceInfo":
                            armingDevicePackage.AddItem(configPackageItem);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards every argument unchanged to the full WriteConfigFile and supplies the
        /// class-level OutputFile as its third argument.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, string deModuleVersion,
            string keypadVersion, string powerSupplyVersion, string zalnoNexVersion, Version valmemexVersion)
        {
            WriteConfigFile(thisPanel, outputPath, OutputFile, deModuleVersion, keypadVersion, powerSupplyVersion,
                zalnoNexVersion, valmemexVersion);
        }
    }
}
