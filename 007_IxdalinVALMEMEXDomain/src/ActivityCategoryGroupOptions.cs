namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    ///  Converter class for activity category group options.
    /// </summary>
    public class ActivityCategoryGroupOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ActivityCategoryGroupTypes.
            return ConvertToString((ActivityCategoryGroupTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes Unknown through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ActivityCategoryGroupTypes);
        }

        #endregion

        /// <summary>
        /// Converts Activity Category Group to string equivalents.
        /// </summary>
        /// <param name="value">The ActivityCategoryGroupTypes.</param>
        /// <returns>String equivalent of the activity category group.</returns>
        public static string ConvertToString(ActivityCategoryGroupTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts string equivalents to Activity Category Group.
        /// </summary>
        /// <param name="value">The string equivalent of the activity category group.</param>
        /// <returns>The activity category group.</returns>
        public static ActivityCategoryGroupTypes ConvertFromString(string value)
        {
            // Unknown is handed to GetEnumFromString as the default for text that does not match.
            return (ActivityCategoryGroupTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ActivityCategoryGroupOptions), ActivityCategoryGroupTypes.Unknown);
        }
    }

    /// <summary>
    ///  Type converter class for activity category groups.
    /// </summary>
    internal class ActivityCategoryGroupConverter : DropDownConverter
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
                // This ties the property-grid drop-down to ActivityCategoryGroupOptions for both
                // listing and parsing.
                return typeof(ActivityCategoryGroupOptions);
            }
        }
        #endregion
    }
}
