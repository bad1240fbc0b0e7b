/*
 * Converts NKS100IntegrationTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members forward to the typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class NKS100IntegrationOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // An Enum of another type throws InvalidCastException at this cast, and null throws
		    // NullReferenceException.
		    return ConvertToString((NKS100IntegrationTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( NKS100IntegrationTypes );
        }

		#endregion

		public static string ConvertToString( NKS100IntegrationTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static NKS100IntegrationTypes ConvertFromString( string value ) 
		{
            // Slow is passed to the lookup with this options type, and the result is cast back to
            // NKS100IntegrationTypes.
            return (NKS100IntegrationTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(NKS100IntegrationOptions), NKS100IntegrationTypes.Slow);
		}
	}
}
