using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region SshKeyOptions class
    /// <summary>
    /// Handles the stuff for taking a String and converting it to the SshKey enumerated type
    /// </summary>
    public class SshKeyOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string ONE_ZERO_TWO_FOUR = "1024";
        private const string TWO_ZEERO_FOUR_EIGHT = "2048";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return SshKeyOptions.ConvertToString((SshKeySize)value);
        }

        public Enum FromString(string value)
        {
            return SshKeyOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(SshKeySize);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a SshKey Enum to a string
        /// </summary>
        /// <param name="value">The SshKey Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(SshKeySize value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an SshKey Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then 2048 BIT is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated SshKey Types type</returns>
        public static SshKeySize ConvertFromString(string value)
        {
            // Unmatched display text falls back to the 2048 member, the same default as the
            // configuration path.
            return (SshKeySize)GlobalizedResourceManager.GetEnumFromString(value, typeof(SshKeyOptions), SshKeySize.TwoZeroFourEight);
        }

        /// <summary>
        /// Converts a SshKey Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The SshKey Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(SshKeySize value)
        {
            // The Enum will output the corresponding string
            switch ( value )
            {
                case SshKeySize.OneZeroTwoFour:
                    // The configuration file holds the key size as digit text, "1024" or "2048",
                    // not the enum member name.
                    return ONE_ZERO_TWO_FOUR;
                case SshKeySize.TwoZeroFourEight:
                    return TWO_ZEERO_FOUR_EIGHT;
                default:
                    // Any value outside the two members is written as "2048".
                    return TWO_ZEERO_FOUR_EIGHT;
            }
        }

        /// <summary>
        /// Converts a String to an SshKey Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then TWO_ZEERO_FOUR_EIGHT is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated SshKey Types type</returns>
        public static SshKeySize ConvertFromConfigString(string value)
        {
            // The Enum will return the corresponding enumeration
            switch ( value )
            {
                case ONE_ZERO_TWO_FOUR:
                    return SshKeySize.OneZeroTwoFour;
                case TWO_ZEERO_FOUR_EIGHT:
                    return SshKeySize.TwoZeroFourEight;
                default:
                    // Text other than the exact "1024" or "2048", including null, reads back as
                    // the 2048 member.
                    return SshKeySize.TwoZeroFourEight;
            }
        }
        #endregion
    }
    #endregion

    #region SshKeyConverter Class
    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the SshKey strings. Otherwise show nothing.
    /// </remarks>
    internal class SshKeySizeConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢
        
        /// <summary>
        /// Override to return the Config SshKey Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(SshKeyOptions);
            }
        }
        #endregion
    }
    #endregion
}
