/*
 * Converts EventTypes values to and from two string forms: display text obtained from
 * GlobalizedResourceManager, and fixed configuration labels kept in two hand-written switch
 * tables. The instance methods meet IEnumConverter by casting and forwarding to the static
 * methods. EventConverter hands this class to the DropDownConverter base through ConverterType.
 * The two configuration tables must stay exact mirrors, or a value written by
 * ConvertToConfigString reads back as a different value.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class EventOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return EventOptions.ConvertToString((EventTypes)value);
        }

        /// <summary>
        /// The result is an EventTypes boxed as Enum; the explicit cast changes only the static
        /// type, not the value.
        /// </summary>
        public Enum FromString(string value)
        {
            return (Enum)EventOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(EventTypes);
        }

        public static string ConvertToString(EventTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Passes this options class and EventTypes.None to the resource lookup, with None as the
        /// fallback argument for text that does not match.
        /// </summary>
        public static EventTypes ConvertFromString(string value)
        {
            return (EventTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EventOptions), EventTypes.None);
        }

        /// <summary>
        /// Each named value maps to one spaced label; for example, HoldUpAlarm becomes "Holdup
        /// Alarm" with a lower-case u. Any other value, such as an undefined numeric cast, is
        /// written as "None".
        /// </summary>
        public static string ConvertToConfigString(EventTypes value)
        {

            switch (value)
            {
                case EventTypes.None:
                    return "None";
                case EventTypes.ExternalPanelAlarm:
                    return "External Panel Alarm";
                case EventTypes.DuressAlarm:
                    return "Duress Alarm";
                case EventTypes.HoldUpAlarm:
                    return "Holdup Alarm";
                case EventTypes.ExternalPnlIntrandTmprAlarm:
                    return "External Pnl Intr and Tmpr Alarm";
                case EventTypes.SummaryPanelTrouble:
                    return "Summary Panel Trouble";
                case EventTypes.SummaryPanelAllArm:
                    return "Summary Panel All Arm";
                case EventTypes.ExternalFireAlarm:
                    return "External Fire Alarm";
                case EventTypes.AmokAlarm:
                    return "Amok Alarm";
                default:
                    return "None";
                
            }
           
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "holdup alarm" or a label with a trailing space
        /// falls to the default. A null string also reaches the default, and every one of these
        /// returns EventTypes.None.
        /// </summary>
        public static EventTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "None":
                    return EventTypes.None;
                case "External Panel Alarm":
                    return EventTypes.ExternalPanelAlarm;
                case "Duress Alarm":
                    return EventTypes.DuressAlarm;
                case "Holdup Alarm":
                    return EventTypes.HoldUpAlarm;
                case "External Pnl Intr and Tmpr Alarm":
                    return EventTypes.ExternalPnlIntrandTmprAlarm;
                case "Summary Panel Trouble":
                    return EventTypes.SummaryPanelTrouble;
                case "Summary Panel All Arm":
                    return EventTypes.SummaryPanelAllArm;
                case "External Fire Alarm":
                    return EventTypes.ExternalFireAlarm;
                case "Amok Alarm":
                    return EventTypes.AmokAlarm;
                default:
                    return EventTypes.None;
            }
        }

    }

    internal class EventConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(EventOptions);
            }

        }

    }

}
