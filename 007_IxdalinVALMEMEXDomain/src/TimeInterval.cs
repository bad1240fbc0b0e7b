/*
 * Holds a start and stop time of day. Only the two-time constructor checks their order; the
 * property setters and Clear assign without any check.
 */
namespace Ixdalin.VALMEMEX.Domain
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;

	public class TimeInterval
	{
		private Time m_StartTime;
		private Time m_StopTime;

		public TimeInterval() : this(new Time(0, 0, 0), new Time(0, 0, 0))
		{
		}

		/// <summary>
		/// Only hour, minute and second are kept, so each DateTime's date and milliseconds are
		/// dropped.
		/// </summary>
		public TimeInterval(DateTime startTime, DateTime stopTime) : this(new Time(startTime.Hour, startTime.Minute, startTime.Second), new Time(stopTime.Hour, stopTime.Minute, stopTime.Second))
		{
		}

		public TimeInterval(Time startTime, Time stopTime)
		{
			// A start of 00:00:00 skips the order check, so the all-zero default is accepted. By
			// contrast, 08:00–08:00 and 09:00–08:00 both throw.
			if (startTime != new Time(0, 0, 0) && startTime >= stopTime)
			{
				throw new InvalidTimeIntervalException { StartTime = startTime, EndTime = stopTime };
			}
			m_StartTime = startTime;
			m_StopTime = stopTime;
		}

		[ReadOnly(true)]
		public Time StartTime
		{
			get { return m_StartTime; }
			set
			{
				m_StartTime = value;
			}
		}

		[ReadOnly(true)]
		public Time StopTime
		{
			get { return m_StopTime; }
			set
			{
				m_StopTime = value;
			}
		}

		[XmlIgnore]
		public bool IsSet
		{
			// False only when both times are 00:00:00, the state produced by Clear and the default
			// constructor.
			get { return m_StartTime != new Time(0, 0, 0) || m_StopTime != new Time(0, 0, 0); }
		}

		[XmlIgnore]
		public TimeSpan Duration
		{
			get { return this.m_StopTime - this.m_StartTime; }
		}

		[XmlIgnore]
		public string DisplayValue
		{
			get { return string.Format("{0} - {1}", this.StartTime, this.StopTime); }
		}

		public void Clear()
		{
			this.m_StartTime = new Time(0, 0, 0);
			this.m_StopTime = new Time(0, 0, 0);
		}

		public override bool Equals(object obj)
		{
			if (obj is TimeInterval)
			{
				TimeInterval ti = obj as TimeInterval;
				return (this.StartTime == ti.StartTime && this.StopTime == ti.StopTime);
			}
			return false;
		}

		public override string ToString()
		{
			return DisplayValue;
		}
	}
}
