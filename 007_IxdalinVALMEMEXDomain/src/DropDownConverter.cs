using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Offers the localized texts of an options class (an <see cref="IEnumConverter"/>) in a
    /// property grid drop-down. Subclasses name the options class in ConverterType.
    /// </summary>
    public abstract class DropDownConverter : TypeConverter
    {
        /// <summary>
        /// The options class, which implements IEnumConverter and has a parameterless constructor.
        /// </summary>
        public abstract Type ConverterType { get; }

        /// <summary>
        /// The localized texts of every value of the options' enum, in enum order.
        /// </summary>
        public static List<string> GetValues(Type optionsType)
        {
            IEnumConverter converter = Activator.CreateInstance(optionsType) as IEnumConverter;
            List<string> values = new List<string>();

            foreach (Enum value in Enum.GetValues(converter.GetConvertingType()))
            {
                // Values below zero are names kept for lines of other versions, not choices.
                if (Convert.ToInt64(value) >= 0)
                {
                    values.Add(converter.ToString(value));
                }
            }

            return values;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(GetValues(ConverterType));
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Most properties shown this way are the string side of an enum property; an enum
                // property gets the value the text stands for.
                if (context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType.IsEnum)
                {
                    return (Activator.CreateInstance(ConverterType) as IEnumConverter).FromString((string)value);
                }
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum)
            {
                return (Activator.CreateInstance(ConverterType) as IEnumConverter).ToString((Enum)value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
