using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Converts YesNoTypes values to and from culture sensitive strings.
	/// </summary>
	public class YesNoOptions : IEnumConverter
	{
		#region IEnumConverter Members

		///<summary>
		/// Return the culture sensitive string value of the enum.
		///</summary>
		///<param name="value">The value that we would like to convert.</param>
		public string ToString( Enum value )
		{
			// The cast throws InvalidCastException when value is not a YesNoTypes value.
			return ConvertToString( (YesNoTypes)value );
		}

		/// <summary>
		/// Converts the culture sensitive string value back to its enum value.
		/// </summary>
		/// <param name="value">The string we would like to parse into our enum.</param>
		public Enum FromString( string value )
		{
			return ConvertFromString( value );
		}

		/// <summary>
		/// Returns the enum type that this converter converts to/from.
		/// </summary>
		public Type GetConvertingType()
		{		
			return typeof(YesNoTypes);
		}

		/// <summary>
		/// Converts the YesNoTypes value to a culture sensitive string.
		/// </summary>
		public static string ConvertToString( YesNoTypes value )
		{
			return GlobalizedResourceManager.GetEnumString( value );
		}

		/// <summary>
		/// Converts a culture sensitive string to the proper YesNoTypes value.
		/// </summary>
		public static YesNoTypes ConvertFromString( string value )
		{
			// Any string that does not match a localized Yes or No value falls back to No, so
			// unknown or empty input never throws.
			return (YesNoTypes) GlobalizedResourceManager.GetEnumFromString( value, typeof(YesNoOptions), YesNoTypes.No );
		}
		#endregion
	}

	/// <summary>
	/// YesNoConverter is used to display YesNoTypes values in the
	/// property grid, using YesNoOptions for the culture sensitive strings.
	/// </summary>
	internal class YesNoConverter : DropDownConverter
	{
		/// <summary>
		/// Return the intenal converter type.
		/// </summary>
		public override Type ConverterType
		{
			get
			{
				// The drop-down takes its choices and their text from YesNoOptions, so the grid
				// shows the same localized strings as ConvertToString.
				return typeof(YesNoOptions);
			}
		}
	}
}
