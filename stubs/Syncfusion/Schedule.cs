// Stand-in for Syncfusion's schedule control (ScheduleControl with an array-list data provider): a
// small Windows Forms replacement written from this program's callers. It draws the calendar's
// selected dates (one column a day for up to a week, else a month grid of weeks) with the provider's
// appointments listed in each day, and raises ScheduleAppointmentClick for a click and the host's
// CellDoubleClick for a double-click; GetItemAtPoint finds the appointment under a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Schedule;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms
{
    /// <summary>A control that can hold back its painting while it is being changed.</summary>
    public class ScrollControl : Control
    {
        private int m_UpdateCount;

        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0 && --m_UpdateCount == 0)
                Invalidate();
        }

        protected bool Updating { get { return m_UpdateCount > 0; } }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridControlBase : ScrollControl
    {
        public event GridCellClickEventHandler CellDoubleClick;

        protected void OnCellDoubleClick(GridCellClickEventArgs e)
        {
            CellDoubleClick?.Invoke(this, e);
        }
    }
}

namespace Syncfusion.Schedule
{
    public enum SaveOnCloseBehavior
    {
        Ask,
        Save,
        DoNotSave
    }

    public enum CalendarNavigationPanelPosition
    {
        Left,
        Right
    }

    public enum ItemHitType
    {
        None,
        Cell,
        Item
    }

    public interface IScheduleAppointment
    {
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        string Subject { get; set; }
        bool AllDay { get; set; }
        int LabelValue { get; set; }
        object Tag { get; set; }
    }

    public class ScheduleAppointment : IScheduleAppointment
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public bool AllDay { get; set; }
        public int LabelValue { get; set; }
        public object Tag { get; set; }
    }

    public class ArrayListAppointment : ScheduleAppointment
    {
    }

    public interface IScheduleDataProvider
    {
        SaveOnCloseBehavior SaveOnCloseBehaviorAction { get; set; }
        void AddItem(IScheduleAppointment item);
        IList<IScheduleAppointment> GetSchedule(DateTime day);
    }

    /// <summary>Keeps the appointments in a list.</summary>
    public class ArrayListDataProvider : IScheduleDataProvider
    {
        public ArrayList MasterList { get; } = new ArrayList();
        public SaveOnCloseBehavior SaveOnCloseBehaviorAction { get; set; }

        public void AddItem(IScheduleAppointment item)
        {
            MasterList.Add(item);
        }

        public IList<IScheduleAppointment> GetSchedule(DateTime day)
        {
            return MasterList.Cast<IScheduleAppointment>()
                .Where(a => a.StartTime.Date <= day.Date && a.EndTime.Date >= day.Date)
                .OrderBy(a => a.AllDay ? 0 : 1).ThenBy(a => a.StartTime).ToList();
        }
    }
}

namespace Syncfusion.Windows.Forms.Schedule
{
    public enum ScheduleViewType
    {
        Day,
        Week,
        WorkWeek,
        Month,
        Custom
    }

    public class ScheduleAppointmentClickEventArgs : CancelEventArgs
    {
        public ScheduleAppointmentClickEventArgs(ScheduleViewType type, IScheduleAppointment item, DateTime clickDateTime, MouseEventArgs mouse)
        {
            Type = type;
            Item = item;
            ClickDateTime = clickDateTime;
            MouseEventArgs = mouse;
        }

        public ScheduleViewType Type { get; }
        public IScheduleAppointment Item { get; }
        public DateTime ClickDateTime { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }

    public delegate void ScheduleAppointmentClickEventHandler(object sender, ScheduleAppointmentClickEventArgs e);

    public class ScheduleAppearance
    {
        public string AllDayItemFormat { get; set; } = "[subject]";
        public string DayItemFormat { get; set; } = "[starttime] [subject]";
        public string WeekMonthItemFormat { get; set; } = "[starttime] [subject]";
        public DayOfWeek MonthCalendarStartDayOfWeek { get; set; }
        /// <summary>
        /// WeekCalendarStartDayOfWeek is only stored, because the grid reads only
        /// MonthCalendarStartDayOfWeek; in Syncfusion it sets the first day of the week view.
        /// </summary>
        public DayOfWeek WeekCalendarStartDayOfWeek { get; set; }
        public bool MonthShowFullWeek { get; set; }
        public bool Hours24 { get; set; }
        /// <summary>
        /// VisualStyle is only stored and does not change the drawing, unlike Syncfusion, where it
        /// restyles the schedule grid.
        /// </summary>
        public GridVisualStyles VisualStyle { get; set; }
    }

