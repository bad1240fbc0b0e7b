namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for Smartkey C-Point Activation options.
    /// </summary>
    public class SmartkeyCPointActivationOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as SmartkeyCPointActivationTypes.
            return ConvertToString((SmartkeyCPointActivationTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes External through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(SmartkeyCPointActivationTypes);
        }

        #endregion

        /// <summary>
        /// Converts selection index to a string value.
        /// </summary>
        /// <param name="value">The Smartkey C-Point Activation type.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToString(SmartkeyCPointActivationTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string value to the Smartkey C-Point Activation type.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <returns>Converted type.</returns>
        public static SmartkeyCPointActivationTypes ConvertFromString(string value)
        {
            // External is handed to GetEnumFromString as the default for text that does not match.
            return (SmartkeyCPointActivationTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SmartkeyCPointActivationOptions), SmartkeyCPointActivationTypes.External);
        }
    }

    /// <summary>
    /// Class for custome converter for smartkey C-point activation types.
    /// </summary>
    internal class SmartkeyCPointActivationConverter : DropDownConverter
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
                // This ties the property-grid drop-down to SmartkeyCPointActivationOptions for
                // both listing and parsing.
                return typeof(SmartkeyCPointActivationOptions);
            }
        }
        #endregion
    }
}
