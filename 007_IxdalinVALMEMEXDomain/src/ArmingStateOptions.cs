/*
 * Gives ArmingStateTypes the same drop-down handling: ArmingStateConverter points the property
 * grid at ArmingStateOptions, whose instance methods cast and forward to static helpers that call
 * GlobalizedResourceManager.
 */
using System;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
	internal class ArmingStateConverter : DropDownConverter
	{
		public override Type ConverterType => typeof(ArmingStateOptions);
	}

	public class ArmingStateOptions : IEnumConverter
	{
		public string ToString(Enum value)
		{
			return ConvertToString((ArmingStateTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(ArmingStateTypes);
		}


		public static string ConvertToString(ArmingStateTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}


		public static ArmingStateTypes ConvertFromString(string value)
		{
			// Along with the text, NotApplicable is passed here where the arming device condition
			// parse passes NotChecked.
			return (ArmingStateTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ArmingStateOptions), ArmingStateTypes.NotApplicable);
		}
	}
}
