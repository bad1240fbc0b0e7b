/*
 * Validates a serial number string for a property grid. Whenever it returns false, it sets
 * PropertyValidatorBase.Message to a localized reason.
 */
using System;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	public class PropertyValidatorSerialNumber : PropertyValidatorBase
	{
		public override bool Check( PropertyEnumerator propEnum, object value, bool modify )
		{
			if ( value == null ) return true;

			bool	retVal = true;
			PropertyValidatorBase.Message = String.Empty;

			String	serialNumStr = value as String;

			// Sixteen '0' characters pass without the length, range, checksum or duplicate checks.
			if ( serialNumStr == new String( '0', 16 ) ) return true;

			DeviceSerialNumber deviceSN = new DeviceSerialNumber( serialNumStr );
			bool allDigits = true;
			foreach ( char c in serialNumStr )
				if ( c < '0' || c > '9' ) allDigits = false;
	
			// Length is checked first, so the later Substring(15, 1) is always in range.
			if ( serialNumStr.Length != 16 )
			{
				PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("SerialNumberLengthException");
                retVal = false;
			}

            else if ( allDigits && deviceSN.ReversedHumanSerialNumber > 281474976710655 )
			{
				PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("SerialNumberTooLargeException");
				retVal = false;
			}

			else
			{
				// The last digit must equal the sum of the first fifteen digits modulo 10. For
				// example, 123450000000000 sums to 15, so 1234500000000005 passes. Any non-digit
				// character fails here with the checksum message.
				Int32 sum = 0;

				for ( Int32 i = 0; allDigits && i <= 14; ++i )
					sum += Convert.ToInt32( serialNumStr.Substring( i, 1 ) );

				if ( !allDigits || Convert.ToInt32( serialNumStr.Substring( 15, 1 ) ) != sum % 10 )
				{
					PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("SerialNumberChecksumFailedException");					
					retVal = false;
				}
				else if ( ValmemexSession.CurrentPanel.SerialNumber == serialNumStr )
				{
                     retVal = false;
     					PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("DuplicateSerialNumberException");				
				}
				else
				{
					// A well-formed number is still rejected if the current panel or any device in
					// its valid-serial-number list already uses it.
					foreach ( Device dv in ValmemexSession.CurrentPanel.GetDevicesWithValidSerialNumberList() )
					{
						if ( dv.SerialNumber == serialNumStr )
						{
							retVal = false;
							PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("DuplicateSerialNumberException");				
							break;
						}
					}
				}
			}
			return retVal;
		}
	}
}
