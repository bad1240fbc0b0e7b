/*
 * Converts UP370SensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members forward to the typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class UP370SensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // An Enum of another type throws InvalidCastException at this cast, and null throws
		    // NullReferenceException.
		    return ConvertToString((UP370SensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( UP370SensitivityTypes );
        }

		#endregion

		public static string ConvertToString( UP370SensitivityTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static UP370SensitivityTypes ConvertFromString( string value ) 
		{
            // Medium10Meter is passed to the lookup with this options type, and the result is cast
            // back to UP370SensitivityTypes.
            return (UP370SensitivityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof(UP370SensitivityOptions), UP370SensitivityTypes.Medium10Meter);
		}
	}
}
