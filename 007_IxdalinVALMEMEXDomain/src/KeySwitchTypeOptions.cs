/*
 * Converts KeySwitchTypes both ways between localized display text, through
 * GlobalizedResourceManager, and plain enum names used for configuration. The IEnumConverter
 * members forward to the display-text pair.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchTypeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string  ToString(Enum value)
        {
            return ConvertToString((KeySwitchTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(KeySwitchTypes);
        }

        #endregion IEnumConverter Members

        public static string ConvertToString(KeySwitchTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static KeySwitchTypes ConvertFromString(string value)
        {
            // Static is passed to the resource lookup as its default value.
            return (KeySwitchTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(KeySwitchTypeOptions), KeySwitchTypes.Static); 
        }
        public static string ConvertToConfigString(KeySwitchTypes value)
        {
            return value.ToString();
        }
        public static KeySwitchTypes ConvertFromConfigString(string value)
        {
            // Enum.Parse matches names case-sensitively and throws when the name is not a member.
            return (KeySwitchTypes)Enum.Parse(typeof(KeySwitchTypes), value);
        }

    }
}
