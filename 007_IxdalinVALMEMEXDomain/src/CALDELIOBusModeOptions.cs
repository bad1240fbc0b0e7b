using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converts the CALDELIO Bus Mode to and from a string.
    /// </summary>
    public class CALDELIOBusModeOptions : IEnumConverter
    {
        /// <summary>
        /// Converts an Enum value to a string.
        /// </summary>
        /// <param name="value">The Enum value to convert.</param>
        /// <returns>The string that represents the Enum.</returns>
        public string ToString(Enum value)
        {
            // The cast throws InvalidCastException when the value is not an CALDELIOBusModeTypes, so
            // only this converter's enum may be passed.
            return ConvertToString((CALDELIOBusModeTypes)value);
        }

        /// <summary>
        /// Converts a string to an Enum value.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The Enum value.</returns>
        public Enum FromString(string value)
        {
            return (CALDELIOBusModeTypes)ConvertFromString(value);
        }

        /// <summary>
        /// Retrieves the type of the Enum to parse.
        /// </summary>
        /// <returns>The type of the Enum converter.</returns>
        public Type GetConvertingType()
        {
            return typeof(CALDELIOBusModeTypes);
        }

        /// <summary>
        /// Converts a CALDELIO Bus Mode option to a string.
        /// </summary>
        /// <param name="value">CALDELIO Bus Mode option value to convert.</param>
        /// <returns>User friendly, translated strings that represent the CALDELIO Bus Mode options.</returns>
        public static string ConvertToString(CALDELIOBusModeTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string to a CALDELIO Bus Mode option.
        /// </summary>
        /// <param name="value">String to convert to an CALDELIO Bus Mode option.</param>
        /// <returns>The CALDELIO Bus Mode option.</returns>
        public static CALDELIOBusModeTypes ConvertFromString(string value)
        {
            // A string that matches no translated text, including null, yields Classic rather than
            // an error, so bad grid input silently becomes the default mode.
            return (CALDELIOBusModeTypes)GlobalizedResourceManager.GetEnumFromString(
                value, typeof(CALDELIOBusModeOptions), CALDELIOBusModeTypes.Classic);
        }
    }

    /// <summary>
    /// Converts CALDELIOBusModeTypes to and from strings.
    /// </summary>
    internal class CALDELIOBusModeConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the type to convert.
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                // The drop-down gets its values and texts from CALDELIOBusModeOptions, which must keep
                // a public parameterless constructor because it is created through Activator.
                return typeof(CALDELIOBusModeOptions);
            }
        }
    }
}