    /// <summary>The dates the schedule shows.</summary>
    public class SelectedDatesCollection : List<DateTime>
    {
        internal event EventHandler Changed;
        private int m_UpdateCount;

        public void BeginUpdate() { m_UpdateCount++; }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0 && --m_UpdateCount == 0)
                Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ScheduleCalendar
    {
        public SelectedDatesCollection SelectedDates { get; } = new SelectedDatesCollection();
    }

    /// <summary>The drawing surface of the schedule: day cells with their appointments.</summary>
    public class ScheduleGrid : GridControlBase
    {
        private static readonly Color[] LabelColors = { Color.White, Color.LightCoral, Color.LightSkyBlue, Color.LightGreen, Color.LightGray, Color.Wheat, Color.Khaki, Color.Plum, Color.PaleTurquoise, Color.MistyRose, Color.LightYellow };
        private readonly ScheduleControl m_Owner;
        private readonly List<Tuple<Rectangle, DateTime, int, int>> m_Cells = new List<Tuple<Rectangle, DateTime, int, int>>();
        private readonly List<Tuple<Rectangle, IScheduleAppointment>> m_Items = new List<Tuple<Rectangle, IScheduleAppointment>>();

        internal ScheduleGrid(ScheduleControl owner)
        {
            m_Owner = owner;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Window;
        }

        private List<DateTime> Days()
        {
            List<DateTime> days = m_Owner.Calendar.SelectedDates.Select(d => d.Date).Distinct().OrderBy(d => d).ToList();
            if (days.Count > 7 && m_Owner.Appearance.MonthShowFullWeek)
            {
                DateTime first = days[0];
                while (first.DayOfWeek != m_Owner.Appearance.MonthCalendarStartDayOfWeek)
                    first = first.AddDays(-1);
                DateTime last = days[days.Count - 1];
                while (last.AddDays(1).DayOfWeek != m_Owner.Appearance.MonthCalendarStartDayOfWeek)
                    last = last.AddDays(1);
                days = Enumerable.Range(0, (last - first).Days + 1).Select(i => first.AddDays(i)).ToList();
            }
            return days;
        }

        private string Format(IScheduleAppointment a, bool dayView)
        {
            string format = a.AllDay ? m_Owner.Appearance.AllDayItemFormat : dayView ? m_Owner.Appearance.DayItemFormat : m_Owner.Appearance.WeekMonthItemFormat;
            string time = m_Owner.Appearance.Hours24 ? "HH:mm" : "h:mm tt";
            return (format ?? "[subject]").Replace("[subject]", a.Subject).Replace("[starttime]", a.StartTime.ToString(time)).Replace("[endtime]", a.EndTime.ToString(time));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Updating)
                return;
            e.Graphics.Clear(BackColor);
            m_Cells.Clear();
            m_Items.Clear();
            List<DateTime> days = Days();
            if (days.Count == 0)
                return;
            int columns = Math.Min(7, days.Count);
            int rows = (days.Count + columns - 1) / columns;
            int cellWidth = Math.Max(1, ClientSize.Width / columns);
            int cellHeight = Math.Max(1, ClientSize.Height / rows);
            int lineHeight = Font.Height + 2;
            IScheduleDataProvider data = m_Owner.DataSource;
            for (int i = 0; i < days.Count; i++)
            {
                int row = i / columns;
                int col = i % columns;
                var cell = new Rectangle(col * cellWidth, row * cellHeight, cellWidth, cellHeight);
                m_Cells.Add(Tuple.Create(cell, days[i], row + 1, col + 1));
                bool inSelection = m_Owner.Calendar.SelectedDates.Contains(days[i]);
                using (var back = new SolidBrush(inSelection ? BackColor : SystemColors.Control))
                    e.Graphics.FillRectangle(back, cell);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                string header = columns < 7 || rows == 1 ? days[i].ToString("ddd d MMM", m_Owner.Culture) : days[i].Day.ToString();
                TextRenderer.DrawText(e.Graphics, header, Font, new Rectangle(cell.X + 2, cell.Y + 1, cell.Width - 4, lineHeight), ForeColor, TextFormatFlags.Left);
                if (data == null)
                    continue;
                int y = cell.Y + lineHeight + 1;
                foreach (IScheduleAppointment a in data.GetSchedule(days[i]))
                {
                    if (y + lineHeight > cell.Bottom)
                        break;
                    var r = new Rectangle(cell.X + 2, y, cell.Width - 4, lineHeight);
                    using (var brush = new SolidBrush(LabelColors[Math.Abs(a.LabelValue) % LabelColors.Length]))
                        e.Graphics.FillRectangle(brush, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Format(a, columns < 7), Font, r, Color.Black, TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
                    m_Items.Add(Tuple.Create(r, a));
                    y += lineHeight + 1;
                }
            }
        }

