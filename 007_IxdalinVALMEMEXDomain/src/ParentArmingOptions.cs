namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class handles conversion between <see cref="ParentArmingTypes"/> and related string.
    /// This class is EXTREMELY specific to support translation between panel config, database and UI presentation.
    /// </summary>
    public class ParentArmingOptions : IEnumConverter
    {
        #region IEnumConverter Implementation

        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ParentArmingTypes.
            return ConvertToString((ParentArmingTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes None through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ParentArmingTypes);
        }
        #endregion

        public static string ConvertToString(ParentArmingTypes value)
        {
            // The text is localized. No panel config code mapping is defined here.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static ParentArmingTypes ConvertFromString(string value)
        {
            // None is handed to GetEnumFromString as the default for text that does not match.
            return (ParentArmingTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ParentArmingOptions), ParentArmingTypes.None);
        }
    }

    /// <summary>
    /// Type converter class for Parent arming types description/display options.
    /// </summary>
    internal class ParentArmingConverter : DropDownConverter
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
                // This ties the property-grid drop-down to ParentArmingOptions for both listing
                // and parsing.
                return typeof(ParentArmingOptions);
            }
        }
        #endregion
    }
}
