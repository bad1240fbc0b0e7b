using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    #region PanelNetworkSpeedOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the PanelNetworkSpeed Types enumerated type
    /// </summary>
    public class PanelNetworkSpeedOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string TEN_MBPS = "TEN_MBPS";
        private const string AUTO_NEGOTIATE = "AUTO_NEGOTIATE";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return PanelNetworkSpeedOptions.ConvertToString((PanelNetworkSpeed)value);
        }

        public Enum FromString(string value)
        {
            return PanelNetworkSpeedOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PanelNetworkSpeed);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a PanelNetworkSpeed Types Enum to a string
        /// </summary>
        /// <param name="value">The PanelNetworkSpeed Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(PanelNetworkSpeed value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an PanelNetworkSpeed Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then 10 MBPS is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated PanelNetworkSpeed Types type</returns>
        public static PanelNetworkSpeed ConvertFromString(string value)
        {
            // Unmatched display text becomes TEN_MBPS, the same default the configuration methods
            // use.
            return (PanelNetworkSpeed)GlobalizedResourceManager.GetEnumFromString(value, typeof(PanelNetworkSpeedOptions), PanelNetworkSpeed.TEN_MBPS);
        }

        /// <summary>
        /// Converts a PanelNetworkSpeed Types Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The PanelNetworkSpeed Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(PanelNetworkSpeed value)
        {
            // The Enum will output the corresponding string
            switch ( value )
            {
                case PanelNetworkSpeed.TEN_MBPS:
                    // The written names match the constants that ConvertFromConfigString switches
                    // on, so TEN_MBPS and AUTO_NEGOTIATE round-trip unchanged.
                    return TEN_MBPS;
                case PanelNetworkSpeed.AUTO_NEGOTIATE:
                    return AUTO_NEGOTIATE;
                default:
                    // Any value not listed above is written as TEN_MBPS.
                    return TEN_MBPS;
            }
        }

        /// <summary>
        /// Converts a String to an PanelNetworkSpeed Types Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then PanelNetworkSpeed.TEN_MBPS is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated PanelNetworkSpeed Types type</returns>
        public static PanelNetworkSpeed ConvertFromConfigString(string value)
        {
            // The Enum will return the corresponding enumeration
            switch ( value )
            {
                case TEN_MBPS:
                    return PanelNetworkSpeed.TEN_MBPS;
                case AUTO_NEGOTIATE:
                    return PanelNetworkSpeed.AUTO_NEGOTIATE;
                default:
                    // Unrecognised or differently cased text and null all become TEN_MBPS; no
                    // exception is raised.
                    return PanelNetworkSpeed.TEN_MBPS;
            }
        }
        #endregion
    }
    #endregion

    #region PanelNetworkSpeedConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the PanelNetworkSpeed Types Values. Otherwise show nothing.
    /// </remarks>
    internal class PanelNetworkSpeedConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config PanelNetworkSpeed Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(PanelNetworkSpeedOptions);
            }
        }
        #endregion
    }
    #endregion
}
