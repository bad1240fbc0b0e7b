/*
 * Converts LanguageTypes values in two ways. The IEnumConverter members and the typed
 * ConvertToString and ConvertFromString pair go through GlobalizedResourceManager to get localized
 * display text. The two code-string methods use fixed switch tables instead, so their output does
 * not depend on the resource manager. Both switch tables list the same fifteen pairs, and both
 * fall back to German and "de-DE".
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class LanguageOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // This is an unboxing cast, so null throws NullReferenceException and an Enum of
		    // another type throws InvalidCastException.
		    return ConvertToString((LanguageTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( LanguageTypes );
        }

		#endregion

		public static string ConvertToString( LanguageTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static LanguageTypes ConvertFromString( string value ) 
		{
			// The lookup gets this options class, not LanguageTypes, and German as its last
			// argument. The result is cast back to LanguageTypes.
			return (LanguageTypes)GlobalizedResourceManager.GetEnumFromString( value,typeof( LanguageOptions ),LanguageTypes.German );
		}

        /// <summary>
        /// Returns a fixed language-region string for the value. ConvertFromIso639_2CodeString
        /// holds the mirror table, so a round trip returns the same member for each listed case.
        /// For example, Polish gives "pl-PL", and "pl-PL" gives Polish.
        /// </summary>
        public static string ConvertToIso639_2CodeString(LanguageTypes value)
        {
            switch (value)
            {
                case LanguageTypes.German:
                    return "de-DE";
                case LanguageTypes.English:
                    return "en-US";
                case LanguageTypes.French:
                    return "fr-FR";
                case LanguageTypes.Dutch:
                    return "nl-NL";
                case LanguageTypes.Hungarian:
                    return "hu-HU";
                case LanguageTypes.Polish:
                    return "pl-PL";
                case LanguageTypes.Italian:
                    return "it-IT";
                case LanguageTypes.Russian:
                    return "ru-RU";
                case LanguageTypes.Spanish:
                    return "es-ES";
                case LanguageTypes.Czech:
                    return "cs-CZ";
                case LanguageTypes.Portugese:
                    return "pt-PT";
                case LanguageTypes.Latvian:
                    return "lv-LV";
                case LanguageTypes.Romanian:
                    return "ro-RO";
                case LanguageTypes.Lithuanian:
                    return "lt-LT";
                case LanguageTypes.Ukrainian:
                    return "uk-UK";
                // Any value without a case here, such as an integer cast to LanguageTypes outside
                // the listed members, becomes "de-DE" and then reads back as German.
                default:
                    return "de-DE";
            }
        }

        public static LanguageTypes ConvertFromIso639_2CodeString(string value)
        {
            // The switch compares strings exactly, with case counted. So "DE-de", "de" or "en-GB"
            // match no case, and neither does null; all of them end at the German default.
            switch (value)
            {
                case "de-DE":
                    return LanguageTypes.German;
                case "en-US":
                    return LanguageTypes.English;
                case "fr-FR":
                    return LanguageTypes.French;
                case "nl-NL":
                    return LanguageTypes.Dutch;
                case "hu-HU":
                    return LanguageTypes.Hungarian;
                case "pl-PL":
                    return LanguageTypes.Polish;
                case "it-IT":
                    return LanguageTypes.Italian;
                case "ru-RU":
                    return LanguageTypes.Russian;
                case "es-ES":
                    return LanguageTypes.Spanish;
                case "cs-CZ":
                    return LanguageTypes.Czech;
                case "pt-PT":
                    return LanguageTypes.Portugese;
                case "lv-LV":
                    return LanguageTypes.Latvian;
                case "ro-RO":
                    return LanguageTypes.Romanian;
				case "lt-LT":
                    return LanguageTypes.Lithuanian;
                case "uk-UK":
                    return LanguageTypes.Ukrainian;
                // Unrecognized input is not reported, and callers cannot tell it apart from a
                // genuine "de-DE".
                default:
                    return LanguageTypes.German;
            }
        }
	}
}
