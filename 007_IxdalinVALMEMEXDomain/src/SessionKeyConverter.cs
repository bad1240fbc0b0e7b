using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SessionKeyOptions class
    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SessionKey enumerated type
    /// </summary>
    public class SessionKeyOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string ONE_TWENTY_EIGHT_BIT = "128";
        private const string TWO_FITY_SIX_BIT = "256";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return SessionKeyOptions.ConvertToString((SessionKeyTypes)value);
        }

        public Enum FromString(string value)
        {
            return SessionKeyOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SessionKeyTypes);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SessionKey Enum to a string
        /// </summary>
        /// <param name="value">The SessionKey Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SessionKeyTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SessionKey Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then 128 BIT is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SessionKey Types type</returns>
        public static SessionKeyTypes ConvertFromString(string value)
        {
            // Unmatched display text falls back to the 128-bit member.
            return (SessionKeyTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SessionKeyOptions), SessionKeyTypes.Onetwentyeightbit);
        }

        /// <summary>
        /// Converts a SessionKey Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The SessionKey Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(SessionKeyTypes value)
        {
            // The Enum will output the corresponding string
            switch ( value )
            {
                case SessionKeyTypes.Onetwentyeightbit:
                    // The configuration file holds the key length as digit text, "128" or "256",
                    // not the enum member name.
                    return ONE_TWENTY_EIGHT_BIT;
                case SessionKeyTypes.Twofiftysixbit:
                    return TWO_FITY_SIX_BIT;
                default:
                    // Any value outside the two members is written as "128", the same default the
                    // read path uses.
                    return ONE_TWENTY_EIGHT_BIT;
            }
        }

        /// <summary>
        /// Converts a String to an SessionKey Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then ONE_TWENTY_EIGHT_BIT is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated SessionKey Types type</returns>
        public static SessionKeyTypes ConvertFromConfigString(string value)
        {
            // The Enum will return the corresponding enumeration
            switch ( value )
            {
                case ONE_TWENTY_EIGHT_BIT:
                    return SessionKeyTypes.Onetwentyeightbit;
                case TWO_FITY_SIX_BIT:
                    return SessionKeyTypes.Twofiftysixbit;
                default:
                    // Text that is neither "128" nor "256", including null, reads back as the
                    // 128-bit member.
                    return SessionKeyTypes.Onetwentyeightbit;
            }
        }

        #endregion
    }
    #endregion

    #region SessionKeyConverter Class
    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SessionKey strings. Otherwise show nothing.
    /// </remarks>
    internal class SessionKeyConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢
        
        /// <summary>
        /// Override to return the Config SessionKey Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SessionKeyOptions);
            }
        }
        #endregion
    }
    #endregion
}
