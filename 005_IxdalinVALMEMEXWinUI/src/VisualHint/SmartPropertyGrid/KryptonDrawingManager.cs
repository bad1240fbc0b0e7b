/*
 * Adapts the grid's drawing manager so that property grid parts are painted through a Krypton
 * palette: buttons, check boxes, radio buttons, category rows, the comment pane, borders and
 * expand signs. Setting Palette builds a chain of inherit-redirect objects for back, border and
 * content styling and recolours the attached grid. Assigning Grid installs the current global
 * palette, and setting PaletteMode swaps in one of the KryptonManager palettes. Each draw override
 * sets the Style on the shared back or border redirect before rendering, and the background calls
 * pass the shared memento in and store the one returned.
 */
namespace VisualHint.SmartPropertyGrid
{
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;


    /// <summary>
    /// 改造DotnetDrawManager配色
    /// </summary>
    public class KryptonDrawingManager : DotnetDrawManager
    {
        /// <summary>
        /// Text format flags combined per call and handed to Win32Calls.DrawText; their names
        /// follow the Win32 DrawText flags.
        /// </summary>
        private const int DT_RIGHT = 0x2;
        private const int DT_VCENTER = 0x4;
        private const int DT_WORDBREAK = 0x10;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOPREFIX = 0x800;
        private const int DT_END_ELLIPSIS = 0x8000;
        private const int DT_RTLREADING = 0x20000;

        /// <summary>
        /// Palette currently in use; a null value makes most draw overrides skip rendering,
        /// although the text and sign methods read it without checking.
        /// </summary>
        private IPalette _palette;
        /// <summary>
        /// Selected mode, starting at Office2007Black; the border colour choice in
        /// DrawCommentsBackground and DrawGridNonClientArea reads this field, not the palette
        /// itself.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.PaletteMode _paletteMode = PaletteMode.Office2007Black;
        private PaletteRedirect _paletteRedirect;
        /// <summary>
        /// Back and border redirects are shared by every draw method, and each method sets their
        /// Style just before use, so a style left over from a previous call only matters if a
        /// method skips that step.
        /// </summary>
        private PaletteBackInheritRedirect _paletteBack;
        private PaletteBorderInheritRedirect _paletteBorder;
        private PaletteContentInheritRedirect _paletteContent;
        /// <summary>
        /// Cache object returned by RenderStandardBack.DrawBack; every background draw passes the
        /// previous one in and keeps the new one, so all background styles share one slot.
        /// </summary>
        private IDisposable _mementoBack;

        /// <summary>
        /// Gets or sets the palette used for show appearance.
        /// </summary>
        [Browsable(false)]
        public IPalette Palette
        {
            get { return _palette; }

            // Replacing the palette rebuilds the whole redirect chain so the back, border and
            // content redirects all read from the new palette; the grid colours are only refreshed
            // when a grid is already attached.
            set
            {
                _palette = value;
                _paletteRedirect = new PaletteRedirect(_palette);
                _paletteBack = new PaletteBackInheritRedirect(_paletteRedirect);
                _paletteBorder = new PaletteBorderInheritRedirect(_paletteRedirect);
                _paletteContent = new PaletteContentInheritRedirect(_paletteRedirect);
                if (Grid != null)
                {
                    // The grid line colour uses the same palette colour as the left column for the
                    // Office2007 and Professional palettes in DrawLeftColumnBackground.
                    this.Grid.GridColor = this._palette.GetBackColor2(PaletteBackStyle.Custom1FormClientArea, PaletteState.Normal);
                    this.Grid.HighlightedTextColor = Color.Black;
                    if (this.Grid.ToolbarVisibility)
                        this.Grid.Toolbar.Renderer = (ToolStripRenderer)this._palette.GetRenderer().RenderToolStrip(this._palette);
                    // The selected colour is converted to HSL so a paler variant can be made for
                    // selection without focus.
                    double h, l, s;
                    Color selBackColor = this._palette.GetBackColor1(PaletteBackStyle.Custom1ControlAlternate,
                        PaletteState.CheckedNormal);
                    ColorUtils.RGBtoHSL(selBackColor, out h, out l, out s);

                    this.Grid.SelectedBackColor = selBackColor;
                    this.Grid.HighlightedTextColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.ButtonList, PaletteState.Normal);
                    // Saturation moves halfway towards 1 while hue and lightness stay the same;
                    // for example s = 0.4 becomes 0.4 + 0.6 / 2 = 0.7.
                    this.Grid.SelectedNotFocusedBackColor = ColorUtils.HSLtoRGB(h, l, s + (1 - s) / 2);
                }
            }
        }

