/*
 * Holds one reporting output: the event it reports, its default state, and how the line restores
 * afterwards. Choosing SummaryPanelTrouble or SummaryPanelAllArm as the reportable event forces
 * event-based restoral with the matching restoral event, through either the enum or the string
 * setter. Only the string setters used by the grid also call ReportingValidations, passing the old
 * event, the new state or this whole object. Changes made through the enum properties or through
 * Parse therefore skip those calls. Parse reads a semicolon-separated record.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ReportingOutputSet:DomainObject
    {
        #region Contructor
        /// <summary>
        /// High is the starting value until a record or the grid sets another state.
        /// </summary>
        private DefaultStateTypes m_DefaultState = DefaultStateTypes.High;
        private EventTypes m_ReportableEvent;
        private LineStatusRestoralTypes m_LineStatusRestoral;
        private EventRestoralTypes m_LineRestoralEvent;
        #endregion

        #region ID
        private int m_Id;

        [XmlIgnore]
        [Browsable(false)]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion


        #region ReportableEvent

        [Browsable(false)]
        public virtual EventTypes ReportableEvent
        {
            get { return m_ReportableEvent; }
            set 
            { 
                m_ReportableEvent = value;
                SetLineRestoralValue();
            }
        }

        [TypeConverter(typeof(EventConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(1)]
        public virtual String ReportableEventString
        {
            get
            {
                return EventOptions.ConvertToString(m_ReportableEvent);

            }
            set
            {
                // The previous event is kept so ReportingValidations can be told about the event
                // being replaced, but only when that event was not None.
                var current = m_ReportableEvent;
                m_ReportableEvent = EventOptions.ConvertFromString(value);
                if (current != EventTypes.None)
                {
                    ReportingValidations.FromNoneEventToSetIsLogged(current);
                }
                // This call gets the object with the new event already stored but before
                // SetLineRestoralValue runs, so it still sees the old line-status restoral values.
                if (EventOptions.ConvertFromString(value) != EventTypes.None)
                {
                    ReportingValidations.FromLineStatusRestoralToSetIsLogged(this);
                }
                SetLineRestoralValue();
            }
        }

        

        /// <summary>
        /// Set LineRestoral by ReportableEvents
        /// </summary>
        private void SetLineRestoralValue()
        {
            // Events other than these two leave LineStatusRestoral and LineRestoralEvent as they
            // were; nothing is reset when the event changes away from them.
            switch(m_ReportableEvent)
            {
                case EventTypes.SummaryPanelTrouble:
                    LineStatusRestoral = LineStatusRestoralTypes.Eventbased;
                    LineRestoralEvent = EventRestoralTypes.SummaryPanelTroubleClear;
                    break;
                case EventTypes.SummaryPanelAllArm:
                    LineStatusRestoral = LineStatusRestoralTypes.Eventbased;
                    LineRestoralEvent = EventRestoralTypes.SummaryPanelAllArmRestoral;
                    break;
            }
        }
        #endregion


        #region DefaultState

        [Browsable(false)]
        public virtual DefaultStateTypes DefaultState
        {
            get { return m_DefaultState; }
            set { m_DefaultState = value; }
        }

        [TypeConverter(typeof(DefaultStateConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(2)]
        public virtual String DefaultStateString
        {
            get
            {
                return DefaultStateOptions.ConvertToString(m_DefaultState);

            }
            set
            {
                m_DefaultState = DefaultStateOptions.ConvertFromString(value);
            }
        }

        #endregion

        #region LineStatusRestoral
        [Browsable(false)]
        public virtual LineStatusRestoralTypes LineStatusRestoral
        {
            get { return m_LineStatusRestoral; }
            set { m_LineStatusRestoral = value; }
        }

        [TypeConverter(typeof(LineStatusRestoralConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(3)]
        public virtual String LineStatusRestoralString
        {
            get
            {
                return LineStatusRestoralOptions.ConvertToString(m_LineStatusRestoral);
            }
            set
            {
                // Only a real change stores the value and runs the validation, and the validation
                // is skipped while no reportable event is chosen.
                if (m_LineStatusRestoral != LineStatusRestoralOptions.ConvertFromString(value))
                {
                    m_LineStatusRestoral = LineStatusRestoralOptions.ConvertFromString(value);
                    if (ReportableEvent != EventTypes.None)
                    {
                        ReportingValidations.FromLineStatusRestoralToSetIsLogged(this);
                    }
                }
            }
        }

        #endregion

        #region LineRestoralEvent
        [Browsable(false)]
        public virtual EventRestoralTypes LineRestoralEvent
        {
            get { return m_LineRestoralEvent; }
            set { m_LineRestoralEvent = value; }
        }

        /// <summary>
        /// Hidden from the grid and not serialized; LineRestoralEvent is the serialized form and is
        /// otherwise filled only by SetLineRestoralValue or by direct assignment.
        /// </summary>
        [TypeConverter(typeof(EventRestoralConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual String LineRestoralEventString
        {
            get
            {
                return EventRestoralOptions.ConvertToString(m_LineRestoralEvent);
            }
            set
            {
                m_LineRestoralEvent = EventRestoralOptions.ConvertFromString(value);

            }
        }

        #endregion

        #region ToString
        public override string ToString()
        {
            return EventOptions.ConvertToString(m_ReportableEvent);
        }
        #endregion

        #region Static Member

        public static ReportingOutputSet Parse(string value)
        {
            // Fields are positional: 0 is the event name, 1 the default state name and 2 the
            // line-status restoral name. Blank or missing fields keep their defaults, and
            // Enum.Parse throws on a name that matches no member.
            var ros = new ReportingOutputSet();

            String[] values = value.Split(';');
            if (values.Length >= 1 && !string.IsNullOrEmpty(values[0].Trim()))
            {
                EventTypes reportableEvent =
                    (EventTypes)Enum.Parse(typeof(EventTypes), values[0]);
                // The enum setter runs SetLineRestoralValue, so SummaryPanelAllArm already gives
                // Eventbased restoral with SummaryPanelAllArmRestoral at this point.
                ros.ReportableEvent = reportableEvent;
            }
            if (values.Length >= 2 && !string.IsNullOrEmpty(values[1].Trim()))
            {
                DefaultStateTypes defaultState =
                    (DefaultStateTypes)Enum.Parse(typeof(DefaultStateTypes), values[1]);
                ros.DefaultState = defaultState;
            }
            if (values.Length >= 3 && !string.IsNullOrEmpty(values[2].Trim()))
            {
                LineStatusRestoralTypes lineStatusRestoral =
                    (LineStatusRestoralTypes)Enum.Parse(typeof(LineStatusRestoralTypes), values[2]);
                // This is applied after the event, so a non-blank third field overrides the
                // restoral type chosen for the two summary events, while LineRestoralEvent stays
                // as it was set.
                ros.LineStatusRestoral = lineStatusRestoral;
            }
            return ros;
        }
        #endregion

    }
}
