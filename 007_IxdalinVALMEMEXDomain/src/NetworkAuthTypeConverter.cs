using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    #region NetworkAuthTypeOptions class
    /// <summary>
    /// Handles the stuff for taking a String and converting it to the Network AuthType enumerated type
    /// </summary>
    public class NetworkAuthTypeOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string PEAP = "PEAP";

        #endregion
        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return NetworkAuthTypeOptions.ConvertToString((NetworkAuthType)value);
        }

        public Enum FromString(string value)
        {
            return NetworkAuthTypeOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(NetworkAuthType);
        }
        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a Network AuthType Enum to a string
        /// </summary>
        /// <param name="value">The Network AuthType Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(NetworkAuthType value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an Network AuthType Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then PEAP is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated Network AuthType type</returns>
        public static NetworkAuthType ConvertFromString(string value)
        {
            // Unknown display text becomes PEAP rather than raising an error.
            return (NetworkAuthType)GlobalizedResourceManager.GetEnumFromString(value, typeof(NetworkAuthTypeOptions), NetworkAuthType.PEAP);
        }

        /// <summary>
        /// Converts a Network AuthType Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The Network AuthType Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(NetworkAuthType value)
        {
            // Whatever value is passed, the configuration text is always "PEAP".
            return PEAP;
        }

        /// <summary>
        /// Converts a String to an Network AuthType Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then PEAP is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated Network PEAP type</returns>
        public static NetworkAuthType ConvertFromConfigString(string value)
        {
            // The input is never examined; reading configuration always gives PEAP, so no other
            // authentication type survives a save and reload through these methods.
            return NetworkAuthType.PEAP;
        }
        #endregion
    }
    #endregion

    #region NetworkAuthTypeConverter Class
    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the Network AuthType strings. Otherwise show nothing.
    /// </remarks>
    internal class NetworkAuthTypeConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config Network AuthType Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(NetworkAuthTypeOptions);
            }
        }
        #endregion
    }
    #endregion
}
