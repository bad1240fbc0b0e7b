using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AdminX.UI.MapPlugIn;
using MapPlugIn = AdminX.UI.MapPlugIn;

namespace Ixdalin.VALMEMEX.Domain
{
  /// <summary>
  ///   Implements an user control for the configuration of a day model.
  /// </summary>
  public partial class DayModelControl : IxdalinUserControl
  {
    #region construction / destruction

    /// <summary>
    /// Creates a new instance of DayModelControl.
    /// </summary>
    public DayModelControl()
    {
      InitializeComponent();
      Localize();

      // Subscribed after InitializeComponent so the glider is constructed before the handler is
      // attached; every later glider change flows through OnTimeGliderValuesChanged, which mirrors
      // the glider into the three intervals and the pickers.
      m_TimeGlider.TimeSpanInfoEvent += OnTimeGliderValuesChanged;
    }

    #endregion

    #region properties

    [System.ComponentModel.DefaultValue(true)]
    public bool AllowUserInteraction
    {
      get { return m_TimeGlider.AllowUserInteraction; }
      set
      {
        m_TimeGlider.AllowUserInteraction = value;
        // The pickers and delete buttons follow the glider's interaction flag so that no path can
        // edit the intervals while interaction is off.
        m_FirstIntervalStartTimePicker.Enabled = value;
        m_SecondIntervalStartTimePicker.Enabled = value;
        m_ThirdIntervalStartTimePicker.Enabled = value;
        m_FirstIntervalEndTimePicker.Enabled = value;
        m_SecondIntervalEndTimePicker.Enabled = value;
        m_ThirdIntervalEndTimePicker.Enabled = value;
        // Delete buttons are enabled here regardless of whether their interval is set; the next
        // LoadTimeGliderValues sets them again from IsSet.
        m_FirstIntervalDeleteButton.Enabled = value;
        m_SecondIntervalDeleteButton.Enabled = value;
        m_ThirdIntervalDeleteButton.Enabled = value;
      }
    }

    #endregion

    #region event handling

    /// <summary>
    /// Represents the method that will handle the time interval changed event.
    /// </summary>
    /// <param name="sender">The source of the timeIntervalsChanged event.</param>
    /// <param name="timeIntervals">The list of time interval.s</param>
    public delegate void TimeIntervalsChangedHandler(object sender, List<TimeInterval> timeIntervals);

    /// <summary>
    /// Implements the event that is raised when the time interval has been changed in the user interface.
    /// </summary>
    public event TimeIntervalsChangedHandler TimeIntervalsChanged;

    #endregion

    #region field(s)

    private TimeInterval m_FirstInterval = new TimeInterval();
    private TimeInterval m_SecondInterval = new TimeInterval();
    private TimeInterval m_ThirdInterval = new TimeInterval();

    #endregion

    #region member(s)

    /// <summary>
    /// Localizes text member.
    /// </summary>
    void Localize()
    {
      m_FirstIntervalLabel.Text = GlobalizedResourceManager.GetString("FirstIntervalLabelText");
      m_SecondIntervalLabel.Text = GlobalizedResourceManager.GetString("SecondIntervalLabelText");
      m_ThirdIntervalLabel.Text = GlobalizedResourceManager.GetString("ThirdIntervalLabelText");
      m_FirstIntervalStartTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStartLabelText");
      m_SecondIntervalStartTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStartLabelText");
      m_ThirdIntervalStartTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStartLabelText");
      m_FirstIntervalEndTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStopLabelText");
      m_SecondIntervalEndTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStopLabelText");
      m_ThirdIntervalEndTimeLabel.Text = GlobalizedResourceManager.GetString("IntervalStopLabelText");
    }

