// Stand-in for VisualHint SmartPropertyGrid (third-party): looks (how a value is drawn) and feels (how it is edited).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>Draws the value of a row; the base draws the display string.</summary>
    public class PropertyLook
    {
        public virtual string GetDisplayString(PropertyValue value)
        {
            return value.DisplayStringWithoutLook;
        }

        public virtual void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            string text = drawAnotherString ?? GetDisplayString(propEnum.Property.Value);
            TextRenderer.DrawText(graphics, text, propEnum.Property.Value.Font, valueRect, textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>Draws a check box for a bool value, then its displayed text.</summary>
    public class PropertyCheckboxLook : PropertyLook
    {
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            bool isChecked = Equals(propEnum.Property.Value.GetValue(), true);
            Rectangle box = new Rectangle(valueRect.X + 1, valueRect.Y + (valueRect.Height - 13) / 2, 13, 13);
            PropertyGrid grid = propEnum.Property.ParentGrid;
            grid.DrawManager.DrawCheckBox(graphics, grid, box, isChecked, PropertyGrid.IsEnabled(propEnum.Property), drawValueIn);
            Rectangle textRect = new Rectangle(box.Right + 4, valueRect.Y, Math.Max(0, valueRect.Right - box.Right - 4), valueRect.Height);
            base.OnDraw(graphics, textRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
        }
    }

    /// <summary>Shows a DateTime value in the given format.</summary>
    public class PropertyDateTimeLook : PropertyLook
    {
        public PropertyDateTimeLook() : this("g") { }

        public PropertyDateTimeLook(string format) { Format = format; }

        public string Format { get; }

        public override string GetDisplayString(PropertyValue value)
        {
            object current = value.GetValue();
            return current is DateTime ? ((DateTime)current).ToString(Format) : base.GetDisplayString(value);
        }
    }

    /// <summary>A value edited through a mask (the mask is kept for the editor).</summary>
    public class PropertyMaskedEditLook : PropertyLook
    {
        public PropertyMaskedEditLook(string mask) { Mask = mask; }

        public string Mask { get; }
    }

    /// <summary>A text shown over several lines.</summary>
    public class PropertyMultilineEditLook : PropertyLook
    {
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            TextRenderer.DrawText(graphics, drawAnotherString ?? GetDisplayString(propEnum.Property.Value), propEnum.Property.Value.Font,
                valueRect, textColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>A choice shown as the list of its values with the current one marked.</summary>
    public class PropertyRadioButtonLook : PropertyLook
    {
        public override string GetDisplayString(PropertyValue value)
        {
            return "(•) " + base.GetDisplayString(value);
        }
    }

    /// <summary>A value followed by its unit (the row's additional value "unit").</summary>
    public class PropertyUnitLook : PropertyLook
    {
        public override string GetDisplayString(PropertyValue value)
        {
            PropertyValue unit;
            if (value.Owner.AdditionalValues.TryGetValue("unit", out unit))
                return value.DisplayStringWithoutLook + " " + unit.DisplayStringWithoutLook;
            return value.DisplayStringWithoutLook;
        }
    }

    /// <summary>A feel: the kind of in-place editor a row gets ("list", "checkbox", "datetime", ...).</summary>
    public class PropertyFeel
    {
        public PropertyFeel(string name) { Name = name; }

        public string Name { get; }
    }
}
