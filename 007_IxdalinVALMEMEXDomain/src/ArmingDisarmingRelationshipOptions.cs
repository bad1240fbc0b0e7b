namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Type converter class for ON/OFF disarm/arm relationship options.
    /// </summary>
    public class ArmingDisarmingRelationshipOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ArmingDisarmingRelationshipTypes.
            return ConvertToString((ArmingDisarmingRelationshipTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes Normal through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(ArmingDisarmingRelationshipTypes);
        }

        #endregion

        /// <summary>
        /// Converts a an arming disarming relationship type value to a string value.
        /// </summary>
        /// <param name="value">The enum type to convert.</param>
        /// <returns>The converted string matching the type.</returns>
        public static string ConvertToString(ArmingDisarmingRelationshipTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a an arming disarming relationship string value to a th enum value equivalent.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The converted enum matching the string.</returns>
        public static ArmingDisarmingRelationshipTypes ConvertFromString(string value)
        {
            // Normal is handed to GetEnumFromString as the default for text that does not match.
            return (ArmingDisarmingRelationshipTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ArmingDisarmingRelationshipOptions), ArmingDisarmingRelationshipTypes.Normal);
        }
    }

    /// <summary>
    ///  Type converter class for ON/OFF disarm/arm relationship options.
    /// </summary>
    internal class ArmingDisarmingRelationshipConverter : DropDownConverter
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
                // This ties the property-grid drop-down to ArmingDisarmingRelationshipOptions for
                // both listing and parsing.
                return typeof(ArmingDisarmingRelationshipOptions);
            }
        }
        #endregion
    }
}