    /// <summary>
    /// Sets the day model under configuration.
    /// </summary>
    /// <param name="firstInterval">The first time interval.</param>
    /// <param name="secondInterval">The second time interval.</param>
    /// <param name="thirdInterval">The third time interval.</param>
    public void SetTimeIntervals(TimeInterval firstInterval, TimeInterval secondInterval, TimeInterval thirdInterval)
    {
      // The passed instances are kept by reference, not copied; later edits in the control write
      // into these same objects through StartTime, StopTime and Clear.
      m_FirstInterval = firstInterval;
      m_SecondInterval = secondInterval;
      m_ThirdInterval = thirdInterval;
      m_TimeGlider.Reset();
      // The handler is detached while the glider is loaded so that setting the initial intervals
      // does not raise TimeIntervalsChanged back to the caller that is supplying them.
      m_TimeGlider.TimeSpanInfoEvent -= OnTimeGliderValuesChanged;
      m_TimeGlider.SetTimeIntervals(m_FirstInterval.StartTime.TimeSpan, m_FirstInterval.StopTime.TimeSpan, m_SecondInterval.StartTime.TimeSpan, m_SecondInterval.StopTime.TimeSpan, m_ThirdInterval.StartTime.TimeSpan, m_ThirdInterval.StopTime.TimeSpan);
      m_TimeGlider.TimeSpanInfoEvent += OnTimeGliderValuesChanged;
      // Called explicitly because the glider event was detached during the load, so nothing else
      // would refresh the pickers and delete buttons from the new values.
      LoadTimeGliderValues();
    }

    /// <summary>
    /// Loads the Time Glider values into the time interval controls.
    /// </summary>
    void LoadTimeGliderValues()
    {
      // All picker handlers are detached before the values are written; otherwise each assignment
      // would fire a ValueChanged handler, push the intervals back into the glider and re-enter
      // this method through the glider event.
      m_FirstIntervalStartTimePicker.ValueChanged -= OnFirstIntervalStartTimeChanged;
      m_FirstIntervalEndTimePicker.ValueChanged -= OnFirstIntervalEndTimeChanged;
      m_SecondIntervalStartTimePicker.ValueChanged -= OnSecondIntervalStartTimeChanged;
      m_SecondIntervalEndTimePicker.ValueChanged -= OnSecondIntervalEndTimeChanged;
      m_ThirdIntervalStartTimePicker.ValueChanged -= OnThirdIntervalStartTimeChanged;
      m_ThirdIntervalEndTimePicker.ValueChanged -= OnThirdIntervalEndTimeChanged;
      TimeSpan from = new TimeSpan();
      TimeSpan to = new TimeSpan();
      TimeInterval interval = new TimeInterval();
      m_TimeGlider.GetTimeInterval(out from, out to, TimeGlider.TimeIntervalIndex.First);
      interval = new TimeInterval(new Time(from), new Time(to));
      // The picker value is produced by formatting the Time and parsing it as a DateTime, so
      // Time.ToString must yield a string DateTime.Parse accepts under the current culture, or
      // this throws.
      m_FirstIntervalStartTimePicker.Value = DateTime.Parse(interval.StartTime.ToString());
      m_FirstIntervalEndTimePicker.Value = DateTime.Parse(interval.StopTime.ToString());
      // The delete button is enabled only for an interval that is set, so an empty slot cannot be
      // deleted.
      m_FirstIntervalDeleteButton.Enabled = interval.IsSet && AllowUserInteraction;
      m_TimeGlider.GetTimeInterval(out from, out to, TimeGlider.TimeIntervalIndex.Second);
      interval = new TimeInterval(new Time(from), new Time(to));
      m_SecondIntervalStartTimePicker.Value = DateTime.Parse(interval.StartTime.ToString());
      m_SecondIntervalEndTimePicker.Value = DateTime.Parse(interval.StopTime.ToString());
      m_SecondIntervalDeleteButton.Enabled = interval.IsSet && AllowUserInteraction;
      m_TimeGlider.GetTimeInterval(out from, out to, TimeGlider.TimeIntervalIndex.Third);
      interval = new TimeInterval(new Time(from), new Time(to));
      m_ThirdIntervalStartTimePicker.Value = DateTime.Parse(interval.StartTime.ToString());
      m_ThirdIntervalEndTimePicker.Value = DateTime.Parse(interval.StopTime.ToString());
      m_ThirdIntervalDeleteButton.Enabled = interval.IsSet && AllowUserInteraction;
      // Handlers are reattached only after all six pickers hold the glider values, so the pickers
      // are never seen half updated.
      m_FirstIntervalStartTimePicker.ValueChanged += OnFirstIntervalStartTimeChanged;
      m_FirstIntervalEndTimePicker.ValueChanged += OnFirstIntervalEndTimeChanged;
      m_SecondIntervalStartTimePicker.ValueChanged += OnSecondIntervalStartTimeChanged;
      m_SecondIntervalEndTimePicker.ValueChanged += OnSecondIntervalEndTimeChanged;
      m_ThirdIntervalStartTimePicker.ValueChanged += OnThirdIntervalStartTimeChanged;
      m_ThirdIntervalEndTimePicker.ValueChanged += OnThirdIntervalEndTimeChanged;
    }

