using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Maps ActionCommandTypes to localized display text and to configuration text. In the
    /// configuration text the enum member name is used as the string.
    /// </summary>
    public class ActionCommandOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((ActionCommandTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(ActionCommandTypes);
        }

        public static string ConvertToString(ActionCommandTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static ActionCommandTypes ConvertFromString(string value)
        {
            // Display text that is not recognized maps to AllArmDelay.
            return (ActionCommandTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ActionCommandOptions), ActionCommandTypes.AllArmDelay);
        }

        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static string ConvertToConfigString(ActionCommandTypes value)
        {
            // The enum member name is the configuration string. Renaming a member changes the file
            // format.
            return value.ToString();
        }
        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static ActionCommandTypes ConvertFromConfigString(string value)
        {
            // Enum.Parse is case-sensitive here and throws on unknown, empty or null text. There
            // is no fallback value.
            return (ActionCommandTypes)Enum.Parse(typeof(ActionCommandTypes), value);
        }

    }

    class ActionCommandConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(ActionCommandOptions);
            }
        }
    }                               
}
