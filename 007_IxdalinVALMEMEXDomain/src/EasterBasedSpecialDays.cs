using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type EasterBasedSpecialDays from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class EasterBasedSpecialDays : IEnumConverter
    {
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            // Throws InvalidCastException for an enum of another type.
            return ConvertToString((EasterBasedSpecialDaysTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an EasterBasedSpecialDaysTypes</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// A means to get the converting type to ensure proper conversion
        /// </summary>
        /// <returns>the converting type</returns>
        public Type GetConvertingType()
        {
            return typeof(EasterBasedSpecialDaysTypes);
        }

        /// <summary>
        /// Converts from an EasterBasedSpecialDaysType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The EasterBasedSpecialDaysType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(EasterBasedSpecialDaysTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and EasterBasedSpecialDaysType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static EasterBasedSpecialDaysTypes ConvertFromString(string value)
        {
            // GoodFriday is the fallback passed for unmatched text.
            return (EasterBasedSpecialDaysTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EasterBasedSpecialDays), EasterBasedSpecialDaysTypes.GoodFriday);
        }
    }

    /// <summary>
    /// This class adapts the Easter-based special day options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class EasterBasedSpecialDaysConverter : DropDownConverter
    {
        #region METHODS
        /// <summary>
        /// Gets the <see cref="T:System.Type"/> this instance can convert.
        /// </summary>
        /// <value></value>
        /// <returns><see cref="T:System.Type"/>The type this instance can convert.
        /// </returns>
        public override Type ConverterType
        {
            // Points the property grid drop-down at EasterBasedSpecialDays for its conversions.
            get { return typeof(EasterBasedSpecialDays); }
        }
        #endregion
    }
}
