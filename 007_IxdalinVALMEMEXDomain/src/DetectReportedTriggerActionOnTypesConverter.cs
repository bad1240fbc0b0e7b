using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Converter class for the TriggerActionDropDown in the Detect device.
	/// This class belongs to the TypeConverter "world" for the PropertyGrid.
	/// </summary>
	internal class DetectReportedTriggerActionOnTypesConverter : DropDownConverter
	{
		/// <summary>
		/// Gets type
		/// </summary>
		public override Type ConverterType
		{
			get
			{
				// Points the drop-down at the options class, which supplies the localized texts of
				// the enum.
				return (typeof(DetectReportedTriggerActionOnTypesOptions));
			}
		}
	}
}
