/*
 * Holds one event group's reporting setup for a panel: a master list of logging events, four
 * destination receivers and two parallel-reporting flags. Every filtered event view (logged,
 * printed, reported, IPC-reported, alarm counting, installer mode, trigger action) is rebuilt from
 * the master list on each read by testing one flag per event. The matching PP setters write those
 * flags back to the events and turn on the flags a choice depends on, so reporting also marks an
 * event logged. The logged and reported setters also clear dependent flags. XML loading rebuilds
 * the master list through AddLoggingEvent, which drops repeated event types. AfterDeserialize must
 * then be called to attach the panel and swap each destination for the panel's receiver with the
 * same Guid. Validate checks the order in which destinations are filled and what parallel
 * reporting needs.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using NHibernate;
using Iesi.Collections.Generic;

using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Properties marked Browsable(false) are hidden from the property grid; the rest are edited
    /// there through their converters and editors. The plain IList properties are the filtered
    /// views, and the PP lists are copies built for editing and serialization.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class EventGroups : DomainObject, IValidatable
    {
        #region Constructors

        /// <summary>
        /// Leaves the name type and panel at their defaults and every event list empty.
        /// </summary>
        protected EventGroups() { }
        /// <summary>
        /// Stores the name type and owning panel directly; the group starts with no events and no
        /// destinations.
        /// </summary>
        public EventGroups(EventGroupNameTypes evt, MapSecurityPanel panel)
        {
            m_EventGroupNameTypes = evt;
            m_Panel = panel;
        }

        /// <summary>
        /// Copies only the panel and the name type, so the new group starts with no events, no
        /// destinations, both reporting flags false and Id 0.
        /// </summary>
        public EventGroups (EventGroups tp)
        {
            this.Panel      = tp.Panel;
            this.EventGroupNameType = tp.EventGroupNameType;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Source of Name, which has no setter of its own.
        /// </summary>
        private EventGroupNameTypes m_EventGroupNameTypes;
        private MapSecurityPanel m_Panel;
        /// <summary>
        /// Also serves as the hash code.
        /// </summary>
        private int m_Id;
        private bool m_ParallelReporting;
        private bool m_ReportToAllFailedDestinations;
        private IPReceiver m_Destination1IPReceiver;
        private IPReceiver m_Destination2IPReceiver;
        private IPReceiver m_Destination3IPReceiver;
        private IPReceiver m_Destination4IPReceiver;
        /// <summary>
        /// Master list that every view below filters; it is the only list that events are added to
        /// or removed from.
        /// </summary>
        private IList<LoggingEvent> m_AllEvent = new List<LoggingEvent>();
        /// <summary>
        /// This field and the six below only cache the last result of their view's getter, which
        /// reassigns it on every read.
        /// </summary>
        private IList<LoggingEvent> m_LoggingEvent = new List<LoggingEvent>();
        private IList<LoggingEvent> m_PrintingEvent = new List<LoggingEvent>();
        private IList<LoggingEvent> m_ReportingEvent = new List<LoggingEvent>();
        private IList<LoggingEvent> m_ReportingEventForIPC = new List<LoggingEvent>();
        private IList<LoggingEvent> m_IsEnabledForAlarmCounting = new List<LoggingEvent>();
		private IList<LoggingEvent> m_IsInstallerModeReporting = new List<LoggingEvent>();
        private IList<LoggingEvent> m_DetectReportedTriggerActionOn = new List<LoggingEvent>();

        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

      /// <summary>
      /// Event Group Name property.
      /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual string Name
        {
            // Derived from the name type each time it is read, so changing EventGroupNameType also
            // changes Name and ToString.
            get { return EventGroupNameOptions.ConvertToString(m_EventGroupNameTypes); }
        }

      /// <summary>
      /// Hidden from the grid but not XmlIgnore, so unlike Name it is written to and read from XML.
      /// </summary>
      [Browsable(false)]      
      public virtual EventGroupNameTypes EventGroupNameType
      {
         get { return m_EventGroupNameTypes; }
         set { m_EventGroupNameTypes = value; }
      }

        /// <summary>
        /// Panel property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }
      /// <summary>
      /// Turning this off also clears ReportToAllFailedDestinations, which keeps that flag off
      /// while parallel reporting is off. The reverse is not enforced:
      /// ReportToAllFailedDestinations can still be set true on its own.
      /// </summary>
      [PropertyFeel("checkbox")]
      [PropertyLook(typeof(PropertyCheckboxLook))]
      [PropertyValueDisplayedAs("", "")]
      [SortedProperty(21)]
      public virtual bool ParallelReporting
       {
         get { return m_ParallelReporting; }
         set
         {
            m_ParallelReporting = value;
            if (!m_ParallelReporting)
            {
               ReportToAllFailedDestinations = false;
            }
         }
      }

      [PropertyFeel("checkbox")]
      [PropertyLook(typeof(PropertyCheckboxLook))]
      [PropertyValueDisplayedAs("", "")]
      [SortedProperty(22)]
      public virtual bool ReportToAllFailedDestinations
      {
         get { return m_ReportToAllFailedDestinations; }
         set { m_ReportToAllFailedDestinations = value; }
      }
      
      /// <summary>
      /// Validate expects destinations to be filled from 1 upward with no gaps, and parallel
      /// reporting needs both 1 and 2.
      /// </summary>
      [PropertyFeel("list")]
      [TypeConverter(typeof(IPReceiverConverter))]
      [SortedProperty((int) 23)]
      public virtual IPReceiver Destination1IPReceiver
      {
          get { return m_Destination1IPReceiver; }
          set { m_Destination1IPReceiver = value; }
      }

      [PropertyFeel("list")]
      [TypeConverter(typeof(IPReceiverConverter))]      
      [SortedProperty((int) 24)]
      public virtual IPReceiver Destination2IPReceiver
      {
          get { return m_Destination2IPReceiver; }
          set { m_Destination2IPReceiver = value; }
      }

      [PropertyFeel("list")]
      [TypeConverter(typeof(IPReceiverConverter))]   
      [SortedProperty((int) 25)]
      public virtual IPReceiver Destination3IPReceiver
      {
          get { return m_Destination3IPReceiver; }
          set { m_Destination3IPReceiver = value; }
      }

      [PropertyFeel("list")]
      [TypeConverter(typeof(IPReceiverConverter))]         
      [SortedProperty((int) 26)]
      public virtual IPReceiver Destination4IPReceiver
      {
          get { return m_Destination4IPReceiver; }
          set { m_Destination4IPReceiver = value; }
      }
        /// <summary>
        /// The setter replaces the list reference as given, without the duplicate-type check or the
        /// ParentEventGroups link that AddLoggingEvent applies.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
      public virtual IList<LoggingEvent> AllEvent
        {
            get { return m_AllEvent; }
            set { m_AllEvent = value; }
        }

        /// <summary>
        /// PP for reading configuration by SPG.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual List<LoggingEvent> AllEventPP
        {
            // Returns a new list each time, so adding to or removing from the result does not
            // change the group.
            get { return new List<LoggingEvent>(AllEvent); }
            set
            {
                // Removes from the last index down so each removal leaves the remaining indices
                // valid, then re-adds through AddLoggingEvent. A null value leaves the group with
                // no events.
                IList<LoggingEvent> loggingEvents = AllEvent;
                for (int i = loggingEvents.Count - 1; i >= 0; i--)
                {
                    RemoveLoggingEvent(loggingEvents[i]);
                }
                // then add all
                if (value != null)
                {
                    foreach (LoggingEvent loggingEvent in value)
                    {
                        AddLoggingEvent(loggingEvent);
                    }
                }
            }
        }

        /// <summary>
        /// PP for XML serialization.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArray("AllEvents")]
        public virtual LoggingEvent[] AllEventXML
        {
            get 
            {
                // The copy is taken at write time, so the XML holds events in master-list order.
                return AllEventPP.ToArray();
            }
            set 
            {
                // A null array makes the List constructor throw. If the XML lists two events of
                // the same LoggingEventType, only the first is kept.
                AllEventPP = new List<LoggingEvent>(value);
            }
        }

        /// <summary>
        /// Adds the logging event unless one of the same type is already present.
        /// </summary>
        /// <param name="le">Logging event to add</param>
        /// <returns>The given logging event</returns>
        public virtual LoggingEvent AddLoggingEvent(LoggingEvent le)
        {
            // Matches on LoggingEventType, not on reference. If group holds type T and another
            // event of type T is passed, the call adds nothing and does not set its parent, but
            // still returns the passed event, so callers cannot tell from the result whether it
            // was added.
            if (AllEventPP.Find(x => (x.LoggingEventType == le.LoggingEventType)) == null)
            {
                m_AllEvent.Add(le);
                le.ParentEventGroups = this;
            }
            return le;
        }

        public virtual void RemoveLoggingEvent(LoggingEvent le)
        {
            // Leaves the removed event's ParentEventGroups pointing at this group.
            if (m_AllEvent.Contains(le))
                m_AllEvent.Remove(le);
        }

        /// <summary>
        /// Gets Logging Event collection for SQL/XML.
        /// </summary>
        [ReflectionIgnore(true)]
        [XmlIgnore]
        [Browsable(false)]
        public virtual IList<LoggingEvent> LoggingEvent
        {
            get 
            {
                // Events stay in the master list when unlogged; this view just stops showing them.
                m_LoggingEvent = AllEventPP.FindAll(le => le.IsLogged);
                return m_LoggingEvent;
            }
        }

        /// <summary>
        /// PP for reading configuration by SPG.
        /// </summary>
        [TypeConverter(typeof(AllLoggingEventCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [Browsable(true)]
        [SortedProperty(1)]
        public virtual List<LoggingEvent> LoggingEventPP
        {
            get
            {
                return new List<LoggingEvent>(LoggingEvent);
            }
            set
            {
                // value is always a different list instance from the fresh copy LoggingEventPP
                // returns, so only null is skipped here.
                if ((value != null) && (value != LoggingEventPP))
                {
                    // Events are matched by type. For example, with A and B logged and value
                    // holding only B, A's type is missing, so A is unlogged.
                    foreach (LoggingEvent loggingEvent in LoggingEvent)
                    {
                        if (value.FindAll(let => (let.LoggingEventType == loggingEvent.LoggingEventType)).Count <= 0)
                        {
                            loggingEvent.IsLogged = false;
                        }
                    }

                    // Marks every given event logged, including any passed in that are not in the
                    // master list.
                    foreach (LoggingEvent loggingEvent in value)
                    {
                        loggingEvent.IsLogged = true;
                    }
                    // Clears the printing, reporting, alarm counting, installer mode and trigger
                    // action settings on every unlogged event. IsReportedForIPC is not touched
                    // here.
                    foreach (LoggingEvent loggingEvent in AllEvent)
                    {
                        if (!loggingEvent.IsLogged)
                        {
                            loggingEvent.IsPrinted = false;
                            loggingEvent.IsReported = false;
                            loggingEvent.IsEnabledForAlarmCounting = false;
                            loggingEvent.IsInstallerModeReporting = false;
                            loggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LoggingEvent> PrintingEvent
        {
            get
            {
                // Only events whose IsPrinted flag is set.
                m_PrintingEvent = AllEventPP.FindAll(le => le.IsPrinted);
                return m_PrintingEvent;
            }
        }

        [TypeConverter(typeof(AllLoggingEventCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [SortedProperty(2)]
        [Browsable(true)]
        public virtual List<LoggingEvent> PrintingEventPP
        {
            get
            {
                return new List<LoggingEvent>(PrintingEvent);
            }
            set
            {
                // Clears IsPrinted on the current printed view, then marks each given event
                // printed and logged, so picking an event to print also logs it.
                if ((value != null) && (value != PrintingEventPP))
                {
                    foreach (LoggingEvent loggingEvent in PrintingEvent)
                    {
                        loggingEvent.IsPrinted = false;
                    }
                    if (value != null)
                    {
                        foreach (LoggingEvent loggingEvent in value)
                        {
                            loggingEvent.IsLogged = true;
                            loggingEvent.IsPrinted = true;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LoggingEvent> ReportingEvent
        {
            get
            {
                // Events whose IsReported flag is set; IPC reporting is tracked by a separate
                // flag.
                m_ReportingEvent = AllEventPP.FindAll(le => le.IsReported);
                return m_ReportingEvent;
            }
        }

        [TypeConverter(typeof(AllLoggingEventCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [Browsable(false)]
        public virtual List<LoggingEvent> ReportingEventPP
        {
            get
            {
                return new List<LoggingEvent>(ReportingEvent);
            }
            set
            {
                // No null guard: null clears IsReported on every reported event, then stops, so
                // the cleanup below is skipped.
                foreach (LoggingEvent le in ReportingEvent)
                {
                    le.IsReported = false;
                }
                if (value != null)
                {
                    // Reporting also turns on logging for each chosen event.
                    foreach (LoggingEvent le in value)
                    {
                        le.IsLogged = true;
                        le.IsReported = true;
                    }
                    // Events that end up unreported lose alarm counting, installer mode and
                    // trigger action, which all depend on reporting. For example, if A and B are
                    // reported and value holds only B, A loses those three settings.
                    foreach (LoggingEvent loggingEvent in AllEvent)
                    {
                        if (!loggingEvent.IsReported)
                        {
                            loggingEvent.IsEnabledForAlarmCounting = false;
                            loggingEvent.IsInstallerModeReporting = false;
                            loggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LoggingEvent> ReportingEventForIPC
        {
            get
            {
                // Filters on IsReportedForIPC, which is independent of IsReported.
                m_ReportingEventForIPC = AllEventPP.FindAll(le => le.IsReportedForIPC);
                return m_ReportingEventForIPC;
            }
        }

        [TypeConverter(typeof(IsReportedForIPCCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [SortedProperty(3)]
        [Browsable(true)]
        public virtual List<LoggingEvent> ReportingEventForIPCPP
        {
            get
            {
                return new List<LoggingEvent>(ReportingEventForIPC);
            }
            set
            {
                // Clears IPC reporting on the current view, then sets it on each given event and
                // marks it logged. IsReported is left unchanged and nothing is cascaded.
                foreach (LoggingEvent le in ReportingEventForIPC)
                {
                    le.IsReportedForIPC = false;
                }
                if (value != null)
                {
                    foreach (LoggingEvent le in value)
                    {
                        le.IsReportedForIPC = true;
                        le.IsLogged = true;
                    }
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        [SortedProperty(3)]
        public virtual IList<LoggingEvent> EnabledForAlarmCounting
        {
            get
            {
                // Events whose IsEnabledForAlarmCounting flag is set.
                m_IsEnabledForAlarmCounting = AllEventPP.FindAll(le => le.IsEnabledForAlarmCounting);
                return m_IsEnabledForAlarmCounting;
            }
        }

        [TypeConverter(typeof(EnabledForAlarmCountingCollectionConverter))]
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        [SortedProperty(3)]
        public virtual List<LoggingEvent> EnabledForAlarmCountingPP
        {
            get
            {
                return new List<LoggingEvent>(EnabledForAlarmCounting);
            }
            set
            {
                // Clears the flag on the current view, then also marks each given event logged and
                // reported, the two settings alarm counting depends on.
                foreach (LoggingEvent le in EnabledForAlarmCounting)
                {
                    le.IsEnabledForAlarmCounting = false;
                }
                if (value != null)
                {
                    foreach (LoggingEvent le in value)
                    {
                        le.IsLogged = true;
                        le.IsReported = true;
                        le.IsEnabledForAlarmCounting = true;
                    }
                }
            }
        }

	    #region IsInstallerModeReporting

	    [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<LoggingEvent> IsInstallerModeReporting
		{
			get
			{
				// Events whose IsInstallerModeReporting flag is set.
				m_IsInstallerModeReporting = AllEventPP.FindAll(le => le.IsInstallerModeReporting);
				return m_IsInstallerModeReporting;
			}
		}

		[TypeConverter(typeof(AllLoggingEventCollectionConverter))]
		[Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
		[XmlIgnore]
        [Browsable(false)]
		public virtual List<LoggingEvent> IsInstallerModeReportingPP
		{
			get
			{
				return new List<LoggingEvent>(IsInstallerModeReporting);
			}
			set
			{
				// Like alarm counting: clears the current view, then sets the flag together with
				// logged and reported on each given event.
				foreach (LoggingEvent le in IsInstallerModeReporting)
				{
					le.IsInstallerModeReporting = false;
				}
				if (value != null)
				{
					foreach (LoggingEvent le in value)
					{
                        le.IsLogged = true;
						le.IsReported = true;
						le.IsInstallerModeReporting = true;
					}
				}

			}
		}

	    #endregion

        #region Detect Reported Trigger Action On

	    [Browsable(false)]
	    [ReflectionIgnore(true)]
	    [XmlIgnore]
	    public virtual IList<LoggingEvent> DetectReportedTriggerActionOn
	    {
	        get
	        {
	            // Any value other than None counts as selected.
	            m_DetectReportedTriggerActionOn =
                    AllEventPP.FindAll(le =>le.DetectReportedTriggerActionOn != DetectReportedTriggerActionOnTypes.None);

	            return m_DetectReportedTriggerActionOn;
	        }
	    }

        [TypeConverter(typeof(AllLoggingEventCollectionConverter))]
		[Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
		[XmlIgnore]
        [Browsable(false)]
        public virtual List<LoggingEvent> DetectReportedTriggerActionOnPP
        {
            get
            {
                return new List<LoggingEvent>(DetectReportedTriggerActionOn);
            }
            set
            {
                // Resets the current view to None, then writes Success for each given event.
                // Whatever non-None value an event held before, keeping it in the list stores
                // Success.
                foreach (LoggingEvent le in DetectReportedTriggerActionOn)
                {
                    le.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
                }

                if (value != null)
                {
                    foreach (LoggingEvent le in value)
                    {
                        // Also marks each chosen event logged and reported.
                        le.IsLogged = true;
                        le.IsReported = true;
                        le.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.Success;
                    }
                }
            }
        }

        #endregion

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            // Gives the event group name.
            return Name;
        }

        public override int GetHashCode()
        {
            // The hash is the Id, so every group with Id 0 shares one hash and the hash changes
            // when Id is assigned. A group put in a hashed collection before its Id is set will
            // then sit under its old hash.
            return Id;
        }
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            // Panel is XmlIgnore, so after XML loading it stays null until this is called. When
            // any destination is set, panel and its IPCommunicator must be present.
            m_Panel = panel;

            if (Destination1IPReceiver != null)
            {
                // Swaps the deserialized receiver for the panel's own instance with the same Guid,
                // so this group and the panel share one object. The predicate reads the old
                // destination before the new value is assigned.
                Destination1IPReceiver = panel.IPCommunicator.IPReceiverListPP.Find(ipReceiver => ipReceiver.Guid == Destination1IPReceiver.Guid);
            }

            if (Destination2IPReceiver != null)
            {
                Destination2IPReceiver = panel.IPCommunicator.IPReceiverListPP.Find(ipReceiver => ipReceiver.Guid == Destination2IPReceiver.Guid);
            }

            if (Destination3IPReceiver != null)
            {
                Destination3IPReceiver = panel.IPCommunicator.IPReceiverListPP.Find(ipReceiver => ipReceiver.Guid == Destination3IPReceiver.Guid);
            }

            if (Destination4IPReceiver != null)
            {
                Destination4IPReceiver = panel.IPCommunicator.IPReceiverListPP.Find(ipReceiver => ipReceiver.Guid == Destination4IPReceiver.Guid);
            }
        }
        
        #endregion Methods

        #region Validation Logic

        public List<ValidationError> Validate()
        {
            // Starts with no known errors, so every rule that fails produces an error.
            return Validate(new List<ValidationError>());
        }
        /// <summary>
        /// Implements the interface for the validation functionality
        /// </summary>
        /// <returns>Returns the list of new validation errors</returns>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // Only the returned errors are new ones. existingErrors is only read, to skip an error
            // whose property name, code and category already appear there.
            string strPropertyName                  = string.Empty;
            List<ValidationError> validationErrors  = new List<ValidationError>();
            ValidationError newError                = null;
          
            // The IPC destination checks run when the session is offline or when the connected
            // panel has IPC enabled.
            if ((ValmemexSession.Connected && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes)
                || !ValmemexSession.Connected)
            {
                // Warning: some events are set for IPC reporting but none of the four destinations
                // is set. The error is attached to Destination1IPReceiver.
                if (ReportingEventForIPCPP.Count > 0 && Destination1IPReceiver == null
                                                     && Destination2IPReceiver == null
                                                     && Destination3IPReceiver == null
                                                     && Destination4IPReceiver == null)
                {
                    strPropertyName = string.Format(
                            ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCDestinationIPReceiverShouldBeConfigured),
                            GlobalizedResourceManager.GetString("EventGroups.Destination1IPReceiver.DisplayName"),
                            Name);
                    newError = new ValidationError(
                        this,
                        "Destination1IPReceiver",
                        strPropertyName,
                        ValidationErrorCodeTypes.IPCDestinationIPReceiverShouldBeConfigured,
                        ValidationErrorLevelTypes.Warning,
                        ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }

                // Destinations must be filled from 1 upward. The else-if chain reports only the
                // highest set destination that has a gap below it. For example, with 2 and 4 set
                // and 1 and 3 empty, only the Destination4 error is raised. With only 3 set, the
                // Destination3 error is raised.
                if (Destination4IPReceiver != null && (Destination3IPReceiver == null || Destination2IPReceiver == null || Destination1IPReceiver == null))
                {
                    strPropertyName = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCParallelReportingDestination4IsNullValidation),
                        GlobalizedResourceManager.GetString("EventGroups.Destination4IPReceiver.DisplayName"),
                        GlobalizedResourceManager.GetString("EventGroups.Destination3IPReceiver.DisplayName"),
                        GlobalizedResourceManager.GetString("EventGroups.Destination2IPReceiver.DisplayName"),
                        GlobalizedResourceManager.GetString("EventGroups.Destination1IPReceiver.DisplayName"));
                    newError = new ValidationError(
                        this,
                        "Destination4IPReceiver",
                        strPropertyName,
                        ValidationErrorCodeTypes.IPCParallelReportingDestination4IsNullValidation,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }
                else if (Destination3IPReceiver != null && (Destination2IPReceiver == null || Destination1IPReceiver == null))
                {
                    strPropertyName = string.Format(
                            ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCParallelReportingDestination3IsNullValidation),
                            GlobalizedResourceManager.GetString("EventGroups.Destination3IPReceiver.DisplayName"),
                            GlobalizedResourceManager.GetString("EventGroups.Destination2IPReceiver.DisplayName"),
                            GlobalizedResourceManager.GetString("EventGroups.Destination1IPReceiver.DisplayName"));
                    newError = new ValidationError(
                        this,
                        "Destination3IPReceiver",
                        strPropertyName,
                        ValidationErrorCodeTypes.IPCParallelReportingDestination3IsNullValidation,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }
                else if (Destination2IPReceiver != null && Destination1IPReceiver == null)
                {
                    strPropertyName = string.Format(
                            ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.IPCParallelReportingDestination2IsNullValidation),
                            GlobalizedResourceManager.GetString("EventGroups.Destination2IPReceiver.DisplayName"),
                            GlobalizedResourceManager.GetString("EventGroups.Destination1IPReceiver.DisplayName"));
                    newError = new ValidationError(
                        this,
                        "Destination2IPReceiver",
                        strPropertyName,
                        ValidationErrorCodeTypes.IPCParallelReportingDestination2IsNullValidation,
                        ValidationErrorLevelTypes.Error,
                        ValidationCategoryTypes.Panel);
                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }
            }

            // Checked whatever the connection or IPC state: parallel reporting needs both
            // Destination1 and Destination2, and raises a warning if either is missing.
            if (ParallelReporting)
            {
                if (Destination1IPReceiver == null || Destination2IPReceiver == null)
                {
                    strPropertyName = string.Format(
                            ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommParallelReportingValidation),
                            GlobalizedResourceManager.GetString("EventGroups.ParallelReporting.DisplayName"));

                    newError = new ValidationError(
                        this,
                        "ParallelReporting",
                        strPropertyName,
                        ValidationErrorCodeTypes.ENCommParallelReportingValidation,
                        ValidationErrorLevelTypes.Warning,
                        ValidationCategoryTypes.Panel);

                    if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                    {
                        validationErrors.Add(newError);
                    }
                }
            }

            // Empty when no rule fails or every failure was already listed in existingErrors.
            return validationErrors;
        }

        /// <summary>
        /// Calls the IsValid functionality
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>Always true</returns>
        public bool IsValid(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// For VDS validation
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>Always true</returns>
        public bool IsValidVDS(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// For EN Grade3 validation
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>Always true</returns>
        public bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Passes an empty list of known errors to the overload below.
        /// </summary>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Ignores existingErrors and always returns an empty list, so no name check is made
            // for event groups.
            return new List<ValidationError>();
        }

        public virtual bool IsValidUniqueName(string name)
        {
            // Accepts any name.
            return true;
        }

        #endregion Validation Logic
    }
}
