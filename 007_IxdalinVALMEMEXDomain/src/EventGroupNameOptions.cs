namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Maps EventGroupNameTypes to and from their localized display strings, so property grids show
    /// translated text while the model keeps the enum.
    /// </summary>
    public class EventGroupNameOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts the enum to a string.
        /// </summary>
        /// <param name="value">The enum value to convert.</param>
        /// <returns>The enum converted to the appropriate string.</returns>
        public string ToString(System.Enum value)
        {
            // The cast throws InvalidCastException if a value of another enum type is passed.
            return ConvertToString((EventGroupNameTypes)value);
        }

        /// <summary>
        /// Converts a string to an enum.
        /// </summary>
        /// <param name="value">The string to convert from.</param>
        /// <returns>The string converted to the appropriate enum.</returns>
        public System.Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Returns the type that this converter converts with.
        /// </summary>
        public System.Type GetConvertingType()
        {
            return typeof(EventGroupNameTypes);
        }

        #endregion

        public static string ConvertToString(EventGroupNameTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static EventGroupNameTypes ConvertFromString(string value)
        {
            // Unrecognized strings fall back to Alarm instead of failing, so a stale or mistyped
            // resource name still yields a usable value.
            return (EventGroupNameTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EventGroupNameOptions), EventGroupNameTypes.Alarm);
        }
    }
}
