/*
 * Converts UP370AntimaskSensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members take the untyped Enum and forward to the
 * typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class UP370AntimaskSensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // Null throws NullReferenceException and an Enum of another type throws
		    // InvalidCastException at this unboxing cast.
		    return ConvertToString((UP370AntimaskSensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( UP370AntimaskSensitivityTypes );
        }

		#endregion

		public static string ConvertToString( UP370AntimaskSensitivityTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static UP370AntimaskSensitivityTypes ConvertFromString( string value ) 
		{
            // Standard is passed to the lookup with this options type. The returned Enum is cast
            // back to UP370AntimaskSensitivityTypes.
            return (UP370AntimaskSensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(UP370AntimaskSensitivityOptions), UP370AntimaskSensitivityTypes.Standard);
		}
	}
}
