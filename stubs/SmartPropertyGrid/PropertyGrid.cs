// Stand-in for VisualHint SmartPropertyGrid (third-party): the PropertyGrid control, built on Windows Forms.
// It lists the selected object's properties by category (or alphabetically), honours the attributes of this
// project (feel, look, order, displayed values, validator, disable, height), edits values in place, checks them
// with their validator and raises the events the program listens to. Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : UserControl, ISupportInitialize
    {
        public enum NavigationKeyModes { Standard, Extended, MultiGrid }

        public enum ReadOnlyVisuals { None, Grayed }

        public enum TabKeyNavigationModes { None, NextProperty, EnterMoveY }

        public enum ToolTipModes { None, Auto }

        public enum ValueNotValidBehaviorModes { Beep, IgnoreAndRestore }

        public enum DrawManagers { DotnetDrawManager, Custom }

        [Flags]
        public enum EllipsisModes { None = 0, EllipsisOnLabels = 1, EllipsisOnValues = 2 }

        public delegate void PropertyCreatedEventHandler(object sender, PropertyCreatedEventArgs e);
        public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
        public delegate void PropertySelectedEventHandler(object sender, PropertySelectedEventArgs e);
        public delegate void PropertyButtonClickedEventHandler(object sender, PropertyButtonClickedEventArgs e);
        public delegate void InPlaceCtrlVisibleEventHandler(object sender, InPlaceCtrlVisibleEventArgs e);
        public delegate void ValueValidationEventHandler(object sender, ValueValidationEventArgs e);

        public event PropertyCreatedEventHandler PropertyCreated;
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertySelectedEventHandler PropertySelected;
        public event PropertyButtonClickedEventHandler PropertyButtonClicked;
        public event InPlaceCtrlVisibleEventHandler InPlaceCtrlVisible;
        public event ValueValidationEventHandler ValueValidation;

        internal const int IndentWidth = 16;
        private const int MaxDepth = 6;

        internal readonly List<Property> Roots = new List<Property>();
        private static readonly string[] s_FeelNames =
        {
            "none", "list", "editlist", "checkbox", "radiobutton", "datetime", "editbutton", "editupdown",
            "trackbaredit", "maskededit", "multilineedit", "edit", "editunit"
        };
        private readonly Dictionary<string, PropertyFeel> m_Feels = new Dictionary<string, PropertyFeel>();
        private readonly Queue<Property> m_Created = new Queue<Property>();
        private bool m_Flushing;

        private readonly ToolStrip m_Toolbar = new ToolStrip();
        private readonly ToolStripButton m_CategorizedButton = new ToolStripButton("Categorized");
        private readonly ToolStripButton m_AlphabeticalButton = new ToolStripButton("Alphabetical");
        private readonly RowsPanel m_Rows;
        private readonly CommentsPanel m_Comments;
        private object m_SelectedObject;
        private Property m_Selected;
        private Control m_InPlaceControl;
        private DotnetDrawManager m_DrawManager;
        private bool m_Categorized = true;
        private int m_CommentsHeight = 60;
        private bool m_CommentsVisibility = true;
        private bool m_ToolbarVisibility = true;

        public PropertyGrid()
        {
            foreach (string name in s_FeelNames)
                m_Feels[name] = new PropertyFeel(name);
            m_Rows = new RowsPanel(this) { Dock = DockStyle.Fill };
            m_Comments = new CommentsPanel(this) { Dock = DockStyle.Bottom, Height = m_CommentsHeight };
            m_CategorizedButton.Checked = true;
            m_CategorizedButton.Click += delegate { SetCategorized(true); };
            m_AlphabeticalButton.Click += delegate { SetCategorized(false); };
            m_Toolbar.GripStyle = ToolStripGripStyle.Hidden;
            m_Toolbar.Items.Add(m_CategorizedButton);
            m_Toolbar.Items.Add(m_AlphabeticalButton);
            m_Toolbar.Items.Add(new ToolStripSeparator());
            Controls.Add(m_Rows);
            Controls.Add(m_Comments);
            Controls.Add(m_Toolbar);
            DrawManager = new DotnetDrawManager();
            GridColor = SystemColors.Control;
            GridBackColor = SystemColors.Window;
            SelectedBackColor = SystemColors.Highlight;
            SelectedNotFocusedBackColor = SystemColors.ControlDark;
            HighlightedTextColor = SystemColors.HighlightText;
        }

        #region Settings

        public ToolStrip Toolbar { get { return m_Toolbar; } }

        public bool ToolbarVisibility
        {
            get { return m_ToolbarVisibility; }
            set { m_ToolbarVisibility = value; m_Toolbar.Visible = value; }
        }

        public bool CommentsVisibility
        {
            get { return m_CommentsVisibility; }
            set { m_CommentsVisibility = value; m_Comments.Visible = value; }
        }

        public int CommentsHeight
        {
            get { return m_CommentsHeight; }
            set { m_CommentsHeight = value; m_Comments.Height = value; }
        }

        public bool LazyLoading { get; set; }

        /// <summary>
        /// ShowDefaultValues, ShowAdditionalIndentation, NavigationKeyMode, TabKeyNavigationMode,
        /// ToolTipMode, EllipsisMode and DrawingManager are only stored in this stub and change
        /// nothing in how it draws, edits or navigates: label and value text is always cut with an
        /// ellipsis, and arrow keys always move between visible rows. SmartPropertyGrid applies
        /// these settings to its behaviour.
        /// </summary>
        public bool ShowDefaultValues { get; set; }

        public bool ShowAdditionalIndentation { get; set; }

        public NavigationKeyModes NavigationKeyMode { get; set; }

        public ReadOnlyVisuals ReadOnlyVisual { get; set; } = ReadOnlyVisuals.Grayed;

        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }

        public ToolTipModes ToolTipMode { get; set; }

        public ValueNotValidBehaviorModes ValueNotValidBehaviorMode { get; set; }

        public EllipsisModes EllipsisMode { get; set; } = EllipsisModes.EllipsisOnLabels | EllipsisModes.EllipsisOnValues;

        public DrawManagers DrawingManager { get; set; }

        /// <summary>Paints the grid; set DrawingManager to Custom before assigning one of your own.</summary>
        public DotnetDrawManager DrawManager
        {
            get { return m_DrawManager; }
            set
            {
                m_DrawManager = value ?? new DotnetDrawManager();
                m_DrawManager.Grid = this;
                Invalidate(true);
            }
        }

        public Color GridColor { get; set; }

        public Color GridBackColor
        {
            get { return m_Rows.BackColor; }
            set { m_Rows.BackColor = value; }
        }

        public Color SelectedBackColor { get; set; }

        public Color SelectedNotFocusedBackColor { get; set; }

        public Color HighlightedTextColor { get; set; }

        public int GlobalTextMargin { get { return 6; } }

        public bool GridContainsFocus { get { return ContainsFocus; } }

        public Rectangle TransformRectIfRTL(Rectangle rect)
        {
            if (RightToLeft != RightToLeft.Yes)
                return rect;
            return new Rectangle(m_Rows.ClientSize.Width - rect.Right, rect.Y, rect.Width, rect.Height);
        }

        public PropertyFeel GetRegisteredFeel(string name)
        {
            PropertyFeel feel;
            return name != null && m_Feels.TryGetValue(name, out feel) ? feel : null;
        }

        public void BeginInit() { }

        public void EndInit() { }

        #endregion

        #region Content

        /// <summary>The object whose properties the grid lists; setting it rebuilds every row.</summary>
        public object SelectedObject
        {
            get { return m_SelectedObject; }
            set
            {
                m_SelectedObject = value;
                Build(null);
            }
        }

        public PropertyEnumerator FirstProperty
        {
            get { return Roots.Count == 0 ? null : new PropertyEnumerator(Roots, 0); }
        }

        public PropertyEnumerator SelectedPropertyEnumerator
        {
            get { return m_Selected == null ? null : new PropertyEnumerator(m_Selected); }
        }

        /// <summary>The in-place editor shown for the selected row, or null.</summary>
        public Control InPlaceControl
        {
            get { return m_InPlaceControl; }
        }

        /// <summary>Rebuilds every row from the selected object, keeping the expanded rows and the selection.</summary>
        public void RefreshProperties()
        {
            Build(m_Selected);
        }

        /// <summary>Deletes the given row and makes it again (with the rows below it) from its target; for a
        /// category row, each row in it. PropertyCreated is raised for the new rows.</summary>
        public void RecreateProperty(PropertyEnumerator propEnum)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            HideInPlaceControl();
            Recreate(propEnum.Property);
            FlushCreated();
            m_Rows.UpdateLayout();
        }

        private void Recreate(Property old)
        {
            if (old.Value == null)
            {
                foreach (Property child in old.Children.ToList())
                    Recreate(child);
                return;
            }
            List<Property> siblings = old.Parent != null ? old.Parent.Children : Roots;
            Property fresh = CreateRow(old.Parent, old.Id, old.CreatedDisplayName, old.Value.TargetInstance, old.Value.PropertyDescriptor,
                old.Value.ExtraAttributes, old.CreatedComment);
            siblings[siblings.IndexOf(old)] = fresh;
            if (m_Selected == old)
                m_Selected = fresh;
            AddChildren(fresh);
            if (old.Expanded && fresh.PendingChildren)
                BuildChildren(fresh);
            fresh.Expanded = old.Expanded;
        }

        /// <summary>Makes the rows below a row again after its value changed.</summary>
        private void RebuildChildren(Property property)
        {
            bool expanded = property.Expanded;
            property.Children.Clear();
            property.PendingChildren = false;
            AddChildren(property);
            SetExpanded(property, expanded);
        }

        public void ShowProperty(PropertyEnumerator propEnum, bool show)
        {
            if (propEnum == null || propEnum.Property == null || propEnum.Property.Visible == show)
                return;
            propEnum.Property.Visible = show;
            if (!show && IsWithin(m_Selected, propEnum.Property))
                SelectRow(null);
            m_Rows.UpdateLayout();
        }

        public void EnableProperty(PropertyEnumerator propEnum, bool enable)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            propEnum.Property.Enabled = enable;
            m_Rows.Invalidate();
        }

        public void DeleteProperty(PropertyEnumerator propEnum)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            Property property = propEnum.Property;
            if (IsWithin(m_Selected, property))
                SelectRow(null);
            (property.Parent != null ? property.Parent.Children : Roots).Remove(property);
            // The cursor stays on the deleted row (a PropertyCreated handler reads the row on after deleting it).
            propEnum.Items = new List<Property> { property };
            propEnum.Index = 0;
            m_Rows.UpdateLayout();
        }

        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            RootCategory category = new RootCategory(this, null, id, name);
            Roots.Add(category);
            m_Rows.UpdateLayout();
            return new PropertyEnumerator(category);
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string name)
        {
            SubCategory category = new SubCategory(this, parent.Property, id, name);
            parent.Property.Children.Add(category);
            m_Rows.UpdateLayout();
            return new PropertyEnumerator(category);
        }

        /// <summary>Adds a row under parent for the property propertyName of target.</summary>
        public PropertyEnumerator AppendProperty(PropertyEnumerator parent, int id, string displayName, object target,
            string propertyName, string comment, params Attribute[] attributes)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(target)[propertyName];
            Property property = CreateRow(parent.Property, id, displayName, target, descriptor, attributes, comment);
            parent.Property.Children.Add(property);
            AddChildren(property);
            FlushCreated();
            m_Rows.UpdateLayout();
            return new PropertyEnumerator(property);
        }

        /// <summary>Adds a row under parent whose value the grid itself keeps.</summary>
        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string displayName, Type valueType,
            object value, string comment, params Attribute[] attributes)
        {
            ManagedValue holder = new ManagedValue(displayName, valueType, value, attributes);
            Property property = CreateRow(parent.Property, id, displayName, holder, holder.Descriptor, attributes, comment);
            parent.Property.Children.Add(property);
            FlushCreated();
            m_Rows.UpdateLayout();
            return new PropertyEnumerator(property);
        }

        public void ExpandProperty(PropertyEnumerator propEnum, bool expand)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            SetExpanded(propEnum.Property, expand);
        }

        public void ExpandAllProperties(bool expand)
        {
            foreach (Property root in Roots.ToList())
                ExpandAll(root, expand);
            FlushCreated();
            m_Rows.UpdateLayout();
        }

        /// <summary>Expands or collapses the given row and every row below it.</summary>
        public void ExpandAllProperties(PropertyEnumerator propEnum, bool expand)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            ExpandAll(propEnum.Property, expand);
            FlushCreated();
            m_Rows.UpdateLayout();
        }

        private void ExpandAll(Property property, bool expand)
        {
            if (property.Children.Count == 0 && !property.PendingChildren)
                return;
            property.Expanded = expand;
            if (expand && property.PendingChildren)
                BuildChildren(property);
            foreach (Property child in property.Children.ToList())
                ExpandAll(child, expand);
        }

        /// <summary>Expands or collapses a row; with LazyLoading a row's children are made when it is first expanded.</summary>
        internal void SetExpanded(Property property, bool expand)
        {
            property.Expanded = expand;
            if (expand && property.PendingChildren)
                BuildChildren(property);
            FlushCreated();
            m_Rows.UpdateLayout();
        }

        /// <summary>Expands the rows above the given row and scrolls it into view.</summary>
        public void EnsureVisible(PropertyEnumerator propEnum)
        {
            if (propEnum == null || propEnum.Property == null)
                return;
            for (Property parent = propEnum.Property.Parent; parent != null; parent = parent.Parent)
                SetExpanded(parent, true);
            m_Rows.ScrollTo(propEnum.Property);
        }

        public void SelectProperty(PropertyEnumerator propEnum)
        {
            SelectRow(propEnum == null ? null : propEnum.Property);
        }

        private void SetCategorized(bool categorized)
        {
            m_Categorized = categorized;
            m_CategorizedButton.Checked = categorized;
            m_AlphabeticalButton.Checked = !categorized;
            Build(m_Selected);
        }

        private static bool IsWithin(Property property, Property ancestor)
        {
            for (; property != null; property = property.Parent)
                if (property == ancestor)
                    return true;
            return false;
        }

        private static string PathOf(Property property)
        {
            return property == null ? null : PathOf(property.Parent) + "/" + property.DisplayName + ":" + property.Name;
        }

        private void Build(Property keepSelected)
        {
            HideInPlaceControl();
            HashSet<string> collapsed = new HashSet<string>();
            HashSet<string> expanded = new HashSet<string>();
            foreach (Property property in new PropertyDeepEnumerator(Roots.Count > 0 ? Roots[0] : null, false).Items)
                (property.Expanded ? expanded : collapsed).Add(PathOf(property));
            string selectedPath = PathOf(keepSelected);
            m_Selected = null;
            Roots.Clear();
            m_Created.Clear();
            if (m_SelectedObject != null)
            {
                Dictionary<string, RootCategory> categories = new Dictionary<string, RootCategory>();
                foreach (PropertyDescriptor descriptor in SortedProperties(m_SelectedObject))
                {
                    RootCategory category = null;
                    if (m_Categorized)
                    {
                        string name = descriptor.Category;
                        if (!categories.TryGetValue(name, out category))
                        {
                            category = new RootCategory(this, null, 0, name);
                            categories.Add(name, category);
                            Roots.Add(category);
                        }
                    }
                    Property property = CreateRow(category, 0, descriptor.DisplayName, m_SelectedObject, descriptor, null);
                    (category != null ? category.Children : Roots).Add(property);
                    AddChildren(property);
                }
                foreach (Property root in Roots.ToList())
                    RestoreExpanded(root, expanded, collapsed);
                FlushCreated();
                if (selectedPath != null)
                    m_Selected = new PropertyDeepEnumerator(Roots.Count > 0 ? Roots[0] : null, false).Items.FirstOrDefault(p => PathOf(p) == selectedPath);
            }
            m_Rows.UpdateLayout();
            m_Comments.Invalidate();
        }

        private void RestoreExpanded(Property property, HashSet<string> expanded, HashSet<string> collapsed)
        {
            string path = PathOf(property);
            if (collapsed.Contains(path))
                property.Expanded = false;
            else if (expanded.Contains(path))
            {
                property.Expanded = true;
                if (property.PendingChildren)
                    BuildChildren(property);
            }
            foreach (Property child in property.Children.ToList())
                RestoreExpanded(child, expanded, collapsed);
        }

        /// <summary>Raises PropertyCreated for the rows made since the last call, in the order they were made
        /// (a handler may add rows; they are announced in turn).</summary>
        private void FlushCreated()
        {
            if (m_Flushing)
                return;
            m_Flushing = true;
            try
            {
                while (m_Created.Count > 0)
                {
                    Property property = m_Created.Dequeue();
                    PropertyCreated?.Invoke(this, new PropertyCreatedEventArgs(new PropertyEnumerator(property)));
                }
            }
            finally
            {
                m_Flushing = false;
            }
        }

        private static object SafeGetValue(PropertyValue value)
        {
            try
            {
                return value.GetValue();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The browsable properties of target as its converter offers them, by SortedProperty order, then name.</summary>
        private List<PropertyDescriptor> SortedProperties(object target, TypeConverter converter = null, ITypeDescriptorContext context = null)
        {
            converter = converter ?? TypeDescriptor.GetConverter(target);
            PropertyDescriptorCollection properties = converter.GetPropertiesSupported(context)
                ? converter.GetProperties(context, target, new Attribute[] { BrowsableAttribute.Yes })
                : TypeDescriptor.GetProperties(target, new Attribute[] { BrowsableAttribute.Yes });
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            if (properties != null)
                foreach (PropertyDescriptor descriptor in properties)
                    list.Add(descriptor);
            return list
                .OrderBy(d => d.Attributes[typeof(SortedPropertyAttribute)] is SortedPropertyAttribute sorted ? sorted.Order : int.MaxValue)
                .ThenBy(d => d.DisplayName, StringComparer.CurrentCulture)
                .ToList();
        }

        /// <summary>Adds rows for the properties of value when its converter exposes them.</summary>
        /// <summary>Gives a row the rows of its value's properties when its converter exposes them: at once, or
        /// with LazyLoading when the row is first expanded. A value already shown above the row gets none.</summary>
        private void AddChildren(Property parent)
        {
            object value = SafeGetValue(parent.Value);
            if (value == null || value is string || value.GetType().IsPrimitive || parent.Depth >= MaxDepth
                || !parent.Value.Converter.GetPropertiesSupported(parent.Value.Context))
                return;
            for (Property above = parent; above != null; above = above.Parent)
                if (above.Value != null && (ReferenceEquals(above.Value.TargetInstance, value) || (above != parent && ReferenceEquals(SafeGetValue(above.Value), value))))
                    return;
            parent.Expanded = false;
            parent.PendingChildren = true;
            if (!LazyLoading)
                BuildChildren(parent);
        }

        private void BuildChildren(Property parent)
        {
            parent.PendingChildren = false;
            object value = SafeGetValue(parent.Value);
            if (value == null)
                return;
            foreach (PropertyDescriptor descriptor in SortedProperties(value, parent.Value.Converter, parent.Value.Context))
            {
                Property child = CreateRow(parent, 0, descriptor.DisplayName, value, descriptor, null);
                parent.Children.Add(child);
                AddChildren(child);
            }
        }

        private Property CreateRow(Property parent, int id, string displayName, object target, PropertyDescriptor descriptor,
            Attribute[] attributes, string comment = null)
        {
            Property property = new Property(this, parent, id, displayName);
            property.CreatedDisplayName = displayName;
            property.CreatedComment = comment;
            property.Value = new PropertyValue(this, property, target, descriptor, attributes);
            property.Comment = !string.IsNullOrEmpty(comment) ? comment : descriptor.Description ?? string.Empty;
            PropertyLookAttribute look = property.Value.GetAttribute(typeof(PropertyLookAttribute)) as PropertyLookAttribute;
            if (look != null)
                property.Look = look.CreateLook();
            PropertyFeelAttribute feel = property.Value.GetAttribute(typeof(PropertyFeelAttribute)) as PropertyFeelAttribute;
            if (feel != null)
                property.Feel = GetRegisteredFeel(feel.Feel);
            if (property.Value.GetAttribute(typeof(PropertyDisableAttribute)) != null)
                property.Enabled = false;
            PropertyHeightMultiplierAttribute height = property.Value.GetAttribute(typeof(PropertyHeightMultiplierAttribute)) as PropertyHeightMultiplierAttribute;
            if (height != null)
                property.HeightMultiplier = Math.Max(1, height.Multiplier);
            m_Created.Enqueue(property);
            return property;
        }

        #endregion

        #region Selection and editing

        internal void SelectRow(Property property)
        {
            if (property == m_Selected)
                return;
            HideInPlaceControl();
            m_Selected = property;
            m_Rows.Invalidate();
            m_Comments.Invalidate();
            if (property != null)
                PropertySelected?.Invoke(this, new PropertySelectedEventArgs(new PropertyEnumerator(property)));
        }

        internal static bool IsEnabled(Property property)
        {
            for (; property != null; property = property.Parent)
                if (!property.Enabled)
                    return false;
            return true;
        }

        /// <summary>The feel name a row is edited with: its own, or one that fits its value.</summary>
        internal string FeelName(Property property)
        {
            if (property.Feel != null)
                return property.Feel.Name;
            PropertyValue value = property.Value;
            if (value.UnderlyingType == typeof(bool) || value.UnderlyingType.IsEnum)
                return "list";
            if (value.Converter.GetStandardValuesSupported(value.Context))
                return value.Converter.GetStandardValuesExclusive(value.Context) ? "list" : "editlist";
            if (value.GetAttribute(typeof(EditorAttribute)) != null)
                return "editbutton";
            return "edit";
        }

        private bool IsReadOnly(Property property)
        {
            return property.Value == null || property.Value.ReadOnly || !IsEnabled(property) || !Enabled;
        }

        /// <summary>Starts editing the selected row (a click in its value column).</summary>
        internal void BeginEdit(Rectangle valueRect)
        {
            Property property = m_Selected;
            if (property == null || IsReadOnly(property))
                return;
            string feel = FeelName(property);
            PropertyValue value = property.Value;
            Control editor;
            switch (feel)
            {
                case "none":
                    return;
                case "checkbox":
                    Commit(property, !Equals(value.GetValue(), true), false);
                    return;
                case "radiobutton":
                case "list":
                case "editlist":
                    editor = new PropInPlaceList(this, property, feel == "editlist");
                    break;
                case "datetime":
                    editor = new PropInPlaceDateTime(this, property);
                    break;
                case "editbutton":
                    editor = new PropInPlaceButton(this, property);
                    break;
                case "trackbaredit":
                    editor = new PropInPlaceTrackbar(this, property);
                    break;
                case "editupdown":
                    editor = new PropInPlaceUpDown(this, property);
                    break;
                case "maskededit":
                    editor = new PropInPlaceMaskedTextbox(this, property);
                    break;
                default:
                    editor = new PropInPlaceTextbox(this, property, feel == "multilineedit");
                    break;
            }
            editor.Bounds = new Rectangle(valueRect.X, valueRect.Y, valueRect.Width, Math.Max(valueRect.Height, editor.Height));
            m_InPlaceControl = editor;
            m_Rows.Controls.Add(editor);
            ActiveControl = editor;
            editor.Focus();
            InPlaceCtrlVisible?.Invoke(this, new InPlaceCtrlVisibleEventArgs(new PropertyEnumerator(property), editor));
        }

        internal void HideInPlaceControl()
        {
            Control editor = m_InPlaceControl;
            if (editor == null)
                return;
            m_InPlaceControl = null;
            m_Rows.Controls.Remove(editor);
            // Disposed later: this may run inside one of the editor's own event handlers.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(editor.Dispose));
            else
                editor.Dispose();
            m_Rows.Invalidate();
        }

        /// <summary>Converts, validates and writes a value typed or chosen for a row. False (and the editor stays) when the value was refused.</summary>
        internal bool Commit(Property property, object newValue, bool fromText)
        {
            PropertyValue value = property.Value;
            PropertyEnumerator propEnum = new PropertyEnumerator(property);
            object converted = newValue;
            PropertyValue.ValueValidationResult result = PropertyValue.ValueValidationResult.Validated;
            string message = string.Empty;
            if ((fromText || newValue is string) && value.UnderlyingType != typeof(string) && value.UnderlyingType != typeof(object))
            {
                TypeConverter converter = value.Converter;
                if (!converter.CanConvertFrom(value.Context, typeof(string)))
                {
                    result = PropertyValue.ValueValidationResult.ConverterNotAvailable;
                    message = "No converter for " + value.UnderlyingType.Name + ".";
                }
                else
                {
                    try
                    {
                        converted = converter.ConvertFromString(value.Context, CultureInfo.CurrentCulture, (string)newValue);
                    }
                    catch (Exception ex)
                    {
                        Exception inner = ex.InnerException ?? ex;
                        result = inner is FormatException || inner is OverflowException
                            ? PropertyValue.ValueValidationResult.ParseException
                            : PropertyValue.ValueValidationResult.ConverterException;
                        message = inner.Message;
                    }
                }
            }
            if (result == PropertyValue.ValueValidationResult.Validated)
            {
                PropertyValidatorAttribute validator = value.GetAttribute(typeof(PropertyValidatorAttribute)) as PropertyValidatorAttribute;
                if (validator != null)
                {
                    try
                    {
                        PropertyValidatorBase.Message = string.Empty;
                        if (!validator.Validator.Check(propEnum, converted, false))
                        {
                            result = PropertyValue.ValueValidationResult.ValidatorFailed;
                            message = PropertyValidatorBase.Message;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = PropertyValue.ValueValidationResult.ValidatorException;
                        message = (ex.InnerException ?? ex).Message;
                    }
                }
            }
            if (result != PropertyValue.ValueValidationResult.Validated)
            {
                ValueValidation?.Invoke(this, new ValueValidationEventArgs(propEnum, newValue, result, message));
                if (ValueNotValidBehaviorMode == ValueNotValidBehaviorModes.Beep)
                {
                    SystemSounds.Beep.Play();
                    return false;
                }
                HideInPlaceControl();
                return false;
            }
            if (Equals(converted, SafeGetValue(value)))
                return true;
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propEnum));
            try
            {
                value.SetValue(converted);
            }
            catch (Exception ex)
            {
                Exception inner = ex.InnerException ?? ex;
                ValueValidation?.Invoke(this, new ValueValidationEventArgs(propEnum, newValue, PropertyValue.ValueValidationResult.ValidatorException, inner.Message));
                SystemSounds.Beep.Play();
                return false;
            }
            if (property.Children.Count > 0 || property.PendingChildren || value.Converter.GetPropertiesSupported(value.Context))
                RebuildChildren(property);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propEnum));
            m_Rows.Invalidate();
            return true;
        }

        internal void RaiseButtonClicked(Property property)
        {
            PropertyButtonClicked?.Invoke(this, new PropertyButtonClickedEventArgs(new PropertyEnumerator(property)));
        }

        /// <summary>Opens the row's UITypeEditor, if it has one, and writes what it returns.</summary>
        internal bool RunTypeEditor(Property property)
        {
            UITypeEditor editor = property.Value.PropertyDescriptor.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            if (editor == null || editor.GetEditStyle(property.Value.Context) == UITypeEditorEditStyle.None)
                return false;
            object oldValue = property.Value.GetValue();
            EditorContext context = new EditorContext(this, property.Value);
            object newValue = editor.EditValue(context, context, oldValue);
            if (!Equals(oldValue, newValue) || (newValue != null && !newValue.GetType().IsValueType))
                Commit(property, newValue, false);
            return true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && m_InPlaceControl != null)
            {
                HideInPlaceControl();
                m_Rows.Focus();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        /// <summary>Context and editor service handed to a UITypeEditor.</summary>
        private class EditorContext : PropertyTypeDescriptorContext, IWindowsFormsEditorService
        {
            private readonly PropertyGrid m_Grid;
            private Form m_DropDownForm;

            public EditorContext(PropertyGrid grid, PropertyValue value) : base(grid, value)
            {
                m_Grid = grid;
            }

            public override object GetService(Type serviceType)
            {
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public void CloseDropDown()
            {
                if (m_DropDownForm != null)
                    m_DropDownForm.Close();
            }

            public void DropDownControl(Control control)
            {
                using (m_DropDownForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual })
                {
                    m_DropDownForm.ClientSize = control.Size;
                    m_DropDownForm.Location = Cursor.Position;
                    control.Dock = DockStyle.Fill;
                    m_DropDownForm.Controls.Add(control);
                    m_DropDownForm.Deactivate += delegate { m_DropDownForm.Close(); };
                    m_DropDownForm.ShowDialog(m_Grid.FindForm());
                    m_DropDownForm.Controls.Remove(control);
                }
                m_DropDownForm = null;
            }

            public DialogResult ShowDialog(Form dialog)
            {
                return dialog.ShowDialog(m_Grid.FindForm());
            }
        }

        /// <summary>Holds the value of a row added by AppendManagedProperty.</summary>
        private class ManagedValue
        {
            public ManagedValue(string name, Type type, object value, Attribute[] attributes)
            {
                Value = value;
                Descriptor = new ManagedDescriptor(name, type, attributes ?? new Attribute[0]);
            }

            public object Value;

            public readonly PropertyDescriptor Descriptor;

            private class ManagedDescriptor : PropertyDescriptor
            {
                private readonly Type m_Type;

                public ManagedDescriptor(string name, Type type, Attribute[] attributes) : base(name, attributes) { m_Type = type; }

                public override Type ComponentType { get { return typeof(ManagedValue); } }

                public override bool IsReadOnly
                {
                    get { return Attributes[typeof(ReadOnlyAttribute)] is ReadOnlyAttribute readOnly && readOnly.IsReadOnly; }
                }

                public override Type PropertyType { get { return m_Type; } }

                public override bool CanResetValue(object component) { return false; }

                public override object GetValue(object component) { return ((ManagedValue)component).Value; }

                public override void ResetValue(object component) { }

                public override void SetValue(object component, object value) { ((ManagedValue)component).Value = value; }

                public override bool ShouldSerializeValue(object component) { return false; }
            }
        }

        /// <summary>The scrolling area that paints the rows and takes the clicks.</summary>
        private class RowsPanel : ScrollableControl
        {
            private readonly PropertyGrid m_Grid;
            private readonly List<Property> m_Visible = new List<Property>();
            private readonly List<int> m_Tops = new List<int>();

            public RowsPanel(PropertyGrid grid)
            {
                m_Grid = grid;
                AutoScroll = true;
                DoubleBuffered = true;
                SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
            }

            private int RowHeight { get { return m_Grid.Font.Height + 5; } }

            private int LabelWidth { get { return Math.Max(60, ClientSize.Width * 45 / 100); } }

            public void UpdateLayout()
            {
                m_Visible.Clear();
                m_Tops.Clear();
                int top = 0;
                foreach (Property root in m_Grid.Roots)
                    Collect(root, ref top);
                AutoScrollMinSize = new Size(0, top);
                Invalidate();
                m_Grid.m_Comments.Invalidate();
            }

            private void Collect(Property property, ref int top)
            {
                if (!property.Visible)
                    return;
                m_Visible.Add(property);
                m_Tops.Add(top);
                top += RowHeight * property.HeightMultiplier;
                if (property.Expanded)
                    foreach (Property child in property.Children)
                        Collect(child, ref top);
            }

            public void ScrollTo(Property property)
            {
                int index = m_Visible.IndexOf(property);
                if (index >= 0)
                    AutoScrollPosition = new Point(0, m_Tops[index]);
            }

            private Rectangle RowRect(int index)
            {
                Property property = m_Visible[index];
                return new Rectangle(0, m_Tops[index] + AutoScrollPosition.Y, ClientSize.Width, RowHeight * property.HeightMultiplier);
            }

            private Rectangle ValueRect(Rectangle row)
            {
                return new Rectangle(LabelWidth + 1, row.Y, Math.Max(0, row.Width - LabelWidth - 1), row.Height - 1);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics graphics = e.Graphics;
                DotnetDrawManager draw = m_Grid.DrawManager;
                for (int i = 0; i < m_Visible.Count; i++)
                {
                    Rectangle row = RowRect(i);
                    if (row.Bottom < e.ClipRectangle.Top || row.Top > e.ClipRectangle.Bottom)
                        continue;
                    Property property = m_Visible[i];
                    PropertyEnumerator propEnum = new PropertyEnumerator(property);
                    int indent = (property.Depth + 1) * IndentWidth;
                    Rectangle label = new Rectangle(indent + 2, row.Y, Math.Max(0, LabelWidth - indent - 2), row.Height);
                    Color textColor = IsEnabled(property) ? property.ForeColor : SystemColors.GrayText;
                    if (property is RootCategory)
                    {
                        label.Width = row.Width - label.X;
                        if (property is SubCategory)
                        {
                            draw.DrawSubCategoryLabelBackground(graphics, label.X, row, propEnum);
                            draw.DrawSubCategoryLabelText(graphics, row, label, textColor, propEnum);
                        }
                        else
                        {
                            draw.DrawCategoryLabelBackground(graphics, row, propEnum);
                            draw.DrawCategoryLabelText(graphics, row, label, textColor, propEnum);
                        }
                        if (!string.IsNullOrEmpty(((RootCategory)property).ValueText))
                            draw.DrawCategoryValue(graphics, ValueRect(row), textColor, propEnum);
                    }
                    else
                    {
                        draw.DrawLeftColumnBackground(graphics, new Rectangle(0, row.Y, indent, row.Height), propEnum);
                        if (property.BackColor != Color.Empty)
                            using (SolidBrush brush = new SolidBrush(property.BackColor))
                                graphics.FillRectangle(brush, new Rectangle(indent, row.Y, row.Width - indent, row.Height));
                        if (property == m_Grid.m_Selected)
                        {
                            using (SolidBrush brush = new SolidBrush(m_Grid.ContainsFocus ? m_Grid.SelectedBackColor : m_Grid.SelectedNotFocusedBackColor))
                                graphics.FillRectangle(brush, label);
                            textColor = m_Grid.HighlightedTextColor;
                        }
                        TextRenderer.DrawText(graphics, property.DisplayName, property.Font, label, textColor,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
                        using (Pen pen = new Pen(m_Grid.GridColor))
                        {
                            graphics.DrawLine(pen, LabelWidth, row.Y, LabelWidth, row.Bottom);
                            graphics.DrawLine(pen, indent, row.Bottom - 1, row.Right, row.Bottom - 1);
                        }
                        DrawValue(graphics, property, propEnum, ValueRect(row));
                    }
                    if (property.Children.Count > 0 || property.PendingChildren)
                        draw.DrawPlusMinusSign(graphics, this, row, propEnum);
                }
                if (m_Grid.BorderStyle != BorderStyle.None)
                    draw.DrawGridNonClientArea(graphics, ClientRectangle);
            }

            private void DrawValue(Graphics graphics, Property property, PropertyEnumerator propEnum, Rectangle rect)
            {
                if (property.Value == null)
                    return;
                Color color = IsEnabled(property) && !(m_Grid.ReadOnlyVisual == ReadOnlyVisuals.Grayed && property.Value.ReadOnly)
                    ? property.Value.ForeColor : property.Value.DisabledForeColor;
                rect.Inflate(-2, 0);
                try
                {
                    if (m_Grid.FeelName(property) == "checkbox" && property.Look == null && property.Value.UnderlyingType == typeof(bool))
                    {
                        Rectangle box = new Rectangle(rect.X, rect.Y + (rect.Height - 13) / 2, 13, 13);
                        m_Grid.DrawManager.DrawCheckBox(graphics, this, box, Equals(property.Value.GetValue(), true), IsEnabled(property), PropertyValue.DrawValueIn.Grid);
                        rect = new Rectangle(box.Right + 4, rect.Y, Math.Max(0, rect.Right - box.Right - 4), rect.Height);
                        TextRenderer.DrawText(graphics, property.Value.DisplayString, property.Value.Font, rect, color,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
                    }
                    else
                    {
                        (property.Look ?? new PropertyLook()).OnDraw(graphics, rect, color, propEnum, null, false, PropertyValue.DrawValueIn.Grid);
                    }
                }
                catch (Exception ex)
                {
                    TextRenderer.DrawText(graphics, ex.Message, Font, rect, Color.Red, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                for (int i = 0; i < m_Visible.Count; i++)
                {
                    Rectangle row = RowRect(i);
                    if (!row.Contains(e.Location))
                        continue;
                    Property property = m_Visible[i];
                    if ((property.Children.Count > 0 || property.PendingChildren) && (e.X < (property.Depth + 1) * IndentWidth || property is RootCategory && e.Clicks > 1))
                    {
                        m_Grid.SetExpanded(property, !property.Expanded);
                        return;
                    }
                    bool wasSelected = property == m_Grid.m_Selected;
                    m_Grid.SelectRow(property);
                    if (e.Button == MouseButtons.Left && e.X > LabelWidth && property.Value != null && (wasSelected || m_Grid.FeelName(property) != "checkbox"))
                        m_Grid.BeginEdit(ValueRect(row));
                    return;
                }
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                m_Grid.OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta));
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                int index = m_Visible.IndexOf(m_Grid.m_Selected);
                if (e.KeyCode == Keys.Down && index + 1 < m_Visible.Count)
                    m_Grid.SelectRow(m_Visible[index + 1]);
                else if (e.KeyCode == Keys.Up && index > 0)
                    m_Grid.SelectRow(m_Visible[index - 1]);
                else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) && index >= 0)
                {
                    m_Grid.SetExpanded(m_Grid.m_Selected, e.KeyCode == Keys.Right);
                }
                else if (e.KeyCode == Keys.Enter && index >= 0)
                    m_Grid.BeginEdit(ValueRect(RowRect(index)));
            }
        }

        /// <summary>The area below the rows that shows the selected row's name and comment.</summary>
        private class CommentsPanel : Control
        {
            private readonly PropertyGrid m_Grid;

            public CommentsPanel(PropertyGrid grid)
            {
                m_Grid = grid;
                DoubleBuffered = true;
                SetStyle(ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Rectangle gap = new Rectangle(0, 0, ClientSize.Width, 3);
                Rectangle rect = new Rectangle(0, 3, ClientSize.Width, ClientSize.Height - 3);
                m_Grid.DrawManager.DrawCommentsGap(e.Graphics, gap);
                m_Grid.DrawManager.DrawCommentsBackground(e.Graphics, rect);
                if (m_Grid.m_Selected != null)
                {
                    rect.Inflate(-4, -3);
                    m_Grid.DrawManager.DrawCommentText(e.Graphics, rect, new PropertyVisibleDeepEnumerator(m_Grid.m_Selected));
                }
            }
        }
    }
}
