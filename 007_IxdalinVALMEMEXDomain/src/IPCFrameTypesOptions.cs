/*
 * Maps IPCFrameTypes between display text from GlobalizedResourceManager and the configuration
 * tokens "PROTOCOL" and "AUTHENTICATION". The IEnumConverter members cast and forward to the
 * static converters. IPCFrameTypesConverter points the drop-down base at this class through
 * ConverterType. Protocol is the default in both switch tables and is also the fallback argument
 * for display text.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCFrameTypesOptions : IEnumConverter
    {
        /// <summary>
        /// Upper-case tokens shared by the writing and parsing switches, so the two directions
        /// cannot drift apart in spelling.
        /// </summary>
        private const string AUTHENTICATION = "AUTHENTICATION";
        private const string PROTOCOL = "PROTOCOL";
        public string ToString(Enum value)
        {
            return IPCFrameTypesOptions.ConvertToString((IPCFrameTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCFrameTypesOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCFrameTypes);
        }

        public static string ConvertToString(IPCFrameTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }
        public static IPCFrameTypes ConvertFromString(string value)
        {
            // Protocol is passed as the fallback argument for display text that does not match.
            return (IPCFrameTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCFrameTypesOptions), IPCFrameTypes.Protocol);
        }

        /// <summary>
        /// Any value other than Protocol or Authentication, including an out-of-range numeric cast,
        /// is written as "PROTOCOL".
        /// </summary>
        public static string ConvertToConfigString(IPCFrameTypes value)
        {

            switch (value)
            {
                case IPCFrameTypes.Protocol:
                    return PROTOCOL;
                case IPCFrameTypes.Authentication:
                    return AUTHENTICATION;
                default:
                    return PROTOCOL;
            }

        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "Protocol" in mixed case, an empty string
        /// or null reaches the default and yields Protocol.
        /// </summary>
        public static IPCFrameTypes ConvertFromConfigString(string value)
        {

            switch (value)
            {
                case AUTHENTICATION:
                    return IPCFrameTypes.Authentication;
                case PROTOCOL:
                    return IPCFrameTypes.Protocol;                   
                default:
                    return IPCFrameTypes.Protocol;
            }
           
        }



    }

    internal class IPCFrameTypesConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCFrameTypesOptions);
            }

        }

    }

}
