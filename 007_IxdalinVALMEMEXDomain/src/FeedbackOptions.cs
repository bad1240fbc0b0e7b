using VisualHint.SmartPropertyGrid;
using System;
namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Enum Converter for FeedbackOptions
	/// </summary>
	public class FeedbackOptions : IEnumConverter
	{
		#region Implementation of IEnumConverter

		/// <summary>
		/// This method is used by the TypeConverter FeedbackConverter to convert the 
		/// currently stored FeedbackTypes.database enum values into a readable 
		/// and possibly international (e.g. localized) display string.
		/// Be aware, that this method is also called to provide the DropDownMenu 
        /// entries, as is, without any further DataValidator attached. This means, 
        /// your application will proved automatically, that this entry exists.
		/// </summary>
		/// Value: FeedbackTypes.database value
		/// <returns>localized display string</returns>
		public string  ToString(System.Enum  value)
		{
			// The cast throws InvalidCastException for an enum of another type, so this converter
			// belongs only on FeedbackTypes properties.
			return FeedbackOptions.ConvertToString((FeedbackTypes)value);
		}

		/// <summary>
		/// This method does the reverse operation of ToString.
		/// Value: localized display string, returned as ToString return value
		/// </summary>
		/// <returns>FeedbackTypes.database value</returns>
		public System.Enum  FromString(string   value)
		{
			// Unmatched display text does not throw; ConvertFromString falls back to Unmonitored.
			return (System.Enum) FeedbackOptions.ConvertFromString(value);
		}

		/// <summary>
		/// This method is used by the TypeConverter FeedbackConverter.
		/// Value: -
		/// </summary>
		/// <returns>the underlying database stored value type</returns>
		public Type  GetConvertingType()
		{
			return typeof(FeedbackTypes);
		}

		#endregion

		#region Convert Methods

		/// <summary>
		/// converts the FeedbackTypes.database value into a localized string. Be aware, that this method
		/// is also called to provide the DropDownMenu entries, as is, without any further DataValidator 
		/// attached. This means, your application will proved automatically, that this entry exists.
		/// </summary>
		public static string ConvertToString(FeedbackTypes value)
		{
			// Each member needs a resource entry, because the text is shown unchanged and must
			// parse back in FromString.
			return GlobalizedResourceManager.GetEnumString(value);
		}

		/// <summary>
		/// converts a string value, as returned from ConvertToString into a FeedbackTypes.database value
		/// </summary>
		public static FeedbackTypes ConvertFromString(string value)
		{
			// Unmonitored is the fallback for unmatched localized text.
			return (FeedbackTypes)GlobalizedResourceManager.GetEnumFromString(value,
				typeof(FeedbackOptions), FeedbackTypes.Unmonitored);
			
		}
		/// <summary>
		/// Unlike ConvertToString, this writes fixed, culture-independent names, so stored config
		/// reads the same under any UI language; any other value is written as "Unmonitored".
		/// </summary>
		public static string ConvertToConfigString(FeedbackTypes value)
		{
			switch (value)
			{
				case FeedbackTypes.Unmonitored:
                    return "Unmonitored";
				case FeedbackTypes.MonitoredWithAck:
                    return "MonitoredWithAck";
				default:
                    return "Unmonitored";
			}
		}
		/// <summary>
		/// Matching is exact and case-sensitive; null, empty or unknown text gives Unmonitored, so
		/// "monitoredwithack" would read back as Unmonitored.
		/// </summary>
		public static FeedbackTypes ConvertFromConfigString(string value)
		{
            switch (value)
            {
                case "Unmonitored":
                    return FeedbackTypes.Unmonitored;
                case "MonitoredWithAck":
                    return FeedbackTypes.MonitoredWithAck;
                default:
                    return FeedbackTypes.Unmonitored;
            }
        }

		#endregion
	}

	/// <summary>
	/// Type Converter for FeedbackOptions
	/// </summary>
	internal class FeedbackConverter : DropDownConverter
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
			get { return typeof(FeedbackOptions); }
		}

		#endregion
	}
}
