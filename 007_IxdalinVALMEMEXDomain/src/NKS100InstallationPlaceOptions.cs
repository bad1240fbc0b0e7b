/*
 * Converts NKS100InstallationPlaceTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members accept the untyped Enum and forward to the
 * typed static methods below.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
	public class NKS100InstallationPlaceOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		public string ToString(Enum value)
		{
		    // Null throws NullReferenceException here, and an Enum of another type throws
		    // InvalidCastException.
		    return ConvertToString((NKS100InstallationPlaceTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( NKS100InstallationPlaceTypes );
        }

		#endregion

		public static string ConvertToString( NKS100InstallationPlaceTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static NKS100InstallationPlaceTypes ConvertFromString( string value ) 
		{
            // Custom is passed to the lookup with this options type. The returned Enum is cast
            // back to NKS100InstallationPlaceTypes.
            return (NKS100InstallationPlaceTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(NKS100InstallationPlaceOptions), NKS100InstallationPlaceTypes.Custom);
		}
	}
}
