/*
 * Base collection converter that shows any IList as a count string instead of the default
 * collection text. ConvertTo handles only IList-to-string, formatting the CollectionCount resource
 * with the item count; every other conversion goes to CollectionConverter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class IxdalinCollectionConverter : CollectionConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((value is IList) && (destinationType == typeof(string)))
            {                
                return string.Format(GlobalizedResourceManager.GetString("CollectionCount"), ((IList)value).Count);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
