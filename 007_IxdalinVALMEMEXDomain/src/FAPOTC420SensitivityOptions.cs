using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for FAPOTC420SensitivityOptions
	/// </summary>
	public class FAPOTC420SensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter FAPOTC420SensitivityConverter to convert the 
		/// currently stored FAPOTC420SensitivityTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: FAPOTC420SensitivityTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on FAPOTC420SensitivityTypes properties.
			return FAPOTC420SensitivityOptions.ConvertToString((FAPOTC420SensitivityTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>FAPOTC420SensitivityTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to Theater.
			return (System.Enum) FAPOTC420SensitivityOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter FAPOTC420SensitivityConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			// This type decides which enum's values fill the drop-down, so it must agree with the
			// cast in ToString.
			return typeof(FAPOTC420SensitivityTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the FAPOTC420SensitivityTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(FAPOTC420SensitivityTypes value)
		{
			// Each enum member needs a resource entry, because this text is shown unchanged in the
			// drop-down and must parse back in FromString.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a FAPOTC420SensitivityTypes.database value
		/// </summary>
		public static FAPOTC420SensitivityTypes ConvertFromString(string value)
		{
			// Theater is the fallback for unmatched text, so a missing translation quietly becomes
			// Theater rather than an error.
			return (FAPOTC420SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(FAPOTC420SensitivityOptions), FAPOTC420SensitivityTypes.Theater);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for FAPOTC420SensitivityOptions
	/// </summary>
	internal class FAPOTC420SensitivityConverter : DropDownConverter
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
			// Names the IEnumConverter class used to build and parse the drop-down entries.
			get { return typeof(FAPOTC420SensitivityOptions); }
		}

		#endregion
	}
}
