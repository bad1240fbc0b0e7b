// Stand-in for Syncfusion's smaller Windows Forms controls (status bar, progress bar, splash panel,
// text box, tree view, super tooltip, accelerators): small replacements built on the Windows Forms
// controls of the same purpose, written from this program's callers. Look-only settings are kept as
// values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum HorzFlowAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    /// <summary>A status bar whose panels stand side by side, the last one taking the rest of the width.</summary>
    public class StatusBarAdv : GradientPanel
    {
        public StatusBarAdv()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
        }

        public Size Spacing { get; set; } = new Size(2, 2);
        public Rectangle CustomLayoutBounds { get; set; }
        public bool ThemesEnabled { get; set; }
        public Size BeforeTouchSize { get; set; }
        public Office2007Theme Office2007Theme { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            List<Control> panels = Controls.Cast<Control>().Where(c => c.Visible).Reverse().ToList();
            int x = Spacing.Width;
            int h = Math.Max(0, ClientSize.Height - 2 * Spacing.Height);
            for (int i = 0; i < panels.Count; i++)
            {
                Control c = panels[i];
                int width = c is StatusBarAdvPanel p && !p.PreferredSize.IsEmpty ? Math.Max(p.PreferredSize.Width, p.Width) : c.Width;
                if (i == panels.Count - 1)
                    width = Math.Max(width, ClientSize.Width - x - Spacing.Width);
                c.Bounds = new Rectangle(x, Spacing.Height, width, h);
                x += width + Spacing.Width;
            }
        }
    }

    /// <summary>One panel of a status bar: shows its text, or hosts controls.</summary>
    public class StatusBarAdvPanel : GradientPanel
    {
        public StatusBarAdvPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public HorzFlowAlign HAlign { get; set; }
        public new Size PreferredSize { get; set; }
        public bool ThemesEnabled { get; set; }
        public Size BeforeTouchSize { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Controls.Count == 0)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Hosted controls stand in a row, flush right when HAlign is Right.
            List<Control> shown = Controls.Cast<Control>().Where(c => c.Visible).Reverse().ToList();
            int total = shown.Sum(c => c.Width + 2);
            int x = HAlign == HorzFlowAlign.Right ? Math.Max(0, ClientSize.Width - total) : 0;
            foreach (Control c in shown)
            {
                c.Location = new Point(x, Math.Max(0, (ClientSize.Height - c.Height) / 2));
                x += c.Width + 2;
            }
        }
    }

    public enum ProgressBarStyles
    {
        System,
        Constant,
        Gradient,
        Segments,
        Tube,
        WaitingGradient,
        Image,
        MultipleColors
    }

    public enum ProgressBarBackgroundStyles
    {
        System,
        Gradient,
        Segments,
        Tube,
        VerticalGradient
    }

    public enum ProgressBarTextStyles
    {
        Percentage,
        Value,
        ProgressText,
        Custom
    }

    /// <summary>A progress bar painting its value as a bar (in segments when asked) with optional text.</summary>
    public class ProgressBarAdv : Control, ISupportInitialize
    {
        private int m_Value;
        private int m_Minimum;
        private int m_Maximum = 100;

        public ProgressBarAdv()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public int Value { get { return m_Value; } set { m_Value = Math.Max(m_Minimum, Math.Min(m_Maximum, value)); Invalidate(); } }
        public int Minimum { get { return m_Minimum; } set { m_Minimum = value; Invalidate(); } }
        public int Maximum { get { return m_Maximum; } set { m_Maximum = value; Invalidate(); } }
        public bool TextVisible { get; set; } = true;
        public ProgressBarTextStyles TextStyle { get; set; }
        public ProgressBarStyles ProgressStyle { get; set; }
        public ProgressBarStyles ProgressFallbackStyle { get; set; }
        public ProgressBarBackgroundStyles BackgroundStyle { get; set; }
        public string CustomText { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public Color GradientStartColor { get; set; } = Color.Green;
        public Color GradientEndColor { get; set; } = Color.Green;
        public Color BackGradientStartColor { get; set; }
        public Color BackGradientEndColor { get; set; }
        public Color[] BackMultipleColors { get; set; }
        public Color[] MultipleColors { get; set; }
        public bool BackSegments { get; set; }
        public Color BackTubeStartColor { get; set; }
        public Color BackTubeEndColor { get; set; }
        public Color TubeStartColor { get; set; }
        public Color TubeEndColor { get; set; }
        public bool CustomWaitingRender { get; set; }
        public Image ForegroundImage { get; set; }
        public int SegmentWidth { get; set; } = 12;
        public int Step { get; set; } = 10;
        public bool ForeSegments { get; set; }
        public bool TextShadow { get; set; }
        public bool WaitingGradientEnabled { get; set; }
        public bool ThemesEnabled { get; set; }
        public int WaitingGradientInterval { get; set; }
        public int WaitingGradientWidth { get; set; }
        public Border3DStyle Border3DStyle { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public Size BeforeTouchSize { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Paints only a filled gradient bar with optional segment lines and centred text. The
        /// Syncfusion bar also draws its tube, image, multi-colour and waiting-gradient styles and
        /// its background styles, which this stub stores but never uses.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(BackColor);
            ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            int span = Math.Max(1, m_Maximum - m_Minimum);
            int width = (int)((long)(r.Width - 2) * (m_Value - m_Minimum) / span);
            var bar = new Rectangle(1, 1, width, r.Height - 2);
            if (bar.Width > 0)
            {
                new BrushInfo(GradientStyle.Vertical, GradientStartColor.IsEmpty ? ForeColor : GradientStartColor, GradientEndColor.IsEmpty ? ForeColor : GradientEndColor).Fill(e.Graphics, bar);
                if (ProgressStyle == ProgressBarStyles.Segments && SegmentWidth > 0)
                {
                    using (var pen = new Pen(BackColor, 2))
                    {
                        for (int x = SegmentWidth; x < bar.Right; x += SegmentWidth + 2)
                            e.Graphics.DrawLine(pen, x, 1, x, r.Height - 2);
                    }
                }
            }
            if (TextVisible)
            {
                string text = TextStyle == ProgressBarTextStyles.Value ? m_Value.ToString()
                    : TextStyle == ProgressBarTextStyles.Custom ? CustomText
                    : TextStyle == ProgressBarTextStyles.ProgressText ? Text
                    : string.Format("{0}%", 100 * (m_Value - m_Minimum) / span);
                TextRenderer.DrawText(e.Graphics, text, Font, r, FontColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    public enum SplashAlignment
    {
        Center,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        SystemTray,
        Custom
    }

    public enum AnimationDirection
    {
        Default,
        In,
        Out
    }

    public enum SplashPanelMarqueeDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum MarqueePosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum SlideStyle
    {
        Default,
        SlideIn,
        SlideInAndOut,
        FadeIn,
        FadeInAndOut
    }

    public enum SplashCloseType
    {
        Timeout,
        UserClick,
        ManualHideSplash
    }

    public class SplashClosedEventArgs : EventArgs
    {
        public SplashClosedEventArgs(SplashCloseType closeType)
        {
            SplashCloseType = closeType;
        }

        public SplashCloseType SplashCloseType { get; }
    }

    public delegate void SplashClosedEventHandler(object sender, SplashClosedEventArgs args);

    /// <summary>A panel shown on its own as a borderless top-most window for TimerInterval milliseconds.</summary>
    public class SplashPanel : GradientPanel
    {
        private Form m_Window;
        private readonly Timer m_Timer = new Timer();

        public event EventHandler SplashDisplayed;
        public event SplashClosedEventHandler SplashClosed;

        public SplashPanel()
        {
            m_Timer.Tick += delegate { HideSplash(SplashCloseType.Timeout); };
        }

        public new Border3DStyle BorderStyle { get { return Border3DStyle; } set { Border3DStyle = value; } }
        public bool CloseOnClick { get; set; }
        public int TimerInterval { get; set; } = 5000;
        public int AnimationSpeed { get; set; }
        public AnimationDirection AnimationDirection { get; set; }
        public SplashAlignment DesktopAlignment { get; set; }
        public Point DiscreetLocation { get; set; }
        public SplashPanelMarqueeDirection MarqueeDirection { get; set; }
        public MarqueePosition MarqueePosition { get; set; }
        public SlideStyle SlideStyle { get; set; }
        public Size BeforeTouchSize { get; set; }
        public bool IsShowing { get { return m_Window != null; } }

        /// <summary>
        /// The window appears at once in its place. The Syncfusion panel can slide or fade in, by
        /// SlideStyle and AnimationSpeed, which this stub stores without acting on them.
        /// </summary>
        public void ShowSplash()
        {
            if (m_Window != null)
                return;
            m_Window = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                ClientSize = Size
            };
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            switch (DesktopAlignment)
            {
                case SplashAlignment.TopLeft: m_Window.Location = area.Location; break;
                case SplashAlignment.TopRight: m_Window.Location = new Point(area.Right - Width, area.Top); break;
                case SplashAlignment.BottomLeft: m_Window.Location = new Point(area.Left, area.Bottom - Height); break;
                case SplashAlignment.BottomRight:
                case SplashAlignment.SystemTray: m_Window.Location = new Point(area.Right - Width, area.Bottom - Height); break;
                case SplashAlignment.Custom: m_Window.Location = DiscreetLocation; break;
                default: m_Window.Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2); break;
            }
            Parent?.Controls.Remove(this);
            Location = Point.Empty;
            Visible = true;
            m_Window.Controls.Add(this);
            m_Window.Show();
            if (TimerInterval > 0)
            {
                m_Timer.Interval = TimerInterval;
                m_Timer.Start();
            }
            SplashDisplayed?.Invoke(this, EventArgs.Empty);
        }

        public void HideSplash()
        {
            HideSplash(SplashCloseType.ManualHideSplash);
        }

        public void HideSplash(SplashCloseType closeType)
        {
            m_Timer.Stop();
            if (m_Window == null)
                return;
            Form window = m_Window;
            m_Window = null;
            window.Controls.Remove(this);
            window.Close();
            window.Dispose();
            SplashClosed?.Invoke(this, new SplashClosedEventArgs(closeType));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (CloseOnClick)
                HideSplash(SplashCloseType.UserClick);
        }
    }

    /// <summary>A text box; the extra look settings are kept as values.</summary>
    public class TextBoxExt : TextBox
    {
        public Color BorderColor { get; set; }
        public Size BeforeTouchSize { get; set; }
        public Color MetroColor { get; set; }
        public bool ThemesEnabled { get; set; }
        public Office2007Theme Office2007Theme { get; set; }
        public string OverflowIndicatorToolTipText { get; set; }
    }

    /// <summary>Keeps the accelerator texts of the ribbon's tool strips.</summary>
    public class SuperAccelerator : Component
    {
        private readonly Dictionary<object, string> m_Accelerators = new Dictionary<object, string>();

        public SuperAccelerator(object host)
        {
            Host = host;
        }

        public object Host { get; }

        public void SetCollapsedDropDownAccelerator(object item, string accelerator)
        {
            m_Accelerators[item] = accelerator;
        }

        public void SetAccelerator(object item, string accelerator)
        {
            m_Accelerators[item] = accelerator;
        }

        public void SetMenuButtonAccelerator(RibbonControlAdv ribbon, string accelerator)
        {
            m_Accelerators[ribbon] = accelerator;
        }
    }

    /// <summary>One part (header, body or footer) of a super tooltip.</summary>
    public class ToolTipInfoPart
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public Size ImageScalingSize { get; set; }
        public Size Size { get; set; }
        public Padding TextMargin { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class ToolTipInfo
    {
        public Color BackColor { get; set; }
        public ToolTipInfoPart Header { get; } = new ToolTipInfoPart();
        public ToolTipInfoPart Body { get; } = new ToolTipInfoPart();
        public ToolTipInfoPart Footer { get; } = new ToolTipInfoPart();

        internal string Compose()
        {
            return string.Join(Environment.NewLine, new[] { Header.Text, Body.Text, Footer.Text }.Where(t => !string.IsNullOrEmpty(t)));
        }
    }

    /// <summary>Shows a tooltip's header, body and footer texts as the plain tooltip of an item or control.</summary>
    public class SuperToolTip : Component
    {
        private readonly ToolTip m_ToolTip = new ToolTip();

        public SuperToolTip(object host)
        {
        }

        public int InitialDelay { get { return m_ToolTip.InitialDelay; } set { m_ToolTip.InitialDelay = value; } }

        public void SetToolTip(ToolStripItem item, ToolTipInfo info)
        {
            item.ToolTipText = info?.Compose();
        }

        public void SetToolTip(Control control, ToolTipInfo info)
        {
            m_ToolTip.SetToolTip(control, info?.Compose());
        }

        private readonly Dictionary<RibbonControlAdv, ToolTipInfo> m_MenuButtonTips = new Dictionary<RibbonControlAdv, ToolTipInfo>();

        public void SetMenuButtonToolTip(RibbonControlAdv ribbon, ToolTipInfo info)
        {
            m_MenuButtonTips[ribbon] = info;
            m_ToolTip.SetToolTip(ribbon.MenuButton, info?.Compose());
            ribbon.MenuButton.MouseEnter -= OnMenuButtonEnter;
            ribbon.MenuButton.MouseEnter += OnMenuButtonEnter;
        }

        /// <summary>The menu button's tooltip; texts changed on it show the next time the pointer enters the button.</summary>
        public ToolTipInfo GetMenuButtonToolTip(RibbonControlAdv ribbon)
        {
            ToolTipInfo info;
            if (!m_MenuButtonTips.TryGetValue(ribbon, out info))
                SetMenuButtonToolTip(ribbon, info = new ToolTipInfo());
            return info;
        }

        private void OnMenuButtonEnter(object sender, EventArgs e)
        {
            foreach (KeyValuePair<RibbonControlAdv, ToolTipInfo> pair in m_MenuButtonTips)
            {
                if (pair.Key.MenuButton == sender)
                    m_ToolTip.SetToolTip(pair.Key.MenuButton, pair.Value.Compose());
            }
        }
    }
}
