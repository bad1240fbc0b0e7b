using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for InputModeOptions
	/// </summary>
	public class InputModeOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter InputModeConverter to convert the 
		/// currently stored InputModeTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: InputModeTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on InputModeTypes properties.
			return InputModeOptions.ConvertToString((InputModeTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>InputModeTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to Short_Open.
			return (System.Enum) InputModeOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter InputModeConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			return typeof(InputModeTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the InputModeTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(InputModeTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a InputModeTypes.database value
		/// </summary>
		public static InputModeTypes ConvertFromString(string value)
		{
			// Short_Open is the fallback for unmatched text.
			return (InputModeTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(InputModeOptions), InputModeTypes.Short_Open);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for InputModeOptions
	/// </summary>
	internal class InputModeConverter : DropDownConverter
	{
		#region DropDownConverter Override Methods

		/// <summary>
		/// Provide the type of the converter itself. This is used to access static methods e.g.
		/// to provide a list of all displayable values.
		/// </summary>
		/// Value: -
		/// <returns>type of IEnumConverter derived converter class</returns>
		public  override Type ConverterType
		{
			// Names the IEnumConverter class used for the drop-down entries.
			get { return typeof(InputModeOptions); }
		}

		#endregion
	}
}
