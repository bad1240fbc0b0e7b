/*
 * Integer converter for property-grid display that writes positive numbers with an explicit plus
 * sign and replaces chosen values with localized text. The chosen values and their resource keys
 * come from the Int32ToStringAttribute on the edited property, read by reflection from the
 * instance's type. The drop-down list spans the Min to Max range of that property's validator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    class SignedInt32ToStringConverter : Int32ToStringConverter
    {
        /// <summary>
        /// Values and Conversions are parallel arrays, and the first index whose value matches
        /// picks the resource key. Otherwise the number is written with a sign: 5 gives "+5", 0
        /// gives "0" and -3 gives "-3". Other destination types or non-int values go to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value is int))
            {
                // Only the property's own attributes are read, with inherit set to false, and only
                // the first Int32ToStringAttribute is used.
                object[] attributes =
                    Ixdalin.Utilities.Reflection.Reflection.GetType(context.Instance).GetProperty(context.PropertyDescriptor.Name).GetCustomAttributes(typeof(Int32ToStringAttribute), false);
                if (attributes.Length > 0)
                {
                    Int32ToStringAttribute converter = attributes.GetValue(0) as Int32ToStringAttribute;
                    if (converter != null)
                    {
                        for (int i = 0; i < converter.Values.Length; i++)
                        {
                            if (converter.Values[i] == ((int)value))
                            {
                                return GlobalizedResourceManager.GetString(converter.Conversions[i]);
                            }
                        }
                    }
                }
                return String.Format("{0}{1}", ((int)value > 0 ? "+" : String.Empty), value);
            };
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Builds one entry per integer from the validator's Min to Max inclusive, named or signed
        /// as in ConvertTo. Example: Min -1 and Max 1, with 0 named, give "-1", the localized name,
        /// then "+1". Unless the property has both attributes and the validator is a min/max one,
        /// the list is empty.
        /// </summary>
        public override StandardValuesCollection  GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> valuesList = new List<string>();
            System.Reflection.PropertyInfo propInfo =
                Ixdalin.Utilities.Reflection.Reflection.GetType(context.Instance).GetProperty(context.PropertyDescriptor.Name);
            object[] converterAttrs =
                propInfo.GetCustomAttributes(typeof(Int32ToStringAttribute), false);
            if (converterAttrs.Length > 0)
            {
                Int32ToStringAttribute convAttr = converterAttrs.GetValue(0) as Int32ToStringAttribute;
                if (convAttr != null)
                {
                    object[] propValAttrs =
                        propInfo.GetCustomAttributes(typeof(VisualHint.SmartPropertyGrid.PropertyValidatorAttribute), false);
                    if (propValAttrs.Length > 0)
                    {
                        VisualHint.SmartPropertyGrid.PropertyValidatorAttribute valAttr =
                            propValAttrs.GetValue(0) as VisualHint.SmartPropertyGrid.PropertyValidatorAttribute;
                        if (valAttr != null)
                        {
                            VisualHint.SmartPropertyGrid.PropertyValidatorMinMax minMaxAttr =
                                valAttr.Validator as VisualHint.SmartPropertyGrid.PropertyValidatorMinMax;
                            if (minMaxAttr != null)
                            {
                                List<int> tempList = new List<int>(convAttr.Values);
                                for (int i = (int)minMaxAttr.Min; i <= (int)minMaxAttr.Max; i++)
                                {
                                    if (tempList.Contains(i))
                                    {
                                        valuesList.Add(GlobalizedResourceManager.GetString(convAttr.Conversions[tempList.IndexOf(i)]));
                                    }
                                    else
                                    {
                                        valuesList.Add(String.Format("{0}{1}", (i > 0 ? "+" : String.Empty), i));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return new StandardValuesCollection(valuesList);
        }
    }
}
