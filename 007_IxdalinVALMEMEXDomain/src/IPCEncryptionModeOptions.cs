/*
 * Translates IPCEncryptionModeTypes between display text from GlobalizedResourceManager and the
 * configuration tokens "CBC" and "CFB". The IEnumConverter instance methods cast and forward to
 * the static converters. IPCEncryptionModeConverter exposes this class to the drop-down editor
 * through ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class IPCEncryptionModeOptions : IEnumConverter
    {

        /// <summary>
        /// These constants serve both as the strings written out and as the case labels read back.
        /// Changing one therefore changes what is stored and what is recognized at the same time.
        /// </summary>
        private const string CBC = "CBC";
        private const string CFB = "CFB";

        public string ToString(Enum value)
        {
            return IPCEncryptionModeOptions.ConvertToString((IPCEncryptionModeTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCEncryptionModeOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCEncryptionModeTypes);
        }

        public static string ConvertToString(IPCEncryptionModeTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static IPCEncryptionModeTypes ConvertFromString(string value)
        {
            // CBC is passed as the fallback argument for display text that the lookup cannot
            // match.
            return (IPCEncryptionModeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCEncryptionModeOptions), IPCEncryptionModeTypes.CBC);
        }

        /// <summary>
        /// Values other than CBC and CFB, such as an out-of-range numeric cast, are written as
        /// "CBC".
        /// </summary>
        public static string ConvertToConfigString(IPCEncryptionModeTypes value)
        {

            switch (value)
            {
                case IPCEncryptionModeTypes.CBC:
                    return IPCEncryptionModeOptions.CBC;
                case IPCEncryptionModeTypes.CFB:
                    return IPCEncryptionModeOptions.CFB;
                default:
                    return IPCEncryptionModeOptions.CBC;
            }

        }

        /// <summary>
        /// The switch compares strings exactly and case-sensitively, so lower-case "cbc", an empty
        /// string or null all fall to the default branch.
        /// </summary>
        public static IPCEncryptionModeTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case IPCEncryptionModeOptions.CBC:
                    return IPCEncryptionModeTypes.CBC;
                case IPCEncryptionModeOptions.CFB:
                    return IPCEncryptionModeTypes.CFB;
                default:
                    return IPCEncryptionModeTypes.CFB;
            }

        }
    }

    internal class IPCEncryptionModeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCEncryptionModeOptions);
            }

        }

    }
}
