/*
 * Converts CanDDIFPortSpeedTypes values to localized drop-down text and to and from decimal speed
 * strings used in configuration. CanDDIFPortSpeedConverter only names the options class for a
 * DropDownConverter.
 */
using System;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{

    /// <summary>
    /// PortSpeedOptions Converter
    /// </summary>
    public class CanDDIFPortSpeedOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((CanDDIFPortSpeedTypes) value);
        }

        public Enum FromString(string value)
        {
            return (Enum) ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof (CanDDIFPortSpeedTypes);
        }

        public static string ConvertToString(CanDDIFPortSpeedTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static CanDDIFPortSpeedTypes ConvertFromString(string value)
        {
            // FiftyK is passed as the default value for the lookup.
            return (CanDDIFPortSpeedTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (CanDDIFPortSpeedOptions), CanDDIFPortSpeedTypes.FiftyK);
        }

        /// <summary>
        /// FiftyK, EightyK and OneHundredTwentyFiveK map to 50000, 80000 and 125000; any other
        /// value gives 10000.
        /// </summary>
        public static string ConvertToConfigString(CanDDIFPortSpeedTypes value)
        {
            switch (value)
            {
                case CanDDIFPortSpeedTypes.FiftyK:
                    return "50000";
                case CanDDIFPortSpeedTypes.EightyK:
                    return "80000";
                case CanDDIFPortSpeedTypes.OneHundredTwentyFiveK:
                    return "125000";
                default:
                    return "10000";
            }
        }

        /// <summary>
        /// Only those three exact strings are recognised; anything else, including 10000, null or
        /// padded text such as " 50000", gives FiftyK.
        /// </summary>
        public static CanDDIFPortSpeedTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "50000":
                    return CanDDIFPortSpeedTypes.FiftyK;
                case "80000":
                    return CanDDIFPortSpeedTypes.EightyK;
                case "125000":
                    return CanDDIFPortSpeedTypes.OneHundredTwentyFiveK;
                default:
                    return CanDDIFPortSpeedTypes.FiftyK;
            }
        }
    }

    /// <summary>
    /// PortSpeedConverter type converter
    /// </summary>
    class CanDDIFPortSpeedConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get { return typeof (CanDDIFPortSpeedOptions); }
        }
    }
}
