using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type ATG420LEDTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class ATG420LEDOptions : IEnumConverter
    {
			/// <summary>
			/// These config-file tokens are lowercase, and ConvertFromConfigString matches them
			/// case-sensitively.
			/// </summary>
			const string RED = "red";
			const string GREEN = "green";
			const string YELLOW = "yellow";

        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((ATG420LEDTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an ATG420LEDTypes</returns>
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
            return typeof(ATG420LEDTypes);
        }

        /// <summary>
        /// Converts from an ATG420LEDType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The ATG420LEDType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(ATG420LEDTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and ATG420LEDType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static ATG420LEDTypes ConvertFromString(string value)
        {
            // red is the fallback passed for unmatched display text.
            return (ATG420LEDTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ATG420LEDOptions), ATG420LEDTypes.red);
        }


		/// <summary>
		/// Unlisted values are written as "red".
		/// </summary>
		public static string ConvertToConfigString(ATG420LEDTypes value)
		{
			switch (value)
			{
				case ATG420LEDTypes.red:
					return RED;
				case ATG420LEDTypes.green:
					return GREEN;
				case ATG420LEDTypes.yellow:
					return YELLOW;
				default:
					return RED;
			}
		}
	    public static ATG420LEDTypes ConvertFromConfigString(string value)
	    {
		    // Case-sensitive. "Red" does not match and falls back to red through the default
		    // branch.
		    switch (value)
		    {
			    case RED:
				    return ATG420LEDTypes.red;
			    case GREEN:
				    return ATG420LEDTypes.green;
			    case YELLOW:
				    return ATG420LEDTypes.yellow;
			    default:
				    return ATG420LEDTypes.red;
		    }
	    }
    }
    /// <summary>
    /// This class adapts the ATG420 LED options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class ATG420LEDConverter : DropDownConverter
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
            get { return typeof(ATG420LEDOptions); }
        }
        #endregion
    }
}
