using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type EncryptionKeyTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class EncryptionKeyOptions : IEnumConverter
    {

			/// <summary>
			/// Config tokens are bare digits, for example OneNinetyTwobit is written as "192".
			/// </summary>
			const string ONE_TWENTY_EIGHT_BIT = "128";
			const string ONE_NINETY_TWO_BIT = "192";
			const string TWO_FITY_SIX_BIT = "256";
			
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((EncryptionKeyTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an EncryptionKeyTypes</returns>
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
            return typeof(EncryptionKeyTypes);
        }

        /// <summary>
        /// Converts from an EncryptionKeyType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The EncryptionKeyType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(EncryptionKeyTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and EncryptionKeyType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static EncryptionKeyTypes ConvertFromString(string value)
        {
            // Onetwentyeightbit is the fallback passed for unmatched display text.
            return (EncryptionKeyTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EncryptionKeyOptions), EncryptionKeyTypes.Onetwentyeightbit);
        }

		/// <summary>
		/// Unlisted values are written as "128".
		/// </summary>
		public static string ConvertToConfigString(EncryptionKeyTypes value)
		{
			switch (value)
			{
				case EncryptionKeyTypes.Onetwentyeightbit:
					return ONE_TWENTY_EIGHT_BIT;
				case EncryptionKeyTypes.OneNinetyTwobit:
					return ONE_NINETY_TWO_BIT;
				case EncryptionKeyTypes.Twofitysixbit:
					return TWO_FITY_SIX_BIT;
				default:
					return ONE_TWENTY_EIGHT_BIT;
			}
		}
	    public static EncryptionKeyTypes ConvertFromConfigString(string value)
	    {
		    // Exact match only. "256bit" or "256 " read as Onetwentyeightbit.
		    switch (value)
		    {
			    case ONE_TWENTY_EIGHT_BIT:
				    return EncryptionKeyTypes.Onetwentyeightbit;
			    case ONE_NINETY_TWO_BIT:
				    return EncryptionKeyTypes.OneNinetyTwobit;
			    case TWO_FITY_SIX_BIT:
				    return EncryptionKeyTypes.Twofitysixbit;
			    default:
				    return EncryptionKeyTypes.Onetwentyeightbit;
		    }
	    }
    }

    /// <summary>
    /// This class adapts the encryption key options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class EncryptionKeyConverter : DropDownConverter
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
            get { return typeof(EncryptionKeyOptions); }
        }
        #endregion
    }
}
