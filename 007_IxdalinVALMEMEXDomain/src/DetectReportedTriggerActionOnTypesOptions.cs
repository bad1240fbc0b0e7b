using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// This class is an TypeConverter for the DetectReportedTriggerActionOn property
	/// </summary>
	public class DetectReportedTriggerActionOnTypesOptions : IEnumConverter
	{
		public string ToString(System.Enum value)
		{
			// The cast throws InvalidCastException when the given enum is not a
			// DetectReportedTriggerActionOnTypes.
			return ConvertToString((DetectReportedTriggerActionOnTypes)value);
		}

		public System.Enum FromString(string value)
		{
			// Returns the enum value boxed as System.Enum, as the IEnumConverter interface
			// requires.
			return (System.Enum)ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(DetectReportedTriggerActionOnTypes);
		}

		/// <summary>
		/// Converts the <see cref="DetectReportedTriggerActionOnTypes"/> to the string representation for the PropertyGrid
		/// </summary>
		/// <param name="value">The value that should be converted</param>
		/// <returns>string representation of the DetectReportedTriggerActionOnTypes Enum</returns>
		public static string ConvertToString(DetectReportedTriggerActionOnTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converts the DetectReportedTriggerActionOnTypes from a localized string to a <see cref="DetectReportedTriggerActionOnTypes"/>
		/// </summary>
		/// <param name="value">The string representation that should be converted</param>
		/// <returns>DetectReportedTriggerActionOnTypes Enum that represents the localized string</returns>
		public static DetectReportedTriggerActionOnTypes ConvertFromString(string value)
		{
			// Text that matches no localized entry falls back to
			// DetectReportedTriggerActionOnTypes.None.
			return (DetectReportedTriggerActionOnTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(DetectReportedTriggerActionOnTypesOptions), DetectReportedTriggerActionOnTypes.None);
		}
	}
}
