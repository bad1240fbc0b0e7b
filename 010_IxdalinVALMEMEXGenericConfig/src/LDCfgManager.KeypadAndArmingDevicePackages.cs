/*
 * Builds configuration packages for DE modules, system keypads, ZalnoNex gateways and arming units
 * from the domain model and from the session's current panel. Each builder creates a ConfigPackage
 * whose type string comes from GetLDType, sets the device's name and SIID, appends items, and adds
 * the shared items made by CreateDeviceInfoPackages. Many items depend on
 * ValmemexSession.CurrentPanel.PanelFirmwareVersionType. Every such firmware check is paired with
 * "|| !ValmemexSession.Connected", so while disconnected all gated items are included.
 * ParseVersion splits a dotted firmware version into three parts, and ConvertToTimeCodingType maps
 * a name back to an enum value.
 */
using System;

using System.Collections.Generic;

using System.Reflection;

using Ixdalin.VALMEMEX.Domain;

using log4net;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.GenericConfig

{

    public static partial class LDCfgManager

    {

        #region DEModule



        /// <summary>
        /// Builds the package for a DE module. It adds the firmware version in three parts, the
        /// missing-device flag and the device-info items. It then adds optional panel-wide and IP
        /// event-reporting items, and those are decided by the session's current panel rather than
        /// by the module. The result is never null.
        /// </summary>
        private static ConfigPackage CreateDEModulePackage(

            DEModuleDevice deModule, string firmwareVersion, string configVersion)

        {

            // The third constructor argument is the same literal in every package built here.
            // GetLDType turns the domain device type into the type string the package carries.
            ConfigPackage configPackage =

                new ConfigPackage(GetLDType(deModule.DeviceType),

                deModule.NameSentToPanel, "0.1.1");



            configPackage.SIID = deModule.SIID;



            // The "0" initialisations are needed because C# requires ref arguments to be
            // definitely assigned. ParseVersion overwrites all three in both of its branches.
            string major = "0";

            string minor = "0";

            string revision = "0";



            // For example, "2.4.1" yields "2", "4" and "1", while "2.4" yields "0" for all three
            // parts.
            ParseVersion(firmwareVersion, ref major, ref minor, ref revision);



            configPackage.AddItem(new ConfigItem(

                "Firmware Version", major, minor, revision));



            // The flag is written with its own ToString, not through m_YesNoFormatter like the
            // Yes/No items.
            configPackage.AddItem(

                new VALMEMEXItem(

                "Consider_Device_Missing_Alarm",

                 deModule.DeviceMissingAsAlarm.ToString()));



            // For this device the device-info items come before the optional items below, while
            // the keypad adds them last. "0000" is the reporting number used when
            // CreateDeviceInfoPackages does not compute one.
            configPackage.AddItems(

                CreateDeviceInfoPackages(

                "NotUsed",

                "DE Module State Map",

                new DeviceInfo(deModule),

                deModule.SerialNumberPanelFormat,

                "0000"));



            // IsPanelWideLD is added only when the firmware is MAP1_3_6 or later, or the session
            // is offline. The module must also be connected to a port whose parent is another
            // DEModuleDevice, at static position 4, 5 or 6. Any other parent type or position
            // leaves the item out.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_6) || !ValmemexSession.Connected)

            {

                //Added to Support "IsPanelWideLD" config parameter

                if (deModule.ConnectedTo != null &&

                    deModule.ConnectedTo.ParentDevice != null &&

                    deModule.ConnectedTo.ParentDevice is DEModuleDevice &&

                    (deModule.ConnectedTo.StaticPosition == 4 ||

                    deModule.ConnectedTo.StaticPosition == 5 ||

                    deModule.ConnectedTo.StaticPosition == 6))

                {

                    // This item passes the capitalised format "{0:YES/NO}" to m_YesNoFormatter,
                    // whereas the keypad items pass "{0:Yes/No}".
                    configPackage.AddItem(new ConfigItem(

                        "IsPanelWideLD",

                        string.Format(m_YesNoFormatter, "{0:YES/NO}", deModule.PanelWideLD)));

                }

            }



            // The outer test needs IPC enabled or an offline session. The inner test needs
            // OpweAV3000 reporting and non-null IPCommunicator and IPReceiverForShutdownReporting,
            // and those null checks protect every dereference in this block.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected)

            {

                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.OpweAV3000 &&

                    ValmemexSession.CurrentPanel.IPCommunicator != null &&

                    ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting != null)

                {

                    // The first wireless modem in the device list is used. If there is none,
                    // wirelessModem is null and the modem items below are left out.
                    WirelessModemDevice wirelessModem =

                                 ValmemexSession.CurrentPanel.DeviceListPP.Find(d => d as WirelessModemDevice != null) as WirelessModemDevice;



                    // Address and port come from the panel's shutdown-reporting receiver, not from
                    // the module, so every DE module package built under these conditions carries
                    // the same values.
                    configPackage.AddItem(new ConfigItem(

                        "IPAddress", ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting.DestinationAddress));



                    configPackage.AddItem(new ConfigItem(

                        "Port", ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting.DestinationPortNumber.ToString()));



                    // BaudRate is written only when a modem was found; the baud-rate option is
                    // turned into text by WirelessModemBaudRateOptions.ConvertToString.
                    if (wirelessModem != null)
                        configPackage.AddItem(new ConfigItem(

                        "BaudRate", WirelessModemBaudRateOptions.ConvertToString(wirelessModem.ModemBaudRate).ToString()));



                    // Retry count and acknowledgement timer are read from the panel's
                    // IPCommunicator and written with ToString.
                    configPackage.AddItem(new ConfigItem(

                        "MaxRetiralCountForEventReporting", ValmemexSession.CurrentPanel.IPCommunicator.MaxRetryCount.ToString()));



                    configPackage.AddItem(new ConfigItem(

                        "AckWaitTime", ValmemexSession.CurrentPanel.IPCommunicator.AcknowledgementTimer.ToString()));



                    // SimPin is left out when there is no modem or the PIN equals "0000". The
                    // following modem strings are left out when they are null or empty.
                    if (wirelessModem != null && wirelessModem.SimPin != "0000")

                        configPackage.AddItem(new ConfigItem("SimPin", wirelessModem.SimPin));



                    if (wirelessModem != null && !string.IsNullOrEmpty(wirelessModem.ApnName))

                        configPackage.AddItem(new ConfigItem("ApnName", wirelessModem.ApnName));



                    if (wirelessModem != null && !string.IsNullOrEmpty(wirelessModem.UserName))

                        configPackage.AddItem(new ConfigItem("UserName", wirelessModem.UserName));



                    if (wirelessModem != null && !string.IsNullOrEmpty(wirelessModem.Password))

                        configPackage.AddItem(new ConfigItem("Password", wirelessModem.Password));



                    // The account number is added in this branch whether or not a modem exists,
                    // and it is added after all the modem items.
                    configPackage.AddItem(new ConfigItem("AccNumber", ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting.AccountNumber));

                }

            }

            return configPackage;



        }



        #endregion



        #region System Keypad



        /// <summary>
        /// Builds the package for a system keypad. It adds areas, commandable outputs and login,
        /// tamper, walktest and display settings, several of them gated by firmware type, and
        /// finishes with the device-info items. The configVersion argument plays no part in the
        /// result.
        /// </summary>
        private static ConfigPackage CreateSystemKeypadPackage(

            SystemKeypadDevice systemKeypad, string firmwareVersion, string configVersion)

        {

            ConfigPackage configPackage =

                new ConfigPackage(GetLDType(systemKeypad.DeviceType),

                systemKeypad.NameSentToPanel, "0.1.1");



            configPackage.SIID = systemKeypad.SIID;



            string major = "0";

            string minor = "0";

            string revision = "0";



            ParseVersion(firmwareVersion, ref major, ref minor, ref revision);



            configPackage.AddItem(new ConfigItem(

                "Firmware Version", major, minor, revision));



            // A keypad with no Area of its own reports the panel's control panel area as its
            // LocalArea. Because of this fallback, a LocalArea item is always present.
            if (systemKeypad.Area != null)

                configPackage.AddItem(new ConfigItem(

                    "LocalArea", systemKeypad.Area.SIID));

            else

                configPackage.AddItem(new ConfigItem(

                    "LocalArea", systemKeypad.Panel.ControlPanelArea.SIID));



            // Each area in scope adds its own item under the repeated key "AreaInScope". An empty
            // scope adds none.
            foreach (Area area in systemKeypad.AreaScope)

                configPackage.AddItem(new ConfigItem(

                    "AreaInScope", area.SIID));



            // Outputs in the list that are not connected to the panel are skipped, so their SIIDs
            // are never sent.
            foreach (OutputDevice device in systemKeypad.DirectlyCommandableOutputList)

                if (device.IsConnectedToPanel)

                    configPackage.AddItem(new ConfigItem(

                        "DirectlyCommandableOutput", device.SIID));



            configPackage.AddItem(new ConfigItem(

                "DisarmLocalAreaOnLogin",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.DisarmLocalAreaOnLogin)));

            // Both items need firmware MAP1_3_6 or later, or an offline session.
            // SilenceAlarmTroubleOnTouch is a panel-level setting that is read through the
            // keypad's Panel.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_6) || !ValmemexSession.Connected)

            {

                configPackage.AddItem(new ConfigItem(

                    "BlackScreenTimeout", systemKeypad.KeypadDisplayOff.ToString()));

                configPackage.AddItem(new ConfigItem(

                    "SilenceAlarmTroubleOnTouch",

                    string.Format(m_YesNoFormatter, "{0:Yes/No}",

                    systemKeypad.Panel.SilenceAlarmTroubleOnTouch)));

            }

            configPackage.AddItem(new ConfigItem(

                "DisarmAllInScopeOnLogin",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.DisarmAllInScopeOnLogin)));

            // The default arm command is a fixed literal. CreateArmingDevicePackage writes the
            // same value for arming units.
            configPackage.AddItem(new ConfigItem(

                "DefaultArmCmd", "ASME_ALL_ARM_DELAY"));

            configPackage.AddItem(new ConfigItem(

                "Exit_Delay", ExitDelayOptions.ConvertToConfigString(systemKeypad.ExitDelay)));

            configPackage.AddItem(new ConfigItem(

                "DefaultLanguage", LanguageOptions.ConvertToIso639_2CodeString(systemKeypad.DefaultLanguage)));

            configPackage.AddItem(new ConfigItem(

                "IsInstallerControlCenter",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.IsInstallerControlCenter)));

            if (systemKeypad.DefaultPrinter != null)

                configPackage.AddItem(new ConfigItem(

                    "DefaultPrinter", systemKeypad.DefaultPrinter.SIID));

            // Both history interface values are fixed literals and do not depend on the keypad.
            configPackage.AddItem(new ConfigItem("LPRPrintHistInterface", "0.0.LPR.2.1"));

            configPackage.AddItem(new ConfigItem("LPRDispHistInterface", "0.0.LPR.4.1"));

            // The teleservice seconds are read from the keypad's own Panel, while the manufacturer
            // hours below are read from the session's CurrentPanel.
            configPackage.AddItem(new ConfigItem(

                "TeleserviceAuthorizedSeconds", systemKeypad.Panel.TeleserviceAuthorizedSeconds.ToString()));

            configPackage.AddItem(new ConfigItem(

                "ManufacturerHoursAuthorized", ValmemexSession.CurrentPanel.ManufacturerHoursAuthorized.ToString()));

            configPackage.AddItem(new ConfigItem(

                "LogicalModifierDuress", systemKeypad.LogicalModifierDuress.ToString()));

            configPackage.AddItem(new ConfigItem(

                "LogicalModifierUserTamper", systemKeypad.LogicalModifierUserTamper.ToString()));

            configPackage.AddItem(new ConfigItem(

                "IdleTimeout", systemKeypad.IdleTimeoutSecs.ToString()));

            configPackage.AddItem(new ConfigItem(

                "MessageDelay", systemKeypad.MessageDelaySecs.ToString()));

            configPackage.AddItem(new ConfigItem(

                "SuccessDelay", systemKeypad.SuccessDelaySecs.ToString()));

            configPackage.AddItem(new ConfigItem(

                "IsPublicKeypad",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.PublicKeypad)));

            // The stored values are in minutes and are converted to seconds here: a timeout of 10
            // minutes is sent as "600", and a warning of 2 minutes is sent as "120".
            configPackage.AddItem(new ConfigItem(

                    "WalktestTimeoutSecs", (systemKeypad.WalktestTimeoutMinutes * 60).ToString()));

            configPackage.AddItem(new ConfigItem(

                    "WalktestWarningSecsBeforeEnd", (systemKeypad.WalktestWarningMinutesBeforeEnd * 60).ToString()));

            configPackage.AddItem(new ConfigItem(

                    "AllowAccessOutsideScope",

                    string.Format(m_YesNoFormatter, "{0:Yes/No}",

                    systemKeypad.AllowAccessOutsideScope)));



            // These three VALMEMEXItems carry the stored tamper settings unchanged, whatever the
            // value of Enabled. The ConfigItems further down are zeroed when tamper is disabled.
            configPackage.AddItem(new VALMEMEXItem(

                "UserTamperEnabled",

                string.Format(

                m_YesNoFormatter,

                "{0:Yes/No}",

                systemKeypad.UserTamper.Enabled)));



            configPackage.AddItem(new VALMEMEXItem(

                "MaxIncorrectAttempts",

                systemKeypad.UserTamper.MaxIncorrectAttempts.ToString()));



            configPackage.AddItem(new VALMEMEXItem(

                "LockoutMinutes",

                systemKeypad.UserTamper.LockoutMinutes.ToString()));



            configPackage.AddItem(new VALMEMEXItem(

                "Consider_Device_Missing_Alarm",

                 systemKeypad.DeviceMissingAsAlarm.ToString()));



            // This item needs firmware MAP1_3_7 or later, or an offline session.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_7) || !ValmemexSession.Connected)

            {

                configPackage.AddItem(new ConfigItem(

                        "SuppressHoldupDuressAlarm",

                        string.Format(m_YesNoFormatter, "{0:Yes/No}",

                        systemKeypad.SuppressDuressHoldupAlarms)));

            }



            // When user tamper is disabled, both values are sent as "0" rather than the stored
            // settings. The VALMEMEXItems above still carry the raw values.
            string userCodeTamperAttempts = "0";

            string userCodeTamperLockoutMinutes = "0";

            // Example: with Enabled false and MaxIncorrectAttempts 3, MaxIncorrectAttempts above
            // is "3" but UserCodeTamperAttempts stays "0".
            if (systemKeypad.UserTamper.Enabled)

            {

                userCodeTamperAttempts =

                    systemKeypad.UserTamper.MaxIncorrectAttempts.ToString();

                userCodeTamperLockoutMinutes =

                    systemKeypad.UserTamper.LockoutMinutes.ToString();

            }

            configPackage.AddItem(new ConfigItem(

                "UserCodeTamperAttempts", userCodeTamperAttempts));



            configPackage.AddItem(new ConfigItem(

                "UserCodeTamperLockoutMinutes", userCodeTamperLockoutMinutes));



            // The LED scope option is turned into its config text by
            // KeypadLEDScopeOptions.ConvertToConfigString.
            configPackage.AddItem(new VALMEMEXItem(

                "KeypadLEDScope", KeypadLEDScopeOptions.ConvertToConfigString(systemKeypad.KeypadLEDScope)));



            // This block needs firmware MAP1_3_7_9 or later, or an offline session. It mixes
            // VALMEMEXItem and ConfigItem entries.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_7_9) || !ValmemexSession.Connected)

            {



                configPackage.AddItem(new VALMEMEXItem(

                    "EnableOutputsOnHoldUp",

                    string.Format(m_YesNoFormatter, "{0:Yes/No}",

                    systemKeypad.EnableOutputsOnHoldUp)));



                configPackage.AddItem(new VALMEMEXItem(

                    "KeypadSilentRule", OutputSilentRuleOptions.ConvertToConfigString(systemKeypad.KeypadSilentRule)));

                configPackage.AddItem(new ConfigItem(

                "SuppressIndicationsArmedAreas",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.SuppressIndicationsArmedAreas)));

            }



            // The Amok speaker and silent-rule items need firmware MAP1_4_9 or later, or an
            // offline session.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_9) || !ValmemexSession.Connected)

            {



                configPackage.AddItem(new VALMEMEXItem(

                    "EnableSpeakerOnAmokAlarm",

                    string.Format(m_YesNoFormatter, "{0:Yes/No}",

                    systemKeypad.EnableSpeakerOnAmokAlarm)));



                configPackage.AddItem(new VALMEMEXItem(

                    "KeypadSilentRuleAmok", OutputSilentRuleOptions.ConvertToConfigString(systemKeypad.KeypadSilentRuleAmok)));

            }



            // This uses the same firmware check as the earlier MAP1_3_7_9 block but is a separate
            // block, so LoginScreenTimeout comes after the Amok items.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_7_9) || !ValmemexSession.Connected)

            {



                // Login Screen Timeout is hardcoded to 60 as that is not exposed in the UI currently

                configPackage.AddItem(new ConfigItem(

                "LoginScreenTimeout", "60"));

            }



            // The split arming menu and arm/disarm-all options need firmware MAP1_4_4 or later, or
            // an offline session.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_4) || !ValmemexSession.Connected)

            {

                configPackage.AddItem(new ConfigItem(

                "SplitArmingMenu",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.SplitArmingMenu)));



                configPackage.AddItem(new ConfigItem(

                "SupportArmDisarmAllOption",

                string.Format(m_YesNoFormatter, "{0:Yes/No}",

                systemKeypad.SupportArmDisarmAll)));

            }



            // The volume items need firmware MAP1_4_8 or later, or an offline session, and they
            // are written with ToString.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_8) || !ValmemexSession.Connected)

            {

                configPackage.AddItem(new ConfigItem(

                "KeypadAlarmVolume", systemKeypad.KeypadAlarmVolume.ToString()));



                configPackage.AddItem(new ConfigItem(

                "KeypadTroubleVolume", systemKeypad.KeypadTroubleVolume.ToString()));

            }



            // The device-info and state-map package names given here label the nested packages
            // that CreateDeviceInfoPackages builds.
            configPackage.AddItems(

                CreateDeviceInfoPackages(

                "SystemKeypadDeviceInfo",

                "Control Center State Map",

                new DeviceInfo(systemKeypad),

                systemKeypad.SerialNumberPanelFormat,

                "0000"));



            return configPackage;

        }



        #endregion



        #region CALDELIO Gateway



        /// <summary>
        /// Builds the package for a ZalnoNex gateway. Unlike the other builders, it writes the
        /// firmware version as one unparsed string, next to the device's own configuration version.
        /// </summary>
        private static ConfigPackage CreateZalnoNexPackage(

            ZalnoNexDevice zalnoNex, string firmwareVersion)

        {

            ConfigPackage configPackage =

                new ConfigPackage(GetLDType(zalnoNex.DeviceType),

                zalnoNex.NameSentToPanel, "0.1.1");



            configPackage.SIID = zalnoNex.SIID;



            configPackage.AddItem(new ConfigItem(

                "Firmware Version", firmwareVersion));



            configPackage.AddItem(new ConfigItem(

                "Configuration Version", zalnoNex.ConfigurationVersion));



            configPackage.AddItem(

                new VALMEMEXItem(

                "Consider_Device_Missing_Alarm",

                 zalnoNex.DeviceMissingAsAlarm.ToString()));



            // The two loop-failure flags need firmware MAP1_3_7 or later, or an offline session.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_7) || !ValmemexSession.Connected)

            {

                configPackage.AddItem(new VALMEMEXItem(

                    "Consider_LoopFailureas_Tamper",

                    zalnoNex.ConsiderLoopFailureasTamper.ToString()));



                configPackage.AddItem(new VALMEMEXItem(

                    "IsLoopFailureReportableEvent",

                    zalnoNex.IsLoopFailureReportableEvent.ToString()));

            }



            // Only the Loop value takes the first branch, and every other topology value is
            // handled as dual stub. The branch that runs reads Loop, or both FirstStub and
            // SecondStub, so those must be set for it.
            if (zalnoNex.Topology == CALDELIOTopologyOptions.Loop)

            {

                configPackage.AddItem(new VALMEMEXItem(

                    "LSNGWLoopName", zalnoNex.Loop.Name));



            }

            else // topology is Dual Stub

            {

                configPackage.AddItem(new VALMEMEXItem(

                    "LSNGWFirstStubName", zalnoNex.FirstStub.Name));



                configPackage.AddItem(new VALMEMEXItem(

                    "LSNGWSecondStubName", zalnoNex.SecondStub.Name));

            }



            // The names passed here label the nested device-info and state-map packages of the
            // gateway.
            configPackage.AddItems(

                CreateDeviceInfoPackages(

                "ZalnoNex Device Info",

                "ZalnoNex State Map",

                new DeviceInfo(zalnoNex),

                zalnoNex.SerialNumberPanelFormat,

                "0000"));



            return configPackage;

        }



        #endregion



        #region CALDELIO Arming Unit



        /// <summary>
        /// Builds the package for an arming unit. It returns null unless the container is a
        /// CaldelioArmingUnit with an ArmingDevice. The package describes that arming point and
        /// also nests one sub-package for each connected coded arming device.
        /// </summary>
        private static ConfigPackage CreateArmingDevicePackage(IDeviceContainer container)

        {

            var armingUnit = container as CaldelioArmingUnit;



            // for coded arming device container's ArmingDevices will be null.

            if (armingUnit != null && armingUnit.ArmingDevice != null)

            {

                // Checking IsInfoEnabled first skips building the message when info logging is
                // off. The container appears through its ToString.
                if (m_Logger.IsInfoEnabled)

                {

                    m_Logger.InfoFormat("Creating ArmingDevicePackage for {0}", container);

                }



                // The package's type, name and SIID come from this point, not from the container.
                PointDevice point = armingUnit.ArmingDevice;



                ConfigPackage configPackage =

                    new ConfigPackage(GetLDType(

                    point.DeviceType), point.NameSentToPanel, "0.1.1");



                configPackage.SIID = point.SIID;



                // Armable Device is "No" only when the Reflection helper's type for the container
                // equals typeof(SE0x0Smartkey). Every other container gets "Yes".
                if (Ixdalin.Utilities.Reflection.Reflection.GetType(container) == typeof(SE0x0Smartkey))

                    configPackage.AddItem(new ConfigItem(

                "Armable Device", "No"));

                else

                    configPackage.AddItem(new ConfigItem(

                        "Armable Device", "Yes"));





                // As with the keypad, the unit falls back to the panel's control panel area when
                // it has no LocalArea.
                if (armingUnit.LocalArea != null)

                    configPackage.AddItem(new ConfigItem(

                        "LocalArea", armingUnit.LocalArea.SIID));

                else

                    configPackage.AddItem(new ConfigItem(

                        "LocalArea", armingUnit.Panel.ControlPanelArea.SIID));



                // The value becomes "YES" only when LocalArea is a Level2Area, the panel's
                // CpaToAllAreaDisarmRelationship is Off, and that area's CanArmOnlyIfCpaArmed is
                // true. For example, if the relationship is anything other than Off, the value
                // stays "NO".
                string AreaDisarmRelationship = "NO";

                if ((armingUnit.LocalArea != null) && (armingUnit.LocalArea is Level2Area))

                {

                    if (armingUnit.Panel.ControlPanelArea.CpaToAllAreaDisarmRelationship == CpaToAllAreaDisarmingRelationshipTypes.Off)

                    {

                        var Level2LocalArea = armingUnit.LocalArea as Level2Area;

                        if (Level2LocalArea.CanArmOnlyIfCpaArmed == true)

                        {

                            AreaDisarmRelationship = "YES";

                        }

                    }



                }

                configPackage.AddItem(new ConfigItem("CPA Alarm Override", AreaDisarmRelationship));



                configPackage.AddItem(new ConfigItem(

                    "DefaultArmCmd", "ASME_ALL_ARM_DELAY"));



                configPackage.AddItem(new ConfigItem(

                    "Exit_Delay", ExitDelayOptions.ConvertToConfigString(armingUnit.ExitDelay)));



                // The flag stays false for containers that are neither Smartkey nor BlocklockUnit.
                bool boltContactConfigured = false;



                if (container is Smartkey)

                {

                    // A Smartkey's ConnectedTo must be a SmartkeyDevice, because the result of the
                    // cast is dereferenced with no null check. The same holds for the
                    // BlocklockUnit branch with IBlocklockCoupler.
                    var skDevice = container.ConnectedTo as SmartkeyDevice;

                    // The bolt contact counts as configured when something is connected to its
                    // port.
                    boltContactConfigured = skDevice.BoltContactPort.ConnectedDevice != null;

                }

                else if (container is BlocklockUnit)

                {

                    var blUnit = container.ConnectedTo as IBlocklockCoupler;

                    boltContactConfigured = blUnit.BoltContactPort.ConnectedDevice != null;

                }



                configPackage.AddItem(new ConfigItem(

                   "Bolt Contact Configured",

                    string.Format(m_YesNoFormatter, "{0:Yes/No}",

                    boltContactConfigured)));



                // This is the same cast as armingUnit, so inside this branch it always succeeds,
                // and both alarm-override items are always added.
                var caldelioArmingUnit = container as CaldelioArmingUnit;

                if (caldelioArmingUnit != null)

                {

                    configPackage.AddItem(new ConfigItem(

                        "Alarm Override",

                        string.Format(m_YesNoFormatter, "{0:Yes/No}",

                        caldelioArmingUnit.AlarmOverride)));



                    configPackage.AddItem(new ConfigItem(

                        "Alarm Override Delay",

                        caldelioArmingUnit.AlarmOverrideDelay.ToString()));

                }

                // Force Open Enable is added only for Smartkey containers.
                var smartKey = container as Smartkey;

                if (smartKey != null)

                {

                    configPackage.AddItem(new ConfigItem(

                       "Force Open Enable",

                        string.Format(m_YesNoFormatter, "{0:Yes/No}",

                        smartKey.ForceUnlock)));



                }

                // Empty names are passed for the nested device-info and state-map packages. Type,
                // serial number and states come from the arming point.
                configPackage.AddItems(CreateDeviceInfoPackages(

                    string.Empty, string.Empty, new DeviceInfo(point), point.SerialNumberPanelFormat,

                    "0000"));



                // Coded arming devices that are not connected to the panel are skipped, and an
                // empty list adds no sub-packages.
                foreach (CodedArmingDevice codedArmingDevice in armingUnit.CodedArmingDeviceListPP)

                {

                    if (codedArmingDevice.IsConnectedToPanel)

                    {

                        ConfigPackage codedArmingDeviceInfoPkg =

                             new ConfigPackage("Coded Arming Device Info", string.Empty);



                        codedArmingDeviceInfoPkg.AddItem(

                            new ConfigItem(

                            "SIID",

                            codedArmingDevice.SIID));



                        // Both logical states are taken from the arming unit, not from the coded
                        // device, so every sub-package of one unit carries the same two levels.
                        codedArmingDeviceInfoPkg.AddItem(

                            new ConfigItem(

                            "Armable Logical State",

                            CodedArmingDeviceSignalLevelOptions.ConvertToConfigString(

                            armingUnit.ArmOnSignalLevel)));



                        codedArmingDeviceInfoPkg.AddItem(

                            new ConfigItem(

                            "Disarmable Logical State",

                            CodedArmingDeviceSignalLevelOptions.ConvertToConfigString(

                            armingUnit.DisarmOnSignalLevel)));



                        // Each coded device becomes a nested package inside the arming point's
                        // package.
                        configPackage.AddItem(codedArmingDeviceInfoPkg);

                    }

                }



                return configPackage;

            }



            // A null return means no package for this container. This covers coded arming units
            // and containers that are not CaldelioArmingUnit at all.
            return null;

        }



        #endregion



        #region Private Methods



        #region CreatePackage Helper Methods



        /// <summary>Parse the version number from the specified string into the

        /// specified strings. Versions that do not have exactly three parts

        /// yield "0" for every part.

        /// </summary>

        /// <param name="fileVersion">The version in string form.

        /// For example, "1.2.3"</param>

        /// <param name="major">The major portion of fileVersion.</param>

        /// <param name="minor">The minor portion of fileVersion.</param>

        /// <param name="revision">The revision portion of fileVersion.</param>

        private static void ParseVersion(

            string fileVersion, ref string major, ref string minor, ref string revision)

        {

            // fileVersion must not be null, because Split is called on it directly. An empty
            // string splits into one part and so yields zeros. The parts are not checked to be
            // numeric, so "a.b.c" passes through unchanged.
            string[] versions = fileVersion.Split('.');



            if (versions.Length == 3)

            {

                major = versions[0];

                minor = versions[1];

                revision = versions[2];

            }

            else

            {

                major = "0";

                minor = "0";

                revision = "0";

            }

        }



        /// <summary>
        /// Maps a domain device type to the LD type string used in package headers. Only the
        /// communicator case depends on session state.
        /// </summary>
        private static string GetLDType(Device.DeviceTypes deviceType)

        {

            switch (deviceType)

            {

                case Device.DeviceTypes.Panel:

                    return PanelDeviceType;

                case Device.DeviceTypes.OnboardDDIF:

                    return OnboardDDIFDeviceType;

                case Device.DeviceTypes.PeripheralDDIF:

                    return CANDDIFDeviceType;

                case Device.DeviceTypes.CALDELIOPoint:

                    return PointDeviceType;

                case Device.DeviceTypes.Generic:

                    return GenericDeviceType;

                case Device.DeviceTypes.LSNIOModule:

                    return OutputDeviceType;

                case Device.DeviceTypes.Printer:

                    return PrinterDeviceType;

                case Device.DeviceTypes.PowerSupplyBattery:

                    return BatteryDeviceType;

                case Device.DeviceTypes.AT2000Communicator:

                    // An AT2000Communicator gets a different type string when the panel reports
                    // events by DirectAT3000.
                    if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.DirectAT3000)

                        return CommunicatorDeviceTypeForAT3000;

                    else

                        return CommunicatorDeviceType;

                case Device.DeviceTypes.DeviceExpansionModule:

                    return DEModuleDeviceType;

                case Device.DeviceTypes.SystemKeypad:

                    return SystemKeypadDeviceType;

                case Device.DeviceTypes.PowerSupply:

                    return PowerSupplyDeviceType;

                case Device.DeviceTypes.ZalnoNex:

                    return ZalnoNexDeviceType;

                case Device.DeviceTypes.CALDELIOPowerSupply:

                    return CALDELIOAuxPowerDeviceType;

                case Device.DeviceTypes.CALDELIOLoop:

                    return CALDELIOLoopDeviceType;

                case Device.DeviceTypes.Coupler:

                    return CouplerDeviceType;

                case Device.DeviceTypes.KeySwitch:

                    return SmartkeyDeviceType;

                case Device.DeviceTypes.Blocklock:

                    return BlocklockDeviceType;

                case Device.DeviceTypes.CodedArmingDevice:

                    return CodedArmingDeviceType;

                case Device.DeviceTypes.GlassBreakDevice:

                    return GlassBreakDeviceType;

                case Device.DeviceTypes.BISDevice:

                    return BISDeviceType;

                case Device.DeviceTypes.Mra2Keyswitch:

                    return KeyswitchDeviceType;

                case Device.DeviceTypes.PointVirtual:

                    return VirtualPointDeviceType;

                case Device.DeviceTypes.OutputVirtual:

                    return VirtualOutputDeviceType;

                case Device.DeviceTypes.TransmissionPathDevice:

                    return TransmissionPathDeviceType;

                case Device.DeviceTypes.SupervisedLDPath:

                    return SupervisedLDPathDeviceType;

                // Any type not listed falls back to its enum member name through ToString.
                default:

                    return deviceType.ToString();

            }

        }



        /// <summary>
        /// Returns the items that every device package in this file receives, in this order: a
        /// DeviceInfo package, a StatusUserPkg package when there are physical states, a
        /// BinaryStateMask item, and, depending on firmware, SupportsDelayedTransmission.
        /// </summary>
        private static List<Item> CreateDeviceInfoPackages(string deviceInfoPkgName,

            string statusUserPkgName, DeviceInfo deviceInfo, string serialNumber,

            string reportingNumber)

        {

            ConfigPackage deviceInfoPackage = new ConfigPackage("DeviceInfo", deviceInfoPkgName);

            deviceInfoPackage.AddItem(new ConfigItem("Type", deviceInfo.Type));

            deviceInfoPackage.AddItem(new ConfigItem("Sub Type", deviceInfo.Subtype));

            deviceInfoPackage.AddItem(new ConfigItem("Serial Number", serialNumber));



            // In Panel version 2.8.next (2.9) assigning a sequential reporting number

            // to all devices results in potential clashes of reporting numbers

            // Therefore VALMEMEX 2.9 onwards will calculate reporting numbers for all devices

            if (((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_3) && (ValmemexSession.Connected)) || (!ValmemexSession.Connected))

            {

                // The outer test reduces to firmware MAP1_4_3 or later, or an offline session. In
                // that case, OpweAV3000 or DirectAT3000 reporting uses the computed
                // DeviceReportingNumber. Every other case uses the caller's reportingNumber, which
                // is "0000" from all callers here.
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.OpweAV3000 ||

                    ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.DirectAT3000)

                {

                    deviceInfoPackage.AddItem(new ConfigItem("Reporting Number", deviceInfo.DeviceReportingNumber.ToString()));

                }

                else

                {

                    deviceInfoPackage.AddItem(new ConfigItem("Reporting Number", reportingNumber));

                }

            }

            else

            {

                deviceInfoPackage.AddItem(new ConfigItem("Reporting Number", reportingNumber));

            }



            ConfigPackage statusUserPackage = new ConfigPackage("StatusUserPkg", statusUserPkgName);

            // Each physical state becomes a Phys_To_Log_Entry item that carries its name, logical
            // state and logical state modifier.
            foreach (PhysicalState physicalState in deviceInfo.PhysicalStates)

                statusUserPackage.AddItem(new ConfigItem("Phys_To_Log_Entry",

                    physicalState.Name, physicalState.LogicalState, physicalState.LogicalStateModifier));



            List<Item> items = new List<Item>();

            items.Add(deviceInfoPackage);

            // A device with no physical states gets no status package at all, rather than an empty
            // one.
            if (statusUserPackage.Items.Length > 0)

                items.Add(statusUserPackage);



            // The binary state mask is returned as a loose item beside the two packages, not
            // inside DeviceInfo.
            items.Add(new ConfigItem("BinaryStateMask", deviceInfo.BinaryStateMask.ToString()));



            // SupportsDelayedTransmission needs firmware MAP1_3_5 or later, or an offline session.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_5 || !ValmemexSession.Connected)

                items.Add(

                    new ConfigItem("SupportsDelayedTransmission",

                    deviceInfo.SupportsDelayedTransmission.ToString()));



            return items;

        }



        /// <summary>
        /// Looks for the enum value whose name exactly matches the string, case included, by
        /// checking every value in turn.
        /// </summary>
        private static CaldelioOutputTimeCodingTypes ConvertToTimeCodingType(

            string timeCodingTypeString)

        {

            foreach (CaldelioOutputTimeCodingTypes enumValue in

                Enum.GetValues(typeof(CaldelioOutputTimeCodingTypes)))

            {

                if (timeCodingTypeString == enumValue.ToString())

                {

                    return enumValue;

                }

            }



            // A string that matches no member name, including null, ends here with an
            // ApplicationException that names the string.
            throw new ApplicationException(

                string.Format("No enumeration value in CaldelioOutputTimeCodingTypes for '{0}'",

                timeCodingTypeString));

        }



        #endregion



        #endregion

    }

}
