using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for FAPOT420SensitivityOptions
	/// </summary>
	public class FAPOT420SensitivityOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter FAPOT420SensitivityConverter to convert the 
		/// currently stored FAPOT420SensitivityTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: FAPOT420SensitivityTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException if the grid hands over an enum of another type,
			// so this converter must only be attached to FAPOT420SensitivityTypes properties.
			return FAPOT420SensitivityOptions.ConvertToString((FAPOT420SensitivityTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>FAPOT420SensitivityTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Display text that matches no entry does not throw; ConvertFromString falls back to
			// OfficeDayMode.
			return (System.Enum) FAPOT420SensitivityOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter FAPOT420SensitivityConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			// This type tells the grid which enum's values to list in the drop-down, so it must
			// match the cast in ToString.
			return typeof(FAPOT420SensitivityTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the FAPOT420SensitivityTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(FAPOT420SensitivityTypes value)
		{
			// Every enum member needs a resource entry here, because the drop-down shows this text
			// as is and FromString must be able to match it back.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a FAPOT420SensitivityTypes.database value
		/// </summary>
		public static FAPOT420SensitivityTypes ConvertFromString(string value)
		{
			// OfficeDayMode is the fallback for unmatched text, so a missing or changed
			// translation silently selects OfficeDayMode instead of failing.
			return (FAPOT420SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(FAPOT420SensitivityOptions), FAPOT420SensitivityTypes.OfficeDayMode);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for FAPOT420SensitivityOptions
	/// </summary>
	internal class FAPOT420SensitivityConverter : DropDownConverter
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
			// Names the IEnumConverter class whose methods build and parse the drop-down entries.
			get { return typeof(FAPOT420SensitivityOptions); }
		}

		#endregion
	}
}
