using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for MAGT400SensitivityOptions
	/// </summary>
	public class MAGT400SensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter MAGT400SensitivityConverter to convert the 
		/// currently stored MAGT400SensitivityTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: MAGT400SensitivityTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on MAGT400SensitivityTypes properties.
			return MAGT400SensitivityOptions.ConvertToString((MAGT400SensitivityTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>MAGT400SensitivityTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to
			// TemperatureRangeA2R.
			return (System.Enum) MAGT400SensitivityOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter MAGT400SensitivityConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			return typeof(MAGT400SensitivityTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the MAGT400SensitivityTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(MAGT400SensitivityTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a MAGT400SensitivityTypes.database value
		/// </summary>
		public static MAGT400SensitivityTypes ConvertFromString(string value)
		{
			// TemperatureRangeA2R is the fallback for unmatched text, so a missing translation
			// selects it silently.
			return (MAGT400SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(MAGT400SensitivityOptions), MAGT400SensitivityTypes.TemperatureRangeA2R);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for MAGT400SensitivityOptions
	/// </summary>
	internal class MAGT400SensitivityConverter : DropDownConverter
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
			get { return typeof(MAGT400SensitivityOptions); }
		}

		#endregion
	}
}
