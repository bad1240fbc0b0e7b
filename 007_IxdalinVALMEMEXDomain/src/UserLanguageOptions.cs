/*
 * Converts UserLanguageTypes values in two ways. The IEnumConverter members and the typed
 * ConvertToString and ConvertFromString pair use GlobalizedResourceManager for localized display
 * text. The two code-string methods use fixed switch tables that mirror each other across fifteen
 * members, with DeDE and "de-DE" as the fallback in both directions.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class UserLanguageOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter
		public string ToString(Enum value)
		{
		    // This is an unboxing cast, so null throws NullReferenceException and an Enum of
		    // another type throws InvalidCastException.
		    return ConvertToString((UserLanguageTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( UserLanguageTypes );
        }
		#endregion

		public static string ConvertToString( UserLanguageTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static UserLanguageTypes ConvertFromString( string value ) 
		{
            // DeDE is passed to the lookup with this options class, not the enum type, and the
            // result is cast back to UserLanguageTypes.
            return (UserLanguageTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(UserLanguageOptions), UserLanguageTypes.DeDE);
		}

        /// <summary>
        /// Returns the fixed language-region string for each listed member; each member's name
        /// spells the same letters as its string. For example, HuHU gives "hu-HU", and
        /// ConvertFromIso639_2CodeString turns "hu-HU" back into HuHU. A new member needs a case in
        /// both switches, or it falls to the defaults.
        /// </summary>
        public static string ConvertToIso639_2CodeString(UserLanguageTypes value)
        {
            switch (value)
            {
                case UserLanguageTypes.DeDE:
                    return "de-DE";
                case UserLanguageTypes.EnUS:
                    return "en-US";
                case UserLanguageTypes.FrFR:
                    return "fr-FR";
                case UserLanguageTypes.NlNL:
                    return "nl-NL";
                case UserLanguageTypes.HuHU:
                    return "hu-HU";
                case UserLanguageTypes.PlPL:
                    return "pl-PL";
                case UserLanguageTypes.ItIT:
                    return "it-IT";
                case UserLanguageTypes.RuRU:
                    return "ru-RU";
                case UserLanguageTypes.EsES:
                    return "es-ES";
                case UserLanguageTypes.CsCZ:
                    return "cs-CZ";
                case UserLanguageTypes.PtPT:
                    return "pt-PT";
                case UserLanguageTypes.LvLV:
                    return "lv-LV";
                case UserLanguageTypes.RoRO:
                    return "ro-RO";
                case UserLanguageTypes.LtLT:
                    return "lt-LT";
                case UserLanguageTypes.UkUK:
                    return "uk-UK";
                // A value with no case, such as an integer cast to UserLanguageTypes outside the
                // listed members, returns "de-DE", which later reads back as DeDE.
                default:
                    return "de-DE";
            }
        }

        public static UserLanguageTypes ConvertFromIso639_2CodeString(string value)
        {
            // The comparison is exact and case-sensitive. "De-de", "de", "fr-CA" and null match no
            // case, so each of them returns DeDE.
            switch (value)
            {
                case "de-DE":
                    return UserLanguageTypes.DeDE;
                case "en-US":
                    return UserLanguageTypes.EnUS;
                case "fr-FR":
                    return UserLanguageTypes.FrFR;
                case "nl-NL":
                    return UserLanguageTypes.NlNL;
                case "hu-HU":
                    return UserLanguageTypes.HuHU;
                case "pl-PL":
                    return UserLanguageTypes.PlPL;
                case "it-IT":
                    return UserLanguageTypes.ItIT;
                case "ru-RU":
                    return UserLanguageTypes.RuRU;
                case "es-ES":
                    return UserLanguageTypes.EsES;
                case "cs-CZ":
                    return UserLanguageTypes.CsCZ;
                case "pt-PT":
                    return UserLanguageTypes.PtPT;
                case "lv-LV":
                    return UserLanguageTypes.LvLV;
                case "ro-RO":
                    return UserLanguageTypes.RoRO;
				case "lt-LT":
                    return UserLanguageTypes.LtLT;
                case "uk-UK":
                    return UserLanguageTypes.UkUK;
                default:
                    // This fallback is silent, so a caller cannot tell unrecognized input from a
                    // real "de-DE".
                    return UserLanguageTypes.DeDE;
            }
        }
	}
}
