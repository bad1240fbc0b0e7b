/*
 * Converts SpecialDayRangeOfOccurenceTypes between enum values and globalized display text, both
 * through the IEnumConverter instance members, which only cast and forward, and through static
 * helpers; the converter class names this options type for a drop-down property editor.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class SpecialDayRangeOfOccurenceOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((SpecialDayRangeOfOccurenceTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(SpecialDayRangeOfOccurenceTypes);
        }

        public static string ConvertToString(SpecialDayRangeOfOccurenceTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static SpecialDayRangeOfOccurenceTypes ConvertFromString(string value)
        {
            // Passes the text, this options type and NoEndDate to the resource lookup; the cast
            // assumes a SpecialDayRangeOfOccurenceTypes member comes back.
            return (SpecialDayRangeOfOccurenceTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SpecialDayRangeOfOccurenceOptions), SpecialDayRangeOfOccurenceTypes.NoEndDate);
        }
    }

    class SpecialDayRangeOfOccurenceConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(SpecialDayRangeOfOccurenceOptions);
            }
        }
    }                               
}
