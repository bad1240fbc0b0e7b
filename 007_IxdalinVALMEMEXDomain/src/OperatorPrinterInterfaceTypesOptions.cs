/*
 * Converts OperatorPrinterInterfaceTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members work on the untyped Enum and delegate to
 * the typed static methods.
 */
using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	public class OperatorPrinterInterfaceTypesOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter
		public string ToString(Enum value)
		{
		    // Null throws NullReferenceException and an Enum of another type throws
		    // InvalidCastException at this unboxing cast.
		    return ConvertToString((OperatorPrinterInterfaceTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( OperatorPrinterInterfaceTypes );
        }
		#endregion

		public static string ConvertToString( OperatorPrinterInterfaceTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static OperatorPrinterInterfaceTypes ConvertFromString( string value ) 
		{
			// TwentymA is passed to the lookup with this options type, and the result is cast back
			// to OperatorPrinterInterfaceTypes.
			return (OperatorPrinterInterfaceTypes)GlobalizedResourceManager.GetEnumFromString( value, typeof( OperatorPrinterInterfaceTypesOptions ), OperatorPrinterInterfaceTypes.TwentymA );
		}
	}
}
