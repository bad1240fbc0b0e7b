/*
 * Carries the spans a TimeGlider reports: an append-only list of From/To/Color entries, read
 * through Count and a bounds-checked indexer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AdminX.UI.MapPlugIn
{
    public class TimeSpanEventArgs : EventArgs
    {
        public class TimeSpanInfo
        {
            private TimeSpan m_From;
            public TimeSpan From
            {
                get { return m_From; }
                set { m_From = value; }
            }

            private TimeSpan m_To;
            public TimeSpan To
            {
                get { return m_To; }
                set { m_To = value; }
            }

            private Color m_Color;
            public Color Color
            {
                get { return m_Color; }
                set { m_Color = value; }
            }
        }

        public int Count 
        { 
            get { return _list.Count; } 
        }

        public TimeSpanInfo this[int index] 
        {
            get
            {
                // An out-of-range index throws ArgumentOutOfRangeException naming the index
                // parameter.
                if (index < 0 || index >= _list.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return _list[index];
            }
        }

        private readonly IList<TimeSpanInfo> _list = new List<TimeSpanInfo>();

        /// <summary>
        /// Appends entries in the order given, with no check on From or To.
        /// </summary>
        public void AddSpan(TimeSpan from, TimeSpan to, Color color)
        {
            TimeSpanInfo info = new TimeSpanInfo
                                    {
                                        From = @from,
                                        To = to,
                                        Color = color
                                    };
            _list.Add(info);
        }

    }
}