    #region event handling

    /// <summary>
    /// Called when the Time Glider values are changed in the Time Glider control.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="TimeSpanEventArgs"/> instance containing the event data.</param>
    void OnTimeGliderValuesChanged(object sender, TimeSpanEventArgs e)
    {
      // The glider reports only the intervals it holds, in order; a slot beyond e.Count is
      // cleared. With e.Count of 1, the second and third intervals are cleared and only the first
      // keeps times.
      if (e.Count > 0)
      {
        m_FirstInterval.StartTime = new Time(e[0].From);
        m_FirstInterval.StopTime = new Time(e[0].To);
      }
      else
      {
        m_FirstInterval.Clear();
      }
      if (e.Count > 1)
      {
        m_SecondInterval.StartTime = new Time(e[1].From);
        m_SecondInterval.StopTime = new Time(e[1].To);
      }
      else
      {
        m_SecondInterval.Clear();
      }
      if (e.Count > 2)
      {
        m_ThirdInterval.StartTime = new Time(e[2].From);
        m_ThirdInterval.StopTime = new Time(e[2].To);
      }
      else
      {
        m_ThirdInterval.Clear();
      }
      // Refreshes the pickers from the glider rather than from the event data, so the displayed
      // values follow whatever order the glider holds.
      LoadTimeGliderValues();
      if (TimeIntervalsChanged != null)
      {
        // A new list is built each time, but it holds the same three interval objects this control
        // keeps and mutates.
        TimeIntervalsChanged(this, new List<TimeInterval>(new TimeInterval[] { m_FirstInterval, m_SecondInterval, m_ThirdInterval }));
      }
    }

    /// <summary>
    /// Called when the delete button is pressed for the first interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnFirstIntervalDeleteButtonClick(object sender, EventArgs e)
    {
        // Deletion goes through the glider, whose change event then refreshes the stored
        // intervals, the pickers and the listeners.
        m_TimeGlider.DeleteInterval(TimeGlider.TimeIntervalIndex.First);
    }

    /// <summary>
    /// Called when the delete button is pressed for the second interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnSecondIntervalDeleteButtonClick(object sender, EventArgs e)
    {
      m_TimeGlider.DeleteInterval(TimeGlider.TimeIntervalIndex.Second);
    }

    /// <summary>
    /// Called when the delete button is pressed for the third interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnThirdIntervalDeleteButtonClick(object sender, EventArgs e)
    {
      m_TimeGlider.DeleteInterval(TimeGlider.TimeIntervalIndex.Third);
    }

