namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for the Smartkey Passcode Length options.
    /// </summary>
    public class SmartkeyPasscodeLengthOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as SmartkeyPasscodeLengthTypes.
            return ConvertToString((SmartkeyPasscodeLengthTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes SixDigit through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(SmartkeyPasscodeLengthTypes);
        }

        #endregion

        /// <summary>
        /// Converts selection index to a string value.
        /// </summary>
        /// <param name="value">The Smartkey Passcode Length type.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToString(SmartkeyPasscodeLengthTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string value to the Smartkey Passcode Length type.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <returns>Converted type.</returns>
        public static SmartkeyPasscodeLengthTypes ConvertFromString(string value)
        {
            // SixDigit is handed to GetEnumFromString as the default for text that does not match.
            return (SmartkeyPasscodeLengthTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SmartkeyPasscodeLengthOptions), SmartkeyPasscodeLengthTypes.SixDigit);
        }
    }

    /// <summary>
    /// Class for custom converter for smartkey passcode length types.
    /// </summary>
    internal class SmartkeyPasscodeLengthConverter : DropDownConverter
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
                // This ties the property-grid drop-down to SmartkeyPasscodeLengthOptions for both
                // listing and parsing.
                return typeof(SmartkeyPasscodeLengthOptions);
            }
        }
        #endregion
    }
}
