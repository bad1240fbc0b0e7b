using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Bypass Condition Options - Supports Conversion for the Bypass Condition Property.<br/>
	/// Used by <see cref="BypassConditionConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between Bypass Condition as <see cref="BypassConditionTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// Bypass Condition localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class BypassConditionOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from BypassConditionTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// Casts to BypassConditionTypes, so the grid must pass values of the type
			// GetConvertingType reports.
			return ConvertToString((BypassConditionTypes)value);
		}

		/// <summary>
		/// Converting from string to BypassConditionTypes.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public Enum FromString(string value)
		{
			// Returns the boxed enum so the grid gets an Enum back from the displayed text.
			return ConvertFromString(value);
		}

		/// <summary>
		/// Gets the converting type.
		/// </summary>
		/// <returns></returns>
		public Type GetConvertingType()
		{
			return typeof(BypassConditionTypes);
		}

		/// <summary>
		/// Converting from BypassConditionTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(BypassConditionTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to BypassConditionTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static BypassConditionTypes ConvertFromString(string value)
		{
			// BypassFalse is handed to the lookup as its default. The options type is passed as
			// the second argument, not the enum type.
			return (BypassConditionTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(BypassConditionOptions), BypassConditionTypes.BypassFalse);
		}
	}
}
