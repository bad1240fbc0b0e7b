using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a globalized property descriptor.  It is
    /// important to hold off in displaying translated resource strings because
    /// the string could change at run-time with the component instance.
    /// For example if a SingleManDownDevice component is a component of a 
    /// PortSet (there is a Copy Component from PortSet to Panel Level feature
    /// in VALMEMEX that makes this possible), then the SingleManDownDevice should refer
    /// to Single-Man Down Device for the Name property.  Otherwise it needs to refer
    /// to the base device type of Man-Down Device for the Name property.  Therefore it is
    /// important to do this type of translation at run time which is what this
    /// class is used for.
    /// </summary>
    public class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        #region Fields
        private PropertyDescriptor m_BasePropertyDescriptor;
        private AttributeCollection m_Attributes;
        private List<Attribute> m_GlobalizedAttributes;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GlobalizedPropertyDescriptor class.
        /// </summary>
        /// <param name="basePropertyDescriptor">Base property descriptor from PropertySpec class.</param>
        public GlobalizedPropertyDescriptor(
            PropertyDescriptor basePropertyDescriptor)
            : base(basePropertyDescriptor)
        {
            m_BasePropertyDescriptor = basePropertyDescriptor;
            m_GlobalizedAttributes = new List<Attribute>();

            // Existing attributes are copied first so explicit attributes win; a resource-based
            // attribute is added only when none of that kind is present.
            foreach (Attribute attribute in base.Attributes)
            {
                m_GlobalizedAttributes.Add(attribute);
            }

            // The key prefix is the nearest type in the hierarchy that has a DisplayName resource,
            // so for a property Name on type Foo the keys are Foo.Name.Category,
            // Foo.Name.DisplayName and so on.
            string componentType = GlobalizedType.Name;
            string propertyName = m_BasePropertyDescriptor.Name;

            // A key is added only when the resource exists, so properties without translations
            // keep the default grid category and texts.
            if (m_GlobalizedAttributes.Find(delegate(Attribute a) { return a is CategoryAttribute; }) == null
                && GlobalizedResourceManager.GetString(String.Format("{0}.{1}.Category", componentType, propertyName)) != null)
            {
                m_GlobalizedAttributes.Add(new GlobalizedCategoryAttribute(
                    String.Format("{0}.{1}.Category", componentType, propertyName)));
            }
            if (m_GlobalizedAttributes.Find(delegate(Attribute a) { return a is SubCategoryAttribute; }) == null
                && GlobalizedResourceManager.GetString(String.Format("{0}.{1}.SubCategory", componentType, propertyName)) != null)
            {
                m_GlobalizedAttributes.Add(new GlobalizedSubCategoryAttribute(
                    String.Format("{0}.{1}.SubCategory", componentType, propertyName)));
            }
            if (m_GlobalizedAttributes.Find(delegate(Attribute a) { return a is DisplayNameAttribute; }) == null
                && GlobalizedResourceManager.GetString(String.Format("{0}.{1}.DisplayName", componentType, propertyName)) != null)
            {
                m_GlobalizedAttributes.Add(new GlobalizedDisplayNameAttribute(
                    String.Format("{0}.{1}.DisplayName", componentType, propertyName)));
            }
            if (m_GlobalizedAttributes.Find(delegate(Attribute a) { return a is DescriptionAttribute; }) == null
                && GlobalizedResourceManager.GetString(String.Format("{0}.{1}.Description", componentType, propertyName)) != null)
            {
                m_GlobalizedAttributes.Add(new GlobalizedDescriptionAttribute(
                    String.Format("{0}.{1}.Description", componentType, propertyName)));
            }

            // Now we have the complete attribute set, and we can
            // create a new AttributeCollection from it.
            m_Attributes = new AttributeCollection(m_GlobalizedAttributes.ToArray());
        }
        #endregion

        #region Private Methods

        private Type GlobalizedType
        {
            get
            {
                Type globalizedType = m_BasePropertyDescriptor.ComponentType;
                // Runtime proxy types carry a generated name, so lookup starts at the mapped base
                // type to find the resource keys.
                if(m_BasePropertyDescriptor.ComponentType.Name.Contains("NHibernate"))
                    globalizedType = m_BasePropertyDescriptor.ComponentType.BaseType;
                string propertyName = m_BasePropertyDescriptor.Name;

                while (globalizedType != null)
                {
                    // Once a DisplayName attribute is already present, the walk stops at the
                    // current type instead of searching resources.
                    if (m_GlobalizedAttributes.Find(
                        delegate(Attribute a) { return a is DisplayNameAttribute; }) != null)
                    {
                        break;
                    }

                    String globalizedTypeString = globalizedType.Name;

                    if (GlobalizedResourceManager.GetString(String.Format("{0}.{1}.DisplayName", globalizedTypeString, propertyName)) != null)
                    {
                        break;
                    }

                    // Walks up the base types until a type with a DisplayName resource is found; a
                    // property with no such resource anywhere ends with null and falls back to
                    // ComponentType.
                    globalizedType = globalizedType.BaseType;
                }

                if (globalizedType != null)
                {
                    return globalizedType;
                }

                return m_BasePropertyDescriptor.ComponentType;
            }
        }
        #endregion

        #region PropertyDescriptor Members

        /// <summary>
        /// When overridden in a derived class, returns whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>
        /// true if resetting the component changes its value; otherwise, false.
        /// </returns>
        public override bool CanResetValue(object component)
        {
            return m_BasePropertyDescriptor.CanResetValue(component);
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the component this property is bound to.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type"></see> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"></see> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"></see> methods are invoked, the object specified might be an instance of this type.
        /// </returns>
        public override Type ComponentType
        {
            get
            {
                return m_BasePropertyDescriptor.ComponentType;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        public override object GetValue(object component)
        {
            return m_BasePropertyDescriptor.GetValue(component);
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the property is read-only; otherwise, false.
        /// </returns>
        public override bool IsReadOnly
        {
            get
            {
                return m_BasePropertyDescriptor.IsReadOnly;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the name of the member.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The name of the member.
        /// </returns>
        public override string Name
        {
            get
            {
                return m_BasePropertyDescriptor.Name;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the property.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type"></see> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get
            {
                return m_BasePropertyDescriptor.PropertyType;
            }
        }

        /// <summary>
        /// When overridden in a derived class, resets the value for this property of the component to the default value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue(object component)
        {
            m_BasePropertyDescriptor.ResetValue(component);
        }

        /// <summary>
        /// When overridden in a derived class, indicates whether value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        /// true if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeValue(object component)
        {
            return m_BasePropertyDescriptor.ShouldSerializeValue(component);
        }

        /// <summary>
        /// When overridden in a derived class, sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            m_BasePropertyDescriptor.SetValue(component, value);
        }

        /// <summary>
        /// Gets the collection of attributes for this object.
        /// </summary>
        /// <value>A collection of attributes.</value>
        public override AttributeCollection Attributes
        {
            get
            {
                return m_Attributes;
            }
        }

        /// <summary>
        /// Gets the specified kind of editor for this object.
        /// </summary>
        /// <param name="editorBaseType">The base type of the editor you want.</param>
        /// <returns>
        /// The object specified by editorBaseType that is used for the specified object that is associated with the specified type.
        /// </returns>
        public override object GetEditor(Type editorBaseType)
        {
            Object editor = base.GetEditor(editorBaseType);

            if (editor is CollectionEditor)
            {
                // Any standard collection editor is replaced so that collection properties open
                // the application's own editor for the property type.
                editor = new IxdalinCollectionEditor(PropertyType);
            }

            return editor;
        }
        #endregion
    }
}