        /// <summary>
        /// Sets or gets the current paletteMode. This will set <see cref="IPalette"/>.
        /// </summary>
        [PropertyValueDisplayedAs(true, new object[] { PaletteMode.Custom, null })]
        public PaletteMode PaletteMode
        {
            get { return _paletteMode; }

            set
            {
                // The mode is stored before the palette is chosen; a mode with no branch below
                // keeps the old palette but still changes the stored mode.
                _paletteMode = value;

                if (_paletteMode == PaletteMode.Office2007Black)
                    Palette = KryptonManager.PaletteOffice2007Black;
                else if (_paletteMode == PaletteMode.Office2007Blue)
                    Palette = KryptonManager.PaletteOffice2007Blue;
                else if (_paletteMode == PaletteMode.Office2007Silver)
                    Palette = KryptonManager.PaletteOffice2007Silver;
                else if (_paletteMode == PaletteMode.ProfessionalOffice2003)
                    Palette = KryptonManager.PaletteProfessionalOffice2003;
                else if (_paletteMode == PaletteMode.Global)
                    Palette = KryptonManager.CurrentGlobalPalette;
                else if (_paletteMode == PaletteMode.ProfessionalSystem)
                    Palette = KryptonManager.PaletteProfessionalSystem;
                else if (_paletteMode == PaletteMode.SparkleBlue)
                    Palette = KryptonManager.PaletteSparkleBlue;
                else if (_paletteMode == PaletteMode.SparkleOrange)
                    Palette = KryptonManager.PaletteSparkleOrange;
                else if (_paletteMode == PaletteMode.SparklePurple)
                    Palette = KryptonManager.PaletteSparklePurple;
                else if (_paletteMode == PaletteMode.Custom)
                    Palette = KryptonManager.CurrentGlobalPalette;
            }
        }

        [Browsable(false)]
        public override bool DrawSelectedStateAsFocusRect
        {
            get { return base.DrawSelectedStateAsFocusRect; }

            set { base.DrawSelectedStateAsFocusRect = value; }
        }

        [Browsable(false)]
        public override PropertyGrid Grid
        {
            get { return base.Grid; }

            // base.Grid is assigned first so that the Palette setter below sees a non-null Grid
            // and applies its colours to this grid; the global palette is used whatever
            // PaletteMode holds.
            set {
                base.Grid = value;

                Palette = KryptonManager.CurrentGlobalPalette;
                if (this.Grid.ToolbarVisibility) {
                    // Clearing BackColor and switching to ManagerRenderMode lets the Krypton tool
                    // strip renderer paint the toolbar background.
                    this.Grid.Toolbar.BackColor = Color.Empty;
                    this.Grid.Toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
                    this.Grid.Toolbar.Renderer = (ToolStripRenderer)Palette.GetRenderer().RenderToolStrip(Palette);
                }
            }
        }

        public KryptonDrawingManager():base()
        { }

        /// <summary>
        /// Button caption colour comes from the palette's standalone button content style in the
        /// normal state.
        /// </summary>
        public override Color GetButtonTextColor()
        {
            return this._palette.GetContentLongTextColor1(PaletteContentStyle.ButtonStandalone, PaletteState.Normal);
        }

