using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    #region WirelessModemTypeOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the WirelessModemType Types enumerated type
    /// </summary>
    public class WirelessModemTypeOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        public string ToString(Enum value)
        {
            return WirelessModemTypeOptions.ConvertToString((WirelessModemTypes)value);
        }

        public Enum FromString(string value)
        {
            return WirelessModemTypeOptions.ConvertFromString( value );
        }

        public Type GetConvertingType()
        {
            return typeof(WirelessModemTypes);
        }
        #endregion
        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a WirelessModemType Types Enum to a string
        /// </summary>
        /// <param name="value">The WirelessModemType Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(WirelessModemTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value );
        }

        /// <summary>
        /// Converts a String to an WirelessModemType Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then NONE is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated WirelessModemType Types type</returns>
        public static WirelessModemTypes ConvertFromString(string value)
        {
            // Unmatched display text becomes None.
            return (WirelessModemTypes) GlobalizedResourceManager.GetEnumFromString(
                value, typeof(WirelessModemTypeOptions), WirelessModemTypes.None);
        }

        /// <summary>
        /// Converts a WirelessModemType Types Enum to a string based upon the Configuration file naming of it
        /// </summary>
        /// <param name="value">The WirelessModemType Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToConfigString(WirelessModemTypes value)
        {
            //The Enum will output the corresponding string
            switch (value)
            {
                case WirelessModemTypes.None:
                    // None is written as "CENTERIONMC52I" as well, so after a write and read None
                    // comes back as CENTERIONMC52I.
                    return "CENTERIONMC52I";
                case WirelessModemTypes.CENTERIONMC52I:
                    return "CENTERIONMC52I";
                default:
                    // Every value, listed or not, produces the same configuration text.
                    return "CENTERIONMC52I";
            }
        }

        /// <summary>
        /// Converts a String to an WirelessModemType Types Enum based upon the Configuration file naming of it
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then NONE is returned.
        /// </remarks>
        /// <param name="value">The configuration file based String to convert</param>
        /// <returns>The enumerated WirelessModemType Types type</returns>
        public static WirelessModemTypes ConvertFromConfigString(string value)
        {
            //The Enum will return the corresponding enumeration
            switch (value)
            {
                // "NONE" is accepted on read even though the write path never emits it.
                case "NONE":
                    return WirelessModemTypes.None;
                case "CENTERIONMC52I":
                    return WirelessModemTypes.CENTERIONMC52I;
                default:
                    // Any other text, null included, reads back as None.
                    return WirelessModemTypes.None;
            }
        }
        #endregion
    }
    #endregion

    #region WirelessModemTypeConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the WirelessModemType Types strings. Otherwise show nothing.
    /// </remarks>
    internal class WirelessModemTypeConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the WirelessModemType Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(WirelessModemTypeOptions);
            }
        }
        #endregion
   }
   #endregion
}
