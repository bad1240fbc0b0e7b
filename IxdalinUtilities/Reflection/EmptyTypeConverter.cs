using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.Utilities.Reflection
{
    /// <summary>
    /// Shows a property's value as empty text, so the grid row only carries its title.
    /// </summary>
    public class EmptyTypeConverter : TypeConverter
    {
        /// <summary>
        /// Converts any value to an empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
