using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for FireHighMediumLowSensitivityOptions
	/// </summary>
	public class FireHighMediumLowSensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter FireHighMediumLowSensitivityConverter to convert the 
		/// currently stored FireHighMediumLowSensitivityTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: FireHighMediumLowSensitivityTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on FireHighMediumLowSensitivityTypes properties.
			return FireHighMediumLowSensitivityOptions.ConvertToString((FireHighMediumLowSensitivityTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>FireHighMediumLowSensitivityTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to Medium.
			return (System.Enum) FireHighMediumLowSensitivityOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter FireHighMediumLowSensitivityConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			// This type decides which enum's values fill the drop-down, so it must agree with the
			// cast in ToString.
			return typeof(FireHighMediumLowSensitivityTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the FireHighMediumLowSensitivityTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(FireHighMediumLowSensitivityTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back in FromString.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a FireHighMediumLowSensitivityTypes.database value
		/// </summary>
		public static FireHighMediumLowSensitivityTypes ConvertFromString(string value)
		{
			// Medium is the fallback for unmatched text, so a missing translation selects Medium
			// rather than raising an error.
			return (FireHighMediumLowSensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(FireHighMediumLowSensitivityOptions), FireHighMediumLowSensitivityTypes.Medium);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for FireHighMediumLowSensitivityOptions
	/// </summary>
	internal class FireHighMediumLowSensitivityConverter : DropDownConverter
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
			get { return typeof(FireHighMediumLowSensitivityOptions); }
		}

		#endregion
	}
}
