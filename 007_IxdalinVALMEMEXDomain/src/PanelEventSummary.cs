/*
 * Holds a summary of one panel's history events: its id, its configuration name, its first and
 * last event dates, and its event count. The properties are virtual with protected setters, so
 * only this class or a subclass can assign them, and ToString labels the summary by name and id.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PanelEventSummary
    {
        private int m_PanelId;
        /// <summary>
        /// Both date fields stay at DateTime.MinValue until they are assigned.
        /// </summary>
        private DateTime m_FirstHistoryEventDate;
        private DateTime m_LastHistoryEventDate;
        private int m_EventCount;
        /// <summary>
        /// Starts empty, so PanelConfigurationName returns an empty string rather than null until
        /// it is set.
        /// </summary>
        private string m_PanelConfigurationName = string.Empty;

        public PanelEventSummary()
        {
        }

        public virtual int PanelId
        {
            get { return m_PanelId; }
            protected set { m_PanelId = value; }
        }

        public virtual string PanelConfigurationName
        {
            get { return m_PanelConfigurationName; }
            protected set { m_PanelConfigurationName = value; }
        }

        public virtual DateTime FirstHistoryEventDate
        {
            get { return m_FirstHistoryEventDate; }
            protected set { m_FirstHistoryEventDate = value; }
        }

        public virtual DateTime LastHistoryEventDate
        {
            get { return m_LastHistoryEventDate; }
            protected set { m_LastHistoryEventDate = value; }
        }

        public virtual int EventCount
        {
            get { return m_EventCount; }
            protected set { m_EventCount = value; }
        }

        public override string ToString()
        {
            // Reads the fields directly, so subclass overrides of the getters do not change this
            // text; name "Main" with id 7 gives "Panel: Main (Id: 7)".
            return string.Format("Panel: {0} (Id: {1})", m_PanelConfigurationName, m_PanelId);
        }
    }
}
