/*
 * Converts KeypadTypes between display text from GlobalizedResourceManager and configuration
 * tokens that are the member names. The instance members meet IEnumConverter by delegating to the
 * static methods, and KeypadTypesConverter points the drop-down base at this class. ControlCenter
 * is the default in every branch that handles an unknown value or string.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class KeypadTypesOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return KeypadTypesOptions.ConvertToString((KeypadTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)KeypadTypesOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(KeypadTypes);
        }

        public static string ConvertToString(KeypadTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static KeypadTypes ConvertFromString(string value)
        {
            // ControlCenter is passed as the fallback argument for display text that does not
            // match.
            return (KeypadTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(KeypadTypesOptions), KeypadTypes.ControlCenter);
        }

        /// <summary>
        /// The tokens are inline literals repeated in ConvertFromConfigString, so a spelling change
        /// has to be made in both switches. An undefined value is written as "ControlCenter".
        /// </summary>
        public static string ConvertToConfigString(KeypadTypes value)
        {

            switch (value)
            {
                case KeypadTypes.ControlCenter:
                    return "ControlCenter";
                case KeypadTypes.TouchKeypad5000:
                    return "TouchKeypad5000";
                default:
                    return "ControlCenter";
            }

        }

        /// <summary>
        /// Exact case-sensitive matching means "touchkeypad5000", an empty string or null returns
        /// ControlCenter.
        /// </summary>
        public static KeypadTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "ControlCenter":
                    return KeypadTypes.ControlCenter;
                case "TouchKeypad5000":
                    return KeypadTypes.TouchKeypad5000;
                default:
                    return KeypadTypes.ControlCenter;
            }

        }

    }

    internal class KeypadTypesConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(KeypadTypesOptions);
            }

        }

    }

}
