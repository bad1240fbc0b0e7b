/*
 * Draws a 24-hour bar of 96 quarter-hour cells and fills the cells covered by up to three
 * intervals, each slot in its own color. TimeGlider holds three TimeInterval slots. Every
 * committed change runs SortSpans, which merges overlapping slots and puts empty ones last, and
 * then raises TimeSpanInfoEvent with the non-empty spans. A left press seeds or picks an interval,
 * dragging widens it, and release either commits the drag or restores the snapshot taken at the
 * press. A DataGridView column paints each DayModel value through an off-screen TimeGlider per
 * cell and sets the cell tooltip from the same intervals.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using AdminX.UI.MapPlugIn.Designers;
using Ixdalin.VALMEMEX.Domain;

namespace AdminX.UI.MapPlugIn
{
    /// <summary>
    /// A From–To pair of times of day. Only the constructor and Merge change it, and Merge widens
    /// the object in place, which is why callers that need a snapshot use Clone.
    /// </summary>
    public class TimeInterval : ICloneable
    {
        public TimeInterval(TimeSpan from, TimeSpan to)
        {
            From = @from;
            To = to;
        }

        public TimeInterval() : this(TimeSpan.Zero, TimeSpan.Zero)
        {
        }

        private TimeSpan m_From;
        public TimeSpan From
        {
            get { return m_From; }
            private set { m_From = value; }
        }

        private TimeSpan m_To;
        public TimeSpan To
        {
            get { return m_To; }
            private set { m_To = value; }
        }

        /// <summary>
        /// True only when the spans share some length; spans that merely touch do not overlap.
        /// Example: 1:00–2:00 and 2:00–3:00 give false because the second IsAfter the first (2:00
        /// &gt;= 2:00). An empty interval never overlaps one with non-negative times, since that
        /// one starts at or after the empty interval's zero end.
        /// </summary>
        public bool Overlap(TimeInterval other)
        {
            return !IsBefore(other) && !IsAfter(other);
        }

        /// <summary>
        /// Replaces this interval with the smallest span covering both, even when the two are
        /// apart: 8:00–9:00 merged with 10:00–10:15 becomes 8:00–10:15.
        /// </summary>
        public void Merge(TimeInterval other)
        {
            From = TimeSpan.FromMilliseconds(Math.Min(From.TotalMilliseconds, other.From.TotalMilliseconds));
            To = TimeSpan.FromMilliseconds(Math.Max(To.TotalMilliseconds, other.To.TotalMilliseconds));
        }

        public object Clone()
        {
            return new TimeInterval(From, To);
        }

        public bool IsEmpty
        {
            // Both ends at zero marks an unused slot, so an interval written as 0:00–0:00 can't be
            // told apart from no interval.
            get { return From == TimeSpan.Zero && To == TimeSpan.Zero; }
        }

        /// <summary>
        /// True when this interval starts at or after the other one ends and at or after the other
        /// one starts; when both have From &lt;= To, the first test implies the second.
        /// </summary>
        public bool IsAfter(TimeInterval interval)
        {
            return From >= interval.To && From >= interval.From;
        }

        private bool IsBefore(TimeInterval interval)
        {
            // Mirror of IsAfter: the other interval starts at or after this one ends.
            return interval.IsAfter(this);
        }
    }

    /// <summary>
    /// Grid column whose cells are painted by DataGridViewTimeGliderCell instead of as plain text.
    /// </summary>
    class DataGridViewTimeGliderColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTimeGliderColumn()
        {
            CellTemplate = new DataGridViewTimeGliderCell();
        }
    }

    class DataGridViewTimeGliderCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Each cell instance has its own TimeGlider, used here only as a renderer through Draw.
        /// </summary>
        private readonly TimeGlider m_TimeGlider = new TimeGlider();

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                     DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
                                     DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                     DataGridViewPaintParts paintParts)
        {
            // Background and border are painted only when paintParts asks for them; the bar is
            // drawn whenever the value is a DayModel.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // A value that isn't a DayModel, including null, leaves only background and border,
            // and the tooltip becomes empty.
            DayModel dayModel = value as DayModel;
            if (dayModel != null)
            {
                // Insets the drawing area past the border widths, 2 pixels from the left and 4
                // from the top and bottom, so the bar doesn't touch the grid lines.
                Rectangle valRectangle = cellBounds;
                Rectangle borderWidth = BorderWidths(advancedBorderStyle);

                valRectangle.X += borderWidth.X + 2;
                valRectangle.Y += borderWidth.Y + 4;
                valRectangle.Width -= borderWidth.Width + 4;
                valRectangle.Height -= borderWidth.Height + 8;

                // Loading the three intervals merges and sorts them in the cell's glider. It
                // throws ArgumentException when a start lies after a nonzero stop.
                m_TimeGlider.SetTimeIntervals(
                    dayModel.FirstInterval.StartTime.TimeSpan, dayModel.FirstInterval.StopTime.TimeSpan,
                    dayModel.SecondInterval.StartTime.TimeSpan, dayModel.SecondInterval.StopTime.TimeSpan,
                    dayModel.ThirdInterval.StartTime.TimeSpan, dayModel.ThirdInterval.StopTime.TimeSpan);

                // With paintHours false, Draw uses valRectangle as the whole bar and reserves no
                // room for hour labels.
                m_TimeGlider.Draw(new PaintEventArgs(graphics, valRectangle), false);
            }

            // Set on every paint, so the tooltip follows the current value.
            ToolTipText = GetToolTipText(dayModel);
        }

        /// <summary>
        /// Builds one line per interval whose start isn't 0:00, numbered 1 to 3 in DayModel order,
        /// from the localized TimeModelWizardIntervalToolTipText format. An interval that starts at
        /// 0:00 is left out as if unused. If no line is written, it falls back to the
        /// DayModelCollectionCount format with 0. A null DayModel gives an empty string.
        /// </summary>
        private static string GetToolTipText(DayModel dayModel)
        {
            StringBuilder toolTipText = new StringBuilder();
            if (dayModel != null)
            {
                if (dayModel.FirstInterval.StartTime.TimeSpan != TimeSpan.Zero)
                {
                    toolTipText.AppendFormat(GlobalizedResourceManager.GetString("TimeModelWizardIntervalToolTipText"), 1, dayModel.FirstInterval.StartTime,
                        dayModel.FirstInterval.StopTime);
                }
                if (dayModel.SecondInterval.StartTime.TimeSpan != TimeSpan.Zero)
                {
                    // The newline goes only between entries, never before the first one.
                    if (toolTipText.Length > 0)
                    {
                        toolTipText.Append("\n");
                    }
                    toolTipText.AppendFormat(GlobalizedResourceManager.GetString("TimeModelWizardIntervalToolTipText"), 2, dayModel.SecondInterval.StartTime,
                        dayModel.SecondInterval.StopTime);
                }
                if (dayModel.ThirdInterval.StartTime.TimeSpan != TimeSpan.Zero)
                {
                    if (toolTipText.Length > 0)
                    {
                        toolTipText.Append("\n");
                    }
                    toolTipText.AppendFormat(GlobalizedResourceManager.GetString("TimeModelWizardIntervalToolTipText"), 3, dayModel.ThirdInterval.StartTime,
                        dayModel.ThirdInterval.StopTime);
                }
                if (toolTipText.Length == 0)
                {
                    toolTipText.AppendFormat(GlobalizedResourceManager.GetString("DayModelCollectionCount"), 0);
                }
            }
            return toolTipText.ToString();
        }

    }

    [Designer(typeof(TimeGliderDesigner))]
    [Description("Time glider control, dispalys an image of selected time spans.")]
    public class TimeGlider : Control
    {
        /// <summary>
        /// Indexes positions in the slot array, not particular intervals: after SortSpans, First is
        /// the earliest non-empty interval.
        /// </summary>
        public enum TimeIntervalIndex
        {
            First = 0,
            Second = 1,
            Third = 2
        }

        /// <summary>
        /// Reset runs first because PaintSpan and SortSpans index all three slots.
        /// </summary>
        public TimeGlider()
        {
            Reset();
            InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// When false, mouse events go straight to the base Control handlers and the intervals
        /// can't be edited with the mouse.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowUserInteraction
        {
            get { return _allowUserInteraction; }
            set { _allowUserInteraction = value; }
        }

        public void Reset()
        {
            // Raises no event and requests no repaint, so a caller that needs either has to
            // trigger it separately.
            _intervals = new[] {new TimeInterval(), new TimeInterval(), new TimeInterval()};
        }

        public void SetTimeIntervals(
            TimeSpan from1, TimeSpan to1,
            TimeSpan from2, TimeSpan to2,
            TimeSpan from3, TimeSpan to3)
        {
            // The new array is stored before the check below, so when the check throws, the
            // unchecked intervals stay in place.
            _intervals = new[]
                        {
                            new TimeInterval(from1, to1),
                            new TimeInterval(from2, to2),
                            new TimeInterval(from3, to3)
                        };
            for (int i = 0; i < 3; i++)
            {
                // A To of zero is exempt from the check, so 5:00–0:00 passes; spans are numbered
                // from 1 in the message.
                if (_intervals[i].From > _intervals[i].To && _intervals[i].To != TimeSpan.Zero)
                {
                    throw new ArgumentException(string.Format("'from' time span  bigger than 'to' time span for time span {0}", (i + 1)));
                }
            }
            // TriggerTimeSpanInfo runs SortSpans again, and that second pass finds the slots
            // already in order.
            SortSpans();
            TriggerTimeSpanInfo();
            Invalidate(false);
        }

        /// <summary>
        /// Merges overlapping slots into the lower index, then orders the three slots with three
        /// compare-swaps so non-empty intervals come first, by ascending start.
        /// </summary>
        private void SortSpans()
        {
            TryMerge(0, 1);
            TryMerge(0, 2);
            TryMerge(1, 2);

            // This repeat handles slot 0 growing into slot 1 after it absorbs slot 2. Example:
            // 1:00–3:00, 5:00–7:00, 2:00–6:00 first becomes 1:00–6:00, 5:00–7:00, empty, and only
            // this pass yields 1:00–7:00.
            TryMerge(0, 1);
            // The pairs (0,1), (1,2), (0,1) fully order three items. Example: 9:00–13:00,
            // 1:00–2:00, empty becomes 1:00–2:00, 9:00–13:00, empty.
            CmpSwap(0);
            CmpSwap(1);
            CmpSwap(0);
        }

        private void TryMerge(int i1, int i2)
        {
            // Merge changes slot i1's object in place; the absorbed slot gets a new empty
            // interval.
            if (_intervals[i1].Overlap(_intervals[i2]))
            {
                _intervals[i1].Merge(_intervals[i2]);
                _intervals[i2] = new TimeInterval();
            }
        }

        private void CmpSwap(int i)
        {
            // Swaps when an empty slot sits before a used one, or when both are used and slot i
            // starts at or after slot i+1 ends.
            if ((_intervals[i].IsEmpty && !_intervals[i + 1].IsEmpty) ||
                 (!_intervals[i].IsEmpty && !_intervals[i + 1].IsEmpty && _intervals[i].IsAfter(_intervals[i + 1])))
            {
                TimeInterval temp = _intervals[i];
                _intervals[i] = _intervals[i + 1];
                _intervals[i + 1] = temp;
            }
        }

        /// <summary>
        /// Returns the slot as currently stored; an unused slot comes back as 0:00–0:00.
        /// </summary>
        public void GetTimeInterval(out TimeSpan @from, out TimeSpan to, TimeIntervalIndex intervalIndex)
        {
            @from = _intervals[(int) intervalIndex].From;
            to = _intervals[(int) intervalIndex].To;
        }

        public void DeleteInterval(TimeIntervalIndex intervalIndex)
        {
            // Shifts the later slots down one place. For Third the loop doesn't run, and only slot
            // 2 is cleared.
            for (int i = (int) intervalIndex; i < 2; i++)
            {
                _intervals[i] = _intervals[i + 1];
            }
            _intervals[2] = new TimeInterval();
            TriggerTimeSpanInfo();
            Invalidate(false);
        }

        protected override void InitLayout()
        {
            // The drawing area is recomputed when layout starts and on every resize.
            InitializeTimeSpanData();
            base.InitLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            InitializeTimeSpanData();
            base.OnResize(e);
        }

        private void InitializeTimeSpanData()
        {
            // Leaves 6 pixels on the left and 13 on top for the hour labels. The rectangle ends
            // one pixel short of the right and bottom edges, so DrawRectangle's outline stays
            // inside the control.
            _clipRect.X = 6;
            _clipRect.Y = 13;
            _clipRect.Width = Size.Width - 7;
            _clipRect.Height = Size.Height - 14;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints the frame and all 96 cells with hour labels; base.OnPaint runs last, so Paint
            // subscribers draw on top.
            e.Graphics.DrawRectangle(Pens.Black, _clipRect);
            for (int i = 0; i < 24 * 4; i++)
            {
                PaintSpan(e, i, true);
            }
            base.OnPaint(e);
        }

        public void Draw(PaintEventArgs e, bool paintHours)
        {
            // Replaces _clipRect with e.ClipRectangle. OnPaint and the mouse handlers also read
            // that value until the next layout or resize resets it.
            _clipRect = e.ClipRectangle;
            e.Graphics.DrawRectangle(Pens.Black, _clipRect);
            for (int i = 0; i < 24 * 4; i++)
            {
                PaintSpan(e, i, paintHours);
            }
        }

        /// <summary>
        /// Draws cell tock, 0 to 95. The cell width is the bar width divided by 96, and x is
        /// truncated to whole pixels. Example: a 480-pixel bar at X 6 gives 5-pixel cells, and tock
        /// 8 is 2:00, drawn at x 46 with the label "2".
        /// </summary>
        private void PaintSpan(PaintEventArgs pe, int tock, bool paintHours)
        {
            TimeSpan ts = TimeSpan.FromMinutes(tock*15);
            int i = GetSpanIntersectingTock(tock);
            float width = _clipRect.Width/(24f*4);
            var x = (int) (tock*width + _clipRect.X);
            Rectangle rect = new Rectangle(x, _clipRect.Y, (int) width, _clipRect.Height);
            // Fills with the color of the first slot covering the cell. The fill is one pixel
            // wider than the cell, covering gaps left by rounding x down, and starts one pixel
            // lower so the top outline stays visible.
            if (i >= 0)
            {
                using (Brush br = new SolidBrush(_cols[i]))
                {
                    pe.Graphics.FillRectangle(br, new Rectangle(rect.X, rect.Y + 1, rect.Width + 1, rect.Height - 1));
                }
            }
            // Every fourth cell starts an hour and gets a full-height line; if paintHours is set,
            // the hour number is drawn 5 pixels to its left at the top of the paint area. Other
            // cells get a tick inset 4 pixels at both ends.
            if (ts.Minutes == 0)
            {
                if (paintHours)
                {
                    using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
                    {
                        pe.Graphics.DrawString(ts.Hours.ToString(), font, new SolidBrush(Color.Black),
                                               rect.X - 5,
                                               pe.ClipRectangle.Y);
                    }
                }
                pe.Graphics.DrawLine(Pens.Black, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
            }
            else
            {
                pe.Graphics.DrawLine(Pens.Black, rect.X, rect.Y + 4, rect.X, rect.Y + rect.Height - 4);
            }
        }

        /// <summary>
        /// Returns the lowest slot index covering the cell, or -1 if none does.
        /// </summary>
        private int GetSpanIntersectingTock(int tock)
        {
            int result = -1;
            for (int i = 0; i < 3; i++)
            {
                if (IntersectTock(tock, i))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private bool IntersectTock(int tock, int i)
        {
            // The cell spans tock*15 to (tock+1)*15 minutes, and touching doesn't count, so
            // 8:00–9:00 fills tocks 32 to 35 but not 36.
            TimeSpan tsFrom = TimeSpan.FromMinutes(tock * 15);
            TimeSpan tsTo = TimeSpan.FromMinutes((tock+1) * 15);
            return _intervals[i].Overlap(new TimeInterval(tsFrom, tsTo));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {                            
            if (AllowUserInteraction && e.Button == MouseButtons.Left)
            {
                // Maps x to a cell the same way PaintSpan lays cells out: with 5-pixel cells
                // starting at X 6, a press at x 46 hits tock 8.
                float width = _clipRect.Width / (24f*4);
                int tock = (int) ((e.Location.X - _clipRect.X)/width);
                int intersect = GetSpanIntersectingTock(tock);


                //Save current state, in case if no movement happens
                //to restore it
                _backup = new TimeInterval[3];
                for (int i = 0; i < 3; i++)
                {
                    // Clones are taken because Merge and RecordTockInCurrentSpan change the
                    // interval objects in place.
                    _backup[i] = (TimeInterval)_intervals[i].Clone();
                }

                // A press outside every interval seeds a one-cell interval in the first empty
                // slot. With all three slots in use, _currentlyDrawingInterval stays -1 and the
                // drag does nothing.
                if (intersect == -1)
                {
                    _currentlyDrawingInterval = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        if (_intervals[i].IsEmpty)
                        {
                            _currentlyDrawingInterval = i;                            
                            // Clamped so a press on the frame margin still seeds cell 0 or 95.
                            tock = Math.Min(Math.Max(0, tock), 24 * 4 - 1);
                            _intervals[i] = TimeIntervalFromTock(tock);
                            break;
                        }
                    }
                }
                else
                {
                    // A press on an interval makes it the one being widened; merging a cell
                    // already inside it changes nothing.
                    _currentlyDrawingInterval = intersect;
                    RecordTockInCurrentSpan(tock);
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        private static TimeInterval TimeIntervalFromTock(int tock)
        {
            TimeSpan tsFrom = TimeSpan.FromMinutes(tock*15);
            // The last cell ends at 23:59:59 instead of 24:00, so a dragged interval stops at
            // 23:59:59.
            TimeSpan tsTo = tock == 24*4 - 1 ? new TimeSpan(23, 59, 59) : TimeSpan.FromMinutes(((1 + tock)*15));
            return new TimeInterval(tsFrom, tsTo);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only grows the active interval: dragging from 8:00 to 10:00 gives 8:00–10:15, and
            // moving back doesn't shrink it.
            if (AllowUserInteraction && e.Button == MouseButtons.Left && _currentlyDrawingInterval != -1)
            {
                float width = _clipRect.Width / (24f*4);
                int tock = (int)((e.Location.X - _clipRect.X)/width);
                RecordTockInCurrentSpan(tock);
                Invalidate(false);
                _mouseMoved = true;
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        private void RecordTockInCurrentSpan(int tock)
        {
            // Cells off either end of the bar are ignored, so dragging past an edge leaves the
            // interval at its last in-range extent.
            if (tock >= 0 && tock < 24*4)
            {
                TimeInterval intervalFromTock = TimeIntervalFromTock(tock);
                _intervals[_currentlyDrawingInterval].Merge(intervalFromTock);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (AllowUserInteraction && e.Button == MouseButtons.Left)
            {
                // After a drag, TriggerTimeSpanInfo merges and sorts the slots before reporting
                // them. Without a drag, restoring the snapshot undoes the press, so a plain click
                // doesn't add or change an interval.
                if (_mouseMoved)
                {
                    TriggerTimeSpanInfo();
                    Invalidate(false);
                    _mouseMoved = false;
                }
                else
                {
                    //Restore state
                    _intervals = _backup;
                }
                // Ends the drag, so later moves without a fresh press are ignored.
                _currentlyDrawingInterval = -1;
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Reports the intervals after SortSpans, each with the color of the slot it ends up in, so
        /// an interval's color changes when reordering moves it.
        /// </summary>
        private void  TriggerTimeSpanInfo()
        {
            SortSpans();
            TimeSpanEventArgs e = new TimeSpanEventArgs();
            for (int i = 0; i < 3; i++)
            {
                if (!_intervals[i].IsEmpty)
                {
                    e.AddSpan(_intervals[i].From, _intervals[i].To, _cols[i]);
                }
            }
            if (TimeSpanInfoEvent != null)
            {
                TimeSpanInfoEvent(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();            
            ResumeLayout(false);
        }

        public delegate void TimeSpanInfoEventHandler(object sender, TimeSpanEventArgs e);

        [Description("Occurs when the state changes.")]
        [DisplayName("TimeSpanInfo")]
        public event TimeSpanInfoEventHandler TimeSpanInfoEvent;

        private IContainer components = null;

        /// <summary>
        /// Slot colors by index: blue for slot 0, green for slot 1, red for slot 2. Each reported
        /// span also carries its slot's color.
        /// </summary>
        private readonly Color[] _cols = new[]
                                {
                                    Color.FromArgb(255, Color.Blue),
                                    Color.FromArgb(255, Color.Green),
                                    Color.FromArgb(255, Color.Red)
                                };

        /// <summary>
        /// Snapshot from the last left press, restored on release when no drag happened.
        /// </summary>
        private TimeInterval[] _backup;
        private Rectangle _clipRect;
        /// <summary>
        /// Holds three entries from the constructor on; empty slots are 0:00–0:00 intervals.
        /// </summary>
        private TimeInterval[] _intervals;
        /// <summary>
        /// Index of the slot being widened by the current drag, or -1 when there is none.
        /// </summary>
        private int _currentlyDrawingInterval = -1;
        private bool _mouseMoved;
        private bool _allowUserInteraction = true;

    }
}
