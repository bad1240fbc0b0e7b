namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    ///  Converter class for validation category types.
    /// </summary>
    public class ValidationCategoryOptions : IEnumConverter
    {
        //List of validation categories. These are CASE SENSITIVE.
        private const string PANELSTRING = "Panel";
        /// <summary>
        /// These are literal category names, not localized text, so their spelling and case must
        /// stay exactly as written.
        /// </summary>
        private const string VDSSTRING = "VdS";
        private const string ULSTRING = "UL Listed";
        private const string AFNORSTRING = "Afnor";
        private const string CESTRING = "CE";
        private const string UKSTRING = "UK";

        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ValidationCategoryTypes.
            return ConvertToString((ValidationCategoryTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes Panel through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ValidationCategoryTypes);
        }

        #endregion

        /// <summary>
        /// Converts validation category to string equivalents.
        /// </summary>
        /// <param name="value">The ValidationCategoryTypes.</param>
        /// <returns>String equivalent of the validation category.</returns>
        public static string ConvertToString(ValidationCategoryTypes value)
        {
            // Display goes through the resource manager, not the constants above, so the shown
            // text is localized.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string equivalents to validation category.
        /// </summary>
        /// <param name="value">The string equivalent of the validation category.</param>
        /// <returns>The validation category.</returns>
        public static ValidationCategoryTypes ConvertFromString(string value)
        {
            // Panel is handed to GetEnumFromString as the default for text that does not match.
            return (ValidationCategoryTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ValidationCategoryOptions), ValidationCategoryTypes.Panel);
        }
    }

    /// <summary>
    ///  Type converter class for validation category.
    /// </summary>
    internal class ValidationCategoryConverter : DropDownConverter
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
                // This ties the property-grid drop-down to ValidationCategoryOptions for both
                // listing and parsing.
                return typeof(ValidationCategoryOptions);
            }
        }
        #endregion
    }
}
