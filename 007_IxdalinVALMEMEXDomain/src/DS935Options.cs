/*
 * Maps DS935 sensitivity enum values to and from localized display strings through
 * GlobalizedResourceManager, and offers that mapping to the property grid as a drop-down. The
 * IEnumConverter instance methods cast their argument and pass it to the static pair. The
 * converter class only names which options class to use.
 */
using System;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	#region DS935 Sensitivity Enumerations
	
	public class DS935SensitivityOptions : IEnumConverter
	{
		#region ISDLEnumConverter Members

		public string ToString(Enum value)
		{
            return ConvertToString((DS935SensitivityTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
            return typeof(DS935SensitivityTypes);
		}

        #endregion

        public static string ConvertToString(DS935SensitivityTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

        public static DS935SensitivityTypes ConvertFromString(string value)
		{
            DS935SensitivityTypes defaultString = DS935SensitivityTypes.Standard;
            // Standard is passed to the lookup as the fallback value, together with this options
            // type.
            return (DS935SensitivityTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(DS935SensitivityOptions), defaultString);
		}
	}

	internal class DS935SensitivityConverter : DropDownConverter
	{
		public override Type ConverterType
		{
			get
			{
                return typeof(DS935SensitivityOptions);
			}
		}
	}

    #endregion
}
