/*
 * Converts LineStatusRestoralTypes between display text from GlobalizedResourceManager and the
 * configuration tokens "AUTOMATIC_PULSE" and "EVENT_BASED". The instance members implement
 * IEnumConverter by casting and forwarding to the static methods. LineStatusRestoralConverter
 * supplies this class to the drop-down converter and leaves the list of values to the base class.
 * AutomaticPulse is the default in both switches and the fallback argument for display text.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    public class LineStatusRestoralOptions : IEnumConverter
    {

        /// <summary>
        /// These constants act both as the written tokens and as the case labels, so writing and
        /// reading share one spelling.
        /// </summary>
        private const string AUTOMATIC_PULSE = "AUTOMATIC_PULSE";
        private const string EVENT_BASED = "EVENT_BASED";

        public string ToString(Enum value)
        {
            return LineStatusRestoralOptions.ConvertToString((LineStatusRestoralTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)LineStatusRestoralOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(LineStatusRestoralTypes);
        }

        public static string ConvertToString(LineStatusRestoralTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static LineStatusRestoralTypes ConvertFromString(string value)
        {
            // AutomaticPulse is passed as the fallback argument for display text that does not
            // match.
            return (LineStatusRestoralTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LineStatusRestoralOptions), LineStatusRestoralTypes.AutomaticPulse);
        }

        /// <summary>
        /// A value without its own case, such as an undefined numeric cast, is written as
        /// "AUTOMATIC_PULSE".
        /// </summary>
        public static string ConvertToConfigString(LineStatusRestoralTypes value)
        {

            switch (value)
            {
                case LineStatusRestoralTypes.AutomaticPulse:
                    return AUTOMATIC_PULSE;
                case LineStatusRestoralTypes.Eventbased:
                    return EVENT_BASED;
                default:
                    return AUTOMATIC_PULSE;
            }

        }

        /// <summary>
        /// Only the exact upper-case "EVENT_BASED" selects Eventbased. "Eventbased", an empty
        /// string or null returns AutomaticPulse.
        /// </summary>
        public static LineStatusRestoralTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case AUTOMATIC_PULSE:
                    return LineStatusRestoralTypes.AutomaticPulse;
                case EVENT_BASED:
                    return LineStatusRestoralTypes.Eventbased;
                default:
                    return LineStatusRestoralTypes.AutomaticPulse;
            }

        }

    }

    internal class LineStatusRestoralConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(LineStatusRestoralOptions);
            }

        }

        /// <summary>
        /// Forwards unchanged to DropDownConverter, so the offered values are whatever the base
        /// produces for LineStatusRestoralOptions.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return base.GetStandardValues(context);
        }
    }

}
