/*
 * Shows a list of time intervals in a property grid as a localized count of the entries whose
 * IsSet is true, and hands every other conversion to CollectionConverter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class DayModelCollectionConverter : CollectionConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if ((value is List<TimeInterval>) && (destinationType == typeof(string)))
            {
                // Example: three intervals with only the first two set format the resource text
                // with 2; an empty list gives 0.
                uint setCount = 0;
                foreach (TimeInterval ti in value as List<TimeInterval>)
                {
                    if (ti.IsSet) setCount++;
                }
                return string.Format(GlobalizedResourceManager.GetString("DayModelCollectionCount"), setCount);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
