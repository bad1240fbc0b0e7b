// Stand-in for Syncfusion's XPMenus (BarItem, ParentBarItem, PopupMenu, XPToolBar): a small Windows
// Forms replacement written from this program's callers. Bar items are plain objects kept in
// ArrayList-based collections; a toolbar shows them as ToolStrip buttons and a popup menu shows them
// as a ContextMenuStrip, both rebuilt from the items whenever they are shown or changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    public enum PaintStyle
    {
        Default,
        Text,
        ImageAndText,
        Office2007
    }

    /// <summary>The items of a bar or a parent item; every change is reported to the owner.</summary>
    public class BarItems : ArrayList
    {
        internal event EventHandler Changed;

        public new BarItem this[int index]
        {
            get { return (BarItem)base[index]; }
            set { base[index] = value; OnChanged(); }
        }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public override int Add(object value) { int i = base.Add(value); OnChanged(); return i; }
        public override void AddRange(ICollection c) { base.AddRange(c); OnChanged(); }
        public override void Insert(int index, object value) { base.Insert(index, value); OnChanged(); }
        public override void InsertRange(int index, ICollection c) { base.InsertRange(index, c); OnChanged(); }
        public override void Remove(object obj) { base.Remove(obj); OnChanged(); }
        public override void RemoveAt(int index) { base.RemoveAt(index); OnChanged(); }
        public override void Clear() { base.Clear(); OnChanged(); }
    }

    public class BarItem
    {
        private string m_Text;
        private bool m_Checked;
        private bool m_Enabled = true;
        private bool m_Visible = true;

        internal event EventHandler Changed;
        public event EventHandler Click;

        public BarItem()
        {
        }

        public BarItem(string text)
        {
            m_Text = text;
        }

        public string ID { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public PaintStyle PaintStyle { get; set; }
        public int PaddingForThemesX { get; set; }
        public Font CustomTextFont { get; set; }
        internal bool BeginsGroup { get; set; }

        public string Text { get { return m_Text; } set { m_Text = value; OnChanged(); } }
        public bool Checked { get { return m_Checked; } set { m_Checked = value; OnChanged(); } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; OnChanged(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; OnChanged(); } }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal Image Image
        {
            get { return ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count ? ImageList.Images[ImageIndex] : null; }
        }

        /// <summary>A menu entry for this item (with its sub-items for a parent item).</summary>
        internal virtual ToolStripItem ToMenuItem()
        {
            var menuItem = new ToolStripMenuItem(Text, Image) { Checked = Checked, Enabled = Enabled, Visible = Visible };
            menuItem.Click += delegate { PerformClick(); };
            return menuItem;
        }
    }

    public class ParentBarItem : BarItem
    {
        public ParentBarItem()
        {
        }

        public ParentBarItem(string text) : base(text)
        {
        }

        public BarItems Items { get; } = new BarItems();

        internal override ToolStripItem ToMenuItem()
        {
            var menuItem = (ToolStripMenuItem)base.ToMenuItem();
            foreach (BarItem item in Items)
                menuItem.DropDownItems.Add(item.ToMenuItem());
            return menuItem;
        }
    }

    /// <summary>A popup menu of bar items; Popup is raised just before it shows, so handlers can change the items.</summary>
    public class PopupMenu
    {
        public event EventHandler Popup;

        public ParentBarItem ParentBarItem { get; set; } = new ParentBarItem();

        public void Show(Control control, Point location)
        {
            Popup?.Invoke(this, EventArgs.Empty);
            var strip = new ContextMenuStrip();
            foreach (BarItem item in ParentBarItem.Items)
                strip.Items.Add(item.ToMenuItem());
            strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, location);
        }
    }

    public class Bar
    {
        public Bar()
        {
            Items.Changed += delegate { Changed?.Invoke(this, EventArgs.Empty); };
        }

        internal event EventHandler Changed;

        public string BarName { get; set; }
        public object Manager { get; set; }
        public BarItems Items { get; } = new BarItems();
        public List<int> SeparatorIndices { get; } = new List<int>();

        /// <summary>Starts a new group (drawn after a separator) at the item.</summary>
        public void BeginGroupAt(BarItem item)
        {
            item.BeginsGroup = true;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A toolbar that shows the items of its Bar as buttons; a checked item shows pressed.</summary>
    public class XPToolBar : ToolStrip
    {
        public XPToolBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Bar.Changed += delegate { Rebuild(); };
        }

        public Bar Bar { get; } = new Bar();
        public ArrayList SeparatorIndices { get; } = new ArrayList();
        /// <summary>The theme shows as the toolbar's colour.</summary>
        public Office2007Theme Office2007Theme
        {
            get { return m_Theme; }
            set
            {
                m_Theme = value;
                ThemeColors colors = ThemeColors.Of(value);
                ThemeColors.Paint(this, colors.Band, colors.BandText);
            }
        }

        private Office2007Theme m_Theme;
        public VisualStyle Style { get; set; }
        public bool ThemesEnabled { get; set; }

        private void Rebuild()
        {
            SuspendLayout();
            Items.Clear();
            foreach (BarItem item in Bar.Items)
            {
                item.Changed -= OnItemChanged;
                item.Changed += OnItemChanged;
                if (!item.Visible)
                    continue;
                if ((item.BeginsGroup || Bar.SeparatorIndices.Contains(Bar.Items.IndexOf(item))) && Items.Count > 0)
                    Items.Add(new ToolStripSeparator());
                BarItem barItem = item;
                var button = new ToolStripButton(item.Text, item.Image)
                {
                    Checked = item.Checked,
                    Enabled = item.Enabled,
                    DisplayStyle = item.Image != null && !string.IsNullOrEmpty(item.Text) ? ToolStripItemDisplayStyle.ImageAndText
                        : item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text,
                    Margin = new Padding(item.PaddingForThemesX / 2, 1, 0, 2)
                };
                button.Click += delegate { barItem.PerformClick(); };
                Items.Add(button);
            }
            ResumeLayout();
        }

        private bool m_RebuildPending;

        private void OnItemChanged(object sender, EventArgs e)
        {
            if (!IsHandleCreated)
            {
                Rebuild();
                return;
            }
            if (m_RebuildPending)
                return;
            m_RebuildPending = true;
            BeginInvoke(new MethodInvoker(delegate { m_RebuildPending = false; Rebuild(); }));
        }
    }
}
