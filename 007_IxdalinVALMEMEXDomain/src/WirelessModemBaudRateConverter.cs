using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    #region WirelessModemBaudRateOptions class

    /// <summary>
    /// Handles the stuff for taking a String and converting it to the WirelessModemBaudRate Types enumerated type
    /// </summary>
    public class WirelessModemBaudRateOptions : IEnumConverter
    {
        #region Overriden Methods ¢¢

        public string ToString(Enum value)
        {
            return WirelessModemBaudRateOptions.ConvertToString((WirelessModemBaudRateTypes)value);
        }

        public Enum FromString(string value)
        {
            return WirelessModemBaudRateOptions.ConvertFromString( value );
        }

        public Type GetConvertingType()
        {
            return typeof(WirelessModemBaudRateTypes);
        }
        #endregion

        #region Public Static Methods ¢¢

        /// <summary>
        /// Converts a WirelessModemBaudRate Types Enum to a string
        /// </summary>
        /// <param name="value">The WirelessModemBaudRate Types Enum to convert</param>
        /// <returns>The converted String</returns>
        public static string ConvertToString(WirelessModemBaudRateTypes value)
        {
            // Display text here is the plain digit rate, not a localized resource string, and it
            // is the same text that ConvertFromString matches.
            switch (value )
            {
                case WirelessModemBaudRateTypes.TwelveHundred:
                    return "1200";
                case WirelessModemBaudRateTypes.TwentyFourHundred:
                    return "2400";
                case WirelessModemBaudRateTypes.FortyEightHundred:
                    return "4800";
                case WirelessModemBaudRateTypes.NinetySixHundred:
                    return "9600";
                case WirelessModemBaudRateTypes.NineteenTwo:
                    return "19200";
                case WirelessModemBaudRateTypes.ThirtyEightFour:
                    return "38400";
                case WirelessModemBaudRateTypes.FiftySevenSix:
                    return "57600";
                case WirelessModemBaudRateTypes.ElevenFiftyTwo:
                    return "115200";
                default:
                    // An unlisted member displays as "9600", the same default that
                    // ConvertFromString returns.
                    return "9600";
            }
        }

        /// <summary>
        /// Converts a String to an WirelessModemBaudRate Types Enum.
        /// </summary>
        /// <remarks>
        /// If the value is not convertable then NinetySixHundred is returned.
        /// </remarks>
        /// <param name="value">The String to convert</param>
        /// <returns>The enumerated WirelessModemBaudRate Types type</returns>
        public static WirelessModemBaudRateTypes ConvertFromString(string value)
        {
            // Only the exact digit strings listed are accepted; text with spaces or a unit suffix
            // falls through to the default.
            switch (value)
            {
                case "1200":
                    return WirelessModemBaudRateTypes.TwelveHundred;
                case "2400":
                    return WirelessModemBaudRateTypes.TwentyFourHundred;
                case "4800":
                    return WirelessModemBaudRateTypes.FortyEightHundred;
                case "9600":
                    return WirelessModemBaudRateTypes.NinetySixHundred;
                case "19200":
                    return WirelessModemBaudRateTypes.NineteenTwo;
                case "38400":
                    return WirelessModemBaudRateTypes.ThirtyEightFour;
                case "57600":
                    return WirelessModemBaudRateTypes.FiftySevenSix;
                case "115200":
                    return WirelessModemBaudRateTypes.ElevenFiftyTwo;
                default:
                    // Null or unmatched input becomes NinetySixHundred with no error.
                    return WirelessModemBaudRateTypes.NinetySixHundred;
            }
        }
        #endregion
    }
    #endregion

    #region WirelessModemBaudRateConverter class

    /// <summary>
    /// Class to override the default TypeConverter and instead use the what we specify
    /// </summary>
    /// <remarks>
    /// We specify the type of DropDownLists to just get the WirelessModemBaudRate Types strings. Otherwise show nothing.
    /// </remarks>
    internal class WirelessModemBaudRateConverter : DropDownConverter
    {
        #region Overriden Methods ¢¢

        /// <summary>
        /// Override to return the WirelessModemBaudRate Types Enum Handler class
        /// </summary>
        public override Type ConverterType
        {
            get
            {
                return typeof(WirelessModemBaudRateOptions);
            }
        }
        #endregion
    }

    #endregion
}
