using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Shows an object's properties in the property grid with the translated category, display
    /// name and description of <see cref="GlobalizedPropertyDescriptor"/>.
    /// </summary>
    public class GlobalizedObjectConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// All of the object's properties, browsable or not: the callers look one up by name (a
        /// panel user's "Name", ...) for its display name.
        /// </summary>
        public new PropertyDescriptorCollection GetProperties(object value)
        {
            return GetProperties(null, value, null);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value, attributes, true))
            {
                properties.Add(new GlobalizedPropertyDescriptor(property));
            }

            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
