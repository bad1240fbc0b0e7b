/*
 * Converts IPCTransmissionTypes between display text from GlobalizedResourceManager and
 * configuration tokens that spell out the enum member names. The IEnumConverter members cast and
 * forward to the static converters. IPCTransmissionConverter names this class as the drop-down
 * converter's source. DualPath is the default in both configuration switches and is also the
 * fallback argument for display text.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCTransmissionOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return IPCTransmissionOptions.ConvertToString((IPCTransmissionTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCTransmissionOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCTransmissionTypes);
        }
        /// <summary>
        /// Each token currently equals its member name, for example SinglePathWithWireless and
        /// "SinglePathWithWireless". Because the strings are literal, renaming an enum member does
        /// not change stored configuration as long as these constants stay the same.
        /// </summary>
        private const string SINGLE_PATH_WITH_ETHERNET = "SinglePathWithEthernet";
        private const string SINGLE_PATH_WITH_WIRELESS = "SinglePathWithWireless";
        private const string DUAL_PATH = "DualPath";

        public static string ConvertToString(IPCTransmissionTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static IPCTransmissionTypes ConvertFromString(string value)
        {
            // DualPath is passed as the fallback argument for display text that does not match.
            return (IPCTransmissionTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCTransmissionOptions), IPCTransmissionTypes.DualPath);
        }

        /// <summary>
        /// DualPath has its own case and is also the default, so an out-of-range numeric cast is
        /// written as "DualPath" as well.
        /// </summary>
        public static string ConvertToConfigString(IPCTransmissionTypes value)
        {

            switch (value)
            {
                case IPCTransmissionTypes.SinglePathWithEthernet:
                    return SINGLE_PATH_WITH_ETHERNET;
                case IPCTransmissionTypes.SinglePathWithWireless:
                    return SINGLE_PATH_WITH_WIRELESS;
                case IPCTransmissionTypes.DualPath:
                    return DUAL_PATH;
                default:
                    return DUAL_PATH;
            }

        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "dualpath", "Ethernet", an empty string or null
        /// all return DualPath. Only the two single-path tokens, spelled exactly, select another
        /// value.
        /// </summary>
        public static IPCTransmissionTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case SINGLE_PATH_WITH_ETHERNET:
                    return IPCTransmissionTypes.SinglePathWithEthernet;
                case SINGLE_PATH_WITH_WIRELESS:
                    return IPCTransmissionTypes.SinglePathWithWireless;
                case DUAL_PATH:
                    return IPCTransmissionTypes.DualPath;
                default:
                    return IPCTransmissionTypes.DualPath;
            }

        }

    }

    internal class IPCTransmissionConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCTransmissionOptions);
            }

        }

    }

}