        public override void DrawButton(Graphics graphics, Control control, Rectangle buttonRect, bool drawPressed, bool drawHoverEffect, PropertyValue.DrawValueIn drawValueIn)
        {
            // Callers passing DrawValueEvenRTL have already placed the rectangle, so only other
            // callers get the right-to-left mirroring.
            if (drawValueIn != PropertyValue.DrawValueIn.DrawValueEvenRTL)
                buttonRect = Grid.TransformRectIfRTL(buttonRect);

            if (_palette != null)
            {
                _paletteBack.Style = PaletteBackStyle.ButtonStandalone;
                _paletteBorder.Style = PaletteBorderStyle.ButtonStandalone;
                IRenderer renderer = _palette.GetRenderer();
                // Press and hover map to palette states: pressed with hover gives Tracking,
                // pressed or hover alone gives Pressed, and neither gives Normal.
                var state = drawPressed ? (drawHoverEffect ? PaletteState.Tracking : PaletteState.Pressed) : (drawHoverEffect ? PaletteState.Pressed : PaletteState.Normal);
                using (RenderContext context = new RenderContext(control, graphics, buttonRect, renderer))
                {
                    // The background is drawn only when the palette says this style draws a back
                    // in that state, clipped to the border path so it follows the rounded button
                    // shape.
                    if (_paletteBack.GetBackDraw(state) == InheritBool.True)
                    {
                        using (GraphicsPath path = renderer.RenderStandardBorder.GetBackPath(context, buttonRect, _paletteBorder, VisualOrientation.Top, state))
                            _mementoBack = renderer.RenderStandardBack.DrawBack(context, buttonRect, path, _paletteBack, VisualOrientation.Top, state, _mementoBack);
                    }

                    // Border drawing is checked separately, so a style may draw a border with no
                    // back, or the other way round.
                    if (_paletteBorder.GetBorderDraw(state) == InheritBool.True)
                        renderer.RenderStandardBorder.DrawBorder(context, buttonRect, _paletteBorder, VisualOrientation.Top, state);
                }
            }
        }

