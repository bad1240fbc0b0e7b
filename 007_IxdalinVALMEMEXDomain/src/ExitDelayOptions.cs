namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class handles conversion between <see cref="ExitDelayTypes"/> and related string.
    /// This class is EXTREMELY specific to support translation between panel config, database and UI presentation.
    /// </summary>
    public class ExitDelayOptions : IEnumConverter
    {
        /// <summary>
        /// These literals are the panel configuration codes, not display text. Changing one breaks
        /// reading and writing panel config.
        /// </summary>
        private const string NOEXITDELAYCONFIGSTRING = "EXDE_NONE";
        private const string EXITDELAY1CONFIGSTRING = "EXIT_DELAY_1";
        private const string EXITDELAY2CONFIGSTRING = "EXIT_DELAY_2";

        #region IEnumConverter Implementation
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as ExitDelayTypes. Other enum types are not meant to come
            // through here.
            return ConvertToString((ExitDelayTypes)value);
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
            return typeof(ExitDelayTypes);
        }
        #endregion

        public static string ConvertToString(ExitDelayTypes value)
        {
            // This returns localized UI text. Use ConvertToConfigString for anything written to
            // the panel.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static ExitDelayTypes ConvertFromString(string value)
        {
            // ExitDelay1 is given as the default, the same fallback the config-string conversions
            // use.
            return (ExitDelayTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ExitDelayOptions), ExitDelayTypes.ExitDelay1);
        }

        /// <summary>
        /// Maps each member to its panel code. Any member without a case gets the EXIT_DELAY_1
        /// code, so a new enum member needs a case here and in ConvertFromConfigString.
        /// </summary>
        public static string ConvertToConfigString(ExitDelayTypes value)
        {
            switch (value)
            {
                case ExitDelayTypes.NoDelay:
                    return NOEXITDELAYCONFIGSTRING;

                case ExitDelayTypes.ExitDelay1:
                    return EXITDELAY1CONFIGSTRING;

                case ExitDelayTypes.ExitDelay2:
                    return EXITDELAY2CONFIGSTRING;
            }

            //We should never get here, but just in case return the default exit delay 1.
            return EXITDELAY1CONFIGSTRING;
        }

        /// <summary>
        /// This is the inverse of ConvertToConfigString for the three codes. A null or unknown code
        /// matches no case and yields ExitDelay1. Matching is exact and case-sensitive.
        /// </summary>
        public static ExitDelayTypes ConvertFromConfigString(string value)
        {
            switch(value)
            {
                case NOEXITDELAYCONFIGSTRING:
                    return ExitDelayTypes.NoDelay;
                case EXITDELAY1CONFIGSTRING:
                    return ExitDelayTypes.ExitDelay1;
                case EXITDELAY2CONFIGSTRING:
                    return ExitDelayTypes.ExitDelay2;
            }

            //We should never get here, but just in case return the default exit delay 1.
            return ExitDelayTypes.ExitDelay1;
        }
    }

    /// <summary>
    ///  Type converter class for Exit Delay options.
    /// </summary>
    internal class ExitDelayConverter : DropDownConverter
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
                // The drop-down shows the localized ExitDelayTypes texts through ExitDelayOptions.
                return typeof(ExitDelayOptions);
            }
        }
        #endregion
    }
}
