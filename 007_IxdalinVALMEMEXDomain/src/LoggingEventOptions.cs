/*
 * Converts LoggingEventTypes values to and from text in two separate ways. The IEnumConverter
 * members ToString, FromString and GetConvertingType are instance wrappers. ToString and
 * FromString forward to the static ConvertToString and ConvertFromString, which hand the lookup to
 * GlobalizedResourceManager. Separately, ConvertToConfigString and ConvertFromConfigString are a
 * pair of hand-written switch tables: the first turns each listed event into a fixed English
 * phrase, and the second maps that phrase back. The two tables must be edited together for a value
 * to survive a write-then-read round trip. The class has no fields, so calls need no set-up or
 * order.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    /// <summary>
    /// TconfigEnumConvertor Implementation
    /// </summary>
    public class LoggingEventOptions : IEnumConverter
    {
            /// <summary>
        /// Convert enumerations to English strings.
        /// </summary>
        /// <param name="value">Enumeration</param>
        /// <returns>String value</returns>
        public string ToString(Enum value)
        {
            // The Enum argument is unboxed to LoggingEventTypes before the static lookup, so
            // callers should pass a value of the type GetConvertingType reports. A null argument
            // fails at this cast with a NullReferenceException and never reaches
            // GlobalizedResourceManager.
            return ConvertToString((LoggingEventTypes)value);
        }

        /// <summary>
        /// Convert String data to Enumeration
        /// </summary>
        /// <param name="value">String value</param>
        /// <returns>Enumeration</returns>
        public Enum FromString(string value)
        {
            // Returns the result of ConvertFromString boxed as Enum, so callers working through
            // IEnumConverter get a LoggingEventTypes value they can cast back. All parsing rules,
            // including what unknown text yields, are those of
            // GlobalizedResourceManager.GetEnumFromString as called from ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Convert the type.
        /// </summary>
        /// <returns>Value</returns>
        public Type GetConvertingType()
        {
            // Reports LoggingEventTypes as the enum this converter handles. It is the same type
            // ToString unboxes to and FromString produces, so changing one of these three without
            // the others leaves the converter inconsistent.
            return typeof(LoggingEventTypes);
        }
        /// <summary>
        /// Convert Logging Event Types value into string
        /// </summary>
        /// <param name="value">Logging Event Type value</param>
        /// <returns>Localized logging event string</returns>
        public static string ConvertToString(LoggingEventTypes value)
        {
            // Uses GlobalizedResourceManager rather than the switch in ConvertToConfigString.
            // Nothing in this class ties the text returned here to the fixed phrase
            // ConvertToConfigString writes for the same event, so this output should not be fed to
            // ConvertFromConfigString, which only knows the fixed phrases.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Convert Logging Event string into enum
        /// </summary>
        /// <param name="value">Logging Event string value</param>
        /// <returns>Logging event type</returns>
        public static LoggingEventTypes ConvertFromString(string value)
        {
            // Passes typeof(LoggingEventOptions) as the second argument and
            // LoggingEventTypes.OutputON as the third, then unboxes the Enum the manager returns.
            // OutputON is also the member the default branch of ConvertFromConfigString returns.
            return (LoggingEventTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LoggingEventOptions), LoggingEventTypes.OutputON);
        }


        /// <summary>
        /// Convert the enum value into string config file to mirror the event log files.
        /// </summary>
        /// <param name="value">Enum value</param>
        /// <returns>Returns the string representation of the enum value in log files.</returns>
        public static string ConvertToConfigString(LoggingEventTypes value)
        {
            // Each case returns a fixed literal; nothing in this switch reads resources, so the
            // text does not change with culture. ConvertFromConfigString matches these phrases
            // with the ordinal, case-sensitive comparison of a C# string switch after trimming.
            // Any change to a phrase here, whether case, spacing or a dot, must be copied into the
            // parser case for the same member, or that event will read back as OutputON. C#
            // rejects duplicate constant case labels, so no member value can appear twice in this
            // switch.
            switch (value)
            {
                // Round trip example: OutputON yields "Output ON", and
                // ConvertFromConfigString("Output ON") returns OutputON from its first case.
                // Because the parser's default branch also returns OutputON, reading this phrase
                // back looks the same as reading unrecognized text.
                case LoggingEventTypes.OutputON:
                    return "Output ON";
                case LoggingEventTypes.OutputOFF:
                    return "Output OFF";
                case LoggingEventTypes.HoldupAlarm:
                    return "Holdup Alarm";
                // Cleared members are written with an acknowledge suffix, not the word Cleared.
                // Here HoldupAlarmCleared becomes "Holdup Alarm Acknowledge", while most later
                // pairs, such as ExternalIntrusionAlarmCleared, use the shorter " Ack".
                case LoggingEventTypes.HoldupAlarmCleared:
                    return "Holdup Alarm Acknowledge";
                case LoggingEventTypes.DuressAlarm:
                    return "Duress Alarm";
                case LoggingEventTypes.DuressAlarmCleared:
                    return "Duress Alarm Acknowledge";
                // MainPowerFailureRestored is written as "AC Fail Restoral", which shares no words
                // with the other main power phrases ("Main Power Failure", "Main Power Failure
                // Ack" and the suffixed forms). A text search for "Main Power" in logged phrases
                // will therefore not find this event.
                case LoggingEventTypes.MainPowerFailureRestored:
                    return "AC Fail Restoral";
                case LoggingEventTypes.AreaArmed:
                    return "Area Armed";
                case LoggingEventTypes.AreaDisarmed:
                    return "Area Disarmed";
                // Disabled maps to "Blocked" and Enabled to "Blocked Restoral", so the member name
                // and the phrase use different words. The suffixed forms further down
                // (BlockedRNack and its neighbours) use the Blocked spelling in both member name
                // and phrase.
                case LoggingEventTypes.Disabled:
                    return "Blocked";
                case LoggingEventTypes.Enabled:
                    return "Blocked Restoral";
                // The suffixed bypass members further down are named BypassRNack, BypassNoRes and
                // so on, and their phrases start with "Bypass" rather than "Bypassed". Unbypassed
                // is written as "Bypass Restoral", not with the word Unbypassed.
                case LoggingEventTypes.Bypassed:
                    return "Bypassed";
                case LoggingEventTypes.Unbypassed:
                    return "Bypass Restoral";
                case LoggingEventTypes.EnabledInternalProgram:
                    return "Internal Program Enabled";
                case LoggingEventTypes.DisabledInternalProgram:
                    return "Internal Program Disabled";
                // The access events come in pairs: an access phrase for the member that enters the
                // system, and a phrase ending in "Restoral" for the matching logout member. This
                // holds for VALMEMEX, manufacturer, BIS, end user, non-default installer and
                // default installer, though the end-user and installer phrases change wording
                // between the two halves of the pair.
                case LoggingEventTypes.VALMEMEXAccessedTheSystem:
                    return "VALMEMEX User Access";
                case LoggingEventTypes.VALMEMEXHasLoggedOut:
                    return "VALMEMEX User Access Restoral";
                // ManufacturerAccessedTheSystem is shortened to "Man User Access" in the phrase.
                // The parser has a matching case, so the abbreviation must be kept the same on
                // both sides.
                case LoggingEventTypes.ManufacturerAccessedTheSystem:
                    return "Man User Access";
                case LoggingEventTypes.ManufacturerLoggedOut:
                    return "Man User Access Restoral";
                case LoggingEventTypes.BISAccessedTheSystem:
                    return "BIS User Access";
                case LoggingEventTypes.BISHasLoggedOut:
                    return "BIS User Access Restoral";
                // RemoteConnectionAttemptFailed is written as "Failed Connection Attempt", with
                // the words reordered and "Remote" dropped. Any grouping or search by phrase sees
                // this event only under that text.
                case LoggingEventTypes.RemoteConnectionAttemptFailed:
                    return "Failed Connection Attempt";
                case LoggingEventTypes.UserAdded:
                    return "User Added";
                case LoggingEventTypes.UserDeleted:
                    return "User Deleted";
                case LoggingEventTypes.UserModified:
                    return "User Modified";
                case LoggingEventTypes.UserAccessedTheSystem:
                    return "End User Accessed the System";
                case LoggingEventTypes.UserHasLoggedOut:
                    return "End User Access Restoral";
                case LoggingEventTypes.InstallerAccessedTheSystem:
                    return "Non-Default Installer Accessed";
                case LoggingEventTypes.InstallerHasLoggedOut:
                    return "Non-Default Installer Restoral";
                case LoggingEventTypes.DefaultInstallerAccessedTheSystem:
                    return "Default Installer User Accessed";
                case LoggingEventTypes.DefaultInstallerHasLoggedOut:
                    return "Default Installer User Restoral";
                // ManufacturerAuthorized becomes "End User Auth Manufacturer User". Its
                // counterpart ManufacturerUnAuthorized is written much further down as
                // "Manufacturer UnAuthorized", so the two phrases do not follow a common pattern.
                case LoggingEventTypes.ManufacturerAuthorized:
                    return "End User Auth Manufacturer User";
                case LoggingEventTypes.PanelRestartReporting:
                    return "Panel Restart Reporting";
                case LoggingEventTypes.ReportingFailure:
                    return "Reporting Failure";
                // HistoryLogFailure is the base member, but its suffixed variants later in the
                // switch are named with HistoryLoggingFailure. Both spellings produce phrases that
                // start with "History Logging Failure".
                case LoggingEventTypes.HistoryLogFailure:
                    return "History Logging Failure";
                case LoggingEventTypes.PrintingFailure:
                    return "Printing Failure";
                case LoggingEventTypes.ScheduledActionExecuted:
                    return "Scheduled Action Executed";
                // FailureInAScheduledAction is written as "Scheduled Action Failed". This follows
                // the word order of the neighbouring Executed and Changed phrases rather than the
                // member name.
                case LoggingEventTypes.FailureInAScheduledAction:
                    return "Scheduled Action Failed";
                case LoggingEventTypes.ScheduledActionChanged:
                    return "Scheduled Action Changed";
                // TimeChangedByUser uses a capital B, while its suffixed variants below are
                // spelled TimeChangedbyUserRNack and so on. All of their phrases use "Time Changed
                // by User". TimeChangedbyReceiver, near the end of the switch, also uses the
                // lower-case spelling.
                case LoggingEventTypes.TimeChangedByUser:
                    return "Time Changed by User";
                case LoggingEventTypes.TimeChangedBySystem:
                    return "Time Changed by System";
                // InstallerMode and InstallerModeExited are written as "Standby/Installer Mode"
                // and the same phrase followed by " Restoral". The slash is part of the phrase and
                // has to appear identically in the parser.
                case LoggingEventTypes.InstallerMode:
                    return "Standby/Installer Mode";
                case LoggingEventTypes.InstallerModeExited:
                    return "Standby/Installer Mode Restoral";
                case LoggingEventTypes.FirmwareChecksumFailure:
                    return "Firmware Checksum Failure";
                case LoggingEventTypes.UsingBackupConfiguration:
                    return "Using Backup Configuration";
                case LoggingEventTypes.UsingDefaultConfiguration:
                    return "Using Default Configuration";
                case LoggingEventTypes.WalkTestStarted:
                    return "Walk Test Started";
                case LoggingEventTypes.WalkTestEnded:
                    return "Walk Test Ended";
                // HoldUpAlarmRestored (capital U) writes "HoldUp Alarm Restored", which differs in
                // case and wording from the "Holdup Alarm" phrases above. Because matching is
                // case-sensitive, the text "Holdup Alarm Restored" would not parse to this member.
                case LoggingEventTypes.HoldUpAlarmRestored:
                    return "HoldUp Alarm Restored";

                // Summary phrases put "Summary" first. PanelSummaryIntrusionTrouble becomes
                // "Summary Panel Trouble", with " Ack" for its Cleared member and " Rest" for its
                // Restoral member. The word Intrusion in the member names does not appear in any
                // of the three phrases.
                case LoggingEventTypes.PanelSummaryIntrusionTrouble:
                    return "Summary Panel Trouble";
                case LoggingEventTypes.PanelSummaryIntrusionTroubleCleared:
                    return "Summary Panel Trouble Ack";
                case LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral:
                    return "Summary Panel Trouble Rest";
                // PanelSummaryArmed and PanelSummaryArmedCleared become "Summary Panel All Arm"
                // and "Summary Panel All Arm Restoral". Here the Cleared member gets "Restoral",
                // not the " Ack" used for most other Cleared members.
                case LoggingEventTypes.PanelSummaryArmed:
                    return "Summary Panel All Arm";
                case LoggingEventTypes.PanelSummaryArmedCleared:
                    return "Summary Panel All Arm Restoral";
                case LoggingEventTypes.AlarmReportingFailure:
                    return "Alarm Reporting Failure";
                // From here most alarm and trouble members follow one rule: the base member gives
                // a base phrase, and its Cleared partner gives the same phrase plus " Ack". For
                // example, ExternalIntrusionAlarm gives "External Intrusion Alarm" and
                // ExternalIntrusionAlarmCleared gives "External Intrusion Alarm Ack". The parser
                // inverts each pair case by case.
                case LoggingEventTypes.ExternalIntrusionAlarm:
                    return "External Intrusion Alarm";
                case LoggingEventTypes.ExternalIntrusionAlarmCleared:
                    return "External Intrusion Alarm Ack";
                case LoggingEventTypes.ExternalTamperAlarm:
                    return "External Tamper Alarm";
                case LoggingEventTypes.ExternalTamperAlarmCleared:
                    return "External Tamper Alarm Ack";
                case LoggingEventTypes.InternalIntrusionAlarm:
                    return "Internal Intrusion Alarm";
                case LoggingEventTypes.InternalIntrusionAlarmCleared:
                    return "Internal Intrusion Alarm Ack";
                case LoggingEventTypes.InternalTamperAlarm:
                    return "Internal Tamper Alarm";
                case LoggingEventTypes.InternalTamperAlarmCleared:
                    return "Internal Tamper Alarm Ack";
                case LoggingEventTypes.InternalTechnicalAlarm:
                    return "Internal Technical Alarm";
                case LoggingEventTypes.InternalTechnicalAlarmCleared:
                    return "Internal Technical Alarm Ack";
                case LoggingEventTypes.InternalSystemAlarm:
                    return "Internal System Alarm";
                case LoggingEventTypes.InternalSystemAlarmCleared:
                    return "Internal System Alarm Ack";
                case LoggingEventTypes.ExternalIntrusionTrouble:
                    return "External Intrusion Trouble";
                case LoggingEventTypes.ExternalIntrusionTroubleCleared:
                    return "External Intrusion Trouble Ack";
                case LoggingEventTypes.ExternalSystemTrouble:
                    return "External System Trouble";
                case LoggingEventTypes.ExternalSystemTroubleCleared:
                    return "External System Trouble Ack";
                // MainPowerFailureCleared follows the " Ack" rule. MainPowerFailureRestored,
                // written earlier as "AC Fail Restoral", does not follow the "Rest" or "Restoral"
                // endings used elsewhere.
                case LoggingEventTypes.MainPowerFailure:
                    return "Main Power Failure";
                case LoggingEventTypes.MainPowerFailureCleared:
                    return "Main Power Failure Ack";
                case LoggingEventTypes.InternalSystemTrouble:
                    return "Internal System Trouble";
                case LoggingEventTypes.InternalSystemTroubleCleared:
                    return "Internal System Trouble Ack";
                case LoggingEventTypes.UserDatabaseUpdated:
                    return "User Database Updated";
                case LoggingEventTypes.ManufacturerUnAuthorized:
                    return "Manufacturer UnAuthorized";
                case LoggingEventTypes.ExternalSystemAlarm:
                    return "External System Alarm";
                case LoggingEventTypes.ExternalSystemAlarmCleared:
                    return "External System Alarm Ack";
                // DuressAlarmRestored is written as "Duress Alarm Restoral", while
                // HoldUpAlarmRestored above is written as "HoldUp Alarm Restored". The two
                // restoral phrases end in different words even though the member names match in
                // form.
                case LoggingEventTypes.DuressAlarmRestored:
                    return "Duress Alarm Restoral";
                case LoggingEventTypes.ExternalTechnicalTrouble:
                    return "External Technical Trouble";
                case LoggingEventTypes.ExternalTechnicalTroubleCleared:
                    return "External Technical Trouble Ack";
                case LoggingEventTypes.InternalIntrusionTrouble:
                    return "Internal Intrusion Trouble";
                case LoggingEventTypes.InternalIntrusionTroubleCleared:
                    return "Internal Intrusion Trouble Ack";
                // FailedLoginAttemptbyInactiveUser (lower-case "by") is written as "Login Failed
                // By Inactive User", with a capital "By". The parser must use the phrase spelling
                // exactly, not one derived from the member name.
                case LoggingEventTypes.FailedLoginAttemptbyInactiveUser:
                    return "Login Failed By Inactive User";
                case LoggingEventTypes.BatterySelfTestFailed:
                    return "Battery Self Test Failed";
                case LoggingEventTypes.UserCodeTamper:
                    return "User Code Tamper";
                case LoggingEventTypes.DeviceFirmwareUpdated:
                    return "Device Firmware Updated";
                // UserCodeTamperCleared sits after DeviceFirmwareUpdated rather than next to
                // UserCodeTamper. Case order in a switch has no effect, so placement only matters
                // for keeping this table and the parser easy to compare side by side.
                case LoggingEventTypes.UserCodeTamperCleared:
                    return "User Code Tamper Ack";
                // The ManagementSystemTrouble pair is written with "Mgmt Sys I/F". Its suffixed
                // variants below are named with MgmtSysTrouble, and that family has no Rest
                // member. Instead, ManagementSystemTroubleRestoral produces "Mgmt Sys I/F Trouble
                // Restoral".
                case LoggingEventTypes.ManagementSystemTrouble:
                    return "Mgmt Sys I/F Trouble";
                case LoggingEventTypes.ManagementSystemTroubleRestoral:
                    return "Mgmt Sys I/F Trouble Restoral";
                // InternalFireTrouble and ExternalFireTrouble keep full words. The Optical,
                // Thermal and Chemical subtypes that follow shorten Internal and External to
                // "Int." and "Ext.", and the trailing dot is part of the phrase.
                case LoggingEventTypes.InternalFireTrouble:
                    return "Internal Fire Trouble";
                case LoggingEventTypes.ExternalFireTrouble:
                    return "External Fire Trouble";
                case LoggingEventTypes.InternalFireTroubleOptical:
                    return "Int. Fire Trouble Optical";

                case LoggingEventTypes.InternalFireTroubleThermal:
                    return "Int. Fire Trouble Thermal";

                case LoggingEventTypes.InternalFireTroubleChemical:
                    return "Int. Fire Trouble Chemical";

                case LoggingEventTypes.ExternalFireTroubleOptical:
                    return "Ext. Fire Trouble Optical";

                case LoggingEventTypes.ExternalFireTroubleThermal:
                    return "Ext. Fire Trouble Thermal";

                case LoggingEventTypes.ExternalFireTroubleChemical:
                    return "Ext. Fire Trouble Chemical";

                // The supervisory fire troubles also use "Int." and "Ext.". Their suffixed
                // variants further down use a different abbreviation on each side: "Ext. Fire
                // Supervisory Trb ..." versus "Int. Fire Supervisory Trbl....".
                case LoggingEventTypes.InternalFireSupervisoryTrouble:
                    return "Int. Fire Supervisory Trouble";

                case LoggingEventTypes.ExternalFireSupervisoryTrouble:
                    return "Ext. Fire Supervisory Trouble";

                // InternalFireAlarm and ExternalFireAlarm spell out Internal and External in full,
                // unlike the fire trouble subtypes just above.
                case LoggingEventTypes.InternalFireAlarm:
                    return "Internal Fire Alarm";

                case LoggingEventTypes.ExternalFireAlarm:
                    return "External Fire Alarm";

                // The panel summary restoral members end in "Rest", but their phrases differ.
                // Duress, Holdup and Fire carry "Summary Panel". The general alarm becomes
                // "Summary System Alarm Rest", and Tamper and Intrusion drop "Panel".
                case LoggingEventTypes.PanelSummaryAlarmRestoral:
                    return "Summary System Alarm Rest";

                case LoggingEventTypes.PanelSummaryDuressAlarmRestoral:
                    return "Summary Panel Duress Alarm Rest";

                case LoggingEventTypes.PanelSummaryHoldupAlarmRestoral:
                    return "Summary Panel Holdup Rest";

                case LoggingEventTypes.PanelSummaryFireAlarmRestoral:
                    return "Summary Panel Fire Alarm Rest";

                case LoggingEventTypes.PanelSummaryTamperAlarmRestoral:
                    return "Summary Tamper Alarm Rest";

                case LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral:
                    return "Summary Intrusion Alarm Rest";

                // AntimaskTrouble pairs with AntimaskTroubleCleared through " Ack". Its Rest
                // variant and other suffixed variants come later in the table.
                case LoggingEventTypes.AntimaskTrouble:
                    return "Antimask Trouble";

                case LoggingEventTypes.AntimaskTroubleCleared:
                    return "Antimask Trouble Ack";

                // InternalTamperAlarmNew and InternalTamperAlarmClearedNew are written in
                // abbreviated form: "Int Tmpr Alarm NotReported" and the same phrase plus " Ack".
                // The parentheses around these literals are only C# grouping and add nothing to
                // the string.
                case LoggingEventTypes.InternalTamperAlarmNew:
                    return ("Int Tmpr Alarm NotReported");

                case LoggingEventTypes.InternalTamperAlarmClearedNew:
                    return ("Int Tmpr Alarm NotReported Ack");

                // PanelSummaryInternalTamperAlarmRestoral puts "Int" before "Summary", unlike the
                // other summary restoral phrases, which begin with "Summary".
                case LoggingEventTypes.PanelSummaryInternalTamperAlarmRestoral:
                    return "Int Summary Tamper Alarm Rest";

                // The suffixed variants start here. Each family repeats a stem phrase followed by
                // one of the suffixes Rest, RNack, No Res, EvtTR, EvtTF or RcvAck, matching the
                // end of the member name; NoRes is usually written "No Res" with a space. For
                // example, ExternalIntrusionAlarmNoRes gives "External Intrusion Alarm No Res",
                // and ConvertFromConfigString maps that exact text back to
                // ExternalIntrusionAlarmNoRes.
                case LoggingEventTypes.ExternalIntrusionAlarmRest:
                    return "External Intrusion Alarm Rest";

                case LoggingEventTypes.ExternalIntrusionAlarmRNack:
                    return "External Intrusion Alarm RNack";

                case LoggingEventTypes.ExternalIntrusionAlarmNoRes:
                    return "External Intrusion Alarm No Res";

                case LoggingEventTypes.ExternalIntrusionAlarmEvtTR:
                    return "External Intrusion Alarm EvtTR";

                case LoggingEventTypes.ExternalIntrusionAlarmEvtTF:
                    return "External Intrusion Alarm EvtTF";

                case LoggingEventTypes.ExternalIntrusionAlarmRcvAck:
                    return "External Intrusion Alarm RcvAck";

                // The external fire alarm family has the same six suffixes on the stem "External
                // Fire Alarm", in the same order as the intrusion family above.
                case LoggingEventTypes.ExternalFireAlarmRest:
                    return "External Fire Alarm Rest";

                case LoggingEventTypes.ExternalFireAlarmRNack:
                    return "External Fire Alarm RNack";

                case LoggingEventTypes.ExternalFireAlarmNoRes:
                    return "External Fire Alarm No Res";

                case LoggingEventTypes.ExternalFireAlarmEvtTR:
                    return "External Fire Alarm EvtTR";

                case LoggingEventTypes.ExternalFireAlarmEvtTF:
                    return "External Fire Alarm EvtTF";

                case LoggingEventTypes.ExternalFireAlarmRcvAck:
                    return "External Fire Alarm RcvAck";

                // The external tamper alarm family has all six suffixes. The member names end in
                // the same suffix text that the phrases use.
                case LoggingEventTypes.ExternalTamperAlarmRest:
                    return "External Tamper Alarm Rest";

                case LoggingEventTypes.ExternalTamperAlarmRNack:
                    return "External Tamper Alarm RNack";

                case LoggingEventTypes.ExternalTamperAlarmNoRes:
                    return "External Tamper Alarm No Res";

                case LoggingEventTypes.ExternalTamperAlarmEvtTR:
                    return "External Tamper Alarm EvtTR";

                case LoggingEventTypes.ExternalTamperAlarmEvtTF:
                    return "External Tamper Alarm EvtTF";

                case LoggingEventTypes.ExternalTamperAlarmRcvAck:
                    return "External Tamper Alarm RcvAck";

                // The internal intrusion alarm family's stem matches the base phrase "Internal
                // Intrusion Alarm" written earlier, so base phrase plus suffix gives each variant
                // here.
                case LoggingEventTypes.InternalIntrusionAlarmRest:
                    return "Internal Intrusion Alarm Rest";

                case LoggingEventTypes.InternalIntrusionAlarmRNack:
                    return "Internal Intrusion Alarm RNack";

                case LoggingEventTypes.InternalIntrusionAlarmNoRes:
                    return "Internal Intrusion Alarm No Res";

                case LoggingEventTypes.InternalIntrusionAlarmEvtTR:
                    return "Internal Intrusion Alarm EvtTR";

                case LoggingEventTypes.InternalIntrusionAlarmEvtTF:
                    return "Internal Intrusion Alarm EvtTF";

                case LoggingEventTypes.InternalIntrusionAlarmRcvAck:
                    return "Internal Intrusion Alarm RcvAck";

                // In the internal fire alarm family, InternalFireAlarmNoRes is written as "NoRes"
                // with no space, unlike the "No Res" of the neighbouring alarm families. The
                // parser carries the same unspaced spelling.
                case LoggingEventTypes.InternalFireAlarmRest:
                    return "Internal Fire Alarm Rest";

                case LoggingEventTypes.InternalFireAlarmRNack:
                    return "Internal Fire Alarm RNack";

                case LoggingEventTypes.InternalFireAlarmNoRes:
                    return "Internal Fire Alarm NoRes";

                case LoggingEventTypes.InternalFireAlarmEvtTR:
                    return "Internal Fire Alarm EvtTR";

                case LoggingEventTypes.InternalFireAlarmEvtTF:
                    return "Internal Fire Alarm EvtTF";

                case LoggingEventTypes.InternalFireAlarmRcvAck:
                    return "Internal Fire Alarm RcvAck";

                // The internal tamper alarm family lists Rest last rather than first. Order within
                // the switch does not matter, because each case label is a distinct constant.
                case LoggingEventTypes.InternalTamperAlarmRNack:
                    return "Internal Tamper Alarm RNack";

                case LoggingEventTypes.InternalTamperAlarmNoRes:
                    return "Internal Tamper Alarm No Res";

                case LoggingEventTypes.InternalTamperAlarmEvtTR:
                    return "Internal Tamper Alarm EvtTR";

                case LoggingEventTypes.InternalTamperAlarmEvtTF:
                    return "Internal Tamper Alarm EvtTF";

                case LoggingEventTypes.InternalTamperAlarmRcvAck:
                    return "Internal Tamper Alarm RcvAck";

                case LoggingEventTypes.InternalTamperAlarmRest:
                    return "Internal Tamper Alarm Rest";

                // The internal technical alarm family has all six suffixes on the stem "Internal
                // Technical Alarm", spaced the usual way.
                case LoggingEventTypes.InternalTechnicalAlarmRest:
                    return "Internal Technical Alarm Rest";

                case LoggingEventTypes.InternalTechnicalAlarmRNack:
                    return "Internal Technical Alarm RNack";

                case LoggingEventTypes.InternalTechnicalAlarmNoRes:
                    return "Internal Technical Alarm No Res";

                case LoggingEventTypes.InternalTechnicalAlarmEvtTR:
                    return "Internal Technical Alarm EvtTR";

                case LoggingEventTypes.InternalTechnicalAlarmEvtTF:
                    return "Internal Technical Alarm EvtTF";

                case LoggingEventTypes.InternalTechnicalAlarmRcvAck:
                    return "Internal Technical Alarm RcvAck";

                // The holdup and duress families have five suffixed members each and no Rest
                // variant. Their restoral events are HoldUpAlarmRestored and DuressAlarmRestored,
                // written earlier with their own phrases.
                case LoggingEventTypes.HoldupAlarmRNack:
                    return "Holdup Alarm RNack";

                case LoggingEventTypes.HoldupAlarmNoRes:
                    return "Holdup Alarm No Res";

                case LoggingEventTypes.HoldupAlarmEvtTR:
                    return "Holdup Alarm EvtTR";

                case LoggingEventTypes.HoldupAlarmEvtTF:
                    return "Holdup Alarm EvtTF";

                case LoggingEventTypes.HoldupAlarmRcvAck:
                    return "Holdup Alarm RcvAck";

                case LoggingEventTypes.DuressAlarmRNack:
                    return "Duress Alarm RNack";

                case LoggingEventTypes.DuressAlarmNoRes:
                    return "Duress Alarm No Res";

                case LoggingEventTypes.DuressAlarmEvtTR:
                    return "Duress Alarm EvtTR";

                case LoggingEventTypes.DuressAlarmEvtTF:
                    return "Duress Alarm EvtTF";

                case LoggingEventTypes.DuressAlarmRcvAck:
                    return "Duress Alarm RcvAck";

                // The external intrusion trouble family shortens Trouble to "Trb" in both member
                // names and phrases, so its stem differs from the base phrase "External Intrusion
                // Trouble". Text built from the base phrase plus a suffix, such as "External
                // Intrusion Trouble RNack", is not matched by the parser.
                case LoggingEventTypes.ExternalIntrusionTrbRNack:
                    return "External Intrusion Trb RNack";

                case LoggingEventTypes.ExternalIntrusionTrbNoRes:
                    return "External Intrusion Trb No Res";

                case LoggingEventTypes.ExternalIntrusionTrbEvtTR:
                    return "External Intrusion Trb EvtTR";

                case LoggingEventTypes.ExternalIntrusionTrbEvtTF:
                    return "External Intrusion Trb EvtTF";

                case LoggingEventTypes.ExternalIntrusionTrbRcvAck:
                    return "External Intrusion Trb RcvAck";

                case LoggingEventTypes.ExternalIntrusionTrbRest:
                    return "External Intrusion Trb Rest";

                // The external fire trouble family keeps the full word Trouble in both names and
                // phrases, unlike the intrusion trouble family just above.
                case LoggingEventTypes.ExternalFireTroubleRNack:
                    return "External Fire Trouble RNack";

                case LoggingEventTypes.ExternalFireTroubleNoRes:
                    return "External Fire Trouble No Res";

                case LoggingEventTypes.ExternalFireTroubleEvtTR:
                    return "External Fire Trouble EvtTR";

                case LoggingEventTypes.ExternalFireTroubleEvtTF:
                    return "External Fire Trouble EvtTF";

                case LoggingEventTypes.ExternalFireTroubleRcvAck:
                    return "External Fire Trouble RcvAck";

                case LoggingEventTypes.ExternalFireTroubleRest:
                    return "External Fire Trouble Rest";

                // The external thermal and chemical fire trouble families use "Ext. Fire Trb" in
                // phrases and ExternalFireTrb in member names, while the optical family below
                // keeps "Ext. Fire Trouble Optical". Their stems therefore differ from the base
                // phrases "Ext. Fire Trouble Thermal" and "Ext. Fire Trouble Chemical" written
                // earlier.
                case LoggingEventTypes.ExternalFireTrbThermalRNack:
                    return "Ext. Fire Trb Thermal RNack";

                case LoggingEventTypes.ExternalFireTrbThermalNoRes:
                    return "Ext. Fire Trb Thermal No Res";

                case LoggingEventTypes.ExternalFireTrbThermalEvtTR:
                    return "Ext. Fire Trb Thermal EvtTR";

                case LoggingEventTypes.ExternalFireTrbThermalEvtTF:
                    return "Ext. Fire Trb Thermal EvtTF";

                case LoggingEventTypes.ExternalFireTrbThermalRcvAck:
                    return "Ext. Fire Trb Thermal RcvAck";

                case LoggingEventTypes.ExternalFireTrbThermalRest:
                    return "Ext. Fire Trb Thermal Rest";

                // The chemical variants use the same "Ext. Fire Trb" stem as the thermal variants,
                // with all six suffixes including Rest.
                case LoggingEventTypes.ExternalFireTrbChemicalRNack:
                    return "Ext. Fire Trb Chemical RNack";

                case LoggingEventTypes.ExternalFireTrbChemicalNoRes:
                    return "Ext. Fire Trb Chemical No Res";

                case LoggingEventTypes.ExternalFireTrbChemicalEvtTR:
                    return "Ext. Fire Trb Chemical EvtTR";

                case LoggingEventTypes.ExternalFireTrbChemicalEvtTF:
                    return "Ext. Fire Trb Chemical EvtTF";

                case LoggingEventTypes.ExternalFireTrbChemicalRcvAck:
                    return "Ext. Fire Trb Chemical RcvAck";

                case LoggingEventTypes.ExternalFireTrbChemicalRest:
                    return "Ext. Fire Trb Chemical Rest";

                // The optical variants keep the word Trouble. With the longer suffixes these
                // phrases reach 32 characters; for example, "Ext. Fire Trouble Optical RcvAck" is
                // 32.
                case LoggingEventTypes.ExternalFireTroubleOpticalRNack:
                    return "Ext. Fire Trouble Optical RNack";

                case LoggingEventTypes.ExternalFireTroubleOpticalNoRes:
                    return "Ext. Fire Trouble Optical No Res";

                case LoggingEventTypes.ExternalFireTroubleOpticalEvtTR:
                    return "Ext. Fire Trouble Optical EvtTR";

                case LoggingEventTypes.ExternalFireTroubleOpticalEvtTF:
                    return "Ext. Fire Trouble Optical EvtTF";

                case LoggingEventTypes.ExternalFireTroubleOpticalRcvAck:
                    return "Ext. Fire Trouble Optical RcvAck";

                case LoggingEventTypes.ExternalFireTroubleOpticalRest:
                    return "Ext. Fire Trouble Optical Rest";

                // The external supervisory variants use "Trb" in both member names and phrases.
                // The phrase "Ext. Fire Supervisory Trb No Res" is 32 characters long.
                case LoggingEventTypes.ExternalFireSupervisoryTrbRNack:
                    return "Ext. Fire Supervisory Trb RNack";

                case LoggingEventTypes.ExternalFireSupervisoryTrbNoRes:
                    return "Ext. Fire Supervisory Trb No Res";

                case LoggingEventTypes.ExternalFireSupervisoryTrbEvtTR:
                    return "Ext. Fire Supervisory Trb EvtTR";

                case LoggingEventTypes.ExternalFireSupervisoryTrbEvtTF:
                    return "Ext. Fire Supervisory Trb EvtTF";

                case LoggingEventTypes.ExternalFireSupervisoryTrbRcvAck:
                    return "Ext. Fire Supervisory Trb RcvAck";

                case LoggingEventTypes.ExternalFireSupervisoryTrbRest:
                    return "Ext. Fire Supervisory Trb Rest";

                // The external system trouble family uses the full word Trouble and all six
                // suffixes. Its base phrase and " Ack" phrase come earlier in the table.
                case LoggingEventTypes.ExternalSystemTroubleRNack:
                    return "External System Trouble RNack";

                case LoggingEventTypes.ExternalSystemTroubleNoRes:
                    return "External System Trouble No Res";

                case LoggingEventTypes.ExternalSystemTroubleEvtTR:
                    return "External System Trouble EvtTR";

                case LoggingEventTypes.ExternalSystemTroubleEvtTF:
                    return "External System Trouble EvtTF";

                case LoggingEventTypes.ExternalSystemTroubleRcvAck:
                    return "External System Trouble RcvAck";

                case LoggingEventTypes.ExternalSystemTroubleRest:
                    return "External System Trouble Rest";

                // The management system variants are named with MgmtSysTrouble and reuse the "Mgmt
                // Sys I/F Trouble" stem from ManagementSystemTrouble. This family has no Rest
                // case, so the phrase "Mgmt Sys I/F Trouble Rest" is never written.
                case LoggingEventTypes.MgmtSysTroubleRNack:
                    return "Mgmt Sys I/F Trouble RNack";

                case LoggingEventTypes.MgmtSysTroubleNoRes:
                    return "Mgmt Sys I/F Trouble No Res";

                case LoggingEventTypes.MgmtSysTroubleEvtTR:
                    return "Mgmt Sys I/F Trouble EvtTR";

                case LoggingEventTypes.MgmtSysTroubleEvtTF:
                    return "Mgmt Sys I/F Trouble EvtTF";

                case LoggingEventTypes.MgmtSysTroubleRcvAck:
                    return "Mgmt Sys I/F Trouble RcvAck";

                // In the external technical trouble family, NoRes and RcvAck have no space before
                // the suffix ("External Technical TroubleNoRes", "External Technical
                // TroubleRcvAck"), unlike RNack, EvtTR, EvtTF and Rest in the same family. The
                // parser carries the same spellings, so both sides must change together. The
                // written RcvAck phrase is 32 characters.
                case LoggingEventTypes.ExternalTechnicalTroubleRNack:
                    return "External Technical Trouble RNack";

                case LoggingEventTypes.ExternalTechnicalTroubleNoRes:
                    return "External Technical TroubleNoRes";

                case LoggingEventTypes.ExternalTechnicalTroubleEvtTR:
                    return "External Technical Trouble EvtTR";

                case LoggingEventTypes.ExternalTechnicalTroubleEvtTF:
                    return "External Technical Trouble EvtTF";

                case LoggingEventTypes.ExternalTechnicalTroubleRcvAck:
                    return "External Technical TroubleRcvAck";

                case LoggingEventTypes.ExternalTechnicalTroubleRest:
                    return "External Technical Trouble Rest";

                // The main power failure family has five suffixed members and no Rest variant. Its
                // restoral event is MainPowerFailureRestored, written as "AC Fail Restoral".
                case LoggingEventTypes.MainPowerFailureRNack:
                    return "Main Power Failure RNack";

                case LoggingEventTypes.MainPowerFailureNoRes:
                    return "Main Power Failure No Res";

                case LoggingEventTypes.MainPowerFailureEvtTR:
                    return "Main Power Failure EvtTR";

                case LoggingEventTypes.MainPowerFailureEvtTF:
                    return "Main Power Failure EvtTF";

                case LoggingEventTypes.MainPowerFailureRcvAck:
                    return "Main Power Failure RcvAck";

                // The internal system trouble family has all six suffixes, each separated from the
                // stem by a space.
                case LoggingEventTypes.InternalSystemTroubleRNack:
                    return "Internal System Trouble RNack";

                case LoggingEventTypes.InternalSystemTroubleNoRes:
                    return "Internal System Trouble No Res";

                case LoggingEventTypes.InternalSystemTroubleEvtTR:
                    return "Internal System Trouble EvtTR";

                case LoggingEventTypes.InternalSystemTroubleEvtTF:
                    return "Internal System Trouble EvtTF";

                case LoggingEventTypes.InternalSystemTroubleRcvAck:
                    return "Internal System Trouble RcvAck";

                case LoggingEventTypes.InternalSystemTroubleRest:
                    return "Internal System Trouble Rest";

                // The internal intrusion trouble family has the same unspaced NoRes and RcvAck
                // phrases as the external technical family: "Internal Intrusion TroubleNoRes" and
                // "Internal Intrusion TroubleRcvAck". The parser matches exactly these forms.
                case LoggingEventTypes.InternalIntrusionTroubleRNack:
                    return "Internal Intrusion Trouble RNack";

                case LoggingEventTypes.InternalIntrusionTroubleNoRes:
                    return "Internal Intrusion TroubleNoRes";

                case LoggingEventTypes.InternalIntrusionTroubleEvtTR:
                    return "Internal Intrusion Trouble EvtTR";

                case LoggingEventTypes.InternalIntrusionTroubleEvtTF:
                    return "Internal Intrusion Trouble EvtTF";

                case LoggingEventTypes.InternalIntrusionTroubleRcvAck:
                    return "Internal Intrusion TroubleRcvAck";

                case LoggingEventTypes.InternalIntrusionTroubleRest:
                    return "Internal Intrusion Trouble Rest";

                // The antimask family lists Rest first. AntimaskTroubleCleared, written earlier
                // with " Ack", is a separate member from AntimaskTroubleRcvAck here and produces
                // different text.
                case LoggingEventTypes.AntimaskTroubleRest:
                    return "Antimask Trouble Rest";

                case LoggingEventTypes.AntimaskTroubleRNack:
                    return "Antimask Trouble RNack";

                case LoggingEventTypes.AntimaskTroubleNoRes:
                    return "Antimask Trouble No Res";

                case LoggingEventTypes.AntimaskTroubleEvtTR:
                    return "Antimask Trouble EvtTR";

                case LoggingEventTypes.AntimaskTroubleEvtTF:
                    return "Antimask Trouble EvtTF";

                case LoggingEventTypes.AntimaskTroubleRcvAck:
                    return "Antimask Trouble RcvAck";

                // The internal fire trouble family keeps "Internal" and "Trouble" in full,
                // matching the base phrase "Internal Fire Trouble".
                case LoggingEventTypes.InternalFireTroubleRNack:
                    return "Internal Fire Trouble RNack";

                case LoggingEventTypes.InternalFireTroubleNoRes:
                    return "Internal Fire Trouble No Res";

                case LoggingEventTypes.InternalFireTroubleEvtTR:
                    return "Internal Fire Trouble EvtTR";

                case LoggingEventTypes.InternalFireTroubleEvtTF:
                    return "Internal Fire Trouble EvtTF";

                case LoggingEventTypes.InternalFireTroubleRcvAck:
                    return "Internal Fire Trouble RcvAck";

                case LoggingEventTypes.InternalFireTroubleRest:
                    return "Internal Fire Trouble Rest";

                // The internal thermal family uses the stem "Int. Fire Trouble Thermal", so "Int.
                // Fire Trouble Thermal RcvAck" is 32 characters. The chemical and optical families
                // below shorten the stem to "Int. Fire Trb", even though their member names keep
                // InternalFireTrouble.
                case LoggingEventTypes.InternalFireTroubleThermalRNack:
                    return "Int. Fire Trouble Thermal RNack";

                case LoggingEventTypes.InternalFireTroubleThermalNoRes:
                    return "Int. Fire Trouble Thermal No Res";

                case LoggingEventTypes.InternalFireTroubleThermalEvtTR:
                    return "Int. Fire Trouble Thermal EvtTR";

                case LoggingEventTypes.InternalFireTroubleThermalEvtTF:
                    return "Int. Fire Trouble Thermal EvtTF";

                case LoggingEventTypes.InternalFireTroubleThermalRcvAck:
                    return "Int. Fire Trouble Thermal RcvAck";

                case LoggingEventTypes.InternalFireTroubleThermalRest:
                    return "Int. Fire Trouble Thermal Rest";

                // In the chemical variants the member name and phrase stem differ:
                // InternalFireTroubleChemicalRNack is written as "Int. Fire Trb Chemical RNack".
                // Neither can be derived from the other.
                case LoggingEventTypes.InternalFireTroubleChemicalRNack:
                    return "Int. Fire Trb Chemical RNack";

                case LoggingEventTypes.InternalFireTroubleChemicalNoRes:
                    return "Int. Fire Trb Chemical No Res";

                case LoggingEventTypes.InternalFireTroubleChemicalEvtTR:
                    return "Int. Fire Trb Chemical EvtTR";

                case LoggingEventTypes.InternalFireTroubleChemicalEvtTF:
                    return "Int. Fire Trb Chemical EvtTF";

                case LoggingEventTypes.InternalFireTroubleChemicalRcvAck:
                    return "Int. Fire Trb Chemical RcvAck";

                case LoggingEventTypes.InternalFireTroubleChemicalRest:
                    return "Int. Fire Trb Chemical Rest";

                // The internal optical variants use the same "Int. Fire Trb" shortening, while the
                // external optical family above keeps "Trouble". Internal and external optical
                // phrases are therefore not symmetric.
                case LoggingEventTypes.InternalFireTroubleOpticalRNack:
                    return "Int. Fire Trb Optical RNack";

                case LoggingEventTypes.InternalFireTroubleOpticalNoRes:
                    return "Int. Fire Trb Optical No Res";

                case LoggingEventTypes.InternalFireTroubleOpticalEvtTR:
                    return "Int. Fire Trb Optical EvtTR";

                case LoggingEventTypes.InternalFireTroubleOpticalEvtTF:
                    return "Int. Fire Trb Optical EvtTF";

                case LoggingEventTypes.InternalFireTroubleOpticalRcvAck:
                    return "Int. Fire Trb Optical RcvAck";

                case LoggingEventTypes.InternalFireTroubleOpticalRest:
                    return "Int. Fire Trb Optical Rest";

                // The internal supervisory variants use "Trbl." with a dot and have no space
                // before the RNack, NoRes, EvtTR and EvtTF suffixes. "No Res" is written as
                // "NoRes" here.
                case LoggingEventTypes.InternalFireSupervisoryTroubleRNack:
                    return "Int. Fire Supervisory Trbl.RNack";

                case LoggingEventTypes.InternalFireSupervisoryTroubleNoRes:
                    return "Int. Fire Supervisory Trbl.NoRes";

                case LoggingEventTypes.InternalFireSupervisoryTroubleEvtTR:
                    return "Int. Fire Supervisory Trbl.EvtTR";

                case LoggingEventTypes.InternalFireSupervisoryTroubleEvtTF:
                    return "Int. Fire Supervisory Trbl.EvtTF";

                // The RcvAck phrase also drops the space between Supervisory and "Trbl." ("Int.
                // Fire SupervisoryTrbl.RcvAck", 32 characters), while the Rest phrase has a space
                // after the dot. The parser cases repeat each spelling exactly.
                case LoggingEventTypes.InternalFireSupervisoryTroubleRcvAck:
                    return "Int. Fire SupervisoryTrbl.RcvAck";

                case LoggingEventTypes.InternalFireSupervisoryTroubleRest:
                    return "Int. Fire Supervisory Trbl. Rest";

                // The area armed and disarmed families have five suffixed members each and no Rest
                // variant. Their stems are the base phrases "Area Armed" and "Area Disarmed".
                case LoggingEventTypes.AreaArmedRNack:
                    return "Area Armed RNack";

                case LoggingEventTypes.AreaArmedNoRes:
                    return "Area Armed No Res";

                case LoggingEventTypes.AreaArmedEvtTR:
                    return "Area Armed EvtTR";

                case LoggingEventTypes.AreaArmedEvtTF:
                    return "Area Armed EvtTF";

                case LoggingEventTypes.AreaArmedRcvAck:
                    return "Area Armed RcvAck";

                case LoggingEventTypes.AreaDisarmedRNack:
                    return "Area Disarmed RNack";

                case LoggingEventTypes.AreaDisarmedNoRes:
                    return "Area Disarmed No Res";

                case LoggingEventTypes.AreaDisarmedEvtTR:
                    return "Area Disarmed EvtTR";

                case LoggingEventTypes.AreaDisarmedEvtTF:
                    return "Area Disarmed EvtTF";

                case LoggingEventTypes.AreaDisarmedRcvAck:
                    return "Area Disarmed RcvAck";

                // The bypass variants use the stem "Bypass", not the "Bypassed" phrase the base
                // member writes. There is no Rest variant; the restoral is Unbypassed, written as
                // "Bypass Restoral".
                case LoggingEventTypes.BypassRNack:
                    return "Bypass RNack";

                case LoggingEventTypes.BypassNoRes:
                    return "Bypass No Res";

                case LoggingEventTypes.BypassEvtTR:
                    return "Bypass EvtTR";

                case LoggingEventTypes.BypassEvtTF:
                    return "Bypass EvtTF";

                case LoggingEventTypes.BypassRcvAck:
                    return "Bypass RcvAck";

                // The panel restart reporting family has five suffixes and no Rest variant, all on
                // the stem "Panel Restart Reporting".
                case LoggingEventTypes.PanelRestartReportingRNack:
                    return "Panel Restart Reporting RNack";

                case LoggingEventTypes.PanelRestartReportingNoRes:
                    return "Panel Restart Reporting No Res";

                case LoggingEventTypes.PanelRestartReportingEvtTR:
                    return "Panel Restart Reporting EvtTR";

                case LoggingEventTypes.PanelRestartReportingEvtTF:
                    return "Panel Restart Reporting EvtTF";

                case LoggingEventTypes.PanelRestartReportingRcvAck:
                    return "Panel Restart Reporting RcvAck";

                // The alarm reporting failure family has five suffixes here. Its Rest member,
                // AlarmReportingFailureRest, sits near the end of the switch instead.
                case LoggingEventTypes.AlarmReportingFailureRNack:
                    return "Alarm Reporting Failure RNack";

                case LoggingEventTypes.AlarmReportingFailureNoRes:
                    return "Alarm Reporting Failure No Res";

                case LoggingEventTypes.AlarmReportingFailureEvtTR:
                    return "Alarm Reporting Failure EvtTR";

                case LoggingEventTypes.AlarmReportingFailureEvtTF:
                    return "Alarm Reporting Failure EvtTF";

                case LoggingEventTypes.AlarmReportingFailureRcvAck:
                    return "Alarm Reporting Failure RcvAck";

                // The reporting failure family has all six suffixes, including Rest. Its stem
                // "Reporting Failure" is also the tail of the alarm reporting phrases, but exact
                // matching keeps the two families apart.
                case LoggingEventTypes.ReportingFailureRNack:
                    return "Reporting Failure RNack";

                case LoggingEventTypes.ReportingFailureNoRes:
                    return "Reporting Failure No Res";

                case LoggingEventTypes.ReportingFailureEvtTR:
                    return "Reporting Failure EvtTR";

                case LoggingEventTypes.ReportingFailureEvtTF:
                    return "Reporting Failure EvtTF";

                case LoggingEventTypes.ReportingFailureRcvAck:
                    return "Reporting Failure RcvAck";

                case LoggingEventTypes.ReportingFailureRest:
                    return "Reporting Failure Rest";

                // The history logging failure variants are named with HistoryLoggingFailure,
                // unlike the base member HistoryLogFailure, while all their phrases share the
                // "History Logging Failure" stem.
                case LoggingEventTypes.HistoryLoggingFailureRNack:
                    return "History Logging Failure RNack";

                case LoggingEventTypes.HistoryLoggingFailureNoRes:
                    return "History Logging Failure No Res";

                case LoggingEventTypes.HistoryLoggingFailureEvtTR:
                    return "History Logging Failure EvtTR";

                case LoggingEventTypes.HistoryLoggingFailureEvtTF:
                    return "History Logging Failure EvtTF";

                case LoggingEventTypes.HistoryLoggingFailureRcvAck:
                    return "History Logging Failure RcvAck";

                case LoggingEventTypes.HistoryLoggingFailureRest:
                    return "History Logging Failure Rest";

                // The printing failure family has all six suffixes on the stem "Printing Failure".
                case LoggingEventTypes.PrintingFailureRNack:
                    return "Printing Failure RNack";

                case LoggingEventTypes.PrintingFailureNoRes:
                    return "Printing Failure No Res";

                case LoggingEventTypes.PrintingFailureEvtTR:
                    return "Printing Failure EvtTR";

                case LoggingEventTypes.PrintingFailureEvtTF:
                    return "Printing Failure EvtTF";

                case LoggingEventTypes.PrintingFailureRcvAck:
                    return "Printing Failure RcvAck";

                case LoggingEventTypes.PrintingFailureRest:
                    return "Printing Failure Rest";

                // The scheduled action changed family has five suffixes and no Rest variant.
                // ScheduledActionExecuted and FailureInAScheduledAction have no suffixed variants
                // in this table.
                case LoggingEventTypes.ScheduledActionChangedRNack:
                    return "Scheduled Action Changed RNack";

                case LoggingEventTypes.ScheduledActionChangedNoRes:
                    return "Scheduled Action Changed No Res";

                case LoggingEventTypes.ScheduledActionChangedEvtTR:
                    return "Scheduled Action Changed EvtTR";

                case LoggingEventTypes.ScheduledActionChangedEvtTF:
                    return "Scheduled Action Changed EvtTF";

                case LoggingEventTypes.ScheduledActionChangedRcvAck:
                    return "Scheduled Action Changed RcvAck";

                // The battery self test failed family has all six suffixes on the stem "Battery
                // Self Test Failed".
                case LoggingEventTypes.BatterySelfTestFailedRNack:
                    return "Battery Self Test Failed RNack";

                case LoggingEventTypes.BatterySelfTestFailedNoRes:
                    return "Battery Self Test Failed No Res";

                case LoggingEventTypes.BatterySelfTestFailedEvtTR:
                    return "Battery Self Test Failed EvtTR";

                case LoggingEventTypes.BatterySelfTestFailedEvtTF:
                    return "Battery Self Test Failed EvtTF";

                case LoggingEventTypes.BatterySelfTestFailedRcvAck:
                    return "Battery Self Test Failed RcvAck";

                case LoggingEventTypes.BatterySelfTestFailedRest:
                    return "Battery Self Test Failed Rest";

                // The time changed by user variants use a lower-case "by" in their member names
                // and have five suffixes, with no Rest.
                case LoggingEventTypes.TimeChangedbyUserRNack:
                    return "Time Changed by User RNack";

                case LoggingEventTypes.TimeChangedbyUserNoRes:
                    return "Time Changed by User No Res";

                case LoggingEventTypes.TimeChangedbyUserEvtTR:
                    return "Time Changed by User EvtTR";

                case LoggingEventTypes.TimeChangedbyUserEvtTF:
                    return "Time Changed by User EvtTF";

                case LoggingEventTypes.TimeChangedbyUserRcvAck:
                    return "Time Changed by User RcvAck";

                // WalkTestStartedNores has a lower-case r in the member name and writes "No res"
                // in lower case, unlike the "No Res" used by most families.
                case LoggingEventTypes.WalkTestStartedRNack:
                    return "Walk Test Started RNack";

                case LoggingEventTypes.WalkTestStartedNores:
                    return "Walk Test Started No res";

                case LoggingEventTypes.WalkTestStartedEvtTR:
                    return "Walk Test Started EvtTR";

                case LoggingEventTypes.WalkTestStartedEvtTF:
                    return "Walk Test Started EvtTF";

                case LoggingEventTypes.WalkTestStartedRcvAck:
                    return "Walk Test Started RcvAck";

                // The walk test ended family mirrors the started family, including the lower-case
                // "No res" phrase for WalkTestEndedNores.
                case LoggingEventTypes.WalkTestEndedRNack:
                    return "Walk Test Ended RNack";

                case LoggingEventTypes.WalkTestEndedNores:
                    return "Walk Test Ended No res";

                case LoggingEventTypes.WalkTestEndedEvtTR:
                    return "Walk Test Ended EvtTR";

                case LoggingEventTypes.WalkTestEndedEvtTF:
                    return "Walk Test Ended EvtTF";

                case LoggingEventTypes.WalkTestEndedRcvAck:
                    return "Walk Test Ended RcvAck";

                // The user code tamper family has all six suffixes. Its base phrase and " Ack"
                // phrase appear earlier.
                case LoggingEventTypes.UserCodeTamperRest:
                    return "User Code Tamper Rest";

                case LoggingEventTypes.UserCodeTamperRNack:
                    return "User Code Tamper RNack";

                case LoggingEventTypes.UserCodeTamperNoRes:
                    return "User Code Tamper No Res";

                case LoggingEventTypes.UserCodeTamperEvtTR:
                    return "User Code Tamper EvtTR";

                case LoggingEventTypes.UserCodeTamperEvtTF:
                    return "User Code Tamper EvtTF";

                case LoggingEventTypes.UserCodeTamperRcvAck:
                    return "User Code Tamper RcvAck";

                // The auto cyclic test members are written with suffix-style phrases rather than
                // words from their names: AutoCyclicTestAttempted becomes "Auto Cyclic Test
                // EvtTR", and AutoCyclicTestFailed becomes "Auto Cyclic Test No Res". No base
                // "Auto Cyclic Test" phrase is written.
                case LoggingEventTypes.AutoCyclicTestAttempted:
                    return "Auto Cyclic Test EvtTR";

                case LoggingEventTypes.AutoCyclicTestFailed:
                    return "Auto Cyclic Test No Res";
                
                // The base events for this family are Disabled ("Blocked") and Enabled ("Blocked
                // Restoral"). These five suffixed members use the Blocked name directly and have
                // no Rest variant.
                case LoggingEventTypes.BlockedRNack:
                    return "Blocked RNack";
                
                case LoggingEventTypes.BlockedNoRes:
                    return "Blocked No Res";
                
                case LoggingEventTypes.BlockedEvtTR:
                    return "Blocked EvtTR";
                
                case LoggingEventTypes.BlockedEvtTF:
                    return "Blocked EvtTF";
                
                case LoggingEventTypes.BlockedRcvAck:
                    return "Blocked RcvAck";
                
                // In the internal program enabled family, RNack, NoRes, EvtTR and EvtTF use the
                // full stem "Internal Program Enabled". RcvAck switches to "Int Program Enabled
                // RcvAck", with no dot after Int.
                case LoggingEventTypes.InternalProgramEnabledRNack:
                    return "Internal Program Enabled RNack";
                
                case LoggingEventTypes.InternalProgramEnabledNoRes:
                    return "Internal Program Enabled No Res";
                
                case LoggingEventTypes.InternalProgramEnabledEvtTR:
                    return "Internal Program Enabled EvtTR";
                
                case LoggingEventTypes.InternalProgramEnabledEvtTF:
                    return "Internal Program Enabled EvtTF";
                
                case LoggingEventTypes.InternalProgramEnabledRcvAck:
                    return "Int Program Enabled RcvAck";
                
                // All five internal program disabled phrases use "Int Program Disabled". The RNack
                // member is spelled InternalProgramDisabledRnack with a lower-case n, while its
                // phrase keeps "RNack".
                case LoggingEventTypes.InternalProgramDisabledRnack:
                    return "Int Program Disabled RNack";
                
                case LoggingEventTypes.InternalProgramDisabledNoRes:
                    return "Int Program Disabled No Res";
                
                case LoggingEventTypes.InternalProgramDisabledEvtTR:
                    return "Int Program Disabled EvtTR";
                
                case LoggingEventTypes.InternalProgramDisabledEvtTF:
                    return "Int Program Disabled EvtTF";
                
                case LoggingEventTypes.InternalProgramDisabledRcvAck:
                    return "Int Program Disabled RcvAck";
                
                // AlarmReportingFailureRest sits here, apart from the rest of its family.
                // Placement does not affect matching.
                case LoggingEventTypes.AlarmReportingFailureRest:
                    return "Alarm Reporting Failure Rest";
                
                // OutputControlRequest and TimeChangedbyReceiver are single events with no
                // suffixed variants in this table.
                case LoggingEventTypes.OutputControlRequest:
                    return "Output Control Request";
                
                case LoggingEventTypes.TimeChangedbyReceiver:
                    return "Time Changed by Receiver";
                
                // BatteryPowerFailed and its six suffixed variants form a complete family, with
                // base phrase "Battery Power Failed" and each suffix appended after a space.
                case LoggingEventTypes.BatteryPowerFailed:
                    return "Battery Power Failed";
                
                case LoggingEventTypes.BatteryPowerFailedRNack:
                    return "Battery Power Failed RNack";
                
                case LoggingEventTypes.BatteryPowerFailedNoRes:
                    return "Battery Power Failed No Res";
                
                case LoggingEventTypes.BatteryPowerFailedEvtTR:
                    return "Battery Power Failed EvtTR";
                
                case LoggingEventTypes.BatteryPowerFailedEvtTF:
                    return "Battery Power Failed EvtTF";
                
                case LoggingEventTypes.BatteryPowerFailedRcvAck:
                    return "Battery Power Failed RcvAck";
                
                case LoggingEventTypes.BatteryPowerFailedRest:
                    return "Battery Power Failed Rest";
                
                // DeviceWalkTest and AreaArmingFailed have no variants. "Area Arming Failed" does
                // not use the "Area Armed" stem, so the parser never confuses it with an AreaArmed
                // member.
                case LoggingEventTypes.DeviceWalkTest:
                    return "Device Walk Test";
                
                case LoggingEventTypes.AreaArmingFailed:
                    return "Area Arming Failed";
                
                // The amok family has its own base, Acknowledge and Restoral phrases plus five
                // suffixed variants. AmokAlarmAcknowledge is spelled out in full, unlike the "
                // Ack" endings of most Cleared members.
                case LoggingEventTypes.AmokAlarm:
                    return "Amok Alarm";
                
                case LoggingEventTypes.AmokAlarmAcknowledge:
                    return "Amok Alarm Acknowledge";
                
                case LoggingEventTypes.AmokAlarmRestoral:
                    return "Amok Alarm Restoral";
                
                case LoggingEventTypes.AmokAlarmRNack:
                    return "Amok Alarm RNack";
                
                case LoggingEventTypes.AmokAlarmNoRes:
                    return "Amok Alarm No Res";
                
                case LoggingEventTypes.AmokAlarmEvtTR:
                    return "Amok Alarm EvtTR";
                
                case LoggingEventTypes.AmokAlarmEvtTF:
                    return "Amok Alarm EvtTF";
                
                case LoggingEventTypes.AmokAlarmRcvAck:
                    return "Amok Alarm RcvAck";
                
                // PanelSummaryAmokAlarmRestoral follows the "Summary Panel ... Rest" pattern used
                // by the duress, holdup and fire summary restorals.
                case LoggingEventTypes.PanelSummaryAmokAlarmRestoral:
                    return "Summary Panel Amok Rest";
                
                // The motion detector phrases use sentence case ("Motion detector test started"),
                // as does "Invalid PIN-code entry" below. Because the parser compares
                // case-sensitively, "Motion Detector Test Started" would not match.
                case LoggingEventTypes.MotionDetectorTestStarted:
                    return "Motion detector test started";
                case LoggingEventTypes.MotionDetectorTestEnded:
                    return "Motion detector test ended";
                case LoggingEventTypes.InvalidPINCode:
                    return "Invalid PIN-code entry";
                // MAPCPUTrouble and MAPCPUTroubleRestoral form a plain pair: the restoral phrase
                // is the base phrase plus " Restoral".
                case LoggingEventTypes.MAPCPUTrouble:
                    return "MAP CPU Trouble";
                case LoggingEventTypes.MAPCPUTroubleRestoral:
                    return "MAP CPU Trouble Restoral";
               

                // Any value without a case, including an integer cast to LoggingEventTypes that
                // matches no member, yields an empty string instead of an exception.
                // ConvertFromConfigString trims that to an empty string, matches no case and
                // returns OutputON, so such a value does not survive a round trip.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// To Parse custom string to ENUM.The strings are different than the Enum type and hence parsing was not directly possible. The strings are the actual 40 chars strings logged in all of the logging implementations.
        /// </summary>
        /// <param name="value">Input string from the logging file</param>
        /// <returns>returns Equivalent enum value</returns>
        public static LoggingEventTypes ConvertFromConfigString(string value)
        {
            // Trim removes leading and trailing whitespace before matching, so " Area Armed "
            // finds the AreaArmed case. Interior spacing is kept, so "Area  Armed" with two spaces
            // matches nothing. A null value throws NullReferenceException at Trim before any case
            // is tried.
            switch (value.Trim())
            {
                // The default branch at the end returns this same member, so a caller cannot tell
                // an "Output ON" line from text this table does not know without checking the
                // string separately.
                case "Output ON":
                    return LoggingEventTypes.OutputON;
                case "Output OFF":
                    return LoggingEventTypes.OutputOFF;
                case "Holdup Alarm":
                    return LoggingEventTypes.HoldupAlarm;
                // Each Cleared member is reached from its "Acknowledge" phrase here or a " Ack"
                // phrase below. The bare phrase without the suffix returns the alarm member
                // itself, so the suffix is all that separates a raise from an acknowledgement.
                case "Holdup Alarm Acknowledge":
                    return LoggingEventTypes.HoldupAlarmCleared;
                case "Duress Alarm":
                    return LoggingEventTypes.DuressAlarm;
                case "Duress Alarm Acknowledge":
                    return LoggingEventTypes.DuressAlarmCleared;
                // "AC Fail Restoral" is the only text that yields MainPowerFailureRestored. "Main
                // Power Failure Rest" is not a case and falls through to OutputON.
                case "AC Fail Restoral":
                    return LoggingEventTypes.MainPowerFailureRestored;
                case "Area Armed":
                    return LoggingEventTypes.AreaArmed;
                case "Area Disarmed":
                    return LoggingEventTypes.AreaDisarmed;
                // "Blocked" returns Disabled and "Blocked Restoral" returns Enabled, inverting the
                // formatter's cases. Code that sees Enabled after parsing was given the "Blocked
                // Restoral" text.
                case "Blocked":
                    return LoggingEventTypes.Disabled;
                case "Blocked Restoral":
                    return LoggingEventTypes.Enabled;
                // The parser accepts "Bypass" and also "Bypassed", which ConvertToConfigString
                // emits for the same event.
                case "Bypass":
                case "Bypassed":
                    return LoggingEventTypes.Bypassed;
                // "Bypass Restoral" yields Unbypassed; no text containing "Unbypassed" is
                // recognized.
                case "Bypass Restoral":
                    return LoggingEventTypes.Unbypassed;
                case "Internal Program Enabled":
                    return LoggingEventTypes.EnabledInternalProgram;
                case "Internal Program Disabled":
                    return LoggingEventTypes.DisabledInternalProgram;
                // The access phrases map to the Accessed and LoggedOut members, with "Restoral"
                // marking the logout side. For example, "BIS User Access Restoral" returns
                // BISHasLoggedOut.
                case "VALMEMEX User Access":
                    return LoggingEventTypes.VALMEMEXAccessedTheSystem;
                case "VALMEMEX User Access Restoral":
                    return LoggingEventTypes.VALMEMEXHasLoggedOut;
                // "Man User Access" is the only spelling accepted for
                // ManufacturerAccessedTheSystem. "Manufacturer User Access" reaches the default
                // and returns OutputON.
                case "Man User Access":
                    return LoggingEventTypes.ManufacturerAccessedTheSystem;
                case "Man User Access Restoral":
                    return LoggingEventTypes.ManufacturerLoggedOut;
                case "BIS User Access":
                    return LoggingEventTypes.BISAccessedTheSystem;
                case "BIS User Access Restoral":
                    return LoggingEventTypes.BISHasLoggedOut;
                case "Failed Connection Attempt":
                    return LoggingEventTypes.RemoteConnectionAttemptFailed;
                case "User Added":
                    return LoggingEventTypes.UserAdded;
                case "User Deleted":
                    return LoggingEventTypes.UserDeleted;
                case "User Modified":
                    return LoggingEventTypes.UserModified;
                // "End User Accessed the System" must include the lower-case "the"; "End User
                // Accessed The System" does not match.
                case "End User Accessed the System":
                    return LoggingEventTypes.UserAccessedTheSystem;
                case "End User Access Restoral":
                    return LoggingEventTypes.UserHasLoggedOut;
                case "Non-Default Installer Accessed":
                    return LoggingEventTypes.InstallerAccessedTheSystem;
                case "Non-Default Installer Restoral":
                    return LoggingEventTypes.InstallerHasLoggedOut;
                case "Default Installer User Accessed":
                    return LoggingEventTypes.DefaultInstallerAccessedTheSystem;
                case "Default Installer User Restoral":
                    return LoggingEventTypes.DefaultInstallerHasLoggedOut;
                // "End User Auth Manufacturer User" returns ManufacturerAuthorized, even though
                // the phrase starts with "End User" and the member name does not.
                case "End User Auth Manufacturer User":
                    return LoggingEventTypes.ManufacturerAuthorized;
                case "Panel Restart Reporting":
                    return LoggingEventTypes.PanelRestartReporting;
                case "Reporting Failure":
                    return LoggingEventTypes.ReportingFailure;
                // "History Logging Failure" returns HistoryLogFailure, the base member whose name
                // differs from the HistoryLoggingFailure variants parsed further down.
                case "History Logging Failure":
                    return LoggingEventTypes.HistoryLogFailure;
                case "Printing Failure":
                    return LoggingEventTypes.PrintingFailure;
                case "Scheduled Action Executed":
                    return LoggingEventTypes.ScheduledActionExecuted;
                // "Scheduled Action Failed" returns FailureInAScheduledAction; a phrase built from
                // the member name would not match.
                case "Scheduled Action Failed":
                    return LoggingEventTypes.FailureInAScheduledAction;
                case "Scheduled Action Changed":
                    return LoggingEventTypes.ScheduledActionChanged;
                // "Time Changed by User" returns TimeChangedByUser with a capital B. The suffixed
                // texts below return members spelled TimeChangedbyUser.
                case "Time Changed by User":
                    return LoggingEventTypes.TimeChangedByUser;
                case "Time Changed by System":
                    return LoggingEventTypes.TimeChangedBySystem;
                // "Standby/Installer Mode" must include the slash with no spaces around it. Its "
                // Restoral" form returns InstallerModeExited.
                case "Standby/Installer Mode":
                    return LoggingEventTypes.InstallerMode;
                case "Standby/Installer Mode Restoral":
                    return LoggingEventTypes.InstallerModeExited;
                case "Firmware Checksum Failure":
                    return LoggingEventTypes.FirmwareChecksumFailure;
                case "Using Backup Configuration":
                    return LoggingEventTypes.UsingBackupConfiguration;
                case "Using Default Configuration":
                    return LoggingEventTypes.UsingDefaultConfiguration;
                case "Walk Test Started":
                    return LoggingEventTypes.WalkTestStarted;
                case "Walk Test Ended":
                    return LoggingEventTypes.WalkTestEnded;
                // The parser accepts "Holdup Alarm Restoral" and also "HoldUp Alarm Restored",
                // which ConvertToConfigString emits for HoldUpAlarmRestored.
                case "Holdup Alarm Restoral":
                case "HoldUp Alarm Restored":
                    return LoggingEventTypes.HoldUpAlarmRestored;

                // "Summary Panel Trouble" returns PanelSummaryIntrusionTrouble, and its Ack and
                // Rest variants follow. The word Intrusion is absent from all three texts.
                case "Summary Panel Trouble":
                    return LoggingEventTypes.PanelSummaryIntrusionTrouble;
                case "Summary Panel Trouble Ack":
                    return LoggingEventTypes.PanelSummaryIntrusionTroubleCleared;
                case "Summary Panel Trouble Rest":
                    return LoggingEventTypes.PanelSummaryIntrusionTroubleRestoral;
                // "Summary Panel All Arm Restoral" returns PanelSummaryArmedCleared, a Cleared
                // member reached through "Restoral" rather than " Ack".
                case "Summary Panel All Arm":
                    return LoggingEventTypes.PanelSummaryArmed;
                case "Summary Panel All Arm Restoral":
                    return LoggingEventTypes.PanelSummaryArmedCleared;
                case "Alarm Reporting Failure":
                    return LoggingEventTypes.AlarmReportingFailure;
                // From here each base alarm or trouble phrase and its " Ack" form are consecutive
                // cases. For example, "Internal Tamper Alarm Ack" returns
                // InternalTamperAlarmCleared.
                case "External Intrusion Alarm":
                    return LoggingEventTypes.ExternalIntrusionAlarm;
                case "External Intrusion Alarm Ack":
                    return LoggingEventTypes.ExternalIntrusionAlarmCleared;
                case "External Tamper Alarm":
                    return LoggingEventTypes.ExternalTamperAlarm;
                case "External Tamper Alarm Ack":
                    return LoggingEventTypes.ExternalTamperAlarmCleared;
                case "Internal Intrusion Alarm":
                    return LoggingEventTypes.InternalIntrusionAlarm;
                case "Internal Intrusion Alarm Ack":
                    return LoggingEventTypes.InternalIntrusionAlarmCleared;
                case "Internal Tamper Alarm":
                    return LoggingEventTypes.InternalTamperAlarm;
                case "Internal Tamper Alarm Ack":
                    return LoggingEventTypes.InternalTamperAlarmCleared;
                case "Internal Technical Alarm":
                    return LoggingEventTypes.InternalTechnicalAlarm;
                case "Internal Technical Alarm Ack":
                    return LoggingEventTypes.InternalTechnicalAlarmCleared;
                case "Internal System Alarm":
                    return LoggingEventTypes.InternalSystemAlarm;
                case "Internal System Alarm Ack":
                    return LoggingEventTypes.InternalSystemAlarmCleared;
                case "External Intrusion Trouble":
                    return LoggingEventTypes.ExternalIntrusionTrouble;               
                case "External Intrusion Trouble Ack":
                    return LoggingEventTypes.ExternalIntrusionTroubleCleared;
                case "External System Trouble":
                    return LoggingEventTypes.ExternalSystemTrouble;
                case "External System Trouble Ack":
                    return LoggingEventTypes.ExternalSystemTroubleCleared;
                // "Main Power Failure Ack" returns MainPowerFailureCleared. The restoral is the
                // separate "AC Fail Restoral" case above.
                case "Main Power Failure":
                    return LoggingEventTypes.MainPowerFailure;
                case "Main Power Failure Ack":
                    return LoggingEventTypes.MainPowerFailureCleared;
                case "Internal System Trouble":
                    return LoggingEventTypes.InternalSystemTrouble;
                case "Internal System Trouble Ack":
                    return LoggingEventTypes.InternalSystemTroubleCleared;
                case "User Database Updated":
                    return LoggingEventTypes.UserDatabaseUpdated;
                // "Manufacturer UnAuthorized" requires the capital A inside UnAuthorized;
                // "Manufacturer Unauthorized" returns OutputON.
                case "Manufacturer UnAuthorized":
                    return LoggingEventTypes.ManufacturerUnAuthorized;
                case "External System Alarm":
                    return LoggingEventTypes.ExternalSystemAlarm;
                case "External System Alarm Ack":
                    return LoggingEventTypes.ExternalSystemAlarmCleared;
                // "Duress Alarm Restoral" returns DuressAlarmRestored, and "Duress Alarm Restored"
                // is not one of the cases.
                case "Duress Alarm Restoral":
                    return LoggingEventTypes.DuressAlarmRestored;
                case "External Technical Trouble":
                    return LoggingEventTypes.ExternalTechnicalTrouble;
                case "External Technical Trouble Ack":
                    return LoggingEventTypes.ExternalTechnicalTroubleCleared;
                case "Internal Intrusion Trouble":
                    return LoggingEventTypes.InternalIntrusionTrouble;
                case "Internal Intrusion Trouble Ack":
                    return LoggingEventTypes.InternalIntrusionTroubleCleared;
                // "Login Failed By Inactive User" needs the capital "By" to reach
                // FailedLoginAttemptbyInactiveUser.
                case "Login Failed By Inactive User":
                    return LoggingEventTypes.FailedLoginAttemptbyInactiveUser;
                case "Battery Self Test Failed":
                    return LoggingEventTypes.BatterySelfTestFailed;
                case "User Code Tamper":
                    return LoggingEventTypes.UserCodeTamper;
                case "Device Firmware Updated":
                    return LoggingEventTypes.DeviceFirmwareUpdated;
                case "User Code Tamper Ack":
                    return LoggingEventTypes.UserCodeTamperCleared;
                // "Mgmt Sys I/F Trouble" and its "Restoral" form return the
                // ManagementSystemTrouble pair. The suffixed "Mgmt Sys I/F Trouble" texts below
                // return MgmtSysTrouble members.
                case "Mgmt Sys I/F Trouble":
                    return LoggingEventTypes.ManagementSystemTrouble;
                case "Mgmt Sys I/F Trouble Restoral":
                    return LoggingEventTypes.ManagementSystemTroubleRestoral;
                case "Internal Fire Trouble":
                    return LoggingEventTypes.InternalFireTrouble;
                case "External Fire Trouble":
                    return LoggingEventTypes.ExternalFireTrouble;
                // "Int." and "Ext." keep their dots, so "Int Fire Trouble Optical" without the dot
                // falls to OutputON.
                case "Int. Fire Trouble Optical":
                    return LoggingEventTypes.InternalFireTroubleOptical;

                case "Int. Fire Trouble Thermal":
                    return LoggingEventTypes.InternalFireTroubleThermal;

                case "Int. Fire Trouble Chemical":
                    return LoggingEventTypes.InternalFireTroubleChemical;

                case "Ext. Fire Trouble Optical":
                    return LoggingEventTypes.ExternalFireTroubleOptical;

                case "Ext. Fire Trouble Thermal":
                    return LoggingEventTypes.ExternalFireTroubleThermal;

                case "Ext. Fire Trouble Chemical":
                    return LoggingEventTypes.ExternalFireTroubleChemical;

                case "Int. Fire Supervisory Trouble":
                    return LoggingEventTypes.InternalFireSupervisoryTrouble;

                case "Ext. Fire Supervisory Trouble":
                    return LoggingEventTypes.ExternalFireSupervisoryTrouble;

                case "Internal Fire Alarm":
                    return LoggingEventTypes.InternalFireAlarm;

                case "External Fire Alarm":
                    return LoggingEventTypes.ExternalFireAlarm;

                // "Summary System Alarm Rest" returns PanelSummaryAlarmRestoral. The tamper and
                // intrusion summary texts below omit "Panel" and must be given that way.
                case "Summary System Alarm Rest":
                    return LoggingEventTypes.PanelSummaryAlarmRestoral;

                case "Summary Panel Duress Alarm Rest":
                    return LoggingEventTypes.PanelSummaryDuressAlarmRestoral;

                case "Summary Panel Holdup Rest":
                    return LoggingEventTypes.PanelSummaryHoldupAlarmRestoral;

                case "Summary Panel Fire Alarm Rest":
                    return LoggingEventTypes.PanelSummaryFireAlarmRestoral;

                case "Summary Tamper Alarm Rest":
                    return LoggingEventTypes.PanelSummaryTamperAlarmRestoral;

                case "Summary Intrusion Alarm Rest":
                    return LoggingEventTypes.PanelSummaryIntrusionAlarmRestoral;

                case "Antimask Trouble":
                    return LoggingEventTypes.AntimaskTrouble;

                case "Antimask Trouble Ack":
                    return LoggingEventTypes.AntimaskTroubleCleared;

                // "Int Tmpr Alarm NotReported" and its " Ack" form return the members ending in
                // New, with "NotReported" written as one word.
                case "Int Tmpr Alarm NotReported":
                    return LoggingEventTypes.InternalTamperAlarmNew;

                case "Int Tmpr Alarm NotReported Ack":
                    return LoggingEventTypes.InternalTamperAlarmClearedNew;

                // "Int Summary Tamper Alarm Rest" returns PanelSummaryInternalTamperAlarmRestoral.
                // The leading "Int" keeps it distinct from "Summary Tamper Alarm Rest" above.
                case "Int Summary Tamper Alarm Rest":
                    return LoggingEventTypes.PanelSummaryInternalTamperAlarmRestoral;

                // Each suffixed text is a stem plus Rest, RNack, No Res, EvtTR, EvtTF or RcvAck,
                // and returns the member with the same suffix. For example, "  External Intrusion
                // Alarm EvtTF " is trimmed to "External Intrusion Alarm EvtTF" and returns
                // ExternalIntrusionAlarmEvtTF, while "External Intrusion Alarm EVTTF" matches
                // nothing and returns OutputON.
                case "External Intrusion Alarm Rest":
                    return LoggingEventTypes.ExternalIntrusionAlarmRest;

                case "External Intrusion Alarm RNack":
                    return LoggingEventTypes.ExternalIntrusionAlarmRNack;

                case "External Intrusion Alarm No Res":
                    return LoggingEventTypes.ExternalIntrusionAlarmNoRes;

                case "External Intrusion Alarm EvtTR":
                    return LoggingEventTypes.ExternalIntrusionAlarmEvtTR;

                case "External Intrusion Alarm EvtTF":
                    return LoggingEventTypes.ExternalIntrusionAlarmEvtTF;

                case "External Intrusion Alarm RcvAck":
                    return LoggingEventTypes.ExternalIntrusionAlarmRcvAck;

                case "External Fire Alarm Rest":
                    return LoggingEventTypes.ExternalFireAlarmRest;

                case "External Fire Alarm RNack":
                    return LoggingEventTypes.ExternalFireAlarmRNack;

                case "External Fire Alarm No Res":
                    return LoggingEventTypes.ExternalFireAlarmNoRes;

                case "External Fire Alarm EvtTR":
                    return LoggingEventTypes.ExternalFireAlarmEvtTR;

                case "External Fire Alarm EvtTF":
                    return LoggingEventTypes.ExternalFireAlarmEvtTF;

                case "External Fire Alarm RcvAck":
                    return LoggingEventTypes.ExternalFireAlarmRcvAck;

                case "External Tamper Alarm Rest":
                    return LoggingEventTypes.ExternalTamperAlarmRest;

                case "External Tamper Alarm RNack":
                    return LoggingEventTypes.ExternalTamperAlarmRNack;

                case "External Tamper Alarm No Res":
                    return LoggingEventTypes.ExternalTamperAlarmNoRes;

                case "External Tamper Alarm EvtTR":
                    return LoggingEventTypes.ExternalTamperAlarmEvtTR;

                case "External Tamper Alarm EvtTF":
                    return LoggingEventTypes.ExternalTamperAlarmEvtTF;

                case "External Tamper Alarm RcvAck":
                    return LoggingEventTypes.ExternalTamperAlarmRcvAck;

                case "Internal Intrusion Alarm Rest":
                    return LoggingEventTypes.InternalIntrusionAlarmRest;

                case "Internal Intrusion Alarm RNack":
                    return LoggingEventTypes.InternalIntrusionAlarmRNack;

                case "Internal Intrusion Alarm No Res":
                    return LoggingEventTypes.InternalIntrusionAlarmNoRes;

                case "Internal Intrusion Alarm EvtTR":
                    return LoggingEventTypes.InternalIntrusionAlarmEvtTR;

                case "Internal Intrusion Alarm EvtTF":
                    return LoggingEventTypes.InternalIntrusionAlarmEvtTF;

                case "Internal Intrusion Alarm RcvAck":
                    return LoggingEventTypes.InternalIntrusionAlarmRcvAck;

                case "Internal Fire Alarm Rest":
                    return LoggingEventTypes.InternalFireAlarmRest;

                case "Internal Fire Alarm RNack":
                    return LoggingEventTypes.InternalFireAlarmRNack;

                // "Internal Fire Alarm NoRes" is written without a space, as in the formatter.
                // "Internal Fire Alarm No Res" returns OutputON.
                case "Internal Fire Alarm NoRes":
                    return LoggingEventTypes.InternalFireAlarmNoRes;

                case "Internal Fire Alarm EvtTR":
                    return LoggingEventTypes.InternalFireAlarmEvtTR;

                case "Internal Fire Alarm EvtTF":
                    return LoggingEventTypes.InternalFireAlarmEvtTF;

                case "Internal Fire Alarm RcvAck":
                    return LoggingEventTypes.InternalFireAlarmRcvAck;

                case "Internal Tamper Alarm RNack":
                    return LoggingEventTypes.InternalTamperAlarmRNack;

                case "Internal Tamper Alarm No Res":
                    return LoggingEventTypes.InternalTamperAlarmNoRes;

                case "Internal Tamper Alarm EvtTR":
                    return LoggingEventTypes.InternalTamperAlarmEvtTR;

                case "Internal Tamper Alarm EvtTF":
                    return LoggingEventTypes.InternalTamperAlarmEvtTF;

                case "Internal Tamper Alarm RcvAck":
                    return LoggingEventTypes.InternalTamperAlarmRcvAck;

                case "Internal Tamper Alarm Rest":
                    return LoggingEventTypes.InternalTamperAlarmRest;

                case "Internal Technical Alarm Rest":
                    return LoggingEventTypes.InternalTechnicalAlarmRest;

                case "Internal Technical Alarm RNack":
                    return LoggingEventTypes.InternalTechnicalAlarmRNack;

                case "Internal Technical Alarm No Res":
                    return LoggingEventTypes.InternalTechnicalAlarmNoRes;

                case "Internal Technical Alarm EvtTR":
                    return LoggingEventTypes.InternalTechnicalAlarmEvtTR;

                case "Internal Technical Alarm EvtTF":
                    return LoggingEventTypes.InternalTechnicalAlarmEvtTF;

                case "Internal Technical Alarm RcvAck":
                    return LoggingEventTypes.InternalTechnicalAlarmRcvAck;

                // The holdup texts use a lower-case u, so "HoldUp Alarm RNack" does not match
                // HoldupAlarmRNack.
                case "Holdup Alarm RNack":
                    return LoggingEventTypes.HoldupAlarmRNack;

                case "Holdup Alarm No Res":
                    return LoggingEventTypes.HoldupAlarmNoRes;

                case "Holdup Alarm EvtTR":
                    return LoggingEventTypes.HoldupAlarmEvtTR;

                case "Holdup Alarm EvtTF":
                    return LoggingEventTypes.HoldupAlarmEvtTF;

                case "Holdup Alarm RcvAck":
                    return LoggingEventTypes.HoldupAlarmRcvAck;

                case "Duress Alarm RNack":
                    return LoggingEventTypes.DuressAlarmRNack;

                case "Duress Alarm No Res":
                    return LoggingEventTypes.DuressAlarmNoRes;

                case "Duress Alarm EvtTR":
                    return LoggingEventTypes.DuressAlarmEvtTR;

                case "Duress Alarm EvtTF":
                    return LoggingEventTypes.DuressAlarmEvtTF;

                case "Duress Alarm RcvAck":
                    return LoggingEventTypes.DuressAlarmRcvAck;

                // These texts use the "Trb" stem: "External Intrusion Trb RNack" returns
                // ExternalIntrusionTrbRNack, and "External Intrusion Trouble RNack" is not a case.
                case "External Intrusion Trb RNack":
                    return LoggingEventTypes.ExternalIntrusionTrbRNack;

                case "External Intrusion Trb No Res":
                    return LoggingEventTypes.ExternalIntrusionTrbNoRes;

                case "External Intrusion Trb EvtTR":
                    return LoggingEventTypes.ExternalIntrusionTrbEvtTR;

                case "External Intrusion Trb EvtTF":
                    return LoggingEventTypes.ExternalIntrusionTrbEvtTF;

                case "External Intrusion Trb RcvAck":
                    return LoggingEventTypes.ExternalIntrusionTrbRcvAck;

                case "External Intrusion Trb Rest":
                    return LoggingEventTypes.ExternalIntrusionTrbRest;

                case "External Fire Trouble RNack":
                    return LoggingEventTypes.ExternalFireTroubleRNack;

                case "External Fire Trouble No Res":
                    return LoggingEventTypes.ExternalFireTroubleNoRes;

                case "External Fire Trouble EvtTR":
                    return LoggingEventTypes.ExternalFireTroubleEvtTR;

                case "External Fire Trouble EvtTF":
                    return LoggingEventTypes.ExternalFireTroubleEvtTF;

                case "External Fire Trouble RcvAck":
                    return LoggingEventTypes.ExternalFireTroubleRcvAck;

                case "External Fire Trouble Rest":
                    return LoggingEventTypes.ExternalFireTroubleRest;

                // The "Ext. Fire Trb Thermal" texts return ExternalFireTrbThermal members. "Ext.
                // Fire Trouble Thermal RNack" does not match, even though the base text "Ext. Fire
                // Trouble Thermal" does.
                case "Ext. Fire Trb Thermal RNack":
                    return LoggingEventTypes.ExternalFireTrbThermalRNack;

                case "Ext. Fire Trb Thermal No Res":
                    return LoggingEventTypes.ExternalFireTrbThermalNoRes;

                case "Ext. Fire Trb Thermal EvtTR":
                    return LoggingEventTypes.ExternalFireTrbThermalEvtTR;

                case "Ext. Fire Trb Thermal EvtTF":
                    return LoggingEventTypes.ExternalFireTrbThermalEvtTF;

                case "Ext. Fire Trb Thermal RcvAck":
                    return LoggingEventTypes.ExternalFireTrbThermalRcvAck;

                case "Ext. Fire Trb Thermal Rest":
                    return LoggingEventTypes.ExternalFireTrbThermalRest;

                case "Ext. Fire Trb Chemical RNack":
                    return LoggingEventTypes.ExternalFireTrbChemicalRNack;

                case "Ext. Fire Trb Chemical No Res":
                    return LoggingEventTypes.ExternalFireTrbChemicalNoRes;

                case "Ext. Fire Trb Chemical EvtTR":
                    return LoggingEventTypes.ExternalFireTrbChemicalEvtTR;

                case "Ext. Fire Trb Chemical EvtTF":
                    return LoggingEventTypes.ExternalFireTrbChemicalEvtTF;

                case "Ext. Fire Trb Chemical RcvAck":
                    return LoggingEventTypes.ExternalFireTrbChemicalRcvAck;

                case "Ext. Fire Trb Chemical Rest":
                    return LoggingEventTypes.ExternalFireTrbChemicalRest;

                // The optical texts keep "Trouble": "Ext. Fire Trouble Optical RNack" matches,
                // while "Ext. Fire Trb Optical RNack" does not.
                case "Ext. Fire Trouble Optical RNack":
                    return LoggingEventTypes.ExternalFireTroubleOpticalRNack;

                case "Ext. Fire Trouble Optical No Res":
                    return LoggingEventTypes.ExternalFireTroubleOpticalNoRes;

                case "Ext. Fire Trouble Optical EvtTR":
                    return LoggingEventTypes.ExternalFireTroubleOpticalEvtTR;

                case "Ext. Fire Trouble Optical EvtTF":
                    return LoggingEventTypes.ExternalFireTroubleOpticalEvtTF;

                case "Ext. Fire Trouble Optical RcvAck":
                    return LoggingEventTypes.ExternalFireTroubleOpticalRcvAck;

                case "Ext. Fire Trouble Optical Rest":
                    return LoggingEventTypes.ExternalFireTroubleOpticalRest;

                // The external supervisory texts use "Ext. Fire Supervisory Trb" with a space
                // before each suffix, unlike the internal supervisory texts further down.
                case "Ext. Fire Supervisory Trb RNack":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbRNack;

                case "Ext. Fire Supervisory Trb No Res":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbNoRes;

                case "Ext. Fire Supervisory Trb EvtTR":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbEvtTR;

                case "Ext. Fire Supervisory Trb EvtTF":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbEvtTF;

                case "Ext. Fire Supervisory Trb RcvAck":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbRcvAck;

                case "Ext. Fire Supervisory Trb Rest":
                    return LoggingEventTypes.ExternalFireSupervisoryTrbRest;

                case "External System Trouble RNack":
                    return LoggingEventTypes.ExternalSystemTroubleRNack;

                case "External System Trouble No Res":
                    return LoggingEventTypes.ExternalSystemTroubleNoRes;

                case "External System Trouble EvtTR":
                    return LoggingEventTypes.ExternalSystemTroubleEvtTR;

                case "External System Trouble EvtTF":
                    return LoggingEventTypes.ExternalSystemTroubleEvtTF;

                case "External System Trouble RcvAck":
                    return LoggingEventTypes.ExternalSystemTroubleRcvAck;

                case "External System Trouble Rest":
                    return LoggingEventTypes.ExternalSystemTroubleRest;

                // The management system texts cover five suffixes; "Mgmt Sys I/F Trouble Rest" is
                // not a case and returns OutputON.
                case "Mgmt Sys I/F Trouble RNack":
                    return LoggingEventTypes.MgmtSysTroubleRNack;

                case "Mgmt Sys I/F Trouble No Res":
                    return LoggingEventTypes.MgmtSysTroubleNoRes;

                case "Mgmt Sys I/F Trouble EvtTR":
                    return LoggingEventTypes.MgmtSysTroubleEvtTR;

                case "Mgmt Sys I/F Trouble EvtTF":
                    return LoggingEventTypes.MgmtSysTroubleEvtTF;

                case "Mgmt Sys I/F Trouble RcvAck":
                    return LoggingEventTypes.MgmtSysTroubleRcvAck;

                case "External Technical Trouble RNack":
                    return LoggingEventTypes.ExternalTechnicalTroubleRNack;

                // "External Technical TroubleNoRes" has no space before NoRes and none inside it.
                // The spaced form "External Technical Trouble No Res" returns OutputON.
                case "External Technical TroubleNoRes":
                    return LoggingEventTypes.ExternalTechnicalTroubleNoRes;

                case "External Technical Trouble EvtTR":
                    return LoggingEventTypes.ExternalTechnicalTroubleEvtTR;

                case "External Technical Trouble EvtTF":
                    return LoggingEventTypes.ExternalTechnicalTroubleEvtTF;

                // "External Technical TroubleRcvAck" is also unspaced, while its RNack, EvtTR,
                // EvtTF and Rest neighbours are spaced.
                case "External Technical TroubleRcvAck":
                    return LoggingEventTypes.ExternalTechnicalTroubleRcvAck;

                case "External Technical Trouble Rest":
                    return LoggingEventTypes.ExternalTechnicalTroubleRest;

                case "Main Power Failure RNack":
                    return LoggingEventTypes.MainPowerFailureRNack;

                case "Main Power Failure No Res":
                    return LoggingEventTypes.MainPowerFailureNoRes;

                case "Main Power Failure EvtTR":
                    return LoggingEventTypes.MainPowerFailureEvtTR;

                case "Main Power Failure EvtTF":
                    return LoggingEventTypes.MainPowerFailureEvtTF;

                case "Main Power Failure RcvAck":
                    return LoggingEventTypes.MainPowerFailureRcvAck;

                case "Internal System Trouble RNack":
                    return LoggingEventTypes.InternalSystemTroubleRNack;

                case "Internal System Trouble No Res":
                    return LoggingEventTypes.InternalSystemTroubleNoRes;

                case "Internal System Trouble EvtTR":
                    return LoggingEventTypes.InternalSystemTroubleEvtTR;

                case "Internal System Trouble EvtTF":
                    return LoggingEventTypes.InternalSystemTroubleEvtTF;

                case "Internal System Trouble RcvAck":
                    return LoggingEventTypes.InternalSystemTroubleRcvAck;

                case "Internal System Trouble Rest":
                    return LoggingEventTypes.InternalSystemTroubleRest;

                case "Internal Intrusion Trouble RNack":
                    return LoggingEventTypes.InternalIntrusionTroubleRNack;

                // "Internal Intrusion TroubleNoRes" is unspaced, the same as the external
                // technical NoRes text.
                case "Internal Intrusion TroubleNoRes":
                    return LoggingEventTypes.InternalIntrusionTroubleNoRes;

                case "Internal Intrusion Trouble EvtTR":
                    return LoggingEventTypes.InternalIntrusionTroubleEvtTR;

                case "Internal Intrusion Trouble EvtTF":
                    return LoggingEventTypes.InternalIntrusionTroubleEvtTF;

                // "Internal Intrusion TroubleRcvAck" is unspaced as well; the spaced form reaches
                // the default.
                case "Internal Intrusion TroubleRcvAck":
                    return LoggingEventTypes.InternalIntrusionTroubleRcvAck;

                case "Internal Intrusion Trouble Rest":
                    return LoggingEventTypes.InternalIntrusionTroubleRest;

                case "Antimask Trouble Rest":
                    return LoggingEventTypes.AntimaskTroubleRest;

                case "Antimask Trouble RNack":
                    return LoggingEventTypes.AntimaskTroubleRNack;

                case "Antimask Trouble No Res":
                    return LoggingEventTypes.AntimaskTroubleNoRes;

                case "Antimask Trouble EvtTR":
                    return LoggingEventTypes.AntimaskTroubleEvtTR;

                case "Antimask Trouble EvtTF":
                    return LoggingEventTypes.AntimaskTroubleEvtTF;

                case "Antimask Trouble RcvAck":
                    return LoggingEventTypes.AntimaskTroubleRcvAck;

                case "Internal Fire Trouble RNack":
                    return LoggingEventTypes.InternalFireTroubleRNack;

                case "Internal Fire Trouble No Res":
                    return LoggingEventTypes.InternalFireTroubleNoRes;

                case "Internal Fire Trouble EvtTR":
                    return LoggingEventTypes.InternalFireTroubleEvtTR;

                case "Internal Fire Trouble EvtTF":
                    return LoggingEventTypes.InternalFireTroubleEvtTF;

                case "Internal Fire Trouble RcvAck":
                    return LoggingEventTypes.InternalFireTroubleRcvAck;

                case "Internal Fire Trouble Rest":
                    return LoggingEventTypes.InternalFireTroubleRest;

                // The internal thermal texts keep "Trouble", while the chemical and optical texts
                // below use "Int. Fire Trb".
                case "Int. Fire Trouble Thermal RNack":
                    return LoggingEventTypes.InternalFireTroubleThermalRNack;

                case "Int. Fire Trouble Thermal No Res":
                    return LoggingEventTypes.InternalFireTroubleThermalNoRes;

                case "Int. Fire Trouble Thermal EvtTR":
                    return LoggingEventTypes.InternalFireTroubleThermalEvtTR;

                case "Int. Fire Trouble Thermal EvtTF":
                    return LoggingEventTypes.InternalFireTroubleThermalEvtTF;

                case "Int. Fire Trouble Thermal RcvAck":
                    return LoggingEventTypes.InternalFireTroubleThermalRcvAck;

                case "Int. Fire Trouble Thermal Rest":
                    return LoggingEventTypes.InternalFireTroubleThermalRest;

                // "Int. Fire Trb Chemical RNack" returns InternalFireTroubleChemicalRNack: the
                // text says Trb, the member says Trouble.
                case "Int. Fire Trb Chemical RNack":
                    return LoggingEventTypes.InternalFireTroubleChemicalRNack;

                case "Int. Fire Trb Chemical No Res":
                    return LoggingEventTypes.InternalFireTroubleChemicalNoRes;

                case "Int. Fire Trb Chemical EvtTR":
                    return LoggingEventTypes.InternalFireTroubleChemicalEvtTR;

                case "Int. Fire Trb Chemical EvtTF":
                    return LoggingEventTypes.InternalFireTroubleChemicalEvtTF;

                case "Int. Fire Trb Chemical RcvAck":
                    return LoggingEventTypes.InternalFireTroubleChemicalRcvAck;

                case "Int. Fire Trb Chemical Rest":
                    return LoggingEventTypes.InternalFireTroubleChemicalRest;

                // "Int. Fire Trb Optical" is the internal optical stem, while the external optical
                // stem is "Ext. Fire Trouble Optical". Swapping one abbreviation for the other
                // gives unmatched text.
                case "Int. Fire Trb Optical RNack":
                    return LoggingEventTypes.InternalFireTroubleOpticalRNack;

                case "Int. Fire Trb Optical No Res":
                    return LoggingEventTypes.InternalFireTroubleOpticalNoRes;

                case "Int. Fire Trb Optical EvtTR":
                    return LoggingEventTypes.InternalFireTroubleOpticalEvtTR;

                case "Int. Fire Trb Optical EvtTF":
                    return LoggingEventTypes.InternalFireTroubleOpticalEvtTF;

                case "Int. Fire Trb Optical RcvAck":
                    return LoggingEventTypes.InternalFireTroubleOpticalRcvAck;

                case "Int. Fire Trb Optical Rest":
                    return LoggingEventTypes.InternalFireTroubleOpticalRest;

                // "Int. Fire Supervisory Trbl.RNack" has no space between "Trbl." and the suffix,
                // and the NoRes text is unspaced here as well.
                case "Int. Fire Supervisory Trbl.RNack":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleRNack;

                case "Int. Fire Supervisory Trbl.NoRes":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleNoRes;

                case "Int. Fire Supervisory Trbl.EvtTR":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleEvtTR;

                case "Int. Fire Supervisory Trbl.EvtTF":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleEvtTF;

                // "Int. Fire SupervisoryTrbl.RcvAck" also joins Supervisory and "Trbl.", while
                // "Int. Fire Supervisory Trbl. Rest" has a space after the dot. Each must be
                // matched exactly.
                case "Int. Fire SupervisoryTrbl.RcvAck":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleRcvAck;

                case "Int. Fire Supervisory Trbl. Rest":
                    return LoggingEventTypes.InternalFireSupervisoryTroubleRest;

                // The area armed texts have five suffixes; "Area Armed Rest" is not a case.
                case "Area Armed RNack":
                    return LoggingEventTypes.AreaArmedRNack;

                case "Area Armed No Res":
                    return LoggingEventTypes.AreaArmedNoRes;

                case "Area Armed EvtTR":
                    return LoggingEventTypes.AreaArmedEvtTR;

                case "Area Armed EvtTF":
                    return LoggingEventTypes.AreaArmedEvtTF;

                case "Area Armed RcvAck":
                    return LoggingEventTypes.AreaArmedRcvAck;

                case "Area Disarmed RNack":
                    return LoggingEventTypes.AreaDisarmedRNack;

                case "Area Disarmed No Res":
                    return LoggingEventTypes.AreaDisarmedNoRes;

                case "Area Disarmed EvtTR":
                    return LoggingEventTypes.AreaDisarmedEvtTR;

                case "Area Disarmed EvtTF":
                    return LoggingEventTypes.AreaDisarmedEvtTF;

                case "Area Disarmed RcvAck":
                    return LoggingEventTypes.AreaDisarmedRcvAck;

                // The suffixed bypass texts use "Bypass", so "Bypassed RNack" does not match.
                case "Bypass RNack":
                    return LoggingEventTypes.BypassRNack;

                case "Bypass No Res":
                    return LoggingEventTypes.BypassNoRes;

                case "Bypass EvtTR":
                    return LoggingEventTypes.BypassEvtTR;

                case "Bypass EvtTF":
                    return LoggingEventTypes.BypassEvtTF;

                case "Bypass RcvAck":
                    return LoggingEventTypes.BypassRcvAck;

                case "Panel Restart Reporting RNack":
                    return LoggingEventTypes.PanelRestartReportingRNack;

                case "Panel Restart Reporting No Res":
                    return LoggingEventTypes.PanelRestartReportingNoRes;

                case "Panel Restart Reporting EvtTR":
                    return LoggingEventTypes.PanelRestartReportingEvtTR;

                case "Panel Restart Reporting EvtTF":
                    return LoggingEventTypes.PanelRestartReportingEvtTF;

                case "Panel Restart Reporting RcvAck":
                    return LoggingEventTypes.PanelRestartReportingRcvAck;

                case "Alarm Reporting Failure RNack":
                    return LoggingEventTypes.AlarmReportingFailureRNack;

                case "Alarm Reporting Failure No Res":
                    return LoggingEventTypes.AlarmReportingFailureNoRes;

                case "Alarm Reporting Failure EvtTR":
                    return LoggingEventTypes.AlarmReportingFailureEvtTR;

                case "Alarm Reporting Failure EvtTF":
                    return LoggingEventTypes.AlarmReportingFailureEvtTF;

                case "Alarm Reporting Failure RcvAck":
                    return LoggingEventTypes.AlarmReportingFailureRcvAck;

                case "Reporting Failure RNack":
                    return LoggingEventTypes.ReportingFailureRNack;

                case "Reporting Failure No Res":
                    return LoggingEventTypes.ReportingFailureNoRes;

                case "Reporting Failure EvtTR":
                    return LoggingEventTypes.ReportingFailureEvtTR;

                case "Reporting Failure EvtTF":
                    return LoggingEventTypes.ReportingFailureEvtTF;

                case "Reporting Failure RcvAck":
                    return LoggingEventTypes.ReportingFailureRcvAck;

                case "Reporting Failure Rest":
                    return LoggingEventTypes.ReportingFailureRest;

                // The suffixed "History Logging Failure" texts return HistoryLoggingFailure
                // members, while the base text returned HistoryLogFailure.
                case "History Logging Failure RNack":
                    return LoggingEventTypes.HistoryLoggingFailureRNack;

                case "History Logging Failure No Res":
                    return LoggingEventTypes.HistoryLoggingFailureNoRes;

                case "History Logging Failure EvtTR":
                    return LoggingEventTypes.HistoryLoggingFailureEvtTR;

                case "History Logging Failure EvtTF":
                    return LoggingEventTypes.HistoryLoggingFailureEvtTF;

                case "History Logging Failure RcvAck":
                    return LoggingEventTypes.HistoryLoggingFailureRcvAck;

                case "History Logging Failure Rest":
                    return LoggingEventTypes.HistoryLoggingFailureRest;

                case "Printing Failure RNack":
                    return LoggingEventTypes.PrintingFailureRNack;

                case "Printing Failure No Res":
                    return LoggingEventTypes.PrintingFailureNoRes;

                case "Printing Failure EvtTR":
                    return LoggingEventTypes.PrintingFailureEvtTR;

                case "Printing Failure EvtTF":
                    return LoggingEventTypes.PrintingFailureEvtTF;

                case "Printing Failure RcvAck":
                    return LoggingEventTypes.PrintingFailureRcvAck;

                case "Printing Failure Rest":
                    return LoggingEventTypes.PrintingFailureRest;

                case "Scheduled Action Changed RNack":
                    return LoggingEventTypes.ScheduledActionChangedRNack;

                case "Scheduled Action Changed No Res":
                    return LoggingEventTypes.ScheduledActionChangedNoRes;

                case "Scheduled Action Changed EvtTR":
                    return LoggingEventTypes.ScheduledActionChangedEvtTR;

                case "Scheduled Action Changed EvtTF":
                    return LoggingEventTypes.ScheduledActionChangedEvtTF;

                case "Scheduled Action Changed RcvAck":
                    return LoggingEventTypes.ScheduledActionChangedRcvAck;

                case "Battery Self Test Failed RNack":
                    return LoggingEventTypes.BatterySelfTestFailedRNack;

                case "Battery Self Test Failed No Res":
                    return LoggingEventTypes.BatterySelfTestFailedNoRes;

                case "Battery Self Test Failed EvtTR":
                    return LoggingEventTypes.BatterySelfTestFailedEvtTR;

                case "Battery Self Test Failed EvtTF":
                    return LoggingEventTypes.BatterySelfTestFailedEvtTF;

                case "Battery Self Test Failed RcvAck":
                    return LoggingEventTypes.BatterySelfTestFailedRcvAck;

                case "Battery Self Test Failed Rest":
                    return LoggingEventTypes.BatterySelfTestFailedRest;

                // "Time Changed by User RNack" returns TimeChangedbyUserRNack, which has a
                // lower-case "by" in the member name.
                case "Time Changed by User RNack":
                    return LoggingEventTypes.TimeChangedbyUserRNack;

                case "Time Changed by User No Res":
                    return LoggingEventTypes.TimeChangedbyUserNoRes;

                case "Time Changed by User EvtTR":
                    return LoggingEventTypes.TimeChangedbyUserEvtTR;

                case "Time Changed by User EvtTF":
                    return LoggingEventTypes.TimeChangedbyUserEvtTF;

                case "Time Changed by User RcvAck":
                    return LoggingEventTypes.TimeChangedbyUserRcvAck;

                case "Walk Test Started RNack":
                    return LoggingEventTypes.WalkTestStartedRNack;

                // "Walk Test Started No res" and "Walk Test Ended No res" use a lower-case "res",
                // so the usual "No Res" form falls through to OutputON.
                case "Walk Test Started No res":
                    return LoggingEventTypes.WalkTestStartedNores;

                case "Walk Test Started EvtTR":
                    return LoggingEventTypes.WalkTestStartedEvtTR;

                case "Walk Test Started EvtTF":
                    return LoggingEventTypes.WalkTestStartedEvtTF;

                case "Walk Test Started RcvAck":
                    return LoggingEventTypes.WalkTestStartedRcvAck;

                case "Walk Test Ended RNack":
                    return LoggingEventTypes.WalkTestEndedRNack;

                case "Walk Test Ended No res":
                    return LoggingEventTypes.WalkTestEndedNores;

                case "Walk Test Ended EvtTR":
                    return LoggingEventTypes.WalkTestEndedEvtTR;

                case "Walk Test Ended EvtTF":
                    return LoggingEventTypes.WalkTestEndedEvtTF;

                case "Walk Test Ended RcvAck":
                    return LoggingEventTypes.WalkTestEndedRcvAck;

                case "User Code Tamper Rest":
                    return LoggingEventTypes.UserCodeTamperRest;

                case "User Code Tamper RNack":
                    return LoggingEventTypes.UserCodeTamperRNack;

                case "User Code Tamper No Res":
                    return LoggingEventTypes.UserCodeTamperNoRes;

                case "User Code Tamper EvtTR":
                    return LoggingEventTypes.UserCodeTamperEvtTR;

                case "User Code Tamper EvtTF":
                    return LoggingEventTypes.UserCodeTamperEvtTF;

                case "User Code Tamper RcvAck":
                    return LoggingEventTypes.UserCodeTamperRcvAck;

                // "Auto Cyclic Test EvtTR" returns AutoCyclicTestAttempted and "Auto Cyclic Test
                // No Res" returns AutoCyclicTestFailed. No other auto cyclic text is recognized.
                case "Auto Cyclic Test EvtTR":
                    return LoggingEventTypes.AutoCyclicTestAttempted;

                case "Auto Cyclic Test No Res":
                    return LoggingEventTypes.AutoCyclicTestFailed;
                
                // The suffixed blocked texts return Blocked members, even though bare "Blocked"
                // returned Disabled.
                case "Blocked RNack":
                    return LoggingEventTypes.BlockedRNack;
                
                case "Blocked No Res":
                    return LoggingEventTypes.BlockedNoRes;
                
                case "Blocked EvtTR":
                    return LoggingEventTypes.BlockedEvtTR;
                
                case "Blocked EvtTF":
                    return LoggingEventTypes.BlockedEvtTF;
                
                case "Blocked RcvAck":
                    return LoggingEventTypes.BlockedRcvAck;
                
                case "Internal Program Enabled RNack":
                    return LoggingEventTypes.InternalProgramEnabledRNack;
                
                case "Internal Program Enabled No Res":
                    return LoggingEventTypes.InternalProgramEnabledNoRes;
                
                case "Internal Program Enabled EvtTR":
                    return LoggingEventTypes.InternalProgramEnabledEvtTR;
                
                case "Internal Program Enabled EvtTF":
                    return LoggingEventTypes.InternalProgramEnabledEvtTF;
                
                // "Int Program Enabled RcvAck" uses the short stem, while the other enabled texts
                // use "Internal Program Enabled". "Internal Program Enabled RcvAck" returns
                // OutputON.
                case "Int Program Enabled RcvAck":
                    return LoggingEventTypes.InternalProgramEnabledRcvAck;
                
                // "Int Program Disabled RNack" returns InternalProgramDisabledRnack, whose name
                // spells Rnack with a lower-case n.
                case "Int Program Disabled RNack":
                    return LoggingEventTypes.InternalProgramDisabledRnack;
                
                case "Int Program Disabled No Res":
                    return LoggingEventTypes.InternalProgramDisabledNoRes;
                
                case "Int Program Disabled EvtTR":
                    return LoggingEventTypes.InternalProgramDisabledEvtTR;
                
                case "Int Program Disabled EvtTF":
                    return LoggingEventTypes.InternalProgramDisabledEvtTF;
                
                case "Int Program Disabled RcvAck":
                    return LoggingEventTypes.InternalProgramDisabledRcvAck;
                
                // "Alarm Reporting Failure Rest" returns AlarmReportingFailureRest and completes
                // that family's suffixes.
                case "Alarm Reporting Failure Rest":
                    return LoggingEventTypes.AlarmReportingFailureRest;
                
                // "Output Control Request" and "Time Changed by Receiver" are single texts with no
                // suffixed forms.
                case "Output Control Request":
                    return LoggingEventTypes.OutputControlRequest;
                
                case "Time Changed by Receiver":
                    return LoggingEventTypes.TimeChangedbyReceiver;
                
                // The battery power texts are the base phrase and the base phrase plus each of the
                // six suffixes.
                case "Battery Power Failed":
                    return LoggingEventTypes.BatteryPowerFailed;
                
                case "Battery Power Failed RNack":
                    return LoggingEventTypes.BatteryPowerFailedRNack;
                
                case "Battery Power Failed No Res":
                    return LoggingEventTypes.BatteryPowerFailedNoRes;
                
                case "Battery Power Failed EvtTR":
                    return LoggingEventTypes.BatteryPowerFailedEvtTR;
                
                case "Battery Power Failed EvtTF":
                    return LoggingEventTypes.BatteryPowerFailedEvtTF;
                
                case "Battery Power Failed RcvAck":
                    return LoggingEventTypes.BatteryPowerFailedRcvAck;
                
                case "Battery Power Failed Rest":
                    return LoggingEventTypes.BatteryPowerFailedRest;
                
                // "Device Walk Test" and "Area Arming Failed" are standalone texts; neither shares
                // a stem with the walk test or area armed families.
                case "Device Walk Test":
                    return LoggingEventTypes.DeviceWalkTest;
                
                case "Area Arming Failed":
                    return LoggingEventTypes.AreaArmingFailed;
                
                // The amok texts cover the base, "Acknowledge", "Restoral" and five suffixed
                // forms. "Amok Alarm Ack" is not accepted.
                case "Amok Alarm":
                    return LoggingEventTypes.AmokAlarm;
                
                case "Amok Alarm Acknowledge":
                    return LoggingEventTypes.AmokAlarmAcknowledge;
                
                case "Amok Alarm Restoral":
                    return LoggingEventTypes.AmokAlarmRestoral;
                
                case "Amok Alarm RNack":
                    return LoggingEventTypes.AmokAlarmRNack;
                
                case "Amok Alarm No Res":
                    return LoggingEventTypes.AmokAlarmNoRes;
                
                case "Amok Alarm EvtTR":
                    return LoggingEventTypes.AmokAlarmEvtTR;
                
                case "Amok Alarm EvtTF":
                    return LoggingEventTypes.AmokAlarmEvtTF;
                
                case "Amok Alarm RcvAck":
                    return LoggingEventTypes.AmokAlarmRcvAck;
                
                case "Summary Panel Amok Rest":
                    return LoggingEventTypes.PanelSummaryAmokAlarmRestoral;
                
                // The motion detector texts are matched in sentence case only.
                case "Motion detector test started":
                    return LoggingEventTypes.MotionDetectorTestStarted;
                case "Motion detector test ended":
                    return LoggingEventTypes.MotionDetectorTestEnded;
                // "Invalid PIN-code entry" needs the hyphen and the lower-case "code" and "entry"
                // to match.
                case "Invalid PIN-code entry":
                    return LoggingEventTypes.InvalidPINCode;
                case "MAP CPU Trouble":
                    return LoggingEventTypes.MAPCPUTrouble;
                case "MAP CPU Trouble Restoral":
                    return LoggingEventTypes.MAPCPUTroubleRestoral;

                // Unmatched text returns OutputON and raises no error. This includes an empty
                // string and the empty output the formatter gives for unlisted members. Only
                // comparing the trimmed input with "Output ON" tells a genuine Output ON line from
                // unknown text.
                default:
                    return LoggingEventTypes.OutputON;
            }
        }
    }
}
