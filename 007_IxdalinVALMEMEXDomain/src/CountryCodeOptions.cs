using System;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Enumeration for the Country Code.
    /// </summary> 
    public class CountryCodeOptions : IEnumConverter
    {
        #region IEnumConverter Members

        /// <summary>
        /// Converts the CountryCode to string.
        /// </summary>
        /// <param name="value">Enumeration value.</param>
        /// <returns>String.</returns>
        public string ToString(Enum value)
        {
            // The cast throws if the grid passes a value of another enum type.
            return ConvertToString((CountryCodeTypes)value);
        }

        /// <summary>
        /// Converts to Enum of CountryCodeTypes from string.
        /// </summary>
        /// <param name="value">Enumeration value.</param>
        /// <returns>Enum CountryCodeTypes value.</returns>
        public Enum FromString(string value)
        {
            CountryCodeTypes type = ConvertFromString(value);
            return type;
        }

        /// <summary>
        /// Gets the Converting type: CountryCodeTypes.
        /// </summary>
        /// <returns>CountryCodeTypes.</returns>
        public Type GetConvertingType()
        {
            return typeof(CountryCodeTypes);
        }

        #endregion
        /// <summary>
        /// Retrieves a word version of the countryCode.
        /// </summary>        
        /// <param name="value">Country Code.</param>         
        public static string ConvertToString(CountryCodeTypes value)
        {
            // Loads every culture the system knows, so each call walks the full list.
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.AllCultures);
            foreach (CultureInfo cInfo in cultureInfo)
            {
                // A match returns the same text the enum already has, so the result is always
                // value.ToString().
                if (cInfo.DisplayName == value.ToString())
                {
                    return cInfo.DisplayName;
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Converts a string type to a CountryCode type.
        /// </summary>
        /// <param name="value">Country code.</param>
        /// <returns>Country code type.</returns>
        public static CountryCodeTypes ConvertFromString(string value)
        {
            // Loads every culture on each call; input is matched against English culture names,
            // not enum member names.
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(CultureTypes.AllCultures);
            foreach (CultureInfo cInfo in cultureInfo)
            {
                if (cInfo.EnglishName == value)
                {
                    // Enum.Parse throws if a matching English name is not also an enum member
                    // name.
                    return (CountryCodeTypes)Enum.Parse(typeof(CountryCodeTypes), cInfo.EnglishName); 
                }
            }
            // Null or unmatched text, including the enum's own member names that are not English
            // culture names, falls back to US.
            return CountryCodeTypes.US;
        }
    } // END of class CountryCodeOptions

    /// <summary>
    /// Drop down converter class.
    /// </summary>
    internal class CountryCodeConverter : DropDownConverter
    {
        /// <summary>
        /// Gets the CountryCodeOptions type.
        /// </summary>
        public override Type ConverterType
        {
            // Links the grid's drop-down for this property to CountryCodeOptions.
            get { return typeof(CountryCodeOptions); }
        }
    } // END of class CountryCodeConverter
}
