using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    #region PanelEventReportingOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the PanelEventReporting Types enumerated type
    /// </summary>
    public class PanelEventReportingOptions : IEnumConverter
    {
        #region Private Members ¢¢

        private const string NONE = "None";
        private const string AT2000 = "AT2000";
        private const string IP = "IP";
        private const string AT3000 = "AT3000";

        #endregion

        #region IEnumConverter Members ¢

        public string ToString(Enum value)
        {
            return PanelEventReportingOptions.ConvertToString((PanelEventReporting)value);
        }

        public Enum FromString(string value)
        {
            return PanelEventReportingOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(PanelEventReporting);
        }

        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a PanelEventReporting Types Enum to a string
        /// </summary>
        /// <param name="value">The PanelEventReporting Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(PanelEventReporting value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a String to an PanelEventReporting Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then AT2000 is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated PanelEventReporting Types type</returns>
        public static PanelEventReporting ConvertFromString(string value)
        {
            // Unmatched display text falls back to AT2000, the same default as the configuration
            // path.
            return (PanelEventReporting)GlobalizedResourceManager.GetEnumFromString(value, typeof(PanelEventReportingOptions), PanelEventReporting.AT2000);
        }

        /// <summary>
        /// Converts a PanelEventReporting Types Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The PanelEventReporting Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(PanelEventReporting value)
        {
            // The Enum will output the corresponding string
            switch ( value )
            {
                case PanelEventReporting.None:
                    // Each member is written out under a fixed name that ConvertFromConfigString
                    // reads back, so the two switches must change together to keep the round trip.
                    return NONE;
                case PanelEventReporting.AT2000:
                    return AT2000;
                case PanelEventReporting.IP:
                    return IP;
                case PanelEventReporting.AT3000:
                    return AT3000;
                default:
                    // Any unlisted or out-of-range value is written as AT2000, the same default
                    // the read path uses.
                    return AT2000;
            }
        }

        /// <summary>
        /// Converts a String to an PanelEventReporting Types Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then PanelEventReporting.AT2000 is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated PanelEventReporting Types type</returns>
        public static PanelEventReporting ConvertFromConfigString(string value)
        {
            // The Enum will return the corresponding enumeration
            switch ( value )
            {
                case NONE:
                    return PanelEventReporting.None;
                case AT2000:
                    return PanelEventReporting.AT2000;
                case IP:
                    return PanelEventReporting.IP;
                case AT3000:
                    return PanelEventReporting.AT3000;
                default:
                    // Matching is exact and case-sensitive; any other text, null included, becomes
                    // AT2000 without an error.
                    return PanelEventReporting.AT2000;
            }
        } 
        #endregion
    }
    #endregion

    #region PanelEventReportingConverter Class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the PanelEventReporting Types strings. Otherwise show nothing.
    /// </remarks>
    internal class PanelEventReportingConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the Config PanelEventReporting Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(PanelEventReportingOptions);
            }
        } 
        #endregion
    } 
    #endregion
}
