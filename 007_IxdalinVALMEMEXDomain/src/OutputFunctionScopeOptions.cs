using System;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// <para>Options for the scope of the output function.</para>
	/// </summary>
	public class OutputFunctionScopeOptions: IEnumConverter
	{
		#region IEnumConverter Members

		/// <summary>
		/// <para>Converts an enum into a user friendly string representation.</para>
		/// </summary>
		/// <param name="value">The enum that will be converted into a string</param>
		/// <returns>The user friendly string representation of the enum value</returns>
		public String ToString( Enum value )
		{
			return OutputFunctionScopeOptions.ConvertToString( ( OutputFunctionScopeTypes ) value );
		}

		/// <summary>
		/// <para>Converts a string into it's enum value.</para>
		/// </summary>
		/// <param name="value">The string representation of the enum value</param>
		/// <returns>The enum value of the string</returns>
		public Enum FromString( String value )
		{
			return OutputFunctionScopeOptions.ConvertFromString( value );
		}

		public Type GetConvertingType()
		{
			return typeof( OutputFunctionScopeTypes );
		}

		/// <summary>
		/// <para>Converts an enum into a user friendly string representation.</para>
		/// </summary>
		/// <param name="value">The enum that will be converted into a string</param>
		/// <returns>The user friendly string representation of the enum value</returns>
		public static String ConvertToString( OutputFunctionScopeTypes value )
		{
			return GlobalizedResourceManager.GetEnumString( value );
		}

		/// <summary>
		/// <para>Converts a string into it's enum value.</para>
		/// </summary>
		/// <param name="value">The string representation of the enum value</param>
		/// <returns>The enum value of the string</returns>
		public static OutputFunctionScopeTypes ConvertFromString( String value )
		{
			// Text that cannot be recognized falls back to PanelWide.
			return ( OutputFunctionScopeTypes ) GlobalizedResourceManager.GetEnumFromString( value, typeof( OutputFunctionScopeOptions ), OutputFunctionScopeTypes.PanelWide );
		}

		#endregion
	}
}
