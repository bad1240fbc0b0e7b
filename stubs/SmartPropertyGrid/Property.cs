// Stand-in for VisualHint SmartPropertyGrid (third-party): the rows of the grid (Property), the value
// each row edits (PropertyValue) and the cursors that walk the rows (PropertyEnumerator). Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>One row of the grid: a category, a subcategory (no Value) or a property (with Value).</summary>
    public class Property
    {
        private Font m_Font;
        internal readonly List<Property> Children = new List<Property>();
        internal readonly Dictionary<string, PropertyValue> AdditionalValues = new Dictionary<string, PropertyValue>();

        internal Property(PropertyGrid grid, Property parent, int id, string displayName)
        {
            ParentGrid = grid;
            Parent = parent;
            Id = id;
            DisplayName = displayName;
            Comment = string.Empty;
            Visible = true;
            Enabled = true;
            Expanded = true;
        }

        public PropertyGrid ParentGrid { get; }

        internal Property Parent { get; }

        public bool Expanded { get; internal set; }

        /// <summary>The row's children are still to be made (LazyLoading).</summary>
        internal bool PendingChildren { get; set; }

        public Color ForeColor { get; set; } = SystemColors.WindowText;

        /// <summary>The rectangle of the +/- sign in a row's rectangle.</summary>
        public Rectangle GetSignRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int x = itemRect.X + Depth * PropertyGrid.IndentWidth + (PropertyGrid.IndentWidth - 9) / 2;
            return new Rectangle(x, itemRect.Y + (itemRect.Height - 9) / 2, 8, 8);
        }

        internal int HeightMultiplier { get; set; } = 1;

        /// <summary>The display name and comment the row was made with (RecreateProperty makes it again from them).</summary>
        internal string CreatedDisplayName { get; set; }

        internal string CreatedComment { get; set; }

        public int Id { get; }

        /// <summary>The property's name on its target, or the display name for a category.</summary>
        public string Name
        {
            get { return Value != null ? Value.Name : DisplayName; }
        }

        public string DisplayName { get; set; }

        public string Comment { get; set; }

        public PropertyValue Value { get; internal set; }

        public bool Visible { get; internal set; }

        public bool Enabled { get; internal set; }

        public bool Selected
        {
            get { return ParentGrid.SelectedPropertyEnumerator != null && ParentGrid.SelectedPropertyEnumerator.Property == this; }
        }

        /// <summary>The in-place editor while this row is being edited, else null.</summary>
        public System.Windows.Forms.Control InPlaceCtrlInAction
        {
            get { return Selected ? ParentGrid.InPlaceControl : null; }
        }

        public Font Font
        {
            get { return m_Font ?? ParentGrid.Font; }
            set { m_Font = value; ParentGrid.Invalidate(); }
        }

        public Color BackColor { get; set; } = Color.Empty;

        public PropertyFeel Feel { get; set; }

        public PropertyLook Look { get; set; }

        /// <summary>Binds a further value of another property of target to this row under key (e.g. a unit).</summary>
        public PropertyValue AddValue(string key, object target, string propertyName, Attribute[] attributes)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(target)[propertyName];
            PropertyValue value = new PropertyValue(ParentGrid, this, target, descriptor, attributes);
            AdditionalValues[key] = value;
            return value;
        }

        internal int Depth
        {
            get { return Parent == null ? 0 : Parent.Depth + 1; }
        }
    }

    /// <summary>A top category row (Value is null); ValueText is shown in its value column.</summary>
    public class RootCategory : Property
    {
        internal RootCategory(PropertyGrid grid, Property parent, int id, string displayName)
            : base(grid, parent, id, displayName)
        {
            ValueText = string.Empty;
        }

        public string ValueText { get; set; }
    }

    /// <summary>A category row below another row.</summary>
    public class SubCategory : RootCategory
    {
        internal SubCategory(PropertyGrid grid, Property parent, int id, string displayName)
            : base(grid, parent, id, displayName)
        {
        }
    }

    /// <summary>The value of a row: a property of a target instance, read and written through its descriptor.</summary>
    public class PropertyValue
    {
        public enum DrawValueIn
        {
            Grid,
            TextOfLook,
            DrawValueEvenRTL
        }

        [Flags]
        public enum ValueValidationResult
        {
            Validated = 0,
            PreviousValueRestored = 1,
            ParseException = 2,
            ConverterException = 4,
            ConverterNotAvailable = 8,
            ValidatorException = 16,
            ValidatorFailed = 32
        }

        private readonly List<Attribute> m_Attributes = new List<Attribute>();
        private Font m_Font;
        private TypeConverter m_Converter;

        internal PropertyValue(PropertyGrid grid, Property owner, object target, PropertyDescriptor descriptor, Attribute[] extra)
        {
            ExtraAttributes = extra;
            Grid = grid;
            Owner = owner;
            TargetInstance = target;
            PropertyDescriptor = descriptor;
            foreach (Attribute attribute in descriptor.Attributes)
                m_Attributes.Add(attribute);
            if (extra != null)
                foreach (Attribute attribute in extra)
                    SetAttribute(attribute);
        }

        internal Property Owner { get; }

        /// <summary>The attributes the row was made with beside the descriptor's own.</summary>
        internal Attribute[] ExtraAttributes { get; }

        public PropertyGrid Grid { get; }

        public object TargetInstance { get; }

        public PropertyDescriptor PropertyDescriptor { get; }

        public string Name
        {
            get { return PropertyDescriptor.Name; }
        }

        public string DisplayName
        {
            get { return PropertyDescriptor.DisplayName; }
        }

        public Type UnderlyingType
        {
            get { return PropertyDescriptor.PropertyType; }
        }

        public bool ReadOnly
        {
            get
            {
                ReadOnlyAttribute readOnly = GetAttribute(typeof(ReadOnlyAttribute)) as ReadOnlyAttribute;
                return PropertyDescriptor.IsReadOnly || (readOnly != null && readOnly.IsReadOnly);
            }
        }

        public Font Font
        {
            get { return m_Font ?? Owner.Font; }
            set { m_Font = value; }
        }

        public Color ForeColor { get; set; } = SystemColors.WindowText;

        public Color DisabledForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>The value before the last change made through the grid.</summary>
        public object PreviousValue { get; internal set; }

        public Attribute GetAttribute(Type attributeType)
        {
            for (int i = m_Attributes.Count - 1; i >= 0; i--)
                if (attributeType.IsInstanceOfType(m_Attributes[i]))
                    return m_Attributes[i];
            return null;
        }

        /// <summary>Adds an attribute, replacing one of the same type.</summary>
        public void SetAttribute(Attribute attribute)
        {
            m_Attributes.RemoveAll(a => a.GetType() == attribute.GetType());
            m_Attributes.Add(attribute);
            m_Converter = null;
        }

        internal TypeConverter Converter
        {
            get
            {
                if (m_Converter == null)
                {
                    // The descriptor's own converter, unless SetAttribute/AppendProperty named another one.
                    TypeConverterAttribute attribute = GetAttribute(typeof(TypeConverterAttribute)) as TypeConverterAttribute;
                    Type type = attribute != null && !attribute.Equals(PropertyDescriptor.Attributes[typeof(TypeConverterAttribute)])
                        && !string.IsNullOrEmpty(attribute.ConverterTypeName) ? Type.GetType(attribute.ConverterTypeName) : null;
                    if (type == null)
                        m_Converter = PropertyDescriptor.Converter;
                    else if (type.GetConstructor(new[] { typeof(Type) }) != null)
                        m_Converter = (TypeConverter)Activator.CreateInstance(type, UnderlyingType);
                    else
                        m_Converter = (TypeConverter)Activator.CreateInstance(type);
                }
                return m_Converter;
            }
        }

        internal ITypeDescriptorContext Context
        {
            get { return new PropertyTypeDescriptorContext(Grid, this); }
        }

        public object GetValue()
        {
            return PropertyDescriptor.GetValue(TargetInstance);
        }

        /// <summary>Writes value to the target (converting a string through the converter) and refreshes the grid.</summary>
        public void SetValue(object value)
        {
            if (value is string && UnderlyingType != typeof(string) && UnderlyingType != typeof(object))
                value = Converter.ConvertFromString(Context, System.Globalization.CultureInfo.CurrentCulture, (string)value);
            PreviousValue = GetValue();
            PropertyDescriptor.SetValue(TargetInstance, value);
            Grid.Invalidate();
        }

        /// <summary>Texts offered for the values (PropertyValueDisplayedAs), if any.</summary>
        internal object[] DisplayedValues
        {
            get
            {
                PropertyValueDisplayedAsAttribute attribute = GetAttribute(typeof(PropertyValueDisplayedAsAttribute)) as PropertyValueDisplayedAsAttribute;
                return attribute == null ? null : attribute.DisplayedValues;
            }
        }

        /// <summary>The values a list offers: the converter's standard values, or the enum's/bool's values.</summary>
        internal object[] StandardValues
        {
            get
            {
                if (UnderlyingType == typeof(bool))
                    return new object[] { false, true };
                TypeConverter converter = Converter;
                if (converter.GetStandardValuesSupported(Context))
                {
                    System.Collections.ICollection values = converter.GetStandardValues(Context);
                    if (values != null)
                    {
                        object[] result = new object[values.Count];
                        values.CopyTo(result, 0);
                        return result;
                    }
                }
                if (UnderlyingType.IsEnum)
                {
                    Array values = Enum.GetValues(UnderlyingType);
                    object[] result = new object[values.Length];
                    values.CopyTo(result, 0);
                    return result;
                }
                return new object[0];
            }
        }

        /// <summary>Index of the current value among the standard values (-1 when not found).</summary>
        public int SelectedDisplayedValueIndex
        {
            get { return Array.IndexOf(StandardValues, GetValue()); }
        }

        internal string ToDisplayString(object value)
        {
            object[] displayed = DisplayedValues;
            if (displayed != null && displayed.Length > 0 && value != null)
            {
                int index = Array.IndexOf(StandardValues, value);
                PropertyValueDisplayedAsAttribute attribute = (PropertyValueDisplayedAsAttribute)GetAttribute(typeof(PropertyValueDisplayedAsAttribute));
                if (!attribute.ValuesAreValues && index >= 0 && index < displayed.Length)
                    return Convert.ToString(displayed[index]);
            }
            try
            {
                return Converter.ConvertToString(Context, System.Globalization.CultureInfo.CurrentCulture, value) ?? string.Empty;
            }
            catch (Exception)
            {
                return Convert.ToString(value);
            }
        }

        /// <summary>The value as the converter writes it, before any look changes it.</summary>
        public string DisplayStringWithoutLook
        {
            get { return ToDisplayString(GetValue()); }
        }

        /// <summary>The value as the row shows it.</summary>
        public string DisplayString
        {
            get
            {
                PropertyLook look = Owner.Look;
                return look != null ? look.GetDisplayString(this) : DisplayStringWithoutLook;
            }
        }
    }

    /// <summary>The context the grid hands the converters and editors of a value; PropertyGrid is the grid.</summary>
    public class PropertyTypeDescriptorContext : ITypeDescriptorContext
    {
        private readonly PropertyValue m_Value;

        internal PropertyTypeDescriptorContext(PropertyGrid grid, PropertyValue value)
        {
            PropertyGrid = grid;
            m_Value = value;
        }

        public PropertyGrid PropertyGrid { get; }

        public IContainer Container { get { return null; } }

        public object Instance { get { return m_Value.TargetInstance; } }

        public PropertyDescriptor PropertyDescriptor { get { return m_Value.PropertyDescriptor; } }

        public bool OnComponentChanging() { return true; }

        public void OnComponentChanged() { }

        public virtual object GetService(Type serviceType) { return null; }
    }

    /// <summary>A cursor over a list of sibling rows; MoveFirst/MoveNext move it and return it (Property is null past the end).</summary>
    public class PropertyEnumerator
    {
        internal List<Property> Items;
        internal int Index;

        internal PropertyEnumerator(List<Property> items, int index)
        {
            Items = items;
            Index = index;
        }

        internal PropertyEnumerator(Property property)
            : this(property.Parent != null ? property.Parent.Children : property.ParentGrid.Roots, 0)
        {
            Index = Items.IndexOf(property);
        }

        public Property Property
        {
            get { return Index >= 0 && Index < Items.Count ? Items[Index] : null; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public int Depth
        {
            get { return Property == null ? -1 : Property.Depth; }
        }

        public bool HasParent
        {
            get { return Property != null && Property.Parent != null; }
        }

        public PropertyEnumerator Parent
        {
            get { return HasParent ? new PropertyEnumerator(Property.Parent) : null; }
        }

        /// <summary>A cursor over the children of the current row.</summary>
        public PropertyEnumerator Children
        {
            get { return new PropertyEnumerator(Property != null ? Property.Children : new List<Property>(), 0); }
        }

        public virtual PropertyEnumerator MoveFirst()
        {
            Index = 0;
            return this;
        }

        public virtual PropertyEnumerator MoveLast()
        {
            Index = Items.Count - 1;
            return this;
        }

        public virtual PropertyEnumerator MoveNext()
        {
            if (Index < Items.Count)
                Index++;
            return this;
        }

        /// <summary>A cursor over the visible rows beside this one (same parent), positioned on this one.</summary>
        public PropertyEnumerator GetVisibleSiblingEnumerator()
        {
            List<Property> siblings = new List<Property>();
            if (Property != null)
                foreach (Property sibling in Items)
                    if (sibling.Visible)
                        siblings.Add(sibling);
            return new PropertyEnumerator(siblings, siblings.IndexOf(Property));
        }

        /// <summary>A cursor over this row and every row below it, in display order.</summary>
        public PropertyEnumerator GetDeepEnumerator()
        {
            return new PropertyDeepEnumerator(Property, false);
        }

        /// <summary>As GetDeepEnumerator, over the visible rows only.</summary>
        public PropertyEnumerator GetVisibleDeepEnumerator()
        {
            return new PropertyVisibleDeepEnumerator(Property);
        }

        public override bool Equals(object obj)
        {
            PropertyEnumerator other = obj as PropertyEnumerator;
            return other != null && other.Property == Property;
        }

        public override int GetHashCode()
        {
            return Property == null ? 0 : Property.GetHashCode();
        }
    }

    /// <summary>A cursor over a row and the rows below it (its children, theirs, ...), and for a top row the
    /// top rows after it, in display order.</summary>
    public class PropertyDeepEnumerator : PropertyEnumerator
    {
        internal PropertyDeepEnumerator(Property start, bool visibleOnly)
            : base(Flatten(start, visibleOnly), 0)
        {
        }

        private static List<Property> Flatten(Property start, bool visibleOnly)
        {
            List<Property> result = new List<Property>();
            if (start == null)
                return result;
            if (start.Parent == null)
            {
                List<Property> roots = start.ParentGrid.Roots;
                for (int i = roots.IndexOf(start); i < roots.Count; i++)
                    Add(result, roots[i], visibleOnly);
            }
            else
            {
                Add(result, start, visibleOnly);
            }
            return result;
        }

        private static void Add(List<Property> result, Property property, bool visibleOnly)
        {
            if (visibleOnly && !property.Visible)
                return;
            result.Add(property);
            if (visibleOnly && !property.Expanded)
                return;
            foreach (Property child in property.Children)
                Add(result, child, visibleOnly);
        }
    }

    /// <summary>A deep cursor over the rows shown: visible, below expanded rows only.</summary>
    public class PropertyVisibleDeepEnumerator : PropertyDeepEnumerator
    {
        internal PropertyVisibleDeepEnumerator(Property start) : base(start, true)
        {
        }
    }
}
