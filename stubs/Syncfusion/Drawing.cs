// Stand-in for Syncfusion's drawing types (Syncfusion.Drawing): a small replacement written for this
// program's callers. A BrushInfo is a solid colour or a two-colour gradient and can fill a rectangle.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        Vertical,
        Horizontal,
        ForwardDiagonal,
        BackwardDiagonal
    }

    public class BrushInfo
    {
        public BrushInfo(Color color)
        {
            BackColor = color;
            ForeColor = color;
        }

        public BrushInfo(GradientStyle style, Color start, Color end)
        {
            Style = style;
            BackColor = start;
            ForeColor = end;
        }

        public BrushInfo(GradientStyle style, Color[] colors)
            : this(style, colors.Length > 0 ? colors[0] : Color.Empty, colors.Length > 0 ? colors[colors.Length - 1] : Color.Empty)
        {
        }

        public GradientStyle Style { get; }

        public Color BackColor { get; }

        public Color ForeColor { get; }

        /// <summary>Fills the rectangle with the colour or the gradient.</summary>
        public void Fill(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            if (Style == GradientStyle.None)
            {
                using (var b = new SolidBrush(BackColor))
                    g.FillRectangle(b, r);
                return;
            }
            LinearGradientMode mode = Style == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
                : Style == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
                : Style == GradientStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal
                : LinearGradientMode.Vertical;
            using (var b = new LinearGradientBrush(r, BackColor, ForeColor, mode))
                g.FillRectangle(b, r);
        }
    }
}
