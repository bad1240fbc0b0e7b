namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    ///  Converter class for validation error types.
    /// </summary>
    public class ValidationErrorCodeOptions : IEnumConverter
    {

        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the boxed value as ValidationErrorCodeTypes, so callers are
            // expected to pass values of that enum.
            return ConvertToString((ValidationErrorCodeTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // This delegates to the static parser, so the Unknown fallback applies here as well.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // Drop-down code enumerates this type to build the list, so it has to match the cast
            // in ToString.
            return typeof(ValidationErrorCodeTypes);
        }

        #endregion

        /// <summary>
        /// Converts Error Codes to string equivalents.
        /// </summary>
        /// <param name="value">The ValidationErrorCodeTypes.</param>
        /// <returns>String equivalent of the  error code.</returns>
        public static string ConvertToString(ValidationErrorCodeTypes value)
        {
            // The display text is localized, so it changes with the UI culture and should not be
            // stored or compared as a key.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string equivalents to Error Codes.
        /// </summary>
        /// <param name="value">The string equivalent of the error code.</param>
        /// <returns>The error code.</returns>
        public static ValidationErrorCodeTypes ConvertFromString(string value)
        {
            // Unknown is handed to GetEnumFromString as the default, next to this options type,
            // for text that does not map to a member.
            return (ValidationErrorCodeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ValidationErrorCodeOptions), ValidationErrorCodeTypes.Unknown);
        }
    }

    /// <summary>
    ///  Type converter class for validation error types.
    /// </summary>
    internal class ValidationErrorCodeConverter : DropDownConverter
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
                // This links the property-grid converter to the options class, which the base
                // DropDownConverter uses to build and parse the list.
                return typeof(ValidationErrorCodeOptions);
            }
        }
        #endregion
    }
}
