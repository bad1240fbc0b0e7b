// Stand-in for Syncfusion's grouping grid (GridGroupingControl with its table descriptor, records,
// filters and cell events): a small Windows Forms replacement written from this program's callers,
// built on a DataGridView in virtual mode. It shows the rows of its DataSource in the described
// columns, filters them by the record filters, sorts them by the sorted (and grouped) columns or by a
// click on a column header, shows a caption with the record count, and raises QueryValue for unbound
// fields, QueryCellStyleInfo for each shown cell and the record selection and cell click events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Grouping
{
    public enum FilterCompareOperator
    {
        Equals,
        NotEquals,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        Like
    }

    public enum FilterLogicalOperator
    {
        And,
        Or
    }

    /// <summary>A collection that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                base.InsertItem(Count, item);
            OnChanged();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class FieldDescriptor
    {
        public FieldDescriptor(string name)
        {
            Name = name;
            MappingName = name;
        }

        public FieldDescriptor(string name, string mappingName, bool readOnly, string defaultValue)
        {
            Name = name;
            MappingName = string.IsNullOrEmpty(mappingName) ? name : mappingName;
            ReadOnly = readOnly;
            DefaultValue = defaultValue;
        }

        public string Name { get; set; }
        public string MappingName { get; set; }
        public bool ReadOnly { get; set; }
        public string DefaultValue { get; set; }
        public Type FieldPropertyType { get; set; }
    }

    public class FieldDescriptorCollection : NotifyingCollection<FieldDescriptor>
    {
        public FieldDescriptor this[string name] { get { return this.FirstOrDefault(f => f.Name == name); } }
    }

    public class SortColumnDescriptor
    {
        public SortColumnDescriptor(string name)
            : this(name, ListSortDirection.Ascending)
        {
        }

        public SortColumnDescriptor(string name, ListSortDirection direction)
        {
            Name = name;
            SortDirection = direction;
        }

        public string Name { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    public class SortColumnDescriptorCollection : NotifyingCollection<SortColumnDescriptor>
    {
        public SortColumnDescriptor this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }

        public void Add(string name)
        {
            Add(new SortColumnDescriptor(name));
        }

        public void Add(string name, ListSortDirection direction)
        {
            Add(new SortColumnDescriptor(name, direction));
        }

        public void Remove(string name)
        {
            SortColumnDescriptor s = this[name];
            if (s != null)
                Remove(s);
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }
    }

    public class FilterCondition
    {
        public FilterCondition(FilterCompareOperator compareOperator, object compareValue)
        {
            CompareOperator = compareOperator;
            CompareValue = compareValue;
        }

        public FilterCompareOperator CompareOperator { get; set; }
        public object CompareValue { get; set; }

        internal bool Matches(object value)
        {
            int c;
            if (value == null || CompareValue == null)
                c = value == CompareValue ? 0 : (value == null ? -1 : 1);
            else if (value.Equals(CompareValue) || string.Equals(value.ToString(), CompareValue.ToString(), StringComparison.Ordinal))
                c = 0;
            else if (value is IComparable cmp && value.GetType() == CompareValue.GetType())
                c = cmp.CompareTo(CompareValue);
            else
                c = string.Compare(value.ToString(), CompareValue.ToString(), StringComparison.CurrentCulture);
            switch (CompareOperator)
            {
                case FilterCompareOperator.Equals: return c == 0;
                case FilterCompareOperator.NotEquals: return c != 0;
                case FilterCompareOperator.LessThan: return c < 0;
                case FilterCompareOperator.LessThanOrEqualTo: return c <= 0;
                case FilterCompareOperator.GreaterThan: return c > 0;
                case FilterCompareOperator.GreaterThanOrEqualTo: return c >= 0;
                // Like is a case-insensitive substring test here, with only leading and trailing
                // asterisks trimmed from the compare value. Syncfusion's Like does a wildcard
                // match instead, so an asterisk inside the pattern is matched here as a literal
                // character.
                default: return value != null && CompareValue != null && value.ToString().IndexOf(CompareValue.ToString().Trim('*'), StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }
    }

    public class FilterConditionCollection : NotifyingCollection<FilterCondition>
    {
        public void Add(FilterCompareOperator compareOperator, object compareValue)
        {
            Add(new FilterCondition(compareOperator, compareValue));
        }
    }

    /// <summary>A filter on one field: a record passes when its value meets any of the conditions.</summary>
    public class RecordFilterDescriptor
    {
        public RecordFilterDescriptor(string name, string fieldName, FilterLogicalOperator logicalOperator, FilterCondition[] conditions)
        {
            Name = name;
            FieldName = fieldName;
            LogicalOperator = logicalOperator;
            Conditions.AddRange(conditions);
        }

        /// <summary>A filter named after the field it reads.</summary>
        public RecordFilterDescriptor(string fieldName, FilterLogicalOperator logicalOperator, FilterCondition[] conditions)
            : this(fieldName, fieldName, logicalOperator, conditions)
        {
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public FilterLogicalOperator LogicalOperator { get; set; }
        public FilterConditionCollection Conditions { get; } = new FilterConditionCollection();
    }

    public class RecordFilterDescriptorCollection : NotifyingCollection<RecordFilterDescriptor>
    {
        private readonly List<RecordFilterDescriptor> m_Hooked = new List<RecordFilterDescriptor>();

        public RecordFilterDescriptor this[string name] { get { return this.FirstOrDefault(f => f.Name == name); } }

        protected override void InsertItem(int index, RecordFilterDescriptor item)
        {
            if (!m_Hooked.Contains(item))
            {
                m_Hooked.Add(item);
                item.Conditions.Changed += delegate { OnChanged(); };
            }
            base.InsertItem(index, item);
        }

        /// <summary>All filters joined by their logical operators; no filters lets every record pass.</summary>
        internal bool Passes(Func<string, object> valueOf)
        {
            bool? result = null;
            foreach (RecordFilterDescriptor f in this)
            {
                // The conditions of one filter are always joined by Or here, and LogicalOperator
                // only joins each filter to the result of the filters before it. In Syncfusion the
                // descriptor's LogicalOperator joins its own conditions, and the collection has
                // its own LogicalOperator for joining the filters.
                bool pass = f.Conditions.Count == 0 || f.Conditions.Any(c => c.Matches(valueOf(f.FieldName ?? f.Name)));
                result = result == null ? pass : f.LogicalOperator == FilterLogicalOperator.Or ? (result.Value || pass) : (result.Value && pass);
            }
            return result ?? true;
        }
    }

    /// <summary>One row of the grid: an item of the data source.</summary>
    public class Record
    {
        private readonly Func<Record, string, object> m_ValueOf;

        internal Record(object data, int sourceIndex, Func<Record, string, object> valueOf)
        {
            Data = data;
            SourceIndex = sourceIndex;
            m_ValueOf = valueOf;
        }

        internal object Data { get; }
        internal int SourceIndex { get; }

        public object GetData() { return Data; }
        public int GetSourceIndex() { return SourceIndex; }
        public object GetValue(string fieldName) { return m_ValueOf(this, fieldName); }
    }

    public class SelectedRecord
    {
        public SelectedRecord(Record record)
        {
            Record = record;
        }

        public Record Record { get; }
    }

    public class SelectedRecordsChangedEventArgs : EventArgs
    {
        public SelectedRecordsChangedEventArgs(SelectedRecord selectedRecord)
        {
            SelectedRecord = selectedRecord;
        }

        public SelectedRecord SelectedRecord { get; }
    }

    public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);

    public class FieldValueEventArgs : EventArgs
    {
        public FieldValueEventArgs(FieldDescriptor field, Record record)
        {
            Field = field;
            Record = record;
        }

        public FieldDescriptor Field { get; }
        public Record Record { get; }
        public object Value { get; set; }
    }

    public delegate void FieldValueEventHandler(object sender, FieldValueEventArgs e);
}

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridImageSizeMode
    {
        Normal,
        AutoFit,
        MultiCenter,
        CenterImage,
        StretchImage
    }

    public class GridCellClickEventArgs : CancelEventArgs
    {
        public GridCellClickEventArgs(int rowIndex, int colIndex, MouseEventArgs mouseEventArgs)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            MouseEventArgs = mouseEventArgs;
        }

        public int RowIndex { get; }
        public int ColIndex { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }

    public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);

    public class GridRowColSizeChangingEventArgs : CancelEventArgs
    {
        public GridRowColSizeChangingEventArgs(int from, int to)
        {
            From = from;
            To = to;
        }

        public int From { get; }
        public int To { get; }
    }

    public delegate void GridRowColSizeChangingEventHandler(object sender, GridRowColSizeChangingEventArgs e);

    /// <summary>The style of a cell: what it shows and how.</summary>
    public class GridStyleInfo
    {
        public string CellType { get; set; }
        public object CellValue { get; set; }
        public Type CellValueType { get; set; }
        public string Format { get; set; }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public GridImageSizeMode ImageSizeMode { get; set; }
        public BrushInfo Interior { get; set; }
        public Color TextColor { get; set; }
        public Font Font { get; set; }
        public bool AutoSize { get; set; }
        public string Text { get { return Convert.ToString(CellValue); } set { CellValue = value; } }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    [Flags]
    public enum GridListBoxSelectionCurrentCellOptions
    {
        None = 0,
        HideCurrentCell = 1,
        MoveCurrentCellWithMouse = 2,
        GridSelectionCurrentAlwaysVisible = 4,
        OnItemFocusChanged = 8
    }

    public class GridAppearance
    {
        public GridStyleInfo AnyRecordFieldCell { get; } = new GridStyleInfo();
        public GridStyleInfo AlternateRecordFieldCell { get; } = new GridStyleInfo();
        public GridStyleInfo RecordFieldCell { get; } = new GridStyleInfo();
        public GridStyleInfo AnyHeaderCell { get; } = new GridStyleInfo();
    }

    public class GridColumnDescriptor
    {
        private string m_Name;
        private string m_HeaderText;
        private int m_Width = 100;

        internal event EventHandler Changed;

        public GridColumnDescriptor()
        {
        }

        public GridColumnDescriptor(string name)
        {
            m_Name = name;
            MappingName = name;
        }

        public string Name { get { return m_Name ?? MappingName; } set { m_Name = value; } }
        public string MappingName { get; set; }
        public string HeaderText { get { return m_HeaderText ?? Name; } set { m_HeaderText = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public int Width { get { return m_Width; } set { m_Width = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool AllowFilter { get; set; }
        public bool AllowGroupByColumn { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public GridAppearance Appearance { get; } = new GridAppearance();
    }

    public class GridColumnDescriptorCollection : NotifyingCollection<GridColumnDescriptor>
    {
        private readonly List<GridColumnDescriptor> m_Hooked = new List<GridColumnDescriptor>();

        public GridColumnDescriptor this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }

        public void Add(string name)
        {
            Add(new GridColumnDescriptor(name));
        }

        protected override void InsertItem(int index, GridColumnDescriptor item)
        {
            if (!m_Hooked.Contains(item))
            {
                m_Hooked.Add(item);
                item.Changed += delegate { OnChanged(); };
            }
            base.InsertItem(index, item);
        }
    }

    public class GridVisibleColumnDescriptor
    {
        public GridVisibleColumnDescriptor(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class GridVisibleColumnDescriptorCollection : NotifyingCollection<GridVisibleColumnDescriptor>
    {
        public void Add(string name)
        {
            Add(new GridVisibleColumnDescriptor(name));
        }
    }

    public class GridTableDescriptor
    {
        public string Name { get; set; }
        /// <summary>
        /// AllowEdit, AllowNew and AllowRemove are only stored. The view built by
        /// GridGroupingControl is always read-only and has no add or delete rows, whereas
        /// Syncfusion's grid lets the user edit, add and remove records when these are set.
        /// </summary>
        public bool AllowEdit { get; set; }
        public bool AllowNew { get; set; }
        public bool AllowRemove { get; set; }
        public bool ForceEmptyRelations { get; set; }
        public GridColumnDescriptorCollection Columns { get; } = new GridColumnDescriptorCollection();
        public GridVisibleColumnDescriptorCollection VisibleColumns { get; } = new GridVisibleColumnDescriptorCollection();
        public SortColumnDescriptorCollection SortedColumns { get; } = new SortColumnDescriptorCollection();
        public SortColumnDescriptorCollection GroupedColumns { get; } = new SortColumnDescriptorCollection();
        public RecordFilterDescriptorCollection RecordFilters { get; } = new RecordFilterDescriptorCollection();
        public FieldDescriptorCollection UnboundFields { get; } = new FieldDescriptorCollection();
    }

    public class GridTableOptions
    {
        public SelectionMode ListBoxSelectionMode { get; set; } = SelectionMode.One;
        public GridListBoxSelectionCurrentCellOptions ListBoxSelectionCurrentCellOptions { get; set; }
        public int RecordRowHeight { get; set; }
        /// <summary>
        /// ShowRowHeader is only stored: the view's row headers are always hidden, whereas
        /// Syncfusion shows them when this is true.
        /// </summary>
        public bool ShowRowHeader { get; set; }
    }

    public class GridGroupOptions
    {
        internal event EventHandler Changed;
        private string m_CaptionText;

        public string CaptionText { get { return m_CaptionText; } set { m_CaptionText = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ShowCaption { get; set; } = true;
    }

    public class GridModelProperties
    {
        internal event EventHandler Changed;
        private bool m_DisplayVertLines = true;

        public bool DisplayVertLines { get { return m_DisplayVertLines; } set { m_DisplayVertLines = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Setting DisplayHorzLines raises no Changed event and changes nothing on screen; only
        /// DisplayVertLines switches the cell borders. Syncfusion hides the horizontal grid lines
        /// when this is false.
        /// </summary>
        public bool DisplayHorzLines { get; set; } = true;
    }

    public class GridTableModel
    {
        public event GridRowColSizeChangingEventHandler ColWidthsChanging;

        public GridModelProperties Properties { get; } = new GridModelProperties();

        internal bool AllowWidthChange(int from, int to)
        {
            var e = new GridRowColSizeChangingEventArgs(from, to);
            ColWidthsChanging?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>The records of the grid: all of them, and those that pass the filters in shown order.</summary>
    public class GridTable
    {
        private readonly GridGroupingControl m_Grid;

        internal GridTable(GridGroupingControl grid)
        {
            m_Grid = grid;
        }

        public IList<Record> Records { get { return m_Grid.AllRecords; } }
        public IList<Record> FilteredRecords { get { return m_Grid.ShownRecords; } }
        public Record CurrentRecord { get { return m_Grid.CurrentRecord; } }
        public IList<Record> SelectedRecords { get { return m_Grid.SelectedRecords; } }
        public GridGroupingControl ConnectedTo { get { return m_Grid; } }
    }

    public class GridTableCellIdentity
    {
        internal GridTableCellIdentity(GridColumnDescriptor column, Record record, int rowIndex, int colIndex)
        {
            Column = column;
            Record = record;
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }

        public GridColumnDescriptor Column { get; }
        public Record Record { get; }
        public int RowIndex { get; }
        public int ColIndex { get; }
    }

    public class GridTableCellStyleInfoEventArgs : EventArgs
    {
        internal GridTableCellStyleInfoEventArgs(GridTableCellIdentity identity, GridStyleInfo style)
        {
            TableCellIdentity = identity;
            Style = style;
        }

        public GridTableCellIdentity TableCellIdentity { get; }
        public GridStyleInfo Style { get; }
    }

    public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);

    public class GridTableControlMouseEventArgs : EventArgs
    {
        public GridTableControlMouseEventArgs(Control tableControl, MouseEventArgs inner)
        {
            TableControl = tableControl;
            Inner = inner;
        }

        public Control TableControl { get; }
        public MouseEventArgs Inner { get; }
    }

    public delegate void GridTableControlMouseEventHandler(object sender, GridTableControlMouseEventArgs e);

    public class GridTableControlCellClickEventArgs : EventArgs
    {
        public GridTableControlCellClickEventArgs(Control tableControl, GridCellClickEventArgs inner)
        {
            TableControl = tableControl;
            Inner = inner;
        }

        public Control TableControl { get; }
        public GridCellClickEventArgs Inner { get; }
    }

    public delegate void GridTableControlCellClickEventHandler(object sender, GridTableControlCellClickEventArgs e);

    /// <summary>The strip above the grid that names the grouped columns; a column header dropped on it groups by that column.</summary>
    public class GridGroupDropArea : Panel
    {
        private readonly GridGroupingControl m_Grid;
        private string m_DragColumnHeaderText = "Drag a column header here to group by that column";

        public event GridCellClickEventHandler CellClick;

        internal GridGroupDropArea(GridGroupingControl grid)
        {
            m_Grid = grid;
            Height = 26;
            Dock = DockStyle.Top;
            AllowDrop = true;
            BackColor = SystemColors.ControlDark;
            DragOver += delegate(object s, DragEventArgs e) { e.Effect = e.Data.GetDataPresent(typeof(GridColumnDescriptor)) ? DragDropEffects.Move : DragDropEffects.None; };
            DragDrop += delegate(object s, DragEventArgs e)
            {
                var column = (GridColumnDescriptor)e.Data.GetData(typeof(GridColumnDescriptor));
                if (column != null && column.AllowGroupByColumn && !m_Grid.TableDescriptor.GroupedColumns.Contains(column.Name))
                    m_Grid.TableDescriptor.GroupedColumns.Add(column.Name);
            };
        }

        public string DragColumnHeaderText { get { return m_DragColumnHeaderText; } set { m_DragColumnHeaderText = value; Rebuild(); } }

        internal void Rebuild()
        {
            Controls.Clear();
            SortColumnDescriptorCollection grouped = m_Grid.TableDescriptor.GroupedColumns;
            if (grouped.Count == 0)
            {
                Controls.Add(new Label { Text = m_DragColumnHeaderText, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ControlLightLight });
                return;
            }
            int x = 4;
            for (int i = 0; i < grouped.Count; i++)
            {
                // Grouped column headers stand in row 2 at the even columns from 4 on.
                int colIndex = 4 + 2 * i;
                GridColumnDescriptor column = m_Grid.TableDescriptor.Columns[grouped[i].Name];
                var label = new Label { Text = column != null ? column.HeaderText : grouped[i].Name, AutoSize = true, BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Control, Location = new Point(x, 4) };
                label.MouseUp += delegate(object s, MouseEventArgs e) { CellClick?.Invoke(this, new GridCellClickEventArgs(2, colIndex, e)); };
                Controls.Add(label);
                x += label.PreferredWidth + 6;
            }
        }
    }

    /// <summary>The grid: caption, group drop area and a virtual-mode DataGridView showing the shown records.</summary>
    public class GridGroupingControl : Panel, ISupportInitialize
    {
        private readonly DataGridView m_View = new DataGridView();
        private readonly Label m_Caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlLight };
        private object m_DataSource;
        private List<Record> m_All = new List<Record>();
        private List<Record> m_Shown = new List<Record>();
        private List<GridColumnDescriptor> m_Columns = new List<GridColumnDescriptor>();
        private bool m_Initializing;
        private bool m_Building;
        private Point m_HeaderDragStart = Point.Empty;
        private int m_HeaderDragColumn = -1;

        public event SelectedRecordsChangedEventHandler SelectedRecordsChanged;
        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;
        public event GridTableControlMouseEventHandler TableControlMouseDown;
        public event GridTableControlCellClickEventHandler TableControlCellClick;
        public event GridTableControlCellClickEventHandler TableControlCellDoubleClick;
        public event FieldValueEventHandler QueryValue;

        public GridGroupingControl()
        {
            Table = new GridTable(this);
            GridGroupDropArea = new GridGroupDropArea(this);
            m_View.Dock = DockStyle.Fill;
            m_View.VirtualMode = true;
            m_View.ReadOnly = true;
            m_View.AllowUserToAddRows = false;
            m_View.AllowUserToDeleteRows = false;
            m_View.AllowUserToResizeRows = false;
            m_View.RowHeadersVisible = false;
            m_View.AutoGenerateColumns = false;
            m_View.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_View.MultiSelect = false;
            m_View.BackgroundColor = SystemColors.Window;
            m_View.CellValueNeeded += OnCellValueNeeded;
            m_View.CellFormatting += OnCellFormatting;
            m_View.SelectionChanged += delegate { if (!m_Building && m_View.ContainsFocus) SelectedRecordsChanged?.Invoke(this, new SelectedRecordsChangedEventArgs(CurrentRecord != null ? new SelectedRecord(CurrentRecord) : null)); };
            m_View.MouseDown += delegate(object s, MouseEventArgs e) { TableControlMouseDown?.Invoke(this, new GridTableControlMouseEventArgs(m_View, e)); };
            m_View.CellMouseClick += delegate(object s, DataGridViewCellMouseEventArgs e) { TableControlCellClick?.Invoke(this, CellArgs(e)); };
            m_View.CellMouseDoubleClick += delegate(object s, DataGridViewCellMouseEventArgs e) { TableControlCellDoubleClick?.Invoke(this, CellArgs(e)); };
            m_View.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            m_View.ColumnWidthChanged += OnColumnWidthChanged;
            m_View.CellMouseDown += delegate(object s, DataGridViewCellMouseEventArgs e)
            {
                if (e.RowIndex == -1 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Left)
                {
                    m_HeaderDragStart = e.Location;
                    m_HeaderDragColumn = e.ColumnIndex;
                }
            };
            m_View.CellMouseMove += delegate(object s, DataGridViewCellMouseEventArgs e)
            {
                if (m_HeaderDragColumn >= 0 && e.Button == MouseButtons.Left && e.RowIndex == -1 && e.Location.Y < 0 && ShowGroupDropArea)
                {
                    var column = (GridColumnDescriptor)m_View.Columns[m_HeaderDragColumn].Tag;
                    m_HeaderDragColumn = -1;
                    m_View.DoDragDrop(column, DragDropEffects.Move);
                }
            };
            m_View.CellMouseUp += delegate { m_HeaderDragColumn = -1; };
            // F1 in the table is F1 on the grid, one control in the original (Mono passes HelpRequested to no parent).
            m_View.HelpRequested += delegate(object s, HelpEventArgs e) { OnHelpRequested(e); };
            Controls.Add(m_View);
            Controls.Add(m_Caption);
            Controls.Add(GridGroupDropArea);
            GridGroupDropArea.Visible = false;

            TableDescriptor.Columns.Changed += delegate { if (!m_Building) Rebuild(); };
            TableDescriptor.VisibleColumns.Changed += delegate { Rebuild(); };
            TableDescriptor.SortedColumns.Changed += delegate { Rebuild(); };
            TableDescriptor.GroupedColumns.Changed += delegate { GridGroupDropArea.Rebuild(); Rebuild(); };
            TableDescriptor.RecordFilters.Changed += delegate { Rebuild(); };
            TableDescriptor.UnboundFields.Changed += delegate { Rebuild(); };
            TopLevelGroupOptions.Changed += delegate { ShowCaption(); };
            TableModel.Properties.Changed += delegate
            {
                m_View.CellBorderStyle = TableModel.Properties.DisplayVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            };
            GridGroupDropArea.Rebuild();
        }

        public GridTableDescriptor TableDescriptor { get; } = new GridTableDescriptor();
        public GridTableOptions TableOptions { get; } = new GridTableOptions();
        public GridGroupOptions TopLevelGroupOptions { get; } = new GridGroupOptions();
        public GridTableModel TableModel { get; } = new GridTableModel();
        public GridTable Table { get; }
        public GridGroupDropArea GridGroupDropArea { get; }
        public GridAppearance Appearance { get; } = new GridAppearance();
        public bool AllowResetTableDescriptorWhenDataSourceSetNull { get; set; }
        public bool AllowSetCurrentRecordOnFocus { get; set; }
        public bool AutoPopulateRelations { get; set; }
        public string VersionInfo { get; set; }
        /// <summary>The style shows as the colours of the caption.</summary>
        public GridVisualStyles GridVisualStyles
        {
            get { return m_Style; }
            set
            {
                m_Style = value;
                ThemeColors colors = ThemeColors.Of(value);
                m_Caption.BackColor = colors.Band;
                m_Caption.ForeColor = colors.BandText;
            }
        }

        private GridVisualStyles m_Style;
        /// <summary>
        /// Office2007Theme and ThemesEnabled are only stored and change nothing that is drawn,
        /// unlike Syncfusion, where they restyle the grid.
        /// </summary>
        public Office2007Theme Office2007Theme { get; set; }
        public bool ThemesEnabled { get; set; }
        public Size BeforeTouchSize { get; set; }

        public bool ShowGroupDropArea
        {
            get { return GridGroupDropArea.Visible; }
            set { GridGroupDropArea.Visible = value; }
        }

        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                if (m_DataSource is IBindingList oldList)
                    oldList.ListChanged -= OnListChanged;
                m_DataSource = value;
                if (m_DataSource is IBindingList newList)
                    newList.ListChanged += OnListChanged;
                Rebuild();
            }
        }

        internal IList<Record> AllRecords { get { return m_All; } }
        internal IList<Record> ShownRecords { get { return m_Shown; } }

        internal Record CurrentRecord
        {
            get
            {
                DataGridViewRow row = m_View.CurrentRow;
                return row != null && row.Index >= 0 && row.Index < m_Shown.Count ? m_Shown[row.Index] : null;
            }
        }

        internal IList<Record> SelectedRecords
        {
            get { return m_View.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < m_Shown.Count).Select(r => m_Shown[r.Index]).ToList(); }
        }

        public void BeginInit()
        {
            m_Initializing = true;
        }

        public void EndInit()
        {
            m_Initializing = false;
            Rebuild();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            Rebuild();
        }

        private IEnumerable Items()
        {
            object source = m_DataSource;
            if (source is IListSource listSource)
                return listSource.GetList();
            return source as IEnumerable;
        }

        /// <summary>The value of a field: an unbound field asks QueryValue, a bound one reads the property (dotted paths allowed).</summary>
        private object ValueOf(Record record, string fieldName)
        {
            FieldDescriptor unbound = TableDescriptor.UnboundFields[fieldName];
            if (unbound != null)
            {
                var e = new FieldValueEventArgs(unbound, record);
                QueryValue?.Invoke(this, e);
                return e.Value;
            }
            GridColumnDescriptor column = TableDescriptor.Columns[fieldName];
            string path = column != null && !string.IsNullOrEmpty(column.MappingName) ? column.MappingName : fieldName;
            object value = record.Data;
            foreach (string part in path.Split('.'))
            {
                if (value == null)
                    return null;
                PropertyDescriptor p = TypeDescriptor.GetProperties(value)[part];
                if (p == null)
                    return null;
                value = p.GetValue(value);
            }
            return value;
        }

        private List<GridColumnDescriptor> ShownColumns()
        {
            if (TableDescriptor.Columns.Count == 0)
            {
                IEnumerable items = Items();
                object first = items?.Cast<object>().FirstOrDefault();
                PropertyDescriptorCollection props = first != null ? TypeDescriptor.GetProperties(first)
                    : m_DataSource is ITypedList typed ? typed.GetItemProperties(null) : null;
                if (props == null)
                    return new List<GridColumnDescriptor>();
                return props.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => new GridColumnDescriptor(p.Name)).ToList();
            }
            if (TableDescriptor.VisibleColumns.Count == 0)
                return TableDescriptor.Columns.ToList();
            return TableDescriptor.VisibleColumns.Select(v => TableDescriptor.Columns[v.Name] ?? new GridColumnDescriptor(v.Name)).ToList();
        }

        private int Compare(Record a, Record b, IEnumerable<SortColumnDescriptor> sorts)
        {
            foreach (SortColumnDescriptor s in sorts)
            {
                object x = ValueOf(a, s.Name);
                object y = ValueOf(b, s.Name);
                int c;
                if (x == null || y == null)
                    c = x == null ? (y == null ? 0 : -1) : 1;
                else if (x is IComparable cx && x.GetType() == y.GetType())
                    c = cx.CompareTo(y);
                else
                    c = string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
                if (c != 0)
                    return s.SortDirection == ListSortDirection.Descending ? -c : c;
            }
            return a.SourceIndex.CompareTo(b.SourceIndex);
        }

        /// <summary>Reads the records again, filters and sorts them and refills the view.</summary>
        private void Rebuild()
        {
            if (m_Initializing)
                return;
            m_Building = true;
            try
            {
                Record current = CurrentRecord;
                m_All = new List<Record>();
                IEnumerable items = Items();
                int index = 0;
                if (items != null)
                {
                    foreach (object item in items)
                        m_All.Add(new Record(item, index++, ValueOf));
                }
                // Grouped columns only sort the records here, ahead of the sorted columns, and no
                // group rows are made. Syncfusion's grid splits the records into groups, each with
                // its own caption row.
                List<SortColumnDescriptor> sorts = TableDescriptor.GroupedColumns.Concat(TableDescriptor.SortedColumns).ToList();
                m_Shown = m_All.Where(r => TableDescriptor.RecordFilters.Passes(f => ValueOf(r, f))).ToList();
                m_Shown.Sort((a, b) => Compare(a, b, sorts));

                List<GridColumnDescriptor> columns = ShownColumns();
                if (!columns.SequenceEqual(m_Columns) || m_View.Columns.Count != columns.Count)
                {
                    m_Columns = columns;
                    m_View.Columns.Clear();
                    foreach (GridColumnDescriptor c in columns)
                    {
                        DataGridViewColumn col = c.Appearance.AnyRecordFieldCell.CellType == "Image"
                            ? (DataGridViewColumn)new DataGridViewImageColumn { DefaultCellStyle = { NullValue = null } }
                            : new DataGridViewTextBoxColumn();
                        col.Tag = c;
                        col.SortMode = c.AllowSort ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
                        m_View.Columns.Add(col);
                    }
                }
                for (int i = 0; i < m_Columns.Count; i++)
                {
                    GridColumnDescriptor c = m_Columns[i];
                    DataGridViewColumn col = m_View.Columns[i];
                    col.HeaderText = c.HeaderText;
                    col.Visible = c.Width > 0;
                    if (c.Width > 0)
                        col.Width = c.Width;
                    SortColumnDescriptor sort = TableDescriptor.SortedColumns[c.Name];
                    col.HeaderCell.SortGlyphDirection = sort == null ? System.Windows.Forms.SortOrder.None
                        : sort.SortDirection == ListSortDirection.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
                }
                m_View.RowCount = 0;
                m_View.RowCount = m_Shown.Count;
                if (TableOptions.RecordRowHeight > 0)
                    m_View.RowTemplate.Height = TableOptions.RecordRowHeight;
                m_View.MultiSelect = TableOptions.ListBoxSelectionMode == SelectionMode.MultiSimple || TableOptions.ListBoxSelectionMode == SelectionMode.MultiExtended;
                int keep = current != null ? m_Shown.FindIndex(r => r.Data == current.Data) : -1;
                m_View.ClearSelection();
                if (keep >= 0 && m_Columns.Count > 0 && m_View.Visible && keep < m_View.Rows.Count)
                {
                    int visibleCol = m_View.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? 0;
                    m_View.CurrentCell = m_View.Rows[keep].Cells[visibleCol];
                    m_View.Rows[keep].Selected = true;
                }
                ShowCaption();
                m_View.Invalidate();
            }
            finally
            {
                m_Building = false;
            }
        }

        private void ShowCaption()
        {
            string text = TopLevelGroupOptions.CaptionText ?? "{RecordCount} Items";
            m_Caption.Text = text.Replace("{RecordCount}", m_Shown.Count.ToString());
            m_Caption.Visible = TopLevelGroupOptions.ShowCaption;
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_Shown.Count || e.ColumnIndex >= m_Columns.Count)
                return;
            GridColumnDescriptor c = m_Columns[e.ColumnIndex];
            object value = ValueOf(m_Shown[e.RowIndex], c.Name);
            if (c.Appearance.AnyRecordFieldCell.CellType == "Image")
            {
                e.Value = value;
                return;
            }
            string format = c.Appearance.AnyRecordFieldCell.Format;
            e.Value = value is IFormattable f && !string.IsNullOrEmpty(format) ? f.ToString(format, null) : value;
        }

        /// <summary>QueryCellStyleInfo decides what a cell finally shows: its value, text colour or image.</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // QueryCellStyleInfo is raised here only for record cells, and only when the
            // DataGridView formats them. Syncfusion also raises it for header, caption and other
            // cells.
            if (e.RowIndex < 0 || e.RowIndex >= m_Shown.Count || e.ColumnIndex >= m_Columns.Count)
                return;
            GridColumnDescriptor c = m_Columns[e.ColumnIndex];
            GridStyleInfo template = c.Appearance.AnyRecordFieldCell;
            var style = new GridStyleInfo
            {
                CellType = template.CellType ?? "TextBox",
                CellValue = e.Value,
                ImageList = template.ImageList,
                ImageSizeMode = template.ImageSizeMode,
                Format = template.Format
            };
            QueryCellStyleInfo?.Invoke(this, new GridTableCellStyleInfoEventArgs(new GridTableCellIdentity(c, m_Shown[e.RowIndex], e.RowIndex + 3, e.ColumnIndex + 1), style));
            if (style.CellType == "Image")
            {
                ImageList images = style.ImageList;
                e.Value = images != null && style.ImageIndex >= 0 && style.ImageIndex < images.Images.Count ? images.Images[style.ImageIndex] : null;
            }
            else
            {
                e.Value = Convert.ToString(style.CellValue);
            }
            if (!style.TextColor.IsEmpty)
                e.CellStyle.ForeColor = style.TextColor;
            if (style.Font != null)
                e.CellStyle.Font = style.Font;
            // Of the grid-level Appearance, only the alternate-row interior is applied;
            // AnyRecordFieldCell, RecordFieldCell and AnyHeaderCell there change nothing. An
            // interior also gives only its BackColor, so a gradient shows as one flat colour,
            // whereas Syncfusion paints these styles and gradients.
            BrushInfo interior = style.Interior ?? (e.RowIndex % 2 == 1 ? Appearance.AlternateRecordFieldCell.Interior : null);
            if (interior != null)
                e.CellStyle.BackColor = interior.BackColor;
            e.FormattingApplied = true;
        }

        private GridTableControlCellClickEventArgs CellArgs(DataGridViewCellMouseEventArgs e)
        {
            // Record rows start at row 3 (after the caption, the drop area and the column headers).
            int row = e.RowIndex < 0 ? 2 : e.RowIndex + 3;
            var mouse = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            return new GridTableControlCellClickEventArgs(m_View, new GridCellClickEventArgs(row, e.ColumnIndex + 1, mouse));
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= m_Columns.Count || !m_Columns[e.ColumnIndex].AllowSort)
                return;
            string name = m_Columns[e.ColumnIndex].Name;
            SortColumnDescriptor sort = TableDescriptor.SortedColumns[name];
            ListSortDirection direction = sort != null && sort.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            TableDescriptor.SortedColumns.Clear();
            TableDescriptor.SortedColumns.Add(name, direction);
        }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_Building || !(e.Column.Tag is GridColumnDescriptor c))
                return;
            int index = TableDescriptor.Columns.IndexOf(c);
            if (index < 0 || TableModel.AllowWidthChange(index, index))
            {
                m_Building = true;
                c.Width = e.Column.Width;
                m_Building = false;
            }
            else
            {
                // ColWidthsChanging is raised only after the DataGridView has already resized the
                // column. A cancel puts the old width back on a later message, so the new width
                // can show briefly; Syncfusion raises the event before the width changes.
                BeginInvoke(new MethodInvoker(delegate { e.Column.Width = c.Width; }));
            }
        }
    }
}
