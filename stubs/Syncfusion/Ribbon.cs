// Stand-in for Syncfusion's ribbon (RibbonForm, RibbonControlAdv, ToolStripTabItem, ToolStripEx and
// the items the ribbon hosts): a small Windows Forms replacement written from this program's callers.
// The ribbon shows a menu button that opens the office menu (main, system and recent-items panels),
// a quick access toolbar with a customise drop-down, a row of tabs and, below them, the panel of the
// selected tab with its tool strip groups. The colour scheme shows as the colours of the header, tab row and
// panels; other look settings are kept as values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockStyleEx
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    public enum TextAlignment
    {
        Near,
        Center,
        Far
    }

    public enum RibbonHeaderImage
    {
        None,
        Default
    }

    public enum Office2013ColorScheme
    {
        White,
        LightGray,
        DarkGray
    }

    /// <summary>Colours of the Office 2013 look, kept as values.</summary>
    public class Office2013ColorTable
    {
        public Color ButtonBackgroundPressed { get; set; }
        public Color ButtonBackgroundSelected { get; set; }
        public Color CaptionBackColor { get; set; }
        public Color CaptionForeColor { get; set; }
        public Color CheckedTabColor { get; set; }
        public Color CheckedTabForeColor { get; set; }
        public Color CloseButtonColor { get; set; }
        public Color ContextMenuBackColor { get; set; }
        public Color ContextMenuItemSelected { get; set; }
        public Color HeaderColor { get; set; }
        public Color HoverTabForeColor { get; set; }
        public Color LauncherBackColorSelected { get; set; }
        public Color LauncherColorNormal { get; set; }
        public Color LauncherColorSelected { get; set; }
        public Color MaximizeButtonColor { get; set; }
        public Color MinimizeButtonColor { get; set; }
        public Color PanelBackColor { get; set; }
        public Color RestoreButtonColor { get; set; }
        public Color RibbonPanelBorderColor { get; set; }
        public Color SelectedTabBorderColor { get; set; }
        public Color SelectedTabColor { get; set; }
        public Color SplitButtonBackgroundPressed { get; set; }
        public Color SplitButtonBackgroundSelected { get; set; }
        public Color SystemButtonBackground { get; set; }
        public Color TabBackColor { get; set; }
        public Color TabForeColor { get; set; }
        public Color TitleColor { get; set; }
        public Color ToolStripBackColor { get; set; }
        public Color ToolStripBorderColor { get; set; }
        public Color ToolStripItemForeColor { get; set; }
        public Color ToolStripSpliterColor { get; set; }
        public Color UpDownButtonBackColor { get; set; }
    }

    /// <summary>A form that hosts a ribbon; ColorScheme is kept as a value.</summary>
    public class RibbonForm : Form
    {
        public enum ColorSchemeType
        {
            Blue,
            Silver,
            Black,
            OfficeBlue
        }

        public ColorSchemeType ColorScheme { get; set; }

        /// <summary>The window is made before the form shows: Mono raises Load while it shows the window it makes, before
        /// InvokeRequired knows the window's thread, so a thread started in Load (the login) did the form's work itself.</summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !IsHandleCreated)
                CreateHandle();
            base.SetVisibleCore(value);
        }
    }

    /// <summary>A tool strip group of a ribbon tab; its Text is drawn as the group caption below the items.</summary>
    public class ToolStripEx : ToolStrip
    {
        public enum ColorScheme
        {
            Blue,
            Silver,
            Black,
            Access,
            Access2010
        }

        private const int CaptionHeight = 15;

        public ToolStripEx()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.None;
            Padding = new Padding(2, 2, 2, CaptionHeight);
        }

        public string CollapsedDropDownButtonText { get; set; }
        /// <summary>
        /// ShowLauncher is only stored, so no launcher button is drawn beside the group caption,
        /// unlike Syncfusion, where it shows the group's dialog launcher.
        /// </summary>
        public bool ShowLauncher { get; set; }
        public Office2007Theme Office2007Theme { get; set; }
        public Image Image { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>The items of a panel item.</summary>
    public class PanelItemCollection : List<ToolStripItem>
    {
        private readonly ToolStripPanelItem m_Owner;

        internal PanelItemCollection(ToolStripPanelItem owner)
        {
            m_Owner = owner;
        }

        public new void AddRange(IEnumerable<ToolStripItem> items)
        {
            base.AddRange(items);
            m_Owner.Place();
        }

        public new void Add(ToolStripItem item)
        {
            base.Add(item);
            m_Owner.Place();
        }
    }

    /// <summary>A group of items inside a tool strip: its items stand in the owning strip right after it.</summary>
    public class ToolStripPanelItem : ToolStripLabel
    {
        public ToolStripPanelItem()
        {
            Items = new PanelItemCollection(this);
            AutoSize = false;
            Width = 1;
        }

        public PanelItemCollection Items { get; }

        public bool Transparent { get; set; }

        public bool CausesValidation { get; set; }

        public int RowCount { get; set; }

        public ToolStripLayoutStyle LayoutStyle { get; set; }

        public override string Text { get { return string.Empty; } set { } }

        protected override void OnOwnerChanged(EventArgs e)
        {
            base.OnOwnerChanged(e);
            if (Owner != null)
            {
                Owner.ItemAdded -= OnOwnerItemAdded;
                Owner.ItemAdded += OnOwnerItemAdded;
            }
            Place();
        }

        private void OnOwnerItemAdded(object sender, ToolStripItemEventArgs e)
        {
            if (e.Item == this)
                Place();
        }

        /// <summary>Puts the items into the owning strip after this item, in order.</summary>
        internal void Place()
        {
            ToolStrip owner = Owner;
            if (owner == null)
                return;
            int index = owner.Items.IndexOf(this);
            if (index < 0)
                return;
            foreach (ToolStripItem item in Items)
            {
                if (item.Owner == owner && owner.Items.IndexOf(item) == index + 1)
                {
                    index++;
                    continue;
                }
                owner.Items.Insert(++index, item);
            }
        }
    }

    /// <summary>A check box on a tool strip: a button that a click ticks or unticks, drawn as a check box and its text.</summary>
    public class ToolStripCheckBox : ToolStripButton
    {
        private const int BoxSize = 13;

        public ToolStripCheckBox()
        {
            CheckOnClick = true;
            DisplayStyle = ToolStripItemDisplayStyle.Text;
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size size = base.GetPreferredSize(constrainingSize);
            return new Size(size.Width + BoxSize + 4, Math.Max(size.Height, BoxSize + 4));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle box = new Rectangle(2, (Height - BoxSize) / 2, BoxSize, BoxSize);
            ControlPaint.DrawCheckBox(e.Graphics, box, (Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat | (Enabled ? 0 : ButtonState.Inactive));
            Rectangle text = new Rectangle(box.Right + 3, 0, Math.Max(0, Width - box.Right - 3), Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class OfficeButton : ToolStripButton
    {
        public string HelpText { get; set; }
    }

    public class OfficeSplitButton : ToolStripSplitButton
    {
        /// <summary>Pressed while its list is shown (Mono also counts the mouse button held on it).</summary>
        public override bool Pressed { get { return DropDown.Visible; } }

        public string DropDownText { get; set; }
        public Font DropDownFont { get; set; }
    }

    /// <summary>A quick access copy of a ribbon button: same image and text, a click clicks the original.</summary>
    public class QuickButtonReflectable : ToolStripButton
    {
        public QuickButtonReflectable(ToolStripButton button) : base(button.Text, button.Image)
        {
            ReflectedButton = button;
            DisplayStyle = button.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            Click += delegate { ReflectedButton.PerformClick(); };
        }

        public ToolStripButton ReflectedButton { get; }
    }

    public class QuickToolstripReflectable : ToolStripDropDownButton
    {
        public QuickToolstripReflectable(ToolStripEx toolStrip) : base(toolStrip.Text)
        {
            ReflectedToolStrip = toolStrip;
        }

        public ToolStripEx ReflectedToolStrip { get; }
    }

    public class QuickDropDownButtonReflectable : ToolStripDropDownButton
    {
        public QuickDropDownButtonReflectable(ToolStripDropDownButton button) : base(button.Text, button.Image)
        {
            ReflectedDropDownButton = button;
        }

        public ToolStripDropDownButton ReflectedDropDownButton { get; }
    }

    /// <summary>The panel of a ribbon tab: its tool strip groups side by side.</summary>
    public class RibbonPanel : Panel
    {
        public int ScrollPosition { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int x = 2;
            foreach (Control c in Controls)
            {
                if (!c.Visible)
                    continue;
                Size size = c.GetPreferredSize(Size.Empty);
                c.Bounds = new Rectangle(x, 1, size.Width, Math.Max(0, ClientSize.Height - 2));
                x += size.Width + 3;
            }
        }
    }

    /// <summary>A ribbon tab: its button in the tab row and the panel it shows.</summary>
    public class ToolStripTabItem : ToolStripButton
    {
        public ToolStripTabItem()
        {
            CheckOnClick = false;
        }

        public RibbonPanel Panel { get; } = new RibbonPanel { Visible = false };

        public int Position { get; set; }
    }

    public class DropDownEventArgs : EventArgs
    {
        public DropDownEventArgs(ToolStripDropDown dropDown)
        {
            DropDown = dropDown;
        }

        public ToolStripDropDown DropDown { get; }
    }

    public delegate void DropDownEventHandler(object sender, DropDownEventArgs e);

    public class ContextMenuEventArgs : EventArgs
    {
        public ContextMenuEventArgs(ToolStripItemCollection items)
        {
            ContextMenuItems = items;
        }

        public ToolStripItemCollection ContextMenuItems { get; }
    }

    public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);

    /// <summary>Texts of the ribbon's own menus.</summary>
    public class RibbonSystemText
    {
        public string QuickAccessAddItemText { get; set; } = "Add to Quick Access Toolbar";
        public string QuickAccessCustomizeCaptionText { get; set; } = "Customize Quick Access Toolbar";
        public string QuickAccessCustomizeMenuText { get; set; } = "Customize Quick Access Toolbar...";
        public string QuickAccessDialogAddText { get; set; } = "Add";
        public string QuickAccessDialogCancelText { get; set; } = "Cancel";
        public string QuickAccessDialogCommandsText { get; set; } = "Commands";
        public string QuickAccessDialogDropDownName { get; set; } = "Start menu";
        public string QuickAccessDialogOkText { get; set; } = "OK";
        public string QuickAccessDialogRemoveText { get; set; } = "Remove";
        public string QuickAccessDialogResetText { get; set; } = "Reset";
        public string QuickAccessMinimizeRibbon { get; set; } = "Minimize the Ribbon";
        public string QuickAccessPlaceAboveText { get; set; } = "Show Above the Ribbon";
        public string QuickAccessPlaceBelowText { get; set; } = "Show Below the Ribbon";
        public string QuickAccessRemoveItemText { get; set; } = "Remove from Quick Access Toolbar";
    }

    /// <summary>The top rows of the ribbon: the quick access items and the tabs.</summary>
    public class RibbonHeader
    {
        private readonly RibbonControlAdv m_Ribbon;

        internal RibbonHeader(RibbonControlAdv ribbon)
        {
            m_Ribbon = ribbon;
        }

        public event EventHandler QuickItemAdded;

        public ToolStripItemCollection QuickItems { get { return m_Ribbon.QuickStrip.Items; } }

        public void AddMainItem(ToolStripTabItem tab)
        {
            m_Ribbon.AddTab(tab);
        }

        public void AddQuickItem(ToolStripItem item)
        {
            QuickItems.Insert(Math.Max(0, QuickItems.Count - 1), item);
            QuickItemAdded?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>One column of the office menu.</summary>
    public class OfficeMenuPanel : ToolStrip
    {
        public OfficeMenuPanel(bool vertical)
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.None;
            AutoSize = false;
            LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
        }
    }

    /// <summary>The drop-down of the ribbon's menu button: main items, a panel of recent items and the system buttons.</summary>
    public class OfficeMenu : ToolStripDropDown
    {
        private readonly Panel m_Body = new Panel();
        private readonly Label m_AuxTitle = new Label { Dock = DockStyle.Top, Height = 20 };

        public OfficeMenu()
        {
            MainPanel.Dock = DockStyle.Left;
            MainPanel.Width = 200;
            AuxPanel.Dock = DockStyle.Fill;
            SystemPanel.Dock = DockStyle.Bottom;
            SystemPanel.Height = 28;
            SystemPanel.RightToLeft = RightToLeft.Yes;
            AuxPanel.TextChanged += delegate { m_AuxTitle.Text = AuxPanel.Text; };
            var aux = new Panel { Dock = DockStyle.Fill };
            aux.Controls.Add(AuxPanel);
            aux.Controls.Add(m_AuxTitle);
            m_Body.Controls.Add(aux);
            m_Body.Controls.Add(MainPanel);
            m_Body.Controls.Add(SystemPanel);
            m_Body.Size = new Size(500, 400);
            base.Items.Add(new ToolStripControlHost(m_Body) { AutoSize = false, Size = m_Body.Size });
            foreach (ToolStrip strip in new ToolStrip[] { MainPanel, AuxPanel, SystemPanel })
            {
                strip.ItemClicked += OnPanelItemClicked;
                strip.ItemAdded += OnPanelItemAdded;
            }
        }

        public OfficeMenuPanel MainPanel { get; } = new OfficeMenuPanel(true);
        public OfficeMenuPanel AuxPanel { get; } = new OfficeMenuPanel(true);
        public OfficeMenuPanel SystemPanel { get; } = new OfficeMenuPanel(false);

        /// <summary>The main panel's items.</summary>
        public new ToolStripItemCollection Items { get { return MainPanel.Items; } }

        /// <summary>A click on an item closes the menu; Closing lets the program keep it open (for a split button's list).</summary>
        private void OnPanelItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnItemClicked(e);
            Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        /// <summary>A click in the list of an item of the menu closes the menu too.</summary>
        private void OnPanelItemAdded(object sender, ToolStripItemEventArgs e)
        {
            if (e.Item is ToolStripDropDownItem item)
            {
                item.DropDown.ItemClicked -= OnListItemClicked;
                item.DropDown.ItemClicked += OnListItemClicked;
            }
        }

        private void OnListItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripDropDownItem dd && dd.HasDropDownItems))
                Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_Body != null && base.Items.Count > 0)
            {
                m_Body.Size = new Size(Math.Max(300, Width - 4), Math.Max(200, Height - 4));
                base.Items[0].Size = m_Body.Size;
            }
        }
    }

    /// <summary>The ribbon: menu button and quick access toolbar, the tab row and the selected tab's panel.</summary>
    public class RibbonControlAdv : Panel, ISupportInitialize
    {
        private readonly Button m_MenuButton = new Button { Text = "\u2630", FlatStyle = FlatStyle.Flat, Size = new Size(44, 24), Location = new Point(2, 1) };
        private readonly ToolStrip m_TabStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = false };
        private readonly ToolStripDropDownButton m_Customize = new ToolStripDropDownButton("\u25be") { DisplayStyle = ToolStripItemDisplayStyle.Text, ShowDropDownArrow = false };
        private readonly Label m_Title = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter };
        private readonly List<ToolStripTabItem> m_Tabs = new List<ToolStripTabItem>();
        private ToolStripTabItem m_Selected;
        private bool m_Minimized;
        private ToolStripEx.ColorScheme m_ColorScheme;

        public event DropDownEventHandler BeforeCustomizeDropDownPopup;
        public event ContextMenuEventHandler BeforeContextMenuOpen;

        public RibbonControlAdv()
        {
            Header = new RibbonHeader(this);
            QuickStrip.Items.Add(m_Customize);
            m_Customize.DropDownOpening += OnCustomizeOpening;
            m_Customize.DropDownItems.Add(new ToolStripMenuItem());
            m_MenuButton.Click += delegate { ShowOfficeMenu(); };
            // F1 on the menu button is F1 on the ribbon, one control in the original (Mono passes HelpRequested to no parent).
            m_MenuButton.HelpRequested += delegate(object sender, HelpEventArgs e) { OnHelpRequested(e); };
            Controls.Add(m_MenuButton);
            Controls.Add(QuickStrip);
            Controls.Add(m_Title);
            Controls.Add(m_TabStrip);
            MouseUp += OnRightClick;
            m_TabStrip.MouseUp += OnRightClick;
        }

        public RibbonHeader Header { get; }
        public OfficeMenu OfficeMenu { get; } = new OfficeMenu();
        public RibbonSystemText SystemText { get; } = new RibbonSystemText();
        internal ToolStrip QuickStrip { get; } = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = true };

        public new DockStyleEx Dock
        {
            get { return (DockStyleEx)(int)base.Dock; }
            set { base.Dock = (DockStyle)(int)value; }
        }

        public ToolStripTabItem SelectedTab
        {
            get { return m_Selected; }
            set { Select(value); }
        }

        public bool HideMenuButtonToolTip { get; set; }
        public string MaximizeToolTip { get; set; }
        public string MinimizeToolTip { get; set; }
        public string OverFlowButtonToolTip { get; set; }
        public bool MenuButtonEnabled { get { return m_MenuButton.Enabled; } set { m_MenuButton.Enabled = value; } }
        public Font MenuButtonFont { get { return m_MenuButton.Font; } set { m_MenuButton.Font = value; } }
        /// <summary>
        /// MenuButtonText is only stored, and the menu button keeps its own glyph, unlike
        /// Syncfusion, where this text is shown on the application menu button.
        /// </summary>
        public string MenuButtonText { get; set; }
        public Color MenuColor { get { return m_MenuButton.BackColor; } set { m_MenuButton.BackColor = value; } }
        /// <summary>
        /// The Office 2013 scheme and colour table are only stored, because ShowColorScheme reads
        /// only OfficeColorScheme; in Syncfusion they recolour the ribbon in the Office 2013 look.
        /// </summary>
        public Office2013ColorScheme Office2013ColorScheme { get; set; }
        public Office2013ColorTable Office2013ColorTable { get; set; }
        public ToolStripEx.ColorScheme OfficeColorScheme
        {
            get { return m_ColorScheme; }
            set { m_ColorScheme = value; ShowColorScheme(); }
        }
        public PictureBoxSizeMode QuickPanelImageLayout { get; set; }
        public RibbonHeaderImage RibbonHeaderImage { get; set; }
        public bool Show2010CustomizeQuickItemDialog { get; set; }
        /// <summary>
        /// ShowRibbonDisplayOptionButton is only stored, and no display-option button appears,
        /// unlike Syncfusion, where it shows the ribbon display options button in the title bar.
        /// </summary>
        public bool ShowRibbonDisplayOptionButton { get; set; }
        /// <summary>
        /// TitleAlignment is only stored, and the title label is always centred, unlike Syncfusion,
        /// where it aligns the caption text.
        /// </summary>
        public TextAlignment TitleAlignment { get; set; }
        public Color TitleColor { get { return m_Title.ForeColor; } set { m_Title.ForeColor = value; } }
        internal Button MenuButton { get { return m_MenuButton; } }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; m_Title.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (m_Selected == null)
                Select(m_Tabs.FirstOrDefault(t => t.Visible));
            ShowColorScheme();
        }

        /// <summary>Shows the colour scheme plainly: the header and the tab row take its band colour, the tab panels and
        /// their groups its body colour. The Black and Access schemes both show dark.</summary>
        private void ShowColorScheme()
        {
            ThemeColors colors = ThemeColors.Of(m_ColorScheme == ToolStripEx.ColorScheme.Blue ? Office2007Theme.Blue
                : m_ColorScheme == ToolStripEx.ColorScheme.Silver ? Office2007Theme.Silver : Office2007Theme.Black);
            BackColor = colors.Band;
            ThemeColors.Paint(QuickStrip, colors.Band, colors.BandText);
            ThemeColors.Paint(m_TabStrip, colors.Band, colors.BandText);
            foreach (ToolStripTabItem tab in m_Tabs)
            {
                tab.Panel.BackColor = colors.Body;
                foreach (ToolStrip group in tab.Panel.Controls.OfType<ToolStrip>())
                    ThemeColors.Paint(group, colors.Body, group.ForeColor);
            }
        }

        internal void AddTab(ToolStripTabItem tab)
        {
            m_Tabs.Add(tab);
            m_TabStrip.Items.Add(tab);
            Controls.Add(tab.Panel);
            if (m_Selected == null)
                Select(tab);
            tab.Click += delegate { Select(tab); };
            tab.VisibleChanged += delegate
            {
                if (!tab.Visible && tab == m_Selected)
                    Select(m_Tabs.FirstOrDefault(t => t.Visible));
            };
        }

        private void Select(ToolStripTabItem tab)
        {
            if (m_Minimized && tab != null && tab == m_Selected)
            {
                SetMinimized(false);
                return;
            }
            m_Selected = tab;
            foreach (ToolStripTabItem t in m_Tabs)
            {
                t.Checked = t == tab;
                t.Panel.Visible = t == tab && !m_Minimized;
            }
            PerformLayout();
        }

        private void SetMinimized(bool minimized)
        {
            m_Minimized = minimized;
            Height = minimized ? 52 : 151;
            Select(m_Selected);
        }

        /// <summary>Shows the office menu below the menu button; Opening lets the program update it first.</summary>
        public void ShowOfficeMenu()
        {
            OfficeMenu.Show(m_MenuButton, new Point(0, m_MenuButton.Height));
        }

        private void OnCustomizeOpening(object sender, EventArgs e)
        {
            m_Customize.DropDownItems.Clear();
            m_Customize.DropDownItems.Add(new ToolStripLabel(SystemText.QuickAccessCustomizeCaptionText));
            foreach (ToolStripItem item in QuickStrip.Items.Cast<ToolStripItem>().Where(i => i != m_Customize).ToList())
            {
                ToolStripItem quick = item;
                var entry = new ToolStripMenuItem(string.IsNullOrEmpty(item.ToolTipText) ? item.Text : item.ToolTipText) { Checked = item.Available };
                entry.Click += delegate { quick.Available = !quick.Available; };
                m_Customize.DropDownItems.Add(entry);
            }
            m_Customize.DropDownItems.Add(new ToolStripSeparator());
            var minimize = new ToolStripMenuItem(SystemText.QuickAccessMinimizeRibbon) { Checked = m_Minimized };
            minimize.Click += delegate { SetMinimized(!m_Minimized); };
            m_Customize.DropDownItems.Add(minimize);
            BeforeCustomizeDropDownPopup?.Invoke(this, new DropDownEventArgs(m_Customize.DropDown));
        }

        private void OnRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var menu = new ContextMenuStrip();
            var customize = new ToolStripMenuItem(SystemText.QuickAccessCustomizeMenuText);
            customize.Click += delegate { m_Customize.ShowDropDown(); };
            menu.Items.Add(customize);
            menu.Items.Add(new ToolStripSeparator());
            var minimize = new ToolStripMenuItem(SystemText.QuickAccessMinimizeRibbon) { Checked = m_Minimized };
            minimize.Click += delegate { SetMinimized(!m_Minimized); };
            menu.Items.Add(minimize);
            BeforeContextMenuOpen?.Invoke(this, new ContextMenuEventArgs(menu.Items));
            menu.Show((Control)sender, e.Location);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (QuickStrip == null)
                return;
            int w = ClientSize.Width;
            QuickStrip.Location = new Point(m_MenuButton.Right + 4, 1);
            m_Title.Bounds = new Rectangle(QuickStrip.Right + 4, 1, Math.Max(0, w - QuickStrip.Right - 8), 24);
            m_TabStrip.Bounds = new Rectangle(0, 27, w, 25);
            foreach (ToolStripTabItem tab in m_Tabs)
                tab.Panel.Bounds = new Rectangle(0, 52, w, Math.Max(0, ClientSize.Height - 52));
        }
    }
}
