using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Power Supply Attached To Converter
    /// </summary>
    /// <seealso cref="Ixdalin.VALMEMEX.Domain.IxdalinTypeConverter" />
    internal class PowerSupplyConverter : IxdalinTypeConverter
	{
        /// <summary>
        /// Converts from.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="info">The information.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
		{
			if (value is string)
			{
				// Text is matched against each connected supply's ToString. No match gives null,
				// the same value as the blank entry.
				return ValmemexSession.CurrentPanel.GetConnectedPowerSupplyList().Find(d => d.ToString() == value.ToString());
			}
			return base.ConvertFrom(context, info, value);
		}

        /// <summary>
        /// Converts to.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if(destinationType == typeof(string) && value == null)
            {
                // The null choice that heads the drop-down shows as an empty string.
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> containing a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A leading null lets the user choose no power supply. The rest is read from the
            // current panel on every call, so the list follows its present connections.
            List<object> list = new List<object> { null };
            foreach(Device  device in ValmemexSession.CurrentPanel.GetConnectedPowerSupplyList())
            {
                list.Add(device);
            }
            return new TypeConverter.StandardValuesCollection(list);
        }
	}
}
