/*
 * Converts NKS100IntegrationTypeTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members take the untyped Enum and forward to the
 * typed static methods.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class NKS100IntegrationTypeOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // The unboxing cast throws InvalidCastException for an Enum of another type and
		    // NullReferenceException for null.
		    return ConvertToString((NKS100IntegrationTypeTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( NKS100IntegrationTypeTypes );
        }

		#endregion

		public static string ConvertToString( NKS100IntegrationTypeTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static NKS100IntegrationTypeTypes ConvertFromString( string value ) 
		{
            // Constant is passed to the lookup along with this options type. The returned Enum is
            // cast back to NKS100IntegrationTypeTypes.
            return (NKS100IntegrationTypeTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(NKS100IntegrationTypeOptions), NKS100IntegrationTypeTypes.Constant);
		}
	}
}
