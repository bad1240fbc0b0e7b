using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Walk Test Advise Options - Supports Conversion for the Walk Test Advise Property.<br/>
	/// Used by <see cref="WalkTestAdviseConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between Walktest Advise as <see cref="WalkTestAdviseTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// Walk Test Advise localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class WalkTestAdviseOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from WalkTestAdviseTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// The value must be a WalkTestAdviseTypes member. This cast and GetConvertingType have
			// to name the same enum.
			return ConvertToString((WalkTestAdviseTypes)value);
		}

		/// <summary>
		/// Converting from string to WalkTestAdviseTypes.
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
			return typeof(WalkTestAdviseTypes);
		}

		/// <summary>
		/// Converting from WalkTestAdviseTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(WalkTestAdviseTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to WalkTestAdviseTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static WalkTestAdviseTypes ConvertFromString(string value)
		{
			// Unknown is handed to the lookup as its default. The options type, not
			// WalkTestAdviseTypes, is the second argument.
			return (WalkTestAdviseTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(WalkTestAdviseOptions), WalkTestAdviseTypes.Unknown);
		}
	}
}
