using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Ready To Arm Behavior Options - Supports Conversion for the Ready To Arm Behavior Property.<br/>
	/// Used by <see cref="ReadyToArmBehaviorConverter"/> for drop-down selection in the Property Grid.<br/>
	/// Supports two way conversion between ReadyToArmBehavior as <see cref="ReadyToArmBehaviorTypes"/> with localized values
	/// to string literals and back for persistence convenience (i.e., one way functionality).<br/>
	/// ReadyToArmBehavior localized values are handled in the VALMEMEX.Resource.<see cref="VALMEMEXResource.resx"/> locale dependent file.<br/>
	/// Supports unlocalized literals if the current locale has any issues.
	/// </summary>
	/// <seealso cref="SmartPropertyGrid.IEnumConverter" />
	public class ReadyToArmBehaviorOptions : IEnumConverter
	{
		/// <summary>
		/// Converting from ReadyToArmBehaviorTypes to string.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public string ToString(Enum value)
		{
			// Casts to ReadyToArmBehaviorTypes, the type GetConvertingType reports, before looking
			// up the localized text.
			return ConvertToString((ReadyToArmBehaviorTypes)value);
		}

		/// <summary>
		/// Converting from string to ReadyToArmBehaviorTypes.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public Enum FromString(string value)
		{
			// The grid receives the boxed ReadyToArmBehaviorTypes value resolved from the
			// displayed text.
			return ConvertFromString(value);
		}

		/// <summary>
		/// Gets the converting type.
		/// </summary>
		/// <returns></returns>
		public Type GetConvertingType()
		{
			return typeof(ReadyToArmBehaviorTypes);
		}

		/// <summary>
		/// Converting from ReadyToArmBehaviorTypes to string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToString(ReadyToArmBehaviorTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// Converting from string to ReadyToArmBehaviorTypes.
		/// </summary>
		/// <param name="value">The localized literal for <paramref name="value"/>.</param>
		/// <returns></returns>
		public static ReadyToArmBehaviorTypes ConvertFromString(string value)
		{
			// Default is handed to the lookup as its default value. The options type is passed as
			// the second argument rather than the enum type.
			return (ReadyToArmBehaviorTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ReadyToArmBehaviorOptions), ReadyToArmBehaviorTypes.Default);
		}
	}
}
