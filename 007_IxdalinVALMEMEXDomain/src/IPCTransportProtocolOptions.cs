/*
 * Converts IPCTransportProtocolTypes between display text from GlobalizedResourceManager and the
 * configuration tokens "NONE", "VdS" and "CONETTIXIP". The IEnumConverter members cast and forward
 * to the static converters. IPCTransportProtocolConverter supplies this class to the drop-down
 * converter. None is the default in both configuration switches and the fallback argument for
 * display text.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCTransportProtocolOptions : IEnumConverter
    {
        private const string CONETTIXIP = "CONETTIXIP";
        /// <summary>
        /// The string constant VdS shares its name with the enum member
        /// IPCTransportProtocolTypes.VdS. Inside this class the bare name VdS refers to the
        /// constant, which is why the case labels can use it unqualified.
        /// </summary>
        private const string VdS = "VdS";
        private const string NONE = "NONE";
        public string ToString(Enum value)
        {
            return IPCTransportProtocolOptions.ConvertToString((IPCTransportProtocolTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCTransportProtocolOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCTransportProtocolTypes);
        }

        public static string ConvertToString(IPCTransportProtocolTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static IPCTransportProtocolTypes ConvertFromString(string value)
        {
            // None is passed as the fallback argument for display text that does not match.
            return (IPCTransportProtocolTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCTransportProtocolOptions), IPCTransportProtocolTypes.None);
        }

        /// <summary>
        /// A value without its own case, such as an undefined numeric cast, is written as "NONE".
        /// </summary>
        public static string ConvertToConfigString(IPCTransportProtocolTypes value)
        {

            switch (value)
            {
                case IPCTransportProtocolTypes.None:
                    return NONE;
                case IPCTransportProtocolTypes.VdS:
                    return VdS;
                case IPCTransportProtocolTypes.ConettixIP:
                    return CONETTIXIP;
                default:
                    return NONE;
            }

        }

        /// <summary>
        /// The comparison is case-sensitive, so "VDS" or "vds" does not select VdS. Those strings,
        /// along with an empty string or null, return None.
        /// </summary>
        public static IPCTransportProtocolTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case NONE:
                    return IPCTransportProtocolTypes.None;
                case VdS:
                    return IPCTransportProtocolTypes.VdS;
                case CONETTIXIP:
                    return IPCTransportProtocolTypes.ConettixIP;
                default:
                    return IPCTransportProtocolTypes.None;
            }

        }

    }

    internal class IPCTransportProtocolConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCTransportProtocolOptions);
            }

        }

    }
}
