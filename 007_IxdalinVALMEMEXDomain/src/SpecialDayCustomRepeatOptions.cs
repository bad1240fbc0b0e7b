/*
 * Converts SpecialDayCustomRepeatTypes between enum values and globalized display text, both
 * through the IEnumConverter instance members, which only cast and forward, and through static
 * helpers; the converter class names this options type for a drop-down property editor.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class SpecialDayCustomRepeatOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((SpecialDayCustomRepeatTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(SpecialDayCustomRepeatTypes);
        }

        public static string ConvertToString(SpecialDayCustomRepeatTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static SpecialDayCustomRepeatTypes ConvertFromString(string value)
        {
            // Passes the text, this options type and ByDay to the resource lookup; the cast
            // assumes a SpecialDayCustomRepeatTypes member comes back.
            return (SpecialDayCustomRepeatTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(SpecialDayCustomRepeatOptions), SpecialDayCustomRepeatTypes.ByDay);
        }
    }

    class SpecialDayCustomRepeatConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(SpecialDayCustomRepeatOptions);
            }
        }
    }                               
}
