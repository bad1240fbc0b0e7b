/*
 * Maps IR-210 sensitivity enum values to and from localized display strings through
 * GlobalizedResourceManager, and offers that mapping to the property grid as a drop-down. The
 * IEnumConverter instance methods pass through to the static pair, and the converter class only
 * names which options class to use.
 */
using System;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	#region IR-210 Sensitivity Enumerations
	
	public class IR210SensitivityOptions : IEnumConverter
	{
		#region ISDLEnumConverter Members

		public string ToString(Enum value)
		{
			return ConvertToString((IR210SensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(IR210SensitivityTypes);
		}

		#endregion

        public static string ConvertToString(IR210SensitivityTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		public static IR210SensitivityTypes ConvertFromString(string value)
		{
		    IR210SensitivityTypes defaultString = IR210SensitivityTypes.Medium;
            // Medium is passed to the lookup as the fallback value, together with this options
            // type.
            return (IR210SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IR210SensitivityOptions), defaultString);
		}
	}

	internal class IR210SensitivityConverter : DropDownConverter
	{
		public override Type ConverterType
		{
			get
			{
				return typeof(IR210SensitivityOptions);
			}
		}
	}

    #endregion
}