        internal IScheduleAppointment ItemAt(Point p, out ItemHitType hitType)
        {
            var hit = m_Items.FirstOrDefault(t => t.Item1.Contains(p));
            if (hit != null)
            {
                hitType = ItemHitType.Item;
                return hit.Item2;
            }
            hitType = m_Cells.Any(c => c.Item1.Contains(p)) ? ItemHitType.Cell : ItemHitType.None;
            return null;
        }

        private Tuple<Rectangle, DateTime, int, int> CellAt(Point p)
        {
            return m_Cells.FirstOrDefault(c => c.Item1.Contains(p));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var cell = CellAt(e.Location);
            if (cell == null)
                return;
            ItemHitType hit;
            IScheduleAppointment item = ItemAt(e.Location, out hit);
            if (e.Button == MouseButtons.Right)
            {
                m_Owner.ShowContextMenu(this, e.Location);
                return;
            }
            m_Owner.RaiseAppointmentClick(new ScheduleAppointmentClickEventArgs(m_Owner.ScheduleType, item, cell.Item2, e));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var cell = CellAt(e.Location);
            OnCellDoubleClick(new GridCellClickEventArgs(cell?.Item3 ?? 0, cell?.Item4 ?? 0, e));
        }
    }

    public class ScheduleControl : UserControl
    {
        private readonly ScheduleGrid m_Grid;
        private IScheduleDataProvider m_DataSource;

        public event ScheduleAppointmentClickEventHandler ScheduleAppointmentClick;
        public event CancelEventHandler SetupContextMenu;

        public ScheduleControl()
        {
            m_Grid = new ScheduleGrid(this) { Dock = DockStyle.Fill };
            Controls.Add(m_Grid);
            Controls.Add(NavigationPanel);
            Controls.Add(CaptionPanel);
            Calendar.SelectedDates.Changed += delegate { m_Grid.Invalidate(); };
        }

        public Panel CaptionPanel { get; } = new Panel { Dock = DockStyle.Top, Height = 24 };
        public Panel NavigationPanel { get; } = new Panel { Dock = DockStyle.Left, Width = 160 };
        public ScheduleAppearance Appearance { get; } = new ScheduleAppearance();
        public ScheduleCalendar Calendar { get; } = new ScheduleCalendar();
        /// <summary>
        /// ScheduleType is only stored and passed into click arguments, because the grid picks its
        /// layout from the number of selected dates; in Syncfusion it switches between the day,
        /// week and month views.
        /// </summary>
        public ScheduleViewType ScheduleType { get; set; } = ScheduleViewType.Month;
        /// <summary>
        /// AllowAdjustAppointmentsWithMouse is only stored, so appointments cannot be dragged or
        /// resized, unlike Syncfusion, where this lets the mouse move and resize them.
        /// </summary>
        public bool AllowAdjustAppointmentsWithMouse { get; set; }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool NavigationPanelFillWithCalendar { get; set; }
        /// <summary>
        /// NavigationPanelPosition is ignored, and the navigation panel stays docked on the left,
        /// unlike Syncfusion, where Right places it on the right side.
        /// </summary>
        public CalendarNavigationPanelPosition NavigationPanelPosition { get; set; }
        /// <summary>
        /// ShowRoundedCorners is only stored, and appointments are always drawn as square
        /// rectangles, unlike Syncfusion, where it rounds their corners.
        /// </summary>
        public bool ShowRoundedCorners { get; set; }

        public IScheduleDataProvider DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; m_Grid.Invalidate(); }
        }

        public Control GetScheduleHost()
        {
            return m_Grid;
        }

        public IScheduleAppointment GetItemAtPoint(Point point, out ItemHitType hitType)
        {
            return m_Grid.ItemAt(point, out hitType);
        }

        internal void RaiseAppointmentClick(ScheduleAppointmentClickEventArgs e)
        {
            ScheduleAppointmentClick?.Invoke(this, e);
        }

        /// <summary>SetupContextMenu lets the program replace the menu (or cancel the built-in one) before it shows.</summary>
        internal void ShowContextMenu(Control at, Point location)
        {
            var e = new CancelEventArgs();
            SetupContextMenu?.Invoke(this, e);
            if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0)
                ContextMenuStrip.Show(at, location);
        }
    }
}
