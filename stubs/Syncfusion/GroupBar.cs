// Stand-in for Syncfusion's GroupBar, GroupView, TreeViewAdv and FlowLayout: small Windows Forms
// replacements written from this program's callers. A group bar stacks a header button per group
// and shows the client control of the selected group between the headers; a tree view is a Windows
// Forms tree view that selects a clicked node before raising Click; a flow layout places its
// container's controls in rows or columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GroupBarItem : Component
    {
        private string m_Text;

        internal GroupBar Owner;

        public string Text { get { return m_Text; } set { m_Text = value; Owner?.RefreshHeaders(); } }
        public Control Client { get; set; }
        public Icon Icon { get; set; }
        public Color BackColor { get; set; }
        public int Padding { get; set; }
        public object Tag { get; set; }
    }

    public class GroupBarItemCollection : Collection<GroupBarItem>
    {
        private readonly GroupBar m_Owner;

        internal GroupBarItemCollection(GroupBar owner)
        {
            m_Owner = owner;
        }

        public void AddRange(GroupBarItem[] items)
        {
            foreach (GroupBarItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, GroupBarItem item)
        {
            base.InsertItem(index, item);
            item.Owner = m_Owner;
            m_Owner.ItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            GroupBarItem item = this[index];
            base.RemoveItem(index);
            item.Owner = null;
            m_Owner.ItemsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_Owner.ItemsChanged();
        }
    }

    public class NavigationPaneDropDownClickEventArgs : EventArgs
    {
        public NavigationPaneDropDownClickEventArgs(PopupMenu contextMenuProvider)
        {
            ContextMenuProvider = contextMenuProvider;
        }

        public PopupMenu ContextMenuProvider { get; }
    }

    public delegate void NavigationPaneDropDownClickEventHandler(object sender, NavigationPaneDropDownClickEventArgs args);

    /// <summary>Header buttons of the groups above and below the selected group's client control.</summary>
    public class GroupBar : Panel, ISupportInitialize
    {
        private const int HeaderHeight = 24;
        private readonly List<Button> m_Headers = new List<Button>();
        private readonly Button m_DropDown = new Button { Text = "\u00bb", FlatStyle = FlatStyle.Flat, Height = HeaderHeight };
        private int m_Selected = -1;
        private int m_ShownHeaders = int.MaxValue;

        public event EventHandler GroupBarItemSelected;
        public event NavigationPaneDropDownClickEventHandler NavigationPaneDropDownClick;

        public GroupBar()
        {
            GroupBarItems = new GroupBarItemCollection(this);
            m_DropDown.Click += OnDropDownClick;
        }

        public GroupBarItemCollection GroupBarItems { get; }
        /// <summary>
        /// AnimatedSelection is only stored in this stub, and the selected group's client is shown
        /// at once when SelectedItem changes, unlike Syncfusion's GroupBar, which animates the
        /// change when this is set.
        /// </summary>
        public bool AnimatedSelection { get; set; }
        public bool BarHighlight { get; set; }
        public Color HeaderBackColor { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Office2007Theme Office2007Theme { get; set; }
        public Size PopupClientSize { get; set; }
        public bool StackedMode { get; set; }
        public TextAlignment TextAlign { get; set; }
        public bool ThemesEnabled { get; set; }
        public VisualStyle VisualStyle { get; set; }

        public int SelectedItem
        {
            get { return m_Selected; }
            set
            {
                if (value == m_Selected)
                    return;
                m_Selected = value;
                ShowSelected();
                GroupBarItemSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ItemsChanged();
        }

        internal void ItemsChanged()
        {
            foreach (Button b in m_Headers)
            {
                Controls.Remove(b);
                b.Dispose();
            }
            m_Headers.Clear();
            for (int i = 0; i < GroupBarItems.Count; i++)
            {
                int index = i;
                var header = new Button { FlatStyle = FlatStyle.Flat, Height = HeaderHeight, TextAlign = ContentAlignment.MiddleCenter };
                header.Click += delegate { SelectedItem = index; };
                m_Headers.Add(header);
                Controls.Add(header);
                GroupBarItem item = GroupBarItems[i];
                if (item.Client != null && item.Client.Parent != this)
                    Controls.Add(item.Client);
            }
            if (StackedMode && !Controls.Contains(m_DropDown))
                Controls.Add(m_DropDown);
            if (m_Selected >= GroupBarItems.Count)
                m_Selected = GroupBarItems.Count - 1;
            RefreshHeaders();
            ShowSelected();
        }

        internal void RefreshHeaders()
        {
            for (int i = 0; i < m_Headers.Count && i < GroupBarItems.Count; i++)
            {
                m_Headers[i].Text = GroupBarItems[i].Text;
                m_Headers[i].Font = HeaderFont ?? Font;
            }
        }

        private void ShowSelected()
        {
            for (int i = 0; i < GroupBarItems.Count; i++)
            {
                Control client = GroupBarItems[i].Client;
                if (client != null)
                    client.Visible = i == m_Selected;
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (m_Headers.Count == 0)
                return;
            int width = ClientSize.Width;
            int shown = Math.Min(m_ShownHeaders, m_Headers.Count);
            int y = 0;
            int bottomCount = 0;
            for (int i = 0; i < m_Headers.Count; i++)
            {
                m_Headers[i].Visible = i < shown || i == m_Selected;
                if (i > m_Selected && m_Headers[i].Visible)
                    bottomCount++;
            }
            int dropDown = StackedMode ? HeaderHeight : 0;
            int bottom = ClientSize.Height - dropDown - bottomCount * HeaderHeight;
            for (int i = 0; i < m_Headers.Count; i++)
            {
                if (!m_Headers[i].Visible)
                    continue;
                if (i <= m_Selected)
                {
                    m_Headers[i].Bounds = new Rectangle(0, y, width, HeaderHeight);
                    y += HeaderHeight;
                }
                else
                {
                    m_Headers[i].Bounds = new Rectangle(0, bottom, width, HeaderHeight);
                    bottom += HeaderHeight;
                }
            }
            if (m_Selected >= 0 && m_Selected < GroupBarItems.Count && GroupBarItems[m_Selected].Client != null)
                GroupBarItems[m_Selected].Client.Bounds = new Rectangle(0, y, width, Math.Max(0, ClientSize.Height - dropDown - bottomCount * HeaderHeight - y));
            if (StackedMode)
                m_DropDown.Bounds = new Rectangle(0, ClientSize.Height - HeaderHeight, width, HeaderHeight);
        }

        /// <summary>The navigation drop-down: show more or fewer group buttons, or pick any group.</summary>
        private void OnDropDownClick(object sender, EventArgs e)
        {
            var menu = new PopupMenu();
            var more = new BarItem("Show More Buttons") { ImageIndex = 0, Enabled = m_ShownHeaders < GroupBarItems.Count };
            more.Click += delegate { m_ShownHeaders = Math.Min(GroupBarItems.Count, m_ShownHeaders) + 1; PerformLayout(); };
            var fewer = new BarItem("Show Fewer Buttons") { ImageIndex = 1, Enabled = Math.Min(m_ShownHeaders, GroupBarItems.Count) > 0 };
            fewer.Click += delegate { m_ShownHeaders = Math.Max(0, Math.Min(GroupBarItems.Count, m_ShownHeaders) - 1); PerformLayout(); };
            var pick = new ParentBarItem("Add or Remove Buttons");
            for (int i = 0; i < GroupBarItems.Count; i++)
            {
                int index = i;
                var item = new BarItem(GroupBarItems[i].Text);
                item.Click += delegate { SelectedItem = index; };
                pick.Items.Add(item);
            }
            menu.ParentBarItem.Items.AddRange(new BarItem[] { more, fewer, pick });
            NavigationPaneDropDownClick?.Invoke(this, new NavigationPaneDropDownClickEventArgs(menu));
            menu.Show(m_DropDown, new Point(0, m_DropDown.Height));
        }
    }

    /// <summary>A list of items in a group bar's client area.</summary>
    public class GroupView : ListView
    {
        public GroupView()
        {
            View = View.List;
        }

        public bool ButtonView { get; set; }
        public bool FlowView { get; set; }
        public bool IntegratedScrolling { get; set; }
        public bool ThemesEnabled { get; set; }
        public Size ItemYSpacing { get; set; }
    }

    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; }
        public TreeNodeAdvStyleInfo Style { get; }
    }

    public class TreeNodeAdvStyleInfo
    {
        public bool EnsureDefaultOptionedChild { get; set; }
    }

    /// <summary>The nodes of a tree view, read as TreeNodeAdv.</summary>
    public class TreeNodeAdvCollection : IEnumerable
    {
        private readonly TreeNodeCollection m_Nodes;

        internal TreeNodeAdvCollection(TreeNodeCollection nodes)
        {
            m_Nodes = nodes;
        }

        public TreeNodeAdv this[int index] { get { return (TreeNodeAdv)m_Nodes[index]; } }
        public int Count { get { return m_Nodes.Count; } }
        public int Add(TreeNodeAdv node) { return m_Nodes.Add(node); }
        public void AddRange(TreeNodeAdv[] nodes) { m_Nodes.AddRange(nodes); }
        public void Insert(int index, TreeNodeAdv node) { m_Nodes.Insert(index, node); }
        public void Remove(TreeNodeAdv node) { m_Nodes.Remove(node); }
        public void RemoveAt(int index) { m_Nodes.RemoveAt(index); }
        public void Clear() { m_Nodes.Clear(); }
        public bool Contains(TreeNodeAdv node) { return m_Nodes.Contains(node); }
        public IEnumerator GetEnumerator() { return m_Nodes.GetEnumerator(); }
    }

    public class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv()
        {
        }

        public TreeNodeAdv(string text) : base(text)
        {
        }

        public TreeNodeAdvStyleInfo ChildStyle { get; } = new TreeNodeAdvStyleInfo();
        public bool EnsureDefaultOptionedChild { get; set; }
        public int Height { get; set; }
        public string BaseStyle { get; set; }

        public new TreeNodeAdvCollection Nodes { get { return new TreeNodeAdvCollection(base.Nodes); } }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }
        public Font Font { get { return NodeFont; } set { NodeFont = value; } }
    }

    /// <summary>A Windows Forms tree view with the extra look settings kept as values.</summary>
    public class TreeViewAdv : TreeView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private BrushInfo m_SelectedNodeBackground;

        public TreeViewAdv()
        {
            HideSelection = false;
        }

        public List<StyleNamePair> BaseStylePairs { get; } = new List<StyleNamePair>();

        public new TreeNodeAdvCollection Nodes { get { return new TreeNodeAdvCollection(base.Nodes); } }

        public new TreeNodeAdv SelectedNode
        {
            get { return base.SelectedNode as TreeNodeAdv; }
            set { base.SelectedNode = value; }
        }

        /// <summary>The clicked node is selected before Click is raised (Windows Forms' tree selects it after).</summary>
        protected override void OnClick(EventArgs e)
        {
            TreeNode node = GetNodeAt(PointToClient(MousePosition));
            if (node != null)
            {
                base.SelectedNode = node;
            }
            base.OnClick(e);
        }
        public Border3DStyle Border3DStyle { get; set; }
        public Label HelpTextControl { get; } = new Label();
        public Label ToolTipControl { get; } = new Label();
        public bool ThemesEnabled { get; set; }
        public Color SelectedNodeForeColor { get; set; }
        public Size BeforeTouchSize { get; set; }
        public Color InactiveSelectedNodeForeColor { get; set; }
        public BrushInfo InactiveSelectedNodeBackground { get; set; }

        public BrushInfo SelectedNodeBackground
        {
            get { return m_SelectedNodeBackground; }
            set { m_SelectedNodeBackground = value; }
        }
    }

    public enum FlowAlignment
    {
        Near,
        Center,
        Far,
        Justify
    }

    public enum FlowLayoutMode
    {
        Horizontal,
        Vertical
    }

    /// <summary>Places the container's visible controls in rows (or columns) inside the layout bounds.</summary>
    public class FlowLayout : Component, ISupportInitialize
    {
        public FlowLayout()
        {
        }

        public FlowLayout(IContainer container)
        {
            container?.Add(this);
        }

        public FlowAlignment Alignment { get; set; }
        /// <summary>
        /// AutoLayout is only stored in this stub, so nothing lays the container out again when it
        /// resizes and callers must call LayoutContainer themselves, whereas Syncfusion's layout
        /// manager lays the container out on its own when AutoLayout is set.
        /// </summary>
        public bool AutoLayout { get; set; }
        public Control ContainerControl { get; set; }
        public FlowLayoutMode LayoutMode { get; set; }
        public Rectangle CustomLayoutBounds { get; set; }
        public int HGap { get; set; } = 4;
        public int VGap { get; set; } = 4;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void LayoutContainer()
        {
            if (ContainerControl == null)
                return;
            Rectangle bounds = CustomLayoutBounds.IsEmpty ? ContainerControl.DisplayRectangle : CustomLayoutBounds;
            List<Control> controls = ContainerControl.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            bool vertical = LayoutMode == FlowLayoutMode.Vertical;
            var lines = new List<List<Control>>();
            var line = new List<Control>();
            int used = 0;
            int limit = vertical ? bounds.Height : bounds.Width;
            foreach (Control c in controls)
            {
                int size = vertical ? c.Height : c.Width;
                if (line.Count > 0 && used + size > limit)
                {
                    lines.Add(line);
                    line = new List<Control>();
                    used = 0;
                }
                line.Add(c);
                used += size + (vertical ? VGap : HGap);
            }
            if (line.Count > 0)
                lines.Add(line);
            int across = vertical ? bounds.Left : bounds.Top;
            foreach (List<Control> l in lines)
            {
                int length = l.Sum(c => (vertical ? c.Height : c.Width)) + (l.Count - 1) * (vertical ? VGap : HGap);
                // Justify is handled like Near here: a justified line starts at the leading edge
                // with fixed HGap or VGap gaps, unlike Syncfusion's FlowLayout, which spreads a
                // justified line across the layout bounds.
                int start = Alignment == FlowAlignment.Center ? (limit - length) / 2 : Alignment == FlowAlignment.Far ? limit - length : 0;
                int pos = (vertical ? bounds.Top : bounds.Left) + Math.Max(0, start);
                int thickness = l.Max(c => vertical ? c.Width : c.Height);
                foreach (Control c in l)
                {
                    c.Location = vertical ? new Point(across, pos) : new Point(pos, across);
                    pos += (vertical ? c.Height + VGap : c.Width + HGap);
                }
                across += thickness + (vertical ? HGap : VGap);
            }
        }
    }
}
