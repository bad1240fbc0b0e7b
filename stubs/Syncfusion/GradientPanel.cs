// Stand-in for Syncfusion's GradientPanel: a Windows Forms panel that paints its BrushInfo background
// and a 3D border on the sides it is given.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GradientPanel : Panel, ISupportInitialize
    {
        private BrushInfo m_BackgroundColor;

        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public BrushInfo BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; Invalidate(); }
        }

        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Etched;

        public Border3DSide BorderSides { get; set; } = Border3DSide.All;

        /// <summary>
        /// BorderColor is only stored and never used in painting here, unlike Syncfusion's panel,
        /// which draws its border in this colour.
        /// </summary>
        public Color BorderColor { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (m_BackgroundColor == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            Rectangle inside = ClientRectangle;
            if (BorderStyle == BorderStyle.None && BorderSides != 0)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle, BorderSides);
                inside = Rectangle.FromLTRB(
                    inside.Left + ((BorderSides & Border3DSide.Left) != 0 ? 2 : 0),
                    inside.Top + ((BorderSides & Border3DSide.Top) != 0 ? 2 : 0),
                    inside.Right - ((BorderSides & Border3DSide.Right) != 0 ? 2 : 0),
                    inside.Bottom - ((BorderSides & Border3DSide.Bottom) != 0 ? 2 : 0));
            }
            m_BackgroundColor.Fill(e.Graphics, inside);
        }
    }
}
