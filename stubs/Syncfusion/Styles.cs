// Stand-in for Syncfusion's look settings (themes, visual styles). A control given a theme shows it
// plainly: ThemeColors holds the few colours each theme stands for.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum Office2007Theme
    {
        Base,
        Blue,
        Silver,
        Black,
        Managed
    }

    public enum VisualStyle
    {
        Default,
        Office2003,
        Office2007,
        Office2007Outlook,
        Office2010,
        Office2010Silver,
        Metro
    }

    public enum GridVisualStyles
    {
        SystemTheme,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue
    }

    /// <summary>The plain colours of a theme: a band (captions, tab rows, headers), the text on it and a body (panes, panels).</summary>
    internal class ThemeColors
    {
        private ThemeColors(Color band, Color bandText, Color body)
        {
            Band = band;
            BandText = bandText;
            Body = body;
        }

        public Color Band { get; }
        public Color BandText { get; }
        public Color Body { get; }

        public static ThemeColors Of(Office2007Theme theme)
        {
            switch (theme)
            {
                case Office2007Theme.Blue:
                    return new ThemeColors(Color.FromArgb(191, 219, 254), Color.FromArgb(21, 66, 139), Color.FromArgb(220, 235, 254));
                case Office2007Theme.Silver:
                    return new ThemeColors(Color.FromArgb(208, 212, 221), Color.FromArgb(67, 78, 84), Color.FromArgb(238, 241, 246));
                case Office2007Theme.Black:
                    return new ThemeColors(Color.FromArgb(83, 83, 83), Color.WhiteSmoke, Color.FromArgb(223, 232, 233));
                default:
                    return new ThemeColors(SystemColors.ActiveCaption, SystemColors.ActiveCaptionText, SystemColors.Control);
            }
        }

        public static ThemeColors Of(GridVisualStyles style)
        {
            switch (style)
            {
                case GridVisualStyles.Office2007Blue:
                case GridVisualStyles.Office2010Blue:
                    return Of(Office2007Theme.Blue);
                case GridVisualStyles.Office2007Silver:
                    return Of(Office2007Theme.Silver);
                case GridVisualStyles.Office2007Black:
                    return Of(Office2007Theme.Black);
                default:
                    return Of(Office2007Theme.Base);
            }
        }

        /// <summary>Paints a tool strip in one colour.</summary>
        public static void Paint(ToolStrip strip, Color back, Color fore)
        {
            strip.BackColor = back;
            strip.ForeColor = fore;
            strip.Renderer = new ToolStripProfessionalRenderer(new PlainColorTable(back));
            strip.Invalidate();
        }

        private class PlainColorTable : ProfessionalColorTable
        {
            private readonly Color m_Back;

            public PlainColorTable(Color back)
            {
                m_Back = back;
            }

            public override Color ToolStripGradientBegin { get { return m_Back; } }
            public override Color ToolStripGradientMiddle { get { return m_Back; } }
            public override Color ToolStripGradientEnd { get { return m_Back; } }
            public override Color ToolStripBorder { get { return ControlPaint.Dark(m_Back, 0.1f); } }
        }
    }
}
