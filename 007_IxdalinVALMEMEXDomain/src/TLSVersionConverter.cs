using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region TLSVersionsOptions class
    /// <summary>
    /// Handles the stuff for taking a String and converting it to the TLSVersions enumerated type
    /// </summary>
    public class TLSVersionsOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string TLS_1_0= "TLS_1_0";
        private const string TLS_1_2 = "TLS_1_2";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return TLSVersionsOptions.ConvertToString((TLSVersions)value);
        }

        public Enum FromString(string value)
        {
            return TLSVersionsOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(TLSVersions);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a TLSVersions Enum to a string
        /// </summary>
        /// <param name="value">The TLSVersions Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(TLSVersions value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an TLSVersions Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then TLS_1_2 is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated TLSVersions Types type</returns>
        public static TLSVersions ConvertFromString(string value)
        {
            // Unmatched display text falls back to TLS_1_2.
            return (TLSVersions)GlobalizedResourceManager.GetEnumFromString(value, typeof(TLSVersionsOptions), TLSVersions.TLS_1_2);
        }

        /// <summary>
        /// Converts a TLSVersions Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The TLSVersions Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(TLSVersions value)
        {
            // The Enum will output the corresponding string
            switch ( value )
            {
                case TLSVersions.TLS_1_0:
                    // The written names match the constants that the read switch accepts, so both
                    // versions round-trip.
                    return TLS_1_0;
                case TLSVersions.TLS_1_2:
                    return TLS_1_2;
                default:
                    // Any unlisted value is written as TLS_1_2.
                    return TLS_1_2;
            }
        }

        /// <summary>
        /// Converts a String to an TLSVersions Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then TLS_1_2 is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated TLSVersions Types type</returns>
        public static TLSVersions ConvertFromConfigString(string value)
        {
            // The Enum will return the corresponding enumeration
            switch ( value )
            {
                case TLS_1_0:
                    return TLSVersions.TLS_1_0;
                case TLS_1_2:
                    return TLSVersions.TLS_1_2;
                default:
                    // Unknown, differently cased or null text reads back as TLS_1_2.
                    return TLSVersions.TLS_1_2;
            }
        }
        #endregion
    }
    #endregion

    #region TLSVersionsConverter Class
    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the TLSVersions strings. Otherwise show nothing.
    /// </remarks>
    internal class TLSVersionsConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config TLSVersions Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(TLSVersionsOptions);
            }
        }
        #endregion
    }
    #endregion
}
