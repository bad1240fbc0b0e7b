// Stand-in for Syncfusion's advanced buttons and check boxes: plain Windows Forms buttons that keep
// the look-only settings (appearance, theme, shadows) as values.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum ButtonAppearance
    {
        Classic,
        Standard,
        Office2007,
        Metro
    }

    public class ButtonAdv : Button
    {
        public ButtonAppearance Appearance { get; set; }
        public Size BeforeTouchSize { get; set; }
        public bool IsBackStageButton { get; set; }
        public Syncfusion.Windows.Forms.Tools.ButtonTypes ButtonType { get; set; }
        public bool UseVisualStyle { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public enum ButtonTypes
    {
        Command,
        Flat,
        Browse,
        Calculator,
        Calendar,
        Check,
        Down,
        Left,
        Right,
        Redo,
        Undo,
        Up
    }

    public class CheckBoxAdv : CheckBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public bool ThemesEnabled { get; set; }
        public bool AutoHeight { get; set; }
        public Size ImageCheckBoxSize { get; set; }
        public Color HotBorderColor { get; set; }
        public Point ShadowOffset { get; set; }
        public Color ShadowColor { get; set; }
        public Color GradientStart { get; set; }
        public Color GradientEnd { get; set; }
        public Color BorderColor { get; set; }
        public Color MetroColor { get; set; }
        public Size BeforeTouchSize { get; set; }

        public ContentAlignment TextContentAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }

    public class RadioButtonAdv : RadioButton, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public bool ThemesEnabled { get; set; }
        public bool AutoHeight { get; set; }
        public Size ImageCheckBoxSize { get; set; }
        public Color HotBorderColor { get; set; }
        public Point ShadowOffset { get; set; }
        public Color ShadowColor { get; set; }
        public Color GradientStart { get; set; }
        public Color GradientEnd { get; set; }
        public Color BorderColor { get; set; }

        /// <summary>Raised with CheckedChanged.</summary>
        public event EventHandler CheckChanged
        {
            add { CheckedChanged += value; }
            remove { CheckedChanged -= value; }
        }
    }
}
