using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an event from a panel
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class PanelEvent
    {
        /// <summary>
        /// NHibernate sets this id. It keeps its default of 0 until the event has been saved.
        /// </summary>
        private int           m_PanelEventId;
        private int           m_PanelId;
        private string        m_SerialNumber;
        private int           m_EventId;
        private string        m_EventName;
        private DateTime      m_EventTime;
        private string        m_SourceSIID;
        private string        m_Trigger;
        private string        m_TriggerAction;
        private string        m_TriggerModifier;
        private string        m_TriggerResponse;
        private string        m_TriggerResponseModifier;
        private bool          m_IsIPC;
        /// <summary>
        /// Initialised here so that AddParameter and Parameters work on a new event before
        /// NHibernate assigns its own collection through ParameterList.
        /// </summary>
        private IList<PanelEventParameter> m_ParameterList = new List<PanelEventParameter>();

        /// <summary>
        /// Creates new Instance for Nhibernate
        /// </summary>
        protected PanelEvent()
        {
        }

        /// <summary>
        /// Creats a new Instance from the PanelEvent
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="panelSerialNumber"></param>
        /// <param name="eventId"></param>
        /// <param name="eventName"></param>
        /// <param name="eventTime"></param>
        /// <param name="sourceSiid"></param>
        /// <param name="trigger"></param>
        /// <param name="triggerAction"></param>
        /// <param name="triggerModifier"></param>
        /// <param name="triggerResponse"></param>
        /// <param name="triggerResponseModifier"></param>
        public PanelEvent(int panelId, string panelSerialNumber, int eventId, string eventName, DateTime eventTime, string sourceSiid, string trigger, string triggerAction, string triggerModifier, string triggerResponse, string triggerResponseModifier)
        {
            // PanelEventId is not set here. It stays 0 until the event is persisted.
            m_PanelId = panelId;
            m_SerialNumber = panelSerialNumber;
            m_EventId = eventId;
            m_EventName = eventName;
            m_EventTime = eventTime;
            m_SourceSIID = sourceSiid;
            m_Trigger = trigger;
            m_TriggerAction = triggerAction;
            m_TriggerModifier = triggerModifier;
            m_TriggerResponse = triggerResponse;
            m_TriggerResponseModifier = triggerResponseModifier;
        }

        /// <summary>
        /// Gets the unique database id of this event
        /// </summary>
        [Browsable(false)]
        public virtual int PanelEventId
        {
            get
            {
                return m_PanelEventId;
            }
        }

        /// <summary>
        /// Gets the database id of the panel this event was received from
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int PanelId
        {
            get
            {
                return m_PanelId;
            }
            set
            {
                m_PanelId = value;
            }
        }

        /// <summary>
        /// Gets the serial number of the panel this event was received from
        /// </summary>
        [Browsable(false)]
        public virtual string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                m_SerialNumber = value;
            }
        }

        /// <summary>
        /// Gets the event id of this item
        /// </summary>
        public virtual int EventId
        {
            get
            {
                return m_EventId;
            }
            set
            {
                m_EventId = value;
            }
        }

        /// <summary>
        /// Gets the name of this event
        /// </summary>
        public virtual string EventName
        {
            get
            {
                return m_EventName;
            }
            set
            {
                m_EventName = value;
            }
        }

        /// <summary>
        /// Gets the time this event was generated
        /// </summary>
        public virtual DateTime EventTime
        {
            get
            {
                return m_EventTime;
            }
            set
            {
                m_EventTime = value;
            }
        }

        /// <summary>
        /// Gets the SIID of the object that created this event
        /// </summary>
        public virtual string SourceSIID
        {
            get
            {
                return m_SourceSIID;
            }
            set
            {
                m_SourceSIID = value;
            }
        }

        /// <summary>
        /// Trigger generating the event
        /// </summary>
        public virtual string Trigger
        {
            get
            {
                return m_Trigger;
            }
            set
            {
                m_Trigger = value;
            }
        }

        /// <summary>
        /// TriggerAction generating the event
        /// </summary>
        public virtual string TriggerAction
        {
            get
            {
                return m_TriggerAction;
            }
            set
            {
                m_TriggerAction = value;
            }
        }

        /// <summary>
        /// TriggerModifier generating the event
        /// </summary>
        public virtual string TriggerModifier
        {
            get
            {
                return m_TriggerModifier;
            }
            set
            {
                m_TriggerModifier = value;
            }
        }


        /// <summary>
        /// TriggerResponse generated for the event
        /// </summary>
        public virtual string TriggerResponse
        {
            get
            {
                return m_TriggerResponse;
            }
            set
            {
                m_TriggerResponse = value;
            }
        }

        /// <summary>
        /// TriggerResponseModifier generated for the event
        /// </summary>
        public virtual string TriggerResponseModifier
        {
            get
            {
                return m_TriggerResponseModifier;
            }
            set
            {
                m_TriggerResponseModifier = value;
            }
        }

        /// <summary>
        /// is this a IPC event
        /// </summary>
        public virtual bool IsIPC
        {
            get
            {
                return m_IsIPC;
            }
            set
            {
                m_IsIPC = value;
            }
        }

        /// <summary>
        /// String representation of the parameter list
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual string Parameters
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                // This iterates a copy of the list, so changes made to ParameterList while the
                // text is being built do not affect the loop.
                foreach (PanelEventParameter parameter in this.ParameterListPP)
                {
                    // A line break goes between entries but not after the last one. For example,
                    // two parameters give "A = 1" and "B = 2" on separate lines. An empty list
                    // gives an empty string.
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.AppendLine();
                    }

                    stringBuilder.AppendFormat("{0} = {1}", parameter.Name, parameter.Value);
                }

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Event's parameters for Nhibernate
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<PanelEventParameter> ParameterList
        {
            get
            {
                return m_ParameterList;
            }
            // This replaces the collection without setting Event on each parameter. Only
            // AddParameter creates the back reference.
            set
            {
                m_ParameterList = value;
            }
        }

        /// <summary>
        /// Event's parameters 
        /// </summary>
        [TypeConverter(typeof(IxdalinCollectionConverter))]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<PanelEventParameter> ParameterListPP
        {
            // Returns a copy, so adding to this list has no effect on the event. Use AddParameter
            // instead.
            get { return new List<PanelEventParameter>(this.ParameterList); }
        }

        /// <summary>
        /// Event's parameters for Xml-Serialization
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Parameter", typeof(PanelEventParameter))]
        [XmlArray("Parameters")]
        public virtual PanelEventParameter[] ParameterListXML
        {
            get
            {
                return this.ParameterListPP.ToArray();
            }
            set
            {
                // Deserialized parameters are stored without Event being set. ParameterNumber
                // needs Event, so AfterDeserialize has to run afterwards. A null array throws
                // here.
                this.ParameterList = new List<PanelEventParameter>(value);
            }

        }

        /// <summary>
        /// Add a parameter to the event
        /// </summary>
        /// <param name="parameter">Parameter of the event</param>
        public virtual void AddParameter(PanelEventParameter parameter)
        {
            this.m_ParameterList.Add(parameter);
            // The back reference is needed because ParameterNumber looks up this parameter's index
            // through Event.
            parameter.Event = this;
        }

        public override bool Equals(object obj)
        {
            if (obj is PanelEvent)
            {
                PanelEvent item = obj as PanelEvent;

                // Saved events are compared by PanelEventId, the same value the hash is taken from.
                // An unsaved event is only equal to itself.
                if (this.m_PanelEventId == 0 || item.PanelEventId == 0)
                {
                    return object.ReferenceEquals(this, item);
                }

                return (this.m_PanelEventId == item.PanelEventId) ;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // This is 0 for every unsaved event, so unsaved events all fall into one hash bucket.
            return this.PanelEventId ;
        }

        public override string ToString()
        {
            return this.m_EventName;
        }
    }
}
