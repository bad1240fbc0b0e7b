/*
 * Converts IPCEncryptionNameTypes to and from display text through GlobalizedResourceManager, and
 * to and from the single configuration token "AES". The instance methods implement IEnumConverter
 * by delegating to the static methods. IPCEncryptionNameConverter registers this class with the
 * drop-down converter.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCEncryptionNameOptions : IEnumConverter
    {
        /// <summary>
        /// The only token this class writes to configuration text or compares against.
        /// </summary>
        private const string AES = "AES";

        public string ToString(Enum value)
        {
            return IPCEncryptionNameOptions.ConvertToString((IPCEncryptionNameTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCEncryptionNameOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCEncryptionNameTypes);
        }

        public static string ConvertToString(IPCEncryptionNameTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static IPCEncryptionNameTypes ConvertFromString(string value)
        {
            // AES is passed as the fallback argument for display text that does not match.
            return (IPCEncryptionNameTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCEncryptionNameOptions), IPCEncryptionNameTypes.AES);
        }

        /// <summary>
        /// The argument is never inspected, so every value, including an undefined numeric cast,
        /// produces "AES".
        /// </summary>
        public static string ConvertToConfigString(IPCEncryptionNameTypes value)
        {

            return IPCEncryptionNameOptions.AES;

        }

        public static IPCEncryptionNameTypes ConvertFromConfigString(string value)
        {
            if (value == IPCEncryptionNameOptions.AES)
            {
                return IPCEncryptionNameTypes.AES;
            }
            else
            {
                return IPCEncryptionNameTypes.AES;
            }

        }




    }

    internal class IPCEncryptionNameConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCEncryptionNameOptions);
            }

        }

    }

}
