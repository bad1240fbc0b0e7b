/*
 * Converts OperatorPrinterTypes values to and from localized text through
 * GlobalizedResourceManager. The IEnumConverter members accept the untyped Enum and forward to the
 * typed static methods.
 */
using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	public class OperatorPrinterTypesOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter
		public string ToString(Enum value)
		{
		    // The unboxing cast throws InvalidCastException for an Enum of another type and
		    // NullReferenceException for null.
		    return ConvertToString((OperatorPrinterTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString( value );
		}

        public Type GetConvertingType()
        {
            return typeof( OperatorPrinterTypes );
        }
		#endregion

		public static string ConvertToString( OperatorPrinterTypes value ) 
		{
		    return GlobalizedResourceManager.GetEnumString( value );
		}

        public static OperatorPrinterTypes ConvertFromString( string value ) 
		{
			// DR2020 is passed to the lookup with this options type, and the result is cast back
			// to OperatorPrinterTypes.
			return (OperatorPrinterTypes)GlobalizedResourceManager.GetEnumFromString( value, typeof( OperatorPrinterTypesOptions ), OperatorPrinterTypes.DR2020 );
		}
	}
}
