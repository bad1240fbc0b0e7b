/*
 * Converts onboard point types in two directions: to and from localized display strings through
 * GlobalizedResourceManager, and to and from fixed configuration switch strings. The
 * IEnumConverter methods pass through to the static display-string pair. OnboardPointTypeConverter
 * hands this class to the property grid's drop-down.
 */
using System;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;


namespace Ixdalin.VALMEMEX.Domain
{
	#region Onboard Point Options
	public class OnboardPointTypeOptions : IEnumConverter
	{
        /// <summary>
        /// ConvertToConfigString and ConvertFromConfigString share these two constants, which lets
        /// a value survive a round trip.
        /// </summary>
        private const String THREE_STATE_12K = "TBL_3STATE_12K1";
        private const String FOUR_STATE_12K = "TBL_4STATE_12K1_12K1";
        #region IEnumConverter Members

        public string ToString(Enum value)
		{
			return ConvertToString((OnboardPointTypes)value);
		}

		public Enum FromString(string value)
		{
			return ConvertFromString(value);
		}

		public Type GetConvertingType()
		{
			return typeof(OnboardPointTypes);
		}

		#endregion

		public static string ConvertToString(OnboardPointTypes value)
		{
			return GlobalizedResourceManager.GetEnumString(value);
		}

		public static OnboardPointTypes ConvertFromString(string value)
		{
			OnboardPointTypes defaultString = OnboardPointTypes.ThreeState12K;
			// ThreeState12K is passed to the lookup as the fallback value.
			return (OnboardPointTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(OnboardPointTypeOptions), defaultString);
		}

        /// <summary>
        /// Convert the point type to the config switch.
        /// </summary>
        /// <param name="value">The point type.</param>
        /// <returns>The switch config value.</returns>
        public static String ConvertToConfigString(OnboardPointTypes value)
        {
            switch (value)
            {
                case OnboardPointTypes.ThreeState12K:
                    return THREE_STATE_12K;
                case OnboardPointTypes.FourState12K:
                    return FOUR_STATE_12K;
                // Any other value is written as the three-state string, so reading it back yields
                // ThreeState12K rather than the original value.
                default:
                    return THREE_STATE_12K;
            }
        }

        /// <summary>
        /// Convert the config string to a point type.
        /// </summary>
        /// <param name="value">The configuration string.</param>
        /// <returns>The onboard point type.</returns>
        public static OnboardPointTypes ConvertFromConfigString(String value)
        {
            // Matching is exact and case-sensitive, so a null or unknown string falls to the
            // default and becomes ThreeState12K.
            switch (value)
            {
                case THREE_STATE_12K:
                    return OnboardPointTypes.ThreeState12K;
                case FOUR_STATE_12K:
                    return OnboardPointTypes.FourState12K;
                default:
                    return OnboardPointTypes.ThreeState12K;
            }
        }
	}

	internal class OnboardPointTypeConverter : DropDownConverter
	{
		public override Type ConverterType
		{
			get
			{
				return typeof(OnboardPointTypeOptions);
			}
		}
	}
	#endregion
}
