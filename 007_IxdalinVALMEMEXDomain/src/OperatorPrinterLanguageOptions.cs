/*
 * Converts OperatorPrinterLanguageTypes values in two ways. The IEnumConverter members and the
 * typed ConvertToString and ConvertFromString pair go through GlobalizedResourceManager to get
 * localized display text. ConvertToIso639_2CodeString and ConvertFromIso639_2CodeString instead
 * use two fixed switch tables that mirror each other over fifteen members. Both tables fall back
 * to German and "de-DE", so a bad value in either direction still yields a German result rather
 * than an error.
 */
using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	public class OperatorPrinterLanguageOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter
		public string ToString(Enum value)
		{
		    // This is an unboxing cast, so null throws NullReferenceException and an Enum of
		    // another type throws InvalidCastException.
		    return ConvertToString((OperatorPrinterLanguageTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( OperatorPrinterLanguageTypes );
        }
		#endregion

		public static string ConvertToString( OperatorPrinterLanguageTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static OperatorPrinterLanguageTypes ConvertFromString( string value ) 
		{
			// The lookup receives this options class, not the enum type, and German as its last
			// argument. The returned Enum is cast back to OperatorPrinterLanguageTypes.
			return (OperatorPrinterLanguageTypes)GlobalizedResourceManager.GetEnumFromString( value, typeof( OperatorPrinterLanguageOptions ), OperatorPrinterLanguageTypes.German );
		}

        /// <summary>
        /// Maps each listed member to a fixed language-region string, independent of the resource
        /// manager. For example, Czech gives "cs-CZ", and passing "cs-CZ" to
        /// ConvertFromIso639_2CodeString gives Czech again. Adding a member means adding a case to
        /// both switches; otherwise the new member falls to the default in each direction.
        /// </summary>
        public static string ConvertToIso639_2CodeString(OperatorPrinterLanguageTypes value)
        {
            switch (value)
            {
                case OperatorPrinterLanguageTypes.German:
                    return "de-DE";				
                case OperatorPrinterLanguageTypes.English:
                    return "en-US";
                case OperatorPrinterLanguageTypes.French:
                    return "fr-FR";	
                case OperatorPrinterLanguageTypes.Dutch:
                    return "nl-NL";
                case OperatorPrinterLanguageTypes.Hungarian:
                    return "hu-HU";
                case OperatorPrinterLanguageTypes.Polish:
                    return "pl-PL";
                case OperatorPrinterLanguageTypes.Italian:
                    return "it-IT";				
                case OperatorPrinterLanguageTypes.Russian:
                    return "ru-RU";
                case OperatorPrinterLanguageTypes.Spanish:
                    return "es-ES";
                case OperatorPrinterLanguageTypes.Czech:
                    return "cs-CZ";
                case OperatorPrinterLanguageTypes.Portugese:
                    return "pt-PT";
                case OperatorPrinterLanguageTypes.Latvian:
                    return "lv-LV";
                case OperatorPrinterLanguageTypes.Romanian:
                    return "ro-RO";
                case OperatorPrinterLanguageTypes.Lithuanian:
                    return "lt-LT";
                case OperatorPrinterLanguageTypes.Ukrainian:
                    return "uk-UK";
                // A value with no case, such as an integer cast to this enum outside the listed
                // members, returns "de-DE". That string reads back as German, so the original
                // value is lost on a round trip.
                default:
                    return "de-DE";
            }
        }

        public static OperatorPrinterLanguageTypes ConvertFromIso639_2CodeString(string value)
        {
            // Matching is exact and case-sensitive. "EN-us", "en" and "en-GB" match no case, and
            // neither does null, so each of them ends at the German default.
            switch (value)
            {
                case "de-DE":
                    return OperatorPrinterLanguageTypes.German;
                case "en-US":
                    return OperatorPrinterLanguageTypes.English;
                case "fr-FR":
                    return OperatorPrinterLanguageTypes.French;
                case "nl-NL":
                    return OperatorPrinterLanguageTypes.Dutch;
                case "hu-HU":
                    return OperatorPrinterLanguageTypes.Hungarian;
                case "pl-PL":
                    return OperatorPrinterLanguageTypes.Polish;
                case "it-IT":
                    return OperatorPrinterLanguageTypes.Italian;
                case "ru-RU":
                    return OperatorPrinterLanguageTypes.Russian;
                case "es-ES":
                    return OperatorPrinterLanguageTypes.Spanish;
                case "cs-CZ":
                    return OperatorPrinterLanguageTypes.Czech;
                case "pt-PT":
                    return OperatorPrinterLanguageTypes.Portugese;
                case "lv-LV":
                    return OperatorPrinterLanguageTypes.Latvian;
                case "ro-RO":
                    return OperatorPrinterLanguageTypes.Romanian;
				case "lt-LT":
                    return OperatorPrinterLanguageTypes.Lithuanian;
                case "uk-UK":
                    return OperatorPrinterLanguageTypes.Ukrainian;
                default:
                    // The fallback is silent: a caller cannot distinguish an unknown string from a
                    // real "de-DE".
                    return OperatorPrinterLanguageTypes.German;
            }
        }
	}
}
