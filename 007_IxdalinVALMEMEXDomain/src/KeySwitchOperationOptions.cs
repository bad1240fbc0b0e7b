/*
 * Converts KeySwitchOperationTypes both ways in two forms: localized display text through
 * GlobalizedResourceManager for the property grid, and plain enum names for configuration. The
 * IEnumConverter members forward to the display-text pair, and KeySwitchOperationConverter points
 * the drop-down at this class.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchOperationOptions : IEnumConverter
    {
        #region IEnumConverter Members

        public string  ToString(Enum value)
        {
 	        return ConvertToString((KeySwitchOperationTypes)value);
        }

        public Enum FromString(string value)
        {
 	        return ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(KeySwitchOperationTypes);
        }

        #endregion IEnumConverter Members

        public static string ConvertToString(KeySwitchOperationTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static KeySwitchOperationTypes ConvertFromString(string value)
        {
            // LoginOnKeypad is passed to the resource lookup as its default value.
            return (KeySwitchOperationTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(KeySwitchOperationOptions), KeySwitchOperationTypes.LoginOnKeypad);
        }
        public static string ConvertToConfigString(KeySwitchOperationTypes value)
        {
            return value.ToString();
        }

        public static KeySwitchOperationTypes ConvertFromConfigString(string value)
        {
            // Enum.Parse is case-sensitive here and throws for names that are not members of the
            // enum.
            return (KeySwitchOperationTypes)Enum.Parse(typeof(KeySwitchOperationTypes), value);
        }
    }

    /// <summary>
    /// Drop-down grid converter whose choices come from KeySwitchOperationOptions.
    /// </summary>
    internal class KeySwitchOperationConverter : DropDownConverter
    {

        public override Type ConverterType
        {
            get
            {
                return typeof(KeySwitchOperationOptions);
            }
        }
        
    }
}
