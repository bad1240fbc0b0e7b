/*
 * Reads and writes a panel's panel-wide settings as a single XML file, panel_cfg_001.xml, inside a
 * caller-given folder. WriteConfigFile builds a tree of ConfigPackage objects under a
 * Panel_Component_Manager root and serializes it. Which items and child packages it adds depends
 * on the session panel's firmware version and connection state. ReadConfigFile deserializes that
 * file and walks the tree recursively, copying known items onto the panel and passing some to a
 * caller-owned post-processing package. ReadConfigPackagesAfterUserDBReceived reads the file again
 * for the user supervision device items, which match users in the session panel's PanelUserListPP,
 * so that list must be filled first.
 */
using System;
using System.IO;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// A static class with no instance state. Each method receives the panel and folder as
    /// arguments, but the firmware gates and several values are taken from
    /// ValmemexSession.CurrentPanel. Results therefore depend on session state as well as on the
    /// thisPanel argument, and the two can disagree if a caller passes a panel other than the
    /// session's current one.
    /// </summary>
    public static class PanelCfgManager
    {
        /// <summary>
        /// This single static instance serves as the IFormatProvider in every String.Format call
        /// that uses the "{0:YES/NO}" format. String.Format consults the provider for each
        /// argument. Without it, a bool ignores format strings, because Boolean is not
        /// IFormattable, and prints True or False. The reader turns these texts back into booleans
        /// with ConfigManager.IsTrue, so the two must agree on the text for true.
        /// </summary>
        private static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();

        /// <summary>
        /// Both read methods and the writer join this fixed name onto outputPath, which is how they
        /// all find the same file. If the name changes, files already written under the old name
        /// are no longer found by either read method.
        /// </summary>
        public static string OutputFile
        {
            get { return "panel_cfg_001.xml"; }
        }
        
        /// <summary>
        /// Entry point for loading a panel. It deserializes the file, creates default reporting
        /// objects when the firmware gate allows it, then hands the root package to
        /// ReadConfigPackage. postProcessingPackageForPanelCfg must be non-null whenever the file
        /// holds any of the post-processing keys, because items are appended to it directly. The
        /// caller owns that package and handles its items later. thisPanel needs non-null Address
        /// and LPRMiscOptions, including all seven reporting output sets, whenever the matching
        /// keys appear in the file.
        /// </summary>
        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath, ConfigPackage postProcessingPackageForPanelCfg)
        {
            // The path is outputPath joined to OutputFile with Path.Combine. For example, "out"
            // becomes out followed by the platform's directory separator and panel_cfg_001.xml.
            // The result is cast to GS_Config_File, so an object of any other type throws
            // InvalidCastException here, before the panel is touched.
            GS_Config_File panelConfigurationFile = (GS_Config_File)Ixdalin.Utilities.XML.XmlUtility.Deserialize(typeof(GS_Config_File), Path.Combine(outputPath, PanelCfgManager.OutputFile));

            // The writer uses the same gate for the ProgramName, DefaultState and ReportableEvent
            // items. The gate is true for firmware V_2_04 or later, or whenever no panel is
            // connected. It reads ValmemexSession.CurrentPanel, not thisPanel, so when the two
            // differ the session panel decides. The >= on an enum compares underlying values, so
            // every gate in this class relies on PanelFirmwareVersionTypes members being declared
            // in ascending version order.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_04) || !ValmemexSession.Connected)
            {
                // These defaults are created before ReadConfigPackage runs. Items read from the
                // file are therefore applied after the defaults exist, not overwritten by them.
                // When the gate is false, no defaults are created and the file's values go onto
                // whatever reporting objects the panel already holds.
                MapSecurityPanelFactory.CreateDefaultReportingOutputs(thisPanel);
                MapSecurityPanelFactory.CreateDefaultReportingEvents(thisPanel);
            }

            // The walk starts at the root package only. Nested packages such as
            // TimeServicesCoordinator and StandbyInstallerCoordinator, which WriteConfigFile
            // places under the root, are reached through the recursion loop at the end of
            // ReadConfigPackage.
            ReadConfigPackage(thisPanel, panelConfigurationFile.ConfigPackage, postProcessingPackageForPanelCfg);
        }

        /// <summary>
        /// Reads a config package.
        /// </summary>
        /// <param name="thisPanel">The panel.</param>
        /// <param name="configPackage">The config package.</param>
        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage, ConfigPackage postProcessingPackageForPanelCfg)
        {
            // Dispatches on the package's Type string, matched exactly and case-sensitively. Only
            // three types have items read here. Any other type, such as TriggerResponseMap,
            // VersionCoordinator or the empty coordinator packages, matches no case and skips to
            // the recursion below. Its own items are ignored, but its child packages are still
            // visited.
            switch (configPackage.Type)
            {
                case "Panel_Component_Manager":
                    // Visits every entry in the root package's Items list. Items are matched by
                    // name only, so their order in the file does not matter. If a name appears
                    // twice, the later assignment overwrites the earlier, while a repeated
                    // post-processing key is appended twice.
                    foreach (var item in configPackage.Items)
                    {
                        // Items holds both ConfigItem entries and nested ConfigPackage entries.
                        // This check passes only item entries, and the as-cast after it therefore
                        // never yields null. Packages are left for the recursion loop.
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            // There is no default case. Unlisted names are silently ignored,
                            // including the user supervision device keys, which only
                            // ReadConfigPackagesAfterUserDBReceived handles. Matching is exact, so
                            // a key with different casing is ignored as well.
                            switch (configItem.Item)
                            {
                                // Text items are copied as they are. Whatever Value holds,
                                // including an empty string or null, replaces the panel property
                                // without any check.
                                case "ContactName":
                                    thisPanel.ContactName = configItem.Value;
                                    break;
                                case "ContactPhoneNumber":
                                    thisPanel.ContactPhoneNumber = configItem.Value;
                                    break;
                                case "ContactEmailAddress":
                                    thisPanel.ContactEmailAddress = configItem.Value;
                                    break;
                                case "ContractNumber":
                                    thisPanel.ContractNumber = configItem.Value;
                                    break;
                                // The seven address keys write into thisPanel.Address rather than
                                // the panel itself. The Address object must already exist, or the
                                // first of these keys throws NullReferenceException.
                                case "AddressFirstLine":
                                    thisPanel.Address.FirstAddressLine = configItem.Value;
                                    break;
                                case "AddressSecondLine":
                                    thisPanel.Address.SecondAddressLine = configItem.Value;
                                    break;
                                case "AddressThirdLine":
                                    thisPanel.Address.ThirdAddressLine = configItem.Value;
                                    break;
                                case "AddressCity":
                                    thisPanel.Address.City = configItem.Value;
                                    break;
                                case "AddressState":
                                    thisPanel.Address.State = configItem.Value;
                                    break;
                                case "AddressPostalCode":
                                    thisPanel.Address.PostalCode = configItem.Value;
                                    break;
                                case "AddressCountry":
                                    thisPanel.Address.Country = configItem.Value;
                                    break;
                                // TryParse only assigns when the whole text is a valid Int32 under
                                // the current culture. For example, "12" sets DuressPinOffset to
                                // 12, while "12a" or "3000000000" leaves the previous value in
                                // place. This is more lenient than the int.Parse cases further
                                // down, which throw on the same input.
                                case "DuressPinOffset":
                                    int duressPinOffset = 0;
                                    if (Int32.TryParse(configItem.Value, out duressPinOffset))
                                        thisPanel.DuressPinOffset = duressPinOffset;
                                    break;
                                // LastAreaNumber follows the same TryParse rule, so unparsable
                                // text keeps the panel's current value instead of stopping the
                                // read.
                                case "LastAreaNumber":
                                    int lastAreaNumber = 0;
                                    if (Int32.TryParse(configItem.Value, out lastAreaNumber))
                                        thisPanel.LastAreaNumber = lastAreaNumber;
                                    break;
                                // The key PanelDescription lands in the Description property, and
                                // the writer emits Description back under the same key.
                                case "PanelDescription":
                                    thisPanel.Description = configItem.Value;
                                    break;
                                // ProgramName1 to ProgramName14 map one-to-one onto
                                // InternalProgram01 to InternalProgram14. The writer includes them
                                // only under the V_2_04 gate. A file written for an older
                                // connected panel therefore lacks them, and the properties keep
                                // their prior values.
                                case "ProgramName1":
                                    thisPanel.InternalProgram01 = configItem.Value;
                                    break;
                                case "ProgramName2":
                                    thisPanel.InternalProgram02 = configItem.Value;
                                    break;
                                case "ProgramName3":
                                    thisPanel.InternalProgram03 = configItem.Value;
                                    break;
                                case "ProgramName4":
                                    thisPanel.InternalProgram04 = configItem.Value;
                                    break;
                                case "ProgramName5":
                                    thisPanel.InternalProgram05 = configItem.Value;
                                    break;
                                case "ProgramName6":
                                    thisPanel.InternalProgram06 = configItem.Value;
                                    break;
                                case "ProgramName7":
                                    thisPanel.InternalProgram07 = configItem.Value;
                                    break;
                                case "ProgramName8":
                                    thisPanel.InternalProgram08 = configItem.Value;
                                    break;
                                case "ProgramName9":
                                    thisPanel.InternalProgram09 = configItem.Value;
                                    break;
                                case "ProgramName10":
                                    thisPanel.InternalProgram10 = configItem.Value;
                                    break;
                                case "ProgramName11":
                                    thisPanel.InternalProgram11 = configItem.Value;
                                    break;
                                case "ProgramName12":
                                    thisPanel.InternalProgram12 = configItem.Value;
                                    break;
                                case "ProgramName13":
                                    thisPanel.InternalProgram13 = configItem.Value;
                                    break;
                                case "ProgramName14":
                                    thisPanel.InternalProgram14 = configItem.Value;
                                    break;
                                // Value.ToString() throws NullReferenceException when Value is
                                // null. Convert.ToInt32 throws FormatException for non-numeric
                                // text and OverflowException outside the Int32 range. In each case
                                // the exception ends the whole read, and every item after this one
                                // stays unapplied.
                                case "ManufacturerHoursAuthorized":
                                    thisPanel.ManufacturerHoursAuthorized = Convert.ToInt32(configItem.Value.ToString());
                                    break;
                                // Boolean items go through ConfigManager.IsTrue. For a flag to
                                // survive a write followed by a read, IsTrue must accept the text
                                // that m_YesNoFormatter writes for true in WriteConfigFile.
                                // VdSPanelValidate itself is written without any firmware gate.
                                case "VdSPanelValidate":
                                    thisPanel.VdSPanelValidate = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // SilenceAlarmTroubleOnTouch is written only for firmware V_2_08
                                // or later, or offline. Files from older connected panels leave
                                // this property unchanged.
                                case "SilenceAlarmTroubleOnTouch":
                                    thisPanel.SilenceAlarmTroubleOnTouch = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // Enumerated options are parsed by each type's
                                // ConvertFromConfigString helper. It is the counterpart of the
                                // ConvertToConfigString call that the writer uses for the same
                                // key. Any change to one helper's strings must be matched in the
                                // other.
                                case "DefaultSettingsSet":
                                    thisPanel.DefaultSettingsSet = DefaultSettingsSetOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                // The digit in each key from 1 to 7 selects ReportingOutputSet1 to
                                // ReportingOutputSet7 on LPRMiscOptions. For example,
                                // LineStatusRestoral3 lands on
                                // ReportingOutputSet3.LineStatusRestoral. All seven sets must
                                // already exist. The DefaultState and ReportableEvent keys are
                                // written only under the V_2_04 gate, whereas LineStatusRestoral
                                // keys are always written.
                                case "DefaultState1":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet1.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral1":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent1":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState2":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet2.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral2":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent2":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState3":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet3.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral3":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent3":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState4":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet4.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral4":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent4":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState5":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet5.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral5":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent5":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState6":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet6.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral6":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent6":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "DefaultState7":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet7.DefaultState = DefaultStateOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "LineStatusRestoral7":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral = LineStatusRestoralOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                case "ReportableEvent7":
                                    thisPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent = EventOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                // These four contact keys are written only for firmware V_2_09 or
                                // later, or offline. When they are absent, the properties keep
                                // their previous values.
                                case "ContactFax":
                                    thisPanel.ContactFax = configItem.Value;
                                    break;
                                case "ContactCity":
                                    thisPanel.ContactCity = configItem.Value;
                                    break;
                                case "ContactStreet":
                                    thisPanel.ContactStreet = configItem.Value;
                                    break;
                                case "ContactPostalCode":
                                    thisPanel.ContactPostalCode = configItem.Value;
                                    break;
                                // int.Parse is strict: null, non-numeric or out-of-range text
                                // throws and stops the read. For example, "30" gives 30, but "30s"
                                // throws FormatException. The writer emits all fourteen heartbeat
                                // and timeout values unconditionally with ToString. Under the same
                                // culture, those texts parse back with int.Parse.
                                case "HeartbeatTimeoutSeconds":
                                    thisPanel.HeartbeatTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "HeartbeatIntervalSeconds":
                                    thisPanel.HeartbeatIntervalSeconds = int.Parse(configItem.Value);
                                    break;
                                case "HeartbeatPanelTimeoutSeconds":
                                    thisPanel.HeartbeatPanelTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPHeartbeatTimeoutSeconds":
                                    thisPanel.PPPHeartbeatTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPHeartbeatIntervalSeconds":
                                    thisPanel.PPPHeartbeatIntervalSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPHeartbeatPanelTimeoutSeconds":
                                    thisPanel.PPPHeartbeatPanelTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "DatabaseTimeoutSeconds":
                                    thisPanel.DatabaseTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "ConnectionTimeoutSeconds":
                                    thisPanel.ConnectionTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "FirmwareUpdateTimeoutSeconds":
                                    thisPanel.FirmwareUpdateTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "ConfigUpdateTimeoutSeconds":
                                    thisPanel.ConfigUpdateTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPDatabaseTimeoutSeconds":
                                    thisPanel.PPPDatabaseTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPConnectionTimeoutSeconds":
                                    thisPanel.PPPConnectionTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPFirmwareUpdateTimeoutSeconds":
                                    thisPanel.PPPFirmwareUpdateTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                case "PPPConfigUpdateTimeoutSeconds":
                                    thisPanel.PPPConfigUpdateTimeoutSeconds = int.Parse(configItem.Value);
                                    break;
                                // These four flags are written only for firmware V_2_16 or later,
                                // or offline. The key
                                // AllowFirmwareUpdateOnlyWhenManufactureUserLoggedIn feeds
                                // SWUpdateWithManufacturerUserActive. The writer uses the same key
                                // and property pairing, so renaming either side alone breaks the
                                // round trip.
                                case "AreMandatoryEventsSupported":
                                    thisPanel.AreMandatoryEventsSupported = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "IsInternalTamperAlarmReported":
                                    thisPanel.IsInternalTamperAlarmReported = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "OnboardTamperTobeReported": 
                                    thisPanel.OnboardTamperTobeReported = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "AllowFirmwareUpdateOnlyWhenManufactureUserLoggedIn":
                                    thisPanel.SWUpdateWithManufacturerUserActive = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // AllowPanelEventReporting is always written and is parsed here by
                                // the options helper that matches the writer's converter.
                                case "AllowPanelEventReporting":
                                    thisPanel.AllowPanelEventReporting = PanelEventReportingOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                                // None of these keys changes thisPanel here. The item object
                                // itself is appended to the caller's package and handled there.
                                // The writer emits them only when IPC is enabled or no panel is
                                // connected. It writes the modem or ethernet keys only for a
                                // device that exists and that no receiver path uses, so any subset
                                // may appear in a given file.
                                case "ModemBaudRateForWirelessModem":
                                case "ModemTypeForWirelessModem":
                                case "ApnNameForWirelessModem":
                                case "UserNameForWirelessModem":
                                case "PasswordForWirelessModem":
                                case "IsPanelWideLDForWirelessModem":
                                case "Layer1TroubleTimerForWirelessModem":
                                case "SupportsDelayedTransmissionForWirelessModem":
                                case "IsPanelWideLDForEthernet":
                                case "Layer1TroubleTimerForEthernet":
                                case "SupportsDelayedTransmissionForEthernet":
                                case "IPReceiverForShutdownReporting":
                                    // overview screen none editable fields, post processing requirement detected
                                    postProcessingPackageForPanelCfg.AddItem(configItem);
                                    break;
                                // ForceArmFromKeyswitch is written for firmware V_2_20 and later,
                                // and EnableOII and ReactionlessInterface for V_2_22 and later, or
                                // offline. Older connected files simply lack these keys.
                                case "ForceArmFromKeyswitch":
                                    thisPanel.ForceArmFromKeyswitch = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "EnableOII":
                                    thisPanel.EnableOII = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "ReactionlessInterface":
                                    thisPanel.ReactionlessInterface = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // The value under the key EnableNonPerfectForwardSecrecy is stored
                                // unchanged in EnableForwardSecrecy. The writer writes that
                                // property back under the same key, so both sides must change
                                // together if either name changes. This key is written only for
                                // firmware V_2_24 or later, or offline, alongside
                                // GetCertificateIntervalSeconds.
                                case "EnableNonPerfectForwardSecrecy":
                                    thisPanel.EnableForwardSecrecy = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // Like the timeout values, this uses int.Parse, so non-numeric or
                                // out-of-range text throws instead of being skipped.
                                case "GetCertificateIntervalSeconds":
                                    thisPanel.GetCertificateIntervalSeconds = int.Parse(configItem.Value);
                                    break;
                                // EnableTLSv1_0 feeds AllowTLSv10 and is written only for firmware
                                // V_2_25 or later, or offline.
                                case "EnableTLSv1_0":
                                    thisPanel.AllowTLSv10 = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                // These two flags are stored on ValmemexSession.CurrentPanel, not
                                // on thisPanel, and the writer also reads them from CurrentPanel.
                                // They therefore follow the session panel even when a different
                                // panel object is passed in. Both are written only for firmware
                                // V_2_28 or later, or offline.
                                case "ReportLineNumber":
                                    ValmemexSession.CurrentPanel.ReportLineNumber = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "KeypadLogoPersit":
                                    ValmemexSession.CurrentPanel.KeypadLogoPersit = ConfigManager.IsTrue(configItem.Value);
                                    break;
                            }
                        }
                    }
                    break;
                // This package is a child of the root, so it is reached through the recursive
                // call. Only TimeZone is read. StartOfDayOffset, which the writer always emits as
                // a fixed value, is ignored here.
                case "TimeServicesCoordinator":
                    foreach (var item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            switch (configItem.Item)
                            {
                                case "TimeZone":
                                    // TimeZoneOptions.ConvertFromConfigString is the counterpart
                                    // of the ConvertToConfigString call that the writer uses for
                                    // this item.
                                    thisPanel.TimeZone = TimeZoneOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                            }
                        }
                    }
                    break;
                // Reached through recursion as a child of the root. Only
                // InstallerModeAutoTimeOutHours is read. The StandbyInstallerSwitch and
                // GreenWatchdogLED items, which the writer fills from ConfigConstants, are not
                // copied onto the panel.
                case "StandbyInstallerCoordinator":
                    foreach (var item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            switch (configItem.Item)
                            {
                                case "InstallerModeAutoTimeOutHours":
                                    // Convert.ToInt32 on Value.ToString() throws on null,
                                    // non-numeric or out-of-range text, ending the read as it does
                                    // for ManufacturerHoursAuthorized. The writer emits this key
                                    // only under the V_2_04 gate.
                                    thisPanel.InstallerModeTimeOut = Convert.ToInt32(configItem.Value.ToString());
                                    break;
                            }
                        }
                    }
                    break;
            }
            // Runs for every package, whatever its Type, after that package's own items are
            // handled. This makes the walk depth-first. For example, all root items are applied
            // before TimeServicesCoordinator is visited and sets TimeZone. The same panel and
            // post-processing package are passed down unchanged, and the recursion goes as deep as
            // packages are nested in the file.
            foreach (var item in configPackage.Items)
            {
                // The is-check skips plain items, which were handled by the switch above. The
                // as-cast that follows it always yields a non-null package.
                if (item is ConfigPackage)
                    ReadConfigPackage(thisPanel, item as ConfigPackage, postProcessingPackageForPanelCfg);
            }
        }

        /// <summary>
        /// Read the config package after the user database was received.
        /// </summary>
        /// <param name="thisPanel"></param>
        /// <param name="outputPath"></param>
        public static void ReadConfigPackagesAfterUserDBReceived(MapSecurityPanel thisPanel, string outputPath)
        {
            // The file is deserialized again rather than reusing the tree from ReadConfigFile, so
            // it must still exist at outputPath when this runs. The same cast applies, and an
            // object of another type throws InvalidCastException.
            GS_Config_File panelConfigurationFile = (GS_Config_File)Ixdalin.Utilities.XML.XmlUtility.Deserialize(typeof(GS_Config_File), Path.Combine(outputPath, PanelCfgManager.OutputFile));

            // Only the root package's own items are examined, and there is no recursion. The user
            // supervision keys are found only when they sit directly in a root of Type
            // Panel_Component_Manager, which is where WriteConfigFile puts them. Any other root
            // Type makes this method do nothing.
            switch (panelConfigurationFile.ConfigPackage.Type)
            {
                case "Panel_Component_Manager":
                    foreach (var item in panelConfigurationFile.ConfigPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            // The digit in each key from 1 to 5 selects
                            // PanelRootDevice.UserSupervisionDevice1 to UserSupervisionDevice5.
                            // Each device must already exist, because it is dereferenced without a
                            // check, whereas the writer skips a null device. All other keys,
                            // including every panel-wide key that ReadConfigPackage handles, fall
                            // through untouched.
                            switch (configItem.Item)
                            {
                                case "IsPanelWideLDForUserLD1":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice1.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "SupervisionTimerForUserLD1":
                                    // TryParse keeps the existing DiagnosticTime when the text is
                                    // not an Int32. For example, "60" sets 60, while an empty
                                    // string leaves the old value. The writer stores
                                    // DiagnosticTime under this SupervisionTimer key, so the names
                                    // differ but pair up.
                                    int supervisionTime1 = 0;
                                    if (Int32.TryParse(configItem.Value, out supervisionTime1))
                                        thisPanel.PanelRootDevice.UserSupervisionDevice1.DiagnosticTime = supervisionTime1;
                                    break;
                                case "SupportsDelayedTransmissionForUserLD1":
                                    // The IsTrue result is turned into YesNoTypes.Yes or
                                    // YesNoTypes.No. Any text that IsTrue does not accept
                                    // therefore becomes No rather than keeping the previous
                                    // setting.
                                    thisPanel.PanelRootDevice.UserSupervisionDevice1.SupportsDelayedTransmission = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "NameForUserLD1":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice1.Name = configItem.Value;
                                    break;
                                // The user is found by exact, case-sensitive string equality
                                // between UserLoginIdString and the item's text. This lookup is
                                // why the session panel's PanelUserListPP must be filled before
                                // this method runs. The writer omits this key when a device has no
                                // AssociatedUser, so such a device has no item to read.
                                case "AssociatedUserForUserLD1":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice1.AssociatedUser =
                                        ValmemexSession.CurrentPanel.PanelUserListPP.Find(user => user.UserLoginIdString == configItem.Value);
                                    break;
                                // The reporting number is assigned only when the text parses as an
                                // Int32; otherwise the device keeps its current number.
                                case "DeviceReportingNumberForUserLD1":
                                    int number1 = 0;
                                    if (Int32.TryParse(configItem.Value, out number1))
                                    {
                                        thisPanel.PanelRootDevice.UserSupervisionDevice1.DeviceReportingNumber = number1;
                                    }
                                    break;
                                // Devices 2 to 5 repeat the device 1 pattern with only the digit
                                // and target device changed. A change to one block must be copied
                                // to all five here and to the matching five blocks in
                                // WriteConfigFile.
                                case "IsPanelWideLDForUserLD2":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice2.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "SupervisionTimerForUserLD2":
                                    int supervisionTime2 = 0;
                                    if (Int32.TryParse(configItem.Value, out supervisionTime2))
                                        thisPanel.PanelRootDevice.UserSupervisionDevice2.DiagnosticTime = supervisionTime2;
                                    break;
                                case "SupportsDelayedTransmissionForUserLD2":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice2.SupportsDelayedTransmission = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "NameForUserLD2":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice2.Name = configItem.Value;
                                    break;
                                case "AssociatedUserForUserLD2":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice2.AssociatedUser =
                                        ValmemexSession.CurrentPanel.PanelUserListPP.Find(user => user.UserLoginIdString == configItem.Value);
                                    break;
                                case "DeviceReportingNumberForUserLD2":
                                    int number2 = 0;
                                    if (Int32.TryParse(configItem.Value, out number2))
                                    {
                                        thisPanel.PanelRootDevice.UserSupervisionDevice2.DeviceReportingNumber = number2;
                                    }
                                    break;
                                case "IsPanelWideLDForUserLD3":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice3.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "SupervisionTimerForUserLD3":
                                    int supervisionTime3 = 0;
                                    if (Int32.TryParse(configItem.Value, out supervisionTime3))
                                        thisPanel.PanelRootDevice.UserSupervisionDevice3.DiagnosticTime = supervisionTime3;
                                    break;
                                case "SupportsDelayedTransmissionForUserLD3":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice3.SupportsDelayedTransmission = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "NameForUserLD3":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice3.Name = configItem.Value;
                                    break;
                                case "AssociatedUserForUserLD3":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice3.AssociatedUser =
                                        ValmemexSession.CurrentPanel.PanelUserListPP.Find(user => user.UserLoginIdString == configItem.Value);
                                    break;
                                case "DeviceReportingNumberForUserLD3":
                                    int number3 = 0;
                                    if (Int32.TryParse(configItem.Value, out number3))
                                    {
                                        thisPanel.PanelRootDevice.UserSupervisionDevice3.DeviceReportingNumber = number3;
                                    }
                                    break;
                                case "IsPanelWideLDForUserLD4":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice4.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "SupervisionTimerForUserLD4":
                                    int supervisionTime4 = 0;
                                    if (Int32.TryParse(configItem.Value, out supervisionTime4))
                                        thisPanel.PanelRootDevice.UserSupervisionDevice4.DiagnosticTime = supervisionTime4;
                                    break;
                                case "SupportsDelayedTransmissionForUserLD4":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice4.SupportsDelayedTransmission = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "NameForUserLD4":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice4.Name = configItem.Value;
                                    break;
                                case "AssociatedUserForUserLD4":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice4.AssociatedUser =
                                        ValmemexSession.CurrentPanel.PanelUserListPP.Find(user => user.UserLoginIdString == configItem.Value);
                                    break;
                                case "DeviceReportingNumberForUserLD4":
                                    int number4 = 0;
                                    if (Int32.TryParse(configItem.Value, out number4))
                                    {
                                        thisPanel.PanelRootDevice.UserSupervisionDevice4.DeviceReportingNumber = number4;
                                    }
                                    break;
                                case "IsPanelWideLDForUserLD5":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice5.PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "SupervisionTimerForUserLD5":
                                    int supervisionTime5 = 0;
                                    if (Int32.TryParse(configItem.Value, out supervisionTime5))
                                        thisPanel.PanelRootDevice.UserSupervisionDevice5.DiagnosticTime = supervisionTime5;
                                    break;
                                case "SupportsDelayedTransmissionForUserLD5":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice5.SupportsDelayedTransmission = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "NameForUserLD5":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice5.Name = configItem.Value;
                                    break;
                                case "AssociatedUserForUserLD5":
                                    thisPanel.PanelRootDevice.UserSupervisionDevice5.AssociatedUser =
                                        ValmemexSession.CurrentPanel.PanelUserListPP.Find(user => user.UserLoginIdString == configItem.Value);
                                    break;
                                case "DeviceReportingNumberForUserLD5":
                                    int number5 = 0;
                                    if (Int32.TryParse(configItem.Value, out number5))
                                    {
                                        thisPanel.PanelRootDevice.UserSupervisionDevice5.DeviceReportingNumber = number5;
                                    }
                                    break;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the config file.
        /// </summary>
        /// <param name="thisPanel">The panel.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="valmemexVersion">The application version.</param>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
            // The root package. The reader's "Panel_Component_Manager" case keys on this type
            // name. valmemexVersion is recorded in the header as text.
            ConfigPackage panel_PackageManager = ConfigWriterHelper.HeaderPackage("Panel_Component_Manager",
                "Panel Component Manager", "0.1.1", true, 100, 10, true, false, valmemexVersion.ToString());

            // Root items are appended in call order, and that order carries into the file. The
            // reader matches by name, not position. Text properties are passed straight through.
            // Numbers are written with ToString under the current culture, and the reader parses
            // them back with TryParse, int.Parse or Convert.ToInt32 depending on the key.
            panel_PackageManager.AddItem(new VALMEMEXItem("ContactName", thisPanel.ContactName));
            panel_PackageManager.AddItem(new VALMEMEXItem("ContactPhoneNumber", thisPanel.ContactPhoneNumber));
            panel_PackageManager.AddItem(new VALMEMEXItem("ContactEmailAddress", thisPanel.ContactEmailAddress));
            panel_PackageManager.AddItem(new VALMEMEXItem("ContractNumber", thisPanel.ContractNumber));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressFirstLine", thisPanel.Address.FirstAddressLine));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressSecondLine", thisPanel.Address.SecondAddressLine));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressThirdLine", thisPanel.Address.ThirdAddressLine));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressCity", thisPanel.Address.City));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressState", thisPanel.Address.State));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressPostalCode", thisPanel.Address.PostalCode));
            panel_PackageManager.AddItem(new VALMEMEXItem("AddressCountry", thisPanel.Address.Country));
            // DuressPinOffset and LastAreaNumber are written unconditionally. The reader uses
            // TryParse for both, so even an unexpected text leaves the panel's value intact on
            // read.
            panel_PackageManager.AddItem(new VALMEMEXItem("DuressPinOffset", thisPanel.DuressPinOffset.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("LastAreaNumber", thisPanel.LastAreaNumber.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PanelDescription", thisPanel.Description));
            // internal program not supported for older firmware
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_04) || !ValmemexSession.Connected)
            {
                // This gate also covers the DefaultState and ReportableEvent items below. With a
                // connected panel older than V_2_04, none of these 28 items is written: 14 program
                // names, 7 DefaultState and 7 ReportableEvent. When no panel is connected, all of
                // them are written.
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName1", thisPanel.InternalProgram01));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName2", thisPanel.InternalProgram02));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName3", thisPanel.InternalProgram03));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName4", thisPanel.InternalProgram04));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName5", thisPanel.InternalProgram05));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName6", thisPanel.InternalProgram06));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName7", thisPanel.InternalProgram07));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName8", thisPanel.InternalProgram08));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName9", thisPanel.InternalProgram09));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName10", thisPanel.InternalProgram10));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName11", thisPanel.InternalProgram11));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName12", thisPanel.InternalProgram12));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName13", thisPanel.InternalProgram13));
                panel_PackageManager.AddItem(new VALMEMEXItem("ProgramName14", thisPanel.InternalProgram14));
                // Reporting Operations
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState1",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet1.DefaultState)));
                // Each ReportingOutputSetN contributes a DefaultState and a ReportableEvent item,
                // converted by the same option helpers whose ConvertFromConfigString counterparts
                // the reader uses for those keys.
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent1",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState2",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet2.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent2",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState3",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet3.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent3",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState4",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet4.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent4",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState5",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet5.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent5",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState6",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet6.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent6",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent)));
                panel_PackageManager.AddItem(new VALMEMEXItem("DefaultState7",
                    DefaultStateOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet7.DefaultState)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportableEvent7",
                    EventOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent)));
            }
            // Reporting Controls
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral1",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral)));
            // All seven LineStatusRestoral items are written outside any firmware gate. Every file
            // carries them, unlike the DefaultState and ReportableEvent items of the same sets.
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral2",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral)));
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral3",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral)));
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral4",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral)));
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral5",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral)));
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral6",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral)));
            panel_PackageManager.AddItem(new VALMEMEXItem("LineStatusRestoral7",
                LineStatusRestoralOptions.ConvertToConfigString(thisPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral)));
            // ManufacturerHoursAuthorized is always written as integer text. The reader converts
            // it with Convert.ToInt32, which throws on anything that is not an integer.
            panel_PackageManager.AddItem(new VALMEMEXItem("ManufacturerHoursAuthorized",
                thisPanel.ManufacturerHoursAuthorized.ToString()));
            // The flag becomes text through m_YesNoFormatter and the YES/NO format, and the reader
            // turns it back with ConfigManager.IsTrue. It is written for every firmware version.
            panel_PackageManager.AddItem(new VALMEMEXItem("VdSPanelValidate",
                String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.VdSPanelValidate)));
            // For example, a connected V_2_07 panel gets no SilenceAlarmTroubleOnTouch item, and
            // reading such a file leaves that property unchanged. V_2_08 and later, or offline,
            // include it.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_08) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("SilenceAlarmTroubleOnTouch",
                    String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.SilenceAlarmTroubleOnTouch)));
            }
            // DefaultSettingsSet is written for every firmware version through its options
            // converter, which the reader reverses with ConvertFromConfigString.
            panel_PackageManager.AddItem(new VALMEMEXItem("DefaultSettingsSet",
                DefaultSettingsSetOptions.ConvertToConfigString(thisPanel.DefaultSettingsSet)));
            // The trigger response map is a child package of the root. It is built only from fixed
            // strings passed to ConfigWriterHelper.DetectableTriggerPackage and does not depend on
            // the panel. ReadConfigPackage has no case for this Type, so nothing in it is read
            // back.
            ConfigPackage panel_TriggerResponseMap = new ConfigPackage("TriggerResponseMap", 
                "Trigger Response Map", "0.1.1");
            panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_INVALID_PANEL_DATE", 
                "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21490", "21490"));
            panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_STANDBY_INSTALLER_MODE", 
                "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21430", "21430"));
            panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_TIME_CHANGE_BY_USER", 
                "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21450", "21450"));
            panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_TIME_CHANGE_BY_SYSTEM", 
                "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21460", "21460"));
            panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_START_OF_DAY",
                "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21540", "21540"));
            // T_TIME_CHANGE_BY_RECEIVER is added only for firmware V_2_26 or later, or offline.
            // The other five triggers are always present.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_26) || !ValmemexSession.Connected)
            {
                panel_TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_TIME_CHANGE_BY_RECEIVER",
                    "TM_STANDARD", "TYPE_SYSTEM", "Standard", "22020", "22020"));
            }
            // Child packages are added to the root's Items list between its plain items. The
            // serialized root therefore mixes items and packages, which the reader separates by
            // type-checking each entry.
            panel_PackageManager.AddItem(panel_TriggerResponseMap);

            // This package uses ConfigItem entries rather than VALMEMEXItem. The reader reaches it
            // only through recursion.
            ConfigPackage panel_TimeServicesCoordinator = new ConfigPackage("TimeServicesCoordinator",
                "Time Services Coordinator", "0.1.1");
            // StartOfDayOffset is written as the fixed text "5" whatever the panel holds. The
            // reader has no case for it.
            panel_TimeServicesCoordinator.AddItem(new ConfigItem("StartOfDayOffset", "5"));
            panel_TimeServicesCoordinator.AddItem(new ConfigItem("TimeZone", 
                TimeZoneOptions.ConvertToConfigString(thisPanel.TimeZone)));
            panel_PackageManager.AddItem(panel_TimeServicesCoordinator);

            // VersionCoordinator is always added, but its AccountName item appears only for
            // firmware V_2_30 or later, or offline. Otherwise the package is written empty. The
            // value comes from the session panel's PanelConfigurationName, not from thisPanel.
            ConfigPackage panel_VersionCoordinator = new ConfigPackage("VersionCoordinator", 
                "Version Coordinator", "0.1.1");
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_30) || !ValmemexSession.Connected)
            {
                panel_VersionCoordinator.AddItem(new ConfigItem(
                    "AccountName", ValmemexSession.CurrentPanel.PanelConfigurationName));
            }
            panel_PackageManager.AddItem(panel_VersionCoordinator);

            // SilentModeCoordinator, StatisticsCoordinator, DiagnosticsCoordinator and
            // IntegrityCoordinator are written with no items. The reader only recurses into them.
            ConfigPackage panel_SilentModeCoordinator = new ConfigPackage("SilentModeCoordinator", 
                "SAC", "0.1.1");
            panel_PackageManager.AddItem(panel_SilentModeCoordinator);

            ConfigPackage panel_StatisticsCoordinator = new ConfigPackage("StatisticsCoordinator", 
                "Statistics Coordinator", "0.1.1");
            panel_PackageManager.AddItem(panel_StatisticsCoordinator);

            // The switch and LED identifiers are taken from ConfigConstants, not from the panel.
            // InstallerModeAutoTimeOutHours is added only under the V_2_04 gate, which also
            // decides in ReadConfigFile whether default reporting objects are created.
            ConfigPackage panel_StandbyInstallerCoordinator = new ConfigPackage("StandbyInstallerCoordinator", 
                "StandbyIns - Installer Coordinator", "0.1.1");
            panel_StandbyInstallerCoordinator.AddItem(new ConfigItem("StandbyInstallerSwitch", 
                ConfigConstants.InstallerSwitchSIID.ToString()));
            panel_StandbyInstallerCoordinator.AddItem(new ConfigItem("GreenWatchdogLED", 
                ConfigConstants.GreenLedSIID.ToString()));
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_04) || !ValmemexSession.Connected)
            {
                panel_StandbyInstallerCoordinator.AddItem(new ConfigItem("InstallerModeAutoTimeOutHours",
                    thisPanel.InstallerModeTimeOut.ToString()));
            }
            panel_PackageManager.AddItem(panel_StandbyInstallerCoordinator);

            ConfigPackage panel_DiagnosticsCoordinator = new ConfigPackage("DiagnosticsCoordinator", 
                "Diagnostics Coordinator", "0.1.1");
            panel_PackageManager.AddItem(panel_DiagnosticsCoordinator);

            ConfigPackage panel_IntegrityCoordinator = new ConfigPackage("IntegrityCoordinator", 
                "Integrity Coordinator", "0.1.1");
            panel_PackageManager.AddItem(panel_IntegrityCoordinator);

            ConfigPackage panel_TimeGroupService = new ConfigPackage("TimeGroupService", 
                "Time Group Service", "0.1.1");
            // TimeGroupService is written with a fixed SIID string and no items. The reader does
            // not read it back.
            panel_TimeGroupService.SIID = "0.0.Group.200.100";
            panel_PackageManager.AddItem(panel_TimeGroupService);

            // BlockingTimeCoordinator is an empty child package added only for firmware V_2_07 or
            // later, or offline.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_07) || !ValmemexSession.Connected)
            {
                ConfigPackage panel_BlockingTimeCoordinator = new ConfigPackage("BlockingTimeCoordinator", 
                    "Blocking Time Coordinator", "0.1.1");
                panel_PackageManager.AddItem(panel_BlockingTimeCoordinator);
            }

            // These contact items come after the child packages in the root's list. The reader
            // does not depend on position, so they are still matched by name.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_09) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("ContactFax", thisPanel.ContactFax));
                panel_PackageManager.AddItem(new VALMEMEXItem("ContactCity", thisPanel.ContactCity));
                panel_PackageManager.AddItem(new VALMEMEXItem("ContactStreet", thisPanel.ContactStreet));
                panel_PackageManager.AddItem(new VALMEMEXItem("ContactPostalCode", thisPanel.ContactPostalCode));
            }

            // All fourteen heartbeat and timeout values are written unconditionally as integer
            // text. The reader parses each with int.Parse, so any non-integer text placed in these
            // items would stop a later read.
            panel_PackageManager.AddItem(new VALMEMEXItem("HeartbeatTimeoutSeconds", thisPanel.HeartbeatTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("HeartbeatIntervalSeconds", thisPanel.HeartbeatIntervalSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("HeartbeatPanelTimeoutSeconds", thisPanel.HeartbeatPanelTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPHeartbeatTimeoutSeconds", thisPanel.PPPHeartbeatTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPHeartbeatIntervalSeconds", thisPanel.PPPHeartbeatIntervalSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPHeartbeatPanelTimeoutSeconds", thisPanel.PPPHeartbeatPanelTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("DatabaseTimeoutSeconds", thisPanel.DatabaseTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("ConnectionTimeoutSeconds", thisPanel.ConnectionTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("FirmwareUpdateTimeoutSeconds", thisPanel.FirmwareUpdateTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("ConfigUpdateTimeoutSeconds", thisPanel.ConfigUpdateTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPDatabaseTimeoutSeconds", thisPanel.PPPDatabaseTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPConnectionTimeoutSeconds", thisPanel.PPPConnectionTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPFirmwareUpdateTimeoutSeconds", thisPanel.PPPFirmwareUpdateTimeoutSeconds.ToString()));
            panel_PackageManager.AddItem(new VALMEMEXItem("PPPConfigUpdateTimeoutSeconds", thisPanel.PPPConfigUpdateTimeoutSeconds.ToString()));

            // The four reporting and firmware-update flags are included only for firmware V_2_16
            // or later, or offline. The last one is written under a key that differs from its
            // property name.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_16) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("AreMandatoryEventsSupported",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.AreMandatoryEventsSupported)));
                panel_PackageManager.AddItem(new VALMEMEXItem("IsInternalTamperAlarmReported",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.IsInternalTamperAlarmReported)));
                panel_PackageManager.AddItem(new VALMEMEXItem("OnboardTamperTobeReported",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.OnboardTamperTobeReported)));
                panel_PackageManager.AddItem(new VALMEMEXItem("AllowFirmwareUpdateOnlyWhenManufactureUserLoggedIn",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.SWUpdateWithManufacturerUserActive)));
            }

            // AllowPanelEventReporting is written for every firmware version through its options
            // converter.
            panel_PackageManager.AddItem(new VALMEMEXItem("AllowPanelEventReporting",
                PanelEventReportingOptions.ConvertToConfigString(thisPanel.AllowPanelEventReporting)));


            // IPC
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected)
            {
                // The enclosing block depends on IPC being enabled on the session panel, or
                // offline, not on firmware version. Modem items are written only when a
                // ModemDevice exists and no receiver on the session panel uses a wireless modem
                // path. For example, with one such receiver, Count is 1 and the block is skipped.
                // The reader then finds no modem keys to pass to post-processing.
                if (thisPanel.PanelRootDevice.ModemDevice != null
                    && ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count <= 0)
                {
                    // The baud rate goes through WirelessModemBaudRateOptions.ConvertToString and
                    // an extra ToString. The modem type uses a ConvertToConfigString helper
                    // instead.
                    panel_PackageManager.AddItem(new VALMEMEXItem("ModemBaudRateForWirelessModem",
                        WirelessModemBaudRateOptions.ConvertToString(thisPanel.PanelRootDevice.ModemDevice.ModemBaudRate).ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("ModemTypeForWirelessModem",
                        WirelessModemTypeOptions.ConvertToConfigString(thisPanel.PanelRootDevice.ModemDevice.ModemType)));
                    // ApnName, UserName and Password are each left out when null or empty. A file
                    // cannot distinguish an empty value from one that was never set. The other
                    // modem items are always written inside this block.
                    if (!string.IsNullOrEmpty(thisPanel.PanelRootDevice.ModemDevice.ApnName))
                        panel_PackageManager.AddItem(new VALMEMEXItem("ApnNameForWirelessModem",
                            thisPanel.PanelRootDevice.ModemDevice.ApnName));
                    if (!string.IsNullOrEmpty(thisPanel.PanelRootDevice.ModemDevice.UserName))
                        panel_PackageManager.AddItem(new VALMEMEXItem("UserNameForWirelessModem",
                            thisPanel.PanelRootDevice.ModemDevice.UserName));
                    if (!string.IsNullOrEmpty(thisPanel.PanelRootDevice.ModemDevice.Password))
                        panel_PackageManager.AddItem(new VALMEMEXItem("PasswordForWirelessModem",
                            thisPanel.PanelRootDevice.ModemDevice.Password));
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsUSBModem",
                         String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.ModemDevice.IsUSBModem)));
                    // SimPin is written only when it is not exactly the string "0000". A null
                    // SimPin also differs from that string and is passed on as is.
                    if (thisPanel.PanelRootDevice.ModemDevice.SimPin != "0000")
                        panel_PackageManager.AddItem(new VALMEMEXItem("SimPin",
                                    thisPanel.PanelRootDevice.ModemDevice.SimPin));
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForWirelessModem",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.ModemDevice.PanelWideLD)));
                    // The modem's DiagnosticTime is written under the Layer1TroubleTimer key. For
                    // user supervision devices, the same property goes under SupervisionTimer.
                    panel_PackageManager.AddItem(new VALMEMEXItem("Layer1TroubleTimerForWirelessModem",
                        thisPanel.PanelRootDevice.ModemDevice.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForWirelessModem",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.ModemDevice.SupportsDelayedTransmission)));
                }
                // The ethernet items follow the same rule as the modem items. They are written
                // only when an EthernetDevice exists and no receiver on the session panel uses an
                // ethernet path.
                if (thisPanel.PanelRootDevice.EthernetDevice != null
                    && ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count <= 0)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForEthernet",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.EthernetDevice.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("Layer1TroubleTimerForEthernet",
                        thisPanel.PanelRootDevice.EthernetDevice.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForEthernet",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.EthernetDevice.SupportsDelayedTransmission)));
                }
                // Both IPCommunicator and its IPReceiverForShutdownReporting must be non-null. The
                // item carries that receiver's SIID, which the reader passes on for
                // post-processing unchanged.
                if (ValmemexSession.CurrentPanel.IPCommunicator != null
                    && ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IPReceiverForShutdownReporting",
                        ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting.SIID));
                }
            }

            // ForceArmFromKeyswitch is included for firmware V_2_20 or later, or offline.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_20) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("ForceArmFromKeyswitch",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.ForceArmFromKeyswitch)));
            }

            // The V_2_22 gate covers EnableOII, ReactionlessInterface and all five user
            // supervision devices. A connected panel below V_2_22 therefore gets no user LD items,
            // and ReadConfigPackagesAfterUserDBReceived finds nothing to apply.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_22) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("EnableOII",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.EnableOII)));
                panel_PackageManager.AddItem(new VALMEMEXItem("ReactionlessInterface",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.ReactionlessInterface)));
                // Each device is written only if it exists. It yields six items, or five when it
                // has no AssociatedUser. The user is stored by UserLoginIdString so the reader can
                // match it back against PanelUserListPP. For example, device 1 present with a user
                // and device 2 absent gives six LD1 items and no LD2 items.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice1 != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForUserLD1",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice1.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupervisionTimerForUserLD1",
                        thisPanel.PanelRootDevice.UserSupervisionDevice1.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForUserLD1",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice1.SupportsDelayedTransmission)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("NameForUserLD1", thisPanel.PanelRootDevice.UserSupervisionDevice1.Name));
                    if (thisPanel.PanelRootDevice.UserSupervisionDevice1.AssociatedUser != null)
                        panel_PackageManager.AddItem(new VALMEMEXItem("AssociatedUserForUserLD1", thisPanel.PanelRootDevice.UserSupervisionDevice1.AssociatedUser.UserLoginIdString));
                    panel_PackageManager.AddItem(new VALMEMEXItem("DeviceReportingNumberForUserLD1", thisPanel.PanelRootDevice.UserSupervisionDevice1.DeviceReportingNumber.ToString()));
                }
                // Devices 2 to 5 repeat the device 1 block with only the digit changed. They must
                // stay in step with each other and with the reader's key names.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice2 != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForUserLD2",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice2.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupervisionTimerForUserLD2",
                        thisPanel.PanelRootDevice.UserSupervisionDevice2.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForUserLD2",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice2.SupportsDelayedTransmission)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("NameForUserLD2", thisPanel.PanelRootDevice.UserSupervisionDevice2.Name));
                    if (thisPanel.PanelRootDevice.UserSupervisionDevice2.AssociatedUser != null)
                        panel_PackageManager.AddItem(new VALMEMEXItem("AssociatedUserForUserLD2", thisPanel.PanelRootDevice.UserSupervisionDevice2.AssociatedUser.UserLoginIdString));
                    panel_PackageManager.AddItem(new VALMEMEXItem("DeviceReportingNumberForUserLD2", thisPanel.PanelRootDevice.UserSupervisionDevice2.DeviceReportingNumber.ToString()));
                }
                if (thisPanel.PanelRootDevice.UserSupervisionDevice3 != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForUserLD3",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice3.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupervisionTimerForUserLD3",
                        thisPanel.PanelRootDevice.UserSupervisionDevice3.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForUserLD3",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice3.SupportsDelayedTransmission)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("NameForUserLD3", thisPanel.PanelRootDevice.UserSupervisionDevice3.Name));
                    if (thisPanel.PanelRootDevice.UserSupervisionDevice3.AssociatedUser != null)
                        panel_PackageManager.AddItem(new VALMEMEXItem("AssociatedUserForUserLD3", thisPanel.PanelRootDevice.UserSupervisionDevice3.AssociatedUser.UserLoginIdString));
                    panel_PackageManager.AddItem(new VALMEMEXItem("DeviceReportingNumberForUserLD3", thisPanel.PanelRootDevice.UserSupervisionDevice3.DeviceReportingNumber.ToString()));
                }
                if (thisPanel.PanelRootDevice.UserSupervisionDevice4 != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForUserLD4",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice4.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupervisionTimerForUserLD4",
                        thisPanel.PanelRootDevice.UserSupervisionDevice4.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForUserLD4",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice4.SupportsDelayedTransmission)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("NameForUserLD4", thisPanel.PanelRootDevice.UserSupervisionDevice4.Name));
                    if (thisPanel.PanelRootDevice.UserSupervisionDevice4.AssociatedUser != null)
                        panel_PackageManager.AddItem(new VALMEMEXItem("AssociatedUserForUserLD4", thisPanel.PanelRootDevice.UserSupervisionDevice4.AssociatedUser.UserLoginIdString));
                    panel_PackageManager.AddItem(new VALMEMEXItem("DeviceReportingNumberForUserLD4", thisPanel.PanelRootDevice.UserSupervisionDevice4.DeviceReportingNumber.ToString()));
                }
                if (thisPanel.PanelRootDevice.UserSupervisionDevice5 != null)
                {
                    panel_PackageManager.AddItem(new VALMEMEXItem("IsPanelWideLDForUserLD5",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice5.PanelWideLD)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupervisionTimerForUserLD5",
                        thisPanel.PanelRootDevice.UserSupervisionDevice5.DiagnosticTime.ToString()));
                    panel_PackageManager.AddItem(new VALMEMEXItem("SupportsDelayedTransmissionForUserLD5",
                        String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.PanelRootDevice.UserSupervisionDevice5.SupportsDelayedTransmission)));
                    panel_PackageManager.AddItem(new VALMEMEXItem("NameForUserLD5", thisPanel.PanelRootDevice.UserSupervisionDevice5.Name));
                    if (thisPanel.PanelRootDevice.UserSupervisionDevice5.AssociatedUser != null)
                        panel_PackageManager.AddItem(new VALMEMEXItem("AssociatedUserForUserLD5", thisPanel.PanelRootDevice.UserSupervisionDevice5.AssociatedUser.UserLoginIdString));
                    panel_PackageManager.AddItem(new VALMEMEXItem("DeviceReportingNumberForUserLD5", thisPanel.PanelRootDevice.UserSupervisionDevice5.DeviceReportingNumber.ToString()));
                }
            }

            // The forward secrecy flag and certificate interval are included for firmware V_2_24
            // or later, or offline. The reader parses the interval with int.Parse.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_24) || !ValmemexSession.Connected)
            {
                panel_PackageManager.AddItem(new VALMEMEXItem("EnableNonPerfectForwardSecrecy",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.EnableForwardSecrecy)));
                panel_PackageManager.AddItem(new VALMEMEXItem("GetCertificateIntervalSeconds", thisPanel.GetCertificateIntervalSeconds.ToString()));
            }

            // EnableTLSv1_0 is included for firmware V_2_25 or later, or offline, and the reader
            // stores it in AllowTLSv10.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_25) || !ValmemexSession.Connected)
            {        
                panel_PackageManager.AddItem(new VALMEMEXItem("EnableTLSv1_0",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.AllowTLSv10)));      
            }

            // Both flags are read from the session panel, not thisPanel, which matches where the
            // reader stores them. They are included for firmware V_2_28 or later, or offline.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V_2_28) || !ValmemexSession.Connected)
            {        
                panel_PackageManager.AddItem(new VALMEMEXItem("ReportLineNumber",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.ReportLineNumber)));      
                panel_PackageManager.AddItem(new VALMEMEXItem("KeypadLogoPersit",
                     String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.KeypadLogoPersit)));      
            }

            // The file object only wraps the root package, and everything written is reachable
            // from panel_PackageManager.
            GS_Config_File panelConfigurationFile = new GS_Config_File();

            panelConfigurationFile.ConfigPackage = panel_PackageManager;

            // Writes to the same outputPath and OutputFile path that both read methods open. The
            // file produced here is the one ReadConfigFile and
            // ReadConfigPackagesAfterUserDBReceived load next.
            Ixdalin.Utilities.XML.XmlUtility.Serialize(panelConfigurationFile, Path.Combine(outputPath, PanelCfgManager.OutputFile));
        }
    }
}
