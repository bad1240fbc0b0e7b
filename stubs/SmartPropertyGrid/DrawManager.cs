// Stand-in for VisualHint SmartPropertyGrid (third-party): the draw manager through which the grid paints
// (a caller may derive from it and override any part), and the small drawing helpers it uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public enum ButtonID
    {
        None,
        UpButton,
        DownButton
    }

    /// <summary>Paints the parts of a PropertyGrid in plain Windows Forms style.</summary>
    public class DotnetDrawManager
    {
        public virtual bool DrawSelectedStateAsFocusRect { get; set; }

        public virtual PropertyGrid Grid { get; set; }

        public virtual Color GetButtonTextColor()
        {
            return SystemColors.ControlText;
        }

        public virtual void DrawButton(Graphics graphics, Control control, Rectangle buttonRect, bool drawPressed, bool drawHoverEffect, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawButton(graphics, buttonRect, drawPressed ? ButtonState.Pushed : ButtonState.Normal);
        }

        public virtual void DrawUpDownButton(Graphics graphics, Control control, Rectangle buttonRect, ButtonID pushedButton, ButtonID overButton)
        {
            int half = buttonRect.Height / 2;
            ControlPaint.DrawScrollButton(graphics, new Rectangle(buttonRect.X, buttonRect.Y, buttonRect.Width, half), ScrollButton.Up,
                pushedButton == ButtonID.UpButton ? ButtonState.Pushed : ButtonState.Normal);
            ControlPaint.DrawScrollButton(graphics, new Rectangle(buttonRect.X, buttonRect.Y + half, buttonRect.Width, buttonRect.Height - half), ScrollButton.Down,
                pushedButton == ButtonID.DownButton ? ButtonState.Pushed : ButtonState.Normal);
        }

        public virtual void DrawDropDownButton(Graphics graphics, Control control, bool drawDown, Rectangle buttonRect, bool drawPressed, bool drawHoverEffect, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawComboButton(graphics, buttonRect, drawPressed ? ButtonState.Pushed : ButtonState.Normal);
        }

        public virtual void DrawCheckBox(Graphics graphics, Control control, Rectangle buttonRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawCheckBox(graphics, buttonRect, (drawChecked ? ButtonState.Checked : ButtonState.Normal) | (drawEnabled ? ButtonState.Flat : ButtonState.Inactive));
        }

        public virtual void DrawCheckBoxIndeterminate(Graphics graphics, Control control, Rectangle buttonRect, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawMixedCheckBox(graphics, buttonRect, ButtonState.Checked | (drawEnabled ? ButtonState.Flat : ButtonState.Inactive));
        }

        public virtual void DrawRadioButton(Graphics graphics, Control control, Rectangle radioRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawRadioButton(graphics, radioRect, (drawChecked ? ButtonState.Checked : ButtonState.Normal) | (drawEnabled ? ButtonState.Flat : ButtonState.Inactive));
        }

        public virtual void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            using (SolidBrush brush = new SolidBrush(Grid.GridColor))
                graphics.FillRectangle(brush, rect);
        }

        public virtual void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            using (SolidBrush brush = new SolidBrush(Grid.GridColor))
                graphics.FillRectangle(brush, rect);
        }

        public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            using (Font boldFont = new Font(Grid.Font, FontStyle.Bold))
                TextRenderer.DrawText(graphics, enumSelf.Property.DisplayName, boldFont, labelRect, textColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        public virtual void DrawCategoryValue(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator enumSelf)
        {
            TextRenderer.DrawText(graphics, ((RootCategory)enumSelf.Property).ValueText, Grid.Font, valueRect, textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        public virtual void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
            using (SolidBrush brush = new SolidBrush(ControlPaint.Light(Grid.GridColor)))
                graphics.FillRectangle(brush, rect);
        }

        public virtual void DrawSubCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            TextRenderer.DrawText(graphics, enumSelf.Property.DisplayName, Grid.Font, labelRect, textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        public virtual void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            graphics.FillRectangle(SystemBrushes.Control, commentRect);
            graphics.DrawRectangle(SystemPens.GrayText, commentRect.X, commentRect.Y, commentRect.Width - 1, commentRect.Height - 1);
        }

        public virtual void DrawCommentText(Graphics graphics, Rectangle rect, PropertyVisibleDeepEnumerator enumerator)
        {
            using (Font boldFont = new Font(Grid.Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(graphics, enumerator.Property.DisplayName, boldFont, rect, SystemColors.ControlText,
                    TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                int height = TextRenderer.MeasureText(graphics, "Ag", boldFont).Height + 3;
                rect.Y += height;
                rect.Height -= height;
            }
            TextRenderer.DrawText(graphics, enumerator.Property.Comment, Grid.Font, rect, SystemColors.ControlText,
                TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        public virtual void DrawGridNonClientArea(Graphics graphics, Rectangle rect)
        {
            graphics.DrawRectangle(SystemPens.GrayText, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        public virtual void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            graphics.FillRectangle(SystemBrushes.Control, rect);
        }

        public virtual void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Property prop = propEnum.Property;
            Rectangle r = prop.GetSignRect(itemRect, propEnum);
            using (Pen pen = new Pen(prop.ForeColor))
            {
                graphics.DrawRectangle(pen, r);
                Point center = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                graphics.DrawLine(pen, center.X - 2, center.Y, center.X + 2, center.Y);
                if (!prop.Expanded)
                    graphics.DrawLine(pen, center.X, center.Y - 2, center.X, center.Y + 2);
            }
        }
    }

    /// <summary>Text drawing with DrawText-style flags, done through TextRenderer.</summary>
    public static class Win32Calls
    {
        public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, int flags)
        {
            TextFormatFlags format = TextFormatFlags.NoPadding;
            if ((flags & 0x2) != 0) format |= TextFormatFlags.Right;
            if ((flags & 0x4) != 0) format |= TextFormatFlags.VerticalCenter;
            if ((flags & 0x10) != 0) format |= TextFormatFlags.WordBreak;
            if ((flags & 0x20) != 0) format |= TextFormatFlags.SingleLine;
            if ((flags & 0x800) != 0) format |= TextFormatFlags.NoPrefix;
            if ((flags & 0x8000) != 0) format |= TextFormatFlags.EndEllipsis;
            if ((flags & 0x20000) != 0) format |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(graphics, text ?? string.Empty, font, rect, color, format);
        }

        public static Size GetTextExtent(Graphics graphics, string text, Font font)
        {
            return TextRenderer.MeasureText(graphics, text ?? string.Empty, font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>RGB/HSL conversions (h, l, s in 0..1).</summary>
    public static class ColorUtils
    {
        public static void RGBtoHSL(Color color, out double h, out double l, out double s)
        {
            h = color.GetHue() / 360.0;
            l = color.GetBrightness();
            s = color.GetSaturation();
        }

        public static Color HSLtoRGB(double h, double l, double s)
        {
            if (s <= 0)
            {
                int grey = (int)Math.Round(l * 255);
                return Color.FromArgb(grey, grey, grey);
            }
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            return Color.FromArgb(Channel(p, q, h + 1.0 / 3), Channel(p, q, h), Channel(p, q, h - 1.0 / 3));
        }

        private static int Channel(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            double c;
            if (t < 1.0 / 6) c = p + (q - p) * 6 * t;
            else if (t < 0.5) c = q;
            else if (t < 2.0 / 3) c = p + (q - p) * (2.0 / 3 - t) * 6;
            else c = p;
            return Math.Max(0, Math.Min(255, (int)Math.Round(c * 255)));
        }
    }
}
