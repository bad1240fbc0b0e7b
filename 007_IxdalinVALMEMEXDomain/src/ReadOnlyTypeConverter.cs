/*
 * Type converter that reports it cannot convert from any type, so editors that check
 * CanConvertFrom treat the value as not editable from text, while conversion to other forms keeps
 * the default behaviour.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    class ReadOnlyTypeConverter : TypeConverter
    {
        /// <summary>
        /// Convert from is false, through out any type
        /// </summary>
        /// <param name="context"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type t)
        {
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, 
            CultureInfo info, object value)
        {
            // The base TypeConverter implementation throws NotSupportedException for ordinary
            // values.
            return base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            CultureInfo culture, object value, Type destType)
        {
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
