/*
 * Maps IPCTransmissionPathTypes between display text from GlobalizedResourceManager and the
 * configuration tokens "Ethernet" and "WirelessModemSerial". The instance members meet
 * IEnumConverter by delegating to the static methods. IPCTransmissionPathConverter connects this
 * class to the drop-down converter. Ethernet is the default in both switch tables and the fallback
 * argument for display text.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCTransmissionPathOptions : IEnumConverter
    {
        /// <summary>
        /// Used both when writing configuration and as case labels when reading it back, so the two
        /// directions always agree on spelling.
        /// </summary>
        private const string ETHERNET = "Ethernet";
        private const string WIRELESS_MODEM_SERIAL = "WirelessModemSerial";

        public string ToString(Enum value)
        {
            return IPCTransmissionPathOptions.ConvertToString((IPCTransmissionPathTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCTransmissionPathOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCTransmissionPathTypes);
        }

        public static string ConvertToString(IPCTransmissionPathTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static IPCTransmissionPathTypes ConvertFromString(string value)
        {
            // Ethernet is passed as the fallback argument for display text that does not match.
            return (IPCTransmissionPathTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCTransmissionPathOptions), IPCTransmissionPathTypes.Ethernet);
        }

        /// <summary>
        /// A value without its own case, such as an undefined numeric cast, is written as
        /// "Ethernet".
        /// </summary>
        public static string ConvertToConfigString(IPCTransmissionPathTypes value)
        {

            switch (value)
            {
                case IPCTransmissionPathTypes.Ethernet:
                    return ETHERNET;
                case IPCTransmissionPathTypes.WirelessModemSerial:
                    return WIRELESS_MODEM_SERIAL;
                default:
                    return ETHERNET;
            }

        }

        /// <summary>
        /// Only the exact string "WirelessModemSerial" selects the wireless path. Differently cased
        /// text, an empty string or null yields Ethernet.
        /// </summary>
        public static IPCTransmissionPathTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case ETHERNET:
                    return IPCTransmissionPathTypes.Ethernet;
                case WIRELESS_MODEM_SERIAL:
                    return IPCTransmissionPathTypes.WirelessModemSerial;
                default:
                    return IPCTransmissionPathTypes.Ethernet;
            }

        }



    }

    internal class IPCTransmissionPathConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCTransmissionPathOptions);
            }

        }

    }

}
