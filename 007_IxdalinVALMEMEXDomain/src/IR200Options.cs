/*
 * Maps IR-200 sensitivity enum values to and from localized display strings through
 * GlobalizedResourceManager, and offers that mapping to the property grid as a drop-down. The
 * IEnumConverter instance methods pass through to the static pair, and the converter class only
 * names which options class to use.
 */
using System;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	#region IR-200 Sensitivity Enumerations
	
	public class IR200SensitivityOptions : IEnumConverter
	{
		#region ISDLEnumConverter Members

		public string ToString(Enum value)
		{
			return ConvertToString((IR200SensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(IR200SensitivityTypes);
		}

		#endregion

        public static string ConvertToString(IR200SensitivityTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		public static IR200SensitivityTypes ConvertFromString(string value)
		{
		    IR200SensitivityTypes defaultString = IR200SensitivityTypes.Medium;
            // Medium is passed to the lookup as the fallback value, together with this options
            // type.
            return (IR200SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IR200SensitivityOptions), defaultString);
		}
	}

	internal class IR200SensitivityConverter : DropDownConverter
	{
		public override Type ConverterType
		{
			get
			{
				return typeof(IR200SensitivityOptions);
			}
		}
	}

    #endregion
}
