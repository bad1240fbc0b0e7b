namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    ///  Converter class for activity severity types.
    /// </summary>
    public class ActivitySeverityOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ActivitySeverityTypes.
            return ConvertToString((ActivitySeverityTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes Info through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ActivitySeverityTypes);
        }

        #endregion

        /// <summary>
        /// Converts Activity Severity to string equivalents.
        /// </summary>
        /// <param name="value">The ActivitySeverityTypes.</param>
        /// <returns>String equivalent of the activity severity.</returns>
        public static string ConvertToString(ActivitySeverityTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string equivalents to Activity Severity.
        /// </summary>
        /// <param name="value">The string equivalent of the activity severity.</param>
        /// <returns>The activity severity.</returns>
        public static ActivitySeverityTypes ConvertFromString(string value)
        {
            // Info is handed to GetEnumFromString as the default for text that does not match.
            return (ActivitySeverityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ActivitySeverityOptions), ActivitySeverityTypes.Info);
        }
    }

    /// <summary>
    ///  Type converter class for activity severity types.
    /// </summary>
    internal class ActivitySeverityConverter : DropDownConverter
    {
        #region DropDownConverter (Overridden) Members
        /// <summary>
        /// Gets the type of the converter to use.
        /// </summary>
        /// <returns>The type of the drop down options converter.</returns>
        public override System.Type ConverterType
        {
            get
            {
                // This ties the property-grid drop-down to ActivitySeverityOptions for both
                // listing and parsing.
                return typeof(ActivitySeverityOptions);
            }
        }
        #endregion
    }
}
