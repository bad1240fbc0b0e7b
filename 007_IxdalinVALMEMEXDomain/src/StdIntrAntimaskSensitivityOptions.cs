/*
 * Converts StdIntrAntimaskSensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members take the untyped Enum and forward to the
 * typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class StdIntrAntimaskSensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // Null throws NullReferenceException here, and an Enum of another type throws
		    // InvalidCastException.
		    return ConvertToString((StdIntrAntimaskSensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( StdIntrAntimaskSensitivityTypes );
        }

		#endregion

		public static string ConvertToString( StdIntrAntimaskSensitivityTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static StdIntrAntimaskSensitivityTypes ConvertFromString( string value ) 
		{
            // Standard is passed to the lookup along with this options type. The returned Enum is
            // cast back to StdIntrAntimaskSensitivityTypes.
            return (StdIntrAntimaskSensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(StdIntrAntimaskSensitivityOptions), StdIntrAntimaskSensitivityTypes.Standard);
		}
	}
}
