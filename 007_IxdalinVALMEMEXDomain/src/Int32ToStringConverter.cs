using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class Int32ToStringConverter
    /// Provides an Int32ToStringConverter to convert between Integers and Strings.
    /// Converter based on SortedPropertyAttributes.
    /// </summary>
    internal class Int32ToStringConverter : IxdalinTypeConverter
    {
        /// <summary>
        /// Converts the given value object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <param name="info">The System.Globalization.CultureInfo to use as the current culture. Not used in this implementation.</param>
        /// <param name="value">The System.Object to convert. In this implementation only a string is supported.</param>
        /// <returns>If parameter value is a string, returns an integer value from the context's PropertyDescriptor's attribute list.
        /// If parameter value is not a string, returns the result of the base convert.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                //Reflection on the instance, to get the attributes
                int result = 0;
                // Plain numbers are accepted directly and are not checked against the attribute's
                // values or the validator range.
                if (Int32.TryParse((string)value, out result))	//the value passed was an Interger in string (0,1,2,3, etc..) format
                {
                    return result;
                }
                else //the value passed was a resource string
                {
                    // The property is found by the descriptor's name on the runtime type of the
                    // edited instance, so the grid name and the CLR property name have to be the
                    // same.
                    PropertyInfo pinfo = Reflection.GetType(context.Instance).GetProperty(context.PropertyDescriptor.Name);
                    object[] propAttributes = pinfo.GetCustomAttributes(typeof(Int32ToStringAttribute), false);
                    if (propAttributes.Length != 0) 
                    {
                        Int32ToStringAttribute int32ToStringAttribute = propAttributes.GetValue(0) as Int32ToStringAttribute;
                        if (int32ToStringAttribute != null)
                        {
                            // Conversions and Values are parallel arrays: Conversions[i] is the
                            // resource key for Values[i]. Iteration follows Conversions, so Values
                            // needs at least as many entries.
                            for (int i = 0; i < int32ToStringAttribute.Conversions.Length; i++) 
                            {
                                // Comparison is against the localised text in the current UI
                                // language, so a string taken from another language will not
                                // match.
                                if (GlobalizedResourceManager.GetString(int32ToStringAttribute.Conversions[i]) == (string)value) 
                                {
                                    return int32ToStringAttribute.Values[i];
                                }
                            }
                        }
                    }
                    // When text is neither a number nor a known label, the current value is
                    // returned and the edit has no effect.
                    return pinfo.GetValue(context.Instance, null);	//if no resource string matched, return the original value of the instance.
                }
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <param name="destinationType">A System.Type that represents the type you want to convert to.</param>
        /// <returns>If destinationType is string, returns true. Else returns false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <param name="culture">A System.Globalization.CultureInfo. Not used in this implementation.</param>
        /// <param name="value">The System.Object to convert. In this implementation only integers are supported.</param>
        /// <param name="destinationType">The System.Type to convert the value parameter to. In this implementation only strings are supported.</param>
        /// <returns>If destinationType is string and value is an int, tries to convert value to a string. Else returns the result of the base convert.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only Int32 values are mapped. Other values go to the base converter even when the
            // destination is string.
            if (destinationType == typeof(string) && value is Int32)  //only converting to string
            {
                //reflection on the instance
                PropertyInfo pinfo = Reflection.GetType(context.Instance).GetProperty(context.PropertyDescriptor.Name);
                object[] propAttributes = pinfo.GetCustomAttributes(typeof(Int32ToStringAttribute), false);
                if (propAttributes.Length != 0)
                {
                    Int32ToStringAttribute int32ToStringAttribute = propAttributes.GetValue(0) as Int32ToStringAttribute;
                    if (int32ToStringAttribute != null)
                    {
                        // If one number appears more than once in Values, the label of its first
                        // occurrence wins.
                        for (int i = 0; i < int32ToStringAttribute.Values.Length; i++)
                        {
                            if (int32ToStringAttribute.Values[i] == (int)value)
                            {
                                return GlobalizedResourceManager.GetString(int32ToStringAttribute.Conversions[i]);	//if a match found, return converted resource string
                            }
                        }
                    }
                }
                // A number without a label is shown as plain digits, which ConvertFrom parses back
                // through TryParse.
                return value.ToString(); //if no match found, return the string of the original value.
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <returns>A StandardValuesCollection that holds a standard set of valid values. This implementation always returns
        /// a collection of available values.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            //manufacturing the list of possible resource string values
            List<string> list = new List<string>();

            //reflecting to get the attributes
            PropertyInfo pinfo = Reflection.GetType(context.Instance).GetProperty(context.PropertyDescriptor.Name);
            object[] propAttributes = pinfo.GetCustomAttributes(typeof(Int32ToStringAttribute), false);
            if (propAttributes.Length != 0)
            {
                Int32ToStringAttribute int32ToStringAttribute = propAttributes.GetValue(0) as Int32ToStringAttribute;
                if (int32ToStringAttribute != null)
                {
                    // The drop-down range comes from a min/max validator on the same property.
                    // Without one, the list is empty even if the property has labels.
                    propAttributes = pinfo.GetCustomAttributes(typeof(PropertyValidatorAttribute), false);
                    if (propAttributes.Length != 0)
                    {
                        PropertyValidatorAttribute propertyValidatorAttribute = propAttributes.GetValue(0) as PropertyValidatorAttribute;
                        if (propertyValidatorAttribute != null && propertyValidatorAttribute.Validator is PropertyValidatorMinMax)
                        {
                            PropertyValidatorMinMax validator = propertyValidatorAttribute.Validator as PropertyValidatorMinMax; ;
                            List<int> values = new List<int>(int32ToStringAttribute.Values);
                            // Each integer from Min to Max becomes one entry, labelled where
                            // possible. For example, Min 0, Max 3 and Values {0, 2} give:
                            // label(0), "1", label(2), "3". The loop includes Max.
                            for (int i = (int)validator.Min; i <= (int)validator.Max; i++)
                            {
                                if (values.Contains(i)) 
                                {
                                    // IndexOf returns the first position, which matches the
                                    // first-match rule in ConvertTo.
                                    list.Add(GlobalizedResourceManager.GetString(int32ToStringAttribute.Conversions[values.IndexOf(i)]));
                                }
                                else
                                {
                                    list.Add(i.ToString());
                                }
                            }
                        }
                    }
                }
            }
            return new StandardValuesCollection(list);
        }
    }
}
