// Stand-in for Skybound VisualTips (third-party): a provider that shows a titled tip (balloon) beside a
// control, built on the Windows Forms ToolTip. The property view uses it to show why a value was refused.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Skybound.VisualTips
{
    public enum VisualTipDisplayMode
    {
        Automatic,
        Custom
    }

    [Flags]
    public enum VisualTipDisplayOptions
    {
        None = 0,
        ShowBalloon = 1,
        ShowOutsideControl = 2,
        AllowInput = 4,
        ShowOnMouseOver = 8,
        ShowOnKey = 16
    }

    /// <summary>What a tip shows: a title over a text.</summary>
    public class VisualTip
    {
        public string Title { get; set; } = string.Empty;

        public string Text { get; set; } = string.Empty;

        public Font Font { get; set; } = SystemFonts.DefaultFont;
    }

    /// <summary>Shows VisualTips; a tip stays until the control it is shown at loses focus or is left, or for 5 seconds.</summary>
    public class VisualTipProvider : Component
    {
        private const int ShowMilliseconds = 5000;
        private readonly Dictionary<object, VisualTip> m_Tips = new Dictionary<object, VisualTip>();
        private readonly ToolTip m_ToolTip = new ToolTip();
        private readonly Timer m_Timer = new Timer { Interval = ShowMilliseconds };
        private Control m_ShownAt;

        public VisualTipProvider() : this(null) { }

        public VisualTipProvider(IContainer container)
        {
            if (container != null)
                container.Add(this);
            m_Timer.Tick += delegate { HideTip(); };
        }

        public VisualTipDisplayMode DisplayMode { get; set; }

        public bool IsTipDisplayed
        {
            get { return m_ShownAt != null; }
        }

        /// <summary>Ties a tip to a key (a control or any object).</summary>
        public void SetVisualTip(object key, VisualTip tip)
        {
            if (tip == null)
                m_Tips.Remove(key);
            else
                m_Tips[key] = tip;
        }

        /// <summary>Shows tip below screenRect (screen coordinates) at control.</summary>
        public void ShowTip(VisualTip tip, Rectangle screenRect, Control control, VisualTipDisplayOptions options)
        {
            HideTip();
            m_ToolTip.IsBalloon = (options & VisualTipDisplayOptions.ShowBalloon) != 0;
            m_ToolTip.ToolTipTitle = tip.Title ?? string.Empty;
            Point at = control.PointToClient(new Point(screenRect.Left, screenRect.Bottom));
            m_ShownAt = control;
            control.LostFocus += OnHide;
            control.Leave += OnHide;
            control.Disposed += OnHide;
            m_ToolTip.Show(tip.Text ?? string.Empty, control, at, ShowMilliseconds);
            m_Timer.Start();
        }

        public void HideTip()
        {
            m_Timer.Stop();
            Control control = m_ShownAt;
            if (control == null)
                return;
            m_ShownAt = null;
            control.LostFocus -= OnHide;
            control.Leave -= OnHide;
            control.Disposed -= OnHide;
            if (!control.IsDisposed)
                m_ToolTip.Hide(control);
        }

        private void OnHide(object sender, EventArgs e)
        {
            HideTip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideTip();
                m_Timer.Dispose();
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
