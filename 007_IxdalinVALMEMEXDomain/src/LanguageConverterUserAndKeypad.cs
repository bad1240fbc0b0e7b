#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Property-grid converter for a single language value; it shows the language by its display
	/// string but offers no drop-down choices.
	/// </summary>
	class LanguageConverterUserAndKeypad : IxdalinTypeConverter
	{
		/// <summary>
		/// Converts the given value using the base converter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
		{
			return base.ConvertFrom(context, info, value);
		}

		/// <summary>
		/// Returns the string representation of a type object.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value == null)
			{
				return string.Empty;
			}
			// Any non-null value is cast to LanguageTypes, so only that enum type may reach this
			// converter.
			return LanguageOptions.ConvertToString((LanguageTypes)value);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// An empty list leaves the grid with no drop-down entries for this property.
			return new StandardValuesCollection(new List<object>());
		}
	}
}