    /// <summary>
    /// Called when the start time is changed for the first interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnFirstIntervalStartTimeChanged(object sender, EventArgs e)
    {
      try
      {
        // Both pickers of the row are read, so changing either end builds the whole edited
        // interval; only hours, minutes and seconds are taken, the picker date is ignored.
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_FirstIntervalStartTimePicker.Value.Hour, m_FirstIntervalStartTimePicker.Value.Minute, m_FirstIntervalStartTimePicker.Value.Second), new Time(m_FirstIntervalEndTimePicker.Value.Hour, m_FirstIntervalEndTimePicker.Value.Minute, m_FirstIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(m_SecondInterval.StartTime.TimeSpan, m_SecondInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(m_ThirdInterval.StartTime.TimeSpan, m_ThirdInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if ((!third.IsEmpty) && first.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = third;
          third = temp;
        }
        else if ((!second.IsEmpty) && first.IsAfter(second))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = temp;
        }
        // Passing the sorted set to the glider raises TimeSpanInfoEvent, which updates the stored
        // intervals, the pickers and the listeners; this handler stores nothing itself.
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the end time is changed for the first interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnFirstIntervalEndTimeChanged(object sender, EventArgs e)
    {
      try
      {
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_FirstIntervalStartTimePicker.Value.Hour, m_FirstIntervalStartTimePicker.Value.Minute, m_FirstIntervalStartTimePicker.Value.Second), new Time(m_FirstIntervalEndTimePicker.Value.Hour, m_FirstIntervalEndTimePicker.Value.Minute, m_FirstIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(m_SecondInterval.StartTime.TimeSpan, m_SecondInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(m_ThirdInterval.StartTime.TimeSpan, m_ThirdInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if ((!third.IsEmpty) && first.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = third;
          third = temp;
        }
        else if ((!second.IsEmpty) && first.IsAfter(second))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = temp;
        }
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the start time is changed for the second interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnSecondIntervalStartTimeChanged(object sender, EventArgs e)
    {
      try
      {
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_SecondIntervalStartTimePicker.Value.Hour, m_SecondIntervalStartTimePicker.Value.Minute, m_SecondIntervalStartTimePicker.Value.Second), new Time(m_SecondIntervalEndTimePicker.Value.Hour, m_SecondIntervalEndTimePicker.Value.Minute, m_SecondIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(m_FirstInterval.StartTime.TimeSpan, m_FirstInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(m_ThirdInterval.StartTime.TimeSpan, m_ThirdInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if (first.IsAfter(second))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = temp;
        }
        else if ((!third.IsEmpty) && second.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = second;
          second = third;
          third = temp;
        }
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the end time is changed for the second interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnSecondIntervalEndTimeChanged(object sender, EventArgs e)
    {
      try
      {
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_SecondIntervalStartTimePicker.Value.Hour, m_SecondIntervalStartTimePicker.Value.Minute, m_SecondIntervalStartTimePicker.Value.Second), new Time(m_SecondIntervalEndTimePicker.Value.Hour, m_SecondIntervalEndTimePicker.Value.Minute, m_SecondIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(m_FirstInterval.StartTime.TimeSpan, m_FirstInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(m_ThirdInterval.StartTime.TimeSpan, m_ThirdInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if (first.IsAfter(second))
        {
          MapPlugIn.TimeInterval temp = first;
          first = second;
          second = temp;
        }
        else if ((!third.IsEmpty) && second.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = second;
          second = third;
          third = temp;
        }
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the start time is changed for the third interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnThirdIntervalStartTimeChanged(object sender, EventArgs e)
    {
      try
      {
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_ThirdIntervalStartTimePicker.Value.Hour, m_ThirdIntervalStartTimePicker.Value.Minute, m_ThirdIntervalStartTimePicker.Value.Second), new Time(m_ThirdIntervalEndTimePicker.Value.Hour, m_ThirdIntervalEndTimePicker.Value.Minute, m_ThirdIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(m_FirstInterval.StartTime.TimeSpan, m_FirstInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(m_SecondInterval.StartTime.TimeSpan, m_SecondInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if (first.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = third;
          third = second;
          second = first;
          first = temp;
        }
        else if (second.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = second;
          second = third;
          third = temp;
        }
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the end time is changed for the third interval.
    /// </summary>
    /// <param name="sender">The Sender of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    void OnThirdIntervalEndTimeChanged(object sender, EventArgs e)
    {
      try
      {
        TimeInterval newTimeInterval = new TimeInterval(new Time(m_ThirdIntervalStartTimePicker.Value.Hour, m_ThirdIntervalStartTimePicker.Value.Minute, m_ThirdIntervalStartTimePicker.Value.Second), new Time(m_ThirdIntervalEndTimePicker.Value.Hour, m_ThirdIntervalEndTimePicker.Value.Minute, m_ThirdIntervalEndTimePicker.Value.Second));
        MapPlugIn.TimeInterval first = new MapPlugIn.TimeInterval(m_FirstInterval.StartTime.TimeSpan, m_FirstInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval second = new MapPlugIn.TimeInterval(m_SecondInterval.StartTime.TimeSpan, m_SecondInterval.StopTime.TimeSpan);
        MapPlugIn.TimeInterval third = new MapPlugIn.TimeInterval(newTimeInterval.StartTime.TimeSpan, newTimeInterval.StopTime.TimeSpan);
        // Sort TimeInterval set.
        if (first.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = third;
          third = second;
          second = first;
          first = temp;
        }
        else if (second.IsAfter(third))
        {
          MapPlugIn.TimeInterval temp = second;
          second = third;
          third = temp;
        }
        m_TimeGlider.SetTimeIntervals(first.From, first.To, second.From, second.To, third.From, third.To);
      }
      catch
      {
      }
    }

    #endregion

    #endregion
  }
}
