// Stand-in for ComponentFactory Krypton Toolkit (third-party): the palettes (colour schemes) that the
// program's KryptonDrawingManager paints the property grid with, and the enums that name their parts.
// Written from the callers; each palette is a small colour scheme.
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteMode
    {
        Global,
        ProfessionalSystem,
        ProfessionalOffice2003,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        SparkleBlue,
        SparkleOrange,
        SparklePurple,
        Custom
    }

    public enum PaletteState
    {
        Normal,
        Disabled,
        Tracking,
        Pressed,
        CheckedNormal
    }

    public enum PaletteBackStyle
    {
        ButtonStandalone,
        ButtonCalendarDay,
        Custom1FormClientArea,
        Custom1ControlAlternate,
        Custom1ControlClient,
        Custom1ControlGroupRibbon,
        SeparatorLowProfile
    }

    public enum PaletteBorderStyle
    {
        ButtonStandalone,
        SeparatorLowProfile
    }

    public enum PaletteContentStyle
    {
        ButtonList,
        ButtonStandalone,
        LabelNormalControl,
        LabelBoldControl,
        LabelNormalPanel
    }

    public enum InheritBool
    {
        Inherit,
        True,
        False
    }

    public enum VisualOrientation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>A colour scheme: background gradients per style and state, text colours, and a renderer.</summary>
    public interface IPalette
    {
        /// <summary>
        /// Krypton's IPalette has many more members, such as border colours, rounding, images and
        /// fonts; this stub keeps only the four its callers use.
        /// </summary>
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);

        Color GetBackColor2(PaletteBackStyle style, PaletteState state);

        Color GetContentLongTextColor1(PaletteContentStyle style, PaletteState state);

        IRenderer GetRenderer();
    }

    /// <summary>A palette built from four colours: light and dark background, accent (selection, pressed) and text.</summary>
    public class PaletteScheme : IPalette
    {
        private readonly Color m_Light;
        private readonly Color m_Dark;
        private readonly Color m_Accent;
        private readonly Color m_Text;
        private readonly IRenderer m_Renderer = new RenderStandard();

        public PaletteScheme(Color light, Color dark, Color accent, Color text)
        {
            m_Light = light;
            m_Dark = dark;
            m_Accent = accent;
            m_Text = text;
        }

        public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
        {
            if (state == PaletteState.Pressed || state == PaletteState.Tracking || state == PaletteState.CheckedNormal)
                return state == PaletteState.Tracking ? ControlPaintLight(m_Accent) : m_Accent;
            switch (style)
            {
                case PaletteBackStyle.Custom1ControlClient:
                    return Color.White;
                case PaletteBackStyle.SeparatorLowProfile:
                    return m_Dark;
                case PaletteBackStyle.Custom1ControlAlternate:
                    return m_Accent;
                default:
                    return m_Light;
            }
        }

        public Color GetBackColor2(PaletteBackStyle style, PaletteState state)
        {
            if (state == PaletteState.Pressed || state == PaletteState.CheckedNormal)
                return m_Accent;
            switch (style)
            {
                case PaletteBackStyle.Custom1ControlClient:
                    return m_Light;
                case PaletteBackStyle.Custom1ControlGroupRibbon:
                    return ControlPaintLight(m_Dark);
                default:
                    return m_Dark;
            }
        }

        public Color GetContentLongTextColor1(PaletteContentStyle style, PaletteState state)
        {
            // The style is ignored, so every content style gets the same text colour, or grey when
            // disabled, where Krypton gives each style its own.
            return state == PaletteState.Disabled ? SystemColors.GrayText : m_Text;
        }

        public IRenderer GetRenderer()
        {
            return m_Renderer;
        }

        private static Color ControlPaintLight(Color color)
        {
            return Color.FromArgb((color.R + 255) / 2, (color.G + 255) / 2, (color.B + 255) / 2);
        }
    }

    /// <summary>The built-in palettes, and the global one (Office 2007 blue unless set).</summary>
    public static class KryptonManager
    {
        /// <summary>
        /// Each built-in palette here is only four colours passed through PaletteScheme, not one of
        /// Krypton's own palette classes with their images and rounding.
        /// </summary>
        public static readonly IPalette PaletteProfessionalSystem = new PaletteScheme(SystemColors.ControlLight, SystemColors.Control, SystemColors.Highlight, SystemColors.ControlText);
        public static readonly IPalette PaletteProfessionalOffice2003 = new PaletteScheme(Color.FromArgb(227, 239, 255), Color.FromArgb(158, 190, 245), Color.FromArgb(255, 213, 140), Color.Black);
        public static readonly IPalette PaletteOffice2007Blue = new PaletteScheme(Color.FromArgb(227, 239, 255), Color.FromArgb(175, 210, 255), Color.FromArgb(255, 219, 117), Color.FromArgb(21, 66, 139));
        public static readonly IPalette PaletteOffice2007Silver = new PaletteScheme(Color.FromArgb(243, 244, 246), Color.FromArgb(208, 212, 221), Color.FromArgb(255, 219, 117), Color.FromArgb(76, 83, 92));
        public static readonly IPalette PaletteOffice2007Black = new PaletteScheme(Color.FromArgb(235, 235, 235), Color.FromArgb(190, 190, 190), Color.FromArgb(255, 219, 117), Color.Black);
        public static readonly IPalette PaletteSparkleBlue = new PaletteScheme(Color.FromArgb(222, 230, 240), Color.FromArgb(120, 140, 170), Color.FromArgb(80, 140, 220), Color.Black);
        public static readonly IPalette PaletteSparkleOrange = new PaletteScheme(Color.FromArgb(240, 232, 222), Color.FromArgb(170, 140, 120), Color.FromArgb(255, 150, 40), Color.Black);
        public static readonly IPalette PaletteSparklePurple = new PaletteScheme(Color.FromArgb(234, 224, 240), Color.FromArgb(150, 120, 170), Color.FromArgb(160, 90, 210), Color.Black);

        private static IPalette s_Global = PaletteOffice2007Blue;

        public static IPalette CurrentGlobalPalette
        {
            get { return s_Global; }
            set { s_Global = value ?? PaletteOffice2007Blue; }
        }
    }

    /// <summary>Passes a palette's answers through (the base of the inherit-redirect helpers).</summary>
    public class PaletteRedirect
    {
        public PaletteRedirect(IPalette target) { Target = target; }

        public IPalette Target { get; set; }
    }

    /// <summary>Background of one style (Style) taken from a redirected palette.</summary>
    public class PaletteBackInheritRedirect
    {
        private readonly PaletteRedirect m_Redirect;

        public PaletteBackInheritRedirect(PaletteRedirect redirect) { m_Redirect = redirect; }

        public PaletteBackStyle Style { get; set; }

        public InheritBool GetBackDraw(PaletteState state)
        {
            return m_Redirect.Target != null ? InheritBool.True : InheritBool.False;
        }

        public Color GetBackColor1(PaletteState state) { return m_Redirect.Target.GetBackColor1(Style, state); }

        public Color GetBackColor2(PaletteState state) { return m_Redirect.Target.GetBackColor2(Style, state); }
    }

    /// <summary>Border of one style (Style) taken from a redirected palette.</summary>
    public class PaletteBorderInheritRedirect
    {
        private readonly PaletteRedirect m_Redirect;

        public PaletteBorderInheritRedirect(PaletteRedirect redirect) { m_Redirect = redirect; }

        public PaletteBorderStyle Style { get; set; }

        public InheritBool GetBorderDraw(PaletteState state)
        {
            return m_Redirect.Target != null ? InheritBool.True : InheritBool.False;
        }

        public Color GetBorderColor1(PaletteState state)
        {
            // The stub palette has no border colours, so a border borrows the second background
            // colour of SeparatorLowProfile or ButtonStandalone; in the normal state both give the
            // dark colour, such as (175,210,255) for Office2007Blue, and pressed or checked give
            // the accent.
            return m_Redirect.Target.GetBackColor2(Style == PaletteBorderStyle.SeparatorLowProfile ? PaletteBackStyle.SeparatorLowProfile : PaletteBackStyle.ButtonStandalone, state);
        }
    }

    /// <summary>Text colours taken from a redirected palette.</summary>
    public class PaletteContentInheritRedirect
    {
        private readonly PaletteRedirect m_Redirect;

        public PaletteContentInheritRedirect(PaletteRedirect redirect) { m_Redirect = redirect; }

        public PaletteContentStyle Style { get; set; }

        public Color GetContentLongTextColor1(PaletteState state) { return m_Redirect.Target.GetContentLongTextColor1(Style, state); }
    }
}
