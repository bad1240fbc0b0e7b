// Stand-in for ComponentFactory Krypton Toolkit (third-party): the renderer that paints backgrounds, borders,
// glyphs and tool strips in a palette's colours, with GDI+.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Where and with what a renderer paints.</summary>
    public class RenderContext : IDisposable
    {
        public RenderContext(Control control, Graphics graphics, Rectangle displayRectangle, IRenderer renderer)
        {
            Control = control;
            Graphics = graphics;
            DisplayRectangle = displayRectangle;
            Renderer = renderer;
        }

        public Control Control { get; }

        public Graphics Graphics { get; }

        public Rectangle DisplayRectangle { get; }

        public IRenderer Renderer { get; }

        public void Dispose() { }
    }

    public interface IRenderer
    {
        RenderStandardBorder RenderStandardBorder { get; }

        RenderStandardBack RenderStandardBack { get; }

        RenderGlyph RenderGlyph { get; }

        ToolStripRenderer RenderToolStrip(IPalette palette);
    }

    /// <summary>The one renderer of this stand-in.</summary>
    public class RenderStandard : IRenderer
    {
        public RenderStandardBorder RenderStandardBorder { get; } = new RenderStandardBorder();

        public RenderStandardBack RenderStandardBack { get; } = new RenderStandardBack();

        public RenderGlyph RenderGlyph { get; } = new RenderGlyph();

        /// <summary>
        /// Gives a plain Windows Forms ToolStripProfessionalRenderer over a colour table read from
        /// the palette, and a new one on each call, where Krypton hands out its own tool strip
        /// renderers.
        /// </summary>
        public ToolStripRenderer RenderToolStrip(IPalette palette)
        {
            return new ToolStripProfessionalRenderer(new PaletteColorTable(palette));
        }

        private class PaletteColorTable : ProfessionalColorTable
        {
            private readonly IPalette m_Palette;

            public PaletteColorTable(IPalette palette) { m_Palette = palette; UseSystemColors = false; }

            private Color Light { get { return m_Palette.GetBackColor1(PaletteBackStyle.Custom1FormClientArea, PaletteState.Normal); } }

            private Color Dark { get { return m_Palette.GetBackColor2(PaletteBackStyle.Custom1FormClientArea, PaletteState.Normal); } }

            private Color Accent { get { return m_Palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, PaletteState.Pressed); } }

            public override Color ToolStripGradientBegin { get { return Light; } }

            public override Color ToolStripGradientMiddle { get { return Light; } }

            public override Color ToolStripGradientEnd { get { return Dark; } }

            public override Color ToolStripBorder { get { return Dark; } }

            public override Color ButtonSelectedGradientBegin { get { return Accent; } }

            public override Color ButtonSelectedGradientMiddle { get { return Accent; } }

            public override Color ButtonSelectedGradientEnd { get { return Accent; } }

            public override Color ButtonCheckedGradientBegin { get { return Accent; } }

            public override Color ButtonCheckedGradientEnd { get { return Accent; } }

            public override Color ButtonPressedGradientBegin { get { return Accent; } }

            public override Color ButtonPressedGradientEnd { get { return Accent; } }
        }
    }

    /// <summary>Borders: the outline of a rectangle.</summary>
    public class RenderStandardBorder
    {
        /// <summary>
        /// The palette, orientation and state are ignored, so the path is always a plain rectangle
        /// with no rounded corners, unlike Krypton, which follows the border's rounding.
        /// </summary>
        public GraphicsPath GetBackPath(RenderContext context, Rectangle rect, PaletteBorderInheritRedirect palette, VisualOrientation orientation, PaletteState state)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rect);
            return path;
        }

        public void DrawBorder(RenderContext context, Rectangle rect, PaletteBorderInheritRedirect palette, VisualOrientation orientation, PaletteState state)
        {
            using (Pen pen = new Pen(palette.GetBorderColor1(state)))
                context.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }
    }

    /// <summary>Backgrounds: a path filled with the style's two colours as a gradient.</summary>
    public class RenderStandardBack
    {
        public IDisposable DrawBack(RenderContext context, Rectangle rect, GraphicsPath path, PaletteBackInheritRedirect palette, VisualOrientation orientation, PaletteState state, IDisposable memento)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return memento;
            LinearGradientMode mode = orientation == VisualOrientation.Top || orientation == VisualOrientation.Bottom ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, palette.GetBackColor1(state), palette.GetBackColor2(state), mode))
                context.Graphics.FillPath(brush, path);
            return memento;
        }
    }

    /// <summary>Glyphs: drop-down arrows, check boxes, radio buttons and separators.</summary>
    public class RenderGlyph
    {
        public void DrawDropDownButton(RenderContext context, Rectangle rect, IPalette palette, PaletteState state, VisualOrientation orientation)
        {
            Point[] points = orientation == VisualOrientation.Top
                ? new[] { new Point(rect.Left, rect.Bottom - 2), new Point(rect.Right - 1, rect.Bottom - 2), new Point(rect.Left + rect.Width / 2, rect.Top + 1) }
                : new[] { new Point(rect.Left, rect.Top + 1), new Point(rect.Right - 1, rect.Top + 1), new Point(rect.Left + rect.Width / 2, rect.Bottom - 2) };
            using (SolidBrush brush = new SolidBrush(palette.GetContentLongTextColor1(PaletteContentStyle.ButtonStandalone, state)))
                context.Graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// The palette, tracking and pressed are ignored: ControlPaint draws a flat box, and a
        /// mixed box for indeterminate, instead of the palette's check box images that Krypton
        /// draws.
        /// </summary>
        public void DrawCheckBox(RenderContext context, Rectangle rect, IPalette palette, bool enabled, CheckState checkState, bool tracking, bool pressed)
        {
            ButtonState buttonState = checkState == CheckState.Unchecked ? ButtonState.Normal : ButtonState.Checked;
            if (!enabled)
                buttonState |= ButtonState.Inactive;
            if (checkState == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(context.Graphics, rect, buttonState | ButtonState.Flat);
            else
                ControlPaint.DrawCheckBox(context.Graphics, rect, buttonState | ButtonState.Flat);
        }

        /// <summary>
        /// As with check boxes, the palette, tracking and pressed are ignored and ControlPaint
        /// draws a flat radio button.
        /// </summary>
        public void DrawRadioButton(RenderContext context, Rectangle rect, IPalette palette, bool enabled, bool isChecked, bool tracking, bool pressed)
        {
            ButtonState buttonState = isChecked ? ButtonState.Checked : ButtonState.Normal;
            if (!enabled)
                buttonState |= ButtonState.Inactive;
            ControlPaint.DrawRadioButton(context.Graphics, rect, buttonState | ButtonState.Flat);
        }

        public void DrawSeparator(RenderContext context, Rectangle rect, PaletteBackInheritRedirect paletteBack, PaletteBorderInheritRedirect paletteBorder, Orientation orientation, PaletteState state, bool canMove)
        {
            using (SolidBrush brush = new SolidBrush(paletteBack.GetBackColor1(state)))
                context.Graphics.FillRectangle(brush, rect);
            using (Pen pen = new Pen(paletteBorder.GetBorderColor1(state)))
            {
                if (orientation == Orientation.Horizontal)
                    context.Graphics.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
                else
                    context.Graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Left + rect.Width / 2, rect.Bottom);
            }
        }
    }
}
