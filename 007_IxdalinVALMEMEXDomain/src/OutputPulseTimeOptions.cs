namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Type Converter class for the Output Pulse Time Converter.
    /// </summary>
    public class OutputPulseTimeOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as OutputPulseTimeTypes.
            return ConvertToString((OutputPulseTimeTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes ShortPulse through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(OutputPulseTimeTypes);
        }

        #endregion

        /// <summary>
        /// Converts value to a string value.
        /// </summary>
        /// <param name="value">The pulse time value as an enum.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToString(OutputPulseTimeTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts value from a string value to the corresponding OutputPulseTimeType enum.
        /// </summary>
        /// <param name="value">The pulse time string value.</param>
        /// <returns>Converted type.</returns>
        public static OutputPulseTimeTypes ConvertFromString(string value)
        {
            // ShortPulse is handed to GetEnumFromString as the default for text that does not
            // match.
            return (OutputPulseTimeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(OutputPulseTimeOptions), OutputPulseTimeTypes.ShortPulse);
        }
    }

    /// <summary>
    /// Converter class for the output pulse time options.
    /// </summary>
    internal class OutputPulseTimeConverter : DropDownConverter
    {
        #region DropDownConverter (Overrides) Members
        /// <summary>
        /// Gets the type of the converter to use.
        /// </summary>
        /// <returns>The type of the drop down options converter.</returns>
        public override System.Type ConverterType
        {
            get
            {
                // This ties the property-grid drop-down to OutputPulseTimeOptions for both listing
                // and parsing.
                return typeof(OutputPulseTimeOptions);
            }
        }
        #endregion
    }
}
