using System;
using System.Drawing.Design;
using System.Linq;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Enumeration converter for the CALDELIO chip current.
    /// </summary>    
    public class CaldelioChipCurrentOptions : IEnumConverter
	{
        #region IEnumConverter Members

        /// <summary>
        /// Converts from CaldelioChipCurrentTypes to string.
        /// </summary>
        /// <param name="value">Enum value.</param>
        /// <returns>Enum value converted to string.</returns>
		public string ToString(Enum value)
		{
			// The cast throws InvalidCastException if the value is not an CaldelioChipCurrentTypes, so
			// the grid must only pass values of the type returned by GetConvertingType.
			return ConvertToString((CaldelioChipCurrentTypes) value);
		}

        /// <summary>
        /// Converts from string to CaldelioChipCurrentTypes.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <returns>CaldelioChipCurrentTypes value.</returns>
		public Enum FromString(string value)
		{
			CaldelioChipCurrentTypes type = ConvertFromString(value);		
			return type;
		}
		
        /// <summary>
        /// Returns the type: CaldelioChipCurrentTypes.
        /// </summary>
        /// <returns>"Ixdalin.VALMEMEX.Domian.CaldelioChipCurrentTypes"</returns>
		public Type GetConvertingType()
		{
			// The grid uses this type to know which enum the drop-down lists and which values it
			// hands to ToString and FromString.
			return typeof(CaldelioChipCurrentTypes);
		}

        #endregion

        /// <summary>
        /// Converts to decimal from CaldelioChipCurrentTypes.
        /// </summary>
        /// <param name="value">Enum value.</param>
        /// <returns>Enum converted to decimal value.</returns>
		public static decimal ConvertToDecimal(CaldelioChipCurrentTypes value)
		{
			// Currents rise by 0.15 per index within each block of sixteen, and each new block
			// starts 0.75 above the end of the last, e.g. index 15 is 2.50 and index 16 is 3.25.
			switch (value)
			{
				case CaldelioChipCurrentTypes.ChipCurrentIndex0:  return (decimal) 0.25;	/* 11.1.3.92 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex1:  return (decimal) 0.40;	/* 11.1.3.93 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex2:  return (decimal) 0.55;	/* 11.1.3.94 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex3:  return (decimal) 0.70;	/* 11.1.3.95 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex4:  return (decimal) 0.85;	/* 11.1.3.96 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex5:  return (decimal) 1.00;	/* 11.1.3.97 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex6:  return (decimal) 1.15;	/* 11.1.3.98 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex7:  return (decimal) 1.30;	/* 11.1.3.99 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex8:  return (decimal) 1.45;	/* 11.1.3.100 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex9:  return (decimal) 1.60;	/* 11.1.3.101 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex10: return (decimal) 1.75;	/* 11.1.3.102 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex11: return (decimal) 1.90;	/* 11.1.3.103 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex12: return (decimal) 2.05;	/* 11.1.3.104 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex13: return (decimal) 2.20;	/* 11.1.3.105 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex14: return (decimal) 2.35;	/* 11.1.3.106 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex15: return (decimal) 2.50;	/* 11.1.3.107 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex16: return (decimal) 3.25;	/* 11.1.3.108 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex17: return (decimal) 3.40;	/* 11.1.3.109 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex18: return (decimal) 3.55;	/* 11.1.3.110 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex19: return (decimal) 3.70;	/* 11.1.3.111 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex20: return (decimal) 3.85;	/* 11.1.3.112 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex21: return (decimal) 4.00;	/* 11.1.3.113 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex22: return (decimal) 4.15;	/* 11.1.3.114 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex23: return (decimal) 4.30;	/* 11.1.3.115 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex24: return (decimal) 4.45;	/* 11.1.3.116 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex25: return (decimal) 4.60;	/* 11.1.3.117 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex26: return (decimal) 4.75;	/* 11.1.3.118 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex27: return (decimal) 4.90;	/* 11.1.3.119 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex28: return (decimal) 5.05;	/* 11.1.3.120 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex29: return (decimal) 5.20;	/* 11.1.3.121 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex30: return (decimal) 5.35;	/* 11.1.3.122 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex31: return (decimal) 5.50;	/* 11.1.3.123 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex32: return (decimal) 6.25;	/* 11.1.3.124 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex33: return (decimal) 6.40;	/* 11.1.3.125 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex34: return (decimal) 6.55;	/* 11.1.3.126 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex35: return (decimal) 6.70;	/* 11.1.3.127 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex36: return (decimal) 6.85;	/* 11.1.3.128 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex37: return (decimal) 7.00;	/* 11.1.3.129 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex38: return (decimal) 7.15;	/* 11.1.3.130 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex39: return (decimal) 7.30;	/* 11.1.3.131 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex40: return (decimal) 7.45;	/* 11.1.3.132 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex41: return (decimal) 7.60;	/* 11.1.3.133 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex42: return (decimal) 7.75;	/* 11.1.3.134 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex43: return (decimal) 7.90;	/* 11.1.3.135 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex44: return (decimal) 8.05;	/* 11.1.3.136 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex45: return (decimal) 8.20;	/* 11.1.3.137 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex46: return (decimal) 8.35;	/* 11.1.3.138 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex47: return (decimal) 8.50;	/* 11.1.3.139 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex48: return (decimal) 9.25;	/* 11.1.3.140 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex49: return (decimal) 9.40;	/* 11.1.3.141 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex50: return (decimal) 9.55;	/* 11.1.3.142 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex51: return (decimal) 9.70;	/* 11.1.3.143 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex52: return (decimal) 9.85;	/* 11.1.3.144 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex53: return (decimal) 10.00;	/* 11.1.3.145 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex54: return (decimal) 10.15;	/* 11.1.3.146 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex55: return (decimal) 10.30;	/* 11.1.3.147 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex56: return (decimal) 10.45;	/* 11.1.3.148 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex57: return (decimal) 10.60;	/* 11.1.3.149 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex58: return (decimal) 10.75;	/* 11.1.3.150 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex59: return (decimal) 10.90;	/* 11.1.3.151 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex60: return (decimal) 11.05;	/* 11.1.3.152 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex61: return (decimal) 11.20;	/* 11.1.3.153 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex62: return (decimal) 11.35;	/* 11.1.3.154 */
				case CaldelioChipCurrentTypes.ChipCurrentIndex63: return (decimal) 11.50;	/* 11.1.3.155 */
				// Any value outside the 64 listed cases maps to 0, so an unknown index shows as
				// "n/0" rather than failing.
				default:return (decimal) 0.000;
			}
		}

        /// <summary>
        /// Converts the CaldelioChipCurrentTypes to string.
        /// </summary>
        /// <param name="value">Enum value.</param>
        /// <returns>Enum value as string.</returns>
		public static string ConvertToString(CaldelioChipCurrentTypes value)
		{
			// Produces "index/current", e.g. ChipCurrentIndex16 gives "16/3.25"; ConvertFromString
			// reads the index part back, so the two must keep the same layout.
			return String.Format("{0}/{1}", (int) value, ConvertToDecimal(value));
		}

        /// <summary>
        /// Converts a string to CaldelioChipCurrentTypes.
        /// </summary>
        /// <param name="value">Index and current separated by '/', or the current alone.</param>
        /// <returns>CaldelioChipCurrentTypes</returns>
		public static CaldelioChipCurrentTypes ConvertFromString(string value)
		{
			// Stays 0 for null, empty or unmatched input, so such input yields the enum value
			// whose integer is 0.
			int intValue = 0;
			
			if (!string.IsNullOrEmpty(value))
			{
				string[] splitStr = value.Split('/');
				// A leading integer before '/' is taken as the index directly; only a bare value,
				// or one whose first part is not an integer, falls through to matching by current.
				if (splitStr.Length <= 1 || !Int32.TryParse(splitStr[0], out intValue))
				{ 
					// Parses the text as a decimal in the current culture and compares it with each
					// current by value, so trailing zeros do not matter, e.g. "1", "1.0" or "1.00".
					decimal current;
					foreach ( CaldelioChipCurrentTypes chipO in Enum.GetValues(typeof(CaldelioChipCurrentTypes)))
					{
						if (Decimal.TryParse(splitStr[0], out current) && current == ConvertToDecimal(chipO))
						{
							intValue = (int) chipO;
							break;
						}
					}
				}
			}

			// A parsed index is cast without range checking, so "99/x" returns an enum value with
			// no named member, which ConvertToDecimal then maps to 0.
			return (CaldelioChipCurrentTypes) intValue;
		}

        /// <summary>
        /// Converts a decimal to Enum value.
        /// </summary>
        /// <param name="value">The decimal value,</param>
        /// <returns>CaldelioChipCurrentTypes</returns>
        public static CaldelioChipCurrentTypes ConvertFromDecimal(decimal value)
		{
			// Goes through the string path, so the decimal is printed and parsed back in the
			// current culture; 0.25m and 0.250m both match.
			return ConvertFromString(value.ToString());
		}
	} // END of class CaldelioChipCurrentOptions

    /// <summary>
    /// Drop down converter for the CaldelioChipCurrent.
    /// </summary>
    internal class CaldelioChipCurrentConverter : DropDownConverter
	{
        /// <summary>
        /// Retrieves the converter type.
        /// </summary>
		public override Type ConverterType 
		{
			// Points the grid's drop-down at CaldelioChipCurrentOptions so the property shows
			// "index/current" entries.
			get { return typeof(CaldelioChipCurrentOptions); }
		}
	} // END of class CaldelioChipCurrentConverter
}
