/*
 * Describes how one logging event is reported: whether it is reported at all, whether
 * installer-mode reporting is on, what trigger action follows detection, and a transmission delay
 * in seconds. Turning IsReported off clears the three dependent settings. Turning it on hands the
 * current event type to ReportingValidations, so LoggingEventType should be set before IsReported.
 * Enum-valued members are serialized and hidden from the grid, while XmlIgnore string or DateTime
 * twins carry the grid editors. Parse builds an instance from a semicolon-separated text record.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ReportingEvents:DomainObject
    {
        #region Contructor

    
        bool m_IsReported;
        bool m_InstallerModeReport;
        
        DetectReportedTriggerActionTypes m_DetectReportedTriggerAction;
        LoggingEventTypes m_LoggingEventType;
        /// <summary>
        /// Delay in seconds; the TransmissionDelayDisplay setter stores the hours, minutes and
        /// seconds of a time here.
        /// </summary>
        int m_TransmissionDelay;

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


        #region IsReported
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool IsReported
        {
            get { return m_IsReported; }
            // A true value only calls ReportingValidations with the current LoggingEventType and
            // leaves the other settings as they are.
            set
            {
                m_IsReported = value;
                if(value==true)
                {
                    ReportingValidations.FromIsReportingToSetIsLogged(m_LoggingEventType);
                }
                //Installer Report , default to false and disabled when IsReporting is false
                else
                {
                    InstallerReport = false;
                    DetectReportedTriggerAction = DetectReportedTriggerActionTypes.None;
                    TransmissionDelay = 0;
                }
            }
        }
        #endregion

        #region InstallerReportingMode


        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool InstallerReport
        {
            get { return m_InstallerModeReport; }
            set { m_InstallerModeReport = value; }
        }


        #endregion

        #region TransmissionDelay

        [Browsable(false)]
        public virtual int TransmissionDelay
        {
            get
            {
                // Caps the stored seconds at 7199 (1:59:59) and writes the cap back into the
                // field, e.g. 9000 becomes 7199 the first time this getter is read.
                if (m_TransmissionDelay > 7199)
                {
                    m_TransmissionDelay = 7199;
                } 
                return m_TransmissionDelay;
            }
            set{m_TransmissionDelay = value;}

        }
        [SortedProperty(4)]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public virtual DateTime TransmissionDelayDisplay
        {

            // Reads the raw field rather than the capped TransmissionDelay, so 9000 would show as
            // 02:30:00. The seconds are added to today's midnight only to give the grid a time
            // value.
            get
            {
                return DateTime.Today.Date + new TimeSpan(0, 0, m_TransmissionDelay);
            }
            set 
            { 
                // Only the time of day counts: 01:02:03 stores 1*3600 + 2*60 + 3 = 3723, and the
                // date part is dropped.
                m_TransmissionDelay = value.Hour * 60 * 60 + value.Minute * 60 + value.Second; 
            }

        }

        #endregion


        #region DetectReportedTriggerAction

        [Browsable(false)]
        public virtual DetectReportedTriggerActionTypes DetectReportedTriggerAction
        {
            get { return m_DetectReportedTriggerAction; }
            set { m_DetectReportedTriggerAction = value; }
        }

        [TypeConverter(typeof(DetectReportedTriggerActionConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [SortedProperty(3)]
        public virtual String DetectReportedTriggerActionString
        {
            get
            {
                return DetectReportedTriggerActionOptions.ConvertToString(m_DetectReportedTriggerAction);

            }
            set
            {
                m_DetectReportedTriggerAction = DetectReportedTriggerActionOptions.ConvertFromString(value);
            }
        }

        #endregion

        #region LoggingEventType

        [Browsable(false)]
        public virtual LoggingEventTypes LoggingEventType
        {
            get { return m_LoggingEventType; }
            set { m_LoggingEventType = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual String LoggingEventTypeString
        {
            get
            {
                return LoggingEventOptions.ConvertToString(m_LoggingEventType);

            }
            set
            {
                m_LoggingEventType = LoggingEventOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region EventGroupName
        [SortedProperty(5)]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string EventGroupName
        {
            get
            {
                // Alarm is the default group, and only the two panel summary events below belong
                // to System. The value is computed on each read, so it is read-only and not
                // serialized.
                string eventGroupName = EventGroupNameOptions.ConvertToString(EventGroupNameTypes.Alarm);
                if (LoggingEventType == LoggingEventTypes.PanelSummaryIntrusionTrouble || LoggingEventType == LoggingEventTypes.PanelSummaryArmed)
                {
                    eventGroupName = EventGroupNameOptions.ConvertToString(EventGroupNameTypes.System);
                }

                return eventGroupName;

            }
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return LoggingEventTypeString;
        }

        #endregion

        #region Static Member

        public static ReportingEvents Parse(string value)
        {
            // Fields are positional: 0 is the logging event name, 1 the reported flag, 2 the
            // installer flag and 3 the trigger action name. Missing or blank fields keep their
            // defaults, and TransmissionDelay is never read from the text. A null value throws
            // when Split runs.
            var re = new ReportingEvents();

            String[] values = value.Split(';');
            if (values.Length >= 1 && !string.IsNullOrEmpty(values[0].Trim()))
            {
                // Enum.Parse throws ArgumentException for a name that matches no LoggingEventTypes
                // member. This runs before IsReported so that the validation call below sees this
                // event type.
                LoggingEventTypes poEvent =
                    (LoggingEventTypes)Enum.Parse(typeof(LoggingEventTypes), values[0]);
                re.LoggingEventType = poEvent;
            }
            if (values.Length >= 2 && !string.IsNullOrEmpty(values[1].Trim()))
            {
                bool isReported = false;
                // Text that is not a valid boolean counts as reported, e.g. "yes" gives IsReported
                // true.
                if (Boolean.TryParse(values[1], out isReported))
                {
                    re.IsReported = isReported;
                }
                else
                {
                    re.IsReported = true;
                }
            }
            if (values.Length >= 3 && !string.IsNullOrEmpty(values[2].Trim()))
            {
                // This field is applied after IsReported, so a record of an event name followed by
                // false and true ends with IsReported false yet InstallerReport true; the reset in
                // the IsReported setter has already run by then.
                bool installerReport = false;
                if (Boolean.TryParse(values[2], out installerReport))
                {
                    re.InstallerReport = installerReport;
                }
                else
                {
                    re.InstallerReport = false;
                }
            }
            if (values.Length >= 4 && !string.IsNullOrEmpty(values[3].Trim()))
            {
                // An unknown action name throws here as well. A valid one overrides the None that
                // a false reported flag set above.
                DetectReportedTriggerActionTypes triggerAction =
                    (DetectReportedTriggerActionTypes)Enum.Parse(typeof(DetectReportedTriggerActionTypes), values[3]);
                re.DetectReportedTriggerAction = triggerAction;
            }
            return re;
        }
        #endregion
    }
}
