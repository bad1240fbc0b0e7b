namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for validation error level types.
    /// </summary>
    public class ValidationErrorLevelOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ValidationErrorLevelTypes.
            return ConvertToString((ValidationErrorLevelTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes Error through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ValidationErrorLevelTypes);
        }

        #endregion

        /// <summary>
        /// Converts error level to string equivalents.
        /// </summary>
        /// <param name="value">The ValidationErrorLevelTypes.</param>
        /// <returns>String equivalent of the error level.</returns>
        public static string ConvertToString(ValidationErrorLevelTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string equivalents to validation error level.
        /// </summary>
        /// <param name="value">The string equivalent of the error level.</param>
        /// <returns>The validation error level.</returns>
        public static ValidationErrorLevelTypes ConvertFromString(string value)
        {
            // Error is handed to GetEnumFromString as the default, so unreadable text is treated
            // as an error level.
            return (ValidationErrorLevelTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ValidationErrorLevelOptions), ValidationErrorLevelTypes.Error);
        }
    }

    /// <summary>
    ///  Type converter class for validation error level.
    /// </summary>
    internal class ValidationErrorLevelConverter : DropDownConverter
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
                // This ties the property-grid drop-down to ValidationErrorLevelOptions for both
                // listing and parsing.
                return typeof(ValidationErrorLevelOptions);
            }
        }
        #endregion
    }
}
