/*
 * Translates three enums, LSBaseNameTypes, LogicalStatesTypes and GenricTriggerTypes, between
 * their values, localized display text and fixed configuration strings. Each converter class meets
 * IEnumConverter through instance ToString and FromString methods that cast and pass straight to
 * its static ConvertToString and ConvertFromString, which hand the work to
 * GlobalizedResourceManager. The static config-string methods are hand-written switch tables kept
 * in pairs, one for each direction. A value written by ConvertToConfigString reads back to the
 * same value through ConvertFromConfigString for every listed case, and unlisted input falls to a
 * fixed default in both directions. For triggers, four separate field builders produce the parts
 * that GetGenricTriggerTypes later joins and matches to recover the trigger.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A custom representation of the logical state base types selectable items to bind, hide enum names
    /// Converting <see cref="LSBaseNameTypes"/> enum value to string.
    /// Converting <see cref="LSBaseNameTypes"/> string value to enum.
    /// </summary>
    public class LSBaseNameOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converting value to a string.
        /// </summary>
        /// <param name="value">(<see cref="System.Enum"/>) Enum to convert.</param>
        /// <returns>(<see cref="string"/>) Value as a string.</returns>
        public string ToString(Enum value)
        {
            // The unboxing cast needs value to hold an LSBaseNameTypes; another enum type throws
            // InvalidCastException and null throws NullReferenceException before the resource
            // lookup is reached.
            return LSBaseNameOptions.ConvertToString((LSBaseNameTypes)value);
        }

        /// <summary>
        /// Converting string value to enum.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum as a string.</param>
        /// <returns>(<see cref="System.Enum"/>) [<see cref="LSBaseNameTypes"/>] Enum value.</returns>
        public Enum FromString(string value)
        {
            // The LSBaseNameTypes result is boxed into Enum here, so callers that need the
            // concrete type must cast it back.
            return LSBaseNameOptions.ConvertFromString(value);
        }

        /// <summary>
        /// Gives the run-time type of the class containing enum definition.
        /// </summary>
        /// <returns>(<see cref="System.Type"/>) The type of the class implementing to enum.</returns>
        public Type GetConvertingType()
        {
            // Returns the enum type itself, not this converter class.
            return typeof(LSBaseNameTypes);
        }

        /// <summary>
        /// Localized <see cref="LSBaseNameTypes"/> to string.
        /// </summary>
        /// <param name="value">(<see cref="LSBaseNameTypes"/>) Enum value to localize.</param>
        /// <returns>(<see cref="string"/>) Localized value.</returns>
        public static string ConvertToString(LSBaseNameTypes value)
        {
            // The display text comes entirely from GlobalizedResourceManager; this class holds no
            // display text of its own, only the config strings below.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Localized string to <see cref="LSBaseNameTypes"/>.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum string representation to localize.</param>
        /// <returns>(<see cref="LSBaseNameTypes"/>) Localized value.</returns>
        public static LSBaseNameTypes ConvertFromString(string value)
        {
            // IntrusionBypassable is passed as the third argument, the same member that
            // ConvertFromConfigString returns for text it does not recognize.
            return (LSBaseNameTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LSBaseNameOptions), LSBaseNameTypes.IntrusionBypassable);
        }

        /// <summary>
        /// Gives only the category part of a base type. For every value, including the default
        /// branch, the result equals the text before the comma in ConvertToConfigString; for
        /// example TechnicalBypassableLatching gives TYPE_TECHNICAL here and
        /// TYPE_TECHNICAL,Latchable there, so the two tables must be changed together when a member
        /// is added.
        /// </summary>
        public static string ConvertToBaseTypeConfigName(LSBaseNameTypes value)
        {
            // Several members share a category: the two bolt members, Duress, Holdup, the two
            // plain intrusion members, the two 24-hour members, HoldupNonSilent and both Amok
            // members give TYPE_INTRUSION, while the trouble members give TYPE_SYSTEM.
            switch (value)
            {
                case LSBaseNameTypes.BoltContactBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.BoltContactNonBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.Duress:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.Holdup:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.IntrusionBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.IntrusionNonBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.TechnicalBypassableNonLatching:
                    return "TYPE_TECHNICAL";
                case LSBaseNameTypes.TechnicalNonBypassable:
                    return "TYPE_TECHNICAL";
                case LSBaseNameTypes.TroubleBypassableNonLatching:
                    return "TYPE_SYSTEM";
                case LSBaseNameTypes.TroubleNonBypassable:
                    return "TYPE_SYSTEM";
                case LSBaseNameTypes.Intrusion24HourBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.Intrusion24HourNonBypassable:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.TechnicalBypassableRetriggerable:
                    return "TYPE_TECHNICAL";
                case LSBaseNameTypes.TechnicalBypassableLatching:
                    return "TYPE_TECHNICAL";
                case LSBaseNameTypes.TroubleBypassableLatching:
                    return "TYPE_SYSTEM";
                case LSBaseNameTypes.FireBypassable:
                    return "TYPE_FIRE";
                case LSBaseNameTypes.FireNonBypassable:
                    return "TYPE_FIRE";
                case LSBaseNameTypes.FireFeedback:
                    return "TYPE_FIRE";
                case LSBaseNameTypes.HoldupNonSilent:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.AmokSilent:
                    return "TYPE_INTRUSION";
                case LSBaseNameTypes.AmokNonSilent:
                    return "TYPE_INTRUSION";

                // Any member not listed above, ArmingDevice among them, lands here and is reported
                // as intrusion.
                default:
                    return "TYPE_INTRUSION";
            }
        }

        /// <summary>
        /// Builds the full two-part config text, a category then a comma and a subtype label. The
        /// labels are not the enum names (TechnicalBypassableRetriggerable writes
        /// TYPE_TECHNICAL,Standard, TroubleNonBypassable writes TYPE_SYSTEM,Trouble), so any change
        /// here must be mirrored in ConvertFromConfigString.
        /// </summary>
        public static string ConvertToConfigString(LSBaseNameTypes value)
        {
            // The subtype label alone is not unique: Standard appears under TYPE_INTRUSION,
            // TYPE_TECHNICAL and TYPE_FIRE, so only the whole string including the category
            // identifies a member.
            switch (value)
            {
                case LSBaseNameTypes.BoltContactBypassable:
                    return "TYPE_INTRUSION,Bolt";
                case LSBaseNameTypes.BoltContactNonBypassable:
                    return "TYPE_INTRUSION,NB_Bolt";
                case LSBaseNameTypes.Duress:
                    return "TYPE_INTRUSION,Duress";
                case LSBaseNameTypes.Holdup:
                    return "TYPE_INTRUSION,Holdup";
                case LSBaseNameTypes.IntrusionBypassable:
                    return "TYPE_INTRUSION,Standard";
                case LSBaseNameTypes.IntrusionNonBypassable:
                    return "TYPE_INTRUSION,NotBypassable";
                case LSBaseNameTypes.TechnicalBypassableRetriggerable:
                    return "TYPE_TECHNICAL,Standard";
                case LSBaseNameTypes.TechnicalBypassableNonLatching:
                    return "TYPE_TECHNICAL,NoLatch";
                case LSBaseNameTypes.TechnicalNonBypassable:
                    return "TYPE_TECHNICAL,NotBypassable";
                case LSBaseNameTypes.TechnicalBypassableLatching:
                    return "TYPE_TECHNICAL,Latchable";
                case LSBaseNameTypes.TroubleBypassableLatching:
                    return "TYPE_SYSTEM,B_Trouble";
                case LSBaseNameTypes.TroubleBypassableNonLatching:
                    return "TYPE_SYSTEM,B_Trbl_NoLatch";
                case LSBaseNameTypes.TroubleNonBypassable:
                    return "TYPE_SYSTEM,Trouble";
                case LSBaseNameTypes.Intrusion24HourBypassable:
                    return "TYPE_INTRUSION,24-Hour";
                case LSBaseNameTypes.Intrusion24HourNonBypassable:
                    return "TYPE_INTRUSION,NB_24-Hour";
                case LSBaseNameTypes.FireBypassable:
                    return "TYPE_FIRE,Standard";
                case LSBaseNameTypes.FireNonBypassable:
                    return "TYPE_FIRE,NotBypassable";
                case LSBaseNameTypes.FireFeedback:
                    return "TYPE_FIRE,Feedback";
                case LSBaseNameTypes.HoldupNonSilent:
                    return "TYPE_INTRUSION,NonSilentAlarm";
                case LSBaseNameTypes.AmokSilent:
                    return "TYPE_INTRUSION,Amok";
                case LSBaseNameTypes.AmokNonSilent:
                    return "TYPE_INTRUSION,AmokNonSilentAlarm";

                // Unlisted members such as ArmingDevice are written as the plain intrusion text,
                // so reading them back with ConvertFromConfigString gives IntrusionBypassable.
                default:
                    return "TYPE_INTRUSION,Standard";
            }
        }

        /// <summary>
        /// Inverse of ConvertToConfigString. Matching is exact, case-sensitive string equality, so
        /// extra spaces or different letter case miss every case; a null value matches no label and
        /// reaches the fallback below without throwing.
        /// </summary>
        public static LSBaseNameTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "TYPE_INTRUSION,Bolt":
                    return LSBaseNameTypes.BoltContactBypassable;
                case "TYPE_INTRUSION,NB_Bolt":
                    return LSBaseNameTypes.BoltContactNonBypassable;
                case "TYPE_INTRUSION,Duress":
                    return LSBaseNameTypes.Duress;
                case "TYPE_INTRUSION,Holdup":
                    return LSBaseNameTypes.Holdup;
                case "TYPE_INTRUSION,Standard":
                    return LSBaseNameTypes.IntrusionBypassable;
                case "TYPE_INTRUSION,NotBypassable":
                    return LSBaseNameTypes.IntrusionNonBypassable;
                case "TYPE_TECHNICAL,Standard":
                    return LSBaseNameTypes.TechnicalBypassableRetriggerable;
                case "TYPE_TECHNICAL,NoLatch":
                    return LSBaseNameTypes.TechnicalBypassableNonLatching;
                case "TYPE_TECHNICAL,NotBypassable":
                    return LSBaseNameTypes.TechnicalNonBypassable;
                case "TYPE_TECHNICAL,Latchable":
                    return LSBaseNameTypes.TechnicalBypassableLatching;
                case "TYPE_SYSTEM,B_Trouble":
                    return LSBaseNameTypes.TroubleBypassableLatching;
                case "TYPE_SYSTEM,B_Trbl_NoLatch":
                    return LSBaseNameTypes.TroubleBypassableNonLatching;
                case "TYPE_SYSTEM,Trouble":
                    return LSBaseNameTypes.TroubleNonBypassable;
                case "TYPE_INTRUSION,24-Hour":
                    return LSBaseNameTypes.Intrusion24HourBypassable;
                case "TYPE_INTRUSION,NB_24-Hour":
                    return LSBaseNameTypes.Intrusion24HourNonBypassable;
                case "TYPE_FIRE,Standard":
                    return LSBaseNameTypes.FireBypassable;
                case "TYPE_FIRE,NotBypassable":
                    return LSBaseNameTypes.FireNonBypassable;
                case "TYPE_FIRE,Feedback":
                    return LSBaseNameTypes.FireFeedback;
                case "TYPE_INTRUSION,NonSilentAlarm":
                    return LSBaseNameTypes.HoldupNonSilent;
                case "TYPE_INTRUSION,AmokNonSilentAlarm":
                    return LSBaseNameTypes.AmokNonSilent;
                // Case order does not matter here because each label must equal the whole string,
                // so TYPE_INTRUSION,Amok never catches TYPE_INTRUSION,AmokNonSilentAlarm.
                case "TYPE_INTRUSION,Amok":
                    return LSBaseNameTypes.AmokSilent;
            }
            // Reached for any unmatched text, including null and empty strings.
            return LSBaseNameTypes.IntrusionBypassable;
        }

        /// <summary>
        /// Gives an icon index number for a base type; members of one family share a number rather
        /// than differing by bypass or latch variant.
        /// </summary>
        public static int GetImageIconIndex(LSBaseNameTypes value)
        {
            // Intrusion members give 130, technical 132, trouble 134, 24-hour 128, bolt 123 and
            // fire 124, while Holdup, HoldupNonSilent and both Amok members share 126 and Duress
            // alone has 127.
            switch (value)
            {
                case LSBaseNameTypes.BoltContactBypassable:
                    return 123;
                case LSBaseNameTypes.BoltContactNonBypassable:
                    return 123;
                case LSBaseNameTypes.Duress:
                    return 127;
                case LSBaseNameTypes.Holdup:
                    return 126;
                case LSBaseNameTypes.IntrusionBypassable:
                    return 130;
                case LSBaseNameTypes.IntrusionNonBypassable:
                    return 130;
                case LSBaseNameTypes.TechnicalBypassableNonLatching:
                    return 132;
                case LSBaseNameTypes.TechnicalNonBypassable:
                    return 132;
                case LSBaseNameTypes.TroubleBypassableNonLatching:
                    return 134;
                case LSBaseNameTypes.TroubleNonBypassable:
                    return 134;
                case LSBaseNameTypes.Intrusion24HourBypassable:
                    return 128;
                case LSBaseNameTypes.Intrusion24HourNonBypassable:
                    return 128;
                // ArmingDevice has a case only in this table; the two config-string tables send it
                // to their default branches.
                case LSBaseNameTypes.ArmingDevice:
                    return 135;
                case LSBaseNameTypes.TechnicalBypassableRetriggerable:
                    return 132;
                case LSBaseNameTypes.TroubleBypassableLatching:
                    return 134;
                case LSBaseNameTypes.TechnicalBypassableLatching:
                    return 132;
                case LSBaseNameTypes.FireBypassable:
                    return 124;
                case LSBaseNameTypes.FireNonBypassable:
                    return 124;
                case LSBaseNameTypes.FireFeedback:
                    return 124;
                case LSBaseNameTypes.HoldupNonSilent:
                    return 126;
                case LSBaseNameTypes.AmokSilent:
                    return 126;
                case LSBaseNameTypes.AmokNonSilent:
                    return 126;

                // Any member not listed gets 67, which lies outside the 123 to 135 range used by
                // the listed members.
                default:
                    return 67;
            }
        }

        #endregion IEnumConverter Members
    }

    /// <summary>
    /// A custom representation of the logical states selectable items to bind, hide enum names
    /// Converting <see cref="LogicalStatesTypes"/> enum value to string.
    /// Converting <see cref="LogicalStatesTypes"/> string value to enum.
    /// </summary>
    public class LogicalStatesOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converting value to a string.
        /// </summary>
        /// <param name="value">(<see cref="Enum"/>) Enum to convert.</param>
        /// <returns>(<see cref="string"/>) Value as a string.</returns>
        public string ToString(Enum value)
        {
            // As in LSBaseNameOptions, the unboxing cast throws if value is null or holds another
            // enum type.
            return LogicalStatesOptions.ConvertToString((LogicalStatesTypes)value);
        }

        /// <summary>
        /// Converting string value to enum.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum as a string.</param>
        /// <returns>(<see cref="System.Enum"/>) [<see cref="LogicalStatesTypes"/>] Enum value.</returns>
        public Enum FromString(string value)
        {
            // The LogicalStatesTypes result is boxed as Enum, so callers needing the concrete type
            // must cast it back.
            return LogicalStatesOptions.ConvertFromString(value);
        }

        /// <summary>
        /// Gives the run-time type of the class containing enum definition.
        /// </summary>
        /// <returns>(<see cref="System.Type"/>) The type of the class implementing to enum.</returns>
        public Type GetConvertingType()
        {
            return typeof(LogicalStatesTypes);
        }

        /// <summary>
        /// Localized <see cref="LogicalStatesTypes"/> to string.
        /// </summary>
        /// <param name="value">(<see cref="LogicalStatesTypes"/>) Enum value to localize.</param>
        /// <returns>(<see cref="string"/>) Localized value.</returns>
        public static string ConvertToString(LogicalStatesTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Localized string to <see cref="LogicalStatesTypes"/>.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum string representation to localize.</param>
        /// <returns>(<see cref="LogicalStatesTypes"/>) Localized value.</returns>
        public static LogicalStatesTypes ConvertFromString(string value)
        {
            // Normal is passed as the third argument, matching the value both config-string
            // methods below use for anything they do not list.
            return (LogicalStatesTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LogicalStatesOptions), LogicalStatesTypes.Normal);
        }

        /// <summary>
        /// Writes a category and a number separated by a comma. The category alone is ambiguous,
        /// since LOGICAL_STATE_TROUBLE serves seven members and LOGICAL_STATE_ACTIVE four, so the
        /// number tells them apart; each number must stay unique in this table for
        /// ConvertFromConfigString to read every member back.
        /// </summary>
        public static string ConvertToConfigString(LogicalStatesTypes value)
        {
            switch (value)
            {
                case LogicalStatesTypes.InSystemTrouble:
                    return "LOGICAL_STATE_TROUBLE,4";
                case LogicalStatesTypes.InitializationSystemTrouble:
                    return "LOGICAL_STATE_TROUBLE,5";
                case LogicalStatesTypes.Normal:
                    return "LOGICAL_STATE_NORMAL,6";
                case LogicalStatesTypes.Active:
                    return "LOGICAL_STATE_ACTIVE,8";
                case LogicalStatesTypes.Trouble:
                    return "LOGICAL_STATE_TROUBLE,9";
                case LogicalStatesTypes.Tamper:
                    return "LOGICAL_STATE_TAMPER,10";
                case LogicalStatesTypes.Missing:
                    return "LOGICAL_STATE_MISSING,11";
                case LogicalStatesTypes.AntimaskIntrusionTrouble:
                    return "LOGICAL_STATE_TROUBLE,17";
                case LogicalStatesTypes.OpticalTrouble:
                    return "LOGICAL_STATE_TROUBLE,133";
                case LogicalStatesTypes.ThermalTrouble:
                    return "LOGICAL_STATE_TROUBLE,134";
                case LogicalStatesTypes.ChemicalTrouble:
                    return "LOGICAL_STATE_TROUBLE,135";
                case LogicalStatesTypes.ActiveOptical:
                    return "LOGICAL_STATE_ACTIVE,130";
                case LogicalStatesTypes.ActiveThermal:
                    return "LOGICAL_STATE_ACTIVE,131";
                case LogicalStatesTypes.ActiveChemical:
                    return "LOGICAL_STATE_ACTIVE,132";

                // Members not listed write the same text as Normal and therefore read back as
                // Normal.
                default:
                    return "LOGICAL_STATE_NORMAL,6";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match of the whole text; null, empty or unknown text reaches the
        /// default branch and gives Normal rather than an error.
        /// </summary>
        public static LogicalStatesTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "LOGICAL_STATE_TROUBLE,4":
                    return LogicalStatesTypes.InSystemTrouble;
                case "LOGICAL_STATE_TROUBLE,5":
                    return LogicalStatesTypes.InitializationSystemTrouble;
                case "LOGICAL_STATE_NORMAL,6":
                    return LogicalStatesTypes.Normal;
                case "LOGICAL_STATE_ACTIVE,8":
                    return LogicalStatesTypes.Active;
                case "LOGICAL_STATE_TROUBLE,9":
                    return LogicalStatesTypes.Trouble;
                case "LOGICAL_STATE_TAMPER,10":
                    return LogicalStatesTypes.Tamper;
                case "LOGICAL_STATE_MISSING,11":
                    return LogicalStatesTypes.Missing;
                case "LOGICAL_STATE_TROUBLE,17":
                    return LogicalStatesTypes.AntimaskIntrusionTrouble;
                case "LOGICAL_STATE_TROUBLE,133":
                    return LogicalStatesTypes.OpticalTrouble;
                case "LOGICAL_STATE_TROUBLE,134":
                    return LogicalStatesTypes.ThermalTrouble;
                case "LOGICAL_STATE_TROUBLE,135":
                    return LogicalStatesTypes.ChemicalTrouble;
                case "LOGICAL_STATE_ACTIVE,130":
                    return LogicalStatesTypes.ActiveOptical;
                case "LOGICAL_STATE_ACTIVE,131":
                    return LogicalStatesTypes.ActiveThermal;
                case "LOGICAL_STATE_ACTIVE,132":
                    return LogicalStatesTypes.ActiveChemical;

                default:
                    return LogicalStatesTypes.Normal;
            }
        }

        #endregion IEnumConverter Members
    }

    /// <summary>
    /// Converts GenricTriggerTypes to display text and config labels, and splits a trigger into
    /// four configuration fields (trigger, trigger modifier, response, response modifier) built by
    /// separate methods; GetGenricTriggerTypes reverses that split by joining the fields and
    /// matching them, and None is the result for anything unrecognized.
    /// </summary>
    public class GenricTriggerOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converting value to a string.
        /// </summary>
        /// <param name="value">(<see cref="System.Enum"/>) Enum to convert.</param>
        /// <returns>(<see cref="string"/>) Value as a string.</returns>
        public string ToString(Enum value)
        {
            // The unboxing cast requires a GenricTriggerTypes value; null or another enum type
            // throws.
            return GenricTriggerOptions.ConvertToString((GenricTriggerTypes)value);
        }

        /// <summary>
        /// Converting string value to enum.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum as a string.</param>
        /// <returns>(<see cref="System.Enum"/>) [<see cref="GenricTriggerTypes"/>] Enum value.</returns>
        public Enum FromString(string value)
        {
            return GenricTriggerOptions.ConvertFromString(value);
        }

        /// <summary>
        /// Gives the run-time type of the class containing enum definition.
        /// </summary>
        /// <returns>(<see cref="System.Type"/>) The type of the class implementing to enum.</returns>
        public Type GetConvertingType()
        {
            return typeof(GenricTriggerTypes);
        }

        /// <summary>
        /// Localized <see cref="GenricTriggerTypes"/> to string.
        /// </summary>
        /// <param name="value">(<see cref="GenricTriggerTypes"/>) Enum value to localize.</param>
        /// <returns>(<see cref="string"/>) Localized value.</returns>
        public static string ConvertToString(GenricTriggerTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Localized string to <see cref="GenricTriggerTypes"/>.
        /// </summary>
        /// <param name="value">(<see cref="string"/>) Enum string representation to localize.</param>
        /// <returns>(<see cref="GenricTriggerTypes"/>) Localized value.</returns>
        public static GenricTriggerTypes ConvertFromString(string value)
        {
            // None is passed as the third argument, the same value GetGenricTriggerTypes and
            // ConvertFromConfigString give for unrecognized input.
            return (GenricTriggerTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(GenricTriggerOptions), GenricTriggerTypes.None);
        }

        /// <summary>
        /// Gives the first of the four trigger fields. Members without a case, None among them,
        /// give an empty string rather than null, and a key built from such empty parts matches
        /// nothing in GetGenricTriggerTypes.
        /// </summary>
        public static string GetTrigger(GenricTriggerTypes value)
        {
            string result = string.Empty;
            switch (value)
            {
                case GenricTriggerTypes.MonitorNotUserControllable:
                    result = "T_MONITOR_NOT_USER_CONTROLLABLE";
                    break;
                case GenricTriggerTypes.MonitorUserControllable:
                    result = "T_MONITOR_USER_CONTROLLABLE";
                    break;
                // The text differs from the member names (LDInactivity becomes T_POINT_INACTIVITY,
                // UnvacatedPremise becomes T_ALARM), so GetGenricTriggerTypes must match these
                // exact strings.
                case GenricTriggerTypes.LDInactivity:
                    result = "T_POINT_INACTIVITY";
                    break;
                case GenricTriggerTypes.UnvacatedPremise:
                    result = "T_ALARM";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Second field. The three monitor and inactivity members share TM_STANDARD and only
        /// UnvacatedPremise gets TM_EXIT_ERROR, so this field alone separates UnvacatedPremise from
        /// the rest; other members give an empty string.
        /// </summary>
        public static string GetTriggerModifier(GenricTriggerTypes value)
        {
            string result = string.Empty;
            switch (value)
            {
                case GenricTriggerTypes.MonitorNotUserControllable:
                case GenricTriggerTypes.MonitorUserControllable:
                case GenricTriggerTypes.LDInactivity:
                    result = "TM_STANDARD";
                    break;
                case GenricTriggerTypes.UnvacatedPremise:
                    result = "TM_EXIT_ERROR";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Third field. Monitor members always give TYPE_CONTROL and never read lsp, but for
        /// LDInactivity and UnvacatedPremise the answer depends on the point's base name, so lsp
        /// must not be null for those two or reading LSBaseName throws NullReferenceException.
        /// </summary>
        public static string GetTriggerResponse(GenricTriggerTypes value, LSPointTypes lsp)
        {
            string result = string.Empty;
            switch (value)
            {
                case GenricTriggerTypes.MonitorNotUserControllable:
                case GenricTriggerTypes.MonitorUserControllable:
                    result = "TYPE_CONTROL";
                    break;
                case GenricTriggerTypes.LDInactivity:
                case GenricTriggerTypes.UnvacatedPremise:
                    // Only these four technical base names give TYPE_TECHNICAL; every other base
                    // name, fire and trouble ones included, gives TYPE_INTRUSION. For example an
                    // LDInactivity point with base name FireBypassable yields TYPE_INTRUSION, and
                    // one with TechnicalBypassableLatching yields TYPE_TECHNICAL.
                    if (lsp.LSBaseName == LSBaseNameTypes.TechnicalBypassableRetriggerable || lsp.LSBaseName == LSBaseNameTypes.TechnicalBypassableNonLatching ||
                        lsp.LSBaseName == LSBaseNameTypes.TechnicalNonBypassable || lsp.LSBaseName == LSBaseNameTypes.TechnicalBypassableLatching)
                        result = "TYPE_TECHNICAL";
                    else
                        result = "TYPE_INTRUSION";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fourth field, derived from the trigger and the bypass flag. Only YesNoTypes.Yes counts
        /// as bypassable; any other flag value is treated as not bypassable.
        /// </summary>
        public static string GetTriggerResponseModifier(GenricTriggerTypes value, YesNoTypes ByPassable)
        {
            string result = string.Empty;
            switch (value)
            {
                case GenricTriggerTypes.MonitorNotUserControllable:
                case GenricTriggerTypes.MonitorUserControllable:
                case GenricTriggerTypes.LDInactivity:
                case GenricTriggerTypes.UnvacatedPremise:
                    // UnvacatedPremise gives Default whatever the flag, so the flag affects only
                    // the other three members: MonitorUserControllable gives Default with Yes and
                    // No Bypass with any other flag.
                    if (ByPassable == YesNoTypes.Yes)
                        result = "Default";
                    else if (value == GenricTriggerTypes.UnvacatedPremise)
                        result = "Default";
                    else
                        result = "No Bypass";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Joins the four fields with commas and matches the result against known combinations. Any
        /// other combination gives None. For LDInactivity and UnvacatedPremise both TYPE_INTRUSION
        /// and TYPE_TECHNICAL are accepted as the response, matching GetTriggerResponse. Null
        /// fields are joined as empty text and so also give None.
        /// </summary>
        public static GenricTriggerTypes GetGenricTriggerTypes(string T, string TM, string TR, string TRM)
        {
            // Starts as None so an unmatched combination keeps that value; the default branch also
            // sets it.
            GenricTriggerTypes result = GenricTriggerTypes.None;
            string s = string.Empty;
            // The key order is trigger, modifier, response, response modifier, the same order as
            // the four builder methods above. For MonitorUserControllable with bypass Yes the
            // parts join to T_MONITOR_USER_CONTROLLABLE,TM_STANDARD,TYPE_CONTROL,Default; matching
            // is exact, so surrounding spaces or different case give None.
            s = T + "," + TM + "," + TR + "," + TRM;
            switch (s)
            {
                case "T_MONITOR_NOT_USER_CONTROLLABLE,TM_STANDARD,TYPE_CONTROL,Default":
                case "T_MONITOR_NOT_USER_CONTROLLABLE,TM_STANDARD,TYPE_CONTROL,No Bypass":
                    result = GenricTriggerTypes.MonitorNotUserControllable;
                    break;

                case "T_MONITOR_USER_CONTROLLABLE,TM_STANDARD,TYPE_CONTROL,Default":
                case "T_MONITOR_USER_CONTROLLABLE,TM_STANDARD,TYPE_CONTROL,No Bypass":
                    result = GenricTriggerTypes.MonitorUserControllable;
                    break;

                case "T_POINT_INACTIVITY,TM_STANDARD,TYPE_INTRUSION,Default":
                case "T_POINT_INACTIVITY,TM_STANDARD,TYPE_INTRUSION,No Bypass":
                case "T_POINT_INACTIVITY,TM_STANDARD,TYPE_TECHNICAL,Default":
                case "T_POINT_INACTIVITY,TM_STANDARD,TYPE_TECHNICAL,No Bypass":
                    result = GenricTriggerTypes.LDInactivity;
                    break;

                // UnvacatedPremise has only "Default" keys, because GetTriggerResponseModifier
                // never gives "No Bypass" for it.
                case "T_ALARM,TM_EXIT_ERROR,TYPE_INTRUSION,Default":
                case "T_ALARM,TM_EXIT_ERROR,TYPE_TECHNICAL,Default":
                    result = GenricTriggerTypes.UnvacatedPremise;
                    break;

                default:
                    result = GenricTriggerTypes.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes a readable label that differs from the trigger field text: LDInactivity is
        /// written as Point Inactivity, not T_POINT_INACTIVITY. Anything not listed, including
        /// None, is written as None.
        /// </summary>
        public static string ConvertToConfigString(GenricTriggerTypes value)
        {
            switch (value)
            {
                case GenricTriggerTypes.MonitorNotUserControllable:
                    return "Monitor Not User Controllable";
                case GenricTriggerTypes.MonitorUserControllable:
                    return "Monitor User Controllable";
                case GenricTriggerTypes.LDInactivity:
                    return "Point Inactivity";
                case GenricTriggerTypes.UnvacatedPremise:
                    return "Unvacated Premise";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// Inverse of ConvertToConfigString; labels must match exactly, including spaces and case.
        /// The text None matches no case but still gives None through the fallback, so None
        /// round-trips as well.
        /// </summary>
        public static GenricTriggerTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "Monitor Not User Controllable":
                    return GenricTriggerTypes.MonitorNotUserControllable;
                case "Monitor User Controllable":
                    return GenricTriggerTypes.MonitorUserControllable;
                case "Point Inactivity":
                    return GenricTriggerTypes.LDInactivity;
                case "Unvacated Premise":
                    return GenricTriggerTypes.UnvacatedPremise;
            }
            // Also reached for null, empty or unknown text, which gives None rather than an error.
            return GenricTriggerTypes.None;
        }

        #endregion IEnumConverter Members
    }
}
