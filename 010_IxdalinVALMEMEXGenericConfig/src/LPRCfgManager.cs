/*
 * Converts between the panel's logging, printing and reporting settings and an XML config file
 * made of nested ConfigPackage trees. ReadConfigFile resets the panel's events, deserializes the
 * file and hands the root to ReadConfigPackage, which walks the tree recursively and applies
 * LoggingEvent, PrintingDestination and IPCommunicator packages to the panel. WriteConfigFile runs
 * the other way: it deserializes a template, lets CreateLPRPackage fill in or prune every package
 * from ValmemexSession.CurrentPanel, then runs the non-silent overwrite, reporting-destination, IP
 * communicator and S1S steps before serializing. Both directions share the nine ReportingEvents
 * slots and seven ReportingOutputSet entries through small get/set helpers. The write walk also
 * keeps state in the static fields lprPackage and defaultfilePackage.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.Utilities.XML;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Static only. The two package fields below are not passed between methods but persist between
    /// calls, and they are reassigned by WriteConfigFile and CreateLPRPackage, so a write depends
    /// on them being set in the right order during the recursive walk.
    /// </summary>
    public static class LPRCfgManager
    {
        /// <summary>
        /// Silent holdup package names as they appear in the template's ConfigPackage.Name.
        /// OverwriteHoldUpPackageDataForNonSilent uses these three as the sources whose values it
        /// copies into the non-silent packages.
        /// </summary>
        const string HOLDUP_ALARM = "Holdup Alarm";
        const string HOLDUP_ALARM_ACKNOWLEDGE = "Holdup Alarm Acknowledge";
        const string HOLDUP_ALARM_RESTORAL = "Holdup Alarm Restoral";

        /// <summary>
        /// Non-silent holdup package names. CreateLPRPackage removes each of these from lprPackage
        /// when its matching event is missing or not logged, and the first three are also the
        /// targets of the silent-to-non-silent copy in WriteConfigFile.
        /// </summary>
        const string HOLDUP_NON_SILENT_ALARM                = "Holdup Non Silent Alarm";
        const string HOLDUP_NON_SILENT_ALARM_ACK            = "Holdup Non Silent Alarm Ack";
        const string HOLDUP_NON_SILENT_ALARM_RESTORAL       = "Holdup Non Silent Alarm Restoral";
        /// <summary>
        /// These five names are only checked for removal in CreateLPRPackage; no silent counterpart
        /// is copied into them, so their values come from the normal event filling or stay as in
        /// the template.
        /// </summary>
        const string HOLDUP_NON_SILENT_ALARM_RNACK          = "Holdup NonSilentAlarm RNack";            // NonSilent Reporting                      
        const string HOLDUP_NON_SILENT_ALARM_NORES          = "Holdup NonSilentAlarm No Res";           // NonSilent Reporting
        const string HOLDUP_NON_SILENT_ALARM_EVTTR          = "Holdup NonSilentAlarm EvtTR";            // NonSilent Reporting                      
        const string HOLDUP_NON_SILENT_ALARM_EVTTF          = "Holdup NonSilentAlarm EvtTF";            // NonSilent Reporting
        const string HOLDUP_NON_SILENT_ALARM_RCVACK         = "Holdup NonSilentAlarm RcvAck";           // NonSilent Reporting

        /// <summary>
        /// Only referenced by CreateLPRPackage's name dispatch, where the package's IsReported is
        /// taken from another package rather than from its own event.
        /// </summary>
        const string INRERNAL_MAIN_POWER_FAILURE = "Internal Main Power Failure";

        /// <summary>
        /// Amok names mirror the holdup set one for one; OverwriteAmokPackageDataForNonSilent
        /// copies these three silent packages into their non-silent counterparts.
        /// </summary>
        const string AMOK_ALARM = "Amok Alarm";
        const string AMOK_ALARM_ACKNOWLEDGE = "Amok Alarm Acknowledge";
        const string AMOK_ALARM_RESTORAL = "Amok Alarm Restoral";

        /// <summary>
        /// ReadConfigPackage does not recurse into a child package named AMOK_NON_SILENT_ALARM,
        /// just as it skips HOLDUP_NON_SILENT_ALARM, so neither package's settings are read back
        /// into the panel; the ack, restoral and reporting variants are still visited.
        /// </summary>
        const string AMOK_NON_SILENT_ALARM                  = "Amok Non Silent Alarm";
        const string AMOK_NON_SILENT_ALARM_ACK              = "Amok Non Silent Alarm Ack";
        const string AMOK_NON_SILENT_ALARM_RESTORAL         = "Amok Non Silent Alarm Restoral";
        const string AMOK_NON_SILENT_ALARM_RNACK            = "Amok NonSilentAlarm RNack";            // NonSilent Reporting                      
        const string AMOK_NON_SILENT_ALARM_NORES            = "Amok NonSilentAlarm No Res";           // NonSilent Reporting
        const string AMOK_NON_SILENT_ALARM_EVTTR            = "Amok NonSilentAlarm EvtTR";            // NonSilent Reporting                      
        const string AMOK_NON_SILENT_ALARM_EVTTF            = "Amok NonSilentAlarm EvtTF";            // NonSilent Reporting
        const string AMOK_NON_SILENT_ALARM_RCVACK           = "Amok NonSilentAlarm RcvAck";           // NonSilent Reporting

        /// <summary>
        /// Fixed SIID given to the generated S1S destination package and also written into
        /// Primary_Reporting_Destination in S1S mode, so the routing item and the destination
        /// package always refer to the same destination.
        /// </summary>
        private const string S1S_DESTINATION_SIID = "0.0.LPR.6.1";
        /// <summary>
        /// Set by CreateLPRPackage when the walk reaches the package of type LPR. The LoggingEvent
        /// branch later removes pruned event packages from it, so event packages are expected as
        /// direct children of that LPR package, and it must be visited before them, which the
        /// parent-first recursion provides.
        /// </summary>
        static ConfigPackage lprPackage = null;
        /// <summary>
        /// Root of the template being written. WriteConfigFile sets it before the walk, and
        /// CreateLPRPackage removes PrintingDestination and ReportingDestination packages from it,
        /// so those are expected as direct children of the root.
        /// </summary>
        static ConfigPackage defaultfilePackage = null;

        /// <summary>
        /// Used with the "{0:YES/NO}" format for every Yes/No item written, so all such items share
        /// one text form.
        /// </summary>
        private static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();
        /// <summary>
        /// The same file name is used for reading and writing; each method joins it with the folder
        /// it is given, so a file written by WriteConfigFile is found by ReadConfigFile in the same
        /// folder.
        /// </summary>
        public static string OutputFile
        {
            get { return "lpr_cfg_001.xml"; }
        }

        /// <summary>
        /// Resets every event to unlogged, unprinted and not counted, clears the reporting flags,
        /// then loads the file so that only the events listed in it become logged. The reset loop
        /// runs over ValmemexSession.CurrentPanel, not thisPanel, so both must refer to the same panel.
        /// </summary>
        public static void ReadConfigFile(Ixdalin.VALMEMEX.Domain.MapSecurityPanel thisPanel, string outputPath, ConfigPackage postProcessingPackageForLPRCfg)
        {

            // The group list is rebuilt from defaults first, so the reset loop below and
            // ReadConfigPackage work on freshly created groups and events rather than on whatever
            // the previous load left.
            thisPanel.EventGroupsList.Clear();
            MapSecurityPanelFactory.CreateDefaultEventGroups(thisPanel);
            for (int i = 0; i < ValmemexSession.CurrentPanel.EventGroupsList.Count; i++)
            {
                // Each event in each group is touched, so after this loop no event is logged,
                // printed or counted until the file says so.
                EventGroups eventGroupsTemp = ValmemexSession.CurrentPanel.EventGroupsList[i];
                for (int j = 0; j < eventGroupsTemp.AllEventPP.Count; j++)
                {
                    LoggingEvent loggingEventTemp = eventGroupsTemp.AllEventPP[j];
                    loggingEventTemp.IsLogged = false;
                    loggingEventTemp.IsPrinted = false;
                    loggingEventTemp.IsEnabledForAlarmCounting = false;
                }

            }

            // Runs after the reset and before parsing. The read side only ever writes true into
            // the slot flags for IsReported and InstallerMode_Reporting, so a slot stays false
            // unless the file explicitly turns it on.
            MapSecurityPanelFactory.SetReportingEventsAsFalse(thisPanel);
            // Deserializes the whole file at once; the cast expects the root element to be a
            // GS_Config_File, and a missing or malformed file fails here before any package is
            // applied.
            GS_Config_File config_file_root = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), System.IO.Path.Combine(outputPath, OutputFile));
            // Only the root package is passed; ReadConfigPackage recurses into nested packages
            // itself, and Destination items are collected into the post-processing package rather
            // than applied.
            ReadConfigPackage(thisPanel, config_file_root.ConfigPackage, postProcessingPackageForLPRCfg);
        }

        /// <summary>
        /// Applies one package to the panel according to its Type, then recurses into child
        /// packages. Event flags go to thisPanel's groups, while printer, print-option and IP
        /// communicator settings go to ValmemexSession.CurrentPanel. Destination items are not
        /// applied here but queued into postProcessingPackageForLPRCfg, keyed by slot and group.
        /// </summary>
        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage, ConfigPackage postProcessingPackageForLPRCfg)
        {
            // LoggingEvent packages are matched by name: ConvertFromConfigString turns the package
            // name into an event type, and the first event of that type across all groups is
            // updated.
            if (configPackage.Type == "LoggingEvent")
            {
                LoggingEventTypes loggingEventType = LoggingEventOptions.ConvertFromConfigString(configPackage.Name);

                // Set once the event has been handled and used to leave the group loop, so only
                // the first matching event is changed even if the same type occurs in several
                // groups.
                bool isEventFound = false;
                for (int i = 0; i < thisPanel.EventGroupsList.Count; i++)
                {
                    EventGroups eventGroups = thisPanel.EventGroupsList[i];

                    // get the given logging event
                    for (int j = 0; j < eventGroups.AllEventPP.Count; j++)
                    {
                        // Events are compared by type only, so the group the package sits under in
                        // the file plays no part in which event is updated.
                        LoggingEvent loggingEvent = eventGroups.AllEventPP[j];
                        if (loggingEvent.LoggingEventType == loggingEventType)
                        {
                            isEventFound = true;
                            // Listing an event in the file is what marks it logged; its items then
                            // refine printing, reporting and counting for that event.
                            loggingEvent.IsLogged = true;
                            foreach (Item item in configPackage.Items)
                            {

                                // Nested packages inside an event package are skipped here and
                                // handled by the recursion at the end of the method.
                                if (item is ConfigItem)
                                {
                                    ConfigItem configItem = item as ConfigItem;
                                    bool newValue = false;
                                    int valTemp = 0;
                                    YesNoTypes newYesNo = YesNoTypes.No;

                                    // Each item name selects one setting; names not listed, such
                                    // as ReportingFormatIndex or IsMandatory, fall to default and
                                    // are ignored on reading.
                                    switch (configItem.Item)
                                    {
                                        // ConfigManager.IsTrue decides the flag; going through
                                        // YesNoTypes gives the same result as assigning the
                                        // boolean directly.
                                        case "IsPrinted":
                                            // cdr318
                                            newYesNo = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                            if (newYesNo == YesNoTypes.Yes)
                                                loggingEvent.IsPrinted = true;
                                            else
                                                loggingEvent.IsPrinted = false;
                                            break;
                                        // newValue is true for Standard and S1S reporting. Outside
                                        // those modes, the value is stored per event in
                                        // IsReportedForIPC for IPC-reporting events. In Standard
                                        // or S1S it is stored instead in the shared
                                        // ReportingEvents slot of the event's parent.
                                        case "IsReported":
                                            if ((thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                || (thisPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                newValue = true;
                                            else
                                                newValue = false;

                                            if (!newValue)
                                            {
                                                // cdr318
                                                if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                    loggingEvent.IsReportedForIPC = ConfigManager.IsTrue(configItem.Value);
                                            }
                                            else
                                            {
                                                // Only events in the parent list are applied. An
                                                // event that is in both lists, such as 66, is
                                                // redirected to EvtFt by ReturnParentEvent; an event
                                                // only in the child list, such as 52, is skipped
                                                // here and its item has no effect.
                                                if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                {
                                                    LoggingEventTypes parentEvent = loggingEvent.LoggingEventType;
                                                    if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        parentEvent = ReturnParentEvent(loggingEvent.LoggingEventType);

                                                    // cdr318
                                                    if (ConfigManager.IsTrue(configItem.Value))
                                                        SetIsReporting(parentEvent, ConfigManager.IsTrue(configItem.Value));
                                                }
                                            }
                                            break;
                                        // Same routing as IsReported, but for the installer-mode
                                        // flag: per-event IPC field outside Standard/S1S, shared
                                        // parent slot inside.
                                        case "InstallerMode_Reporting":
                                            if ((thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                || (thisPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                newValue = true;
                                            else
                                                newValue = false;

                                            if (!newValue)
                                            {
                                                // cdr318
                                                if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                    loggingEvent.IsInstallerModeReportingForIPC = ConfigManager.IsTrue(configItem.Value);
                                            }
                                            else
                                            {
                                                if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                {
                                                    LoggingEventTypes parentEvent = loggingEvent.LoggingEventType;
                                                    if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        parentEvent = ReturnParentEvent(loggingEvent.LoggingEventType);

                                                    // cdr318
                                                    if (ConfigManager.IsTrue(configItem.Value))
                                                        SetInstallerModeReporting(parentEvent, ConfigManager.IsTrue(configItem.Value));
                                                }
                                            }
                                            break;
                                        // The delay follows the same routing: per-event IPC delay
                                        // outside Standard/S1S, shared parent slot delay inside.
                                        case "TransmissionDelay":
                                            if ((thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                || (thisPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                newValue = true;
                                            else
                                                newValue = false;

                                            if (!newValue)
                                            {
                                                if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                    if (Int32.TryParse(configItem.Value, out valTemp))
                                                        loggingEvent.TransmissionDelayForIPC = valTemp;
                                            }
                                            else
                                            {
                                                if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                {
                                                    LoggingEventTypes parentEvent = loggingEvent.LoggingEventType;
                                                    if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        parentEvent = ReturnParentEvent(loggingEvent.LoggingEventType);

                                                    // Int32.Parse throws on a non-numeric value in this
                                                    // branch, and a delay of 0 or less is not written,
                                                    // so the slot keeps its current delay.
                                                    if (Int32.Parse(configItem.Value) > 0)
                                                        SetTransmissionDelay(parentEvent, Int32.Parse(configItem.Value));
                                                }
                                            }
                                            break;
                                        // Applied only in Standard or S1S reporting and only
                                        // through a parent's shared slot; there is no per-event
                                        // IPC field for this setting, so outside those modes the
                                        // item is ignored.
                                        case "DetectReportedTriggerActionOn":
                                            if ((thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                || (thisPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                newValue = true;
                                            else
                                                newValue = false;

                                            if (newValue)
                                            {
                                                if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                {
                                                    LoggingEventTypes parentEvent = loggingEvent.LoggingEventType;
                                                    if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        parentEvent = ReturnParentEvent(loggingEvent.LoggingEventType);

                                                    DetectReportedTriggerActionTypes newDetectReportedTriggerAction = DetectReportedTriggerActionOptions.ConvertFromConfigString(configItem.Value);
                                                    // None is treated as no setting, so it never
                                                    // overwrites a slot's trigger action.
                                                    if (newDetectReportedTriggerAction != DetectReportedTriggerActionTypes.None)
                                                        SetDetectReportedTriggerAction(parentEvent, newDetectReportedTriggerAction);
                                                }
                                            }
                                            break;
                                        // Unlike the reporting items, counting is stored on the
                                        // event itself whatever the reporting mode.
                                        case "IsEnabledForAlarmCounting":
                                            // cdr318
                                            newYesNo = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                            if (newYesNo == YesNoTypes.Yes)
                                                loggingEvent.IsEnabledForAlarmCounting = true;
                                            else
                                                loggingEvent.IsEnabledForAlarmCounting = false;
                                            break;
                                        // A non-numeric or empty value leaves lineNumber at 0, and
                                        // 0 is still assigned, so a bad value clears the event's
                                        // line number.
                                        case "VDSLineNumber":
                                            int lineNumber = 0;
                                            Int32.TryParse(configItem.Value, out lineNumber);
                                            loggingEvent.LineNumber = lineNumber;
                                            break;
                                        // Written to the event's group, not the event, so with
                                        // several events of one group in the file the last item
                                        // read sets the group's flag; applied only in Standard
                                        // mode.
                                        case "ParallelReporting":
                                            if (thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                            {
                                                // cdr318
                                                newYesNo = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                if (newYesNo == YesNoTypes.Yes)
                                                    loggingEvent.ParentEventGroups.ParallelReporting = true;
                                                else
                                                    loggingEvent.ParentEventGroups.ParallelReporting = false;
                                            }
                                            break;

                                        case "ReportToAllFailedDestinations":
                                            if (thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                            {
                                                // cdr318
                                                newYesNo = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                if (newYesNo == YesNoTypes.Yes)
                                                    loggingEvent.ParentEventGroups.ReportToAllFailedDestinations = true;
                                                else
                                                    loggingEvent.ParentEventGroups.ReportToAllFailedDestinations = false;
                                            }
                                            break;
                                        // Destinations are not applied to groups here. In Standard
                                        // mode a non-empty item is tagged with its group name in
                                        // ThirdValue and queued once per slot and group in
                                        // postProcessingPackageForLPRCfg.
                                        case "Destination":
                                            if (thisPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                            {
                                                if (!String.IsNullOrEmpty(configItem.Value))
                                                {
                                                    // Slots 1 to 4 all take the same path; any other
                                                    // SecondValue, including null, matches no case and
                                                    // the item is dropped.
                                                    switch (configItem.SecondValue)
                                                    {
                                                        case "1":
                                                            // ThirdValue is written onto the item read from the
                                                            // file before it is queued, so the duplicate check
                                                            // below compares slot and group name.
                                                            configItem.ThirdValue = loggingEvent.ParentEventGroups.Name;
                                                            // With several events of one group in the file, each
                                                            // (slot, group) pair is queued only for the first
                                                            // event read; later events of that group add
                                                            // nothing.
                                                            if (IsEventGroupDestinationAddedForIPC(postProcessingPackageForLPRCfg, configItem) == false)
                                                            {
                                                                postProcessingPackageForLPRCfg.AddItem(configItem);
                                                            }
                                                            break;
                                                        case "2":
                                                            configItem.ThirdValue = loggingEvent.ParentEventGroups.Name;
                                                            if (IsEventGroupDestinationAddedForIPC(postProcessingPackageForLPRCfg, configItem) == false)
                                                            {
                                                                postProcessingPackageForLPRCfg.AddItem(configItem);
                                                            }
                                                            break;
                                                        case "3":
                                                            configItem.ThirdValue = loggingEvent.ParentEventGroups.Name;
                                                            if (IsEventGroupDestinationAddedForIPC(postProcessingPackageForLPRCfg, configItem) == false)
                                                            {
                                                                postProcessingPackageForLPRCfg.AddItem(configItem);
                                                            }
                                                            break;
                                                        case "4":
                                                            configItem.ThirdValue = loggingEvent.ParentEventGroups.Name;
                                                            if (IsEventGroupDestinationAddedForIPC(postProcessingPackageForLPRCfg, configItem) == false)
                                                            {
                                                                postProcessingPackageForLPRCfg.AddItem(configItem);
                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            // Leaves the event loop after the first match; the isEventFound check
                            // below then leaves the group loop as well.
                            break;
                        }
                    }

                    if (isEventFound)
                        break;

                }
            }
            else if (configPackage.Type == "MiscOptions")
            {
            }
            else if (configPackage.Type == "PrintingDestination")
            {
                // Only the Keypad Event Viewer package is applied on reading; other printing
                // destinations pass through unchanged apart from the recursion.
                if (configPackage.Name == "Keypad Event Viewer") // Only for LPR
                {
                    bool hasValidConnectedDevice = false;
                    PrinterDevice printerDevice = null;

                    // Only the first connected DE module is considered. The language is applied
                    // only when its printer port carries a PrinterDevice, while the two print
                    // options below are applied either way.
                    if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
                    {
                        DEModuleDevice deModuleDevice = ValmemexSession.CurrentPanel.GetConnectedDEModuleList()[0] as DEModuleDevice;
                        if (deModuleDevice != null)
                        {
                            printerDevice = deModuleDevice.PrinterPort.ConnectedDevice as PrinterDevice;
                            if (printerDevice != null)
                            {
                                hasValidConnectedDevice = true;
                            }
                        }
                    }

                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                case "Language":
                                    if (hasValidConnectedDevice)
                                        printerDevice.PrintLanguage = OperatorPrinterLanguageOptions.ConvertFromIso639_2CodeString(configItem.Value);
                                    break;
                                case "PrintInSilentMode":
                                    // Any value IsTrue does not accept counts as Disabled, so a
                                    // missing or unrecognised value turns the option off.
                                    if (ConfigManager.IsTrue(configItem.Value))
                                        ValmemexSession.CurrentPanel.LPRMiscOptions.PrintInSilentMode = EnabledDisabledTypes.Enabled;
                                    else
                                        ValmemexSession.CurrentPanel.LPRMiscOptions.PrintInSilentMode = EnabledDisabledTypes.Disabled;
                                    break;
                                case "PrintWhenAreaIsArmed":
                                    if (ConfigManager.IsTrue(configItem.Value))
                                        ValmemexSession.CurrentPanel.LPRMiscOptions.PrintevenIfAreaArmed = EnabledDisabledTypes.Enabled;
                                    else
                                        ValmemexSession.CurrentPanel.LPRMiscOptions.PrintevenIfAreaArmed = EnabledDisabledTypes.Disabled;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                }

            }
            else if (configPackage.Type == "IPCommunicator")
            {
                // Receiver SIIDs are held until the whole package has been walked, because the
                // Receivers package that creates the receivers may come after these items.
                string primaryReceiverSIID = string.Empty;
                string backupReceiverSIID = string.Empty;

                foreach (Item item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;

                        switch (configItem.Item)
                        {
                            case "SIID":
                                ValmemexSession.CurrentPanel.IPCommunicator.SIID = configItem.Value;
                                break;
                            case "PrimaryReceiver":
                                primaryReceiverSIID = configItem.Value;
                                break;
                            case "BackupReceiver":
                                backupReceiverSIID = configItem.Value;
                                break;
                            // Each numeric timer uses TryParse, so a non-numeric value keeps the
                            // communicator's current setting instead of writing 0.
                            case "FrequentSupTime":
                                int heartbeatRate = 0;
                                if (Int32.TryParse(configItem.Value, out heartbeatRate))
                                    ValmemexSession.CurrentPanel.IPCommunicator.HeartbeatRate = heartbeatRate;
                                break;
                            case "CyclicSupTime":
                                int cyclicSupTime = 0;
                                if (Int32.TryParse(configItem.Value, out cyclicSupTime))
                                    ValmemexSession.CurrentPanel.IPCommunicator.CyclicSupTime = cyclicSupTime;
                                break;
                            case "AckWaitTime":
                                int acknowledgementTimer = 0;
                                if (Int32.TryParse(configItem.Value, out acknowledgementTimer))
                                    ValmemexSession.CurrentPanel.IPCommunicator.AcknowledgementTimer = acknowledgementTimer;
                                break;
                            case "MaxRetiralCountForEventReporting":
                                int maxRetryCount = 0;
                                if (Int32.TryParse(configItem.Value, out maxRetryCount))
                                    ValmemexSession.CurrentPanel.IPCommunicator.MaxRetryCount = maxRetryCount;
                                break;
                            case "PreventArmingAfterTimeInterval":
                                int preventArmingAfterTimeInterval = 0;
                                if (Int32.TryParse(configItem.Value, out preventArmingAfterTimeInterval))
                                    ValmemexSession.CurrentPanel.IPCommunicator.PreventArmingAfterTimeInterval = preventArmingAfterTimeInterval;
                                break;
                            case "CyclicTestStartTime":
                                int cyclicTestStartTime = 0;
                                if (Int32.TryParse(configItem.Value, out cyclicTestStartTime))
                                    ValmemexSession.CurrentPanel.IPCommunicator.CyclicTestStartTime = cyclicTestStartTime;
                                break;
                            case "ProcedureType":
                                // Enum options are converted from their config strings; how an
                                // unknown string is handled lies in the converter.
                                ValmemexSession.CurrentPanel.IPCommunicator.IPCProcedureType = IPCProcedureOptions.ConvertFromConfigString(configItem.Value);
                                break;
                            case "AgencyStandardType":
                                ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType = AgencyStandardOptions.ConvertFromConfigString(configItem.Value);
                                // After the normal conversion, two specific agency strings are
                                // forced to the enum value 1, replacing whatever
                                // ConvertFromConfigString returned for them.
                                if (configItem.Value == "AFNOR" || configItem.Value == "INCERT")
                                    ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType = (AgencyStandardTypes)1;
                                break;
                            case "IPCTransmissionType":
                                ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType = IPCTransmissionOptions.ConvertFromConfigString(configItem.Value);
                                break;
                            case "EventSuspension":
                                ValmemexSession.CurrentPanel.IPCommunicator.EnableEventSuspension = ConfigManager.IsTrue(configItem.Value);
                                break;
                            case "SimultaneousSupervision":
                                ValmemexSession.CurrentPanel.IPCommunicator.SimultaneousSupervision = ConfigManager.IsTrue(configItem.Value);
                                break;
                            default:
                                break;
                        }
                    }

                    // A nested package of type Receivers holds one Receiver package per IP
                    // receiver; each becomes a new IPReceiver added to the communicator.
                    if (item is ConfigPackage)
                    {
                        ConfigPackage receiversPackage = item as ConfigPackage;
                        if (receiversPackage.Type == "Receivers")
                        {
                            foreach (Item receiversItem in receiversPackage.Items)
                            {
                                if (receiversItem is ConfigPackage)
                                {
                                    ConfigPackage receiverPackage = receiversItem as ConfigPackage;
                                    if (receiverPackage.Type == "Receiver")
                                    {
                                        // Each receiver starts from a freshly constructed
                                        // IPReceiver, so any setting absent from the file keeps
                                        // the value the constructor gives it.
                                        IPReceiver ipReceiver = new IPReceiver("");
                                        ipReceiver.Name = receiverPackage.Name;
                                        // Name and SIID come from the package's own attributes,
                                        // not from items; the SIID is what primary and backup are
                                        // later matched against.
                                        ipReceiver.SIID = receiverPackage.SIID;

                                        foreach (Item receiverItem in receiverPackage.Items)
                                        {
                                            if (receiverItem is ConfigItem)
                                            {
                                                ConfigItem receiverConfigItem = receiverItem as ConfigItem;

                                                switch (receiverConfigItem.Item)
                                                {
                                                    case "IPAddress":
                                                        ipReceiver.DestinationAddress = receiverConfigItem.Value;
                                                        break;
                                                    case "Port":
                                                        int port = 0;
                                                        // A non-numeric port leaves DestinationPortNumber as
                                                        // constructed.
                                                        if (Int32.TryParse(receiverConfigItem.Value, out port))
                                                            ipReceiver.DestinationPortNumber = port;
                                                        break;
                                                    case "TransmissionProtocol":
                                                        ipReceiver.CommunicationProtocolFormat = CommunicationProtocolFormatOptions.ConvertFromConfigString(receiverConfigItem.Value);
                                                        break;
                                                    case "TransmitPath":
                                                        ipReceiver.IPCTransmissionPath = IPCTransmissionPathOptions.ConvertFromConfigString(receiverConfigItem.Value);
                                                        break;
                                                    case "CyclicTestEnabled":
                                                        ipReceiver.CyclicTestEnabled = ConfigManager.IsTrue(receiverConfigItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                        break;
                                                    case "MaxWaitTimeForLineFaultDetection":
                                                        int maxWaitTime = 0;
                                                        if (Int32.TryParse(receiverConfigItem.Value, out maxWaitTime))
                                                            ipReceiver.MaxWaitTimeForLineFaultDetection = maxWaitTime;
                                                        break;
                                                    case "DiscardEventAck":
                                                        ipReceiver.DiscardEventAck = ConfigManager.IsTrue(receiverConfigItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }

                                            // Only a nested package named Format is read; its Type
                                            // carries the protocol format and its items the
                                            // account, encryption and frame settings.
                                            if (receiverItem is ConfigPackage)
                                            {
                                                ConfigPackage formatPackage = receiverItem as ConfigPackage;
                                                if (formatPackage.Name == "Format")
                                                {
                                                    ipReceiver.IPCProtocolFormat = IPCProtocolFormatOptions.ConvertFromConfigString(formatPackage.Type);

                                                    foreach (Item formatItem in formatPackage.Items)
                                                    {
                                                        if (formatItem is ConfigItem)
                                                        {
                                                            ConfigItem formatConfigItem = formatItem as ConfigItem;

                                                            switch (formatConfigItem.Item)
                                                            {
                                                                case "AccNumber":
                                                                    ipReceiver.AccountNumber = formatConfigItem.Value;
                                                                    break;
                                                                case "EncryptionEnable":
                                                                    ipReceiver.EncryptionEnabled = ConfigManager.IsTrue(formatConfigItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                                    break;
                                                                case "EncryptionKey":
                                                                    ipReceiver.EncryptionKey = formatConfigItem.Value;
                                                                    break;
                                                                case "EncryptionKeyNumber":
                                                                    int encryptionKeyNumber = 0;
                                                                    if (Int32.TryParse(formatConfigItem.Value, out encryptionKeyNumber))
                                                                        ipReceiver.EncryptionKeyNumber = encryptionKeyNumber;
                                                                    break;
                                                                case "EncryptionKeyLength":
                                                                    ipReceiver.EncryptionKeyLength = EncryptionKeyOptions.ConvertFromConfigString(formatConfigItem.Value);
                                                                    break;
                                                                case "FrameType":
                                                                    ipReceiver.FrameType = IPCFrameTypesOptions.ConvertFromConfigString(formatConfigItem.Value);
                                                                    break;
                                                                case "UseConettixNNCAccNumber":
                                                                    ipReceiver.UseConettixNNCAccNumber = ConfigManager.IsTrue(formatConfigItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                                                    break;
                                                                case "ConettixNNCAccNumber":
                                                                    ipReceiver.ConettixNNCAccNumber = formatConfigItem.Value;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Added only after all of the receiver's items and its
                                        // Format package are applied, so the communicator receives
                                        // a complete receiver.
                                        ValmemexSession.CurrentPanel.IPCommunicator.AddIPReceiver(ipReceiver, false);
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs after the loop, so receivers listed later in the package are already
                // present; an absent or empty item leaves the current primary receiver unchanged.
                if (!string.IsNullOrEmpty(primaryReceiverSIID))
                    ValmemexSession.CurrentPanel.IPCommunicator.PrimaryIPReceiver = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(rec => rec.SIID == primaryReceiverSIID);

                // Same late lookup for the backup receiver, matched by SIID against the receivers
                // just added.
                if (!string.IsNullOrEmpty(backupReceiverSIID))
                    ValmemexSession.CurrentPanel.IPCommunicator.BackupIPReceiver = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(rec => rec.SIID == backupReceiverSIID);
            }

            // Recurses into every nested package; packages whose Type matches no branch above,
            // such as Receivers or Format, are only walked for their own children and change
            // nothing.
            foreach (Item item in configPackage.Items)
            {
                // The two non-silent alarm packages are excluded by name, so their settings never
                // reach the panel on reading.
                if (item is ConfigPackage
                    && (item as ConfigPackage).Name != HOLDUP_NON_SILENT_ALARM
                    && (item as ConfigPackage).Name != AMOK_NON_SILENT_ALARM)
                    ReadConfigPackage(thisPanel, item as ConfigPackage, postProcessingPackageForLPRCfg);
            }
        }

        /// <summary>
        /// Returns true for a fixed list of event types; CreateLPRPackage writes the result to
        /// IsMandatory only when the panel supports mandatory events.
        /// </summary>
        private static bool CheckIfMandatoryEvent(LoggingEventTypes loggingEventTypes)
        {
            return (loggingEventTypes == (LoggingEventTypes)54 ||
                    loggingEventTypes == LoggingEventTypes.EvtXftr ||
                    loggingEventTypes == (LoggingEventTypes)76 ||
                    loggingEventTypes == (LoggingEventTypes)58 ||
                    loggingEventTypes == (LoggingEventTypes)60 ||
                    loggingEventTypes == (LoggingEventTypes)111 ||
                    loggingEventTypes == (LoggingEventTypes)64 ||
                    loggingEventTypes == LoggingEventTypes.EvtBopTr ||
                    loggingEventTypes == (LoggingEventTypes)66 ||
                    loggingEventTypes == (LoggingEventTypes)68 ||
                    loggingEventTypes == (LoggingEventTypes)70 ||
                    loggingEventTypes == (LoggingEventTypes)72 ||
                    loggingEventTypes == (LoggingEventTypes)81 ||
                    loggingEventTypes == (LoggingEventTypes)7 ||
                    loggingEventTypes == (LoggingEventTypes)8 ||
                    loggingEventTypes == (LoggingEventTypes)11 ||
                    loggingEventTypes == (LoggingEventTypes)12 ||
                    loggingEventTypes == (LoggingEventTypes)22 ||
                    loggingEventTypes == (LoggingEventTypes)23 ||
                    loggingEventTypes == (LoggingEventTypes)24 ||
                    loggingEventTypes == (LoggingEventTypes)32 ||
                    loggingEventTypes == (LoggingEventTypes)84 ||
                    loggingEventTypes == (LoggingEventTypes)39 ||
                    loggingEventTypes == (LoggingEventTypes)40 ||
                    loggingEventTypes == (LoggingEventTypes)85 ||
                    loggingEventTypes == (LoggingEventTypes)86 ||
                    loggingEventTypes == (LoggingEventTypes)109 ||
                    loggingEventTypes == (LoggingEventTypes)366 ||
                    loggingEventTypes == (LoggingEventTypes)367 ||
                    (int)loggingEventTypes == 376);
        }

        /// <summary>
        /// Walks the template tree parent first and overwrites item values from
        /// ValmemexSession.CurrentPanel, removing packages and items the panel does not use.
        /// Removals go through the static lprPackage and defaultfilePackage, so it relies on those
        /// being set before the affected packages are visited.
        /// </summary>
        private static void CreateLPRPackage(ConfigPackage configPackage)
        {

            // An event package stays in the output only if its type matches a panel event that is
            // logged and, in Disabled or NonReported mode, is not an IPC-added event; named
            // non-silent and amok packages follow their own rules further down.
            if (configPackage.Type == "LoggingEvent")
            {
                LoggingEventTypes loggingEventType = LoggingEventOptions.ConvertFromConfigString(configPackage.Name);

                // isEventMatched says the type exists in some group and ends the search;
                // isEventFound additionally requires the event to be logged and allowed, and
                // decides whether an ordinary package is removed.
                bool isEventFound = false;
                bool isEventMatched = false;
                for (int i = 0; i < ValmemexSession.CurrentPanel.EventGroupsList.Count; i++)
                {
                    EventGroups eventGroups = ValmemexSession.CurrentPanel.EventGroupsList[i];

                    // get the given logging event
                    for (int j = 0; j < eventGroups.AllEventPP.Count; j++)
                    {
                        LoggingEvent loggingEvent = eventGroups.AllEventPP[j];

                        if (loggingEvent.LoggingEventType == loggingEventType)
                        {
                            isEventMatched = true;

                            // Offline (not Connected) is treated like the newest firmware
                            // throughout, so every version gate of the form "version >= X ||
                            // !Connected" passes when no panel is attached.
                            if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                            {
                                // For EvtXdftr the logged flag on the panel event is recomputed
                                // here, before the logged check below, so the same test decides
                                // both the panel state and whether the package is kept.
                                if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                {
                                    // The flag needs the internal tamper alarm to be reported and
                                    // EventTypes.Third or EventTypes.First to sit on an output set
                                    // with event-based line-status restoral.
                                    if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && (IsEventConfiguredWithEventBasedReporting(EventTypes.Third) || IsEventConfiguredWithEventBasedReporting(EventTypes.First)))
                                        loggingEvent.IsLogged = true;
                                    else
                                        loggingEvent.IsLogged = false;
                                    
                                }
                            }
                            // types becomes false for IPC-added events when reporting is Disabled
                            // or NonReported, which makes the package count as not found and be
                            // removed.
                            bool types = true;
                            if ((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Disabled) || (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.NonReported))
                            {
                               if (ReportingValidations.IsEventIsAddedForIPC(loggingEventType))
                               {
                                   types = false;
                               }
                            }
                            if (loggingEvent.IsLogged == true && types == true)
                            {
                                isEventFound = true;

                                // Items are filled in one of three modes: IPC (Standard with IPC
                                // enabled or offline), S1S (firmware 1.12 or later or offline),
                                // and otherwise the reporting-output path, where IPC-added events
                                // skip the item and keep its template value.
                                foreach (Item item in configPackage.Items)
                                {

                                    if (item is ConfigItem)
                                    {
                                        ConfigItem configItem = item as ConfigItem;

                                        switch (configItem.Item)
                                        {
                                            // IsPrinted is written from the event in all three
                                            // modes; only the fallback adds the EvtXdftr
                                            // substitution below.
                                            case "IsPrinted":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                   (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsPrinted);
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                   (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsPrinted);
                                                else
                                                {
                                                    // continue moves on to the next item of the foreach,
                                                    // leaving this item with its template value.
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsPrinted);
                                                    if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                    {
                                                       // The group lookup expects a LowPriorityEvents group
                                                       // to exist; only the event found in it is checked
                                                       // for null before its printed flag replaces
                                                       // EvtXdftr's.
                                                       EventGroups eventGroup =  ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.LowPriorityEvents);
                                                       LoggingEvent temploggingEvent = eventGroup.AllEventPP.Find(le => le.LoggingEventType == LoggingEventTypes.EvtXcsftr);
                                                       if (temploggingEvent != null)
                                                           configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", temploggingEvent.IsPrinted);
                                                    }
                                                }
                                                break;
                                            // In both IPC modes only IPC-reporting events get a
                                            // value; other events keep the template value.
                                            case "IsReported":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsReportedForIPC);
                                                }
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsReportedForIPC);
                                                }
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    // The union list is used here, so a child-only event
                                                    // such as 52 reads its parent's slot through
                                                    // ReturnParentEvent, while CheckEventForReporting
                                                    // returning false forces NO.
                                                    if (IsEventForParallelReporting(loggingEvent.LoggingEventType))
                                                    {
                                                        if (ReportingValidations.CheckEventForReporting(loggingEvent.LoggingEventType) == true)
                                                        {
                                                            if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                                configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetIsReporting(ReturnParentEvent(loggingEvent.LoggingEventType)));
                                                            else
                                                                configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetIsReporting(loggingEvent.LoggingEventType));
                                                        }
                                                        else
                                                        {
                                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // Events outside the parallel lists report NO,
                                                        // except that event 60 and EvtXdftr can report YES
                                                        // on firmware 1.6 or later or offline.
                                                        bool IsReportingEvent = false;
                                                        if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                                                        {
                                                            if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                            {
                                                                // Event 60 reports YES only when the internal tamper
                                                                // alarm is reported and EventTypes.Third is assigned
                                                                // to some output set.
                                                                if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && IsEventConfiguredForReporting(EventTypes.Third))
                                                                    IsReportingEvent = true;
                                                            }
                                                            if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                                IsReportingEvent = true;
                                                        }
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", IsReportingEvent);
                                                    }
                                                }
                                                break;
                                            // Follows the IsReported pattern, but in the fallback
                                            // mode several overrides run in order after the base
                                            // value, and the last assignment wins.
                                            case "InstallerMode_Reporting":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsInstallerModeReportingForIPC);
                                                }
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsInstallerModeReportingForIPC);
                                                }
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    if (IsEventForParallelReporting(loggingEvent.LoggingEventType))
                                                    {
                                                        if (ReportingValidations.CheckEventForReporting(loggingEvent.LoggingEventType) == true)
                                                        {
                                                            if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                                configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetInstallerModeReporting(ReturnParentEvent(loggingEvent.LoggingEventType)));
                                                            else
                                                                configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetInstallerModeReporting(loggingEvent.LoggingEventType));
                                                        }
                                                        else
                                                        {
                                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // Events outside the parallel lists start from NO
                                                        // here, before the overrides below can raise them.
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                    }
                                                    // For EvtXdftr the slot value of EvtXftr is set
                                                    // first and then replaced by YES from the list
                                                    // below, since EvtXdftr is in that list too.
                                                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                                                    {
                                                        if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                        {
                                                            if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && IsEventConfiguredForReporting(EventTypes.Third))
                                                                configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetInstallerModeReporting(LoggingEventTypes.EvtXftr));
                                                        }
                                                        if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", GetInstallerModeReporting(LoggingEventTypes.EvtXftr));

                                                        // These listed event types always write YES in the
                                                        // fallback mode on firmware 1.6 or later or offline,
                                                        // whatever their slot holds.
                                                        if (loggingEvent.LoggingEventType == (LoggingEventTypes)90
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)52
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)103
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)104
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)105
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)106
                                                            || loggingEvent.LoggingEventType == LoggingEventTypes.EvtXcsftr
                                                            || loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr
                                                            || loggingEvent.LoggingEventType == (LoggingEventTypes)108
                                                            || (int)loggingEvent.LoggingEventType == 384)
                                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", true);
                                                    }
                                                }
                                                break;

                                            // The IPC modes write the event's own IPC delay; the
                                            // fallback writes the parent slot's delay, or 0 when
                                            // CheckEventForReporting fails or firmware is below
                                            // 1.0 while connected.
                                            case "TransmissionDelay":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = loggingEvent.TransmissionDelayForIPC.ToString();
                                                }
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                 (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                {
                                                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType))
                                                        configItem.Value = loggingEvent.TransmissionDelayForIPC.ToString();
                                                }
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_0) || !ValmemexSession.Connected)
                                                    {
                                                        // Only parent-list events get a slot delay here; a
                                                        // child-only event such as 103 keeps its template
                                                        // value unless an override below applies.
                                                        if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        {
                                                            if (ReportingValidations.CheckEventForReporting(loggingEvent.LoggingEventType) == true)
                                                            {
                                                                LoggingEventTypes parentEvent = loggingEvent.LoggingEventType;
                                                                if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                                    parentEvent = ReturnParentEvent(loggingEvent.LoggingEventType);
                                                                else
                                                                    parentEvent = loggingEvent.LoggingEventType;
                                                                if (parentEvent != LoggingEventTypes.EvtBopTr || parentEvent != (LoggingEventTypes)4 || parentEvent != (LoggingEventTypes)51 || (int)parentEvent != 376)
                                                                    configItem.Value = GetTransmissionDelay(parentEvent).ToString();
                                                            }
                                                            else
                                                            {
                                                                configItem.Value = "0";
                                                            }

                                                        }
                                                        if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                                                        {
                                                            // Event 60 takes EvtXftr's delay only when the
                                                            // internal tamper alarm is reported and
                                                            // EventTypes.Third sits on an output set; otherwise
                                                            // it is set to 0.
                                                            if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                            {
                                                                if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && IsEventConfiguredForReporting(EventTypes.Third))
                                                                    configItem.Value = GetTransmissionDelay(LoggingEventTypes.EvtXftr).ToString();
                                                                else
                                                                    configItem.Value = "0";
                                                            }
                                                            // EvtXdftr always takes EvtXftr's delay in this
                                                            // branch on firmware 1.6 or later or offline.
                                                            if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                                configItem.Value = GetTransmissionDelay(LoggingEventTypes.EvtXftr).ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        configItem.Value = "0";
                                                    }
                                                }
                                                break;
                                            // Nothing is written in the IPC and S1S modes, so the
                                            // template value stays.
                                            case "DetectReportedTriggerActionOn":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                {
                                                }
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                {
                                                }
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    // Only parent-list events read a slot's trigger
                                                    // action; all others write None, which
                                                    // ReadConfigPackage treats as no setting.
                                                    if (IsParentEventForParallelReporting(loggingEvent.LoggingEventType))
                                                    {
                                                        if (ReportingValidations.CheckEventForReporting(loggingEvent.LoggingEventType) == true)
                                                        {
                                                            if (IsChildEventForParallelReporting(loggingEvent.LoggingEventType))
                                                                configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(GetDetectReportedTriggerAction(ReturnParentEvent(loggingEvent.LoggingEventType)));
                                                            else
                                                                configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(GetDetectReportedTriggerAction(loggingEvent.LoggingEventType));

                                                        }
                                                        else
                                                        {
                                                            configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(DetectReportedTriggerActionTypes.None);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(DetectReportedTriggerActionTypes.None);
                                                    }

                                                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                                                    {
                                                        if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                        {
                                                            // Event 60 and EvtXdftr borrow EvtXftr's trigger
                                                            // action under the same conditions as their delay.
                                                            if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && IsEventConfiguredForReporting(EventTypes.Third))
                                                                configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(GetDetectReportedTriggerAction(LoggingEventTypes.EvtXftr));
                                                        
                                                        }
                                                        if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                            configItem.Value = DetectReportedTriggerActionOptions.ConvertToConfigString(GetDetectReportedTriggerAction(LoggingEventTypes.EvtXftr));

                                                    }
                                                }

                                                break;
                                            // Writes only SecondValue, the computed index, and
                                            // leaves Value from the template; nothing changes in
                                            // the IPC and S1S modes.
                                            case "ReportingFormatIndex":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                {
                                                }
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                {
                                                }
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    // Events outside the parallel lists keep the
                                                    // template SecondValue.
                                                    if (IsEventForParallelReporting(loggingEvent.LoggingEventType))
                                                        configItem.SecondValue = CalculateReportingFormatIndex(loggingEvent.LoggingEventType).ToString();

                                                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) || !ValmemexSession.Connected)
                                                    {
                                                        if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                        {
                                                            if (ValmemexSession.CurrentPanel.IsInternalTamperAlarmReported && IsEventConfiguredForReporting(EventTypes.Third))
                                                                configItem.SecondValue = CalculateReportingFormatIndex(LoggingEventTypes.EvtXftr).ToString();
                                                        }
                                                        // EvtXdftr uses EvtXcsftr's index while event 60
                                                        // uses EvtXftr's; CalculateReportingFormatIndex
                                                        // itself returns 0 for EvtXdftr, so without this
                                                        // line it would get 0.
                                                        if (loggingEvent.LoggingEventType == LoggingEventTypes.EvtXdftr)
                                                            configItem.SecondValue = CalculateReportingFormatIndex(LoggingEventTypes.EvtXcsftr).ToString();

                                                    }
                                                }

                                                break;
                                            // Written from the event in all modes; only in the
                                            // fallback on connected firmware below 1.6 is event 60
                                            // forced to NO.
                                            case "IsEnabledForAlarmCounting":
                                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) &&
                                                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard))
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsEnabledForAlarmCounting);
                                                else if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12) || !ValmemexSession.Connected) &&
                                                     (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S))
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsEnabledForAlarmCounting);
                                                else
                                                {
                                                    if (ReportingValidations.IsEventIsAddedForIPC(loggingEvent.LoggingEventType))
                                                        continue;

                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.IsEnabledForAlarmCounting);
                                                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) < (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_6) && ValmemexSession.Connected)
                                                        if (loggingEvent.LoggingEventType == (LoggingEventTypes)60)
                                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                }
                                                break;

                                            // Written only when all hold: firmware 1.26 SK6 or
                                            // later or offline, Standard or S1S reporting, VDS
                                            // agency standard with ReportLineNumber on, and the
                                            // event reported for IPC; otherwise the template value
                                            // stays.
                                            case "VDSLineNumber":
                                                if ((((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_26_SK6) || !ValmemexSession.Connected) &&
                                                    ((ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard) || (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S)) &&
                                                    (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.VDS && ValmemexSession.CurrentPanel.LPRMiscOptions.ReportLineNumber)) && loggingEvent.IsReportedForIPC == true)
                                                {
                                                    configItem.Value = loggingEvent.LineNumber.ToString();
                                                }
                                                break;

                                            // Written for every logged event in every mode, with
                                            // no IPC skip, and always NO when the panel does not
                                            // support mandatory events.
                                            case "IsMandatory":
                                                if (ValmemexSession.CurrentPanel.AreMandatoryEventsSupported)
                                                {
                                                    if (CheckIfMandatoryEvent(loggingEvent.LoggingEventType))
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", true);
                                                    else
                                                        configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                }
                                                else
                                                {
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                                }
                                                break;
                                            // ParallelReporting and ReportToAllFailedDestinations
                                            // come from the event's group and are written only in
                                            // Standard mode, mirroring how ReadConfigPackage
                                            // applies them.
                                            case "ParallelReporting":
                                                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.ParentEventGroups.ParallelReporting);
                                                break;

                                            case "ReportToAllFailedDestinations":
                                                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                    configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", loggingEvent.ParentEventGroups.ReportToAllFailedDestinations);
                                                break;
                                            // A slot is filled only when every lower slot has a
                                            // receiver. Example: Destination1 null and
                                            // Destination2 set gives an empty slot 2; with 1 and 2
                                            // set and 3 null, slot 3 is empty and slot 4 is empty
                                            // even if Destination4 is set.
                                            case "Destination":
                                                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                                {
                                                    switch (configItem.SecondValue)
                                                    {
                                                        case "1":
                                                            configItem.Value = loggingEvent.ParentEventGroups.Destination1IPReceiver != null ? loggingEvent.ParentEventGroups.Destination1IPReceiver.SIID : string.Empty;
                                                            break;
                                                        case "2":
                                                            if (loggingEvent.ParentEventGroups.Destination1IPReceiver != null)
                                                                configItem.Value = loggingEvent.ParentEventGroups.Destination2IPReceiver != null ? loggingEvent.ParentEventGroups.Destination2IPReceiver.SIID : string.Empty;
                                                            else
                                                                configItem.Value = string.Empty;
                                                            break;
                                                        case "3":
                                                            if (loggingEvent.ParentEventGroups.Destination2IPReceiver != null && loggingEvent.ParentEventGroups.Destination1IPReceiver != null)
                                                                configItem.Value = loggingEvent.ParentEventGroups.Destination3IPReceiver != null ? loggingEvent.ParentEventGroups.Destination3IPReceiver.SIID : string.Empty;
                                                            else
                                                                configItem.Value = string.Empty;
                                                            break;
                                                        case "4":
                                                            if (loggingEvent.ParentEventGroups.Destination3IPReceiver != null && loggingEvent.ParentEventGroups.Destination2IPReceiver != null && loggingEvent.ParentEventGroups.Destination1IPReceiver != null)
                                                                configItem.Value = loggingEvent.ParentEventGroups.Destination4IPReceiver != null ? loggingEvent.ParentEventGroups.Destination4IPReceiver.SIID : string.Empty;
                                                            else
                                                                configItem.Value = string.Empty;
                                                            break;
                                                    }
                                                }
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                }

                                // On connected firmware below 14, the listed event packages are
                                // forced to ReportingPriority 7 and a fixed format name with the
                                // computed index, adding either item when the template lacks it.
                                if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) < 14 && ValmemexSession.Connected)
                                {
                                    if (configPackage != null && configPackage.Name != null &&
                                        (configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)66) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)68) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)92) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)97) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)98) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)96) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)100) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)88) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)79) ||
                                         configPackage.Name == LoggingEventOptions.ConvertToConfigString((LoggingEventTypes)70)))
                                    {
                                        // An existing ReportingPriority item is overwritten, so
                                        // the template's priority is never kept for these events.
                                        if (configPackage.GetConfigItem("ReportingPriority") == null)
                                        {
                                            ConfigItem reportingPriorityItem = new ConfigItem();
                                            reportingPriorityItem.Item = "ReportingPriority";
                                            reportingPriorityItem.Value = "7";
                                            configPackage.AddItem(reportingPriorityItem);
                                        }
                                        else
                                        {
                                            configPackage.GetConfigItem("ReportingPriority").Value = "7";
                                        }

                                        // An existing ReportingFormatIndex keeps its Value and
                                        // only gets a new SecondValue; a newly added one gets
                                        // both.
                                        if (configPackage.GetConfigItem("ReportingFormatIndex") == null)
                                        {
                                            ConfigItem reportingFormatIndexItem = new ConfigItem();
                                            reportingFormatIndexItem.Item = "ReportingFormatIndex";
                                            reportingFormatIndexItem.Value = "AT2000";
                                            reportingFormatIndexItem.SecondValue = CalculateReportingFormatIndex(loggingEvent.LoggingEventType).ToString();
                                            configPackage.AddItem(reportingFormatIndexItem);
                                        }
                                        else
                                        {
                                            configPackage.GetConfigItem("ReportingFormatIndex").SecondValue = CalculateReportingFormatIndex(loggingEvent.LoggingEventType).ToString();
                                        }
                                    }
                                }
                            }

                            // Ends the event search after the first type match, whether or not the
                            // package is kept.
                            break;
                        }
                    }

                    if (isEventMatched)
                        break;
                }

                // Named non-silent and amok packages are kept only if their own event is present
                // and logged in the stated group; for these names the isEventFound test in the
                // final else is not used.
                if (configPackage.Name == HOLDUP_NON_SILENT_ALARM)
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.HoldupEvents);
                    // The group lookup expects the group to exist; only a missing or unlogged
                    // event leads to removal from lprPackage.
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (lg.LoggingEventType == LoggingEventTypes.EvtBopTr));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_ACK)
                {
                    // The acknowledge and reporting variants look in the monitored supervisory
                    // group rather than the holdup group.
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (lg.LoggingEventType == LoggingEventTypes.EvtBopTf));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_RESTORAL)
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.HoldupEvents);
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (lg.LoggingEventType == LoggingEventTypes.EvtBopr));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                // to remove the holdup events from LPR Cfg package if they're not logged      
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_RNACK)            // RNack
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 156));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_NORES)              // No Res               
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 157));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_EVTTR)          // EvtTR
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 158));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_EVTTF)         // EvtTF
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 159));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == HOLDUP_NON_SILENT_ALARM_RCVACK)        // RcvAck
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 160));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == INRERNAL_MAIN_POWER_FAILURE)
                {
                    // Internal mains failure mirrors the IsReported value of "Main Power Failure"
                    // on firmware 1.3 PLM4 or later or when offline. An unlogged "Main Power
                    // Failure" has its package removed, and a missing package counts as not
                    // reported.
                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_3_PLM4) || !ValmemexSession.Connected)
                    {
                        // Looked up in lprPackage, so the copied value is whatever the Main Power
                        // Failure package holds at this moment: its filled-in value if the walk
                        // has already visited it, otherwise its template value.
                        ConfigPackage tempPackage = lprPackage.GetConfigPackage("LoggingEvent", "Main Power Failure");

                        if (tempPackage != null)
                        {
                            // The source package is expected to contain an IsReported item, and
                            // this package is expected to have one too.
                            var tempConfigItem = tempPackage.GetConfigItem("IsReported");

                            configPackage.GetConfigItem("IsReported").Value = tempConfigItem.Value;
                        }
                        else
                            configPackage.GetConfigItem("IsReported").Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                    }
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM)
                {
                    // The amok names follow the same keep-or-remove rule as the holdup ones, each
                    // with its own event number and group.
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.HoldupEvents);
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (int)lg.LoggingEventType == 376);

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_ACK)
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (int)lg.LoggingEventType == 377);

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_RESTORAL)
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.HoldupEvents);
                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => (int)lg.LoggingEventType == 378);

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_RNACK)            // RNack
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 379));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_NORES)              // No Res               
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 380));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_EVTTR)          // EvtTR
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 381));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_EVTTF)         // EvtTF
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 382));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else if (configPackage.Name == AMOK_NON_SILENT_ALARM_RCVACK)        // RcvAck
                {
                    EventGroups eventGroup = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(eg => eg.EventGroupNameType == EventGroupNameTypes.MonitoredSupervisoryEvents);

                    LoggingEvent loggingEvent = eventGroup.LoggingEventPP.Find(lg => ((int)lg.LoggingEventType == 383));

                    if ((loggingEvent != null && loggingEvent.IsLogged == false) || loggingEvent == null)
                        // remove item if logging event not found
                        lprPackage.RemoveItem(configPackage);
                }
                else
                {
                    // Every other event package is removed from lprPackage when its event was not
                    // found, not logged or not allowed.
                    if (!isEventFound)
                        lprPackage.RemoveItem(configPackage);
                }
            }
            else if (configPackage.Type == "LPR")
            {
                // Stored so that event packages below it can remove themselves; the removal calls
                // above need it set.
                lprPackage = configPackage;
            }
            else if (configPackage.Type == "PrintingDestination")
            {


                // The first connected DE module's printer supplies the language; without a
                // PrinterDevice on its printer port, the whole package is removed from the root.
                if (configPackage.Name == "Keypad Event Viewer")
                {
                    bool hasValidConnectedDevice = false;
                    string connectedDevicePrintLanguage = string.Empty;

                    if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
                    {
                        DEModuleDevice deModuleDevice = ValmemexSession.CurrentPanel.GetConnectedDEModuleList()[0] as DEModuleDevice;
                        if (deModuleDevice != null)
                        {
                            PrinterDevice printerDevice = deModuleDevice.PrinterPort.ConnectedDevice as PrinterDevice;
                            if (printerDevice != null)
                            {
                                // The printer language is converted to an ISO 639-2 code, the same
                                // form ReadConfigPackage converts back.
                                connectedDevicePrintLanguage = OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(printerDevice.PrintLanguage);
                                hasValidConnectedDevice = true;
                            }
                        }
                    }
                    if (hasValidConnectedDevice)
                    {
                        foreach (Item item in configPackage.Items)
                        {
                            if (item is ConfigItem)
                            {
                                ConfigItem configItem = item as ConfigItem;

                                switch (configItem.Item)
                                {
                                    case "Language":
                                        configItem.Value = connectedDevicePrintLanguage;
                                        break;
                                    case "PrintInSilentMode":
                                        // The panel's two print options are written as YES or NO
                                        // regardless of what the template held.
                                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.PrintInSilentMode == EnabledDisabledTypes.Enabled)
                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", true);
                                        else
                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                        break;
                                    case "PrintWhenAreaIsArmed":
                                        if (ValmemexSession.CurrentPanel.LPRMiscOptions.PrintevenIfAreaArmed == EnabledDisabledTypes.Enabled)
                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", true);
                                        else
                                            configItem.Value = String.Format(m_YesNoFormatter, "{0:YES/NO}", false);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // remove entire Keypad Event Viewer package if no device is connected or con nected device is without printer and printer language
                        defaultfilePackage.RemoveItem(configPackage);
                    }
                }
            }
            else if (configPackage.Type == "ReportingDestination")
            {
                // cdr313
                bool hasValidConnectedDevice = false;

                // ReportingDestination is kept only when the first DE module has a device on its
                // communicator port; otherwise it is removed from the root.
                if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
                {
                    DEModuleDevice deModuleDevice = ValmemexSession.CurrentPanel.GetConnectedDEModuleList()[0] as DEModuleDevice;
                    if (deModuleDevice != null)
                    {
                        if (deModuleDevice.CommunicatorPort.ConnectedDevice != null)
                        {
                            hasValidConnectedDevice = true;
                        }
                    }
                }

                if (hasValidConnectedDevice)
                {

                }
                else
                {
                    defaultfilePackage.RemoveItem(configPackage);
                }
            }
            else if (configPackage.Type == "RoutingObject")
            {
                // Both flags look only at the first connected DE module: one for a printer on the
                // printer port, one for any device on the communicator port.
                bool isPrintingDeviceAlreadyConnected = false;

                if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
                {
                    DEModuleDevice deModuleDevice = ValmemexSession.CurrentPanel.GetConnectedDEModuleList()[0] as DEModuleDevice;
                    if (deModuleDevice != null)
                    {
                        PrinterDevice printerDevice = deModuleDevice.PrinterPort.ConnectedDevice as PrinterDevice;
                        if (printerDevice != null)
                        {
                            isPrintingDeviceAlreadyConnected = true;
                        }
                    }
                }

                bool isDestinationDeviceConnected = false;

                if (ValmemexSession.CurrentPanel.GetConnectedDEModuleList().Count > 0)
                {
                    DEModuleDevice deModuleDevice = ValmemexSession.CurrentPanel.GetConnectedDEModuleList()[0] as DEModuleDevice;
                    if (deModuleDevice != null)
                    {
                        if (deModuleDevice.CommunicatorPort.ConnectedDevice != null)
                        {
                            isDestinationDeviceConnected = true;
                        }
                    }
                }
                foreach (Item item in configPackage.Items)
                {
                    if (item is ConfigItem)
                    {
                        ConfigItem configItem = item as ConfigItem;
                        switch (configItem.Item)
                        {
                            // The printing route is removed from this package when no printer is
                            // attached.
                            case "Printing_Destination":
                                if (!isPrintingDeviceAlreadyConnected)
                                    configPackage.RemoveItem(configItem);
                                break;

                            case "Primary_Reporting_Destination":
                                // In Standard mode with IPC enabled or offline, the primary route
                                // points at the IP communicator's SIID, which
                                // CreateIPCommunicatorPackage also writes on its package.
                                if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes) || !ValmemexSession.Connected)
                                {
                                    if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
                                    {
                                        configItem.Value = ValmemexSession.CurrentPanel.IPCommunicator.SIID;
                                    }
                                }

                                // From firmware value 19 or offline, the route also depends on the
                                // reporting mode: removed when NonReported, removed without a
                                // communicator-port device in Disabled or S1S, and set to the S1S
                                // SIID in S1S with such a device; Standard keeps the value set
                                // above.
                                if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= 19 || !ValmemexSession.Connected)
                                {
                                    if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Disabled)
                                    {
                                        if (!isDestinationDeviceConnected)
                                            configPackage.RemoveItem(configItem);
                                    }
                                    else if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.NonReported)
                                        configPackage.RemoveItem(configItem);
                                    else if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S)
                                    {
                                        if (!isDestinationDeviceConnected)
                                            configPackage.RemoveItem(configItem);
                                        else
                                            configItem.Value = S1S_DESTINATION_SIID;
                                    }
                                }
                                else
                                {
                                    // Older connected firmware keeps the route only when a device
                                    // is attached to the communicator port.
                                    if (!isDestinationDeviceConnected)
                                        configPackage.RemoveItem(configItem);
                                }
                                break;
                        }
                    }
                }
            }

            // Recurses parent first, so the LPR package sets lprPackage before its event packages
            // are visited.
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigPackage)
                    CreateLPRPackage(item as ConfigPackage);
            }
        }

        /// <summary>
        /// Adds a freshly built IP Communicator package to the root only in Standard mode;
        /// WriteConfigFile calls this only when IPC is enabled or offline. The parameter shadows
        /// the static field of the same name.
        /// </summary>
        private static void UpdateLPRforIPCommunicator(ConfigPackage defaultfilePackage)
        {
            // CDR669
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.Standard)
            {
                ConfigPackage configPackage = CreateIPCommunicatorPackage();
                if (configPackage != null)
                {
                    defaultfilePackage.AddItem(configPackage);
                }
            }
        }

        /// <summary>
        /// Adds the fixed S1S destination package to the root only in S1S mode; WriteConfigFile
        /// calls this only from firmware 1.12 or offline.
        /// </summary>
        private static void UpdateLPRforS1S(ConfigPackage defaultfilePackage)
        {
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.S1S)
            {
                ConfigPackage configPackage = CreateS1SDestinationPackage();
                if (configPackage != null)
                    defaultfilePackage.AddItem(configPackage);
            }
        }

        /// <summary>
        /// Outside Disabled mode, removes the ReportingDestination package from the root. The
        /// search finishes before the removal, so the Items collection is not changed while it is
        /// enumerated; with several such packages, only the last one found is removed.
        /// </summary>
        private static void RemoveReportingDestination(ConfigPackage defaultfilePackage)
        {
            if (ValmemexSession.CurrentPanel.AllowPanelEventReporting != PanelEventReporting.Disabled)
            {

                ConfigPackage reportingDestinationPackage = null;
                foreach (Item item in defaultfilePackage.Items)
                {
                    if (item is ConfigPackage)
                    {
                        ConfigPackage configPackage = item as ConfigPackage;
                        switch (configPackage.Type)
                        {
                            case "ReportingDestination":
                                reportingDestinationPackage = configPackage;
                                break;
                        }
                    }
                }

                if (reportingDestinationPackage != null)
                    defaultfilePackage.RemoveItem(reportingDestinationPackage);
            }
        }

        /// <summary>
        /// Builds the IP Communicator package from CurrentPanel.IPCommunicator with the same item
        /// names ReadConfigPackage parses, so a written file can be read back. Returns null when
        /// the panel has no communicator, and the caller then adds nothing.
        /// </summary>
        private static ConfigPackage CreateIPCommunicatorPackage()
        {
            ConfigPackage ipCommunicatorPackage = null;

            if (ValmemexSession.CurrentPanel.IPCommunicator != null)
            {
                ipCommunicatorPackage = new ConfigPackage { Name = "IP Communicator", Type = "IPCommunicator", Version = "0.1.1" };

                ipCommunicatorPackage.SIID = ValmemexSession.CurrentPanel.IPCommunicator.SIID;
                // The condition reads as (version >= 1.22 && Connected) || !Connected, which
                // equals version >= 1.22 || !Connected, the same gate used elsewhere.
                if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_22)) && ValmemexSession.Connected || !ValmemexSession.Connected)
                {
                    ipCommunicatorPackage.AddItem(new ConfigItem("AgencyStandardType", AgencyStandardOptions.ConvertToConfigString(ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType)));
                }
                // Primary and backup are written by the receiver's SIID and only when set;
                // ReadConfigPackage resolves them back against the receiver list.
                if (ValmemexSession.CurrentPanel.IPCommunicator.PrimaryIPReceiver != null)
                    ipCommunicatorPackage.AddItem(new ConfigItem("PrimaryReceiver", ValmemexSession.CurrentPanel.IPCommunicator.PrimaryIPReceiver.SIID));
                ipCommunicatorPackage.AddItem(new ConfigItem("FrequentSupTime", ValmemexSession.CurrentPanel.IPCommunicator.HeartbeatRate.ToString()));
                if (ValmemexSession.CurrentPanel.IPCommunicator.BackupIPReceiver != null)
                    ipCommunicatorPackage.AddItem(new ConfigItem("BackupReceiver", ValmemexSession.CurrentPanel.IPCommunicator.BackupIPReceiver.SIID));
                ipCommunicatorPackage.AddItem(new ConfigItem("CyclicSupTime", ValmemexSession.CurrentPanel.IPCommunicator.CyclicSupTime.ToString()));
                ipCommunicatorPackage.AddItem(new ConfigItem("AckWaitTime", ValmemexSession.CurrentPanel.IPCommunicator.AcknowledgementTimer.ToString()));
                ipCommunicatorPackage.AddItem(new ConfigItem("MaxRetiralCountForEventReporting", ValmemexSession.CurrentPanel.IPCommunicator.MaxRetryCount.ToString()));
                ipCommunicatorPackage.AddItem(new ConfigItem("PreventArmingAfterTimeInterval", ValmemexSession.CurrentPanel.IPCommunicator.PreventArmingAfterTimeInterval.ToString()));
                ipCommunicatorPackage.AddItem(new ConfigItem("CyclicTestStartTime", ValmemexSession.CurrentPanel.IPCommunicator.CyclicTestStartTime.ToString()));
                ipCommunicatorPackage.AddItem(new ConfigItem("ProcedureType", IPCProcedureOptions.ConvertToConfigString(ValmemexSession.CurrentPanel.IPCommunicator.IPCProcedureType)));

                if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_22) && ValmemexSession.Connected || !ValmemexSession.Connected)
                {
                    // Added only for firmware 1.22 or later or offline; ReportLineNumber
                    // additionally needs 1.26 SK6 or offline.
                    ipCommunicatorPackage.AddItem(new VALMEMEXItem("IPCTransmissionType", IPCTransmissionOptions.ConvertToConfigString(ValmemexSession.CurrentPanel.IPCommunicator.IPCTransmissionType)));
                    ipCommunicatorPackage.AddItem(new ConfigItem("EventSuspension", String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.IPCommunicator.EnableEventSuspension)));
                    ipCommunicatorPackage.AddItem(new ConfigItem("SimultaneousSupervision", String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.IPCommunicator.SimultaneousSupervision)));

                    if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_26_SK6) && ValmemexSession.Connected || !ValmemexSession.Connected)
                    {
                        ipCommunicatorPackage.AddItem(new ConfigItem("ReportLineNumber", String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.ReportLineNumber)));
                    }
                }

                // One Receiver package per receiver, each holding a Format package whose Type is
                // the protocol format; this is the nesting the read side walks.
                ConfigPackage receiverPackage = new ConfigPackage { Name = "Receivers", Type = "Receivers", Version = "0.1.1" };
                foreach (IPReceiver ipReceiver in ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP)
                {
                    ConfigPackage tempReceiver = new ConfigPackage { Name = ipReceiver.Name, Type = "Receiver", Version = "0.1.1" };
                    tempReceiver.SIID = ipReceiver.SIID;
                    ConfigPackage tempProtocol = new ConfigPackage { Name = "Format", Type = IPCProtocolFormatOptions.ConvertToConfigString(ipReceiver.IPCProtocolFormat), Version = "0.1.1" };
                    // IPVersion is always written as IPv4; the read side has no case for it and
                    // ignores it.
                    tempReceiver.AddItem(new ConfigItem("IPVersion", "IPv4"));
                    tempReceiver.AddItem(new ConfigItem("IPAddress", ipReceiver.DestinationAddress));
                    tempReceiver.AddItem(new ConfigItem("Port", ipReceiver.DestinationPortNumber.ToString()));
                    tempReceiver.AddItem(new ConfigItem("TransmissionProtocol", CommunicationProtocolFormatOptions.ConvertToConfigString(ipReceiver.CommunicationProtocolFormat)));
                    tempReceiver.AddItem(new ConfigItem("TransmitPath", IPCTransmissionPathOptions.ConvertToConfigString(ipReceiver.IPCTransmissionPath)));
                    tempReceiver.AddItem(new ConfigItem("CyclicTestEnabled", String.Format(m_YesNoFormatter, "{0:YES/NO}", ipReceiver.CyclicTestEnabled)));
                    tempReceiver.AddItem(new ConfigItem("MaxWaitTimeForLineFaultDetection", ipReceiver.MaxWaitTimeForLineFaultDetection.ToString()));
                    tempReceiver.AddItem(new ConfigItem("DiscardEventAck", String.Format(m_YesNoFormatter, "{0:YES/NO}", ipReceiver.DiscardEventAck)));
                    tempProtocol.AddItem(new ConfigItem("AccNumber", ipReceiver.AccountNumber));
                    // Encryption items are written only when encryption is on, so reading a file
                    // with encryption off leaves those fields as the new IPReceiver has them.
                    if (ipReceiver.EncryptionEnabled == YesNoTypes.Yes)
                    {
                        tempProtocol.AddItem(new ConfigItem("EncryptionEnable", String.Format(m_YesNoFormatter, "{0:YES/NO}", ipReceiver.EncryptionEnabled)));
                        if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_22)) && ValmemexSession.Connected || !ValmemexSession.Connected)
                        {
                            tempProtocol.AddItem(new ConfigItem("EncryptionKeyLength", EncryptionKeyOptions.ConvertToConfigString(ipReceiver.EncryptionKeyLength)));
                        }
                        tempProtocol.AddItem(new ConfigItem("EncryptionKey", ipReceiver.EncryptionKey));
                        tempProtocol.AddItem(new ConfigItem("EncryptionKeyNumber", ipReceiver.EncryptionKeyNumber.ToString()));
                    }
                    if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_22)) && ValmemexSession.Connected || !ValmemexSession.Connected)
                    {
                        // The frame type and the two account-number items are written only for
                        // NFS2640 receivers on firmware 1.22 or later or offline.
                        if (ipReceiver.IPCProtocolFormat == IPCProtocolFormatTypes.NFS2640)
                        {
                            tempProtocol.AddItem(new ConfigItem("FrameType", IPCFrameTypesOptions.ConvertToConfigString(ipReceiver.FrameType)));
                            tempProtocol.AddItem(new VALMEMEXItem(("UseConettixNNCAccNumber"), String.Format(m_YesNoFormatter, "{0:YES/NO}", ipReceiver.UseConettixNNCAccNumber)));
                            tempProtocol.AddItem(new ConfigItem("ConettixNNCAccNumber", ipReceiver.ConettixNNCAccNumber));
                        }
                    }
                    // The Format package is nested inside the receiver after all its items are
                    // added, and the receiver inside the Receivers package.
                    tempReceiver.AddItem(tempProtocol);
                    receiverPackage.AddItem(tempReceiver);
                }
                ipCommunicatorPackage.AddItem(receiverPackage);
            }

            return ipCommunicatorPackage;
        }

        /// <summary>
        /// Builds a fixed S1S destination package with constant timing items; only ReportLineNumber
        /// depends on the panel, and only from 1.26 SK6 or offline.
        /// </summary>
        private static ConfigPackage CreateS1SDestinationPackage()
        {
            ConfigPackage s1sDestinationPackage = null;
            s1sDestinationPackage = new ConfigPackage { Name = "S1S Destination", Type = "AT3000", Version = "0.1.1" };
            s1sDestinationPackage.SIID = S1S_DESTINATION_SIID;
            s1sDestinationPackage.AddItem(new ConfigItem("FaultDetectionTime", "10"));
            s1sDestinationPackage.AddItem(new ConfigItem("FaultDetectionTimeAtStartup", "20"));
            s1sDestinationPackage.AddItem(new ConfigItem("RetryCount", "3"));
            s1sDestinationPackage.AddItem(new ConfigItem("RetryTimer", "1"));

            if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_26_SK6)) && ValmemexSession.Connected || !ValmemexSession.Connected)
            {
                s1sDestinationPackage.AddItem(new ConfigItem("ReportLineNumber", String.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.ReportLineNumber)));
            }

            return s1sDestinationPackage;
        }
        /// <summary>
        /// True for exactly the union of the parent and child lists below; used where an event in
        /// either role should read its parent's slot.
        /// </summary>
        private static bool IsEventForParallelReporting(LoggingEventTypes LEvent)
        {
            if (LEvent == (LoggingEventTypes)76 ||
                       LEvent == (LoggingEventTypes)4 ||
                       LEvent == LoggingEventTypes.EvtBopTr ||
                       LEvent == (LoggingEventTypes)54 ||
                       LEvent == LoggingEventTypes.EvtXftr ||
                       LEvent == (LoggingEventTypes)51 ||
                       LEvent == (LoggingEventTypes)52 ||
                       LEvent == (LoggingEventTypes)90 ||
                       LEvent == (LoggingEventTypes)66 ||
                       LEvent == (LoggingEventTypes)92 ||
                       LEvent == (LoggingEventTypes)97 ||
                       LEvent == (LoggingEventTypes)98 ||
                       LEvent == (LoggingEventTypes)96 ||
                       LEvent == (LoggingEventTypes)100 ||
                       LEvent == (LoggingEventTypes)68 ||
                       LEvent == (LoggingEventTypes)88 ||
                       LEvent == (LoggingEventTypes)79 ||
                       LEvent == (LoggingEventTypes)70 ||
                       LEvent == (LoggingEventTypes)102 ||
                       LEvent == (LoggingEventTypes)103 ||
                       LEvent == (LoggingEventTypes)104 ||
                       LEvent == (LoggingEventTypes)105 ||
                       LEvent == (LoggingEventTypes)106 ||
                       LEvent == LoggingEventTypes.EvtXcsftr ||
                       LEvent == (LoggingEventTypes)108 ||
                       LEvent == (LoggingEventTypes)367 ||
                       (int)LEvent == 376 ||
                       (int)LEvent == 384
                      )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Events that own a ReportingEvents slot for the reader and the delay and trigger writers.
        /// Several values (66, 68, 70, 79, 88, 92, 96, 97, 98, 100, 367) are also in the child
        /// list, and ReturnParentEvent maps them to EvtFt.
        /// </summary>
        private static bool IsParentEventForParallelReporting(LoggingEventTypes LEvent)
        {
            if (LEvent == (LoggingEventTypes)76 ||
                       LEvent == (LoggingEventTypes)4 ||
                       LEvent == LoggingEventTypes.EvtBopTr ||
                       LEvent == (LoggingEventTypes)54 ||
                       LEvent == LoggingEventTypes.EvtXftr ||
                       LEvent == (LoggingEventTypes)66 ||
                       LEvent == (LoggingEventTypes)92 ||
                       LEvent == (LoggingEventTypes)97 ||
                       LEvent == (LoggingEventTypes)98 ||
                       LEvent == (LoggingEventTypes)96 ||
                       LEvent == (LoggingEventTypes)100 ||
                       LEvent == (LoggingEventTypes)68 ||
                       LEvent == (LoggingEventTypes)88 ||
                       LEvent == (LoggingEventTypes)79 ||
                       LEvent == (LoggingEventTypes)70 ||
                       LEvent == (LoggingEventTypes)51 ||
                       LEvent == (LoggingEventTypes)102 ||
                       LEvent == (LoggingEventTypes)367 ||
                       (int)LEvent == 376
                      )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Events whose settings live in another event's slot; ReturnParentEvent gives that event.
        /// </summary>
        private static bool IsChildEventForParallelReporting(LoggingEventTypes LEvent)
        {
            if (LEvent == (LoggingEventTypes)52 ||
                       LEvent == (LoggingEventTypes)90 ||
                       LEvent == (LoggingEventTypes)66 ||
                       LEvent == (LoggingEventTypes)92 ||
                       LEvent == (LoggingEventTypes)97 ||
                       LEvent == (LoggingEventTypes)98 ||
                       LEvent == (LoggingEventTypes)96 ||
                       LEvent == (LoggingEventTypes)100 ||
                       LEvent == (LoggingEventTypes)68 ||
                       LEvent == (LoggingEventTypes)88 ||
                       LEvent == (LoggingEventTypes)79 ||
                       LEvent == (LoggingEventTypes)70 ||
                       LEvent == (LoggingEventTypes)103 ||
                       LEvent == (LoggingEventTypes)104 ||
                       LEvent == (LoggingEventTypes)105 ||
                       LEvent == (LoggingEventTypes)106 ||
                       LEvent == LoggingEventTypes.EvtXcsftr ||
                       LEvent == (LoggingEventTypes)108 ||
                       LEvent == (LoggingEventTypes)367 ||
                       (int)LEvent == 384
                      )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a child event to the event whose slot it shares, for example 52 to 51 and 103 to
        /// 76. Any unlisted type also returns EvtFt, so callers test
        /// IsChildEventForParallelReporting before calling.
        /// </summary>
        private static LoggingEventTypes ReturnParentEvent(LoggingEventTypes LEvent)
        {
            switch (LEvent)
            {
                case (LoggingEventTypes)66:
                case (LoggingEventTypes)68:
                case (LoggingEventTypes)70:
                case (LoggingEventTypes)79:
                case (LoggingEventTypes)88:
                case (LoggingEventTypes)90:
                case (LoggingEventTypes)92:
                case (LoggingEventTypes)96:
                case (LoggingEventTypes)97:
                case (LoggingEventTypes)98:
                case (LoggingEventTypes)100:
                case (LoggingEventTypes)367:
                    return LoggingEventTypes.EvtFt;
                case (LoggingEventTypes)52:
                    return (LoggingEventTypes)51;
                case (LoggingEventTypes)103:
                    return (LoggingEventTypes)76;
                case (LoggingEventTypes)104:
                    return (LoggingEventTypes)4;
                case (LoggingEventTypes)105:
                    return LoggingEventTypes.EvtBopTr;
                case (LoggingEventTypes)106:
                    return (LoggingEventTypes)102;
                case LoggingEventTypes.EvtXcsftr:
                    return LoggingEventTypes.EvtXftr;
                case (LoggingEventTypes)108:
                    return (LoggingEventTypes)54;
                case (LoggingEventTypes)384:
                    return (LoggingEventTypes)376;
            }

            return LoggingEventTypes.EvtFt;
        }

        /// <summary>
        /// Searches the nine slots in order and returns the first match's flag, or false if no slot
        /// holds the event.
        /// </summary>
        private static bool GetIsReporting(LoggingEventTypes LEvent)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported;
            else
                return false;
        }

        /// <summary>
        /// Unlike the getter, every slot holding the event is set, because each check is a separate
        /// if rather than an else-if.
        /// </summary>
        private static void SetIsReporting(LoggingEventTypes LEvent, bool bValue)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported = bValue;
        }

        /// <summary>
        /// Same first-match search as GetIsReporting, for the installer flag; false when no slot
        /// matches.
        /// </summary>
        private static bool GetInstallerModeReporting(LoggingEventTypes LEvent)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.InstallerReport;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.InstallerReport;
            else
                return false;
        }

        private static void SetInstallerModeReporting(LoggingEventTypes LEvent, bool bValue)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.InstallerReport = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.InstallerReport = bValue;
        }

        /// <summary>
        /// Returns 0 when no slot holds the event.
        /// </summary>
        private static int GetTransmissionDelay(LoggingEventTypes LEvent)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.TransmissionDelay;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.TransmissionDelay;
            else
                return 0;
        }

        private static void SetTransmissionDelay(LoggingEventTypes LEvent, int iValue)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.TransmissionDelay = iValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.TransmissionDelay = iValue;
        }
        /// <summary>
        /// Returns None when no slot holds the event, which the reader treats as no setting.
        /// </summary>
        private static DetectReportedTriggerActionTypes GetDetectReportedTriggerAction(LoggingEventTypes LEvent)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.DetectReportedTriggerAction;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                return ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.DetectReportedTriggerAction;
            else
                return DetectReportedTriggerActionTypes.None;
        }
        private static void SetDetectReportedTriggerAction(LoggingEventTypes LEvent, DetectReportedTriggerActionTypes bValue)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.DetectReportedTriggerAction = bValue;
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventType == LEvent)
                ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.DetectReportedTriggerAction = bValue;
        }
        /// <summary>
        /// Builds a bitmask from the output sets: set n gives bit 2^(n-1), parents add the bit of
        /// EventTypes.First, and children add 128. Example: event 4 with Second on set 3 and First
        /// on set 1 gives 4 + 1 = 5; its child 104 gives 4 + 128 + 1 = 133.
        /// </summary>
        private static int CalculateReportingFormatIndex(LoggingEventTypes LEvent)  //DCR-142227-456-VALMEMEX-Implement corrections related to differences in AT2000 row order between LPR.cfg and Panel
        {
            int nOutputLineNumber = -1;
            int iIndex = 0;
            switch (LEvent)
            {
                case (LoggingEventTypes)76:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    // -1 means no output set carries the type, and the index stays 0.
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)66:
                case (LoggingEventTypes)68:
                case (LoggingEventTypes)70:
                case (LoggingEventTypes)79:
                case (LoggingEventTypes)88:
                case (LoggingEventTypes)92:
                case (LoggingEventTypes)96:
                case (LoggingEventTypes)97:
                case (LoggingEventTypes)98:
                case (LoggingEventTypes)100:
                case (LoggingEventTypes)367:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)5);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)51:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)6);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                // Parent events combine their own bit with First's bit; either lookup may be
                // missing and simply adds nothing.
                case (LoggingEventTypes)4:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.Second);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case LoggingEventTypes.EvtBopTr:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)3);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)54:
                case LoggingEventTypes.EvtXftr:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.Third);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)52:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)6);
                    if (nOutputLineNumber != -1)
                    {
                        // Children with a single lookup get 128 only when the line exists;
                        // otherwise the result stays 0.
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    break;
                case (LoggingEventTypes)376:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)8);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)90:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)5);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    break;
                case (LoggingEventTypes)102:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)7);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                    }
                    break;
                case (LoggingEventTypes)103:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    break;
                case (LoggingEventTypes)104:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.Second);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                        // Children with two lookups end at 128 or more whenever First is found.
                        // Example: Second unassigned and First on set 2 gives 0 + 2 = 2, which is
                        // raised to 130.
                        if (iIndex < 128)
                            iIndex += 128;
                    }
                    break;
                case (LoggingEventTypes)105:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)3);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                        if (iIndex < 128)
                            iIndex += 128;
                    }
                    break;
                case (LoggingEventTypes)384:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)8);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                        if (iIndex < 128)
                            iIndex += 128;
                    }
                    break;
                case (LoggingEventTypes)106:
                    nOutputLineNumber = GetOutputLineNumber((EventTypes)7);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                        if (iIndex < 128)
                            iIndex += 128;
                    }
                    break;
                case LoggingEventTypes.EvtXcsftr:
                case (LoggingEventTypes)108:
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.Third);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex = GetIndexFromOutputLineNumber(nOutputLineNumber) + 128;
                    }
                    nOutputLineNumber = GetOutputLineNumber(EventTypes.First);
                    if (nOutputLineNumber != -1)
                    {
                        iIndex += GetIndexFromOutputLineNumber(nOutputLineNumber);
                        if (iIndex < 128)
                            iIndex += 128;
                    }
                    break;
                // Unlisted types, including EvtXdftr, give 0.
                default:
                    break;
            }

            return iIndex;
        }

        /// <summary>
        /// Output sets 1 to 7 become bits 1, 2, 4, 8, 16, 32 and 64; any other number, including
        /// -1, gives 0.
        /// </summary>
        private static int GetIndexFromOutputLineNumber(int iOutputLineNumber)
        {
            int iIndex = 0;
            switch (iOutputLineNumber)
            {
                case 1:
                    iIndex = 1;
                    break;
                case 2:
                    iIndex = 2;
                    break;
                case 3:
                    iIndex = 4;
                    break;
                case 4:
                    iIndex = 8;
                    break;
                case 5:
                    iIndex = 16;
                    break;
                case 6:
                    iIndex = 32;
                    break;
                case 7:
                    iIndex = 64;
                    break;

            }

            return iIndex;
        }

        /// <summary>
        /// Returns the first output set whose reportable event equals the type, checking 1 to 7 in
        /// order, so a type on two sets counts only once; a null set 6 is passed over.
        /// </summary>
        private static int GetOutputLineNumber(EventTypes eventTypes)
        {
            if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent == eventTypes)
                return 1;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent == eventTypes)
                return 2;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent == eventTypes)
                return 3;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent == eventTypes)
                return 4;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent == eventTypes)
                return 5;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6 != null && ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent == eventTypes)
                return 6;
            else if (ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent == eventTypes)
                return 7;
            else
                return -1;
        }

        /// <summary>
        /// Writes from a template at inputPath, not from the previous output, so each write starts
        /// from the same full template and prunes it for the current panel.
        /// </summary>
        public static void WriteConfigFile(Ixdalin.VALMEMEX.Domain.MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion, string inputPath)
        {
            GS_Config_File config_file_root = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), inputPath);
            defaultfilePackage = config_file_root.ConfigPackage;
            // Must run first: it fills the tree from the panel and removes unused packages before
            // the later steps copy, remove or add packages.
            CreateLPRPackage(defaultfilePackage);

            // Firmware values 14 and 32 gate the holdup and amok copies; offline always runs them.
            // Both run after the walk so they copy values already filled from the panel.
            if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= 14) || !ValmemexSession.Connected)
                OverwriteHoldUpPackageDataForNonSilent(defaultfilePackage);

            if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= 32) || !ValmemexSession.Connected)
                OverwriteAmokPackageDataForNonSilent(defaultfilePackage);

            // From value 19 or offline, the ReportingDestination package is dropped unless
            // reporting is Disabled.
            if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= 19) || !ValmemexSession.Connected)
                RemoveReportingDestination(defaultfilePackage);

            // The IP communicator and S1S packages are appended at the end of the root, after all
            // pruning.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected)
                UpdateLPRforIPCommunicator(defaultfilePackage);

            if (((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(PanelFirmwareVersionTypes.PanelFirmwareVersion_1_12)) || !ValmemexSession.Connected)
                UpdateLPRforS1S(defaultfilePackage);

            // Serializes a new root wrapping the modified tree to OutputFile in outputPath.
            XmlUtility.Serialize(new GS_Config_File { ConfigPackage = defaultfilePackage }, Path.Combine(outputPath, OutputFile));
        }

        /// <summary>
        /// Copies the silent holdup packages' values into their non-silent counterparts inside the
        /// LPR package. The local lprPackage shadows the static field and is found by type and
        /// name.
        /// </summary>
        private static void OverwriteHoldUpPackageDataForNonSilent(ConfigPackage configPackageFile)
        {
            ConfigPackage lprPackage = configPackageFile.GetConfigPackage("LPR", "Logging/Printing/Reporting");

            if (lprPackage != null)
            {
                // Set up by Set up from Default(CdOtbhold2)-->Non Silent Alarm
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_NON_SILENT_ALARM)), (lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_ALARM)));
                // Set up by Set up from Default(CdOtbhold2)-->Non Silent Alarm Ack
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_NON_SILENT_ALARM_ACK)), (lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_ALARM_ACKNOWLEDGE)));
                // Set up by Set up from Default(CdOtbhold2)-->Non Silent Alarm Restoral
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_NON_SILENT_ALARM_RESTORAL)), (lprPackage.GetConfigPackage("LoggingEvent", HOLDUP_ALARM_RESTORAL)));
            }
        }

        private static void OverwriteAmokPackageDataForNonSilent(ConfigPackage configPackageFile)
        {
            ConfigPackage lprPackage = configPackageFile.GetConfigPackage("LPR", "Logging/Printing/Reporting");

            if (lprPackage != null)
            {
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", AMOK_NON_SILENT_ALARM)), (lprPackage.GetConfigPackage("LoggingEvent", AMOK_ALARM)));
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", AMOK_NON_SILENT_ALARM_ACK)), (lprPackage.GetConfigPackage("LoggingEvent", AMOK_ALARM_ACKNOWLEDGE)));
                OverwriteHoldUpDataForNonSilent((lprPackage.GetConfigPackage("LoggingEvent", AMOK_NON_SILENT_ALARM_RESTORAL)), (lprPackage.GetConfigPackage("LoggingEvent", AMOK_ALARM_RESTORAL)));              
            }
        }

        /// <summary>
        /// Any missing package, for example a non-silent one already removed because its event is
        /// not logged, makes the copy a no-op. Both Value and SecondValue of ReportingFormatIndex
        /// are copied.
        /// </summary>
        private static void OverwriteHoldUpDataForNonSilent(ConfigPackage target, ConfigPackage source)
        {
            if (target != null && source != null)
            {
                CopyConfigItem(target, source, "IsPrinted", 1);
                CopyConfigItem(target, source, "IsReported", 1);
                CopyConfigItem(target, source, "InstallerMode_Reporting", 1);
                CopyConfigItem(target, source, "TransmissionDelay", 1);
                CopyConfigItem(target, source, "DetectReportedTriggerActionOn", 1);
                CopyConfigItem(target, source, "ReportingFormatIndex", 1);
                CopyConfigItem(target, source, "ReportingFormatIndex", 2);              // secondValue
                CopyConfigItem(target, source, "IsEnabledForAlarmCounting", 1);
                CopyConfigItem(target, source, "ParallelReporting", 1);
                CopyConfigItem(target, source, "ReportToAllFailedDestinations", 1);
                CopyConfigItemDestination(target, source);                              // destination has to be handled separately
            }
        }

        /// <summary>
        /// Copies one field of a named item only when the item and that field are non-null on both
        /// sides: level 1 Value, 2 SecondValue, 3 ThirdValue, anything else Value.
        /// </summary>
        private static void CopyConfigItem(ConfigPackage target, ConfigPackage source, string sItem, int iLevel)
        {
            if (target.GetConfigItem(sItem) != null && source.GetConfigItem(sItem) != null)
            {
                switch (iLevel)
                {
                    case 1:
                        if (target.GetConfigItem(sItem).Value != null && source.GetConfigItem(sItem).Value != null)
                            target.GetConfigItem(sItem).Value = source.GetConfigItem(sItem).Value;
                        break;
                    case 2:
                        if (target.GetConfigItem(sItem).SecondValue != null && source.GetConfigItem(sItem).SecondValue != null)
                            target.GetConfigItem(sItem).SecondValue = source.GetConfigItem(sItem).SecondValue;
                        break;
                    case 3:
                        if (target.GetConfigItem(sItem).ThirdValue != null && source.GetConfigItem(sItem).ThirdValue != null)
                            target.GetConfigItem(sItem).ThirdValue = source.GetConfigItem(sItem).ThirdValue;
                        break;
                    default:
                        if (target.GetConfigItem(sItem).Value != null && source.GetConfigItem(sItem).Value != null)
                            target.GetConfigItem(sItem).Value = source.GetConfigItem(sItem).Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Destination items share one name, so they are matched by their SecondValue slot number;
        /// each target slot takes the Value of the source slot with the same number.
        /// </summary>
        private static void CopyConfigItemDestination(ConfigPackage target, ConfigPackage source)
        {            
            foreach (Item sourceItem in source.Items)
            {
                if (sourceItem is ConfigItem && ((ConfigItem)sourceItem).Item == "Destination")
                {
                    foreach (Item targetItem in target.Items)
                    {
                        if(targetItem is ConfigItem && ((ConfigItem)targetItem).Item == "Destination")
                        {
                            if (((ConfigItem)targetItem).SecondValue == ((ConfigItem)sourceItem).SecondValue)
                                ((ConfigItem)targetItem).Value = ((ConfigItem)sourceItem).Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when any of the seven output sets has this reportable event; the negated AND of
        /// negations is the same as an OR of equalities.
        /// </summary>
        private static bool IsEventConfiguredForReporting(EventTypes eventTypes)
        {
            return !((!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent).Equals(eventTypes))) &&
                     (!((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent).Equals(eventTypes))));
        }

        /// <summary>
        /// True only when a single output set has both this event and event-based line-status
        /// restoral.
        /// </summary>
        private static bool IsEventConfiguredWithEventBasedReporting(EventTypes eventTypes)
        {
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.ReportableEvent == eventTypes) &&
                (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet1.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet2.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet3.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet4.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet5.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet6.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            if ((Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.ReportableEvent == eventTypes) &&
             (Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingOutputSet7.LineStatusRestoral == LineStatusRestoralTypes.Eventbased))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks whether a queued item already has the same slot (SecondValue) and group
        /// (ThirdValue). Equals is called on the queued item's fields, so every ConfigItem in the
        /// package needs non-null SecondValue and ThirdValue.
        /// </summary>
        private static bool IsEventGroupDestinationAddedForIPC(ConfigPackage configPackage, ConfigItem configItem)
        {
            bool isEventGroupDeviceAdded = false;
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem tempConfigItem = item as ConfigItem;
                    if (tempConfigItem.SecondValue.Equals(configItem.SecondValue) && tempConfigItem.ThirdValue.Equals(configItem.ThirdValue))
                    {
                        isEventGroupDeviceAdded = true;
                        break;
                    }
                }
            }
            return isEventGroupDeviceAdded;
        }

    }
}
