using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type DefaultStateTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class DefaultStateOptions : IEnumConverter
    {
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((DefaultStateTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an DefaultStateTypes</returns>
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
            return typeof(DefaultStateTypes);
        }

		/// <summary>
		/// Unlisted values are written as "Low".
		/// </summary>
		public static string ConvertToConfigString(DefaultStateTypes value)
		{
			switch (value)
			{
				case DefaultStateTypes.Low:
					return "Low";
				case DefaultStateTypes.High:
					return "High";
				default:
					return "Low";
			}
		}
	    public static DefaultStateTypes ConvertFromConfigString(string value)
	    {
		    // Case-sensitive. "high" reads as Low.
		    switch (value)
		    {
			    case "Low":
				    return DefaultStateTypes.Low;
			    case "High":
				    return DefaultStateTypes.High;
			    default:
				    return DefaultStateTypes.Low;
		    }
	    }

        /// <summary>
        /// Converts from an DefaultStateType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The DefaultStateType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(DefaultStateTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and DefaultStateType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static DefaultStateTypes ConvertFromString(string value)
        {
            // Low is the fallback passed for unmatched display text.
            return (DefaultStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(DefaultStateOptions), DefaultStateTypes.Low);
        }
    }

    /// <summary>
    /// This class adapts the default state options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class DefaultStateConverter : DropDownConverter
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
            get { return typeof(DefaultStateOptions); }
        }
        #endregion
    }
}
