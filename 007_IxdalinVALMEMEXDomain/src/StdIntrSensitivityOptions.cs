/*
 * Converts StdIntrSensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members forward to the typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class StdIntrSensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // An Enum of another type throws InvalidCastException at this cast, and null throws
		    // NullReferenceException.
		    return ConvertToString((StdIntrSensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( StdIntrSensitivityTypes );
        }

		#endregion

		public static string ConvertToString( StdIntrSensitivityTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static StdIntrSensitivityTypes ConvertFromString( string value ) 
		{
            // Level4 is passed to the lookup with this options type, and the result is cast back
            // to StdIntrSensitivityTypes.
            return (StdIntrSensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(StdIntrSensitivityOptions), StdIntrSensitivityTypes.Level4);
		}
	}
}
