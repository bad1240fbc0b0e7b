/*
 * Converts ActivityCategoryTypes values to and from globalized display text and names this options
 * class for a drop-down property converter. The IEnumConverter instance members only cast and
 * forward to the static helpers, so both routes give the same text.
 */
using System;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ActivityCategoryOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((ActivityCategoryTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(ActivityCategoryTypes);
        }

        public static string ConvertToString(ActivityCategoryTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static ActivityCategoryTypes ConvertFromString(string value)
        {
            // Passes the text, this options type and Unknown to the resource lookup; the cast
            // assumes an ActivityCategoryTypes member comes back.
            return (ActivityCategoryTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ActivityCategoryOptions), ActivityCategoryTypes.Unknown);
        }
    }

    class ActivityCategoryConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(ActivityCategoryOptions);
            }
        }
    }
}
