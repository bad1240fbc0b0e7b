// Stand-in for Syncfusion's DockingManager: a small Windows Forms replacement written from this
// program's callers. Each control given docking is shown in a tabbed pane docked to a side of the
// host form (a caption with the dock label, a hide button and a menu button); panes can be shown,
// hidden, auto-hidden (collapsed to their caption), floated and docked to another side. The manager
// raises DockVisibilityChanged, DockContextMenu and, when the host form loads, NewDockStateEndLoad.
// The theme shows as the colours of the panes' captions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Keeps each docked control's label, icon, side, visibility, auto-hide state and float window
    /// in a table, and rebuilds one tabbed pane per side from that table whenever a control is
    /// placed, shown, hidden or moved. Settings made before HostControl is set, or between
    /// BeginInit and EndInit, are only recorded; EndInit or the form's Load then places every
    /// control. Unlike Syncfusion, where docked controls can stand as separate windows on the same
    /// side, all controls that share a side here always share one pane's tabs.
    /// </summary>
    public enum DockingAction
    {
        Show,
        Hide,
        MouseClicked
    }

    public enum DragProviderStyle
    {
        Default,
        VS2005,
        VS2008,
        VS2010
    }

    public enum CaptionButtonType
    {
        Close,
        Pin,
        Menu,
        Maximize,
        Restore
    }

    public class DockVisibilityChangedEventArgs : EventArgs
    {
        public DockVisibilityChangedEventArgs(Control control, DockingAction action)
        {
            Control = control;
            Action = action;
        }

        public Control Control { get; }
        public DockingAction Action { get; }
    }

    public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

    public class DockContextMenuEventArgs : EventArgs
    {
        public DockContextMenuEventArgs(PopupMenu contextMenu, Control owner)
        {
            ContextMenu = contextMenu;
            Owner = owner;
        }

        public PopupMenu ContextMenu { get; }
        public Control Owner { get; }
    }

    public delegate void DockContextMenuEventHandler(object sender, DockContextMenuEventArgs arg);

    public class CaptionButton
    {
        public CaptionButton(CaptionButtonType type, string name)
        {
            Type = type;
            Name = name;
        }

        public CaptionButtonType Type { get; }
        public string Name { get; }
        public string ToolTip { get; set; }
    }

    public class CaptionButtonsCollection : Collection<CaptionButton>
    {
        public CaptionButton this[string name]
        {
            get { return this.FirstOrDefault(b => b.Name == name); }
        }

        /// <summary>Adds the buttons of the other collection that this one lacks (or all of them when replace is true).</summary>
        public void MergeWith(CaptionButtonsCollection other, bool replace)
        {
            if (replace)
                Clear();
            foreach (CaptionButton b in other)
            {
                if (this[b.Name] == null)
                    Add(b);
            }
        }
    }

    /// <summary>The client area that the docked panes surround.</summary>
    public class DockingClientPanel : Panel
    {
        public DockingClientPanel()
        {
            Dock = DockStyle.Fill;
        }
    }

    public class DockingManager : Component, ISupportInitialize
    {
        private class DockInfo
        {
            public string Label;
            public int Icon = -1;
            public bool Enabled;
            public bool Visible = true;
            public bool HiddenOnLoad;
            public bool AutoHideOnLoad;
            public bool AutoHide;
            public DockStyle Side;
            public Form FloatForm;
            public CaptionButtonsCollection Buttons;
        }

        private readonly Dictionary<Control, DockInfo> m_Infos = new Dictionary<Control, DockInfo>();
        private readonly List<Control> m_Order = new List<Control>();
        private readonly Dictionary<DockStyle, DockPane> m_Panes = new Dictionary<DockStyle, DockPane>();
        private ContainerControl m_Host;
        private bool m_Loaded;
        private bool m_Initializing;
        private Office2007Theme m_Theme;

        public event EventHandler NewDockStateEndLoad;
        public event DockVisibilityChangedEventHandler DockVisibilityChanged;
        public event DockContextMenuEventHandler DockContextMenu;

        public DockingManager()
        {
        }

        public DockingManager(IContainer container)
        {
            container?.Add(this);
        }

        public CaptionButtonsCollection CaptionButtons { get; } = new CaptionButtonsCollection();

        public ImageList ImageList { get; set; }

        /// <summary>The form the panes dock to; its Load applies the load-time settings and raises NewDockStateEndLoad.</summary>
        public ContainerControl HostControl
        {
            get { return m_Host; }
            set
            {
                if (m_Host is Form oldForm)
                    oldForm.Load -= OnHostLoad;
                m_Host = value;
                if (m_Host is Form form)
                    form.Load += OnHostLoad;
            }
        }

        public MemoryStream DockLayoutStream { get; set; }
        /// <summary>
        /// These fonts, the drag style, the Metro colours, ReduceFlickeringInRtl, ThemesEnabled and
        /// VisualStyle are only stored and change nothing in this stub; Syncfusion's manager draws
        /// its captions, tabs and drag hints with them.
        /// </summary>
        public Font ActiveCaptionFont { get; set; }
        public Font InActiveCaptionFont { get; set; }
        public Font AutoHideTabFont { get; set; }
        public Font DockTabFont { get; set; }
        public DragProviderStyle DragProviderStyle { get; set; }
        public bool FullCaptionsInAutoHideMode { get; set; }
        public Color MetroButtonColor { get; set; }
        public Color MetroCaptionColor { get; set; }
        public Color MetroColor { get; set; }
        public Color MetroSplitterBackColor { get; set; }
        /// <summary>The theme shows as the colours of the panes' captions and splitters.</summary>
        public Office2007Theme Office2007Theme
        {
            get { return m_Theme; }
            set
            {
                m_Theme = value;
                foreach (DockPane p in m_Panes.Values)
                    p.ShowTheme(value);
            }
        }

        public bool ReduceFlickeringInRtl { get; set; }
        public bool ThemesEnabled { get; set; }
        public VisualStyle VisualStyle { get; set; }

        public void BeginInit()
        {
            m_Initializing = true;
        }

        public void EndInit()
        {
            m_Initializing = false;
            foreach (Control c in m_Order)
                Place(c);
            EnsureOrder();
        }

        /// <summary>Lays the panes inside the bars the host docked itself and the client panel inside the panes.</summary>
        private void EnsureOrder()
        {
            if (m_Host == null)
                return;
            foreach (DockPane p in m_Panes.Values)
                p.AttachTo(m_Host);
            foreach (Control c in m_Host.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Fill).ToList())
                c.BringToFront();
        }

        private DockInfo Info(Control c)
        {
            DockInfo info;
            if (!m_Infos.TryGetValue(c, out info))
            {
                m_Infos[c] = info = new DockInfo { Label = c.Text, Side = DockStyle.None };
                m_Order.Add(c);
            }
            return info;
        }

        /// <summary>Narrow views go left, wide ones to the bottom, the rest to the right.</summary>
        private static DockStyle DefaultSide(Control c)
        {
            if (c.Width >= 800)
                return DockStyle.Bottom;
            if (c.Width <= 250)
                return DockStyle.Left;
            return DockStyle.Right;
        }

        public void SetEnableDocking(Control control, bool enable)
        {
            Info(control).Enabled = enable;
            Place(control);
        }

        public void SetDockLabel(Control control, string label)
        {
            Info(control).Label = label;
            Pane(control)?.Refresh(control);
        }

        public void SetDockIcon(Control control, int imageIndex)
        {
            Info(control).Icon = imageIndex;
            Pane(control)?.Refresh(control);
        }

        /// <summary>
        /// The buttons are stored but never read: every pane's caption always shows its own fixed
        /// hide, pin and menu buttons, whereas Syncfusion draws the custom caption buttons given
        /// here.
        /// </summary>
        public void SetCustomCaptionButtons(Control control, CaptionButtonsCollection buttons)
        {
            Info(control).Buttons = buttons;
        }

        public void SetHiddenOnLoad(Control control, bool hidden)
        {
            Info(control).HiddenOnLoad = hidden;
        }

        public void SetAutoHideOnLoad(Control control, bool autoHide)
        {
            Info(control).AutoHideOnLoad = autoHide;
        }

        public bool GetDockVisibility(Control control)
        {
            DockInfo info;
            return m_Infos.TryGetValue(control, out info) && info.Enabled && info.Visible;
        }

        public void SetDockVisibility(Control control, bool visible)
        {
            SetVisibility(control, visible, visible ? DockingAction.Show : DockingAction.Hide);
        }

        public bool GetAutoHideMode(Control control)
        {
            DockInfo info;
            return m_Infos.TryGetValue(control, out info) && info.AutoHide;
        }

        public void SetAutoHideMode(Control control, bool autoHide)
        {
            DockInfo info = Info(control);
            if (info.AutoHide == autoHide)
                return;
            info.AutoHide = autoHide;
            Pane(control)?.UpdateCollapse(false);
        }

        /// <summary>Shows the control's pane, brings its tab to the front and gives it the focus.</summary>
        public void ActivateControl(Control control)
        {
            DockInfo info = Info(control);
            if (info.FloatForm != null)
            {
                info.FloatForm.Activate();
                control.Focus();
                return;
            }
            DockPane pane = Pane(control);
            if (pane == null || !info.Visible)
                return;
            pane.Select(control);
            pane.UpdateCollapse(true);
            control.Focus();
        }

        internal string LabelOf(Control c) { return Info(c).Label; }
        internal int IconOf(Control c) { return Info(c).Icon; }
        internal bool IsAutoHide(Control c) { return Info(c).AutoHide; }

        internal IEnumerable<Control> VisibleOn(DockStyle side)
        {
            return m_Order.Where(c => { DockInfo i = m_Infos[c]; return i.Enabled && i.Visible && i.FloatForm == null && i.Side == side; });
        }

        private DockPane Pane(Control control)
        {
            DockInfo info;
            DockPane pane;
            if (!m_Infos.TryGetValue(control, out info) || info.FloatForm != null || !m_Panes.TryGetValue(info.Side, out pane))
                return null;
            return pane;
        }

        internal void SetVisibility(Control control, bool visible, DockingAction action)
        {
            DockInfo info = Info(control);
            if (info.Visible == visible)
                return;
            info.Visible = visible;
            if (!visible && info.FloatForm != null)
            {
                Form f = info.FloatForm;
                info.FloatForm = null;
                f.Controls.Remove(control);
                f.Close();
            }
            Place(control);
            DockVisibilityChanged?.Invoke(this, new DockVisibilityChangedEventArgs(control, action));
        }

        /// <summary>Puts the control into the pane of its side (or out of every pane when hidden).</summary>
        private void Place(Control control)
        {
            if (m_Host == null || m_Initializing)
                return;
            // Each docked control gets its window on the form's thread once the form has its own, shown or hidden: Mono
            // answers InvokeRequired false for a control with no window, so a view's load thread would change it itself.
            if (m_Host.IsHandleCreated && !control.IsHandleCreated)
                _ = control.Handle;
            // The side is chosen when the control is first placed, after the designer has sized it.
            DockInfo placed = Info(control);
            if (placed.Side == DockStyle.None)
                placed.Side = DefaultSide(control);
            foreach (DockPane p in m_Panes.Values)
                p.Rebuild();
            DockInfo info = Info(control);
            if (!info.Enabled || info.FloatForm != null)
                return;
            if (!m_Panes.ContainsKey(info.Side))
            {
                var pane = new DockPane(this, info.Side);
                pane.ShowTheme(m_Theme);
                m_Panes[info.Side] = pane;
                pane.Rebuild();
                EnsureOrder();
            }
        }

        private void OnHostLoad(object sender, EventArgs e)
        {
            if (!m_Loaded)
            {
                m_Loaded = true;
                foreach (Control c in m_Order)
                {
                    DockInfo info = m_Infos[c];
                    if (info.HiddenOnLoad)
                        info.Visible = false;
                    if (info.AutoHideOnLoad)
                        info.AutoHide = true;
                }
                foreach (Control c in m_Order)
                    Place(c);
                foreach (DockPane p in m_Panes.Values)
                    p.UpdateCollapse(false);
                EnsureOrder();
            }
            NewDockStateEndLoad?.Invoke(this, EventArgs.Empty);
        }

        internal void ShowMenu(Control control, Control at, Point location)
        {
            var root = new ParentBarItem();
            var dockable = new BarItem("Doc&kable") { Checked = Info(control).FloatForm == null };
            var floating = new BarItem("&Floating") { Checked = Info(control).FloatForm != null };
            var mdi = new BarItem("&MDI Child") { Enabled = false };
            var autoHide = new BarItem("&Auto-Hide") { Checked = Info(control).AutoHide };
            var hide = new BarItem("&Hide");
            var dockTo = new ParentBarItem("Dock to");
            var sides = new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom };
            foreach (DockStyle side in sides)
            {
                DockStyle s = side;
                var item = new BarItem(s.ToString());
                item.Click += delegate { DockTo(control, s); };
                dockTo.Items.Add(item);
            }
            floating.Click += delegate { Float(control); };
            dockable.Click += delegate { DockTo(control, Info(control).Side); };
            autoHide.Click += delegate { SetAutoHideMode(control, !GetAutoHideMode(control)); };
            hide.Click += delegate { SetVisibility(control, false, DockingAction.MouseClicked); };
            root.Items.AddRange(new BarItem[] { floating, dockable, mdi, autoHide, hide, dockTo });
            var popup = new PopupMenu { ParentBarItem = root };
            DockContextMenu?.Invoke(this, new DockContextMenuEventArgs(popup, control));
            popup.Show(at, location);
        }

        /// <summary>Docks the control (back) into the pane of the given side.</summary>
        public void DockTo(Control control, DockStyle side)
        {
            DockInfo info = Info(control);
            if (info.FloatForm != null)
            {
                Form f = info.FloatForm;
                info.FloatForm = null;
                f.Controls.Remove(control);
                f.Close();
            }
            info.Side = side;
            info.Visible = true;
            Place(control);
            ActivateControl(control);
        }

        /// <summary>Moves the control into a small tool window of its own; closing that window hides it.</summary>
        private void Float(Control control)
        {
            DockInfo info = Info(control);
            if (info.FloatForm != null)
                return;
            DockPane pane = Pane(control);
            var form = new Form
            {
                Text = info.Label,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                Owner = m_Host as Form,
                ClientSize = new Size(Math.Max(200, control.Width), Math.Max(150, control.Height)),
                StartPosition = FormStartPosition.CenterParent
            };
            info.FloatForm = form;
            pane?.Rebuild();
            control.Parent?.Controls.Remove(control);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.FormClosing += delegate
            {
                if (info.FloatForm == form)
                {
                    form.Controls.Remove(control);
                    info.FloatForm = null;
                    SetVisibility(control, false, DockingAction.MouseClicked);
                }
            };
            form.Show();
        }
    }

    /// <summary>The pane of one side: a caption over a tab control holding that side's visible controls.</summary>
    internal class DockPane : Panel
    {
        private const int CaptionHeight = 20;
        private readonly DockingManager m_Manager;
        private readonly DockStyle m_Side;
        private readonly Panel m_Caption = new Panel { Dock = DockStyle.Top, Height = CaptionHeight, BackColor = SystemColors.ActiveCaption };
        private readonly Label m_Title = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText };
        private readonly TabControl m_Tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom };
        private readonly Splitter m_Splitter = new Splitter();
        private int m_Extent;
        private bool m_Expanded;

        public DockPane(DockingManager manager, DockStyle side)
        {
            m_Manager = manager;
            m_Side = side;
            Dock = side;
            m_Extent = side == DockStyle.Left || side == DockStyle.Right ? 220 : 180;
            if (side == DockStyle.Left || side == DockStyle.Right)
                Width = m_Extent;
            else
                Height = m_Extent;
            m_Splitter.Dock = side;
            Button hide = CaptionButton("x");
            Button pin = CaptionButton("-");
            Button menu = CaptionButton("v");
            hide.Click += delegate { if (Current != null) m_Manager.SetVisibility(Current, false, DockingAction.MouseClicked); };
            pin.Click += delegate { if (Current != null) m_Manager.SetAutoHideMode(Current, !m_Manager.IsAutoHide(Current)); };
            menu.Click += delegate { if (Current != null) m_Manager.ShowMenu(Current, menu, new Point(0, menu.Height)); };
            m_Caption.Controls.AddRange(new Control[] { m_Title, menu, pin, hide });
            m_Title.MouseDown += OnCaptionMouseDown;
            m_Tabs.MouseUp += delegate(object s, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right && Current != null)
                    m_Manager.ShowMenu(Current, m_Tabs, e.Location);
            };
            m_Tabs.SelectedIndexChanged += delegate { ShowTitle(); };
            Controls.Add(m_Tabs);
            Controls.Add(m_Caption);
            Leave += delegate { UpdateCollapse(false); };
            m_Splitter.SplitterMoved += delegate { if (m_Expanded || !AllAutoHide()) m_Extent = Horizontal ? Width : Height; };
        }

        public void ShowTheme(Office2007Theme theme)
        {
            ThemeColors colors = ThemeColors.Of(theme);
            m_Caption.BackColor = colors.Band;
            m_Splitter.BackColor = colors.Band;
            BackColor = colors.Body;
            m_Title.ForeColor = colors.BandText;
            foreach (Button button in m_Caption.Controls.OfType<Button>())
            {
                button.BackColor = colors.Band;
                button.ForeColor = colors.BandText;
            }
        }

        private static Button CaptionButton(string text)
        {
            var button = new Button { Text = text, Dock = DockStyle.Right, Width = CaptionHeight, FlatStyle = FlatStyle.Flat, ForeColor = SystemColors.ActiveCaptionText, BackColor = SystemColors.ActiveCaption, TabStop = false, Padding = Padding.Empty, Margin = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold) };
            button.FlatAppearance.BorderSize = 0;
            return button;
        }

        private bool Horizontal { get { return m_Side == DockStyle.Left || m_Side == DockStyle.Right; } }

        private Control Current
        {
            get { return m_Tabs.SelectedTab != null && m_Tabs.SelectedTab.Controls.Count > 0 ? m_Tabs.SelectedTab.Controls[0] : null; }
        }

        private void OnCaptionMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && Current != null)
                m_Manager.ShowMenu(Current, m_Title, e.Location);
            else if (AllAutoHide())
                UpdateCollapse(true);
        }

        /// <summary>Docks the pane and its splitter inside the host, around the client panel and inside bars docked earlier.</summary>
        public void AttachTo(Control host)
        {
            if (Parent != host)
            {
                host.Controls.Add(m_Splitter);
                host.Controls.Add(this);
            }
            host.Controls.SetChildIndex(this, 0);
            host.Controls.SetChildIndex(m_Splitter, 0);
            m_Tabs.ImageList = m_Manager.ImageList;
        }

        /// <summary>Makes the tabs match the side's visible controls.</summary>
        public void Rebuild()
        {
            Control selected = Current;
            List<Control> wanted = m_Manager.VisibleOn(m_Side).ToList();
            foreach (TabPage page in m_Tabs.TabPages.Cast<TabPage>().ToList())
            {
                Control c = page.Controls.Count > 0 ? page.Controls[0] : null;
                if (c == null || !wanted.Contains(c))
                {
                    if (c != null && c.Parent == page)
                        page.Controls.Remove(c);
                    m_Tabs.TabPages.Remove(page);
                }
            }
            foreach (Control c in wanted)
            {
                if (c.Parent is TabPage p && m_Tabs.TabPages.Contains(p))
                    continue;
                c.Parent?.Controls.Remove(c);
                var page = new TabPage();
                c.Dock = DockStyle.Fill;
                page.Controls.Add(c);
                m_Tabs.TabPages.Add(page);
                Refresh(c);
            }
            if (selected != null && wanted.Contains(selected))
                Select(selected);
            Visible = wanted.Count > 0;
            m_Splitter.Visible = Visible;
            ShowTitle();
        }

        public void Refresh(Control c)
        {
            if (c.Parent is TabPage page)
            {
                page.Text = m_Manager.LabelOf(c);
                page.ImageIndex = m_Manager.IconOf(c);
            }
            ShowTitle();
        }

        public void Select(Control c)
        {
            if (c.Parent is TabPage page && m_Tabs.TabPages.Contains(page))
                m_Tabs.SelectedTab = page;
        }

        private void ShowTitle()
        {
            m_Title.Text = Current != null ? m_Manager.LabelOf(Current) : string.Empty;
        }

        private bool AllAutoHide()
        {
            List<Control> shown = m_Manager.VisibleOn(m_Side).ToList();
            return shown.Count > 0 && shown.All(m_Manager.IsAutoHide);
        }

        /// <summary>A pane whose controls are all auto-hidden shrinks to its caption until it is expanded.</summary>
        public void UpdateCollapse(bool expand)
        {
            m_Expanded = expand;
            bool collapsed = AllAutoHide() && !expand && !ContainsFocus;
            int extent = collapsed ? CaptionHeight : m_Extent;
            if (Horizontal)
                Width = collapsed ? CaptionHeight + 4 : extent;
            else
                Height = extent;
            m_Tabs.Visible = !collapsed;
        }
    }
}
