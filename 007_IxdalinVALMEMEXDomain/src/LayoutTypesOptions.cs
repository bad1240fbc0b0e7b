/*
 * Converts LayoutTypes values to and from localized text through GlobalizedResourceManager. The
 * IEnumConverter members work on the untyped Enum and delegate to the typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class LayoutTypesOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		 public string ToString(Enum value)
		{
		    // The unboxing cast throws InvalidCastException for a non-LayoutTypes Enum and
		    // NullReferenceException for null.
		    return ConvertToString((LayoutTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( LayoutTypes );
        }

		#endregion

		public static string ConvertToString( LayoutTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static LayoutTypes ConvertFromString( string value ) 
		{
			// Expert is passed to the lookup along with this options type, and the result is cast
			// back to LayoutTypes.
			return (LayoutTypes)GlobalizedResourceManager.GetEnumFromString( value, typeof( LayoutTypesOptions ), LayoutTypes.Expert );
		}
	}
}
