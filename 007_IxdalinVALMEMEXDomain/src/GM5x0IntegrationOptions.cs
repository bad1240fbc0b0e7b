/*
 * Converts GM5x0 integration enum values to and from localized strings through
 * GlobalizedResourceManager. It also supplies the drop-down converter that GM580Device uses for
 * UpIntegrationString and DownIntegrationString, and its interface methods pass through to the
 * static pair.
 */
using System;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	public class GM5x0IntegrationOptions : IEnumConverter
	{
		#region IEnumConverter Members

		public string ToString(Enum value)
		{
			return ConvertToString((GM5x0IntegrationTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(GM5x0IntegrationTypes);
		}

		#endregion

		public static string ConvertToString(GM5x0IntegrationTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		public static GM5x0IntegrationTypes ConvertFromString(string value)
		{
			GM5x0IntegrationTypes none = GM5x0IntegrationTypes.Standard;
			// Standard is passed to the lookup as the fallback value.
			return (GM5x0IntegrationTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(GM5x0IntegrationOptions), none);
		}
	}

	internal class GM5x0IntegrationConverter : DropDownConverter
	{
		public override Type ConverterType
		{
			get
			{
				return typeof(GM5x0IntegrationOptions);
			}
		}
	}
}