        /// <summary>
        /// Splits the rectangle into an upper and a lower button, draws each through DrawButton
        /// with its own press and hover state, then centres a small arrow glyph in each half.
        /// </summary>
        public override void DrawUpDownButton(Graphics graphics, Control control, Rectangle buttonRect, ButtonID pushedButton, ButtonID overButton)
        {
            if (_palette != null)
            {
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(control, graphics, buttonRect, renderer))
                {
                    // Half the height, with an extra pixel for odd heights: height 20 gives 10 + 0
                    // = 10, and height 21 gives Math.Round(10.5) = 10 plus 1 = 11.
                    int height = (int)Math.Round((float)buttonRect.Height / 2) + (int)(buttonRect.Height % 2);
                    // The upper half starts at Y = 0, not at buttonRect.Top, so the rectangle is
                    // taken to be in the control's own coordinates.
                    Rectangle rect1 = new Rectangle(buttonRect.Left, 0, buttonRect.Width, height);
                    DrawButton(graphics, control, rect1, pushedButton == ButtonID.UpButton, overButton == ButtonID.UpButton, PropertyValue.DrawValueIn.DrawValueEvenRTL);
                    // Places an 8 by 7 glyph box near the middle of the upper half: with width 15,
                    // X = Left + 15 - 4 - 7 = Left + 4, and with half height 10, Y = 0 + 1 + 1 =
                    // 2.
                    rect1.X = rect1.Right - (rect1.Width - 7) / 2 - 7;
                    rect1.Width = 8;
                    rect1.Y = rect1.Y + (rect1.Height - 7) / 2 + 1;
                    rect1.Height = 7;
                    renderer.RenderGlyph.DrawDropDownButton(context, rect1, _palette, PaletteState.Normal, VisualOrientation.Bottom);
                    // The lower half starts one pixel above the end of the upper half, so the two
                    // buttons share a row of pixels.
                    Rectangle rect2 = new Rectangle(buttonRect.Left, height - 1, buttonRect.Width, height);
                    DrawButton(graphics, control, rect2, pushedButton == ButtonID.DownButton, overButton == ButtonID.DownButton, PropertyValue.DrawValueIn.DrawValueEvenRTL);
                    // The lower glyph is centred from the left edge: width 15 gives X = Left + 4,
                    // the same column as the upper glyph.
                    rect2.X = rect2.X + (rect2.Width - 7) / 2;
                    rect2.Width = 8;
                    rect2.Y = rect2.Y + (rect2.Height - 7) / 2;
                    rect2.Height = 7;
                    renderer.RenderGlyph.DrawDropDownButton(context, rect2, _palette, PaletteState.Normal, VisualOrientation.Top);
                }
            }
        }

        /// <summary>
        /// Uses a calendar-day back style with a plain rectangular path and no border, then draws a
        /// 7 by 7 arrow facing up when drawDown is true, otherwise down.
        /// </summary>
        public override void DrawDropDownButton(Graphics graphics, Control control, bool drawDown, Rectangle buttonRect, bool drawPressed, bool drawHoverEffect, PropertyValue.DrawValueIn drawValueIn)
        {
            if (_palette != null)
            {
                _paletteBack.Style = PaletteBackStyle.ButtonCalendarDay;

                IRenderer renderer = _palette.GetRenderer();

                // Same press and hover to state mapping as DrawButton; here the state is also
                // passed to the glyph so the arrow follows the button state.
                var state = drawPressed ? (drawHoverEffect ? PaletteState.Tracking : PaletteState.Pressed) : (drawHoverEffect ? PaletteState.Pressed : PaletteState.Normal);

                // Shrinks the rectangle by one pixel on each side before any drawing; an 18 by 18
                // rectangle at (0,0) becomes 16 by 16 at (1,1).
                buttonRect.Inflate(-1, -1);
                using (RenderContext context = new RenderContext(control, graphics, buttonRect, renderer))
                {
                    if (_paletteBack.GetBackDraw(state) == InheritBool.True)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddRectangle(buttonRect);
                            _mementoBack = renderer.RenderStandardBack.DrawBack(context, buttonRect, path, _paletteBack, VisualOrientation.Top, state, _mementoBack);
                        }
                    }

                    // Centres the 7 by 7 glyph: with the 16 by 16 rectangle at (1,1), X = 1 + 9 /
                    // 2 = 5 and Y = 5.
                    buttonRect.X = buttonRect.X + (buttonRect.Width - 7) / 2;
                    buttonRect.Width = 7;
                    buttonRect.Y = buttonRect.Y + (buttonRect.Height - 7) / 2;
                    buttonRect.Height = 7;

                    renderer.RenderGlyph.DrawDropDownButton(context, buttonRect, _palette, state, drawDown ? VisualOrientation.Top : VisualOrientation.Bottom);
                }
            }
        }

        public override void DrawCheckBox(System.Drawing.Graphics graphics, Control control, Rectangle buttonRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            if (drawValueIn != PropertyValue.DrawValueIn.DrawValueEvenRTL)
                buttonRect = Grid.TransformRectIfRTL(buttonRect);

            // Skips all work when the box lies wholly outside the clip region of this paint pass.
            if (Rectangle.Intersect(buttonRect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            if (_palette != null)
            {
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(control, graphics, buttonRect, renderer))
                {
                    // A two-state box maps drawChecked to Checked or Unchecked; the indeterminate
                    // look has its own method below.
                    renderer.RenderGlyph.DrawCheckBox(context, buttonRect, _palette, drawEnabled, drawChecked ? CheckState.Checked : CheckState.Unchecked, false, false);
                }
            }
        }

        public override void DrawCheckBoxIndeterminate(Graphics graphics, Control control, Rectangle buttonRect, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            if (drawValueIn != PropertyValue.DrawValueIn.DrawValueEvenRTL)
                buttonRect = Grid.TransformRectIfRTL(buttonRect);

            if (Rectangle.Intersect(buttonRect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            if (_palette != null)
            {
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(control, graphics, buttonRect, renderer))
                {
                    renderer.RenderGlyph.DrawCheckBox(context, buttonRect, _palette, drawEnabled, CheckState.Indeterminate, false, false);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the check box methods: optional RTL mirroring, a clip test,
        /// then the palette's radio glyph.
        /// </summary>
        public override void DrawRadioButton(Graphics graphics, Control control, Rectangle radioRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            if (drawValueIn != PropertyValue.DrawValueIn.DrawValueEvenRTL)
                radioRect = Grid.TransformRectIfRTL(radioRect);

            if (Rectangle.Intersect(radioRect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            if (_palette != null)
            {
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(control, graphics, radioRect, renderer))
                    renderer.RenderGlyph.DrawRadioButton(context, radioRect, _palette, drawEnabled, drawChecked, false, false);
            }
        }

        public override void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            // Only the visible part of the column is filled, which keeps repaint work to the
            // invalidated area.
            rect = Grid.TransformRectIfRTL(rect);
            Rectangle clipRect = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
            if (clipRect.IsEmpty)
                return;

            Color backColor;
            // Reference comparison against the built-in KryptonManager palettes: the Office2007
            // and Professional ones take the form client area colour, and every other palette,
            // such as the Sparkle ones or a custom global palette, takes the ribbon group colour.
            if (_palette == KryptonManager.PaletteOffice2007Black ||
                _palette == KryptonManager.PaletteOffice2007Blue ||
                _palette == KryptonManager.PaletteOffice2007Silver ||
                _palette == KryptonManager.PaletteProfessionalOffice2003 ||
                _palette == KryptonManager.PaletteProfessionalSystem)
            {
                backColor = this._palette.GetBackColor2(PaletteBackStyle.Custom1FormClientArea, PaletteState.Normal);
            }
            else
            {
                backColor = this._palette.GetBackColor2(PaletteBackStyle.Custom1ControlGroupRibbon, PaletteState.Normal);
            }

            using (SolidBrush brush = new SolidBrush(backColor))
                graphics.FillRectangle(brush, clipRect);
        }

        /// <summary>
        /// Paints the category row with the palette's form client area back style in its normal
        /// state; with no palette nothing is drawn.
        /// </summary>
        public override void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            rect = Grid.TransformRectIfRTL(rect);

            if (Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            if (_palette != null)
            {
                _paletteBack.Style = PaletteBackStyle.Custom1FormClientArea;
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(Grid, graphics, rect, renderer))
                {
                    if (_paletteBack.GetBackDraw(PaletteState.Normal) == InheritBool.True)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddRectangle(rect);
                            _mementoBack = renderer.RenderStandardBack.DrawBack(context, rect, path, _paletteBack, VisualOrientation.Top, PaletteState.Normal, _mementoBack);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The textColor argument is replaced by the palette's normal label colour, so the caller's
        /// colour is never used for category names.
        /// </summary>
        public override void DrawCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            // Special code for Category type
            textColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelNormalControl, PaletteState.Normal);
            
            labelRect = Grid.TransformRectIfRTL(labelRect);
            using (Font boldFont = new Font(Grid.Font, FontStyle.Bold))
            {
                // Bit 1 of Grid.EllipsisMode turns on end ellipsis for labels, and right-to-left
                // grids add RTL reading with right alignment.
                Win32Calls.DrawText(graphics,
                        enumSelf.Property.DisplayName, ref labelRect, boldFont,
                        textColor,
                        DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX |
                        ((((int)Grid.EllipsisMode & 1) != 0) ? DT_END_ELLIPSIS : 0) |
                        ((Grid.RightToLeft == RightToLeft.Yes) ? (DT_RTLREADING | DT_RIGHT) : 0));

                // A focus rectangle is drawn around the name only when the manager is set to show
                // selection that way, the property is selected and the grid holds focus.
                if (DrawSelectedStateAsFocusRect && enumSelf.Property.Selected && Grid.GridContainsFocus)
                {
                    Size size = Win32Calls.GetTextExtent(graphics, enumSelf.Property.DisplayName, boldFont);
                    Rectangle r2 = Grid.TransformRectIfRTL(labelRect);
                    // The rectangle is inset one pixel top and bottom, then widened to the text
                    // width plus the global margin, starting half a margin to the left. For
                    // example, with labelRect at X = 100, width 100, margin 6 and text 50 wide, it
                    // starts at X = 96 and is 56 wide; text 120 wide would be clamped to 200 - 96
                    // = 104.
                    r2.Y += 1;
                    r2.Height -= 2;
                    int margin = enumSelf.Property.ParentGrid.GlobalTextMargin;
                    r2.X -= margin / 2 + 1;
                    r2.Width = margin + size.Width;
                    if (r2.Right > labelRect.Right)
                        r2.Width = labelRect.Right - r2.X;
                    r2 = Grid.TransformRectIfRTL(r2);

                    ControlPaint.DrawFocusRectangle(graphics, r2);
                }
            }
        }

        public override void DrawCategoryValue(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator enumSelf)
        {
            // Subcategory values use the bold label colour with the regular grid font, and other
            // categories use the normal label colour with a bold font.
            if (enumSelf.Property is SubCategory)
                textColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelBoldControl, PaletteState.Normal);
            else
                textColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelNormalControl, PaletteState.Normal);

            valueRect = Grid.TransformRectIfRTL(valueRect);
            Font fontToUse;
            if (enumSelf.Property is SubCategory)
                fontToUse = Grid.Font;
            else
                fontToUse = new Font(Grid.Font, FontStyle.Bold);

            // The cast needs enumSelf.Property to be a RootCategory, or an InvalidCastException is
            // thrown. Bit 2 of EllipsisMode controls end ellipsis for values, separately from the
            // label bit.
            Win32Calls.DrawText(graphics,
                ((RootCategory)enumSelf.Property).ValueText, ref valueRect, fontToUse,
                textColor,
                DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX |
                ((((int)Grid.EllipsisMode & 2) != 0) ? DT_END_ELLIPSIS : 0) |
                ((Grid.RightToLeft == RightToLeft.Yes) ? (DT_RTLREADING | DT_RIGHT) : 0));

            // Only the bold font made here is disposed; Grid.Font belongs to the grid and must
            // stay alive.
            if (!(enumSelf.Property is SubCategory))
                fontToUse.Dispose();
        }

        /// <summary>
        /// 绘制子节点文字背景颜色
        /// </summary>
        public override void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
            // Subcategory rows use the control client back style, which sets them apart from the
            // form client area style of top-level categories.
            rect = Grid.TransformRectIfRTL(rect);
            if (Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            if (_palette != null)
            {
                _paletteBack.Style = PaletteBackStyle.Custom1ControlClient;
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(Grid, graphics, rect, renderer))
                {
                    if (this._paletteBack.GetBackDraw(PaletteState.Normal) == InheritBool.True)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddRectangle(rect);
                            this._mementoBack = renderer.RenderStandardBack.DrawBack(context, rect, path, this._paletteBack, VisualOrientation.Top, PaletteState.Normal, _mementoBack);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The textColor argument is replaced by the palette's bold label colour. End ellipsis is
        /// always on here whatever EllipsisMode says, and the regular grid font is used.
        /// </summary>
        public override void DrawSubCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            // Special code for subcategory
            textColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelBoldControl, PaletteState.Normal);

            labelRect = Grid.TransformRectIfRTL(labelRect);
            Property prop = enumSelf.Property;
            string strToDraw = prop.DisplayName;

            Win32Calls.DrawText(graphics,
                strToDraw, ref labelRect, Grid.Font,
                textColor,
                DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX | DT_END_ELLIPSIS |
                ((Grid.RightToLeft == RightToLeft.Yes) ? (DT_RTLREADING | DT_RIGHT) : 0));

            // Same focus rectangle sizing as for category labels, but measured with the regular
            // grid font rather than bold.
            if (DrawSelectedStateAsFocusRect && enumSelf.Property.Selected && Grid.GridContainsFocus)
            {
                Size size = Win32Calls.GetTextExtent(graphics, enumSelf.Property.DisplayName, Grid.Font);
                Rectangle r2 = Grid.TransformRectIfRTL(labelRect);
                r2.Y += 1;
                r2.Height -= 2;
                int margin = enumSelf.Property.ParentGrid.GlobalTextMargin;
                r2.X -= margin / 2 + 1;
                r2.Width = margin + size.Width;
                if (r2.Right > labelRect.Right)
                    r2.Width = labelRect.Right - r2.X;
                r2 = Grid.TransformRectIfRTL(r2);

                ControlPaint.DrawFocusRectangle(graphics, r2);
            }
        }

        public override void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            if (_palette != null)
            {
                IRenderer renderer = _palette.GetRenderer();
                
                // The comment pane background uses the ribbon group style, matching the left
                // column for palettes outside the built-in Office2007 and Professional set.
                using (RenderContext context = new RenderContext(Grid, graphics, commentRect, renderer))
                {
                    _paletteBack.Style = PaletteBackStyle.Custom1ControlGroupRibbon;

                    if (_paletteBack.GetBackDraw(PaletteState.Normal) == InheritBool.True)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddRectangle(commentRect);
                            _mementoBack = renderer.RenderStandardBack.DrawBack(context, commentRect, path, _paletteBack, VisualOrientation.Top, PaletteState.Normal, _mementoBack);
                        }
                    }
                }
            }

            // GDI+ DrawRectangle covers Width + 1 by Height + 1 pixels, so the rectangle is shrunk
            // by one to keep the right and bottom edges inside the area.
            commentRect.Width -= 1;
            commentRect.Height -= 1;

            // The border is drawn even with no palette. The two Professional modes get a black pen
            // made here and disposed, and the others use the shared GrayText system pen, which
            // must not be disposed.
            if ((PaletteMode == PaletteMode.ProfessionalOffice2003) || (PaletteMode == PaletteMode.ProfessionalSystem))
            {
                using (Pen pen = new Pen(Color.Black))
                    graphics.DrawRectangle(pen, commentRect);
            }
            else
            {
                graphics.DrawRectangle(System.Drawing.SystemPens.GrayText, commentRect);
            }
        }

        public override void DrawCommentText(Graphics graphics, Rectangle rect, PropertyVisibleDeepEnumerator enumerator)
        {
            // One colour from the panel label style serves both the bold title and the comment
            // body.
            Font baseFont = Grid.Font;
            Color clrFont = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelNormalPanel, PaletteState.Normal);

            using (Font boldFont = new Font(baseFont, FontStyle.Bold))
            {
                // The title is a single line drawn at the top of the rectangle with no vertical
                // centring, so the comment can follow directly below it.
                Win32Calls.DrawText(graphics,
                    enumerator.Property.DisplayName, ref rect, boldFont,
                    clrFont,
                    DT_SINGLELINE | DT_NOPREFIX |
                    ((Grid.RightToLeft == RightToLeft.Yes) ? (DT_RTLREADING | DT_RIGHT) : 0));

                // Moves the area down by the measured title height plus a 3-pixel gap; a 15-pixel
                // title gives Y += 18 and Height -= 18.
                Size size = Win32Calls.GetTextExtent(graphics, enumerator.Property.DisplayName, boldFont);
                rect.Y += size.Height + 3;
                rect.Height -= size.Height + 3;
            }

            {
                string comment = enumerator.Property.Comment;

                // The comment wraps on word breaks within what is left of the rectangle, using the
                // regular grid font.
                Win32Calls.DrawText(graphics,
                    comment, ref rect, baseFont,
                    clrFont,
                    DT_NOPREFIX | DT_WORDBREAK |
                    ((Grid.RightToLeft == RightToLeft.Yes) ? (DT_RTLREADING | DT_RIGHT) : 0));
            }
        }

        /// <summary>
        /// Draws the one-pixel outer border with the same pen choice and size adjustment as the
        /// comment pane border.
        /// </summary>
        public override void DrawGridNonClientArea(Graphics graphics, Rectangle rect)
        {
            rect.Width -= 1;
            rect.Height -= 1;

            if ((PaletteMode == PaletteMode.ProfessionalOffice2003) || (PaletteMode == PaletteMode.ProfessionalSystem))
            {
                using (Pen pen = new Pen(Color.Black))
                    graphics.DrawRectangle(pen, rect);
            }
            else
                graphics.DrawRectangle(System.Drawing.SystemPens.GrayText, rect);
        }

        /// <summary>
        /// With a palette, the gap between grid and comments is drawn as a low-profile horizontal
        /// separator; without one, the base drawing manager paints it.
        /// </summary>
        public override void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            if (_palette != null)
            {
                _paletteBack.Style = PaletteBackStyle.SeparatorLowProfile;
                _paletteBorder.Style = PaletteBorderStyle.SeparatorLowProfile;
                IRenderer renderer = _palette.GetRenderer();
                using (RenderContext context = new RenderContext(Grid, graphics, rect, renderer))
                    renderer.RenderGlyph.DrawSeparator(context, rect, _paletteBack, _paletteBorder, Orientation.Horizontal, PaletteState.Normal, false);
            }
            else
                base.DrawCommentsGap(graphics, rect);
        }

        public override void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Property prop = propEnum.Property;
            // The sign rectangle comes from the property itself, then is mirrored for
            // right-to-left grids before the clip test.
            Rectangle r = prop.GetSignRect(itemRect, propEnum);
            r = Grid.TransformRectIfRTL(r);

            if (Rectangle.Intersect(r, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                return;

            Color penColor;
            // Colour priority: subcategories take the bold label colour, other categories the
            // normal label colour, a selected row with focus or an active in-place control the
            // grid's highlighted text colour, and all other rows the property's ForeColor.
            if (prop is SubCategory)
                penColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelBoldControl, PaletteState.Normal);
            else if (prop is RootCategory)
                penColor = this._palette.GetContentLongTextColor1(PaletteContentStyle.LabelNormalControl, PaletteState.Normal);
            else if (prop.Selected && (Grid.GridContainsFocus || propEnum.Property.InPlaceCtrlInAction != null))
            {
                if ((!DrawSelectedStateAsFocusRect) || !(propEnum.Property is SubCategory))
                    penColor = Grid.HighlightedTextColor;
                else
                    penColor = prop.ForeColor;
            }
            else
                penColor = prop.ForeColor;

            using (Pen pen = new Pen(penColor))
            {
                graphics.DrawRectangle(pen, r);

                // Draws a box with a 5-pixel horizontal bar through its centre, adding the
                // vertical bar only when collapsed. A 9 by 9 box at (10,10) has its centre at
                // (14,14), so the bar runs from X 12 to 16.
                Point ptCenter = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                graphics.DrawLine(pen, ptCenter.X - 2, ptCenter.Y, ptCenter.X + 2, ptCenter.Y);
                if (!prop.Expanded)
                    graphics.DrawLine(pen, ptCenter.X, ptCenter.Y - 2, ptCenter.X, ptCenter.Y + 2);
            }
        }
    }
}
