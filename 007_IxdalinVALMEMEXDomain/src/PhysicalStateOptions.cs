using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Physical State Options - Supports Conversion for the Physical State Property.<br/>
	/// Used by <see cref="PhysicalStateConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between PhysicalState as <see cref="PhysicalStateTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// PhysicalState localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class PhysicalStateOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from PhysicalStateTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// The value must be a PhysicalStateTypes member. This cast and GetConvertingType have
			// to name the same enum.
			return ConvertToString((PhysicalStateTypes)value);
		}

		/// <summary>
		/// Converting from string to PhysicalStateTypes.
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
			return typeof(PhysicalStateTypes);
		}

		/// <summary>
		/// Converting from PhysicalStateTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(PhysicalStateTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to PhysicalStateTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static PhysicalStateTypes ConvertFromString(string value)
		{
			// NA is handed to the lookup as its default. The options type, not PhysicalStateTypes,
			// is the second argument.
			return (PhysicalStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(PhysicalStateOptions), PhysicalStateTypes.NA);
		}
	}
}
