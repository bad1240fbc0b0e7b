using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Logical State Modifier Options - Supports Conversion for the Logical State Modifier Property.<br/>
	/// Used by <see cref="LogicalStateModifierConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between LogicalStateModifier as <see cref="LogicalStateModifierTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// LogicalStateModifier localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class LogicalStateModifierOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from LogicalStateModifierTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// The value must be a LogicalStateModifierTypes member. This cast and
			// GetConvertingType have to name the same enum.
			return ConvertToString((LogicalStateModifierTypes)value);
		}

		/// <summary>
		/// Converting from string to LogicalStateModifierTypes.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		/// <summary>
		/// Gets the converting type.
		/// </summary>
		/// <returns></returns>
		public Type GetConvertingType()
		{
			// Keep in step with the cast in ToString and the return type of ConvertFromString.
			return typeof(LogicalStateModifierTypes);
		}

		/// <summary>
		/// Converting from LogicalStateModifierTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(LogicalStateModifierTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to LogicalStateModifierTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static LogicalStateModifierTypes ConvertFromString(string value)
		{
			// NA is handed to the lookup as its default. The options type, not
			// LogicalStateModifierTypes, is the second argument.
			return (LogicalStateModifierTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(LogicalStateModifierOptions), LogicalStateModifierTypes.NA);
		}
	}
}
