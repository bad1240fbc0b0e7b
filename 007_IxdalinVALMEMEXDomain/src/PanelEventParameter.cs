/*
 * Holds one name/value pair that belongs to a PanelEvent, together with a back-reference to its
 * owning event. PanelEvent.AddParameter appends the parameter to the event's list and sets this
 * back-reference, and ParameterNumber reads its position from that same list, so the order of
 * additions decides the numbering.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Stores a parameter of a panel event
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class PanelEventParameter
    {
        private int   m_Id;
        private PanelEvent    m_Event;
        private string m_Name;
        private string m_Value;
        private int m_ParameterNumber;

        /// <summary>
        /// Protected constructor for NHibernate
        /// </summary>
        protected PanelEventParameter()
        {
        }

        /// <summary>
        /// The value defaults to an empty string rather than null.
        /// </summary>
        public PanelEventParameter(string name)
            : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        public PanelEventParameter(string name, string value)
        {
            m_Name = name;
            m_Value = value;
        }

        [Browsable(false)]
        public virtual int Id
        {
            get
            {
                return m_Id;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual PanelEvent Event
        {
            get
            {
                return m_Event;
            }
            set
            {
                m_Event = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public virtual string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        [Browsable(false)]
        public virtual int ParameterNumber
        {
            get
            {
                // Ignores any stored value and recomputes the index from the owning event's
                // ParameterList, overwriting the field; the second parameter added reads 1. A
                // parameter missing from that list reads -1.
                this.m_ParameterNumber = this.m_Event.ParameterList.IndexOf(this);

                return this.m_ParameterNumber;
            }
            set
            {
                this.m_ParameterNumber = value;
            }
        }

        /// <summary>
        /// Sets the back-reference that XML serialization leaves unset, because Event is marked
        /// XmlIgnore.
        /// </summary>
        internal virtual void AfterDeserialize(PanelEvent panelEvent)
        {
            m_Event = panelEvent;
        }
    }
}
