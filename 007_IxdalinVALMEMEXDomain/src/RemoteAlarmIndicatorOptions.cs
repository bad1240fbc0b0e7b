using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for RemoteAlarmIndicatorOptions
	/// </summary>
	public class RemoteAlarmIndicatorOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter RemoteAlarmIndicatorConverter to convert the 
		/// currently stored RemoteAlarmIndicatorTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: RemoteAlarmIndicatorTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on RemoteAlarmIndicatorTypes properties.
			return RemoteAlarmIndicatorOptions.ConvertToString((RemoteAlarmIndicatorTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>RemoteAlarmIndicatorTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to None.
			return (System.Enum) RemoteAlarmIndicatorOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter RemoteAlarmIndicatorConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			return typeof(RemoteAlarmIndicatorTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the RemoteAlarmIndicatorTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(RemoteAlarmIndicatorTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a RemoteAlarmIndicatorTypes.database value
		/// </summary>
		public static RemoteAlarmIndicatorTypes ConvertFromString(string value)
		{
			// None is the fallback for unmatched text, so a bad translation clears the setting
			// instead of raising an error.
			return (RemoteAlarmIndicatorTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(RemoteAlarmIndicatorOptions), RemoteAlarmIndicatorTypes.None);
			
		}

		#endregion
	}

	/// <summary>
	/// Type Converter for RemoteAlarmIndicatorOptions
	/// </summary>
	internal class RemoteAlarmIndicatorConverter : DropDownConverter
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
			get { return typeof(RemoteAlarmIndicatorOptions); }
		}

		#endregion
	}
}
