namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for GM500 life safety reaction time options.
    /// </summary>
    public class GM5x0ReactionTimeOptions : IEnumConverter
    {
        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as GM5x0ReactionTimeTypes.
            return ConvertToString((GM5x0ReactionTimeTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            // Unmatched text becomes SixtySeconds through ConvertFromString.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            // The drop-down list is built from the members of this enum.
            return typeof(GM5x0ReactionTimeTypes);
        }

        #endregion

        /// <summary>
        /// Converts reaction time to a string value.
        /// </summary>
        /// <param name="value">The reaction time enum.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToString(GM5x0ReactionTimeTypes value)
        {
            // The text is localized, so it depends on the current culture.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string value to a ReactionTimeType.
        /// </summary>
        /// <param name="value">The reation time string value.</param>
        /// <returns>Converted type.</returns>
        public static GM5x0ReactionTimeTypes ConvertFromString(string value)
        {
            // SixtySeconds is handed to GetEnumFromString as the default for text that does not
            // match.
            return (GM5x0ReactionTimeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(GM5x0ReactionTimeOptions), GM5x0ReactionTimeTypes.SixtySeconds);
        }
    }
}
