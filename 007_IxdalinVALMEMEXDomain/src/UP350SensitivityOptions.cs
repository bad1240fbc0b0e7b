/*
 * Converts UP350SensitivityTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members forward to the typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class UP350SensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // The unboxing cast throws InvalidCastException for an Enum of another type and
		    // NullReferenceException for null.
		    return ConvertToString((UP350SensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( UP350SensitivityTypes );
        }

		#endregion

		public static string ConvertToString( UP350SensitivityTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static UP350SensitivityTypes ConvertFromString( string value ) 
		{
            // Low is passed to the lookup with this options type, and the result is cast back to
            // UP350SensitivityTypes.
            return (UP350SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(UP350SensitivityOptions), UP350SensitivityTypes.Low);
		}
	}
}
