/*
 * Converts SpecialDayWeekdayInstanceTypes to and from globalized display text and to and from
 * integers, and names this options type for a drop-down property converter.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class SpecialDayWeekdayInstanceOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((SpecialDayWeekdayInstanceTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(SpecialDayWeekdayInstanceTypes);
        }

        public static string ConvertToString(SpecialDayWeekdayInstanceTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static SpecialDayWeekdayInstanceTypes ConvertFromString(string value)
        {
            return (SpecialDayWeekdayInstanceTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SpecialDayWeekdayInstanceOptions), SpecialDayWeekdayInstanceTypes.First);
        }

        public static int ConvertToInt(SpecialDayWeekdayInstanceTypes value)
        {
            return (int)value;
        }
        /// <summary>
        /// Treats the number as a zero-based position among the members sorted by value, with no
        /// guard: 0 selects the first member, 1 the second, and a negative number or one at or past
        /// the member count makes Array.GetValue throw IndexOutOfRangeException. It reverses
        /// ConvertToInt only when the members are numbered 0, 1, 2 and so on.
        /// </summary>
        public static SpecialDayWeekdayInstanceTypes ConvertFromInt(int value)
        {
            return (SpecialDayWeekdayInstanceTypes)Enum.GetValues(typeof(SpecialDayWeekdayInstanceTypes)).GetValue(value);
        }

    }

    class SpecialDayWeekdayInstanceConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(SpecialDayWeekdayInstanceOptions);
            }
        }
    }                               
}
