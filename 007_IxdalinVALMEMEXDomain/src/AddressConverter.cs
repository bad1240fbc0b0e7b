using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Converts an Address to and from its line-separated string form.
	/// </summary>
    internal class AddressConverter : GlobalizedObjectConverter
	{
		///<summary>
		///Gets a value indicating whether this converter can
		///convert an object in the given source type to a string
		///using the specified context.
		///</summary>
		///<param name="context">A type descriptor context that can be used,
		///or null.</param>
		///<param name="sourceType">A Type that represents the
		///type you want to convert from.</param>
		///<returns>True if this converter can perform the conversion;
		///otherwise false.</returns>
		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(String);
		}

		///<summary>
		///Converts the specified value object to a string object.
		///</summary>		
		///<param name="context">A type descriptor context that can be used,
		///or null.</param>
		///<param name="info">Culture info object for the current culture</param>
		///<param name="value">The Object to convert.</param>
		///<returns>The converted value.</returns>
		///<exception cref="System.ArgumentNullException">The destinationType
		///parameter is null.</exception>
		///<exception cref="System.ArgumentException">The conversion cannot
		///be performed.</exception>
		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, Object value)
		{
			if (value is String)
			{
				try
				{
					// Lines are split on line feed (char 10) only. A carriage return left by CRLF
					// input is removed by the Trim calls that follow.
					String[] tokens = ((String)value).Split(Convert.ToChar(10));
					// Fields are taken by position: three address lines, then City, State,
					// PostalCode and Country. Missing or blank positions become empty strings,
					// never null, and lines after the seventh are ignored.
					Address newAddress = new Address();
					// Because of the Length checks, a short string such as "Main St\nSpringfield"
					// fills only the first two address lines and leaves the rest empty.
					if (tokens.Length >= 1 && !String.IsNullOrEmpty(tokens[0].Trim()))
					{
						newAddress.FirstAddressLine = tokens[0].Trim();
					}
					else
					{
						newAddress.FirstAddressLine = String.Empty;
					}

					if (tokens.Length >= 2 && !String.IsNullOrEmpty(tokens[1].Trim()))
					{
						newAddress.SecondAddressLine = tokens[1].Trim();
					}
					else
					{
						newAddress.SecondAddressLine = String.Empty;
					}

					if (tokens.Length >= 3 && !String.IsNullOrEmpty(tokens[2].Trim()))
					{
						newAddress.ThirdAddressLine = tokens[2].Trim();
					}
					else
					{
						newAddress.ThirdAddressLine = String.Empty;
					}

					if (tokens.Length >= 4 && !String.IsNullOrEmpty(tokens[3].Trim()))
					{
						newAddress.City = tokens[3].Trim();
					}
					else
					{
						newAddress.City = String.Empty;
					}

					if (tokens.Length >= 5 && !String.IsNullOrEmpty(tokens[4].Trim()))
					{
						newAddress.State = tokens[4].Trim();
					}
					else
					{
						newAddress.State = String.Empty;
					}

					if (tokens.Length >= 6 && !String.IsNullOrEmpty(tokens[5].Trim()))
					{
						newAddress.PostalCode = tokens[5].Trim();
					}
					else
					{
						newAddress.PostalCode = String.Empty;
					}

					if (tokens.Length >= 7 && !String.IsNullOrEmpty(tokens[6].Trim()))
					{
						newAddress.Country = tokens[6].Trim();
					}
					else
					{
						newAddress.Country = String.Empty;
					}

					return newAddress;
				}
				catch
				{
					// Any failure inside the parse is rethrown as ArgumentException naming the
					// input value.
					throw new ArgumentException(String.Format("Can not convert '{0}' to type Address", value));
				}
			}
			// Non-string values are passed to the base converter.
			return base.ConvertFrom(context, info, value);
		}

		///<summary>
		///Gets a value indicating whether this converter can convert the
		///object to the specified type using the specified context.
		///</summary>
		///<param name="context">A type descriptor context that can be used,
		/// or null.</param>
		/// <param name="destinationType">A Type that represents the type
		/// you want to convert to.</param>
		/// <returns>true if thiscConverter can perform the conversion; otherwise,
		/// false.</returns>
		public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return (destinationType == typeof(String));
		}

		/// <summary>
		/// Converts the specified value object to the specified type.
		/// </summary>
		/// <param name="context">A type descriptor context that can be used,
		///  or null.</param>
		///<param name="culture">Culture info object</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">he Type to convert the value parameter to.</param>
		/// <returns>The converted value.</returns>
		/// <exception cref="System.ArgumentNullException">The destinationType
		/// parameter is null.</exception>
		/// <exception cref="System.ArgumentException">The conversion cannot
		/// be performed.</exception>
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if ((destinationType == typeof(String)) && (value is Address))
			{
				// Converting to a string depends on Address.ToString, which ConvertFrom expects to
				// produce the same line-feed-separated field order.
				return value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

}
