/*
 * Converts MonthTypes to and from globalized display text and to and from integers, and names this
 * options type for a drop-down property converter.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class MonthOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((MonthTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(MonthTypes);
        }

        public static string ConvertToString(MonthTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static MonthTypes ConvertFromString(string value)
        {
            return (MonthTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(MonthOptions), MonthTypes.January);
        }

        /// <summary>
        /// Returns the member's underlying value, not its position.
        /// </summary>
        public static int ConvertToInt(MonthTypes value)
        {
            return (int)value;
        }

        /// <summary>
        /// Treats the number as a one-based position among the members sorted by value: 3 selects
        /// index 2, the third member. Zero or negative gives January, and a number above the member
        /// count makes Array.GetValue throw IndexOutOfRangeException.
        /// </summary>
        public static MonthTypes ConvertFromInt(int value)
        {
            if (value >= 1)
            {
                return (MonthTypes)Enum.GetValues(typeof(MonthTypes)).GetValue(value-1);
            }
            else
            {
                return MonthTypes.January;
            }
        }
    }

    class MonthConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(MonthOptions);
            }
        }
    }                               
}
