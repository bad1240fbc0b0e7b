/*
 * Stores one panel event's settings: its type, the logging, printing, reporting and alarm-counting
 * flags, the IP reporting options and delay, the codes and the line number. A property grid reads
 * the attributes to show only some of these fields. String wrapper properties turn the stored enum
 * values to and from display text through the Options helpers. TransmissionDelayForIPC keeps a
 * delay in whole seconds, and TransmissionDelayForIPCDisplay shows the same field as a clock time.
 * Validate reads the current panel and connection state from ValmemexSession and adds errors for
 * settings that the firmware or the VdS or EN 50131 Grade 3 default sets do not allow. For those
 * default sets it calls IsValidVDS and IsValidENGrade3 to check whether the required flag is on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixdalin.Utilities;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>Holds the logging and reporting settings of one panel event.</summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class LoggingEvent : DomainObject, IValidatable
    {
        /// <summary>
        /// Required parameterless constructor for NHibernate.
        /// </summary>
        public LoggingEvent()
        {
        }

        /// <summary>Constructs a LoggingEvent object.</summary>
        /// <param name="LoggingEventTypes">Type of logged event.</param>
        public LoggingEvent(LoggingEventTypes LoggingEventTypes)
        {
            // Only the event type is set here; every flag stays false, the delay stays 0 and the
            // codes stay null until they are assigned.
            m_LoggingEventTypes = LoggingEventTypes;
        }

        /// <summary>Gets the name of the logged event.</summary>
        [Browsable(false)]
        public virtual string Name
        {
            // Name is worked out from the current event type on each read, so it follows any later
            // change to LoggingEventType. ToString and the validation messages use it.
            get { return LoggingEventOptions.ConvertToString(m_LoggingEventTypes); }
        }

        /// <summary>Gets or sets the parent EventGroup object.</summary>
        [Browsable(false)]
        [XmlIgnore]
        public EventGroups ParentEventGroups
        {
            // XmlIgnore leaves the parent group out of XML serialization, so a deserialized event
            // has no parent until one is assigned.
            get { return m_EventGroups; }

            set { m_EventGroups = value; }
        }

        /// <summary>Gets or sets the logged event type.</summary>
        [Browsable(false)]
        public LoggingEventTypes LoggingEventType
        {
            get { return m_LoggingEventTypes; }

            set { m_LoggingEventTypes = value; }
        }

        /// <summary>Gets or sets whether the event should be logged.</summary>
        [SortedProperty(1)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsLogged
        {
            get { return m_IsLogged; }

            set { m_IsLogged = value; }
        }

        /// <summary>Gets or sets whether the event should be printed.</summary>
        [SortedProperty(2)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsPrinted
        {
            get { return m_IsPrinted; }

            set { m_IsPrinted = value; }
        }

        /// <summary>Gets or sets whether the event should be reported.</summary>
        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsReported
        {
            get { return m_IsReported; }

            set { m_IsReported = value; }
        }

        /// <summary>Gets or sets whether the event should be included in alarm counting.</summary>
        [SortedProperty(3)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsEnabledForAlarmCounting
        {
            get { return m_IsEnabledForAlarmCounting; }

            set { m_IsEnabledForAlarmCounting = value; }
        }

        /// <summary>Gets or sets whether the event should be reported even during installer (service) mode.</summary>
        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsInstallerModeReporting
        {
            get { return m_IsInstallerModeReporting; }

            set { m_IsInstallerModeReporting = value; }
        }

        /// <summary>Gets or sets the detector actions this event can trigger.</summary>
        [Browsable(false)]
        public virtual DetectReportedTriggerActionOnTypes DetectReportedTriggerActionOn
        {
            get { return m_DetectReportedTriggerActionOn; }

            set { m_DetectReportedTriggerActionOn = value; }
        }

        /// <summary>Gets or sets the detector actions this event can trigger...</summary>
        [TypeConverter(typeof(DetectReportedTriggerActionOnTypesConverter))]
        [PropertyFeel("list")]
        [Browsable(false)]
        [XmlIgnore]
        public virtual string DetectReportedTriggerActionOnString
        {
            // The getter and setter read and write the same field as
            // DetectReportedTriggerActionOn, turning the enum to and from its display string.
            get { return DetectReportedTriggerActionOnTypesOptions.ConvertToString(m_DetectReportedTriggerActionOn); }

            set { m_DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypesOptions.ConvertFromString(value); }
        }

        /// <summary>Gets or sets whether the event should be reported.</summary>
        [SortedProperty(6)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsReportedForIPC
        {
            get { return m_IsReportedForIPC; }

            set
            {
                // The new value is stored first, and only a false value changes anything else.
                m_IsReportedForIPC = value;
                if (value == false)
                {
                    // Turning IPC reporting off also clears the dependent installer-mode flag and
                    // the delay. Turning it back on later does not restore their earlier values.
                    this.IsInstallerModeReportingForIPC = false;
                    this.TransmissionDelayForIPC = 0;
                }
            }
        }

        /// <summary>Gets or sets whether the event should be reported even during installer (service) mode.</summary>        
        [SortedProperty(7)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsInstallerModeReportingForIPC
        {
            get { return m_IsInstallerModeReportingForIPC; }

            set { m_IsInstallerModeReportingForIPC = value; }
        }

        /// <summary>Gets or sets the delay time before sending the event.</summary>
        [Browsable(false)]
        public int TransmissionDelayForIPC
        {
            get
            {
                // The getter caps the stored value at 86399 seconds (23:59:59) and writes the
                // capped value back to the field. For example, a stored 90000 becomes 86399 on the
                // first read. Negative values are not changed.
                if (m_TransmissionDelayForIPC > 86399)
                    m_TransmissionDelayForIPC = 86399;
                return m_TransmissionDelayForIPC;
            }
            set
            {
                m_TransmissionDelayForIPC = value;
            }
        }

        /// <summary>Gets or sets the delay time before sending the event.</summary>
        [SortedProperty(8)]
        [XmlIgnore]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        public DateTime TransmissionDelayForIPCDisplay
        {
            get
            {
                // The display getter reads the field directly and does not cap it. It adds the
                // seconds to today's midnight: 3725 shows as 01:02:05. A value of 86400 or more
                // moves into the next day, and only the time part is shown.
                DateTime dt = DateTime.Today.Date + new TimeSpan(0, 0, m_TransmissionDelayForIPC);
                return dt;
            }
            set
            {
                // Only hour, minute and second count; the date and milliseconds are dropped. For
                // example, 01:02:05 is stored as 3600 + 120 + 5 = 3725.
                this.m_TransmissionDelayForIPC = (value.Hour * 60 * 60) + (value.Minute * 60) + value.Second;
            }
        }

        /// <summary>Gets or sets the CIDCode of this LoggingEvent object</summary>
        [SortedProperty(9)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string CIDCode
        {
            get { return m_CIDCode; }
            set { m_CIDCode = value;  }
        }

        /// <summary>Gets or sets the VDSCode of this LoggingEvent object</summary>
        [SortedProperty(10)]
        [Browsable(false)]
        public virtual string VDSCode
        {
            get { return m_VDSCode; }
            set { m_VDSCode = value; }
        }

        /// <summary>Gets or sets the LineNumber of this LoggingEvent object</summary>
        [SortedProperty(11)]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int LineNumber
        {
            // The 0–255 range is applied by the property grid validator attribute. The setter
            // itself accepts any int.
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the LoggingEvent.</returns>
        public override string ToString()
        {
            // Lists and grids that call ToString show the event type's display name.
            return Name;
        }

        /// <summary>
        /// For NHibernate use only.
        /// </summary>
        [Browsable(false)]
        public virtual int EventId
        {
            // There is no setter, so objects built by the constructors shown keep EventId 0 until
            // the field is filled by other means.
            get { return m_EventId; }
        }

        public override int GetHashCode()
        {
            // The hash depends only on EventId, so two events with the same id hash alike. Before
            // an id is assigned, every instance hashes to 0.
            return this.EventId;
        }
        public List<ValidationError> Validate()
        {
            // Starts with an empty list, so the result holds only this event's errors.
            return Validate(new List<ValidationError>());
        }
        /// <summary>
        /// Errors are added to the list passed in, and that same list is returned, so callers can
        /// gather several objects' errors in one list. A null list causes a NullReferenceException
        /// only if a rule adds an error; otherwise null is returned.
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            string message = string.Empty;

            #region if FirmwareBuildNumberSupported is False
            // This rule applies when a connected panel runs firmware C1_16 or later. When the
            // panel is not connected, the firmware version is not checked and the rule always
            // applies.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersions.VersionC1_16 && ValmemexSession.Connected) || ValmemexSession.Connected == false)
            {//C1.16.xxx and higher : To Support the feature in Upgrade 3UP. 
             //Create Event Group(Panel-Main) -> Add 'Panel Reporting Failure' to the Event Groups(Reporting event is not a decision output)
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.AT3000)
                {
                    // Under AT3000 panel event reporting, only ReportingFailure and
                    // ReportingFailureRest are checked here.
                    if ((m_LoggingEventTypes == LoggingEventTypes.ReportingFailure) || (m_LoggingEventTypes == LoggingEventTypes.ReportingFailureRest))
                    {
                        if (m_IsReportedForIPC == true)
                        {
                            // The message template gets four values in order: the IsReportedForIPC
                            // display name, this event's name, the reporting-mode setting's
                            // display name and the AT3000 label.
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EventReportingNotSupportedWithS1S),
                                GlobalizedResourceManager.GetString("LoggingEvent.IsReportedForIPC.DisplayName"),
                                this.Name,
                                GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"),
                                GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));

                            // The error is attached to the IsReportedForIPC property at Error
                            // level, so the grid can point to that checkbox.
                            existingErrors.Add(new ValidationError(this, "IsReportedForIPC", message, ValidationErrorCodeTypes.EventReportingNotSupportedWithS1S, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                    }
                }
            }
            #endregion

            #region if FirmwareBuildversion C2.00.019 not supported

            // Same connected-or-offline check as above, but with the lower VersionB firmware
            // limit.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersions.VersionB && ValmemexSession.Connected) || ValmemexSession.Connected == false)
            {//B2.00.xxx and C version panels: To Support Event Based Detector Trigger Reporting feature.
                if (m_IsLogged)
                {
                    // Logging any of these five system-alarm or summary-trouble event types is
                    // reported as an error.
                    if (m_LoggingEventTypes == LoggingEventTypes.ExternalSystemAlarm ||
                        m_LoggingEventTypes == LoggingEventTypes.InternalSystemAlarm ||
                        m_LoggingEventTypes == LoggingEventTypes.ExternalSystemAlarmCleared ||
                        m_LoggingEventTypes == LoggingEventTypes.InternalSystemAlarmCleared ||
                        m_LoggingEventTypes == LoggingEventTypes.PanelSummaryIntrusionTroubleCleared)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SystemAlarmLoggingNotSupported),
                            GlobalizedResourceManager.GetString("LoggingEvent.IsLogged.DisplayName"),
                            this.Name);

                        existingErrors.Add(new ValidationError(this, "IsLogged", message, ValidationErrorCodeTypes.SystemAlarmLoggingNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }

                }
                
            }
            
            #endregion

            #region if FirmwareBuildversion C2.00.023
            // This check uses the VersionC firmware limit, with the same offline rule as the
            // checks above.
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersions.VersionC && ValmemexSession.Connected) || ValmemexSession.Connected == false)
            {// C2.00.023 and greater: To support EN50131-1, Grade 3 feature
                // The error fires only when InternalTamperAlarm logging is off while the panel's
                // LPR misc options have internal tamper alarm reporting on. If either condition is
                // false, nothing is added.
                if(m_LoggingEventTypes == LoggingEventTypes.InternalTamperAlarm  && !m_IsLogged)
                {
                    if(ValmemexSession.CurrentPanel.LPRMiscOptions.IsInternalTamperAlarmReported == true)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.Engrade3ExternalTamperAlarmDisarmed),
                                GlobalizedResourceManager.GetString("LoggingEvent.IsLogged.DisplayName"),
                                GlobalizedResourceManager.GetString("LoggingEventTypes.InternalTamperAlarm"),
                                GlobalizedResourceManager.GetString("LPRMiscOptions.IsInternalTamperAlarmReported.DisplayName")
                                );
                        existingErrors.Add(new ValidationError(this, "IsLogged", message, ValidationErrorCodeTypes.Engrade3ExternalTamperAlarmDisarmed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));                        
                    }
                }

            }
             #endregion

            // This block and the EN 50131 Grade 3 block below share the VdSPanelValidate switch.
            // DefaultSettingsSet has a single value, so at most one of the two blocks runs per
            // call.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                // IsValidVDS returns false only for these same five alarm types when counting is
                // off. For example, a HoldupAlarm with IsEnabledForAlarmCounting false adds one
                // error.
                if (!IsValidVDS("IsEnabledForAlarmCounting"))
                {
                    if (this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm ||
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm
                        || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSLoggingEventIsEnabledForAlarmCounting),
                            GlobalizedResourceManager.GetString("LoggingEvent.IsEnabledForAlarmCounting.DisplayName"));
                        // VdS findings are added at Info level in the VdS category, unlike the
                        // Error level used by the firmware rules above.
                        existingErrors.Add(new ValidationError(this, "IsEnabledForAlarmCounting", message, ValidationErrorCodeTypes.VdSLoggingEventIsEnabledForAlarmCounting, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }
                // For IsLogged, IsValidVDS returns false only when one of the types in the list
                // below has logging turned off.
                if (!IsValidVDS("IsLogged"))
                {
                    if (this.m_LoggingEventTypes == LoggingEventTypes.AreaArmed || this.m_LoggingEventTypes == LoggingEventTypes.AreaDisarmed ||
                        this.m_LoggingEventTypes == LoggingEventTypes.AlarmReportingFailure || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionTrouble ||
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalSystemTrouble || this.m_LoggingEventTypes == LoggingEventTypes.InternalSystemTrouble ||
                        this.m_LoggingEventTypes == LoggingEventTypes.MainPowerFailure || this.m_LoggingEventTypes == LoggingEventTypes.ReportingFailure ||
                        this.m_LoggingEventTypes == LoggingEventTypes.PanelRestartReporting || this.m_LoggingEventTypes == LoggingEventTypes.VALMEMEXAccessedTheSystem ||
                        this.m_LoggingEventTypes == LoggingEventTypes.DeviceFirmwareUpdated || this.m_LoggingEventTypes == LoggingEventTypes.UsingBackupConfiguration ||
                        this.m_LoggingEventTypes == LoggingEventTypes.UsingDefaultConfiguration || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedBySystem||
                        this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedByUser || this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || 
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || 
                        this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedbyReceiver || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm ||
                        this.m_LoggingEventTypes == LoggingEventTypes.InvalidPINCode  || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTrouble  || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTroubleRestoral)
                    {
                        // Both VdS messages use only the flag's display name and do not include
                        // the event name.
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSLoggingEventLogging),
                            GlobalizedResourceManager.GetString("LoggingEvent.IsLogged.DisplayName"));
                        existingErrors.Add(new ValidationError(this, "IsLogged", message, ValidationErrorCodeTypes.VdSLoggingEventLogging, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }
            }

            // This block runs only when the default settings set is En50131Grade3.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                // Same five alarm types as the VdS counting check, but checked through
                // IsValidENGrade3.
                if (!IsValidENGrade3("IsEnabledForAlarmCounting"))
                {
                    if (this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm ||
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm
                        || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSLoggingEventIsEnabledForAlarmCounting),
                            GlobalizedResourceManager.GetString("LoggingEvent.IsEnabledForAlarmCounting.DisplayName"));
                        // The error code and message are the same as the VdS case; only the level
                        // and category show that the finding comes from EN 50131 Grade 3.
                        existingErrors.Add(new ValidationError(this, "IsEnabledForAlarmCounting", message, ValidationErrorCodeTypes.VdSLoggingEventIsEnabledForAlarmCounting, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                }
                if (!IsValidENGrade3("IsLogged"))
                {
                    // This list matches the VdS list plus InternalIntrusionTrouble, so an unlogged
                    // InternalIntrusionTrouble is reported only under Grade 3.
                    if (this.m_LoggingEventTypes == LoggingEventTypes.AreaArmed || this.m_LoggingEventTypes == LoggingEventTypes.AreaDisarmed ||
                        this.m_LoggingEventTypes == LoggingEventTypes.AlarmReportingFailure || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionTrouble ||
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalSystemTrouble || this.m_LoggingEventTypes == LoggingEventTypes.InternalSystemTrouble ||
                        this.m_LoggingEventTypes == LoggingEventTypes.MainPowerFailure || this.m_LoggingEventTypes == LoggingEventTypes.ReportingFailure ||
                        this.m_LoggingEventTypes == LoggingEventTypes.PanelRestartReporting || this.m_LoggingEventTypes == LoggingEventTypes.VALMEMEXAccessedTheSystem ||
                        this.m_LoggingEventTypes == LoggingEventTypes.DeviceFirmwareUpdated || this.m_LoggingEventTypes == LoggingEventTypes.UsingBackupConfiguration ||
                        this.m_LoggingEventTypes == LoggingEventTypes.UsingDefaultConfiguration || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedBySystem ||
                        this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedByUser || this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm ||
                        this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm ||
                        this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm || this.m_LoggingEventTypes == LoggingEventTypes.InternalIntrusionTrouble 
                        || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedbyReceiver || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm ||
                         this.m_LoggingEventTypes == LoggingEventTypes.InvalidPINCode || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTrouble  || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTroubleRestoral)
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSLoggingEventLogging),
                            GlobalizedResourceManager.GetString("LoggingEvent.IsLogged.DisplayName"));
                        existingErrors.Add(new ValidationError(this, "IsLogged", message, ValidationErrorCodeTypes.VdSLoggingEventLogging, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                }
            }

            // Returns the caller's list, which is the one created by the parameterless overload
            // when that overload is used.
            return existingErrors;
        }

        /// <summary>
        /// Always returns true for every property name; the argument is not read.
        /// </summary>
        public virtual bool IsValid(string propertyName)
        {
            bool valid = false;

            // validate rules.
            valid = true;

            // All done.
            return valid;
        }

        /// <summary>
        /// For the required event types, the result is the value of the named flag; for every other
        /// type and any other property name, the result is true. The Equals check is
        /// case-sensitive, and a null name throws.
        /// </summary>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            bool valid = true;

            if (propertyName.Equals("IsEnabledForAlarmCounting"))
            {
                // For these five alarm types, IsEnabledForAlarmCounting must be on.
                if (this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm ||
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm
                     || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm)
                    return this.m_IsEnabledForAlarmCounting;
            }

            if (propertyName.Equals("IsLogged"))
            {
                // This list includes InternalIntrusionTrouble, which IsValidVDS does not check.
                if (this.m_LoggingEventTypes == LoggingEventTypes.AreaArmed || this.m_LoggingEventTypes == LoggingEventTypes.AreaDisarmed ||
                    this.m_LoggingEventTypes == LoggingEventTypes.AlarmReportingFailure || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalSystemTrouble || this.m_LoggingEventTypes == LoggingEventTypes.InternalSystemTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.MainPowerFailure || this.m_LoggingEventTypes == LoggingEventTypes.ReportingFailure ||
                    this.m_LoggingEventTypes == LoggingEventTypes.PanelRestartReporting || this.m_LoggingEventTypes == LoggingEventTypes.VALMEMEXAccessedTheSystem ||
                    this.m_LoggingEventTypes == LoggingEventTypes.DeviceFirmwareUpdated || this.m_LoggingEventTypes == LoggingEventTypes.UsingBackupConfiguration ||
                    this.m_LoggingEventTypes == LoggingEventTypes.UsingDefaultConfiguration || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedBySystem ||
                    this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedByUser || this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm ||
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm ||
                    this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm || this.m_LoggingEventTypes == LoggingEventTypes.InternalIntrusionTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedbyReceiver || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm ||
                    this.m_LoggingEventTypes == LoggingEventTypes.InvalidPINCode || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTroubleRestoral)
                    return this.m_IsLogged;
            }

            // Reached for types not in the lists and for property names other than the two checked
            // above.
            return valid;
        }

        /// <summary>
        /// Works the same way as IsValidENGrade3 but with a shorter IsLogged list. For example, an
        /// InternalIntrusionTrouble event with logging off is valid here but not under Grade 3.
        /// </summary>
        public virtual bool IsValidVDS(string propertyName)
        {
            

            if (propertyName.Equals("IsEnabledForAlarmCounting"))
            {
                if (this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm ||
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm
                     || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm)
                    return this.m_IsEnabledForAlarmCounting;
            }

            if (propertyName.Equals("IsLogged"))
            {
                if (this.m_LoggingEventTypes == LoggingEventTypes.AreaArmed || this.m_LoggingEventTypes == LoggingEventTypes.AreaDisarmed ||
                    this.m_LoggingEventTypes == LoggingEventTypes.AlarmReportingFailure || this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalSystemTrouble || this.m_LoggingEventTypes == LoggingEventTypes.InternalSystemTrouble ||
                    this.m_LoggingEventTypes == LoggingEventTypes.MainPowerFailure|| this.m_LoggingEventTypes == LoggingEventTypes.ReportingFailure ||
                    this.m_LoggingEventTypes == LoggingEventTypes.PanelRestartReporting || this.m_LoggingEventTypes == LoggingEventTypes.VALMEMEXAccessedTheSystem ||
                    this.m_LoggingEventTypes == LoggingEventTypes.DeviceFirmwareUpdated || this.m_LoggingEventTypes == LoggingEventTypes.UsingBackupConfiguration ||
                    this.m_LoggingEventTypes == LoggingEventTypes.UsingDefaultConfiguration || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedBySystem ||
                    this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedByUser || this.m_LoggingEventTypes == LoggingEventTypes.DuressAlarm || 
                    this.m_LoggingEventTypes == LoggingEventTypes.ExternalIntrusionAlarm || this.m_LoggingEventTypes == LoggingEventTypes.ExternalTamperAlarm || 
                    this.m_LoggingEventTypes == LoggingEventTypes.HoldupAlarm || this.m_LoggingEventTypes == LoggingEventTypes.TimeChangedbyReceiver || this.m_LoggingEventTypes == LoggingEventTypes.AmokAlarm
                    || this.m_LoggingEventTypes == LoggingEventTypes.InvalidPINCode || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTrouble
                    || this.m_LoggingEventTypes == LoggingEventTypes.MAPCPUTroubleRestoral)
                    return this.m_IsLogged;
            }

            // Any other type or property name counts as valid.
            return true;
        }

        /// <summary>
        /// Is unique name validated.
        /// </summary>
        /// <returns></returns>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            // Returns whatever the list overload returns, which is null.
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// Is unique name validated.
        /// </summary>
        /// <returns></returns>
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Returns null instead of the list passed in, so callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Is valid unique name.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValidUniqueName(string name)
        {
            // Always returns true; the name is not checked.
            bool valid = false;

            // validate the given value.
            valid = true;

            // All done.
            return valid;
        }
        #region Fields

        /// <summary>Logged Log Reader Event Type</summary>
        private LoggingEventTypes m_LoggingEventTypes;

        /// <summary>Indicates whether the event is going to be logged.</summary>
        private bool m_IsLogged;

        /// <summary>Indicates whether the event is going to be printed.</summary>
        private bool m_IsPrinted;

        /// <summary>Indicates whether the event is going to be reported.</summary>
        private bool m_IsReported;

        /// <summary>Indicates whether the event will be counted for alarm.</summary>
        private bool m_IsEnabledForAlarmCounting;

        /// <summary>Indicates whether the event is going to be reported even during installer (service) mode.</summary>
        private bool m_IsInstallerModeReporting;

        /// <summary>Indicates the detector actions this event can trigger.</summary>
        private DetectReportedTriggerActionOnTypes m_DetectReportedTriggerActionOn;

        /// <summary>The parent event group of this event.</summary>
        private EventGroups m_EventGroups;

        /// <summary>Indicates whether the event is going to be reported to IP Receiver at real time.</summary>
        private bool m_IsReportedForIPC;

        /// <summary>Indicates whether the event is going to be reported during installer (service) mode to IP Receiver at real time.</summary>
        private bool m_IsInstallerModeReportingForIPC;

        /// <summary>Indicates the time after which the event is going to be reported to IP Receiver.</summary>
        private int m_TransmissionDelayForIPC;

        /// <summary>
        /// Plain storage for the CIDCode property, null until set.
        /// </summary>
        private string m_CIDCode;
        /// <summary>
        /// Plain storage for the VDSCode property, null until set.
        /// </summary>
        private string m_VDSCode;
        /// <summary>
        /// Defaults to 0, which lies inside the 0–255 range the grid allows.
        /// </summary>
        private int m_LineNumber;
        /// <summary>
        /// This DomainObject's NHibernate id.
        /// </summary>
        private int m_EventId;
        #endregion
    }
}
