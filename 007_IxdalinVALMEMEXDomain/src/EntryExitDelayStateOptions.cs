using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Entry Exit Delay State Options - Supports Conversion for the Entry Exit Delay State Property.<br/>
	/// Used by <see cref="EntryExitDelayStateConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between EntryExitDelayState as <see cref="EntryExitDelayStateTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// EntryExitDelayState localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class EntryExitDelayStateOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from EntryExitDelayStateTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// The value must be an EntryExitDelayStateTypes member. This cast and
			// GetConvertingType have to name the same enum.
			return ConvertToString((EntryExitDelayStateTypes)value);
		}

		/// <summary>
		/// Converting from string to EntryExitDelayStateTypes.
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
			return typeof(EntryExitDelayStateTypes);
		}


		/// <summary>
		/// Converting from EntryExitDelayStateTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(EntryExitDelayStateTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to EntryExitDelayStateTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static EntryExitDelayStateTypes ConvertFromString(string value)
		{
			// None is handed to the lookup as its default. The options type, not
			// EntryExitDelayStateTypes, is the second argument.
			return (EntryExitDelayStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EntryExitDelayStateOptions), EntryExitDelayStateTypes.None);
		}
	}
}
