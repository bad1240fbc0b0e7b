namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class handles conversion between <see cref="AutoArmingTypes"/> and related string.
    /// This class is EXTREMELY specific to support translation between panel config, database and UI presentation.
    /// </summary>
    public class AutoArmingOptions : IEnumConverter
    {
        /// <summary>
        /// These literals are panel configuration codes. Their exact spelling and case must match
        /// the config.
        /// </summary>
        private const string AUTO_AND = "AUTO_AND";
        private const string AUTO_OR = "AUTO_OR";

        #region IEnumConverter Implementation

        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as AutoArmingTypes.
            return ConvertToString((AutoArmingTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            return typeof(AutoArmingTypes);
        }
        #endregion

        public static string ConvertToString(AutoArmingTypes value)
        {
            // This returns localized UI text. Use ConvertToConfigString for the panel code.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static AutoArmingTypes ConvertFromString(string value)
        {
            // AutoAnd is handed to GetEnumFromString as the default, the same fallback the config
            // conversions use.
            return (AutoArmingTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AutoArmingOptions), AutoArmingTypes.AutoAnd);
        }

        /// <summary>
        /// A member without a case gets the AUTO_AND code, so a new member needs a case here and in
        /// ConvertFromConfigString.
        /// </summary>
        public static string ConvertToConfigString(AutoArmingTypes value)
        {
            switch (value)
            {
                case AutoArmingTypes.AutoAnd:
                    return AUTO_AND;

                case AutoArmingTypes.AutoOr:
                    return AUTO_OR;
            }

            //We should never get here, but just incase..
            return AUTO_AND;
        }

        /// <summary>
        /// The match is exact and case-sensitive. A null or unknown code falls through to AutoAnd
        /// without throwing.
        /// </summary>
        public static AutoArmingTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case AUTO_AND:
                    return AutoArmingTypes.AutoAnd;
                case AUTO_OR:
                    return AutoArmingTypes.AutoOr;
            }

            //We should never get here, but just incase..
            return AutoArmingTypes.AutoAnd;
        }
    }

    /// <summary>
    ///  Type converter class for Auto arming types description/display options.
    /// </summary>
    internal class AutoArmingConverter : DropDownConverter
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
                // This ties the property-grid drop-down to AutoArmingOptions for both listing and
                // parsing.
                return typeof(AutoArmingOptions);
            }
        }
        #endregion
    }
}
