/*
 * Lets a property grid offer ArmingDeviceConditionTypes values as a drop-down of localized text:
 * the converter names ArmingDeviceConditionOptions as its conversion type, and that class maps
 * each enum value to a resource string and back through GlobalizedResourceManager.
 */
using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	internal class ArmingDeviceConditionConverter : DropDownConverter
	{
		public override Type ConverterType => typeof(ArmingDeviceConditionOptions);
	}

	public class ArmingDeviceConditionOptions : IEnumConverter
	{
		public string ToString(Enum value)
		{
			return ConvertToString((ArmingDeviceConditionTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(ArmingDeviceConditionTypes);
		}


		public static string ConvertToString(ArmingDeviceConditionTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}


		public static ArmingDeviceConditionTypes ConvertFromString(string value)
		{
			// Along with the text, the options type and NotChecked are passed to
			// GetEnumFromString, and its result is cast back to ArmingDeviceConditionTypes.
			return (ArmingDeviceConditionTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ArmingDeviceConditionOptions), ArmingDeviceConditionTypes.NotChecked);
		}
	}
}
