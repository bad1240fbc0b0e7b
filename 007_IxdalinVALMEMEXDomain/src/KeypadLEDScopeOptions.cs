/*
 * Converts KeypadLEDScopeTypes between display text from GlobalizedResourceManager and the
 * configuration tokens "Panelwide" and "Keypadscope". The instance members implement
 * IEnumConverter by delegating, and KeypadLEDScopeConverter supplies this class to the drop-down
 * converter. The defaults differ by direction of use: KeypadScope is the fallback argument for
 * display text, while PanelWide is the default in both configuration switches.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class KeypadLEDScopeOptions : IEnumConverter
    {
        /// <summary>
        /// Token casing differs from the enum names ("Panelwide" versus PanelWide). Matching is
        /// case-sensitive, so these exact spellings are what configuration text must contain.
        /// </summary>
        private const string PANELWIDECONFIGSTRING = "Panelwide";
        private const string KEYPADSCOPECONFIGSTRING = "Keypadscope";

        public string ToString(Enum value)
        {
            return KeypadLEDScopeOptions.ConvertToString((KeypadLEDScopeTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)KeypadLEDScopeOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(KeypadLEDScopeTypes);
        }

        public static string ConvertToString(KeypadLEDScopeTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static KeypadLEDScopeTypes ConvertFromString(string value)
        {
            // KeypadScope, not PanelWide, is passed as the fallback argument for display text.
            return (KeypadLEDScopeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(KeypadLEDScopeOptions), 
                KeypadLEDScopeTypes.KeypadScope);
        }

        /// <summary>
        /// A value without its own case, such as an undefined numeric cast, is written as
        /// "Panelwide".
        /// </summary>
        public static string ConvertToConfigString(KeypadLEDScopeTypes value)
        {

            switch (value)
            {
                case KeypadLEDScopeTypes.PanelWide:
                    return PANELWIDECONFIGSTRING;
                case KeypadLEDScopeTypes.KeypadScope:
                    return KEYPADSCOPECONFIGSTRING;
                default:
                    return PANELWIDECONFIGSTRING;
            }

        }

        /// <summary>
        /// "PanelWide" with a capital W, an empty string or null matches no label and returns
        /// PanelWide. Only the exact "Keypadscope" yields KeypadScope.
        /// </summary>
        public static KeypadLEDScopeTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case PANELWIDECONFIGSTRING:
                    return KeypadLEDScopeTypes.PanelWide;
                case KEYPADSCOPECONFIGSTRING:
                    return KeypadLEDScopeTypes.KeypadScope;
                default:
                    return KeypadLEDScopeTypes.PanelWide;
            }

        }

    }

    internal class KeypadLEDScopeConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(KeypadLEDScopeOptions);
            }

        }

    }

}
