using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type AndOrTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// This class can be used in strings, lists, and combo boxes.
    /// </summary>
    public class AndOrOptions : IEnumConverter
    {
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            // Throws InvalidCastException for an enum of another type.
            return ConvertToString((AndOrTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an AndOrTypes</returns>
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
            return typeof(AndOrTypes);
        }

        /// <summary>
        /// Converts from an AndOrType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The AndOrType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(AndOrTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and AndOrType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static AndOrTypes ConvertFromString(string value)
        {
            // OR is the fallback passed for text that does not match.
            return (AndOrTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AndOrOptions), AndOrTypes.OR);
        }
    }


    /// <summary>
    /// This class adapts the and/or options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class AndOrConverter : DropDownConverter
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
            get { return typeof(AndOrOptions); }
        }
        #endregion
    }
}
