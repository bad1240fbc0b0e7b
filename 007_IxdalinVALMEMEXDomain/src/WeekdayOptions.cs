using System;

namespace Ixdalin.VALMEMEX.Domain {
    /// <summary>
    /// Enum converter class that provides values for the enum <see cref="WeekdayTypes"/>.
    /// </summary>
    public class WeekdayOptions : IEnumConverter {
        /// <summary>
        /// Implements IEnumConverter.ToString.
        /// </summary>
        public string ToString(Enum value) {
            // The cast throws InvalidCastException if the value is not a WeekdayTypes member.
            return WeekdayOptions.ConvertToString((WeekdayTypes)value);
        }

        /// <summary>
        /// Implements IEnumConverter.FromString.
        /// </summary>
        public Enum FromString(string value) {
            return WeekdayOptions.ConvertFromString(value);
        }

        /// <summary>
        /// Implements IEnumConverter.GetConvertingType.
        /// </summary>
        public Type GetConvertingType() {
            return typeof(WeekdayTypes);
        }

        /// <summary>
        /// Converts a <see cref="WeekdayTypes"/> value to the equivalent string value.
        /// </summary>
        public static string ConvertToString(WeekdayTypes value) {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string value to the equivalent <see cref="WeekdayTypes"/> value.
        /// </summary>
        public static WeekdayTypes ConvertFromString(string value) {
            // Text that matches no localized weekday name falls back to WeekdayTypes.Any rather
            // than failing.
            return (WeekdayTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(WeekdayOptions), WeekdayTypes.Any);
        }
    }

    /// <summary>
    /// Converter class for <see cref="WeekdayOptions"/>.
    /// </summary>
    internal class WeekdayConverter : DropDownConverter {
        /// <summary>
        /// Implements DropDownConverter.ConverterType.
        /// </summary>
        public override Type ConverterType {
            // The drop-down reads its entries from WeekdayOptions, not from the WeekdayTypes enum
            // directly.
            get { return typeof(WeekdayOptions); }
        }
    }
}
