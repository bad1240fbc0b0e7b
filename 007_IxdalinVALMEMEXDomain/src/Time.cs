/*
 * Holds a time of day as hour, minute and second, kept within 0-23 and 0-59. Every public
 * constructor ends in the string parser, which throws ArgumentException on out-of-range or
 * malformed input, and each property setter applies the same bounds. Ordering compares total
 * seconds since midnight, and equality compares the fields one by one. Subtraction and AddSeconds
 * wrap around midnight and drop the day.
 */
using System;
using System.Reflection;
using System.Text;
using log4net;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Domain
{
    public class Time : IComparable
    {
        private int m_Hour;
        private int m_Minute;
        private int m_Second;

        /// <summary>
        /// Do not use
        /// </summary>
        protected Time()
        {
        }

        /// <summary>
        /// Only the Hours, Minutes and Seconds components are used, so days are dropped. For
        /// example, 1.02:03:04 becomes 02:03:04. A negative span has negative components, which the
        /// parser rejects.
        /// </summary>
        public Time(TimeSpan timeSpan)
            : this(timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds)
        {
        }

        /// <summary>
        /// Formats the parts as text and parses them back, so the range checks live in one place.
        /// For example, (7, 5, 0) becomes "7:5:0", which is accepted.
        /// </summary>
        public Time(int hour, int minute, int second)
            : this(string.Format("{0}:{1}:{2}", hour, minute, second))
        {
        }

        public Time(string time)
        {
            // Exactly three colon-separated integers are required. "12:30" and "24:00:00" both
            // throw, and a null string throws NullReferenceException at Split.
            string[] parts = time.Split(':');
            int hour = 0, minute = 0, second = 0;

            if (parts.Length != 3 || !int.TryParse(parts[0], out hour) || hour > 23 || hour < 0 ||
                !int.TryParse(parts[1], out minute) || minute < 0 || minute > 59 ||
                !int.TryParse(parts[2], out second) || second < 0 || second > 59)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error(string.Format("Invalid Time passed to Constructor ({0})", time));
                }
                throw new ArgumentException(GlobalizedResourceManager.GetString("InvalidTimeException"));
            }
            else
            {
                m_Hour = hour;
                m_Minute = minute;
                m_Second = second;
            }
        }

        #region Properties

        public int Hour
        {
            get
            {
                return m_Hour;
            }
            set
            {
                if (value < 0 || value > 23)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(string.Format("Invalid Hour ({0}", value));
                    }
                    throw new ArgumentException(GlobalizedResourceManager.GetString("InvalidHourException"));
                }
                else
                {
                    m_Hour = value;
                }
            }
        }

        public int Minute
        {
            get
            {
                return m_Minute;
            }
            set
            {
                if (value < 0 || value > 59)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(string.Format("Invalid Minute ({0}", value));
                    }
                    throw new ArgumentException(GlobalizedResourceManager.GetString("InvalidMinuteException"));
                }
                else
                {
                    m_Minute = value;
                }
            }
        }

        public int Second
        {
            get
            {
                return m_Second;
            }
            set
            {
                if (value < 0 || value > 59)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(string.Format("Invalid Second ({0}", value));
                    }
                    throw new ArgumentException(GlobalizedResourceManager.GetString("InvalidSecondException"));
                }
                else
                {
                    m_Second = value;
                }
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                return new TimeSpan(Hour, Minute, Second);
            }
        }
        #endregion

        #region Operators
        public static TimeSpan operator -(Time lhs, Time rhs)
        {
            // A left side earlier than the right is treated as the next day, so the result is
            // never negative. For example, 01:00:00 minus 23:00:00 compares 2 Jan 01:00 with 1 Jan
            // 23:00 and gives 02:00:00. Equal times give zero.
            DateTime lhsDate;

            if (lhs < rhs)
            {
                lhsDate = new DateTime(2000, 1, 2, lhs.Hour, lhs.Minute, lhs.Second);
            }
            else
            {
                lhsDate = new DateTime(2000, 1, 1, lhs.Hour, lhs.Minute, lhs.Second);
            }

            DateTime rhsDate = new DateTime(2000, 1, 1, rhs.Hour, rhs.Minute, rhs.Second);

            return (lhsDate - rhsDate);
        }

        public static bool operator ==(Time lhs, Time rhs)
        {
            // The call is made on lhs, so a null left operand throws NullReferenceException. A
            // null right operand just compares unequal.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Time lhs, Time rhs)
        {
            return !lhs.Equals(rhs);
        }

        public static bool operator >(Time lhs, Time rhs)
        {
            return (lhs.CompareTo(rhs) > 0);
        }

        public static bool operator <(Time lhs, Time rhs)
        {
            return (lhs.CompareTo(rhs) < 0);
        }

        public static bool operator >=(Time lhs, Time rhs)
        {
            return (lhs.CompareTo(rhs) >= 0);
        }

        public static bool operator <=(Time lhs, Time rhs)
        {
            return (lhs.CompareTo(rhs) <= 0);
        }
        #endregion
        #region operator overrides

        public override bool Equals(object obj)
        {
            if (obj is Time)
            {
                Time t = obj as Time;
                return (Hour == t.Hour && Minute == t.Minute && Second == t.Second);
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return string.Format("{0:00}:{1:00}:{2:00}", m_Hour, m_Minute, m_Second);
        }
        #endregion

        public Time AddSeconds(double seconds)
        {
            // The date part absorbs overflow and is then discarded, so the result wraps past
            // midnight. For example, 23:59:30 plus 45 gives 00:00:15, and 00:00:10 minus 20 gives
            // 23:59:50.
            DateTime dateTime = new DateTime(2000, 1, 1, Hour, Minute, Second);
            dateTime = dateTime.AddSeconds(seconds);
            return new Time(dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is Time)
            {
                // Compares seconds since midnight. For example, 01:02:03 is 3723 and 00:59:59 is
                // 3599, so the first is greater. A null or non-Time argument throws
                // ArgumentException.
                int lSeconds = (Hour * 3600) + (Minute * 60) + Second;

                Time t = obj as Time;
                int rSeconds = (t.Hour * 3600) + (t.Minute * 60) + t.Second;

                return lSeconds.CompareTo(rSeconds);
            }
            else
            {
                throw new ArgumentException("Incorrect Type to Compare to Time");
            }
        }
        #endregion
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
