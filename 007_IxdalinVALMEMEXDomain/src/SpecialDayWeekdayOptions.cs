/*
 * Converts SpecialDayWeekdayTypes to and from globalized display text, and from the framework's
 * DayOfWeek and from WeekdayTypes, and names this options type for a drop-down property converter.
 * Display text goes through the resource lookup, DayOfWeek by numeric value, and WeekdayTypes by
 * an explicit member-by-member mapping.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class SpecialDayWeekdayOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((SpecialDayWeekdayTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(SpecialDayWeekdayTypes);
        }

        public static string ConvertToString(SpecialDayWeekdayTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static SpecialDayWeekdayTypes ConvertFromString(string value)
        {
            return (SpecialDayWeekdayTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SpecialDayWeekdayOptions), SpecialDayWeekdayTypes.Sunday);
        }

        public static SpecialDayWeekdayTypes ConvertFromDayOfWeek(DayOfWeek value)
        {
            // DayOfWeek runs from Sunday 0 to Saturday 6 and GetValues returns it in that order,
            // so the lookup gives back the input; the cast then yields the SpecialDayWeekdayTypes
            // member with the same number, e.g. Tuesday (2) maps to the member whose value is 2.
            return (SpecialDayWeekdayTypes)Enum.GetValues(typeof(DayOfWeek)).GetValue((int)value);
        }
        public static SpecialDayWeekdayTypes ConvertFromWeekday(WeekdayTypes value)
        {
            SpecialDayWeekdayTypes returnValue = SpecialDayWeekdayTypes.Sunday;
            // Each of the seven WeekdayTypes members maps by name to the matching full day.
            switch (value)
            {
                case WeekdayTypes.Sun:
                    returnValue = SpecialDayWeekdayTypes.Sunday;
                    break;
                case WeekdayTypes.Mon:
                    returnValue = SpecialDayWeekdayTypes.Monday;
                    break;
                case WeekdayTypes.Tue:
                    returnValue = SpecialDayWeekdayTypes.Tuesday;
                    break;
                case WeekdayTypes.Wed:
                    returnValue = SpecialDayWeekdayTypes.Wednesday;
                    break;
                case WeekdayTypes.Thu:
                    returnValue = SpecialDayWeekdayTypes.Thursday;
                    break;
                case WeekdayTypes.Fri:
                    returnValue = SpecialDayWeekdayTypes.Friday;
                    break;
                case WeekdayTypes.Sat:
                    returnValue = SpecialDayWeekdayTypes.Saturday;
                    break;
                // A value outside the seven, such as a cast number, throws ApplicationException
                // naming it rather than returning Sunday.
                default:
                    throw new ApplicationException(string.Format("Unknown WeekdayType: {0}", value));
            }
            return returnValue;
        }
    }

    class SpecialDayWeekdayConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(SpecialDayWeekdayOptions);
            }
        }
    }                               
}
