using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Base of the converters that offer objects of the panel in a property grid drop-down:
    /// subclasses give the choices in GetStandardValues and map the chosen text back in
    /// ConvertFrom. The objects show as their ToString.
    /// </summary>
    internal class IxdalinTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
