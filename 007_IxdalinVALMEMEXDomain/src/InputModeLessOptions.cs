using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for InputModeLessOptions
	/// </summary>
	public class InputModeLessOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter InputModeLessConverter to convert the 
		/// currently stored InputModeLessTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: InputModeLessTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on InputModeLessTypes properties.
			return InputModeLessOptions.ConvertToString((InputModeLessTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>InputModeLessTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to Short_Open.
			return (System.Enum) InputModeLessOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter InputModeLessConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			return typeof(InputModeLessTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the InputModeLessTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(InputModeLessTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a InputModeLessTypes.database value
		/// </summary>
		public static InputModeLessTypes ConvertFromString(string value)
		{
			// Short_Open is the fallback for unmatched text, the same default InputModeOptions
			// uses.
			return (InputModeLessTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(InputModeLessOptions), InputModeLessTypes.Short_Open);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for InputModeLessOptions
	/// </summary>
	internal class InputModeLessConverter : DropDownConverter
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
			get { return typeof(InputModeLessOptions); }
		}

		#endregion
	}
}
