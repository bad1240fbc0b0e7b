using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type BaudRateTypes from VALMEMEX 1.23 to strings.
    /// </summary>
    public class BaudRateOptions : IEnumConverter
    {
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((BaudRateTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an BaudRateTypes</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// A means to get the converting type to ensure proper conversion
        /// </summary>
        /// <returns>the converting type</returns>
        public Type GetConvertingType()
        {
            return typeof(BaudRateTypes);
        }

        /// <summary>
        /// Converts from an BaudRateType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The BaudRateType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(BaudRateTypes value)
        {
            // Unlisted enum values fall through to the "9600" return below.
            switch (value)
            {
                case BaudRateTypes.TwelveHundred:
                    return "1200";
                case BaudRateTypes.TwentyFourHundred:
                    return "2400";
                case BaudRateTypes.FortyEightHundred:
                    return "4800";
                case BaudRateTypes.NinetySixHundred:
                    return "9600";
                case BaudRateTypes.NineteenTwo:
                    return "19200";
                case BaudRateTypes.ThirtyEightFour:
                    return "38400";
                case BaudRateTypes.FiftySevenSix:
                    return "57600";
                case BaudRateTypes.ElevenFiftyTwo:
                    return "115200";
            }

            return "9600";
        }

        /// <summary>
        /// Converts a strings to and BaudRateType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static BaudRateTypes ConvertFromString(string value)
        {
           
            // Exact digits only. Text such as "9,600" or " 9600" becomes NinetySixHundred through
            // the default branch.
            switch (value)
            {
                case "1200":
                    return BaudRateTypes.TwelveHundred;
                case "2400":
                    return BaudRateTypes.TwentyFourHundred;
                case "4800":
                    return BaudRateTypes.FortyEightHundred;
                case "9600":
                    return BaudRateTypes.NinetySixHundred;
                case "19200":
                    return BaudRateTypes.NineteenTwo;
                case "38400":
                    return BaudRateTypes.ThirtyEightFour;
                case "57600":
                    return BaudRateTypes.FiftySevenSix;
                case "115200":
                    return BaudRateTypes.ElevenFiftyTwo;
                default:
                    return BaudRateTypes.NinetySixHundred;
            }
        }
    }

    /// <summary>
    /// This class adapts the baud rate options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class BaudRateConverter : DropDownConverter
    {
        #region METHODS
        /// <summary>
        /// Gets the <see cref="T:System.Type"/> this instance can convert.
        /// </summary>
        /// <value></value>
        /// <returns><see cref="T:System.Type"/>The type this instance can convert.
        /// </returns>
        public override Type ConverterType
        {
            get { return typeof(BaudRateOptions); }
        }
        #endregion
    }
}
