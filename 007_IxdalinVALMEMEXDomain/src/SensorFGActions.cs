using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    #region ArmAreaAction -------------------------------------------------------------

    /// <summary>
    /// Action that can arm areas
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "proptery values for drop down list are in separate class")]
    public class ArmAreaAction : Action
    {
        /// <summary>
        /// Glogger
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only arm if area is ready to arm (e.g. empty, no faults, no exits active)
        /// </summary>
        private bool m_ArmOnlyIfAreaIsReadyToArm = false;

        /// <summary>
        /// Parition list
        /// </summary>
        private IList<Area> m_AreaList = new List<Area>();

        /// <summary>
        /// The list of areas that were listed in the XML file
        /// </summary>
        private List<string> m_AreaSiids = new List<string>();

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected ArmAreaAction()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        public ArmAreaAction(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Partition list
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public IList<Area> AreaList
        {
            get
            {
                return m_AreaList;
            }
            set
            {
                m_AreaList = value;
            }
        }

        /// <summary>
        /// Area list
        /// </summary>
        /// <value>List of areas</value>
        [SortedProperty(3)]
        [TypeConverter(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public List<Area> AreaListPP
        {
            get
            {
                return new List<Area>(AreaList);
            }
            set
            {
                // Walks backwards so removing an entry does not shift indexes that are still to be
                // visited. RemoveArea also unlinks the area's back-reference to this action.
                for (int i = m_AreaList.Count - 1; i >= 0; i--)
                {
                    if (!value.Contains(m_AreaList[i]))
                    {
                        RemoveArea(m_AreaList[i]);
                    }
                }

                // AddArea ignores areas already in the list, so re-adding the kept ones is
                // harmless and only new areas get linked.
                foreach (Area area in value)
                {
                    AddArea(area);
                }
            }
        }

        /// <summary>
        /// The list of areas
        /// </summary>
        /// <value>anAreaList</value>
        [XmlArrayItem("Area")]
        [XmlArray("Areas")]
        [Browsable(false)]
        public virtual string[] AreaSiids
        {
            get
            {
                // Builds from the current area list rather than m_AreaSiids, so the saved XML
                // reflects edits made after loading.
                List<string> SIIDs = new List<string>();
                foreach (Area area in AreaListPP)
                {
                    SIIDs.Add(area.SIID);
                }
                return SIIDs.ToArray();
            }
            set
            {
                // Only stores the identifiers. They are resolved to Area objects in
                // AfterDeserialize, once the panel is available.
                m_AreaSiids = new List<string>(value);
            }
        }

        /// <summary>
        /// Add area to arm area action
        /// </summary>
        /// <param name="area">Area to be added</param>
        /// <returns>Area added</returns>
        public Area AddArea(Area area)
        {
            if (!m_AreaList.Contains(area))
            {
                m_AreaList.Add(area);
                // Keeps the two-way link. The area is told about this action only when it was
                // actually added, so repeated adds never register twice.
                area.AddArmAreaAction(this);
            }
            return area;
        }

        /// <summary>
        /// Remove Area
        /// </summary>
        /// <param name="area">Area to remove</param>
        public void RemoveArea(Area area)
        {
            if (m_AreaList.Contains(area))
            {
                m_AreaList.Remove(area);
                // Mirrors AddArea, so the area's back-reference goes away whenever the area leaves
                // this list.
                area.RemoveArmAreaAction(this);
            }
        }

        #region Attributes

        /// <summary>
        /// Only arm if area is ready to arm 
        /// </summary>
        [SortedProperty(4)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ArmOnlyIfAreaIsArm
        {
            get
            {
                return m_ArmOnlyIfAreaIsReadyToArm;
            }
            set
            {
                m_ArmOnlyIfAreaIsReadyToArm = value;
            }
        }

        #endregion

        #region IXmlLoadable

        /// <summary>
        /// After the initial deserialization
        /// </summary>
        /// <param name="scheduledAction">The scheduled action this acion is attached to</param>
        internal override void AfterDeserialize(ScheduledAction scheduledAction)
        {
            base.AfterDeserialize(scheduledAction);
            // Adds to the list directly instead of through AddArea, so the areas get no
            // back-reference to this action here. Unknown identifiers are logged and skipped,
            // never added.
            foreach (string areaSIID in m_AreaSiids)
            {
                Area area = scheduledAction.Panel.FindAreaBySiid(areaSIID);
                if (area != null)
                {
                    m_AreaList.Add(area);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Area '{0}' was not found", areaSIID);
                }
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Destroy
        /// </summary>
        public override void Destroy()
        {
            if (AreaList.Count > 0)
            {
                // Iterates backwards because RemoveArea shrinks AreaList during the loop.
                for (int i = AreaList.Count - 1; i >= 0; i--)
                {
                    RemoveArea(AreaList[i]);
                }
            }
            base.Destroy();
        }

        #endregion
    }

    #endregion

    #region OnIPAction -------------------------------------------------------------

    /// <summary>
    /// Action on Internal Programming types 
    /// </summary>
    public class OnIPAction : Action
    {
        /// <summary>
        /// List of Internal Programs
        /// </summary>
        private IList<InternalProgramTypes> m_IPList = new List<InternalProgramTypes>();
        
        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected OnIPAction()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        public OnIPAction(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Internal program list
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public IList<InternalProgramTypes> IPList
        {
            get
            {
                return m_IPList;
            }
            set
            {
                m_IPList = value;
            }
        }

        /// <summary>
        /// Internal program list
        /// </summary>
        /// <value>List of internal programs</value>
        [SortedProperty(3)]
        [TypeConverter(typeof(IPCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public List<InternalProgramTypes> IPListPP
        {
            get
            {
                return new List<InternalProgramTypes>(IPList);
            }
            set
            {
                // Backwards walk so removals do not skip entries. The internal programs hold no
                // back-reference, so only this list changes.
                for (int i = m_IPList.Count - 1; i >= 0; i--)
                {
                    if (!value.Contains(m_IPList[i]))
                    {
                        RemoveIP(m_IPList[i]);
                    }
                }

                foreach (InternalProgramTypes ip in value)
                {
                    AddIP(ip);
                }
            }
        }

        /// <summary>
        /// IP List
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArray("IPList")]
        public virtual InternalProgramTypes[] IPListXML
        {
            get
            {
                return IPListPP.ToArray();
            }
            set
            {
                // Unlike the areas and outputs, the values are taken directly from XML. Nothing
                // has to be resolved in AfterDeserialize.
                m_IPList = new List<InternalProgramTypes>(value);
            }
        }

        /// <summary>
        /// Add IP to the internal program action
        /// </summary>
        /// <param name="IP">IP to be added</param>
        /// <returns>IP Added</returns>
        public InternalProgramTypes AddIP(InternalProgramTypes IP)
        {
            if (!m_IPList.Contains(IP))
            {
                m_IPList.Add(IP);
            }
            return IP;
        }

        /// <summary>
        /// Remove IP
        /// </summary>
        /// <param name="IP">IP to remove</param>
        public void RemoveIP(InternalProgramTypes IP)
        {
            if (m_IPList.Contains(IP))
            {
                m_IPList.Remove(IP);
            }
        }

        #region IXmlLoadable

        /// <summary>
        /// After the initial deserialization
        /// </summary>
        /// <param name="scheduledAction">The scheduled action this acion is attached to</param>
        internal override void AfterDeserialize(ScheduledAction scheduledAction)
        {
            base.AfterDeserialize(scheduledAction);
        }

        #endregion

        #region Misc

        /// <summary>
        /// Destroy
        /// </summary>
        public override void Destroy()
        {
            if (IPList.Count > 0)
            {
                for (int i = IPList.Count - 1; i >= 0; i--)
                {
                    RemoveIP(IPList[i]);
                }
            }
            base.Destroy();
        }

        #endregion
    }

    #endregion

    #region OutputAction -------------------------------------------------------------

    /// <summary>
    /// Action that controls the state of a list of outputs
    /// </summary>
    public class OutputAction : Action, IValidatable
    {
        /// <summary>
        /// Glogger
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///  Period of time to turn output on.
        /// </summary>
        private int m_OnPeriod = 0;

        /// <summary>
        ///  Enum that describes the output pattern.
        /// </summary>
        private OutputPatternTypes m_OutputPattern;

        /// <summary>
        /// List of outputs
        /// </summary>
        private IList<OutputDevice> m_OutputList = new List<OutputDevice>();

        /// <summary>
        /// The list of outputs that where listed in the XML file
        /// </summary>
        private List<Guid> m_OutputListGuids = new List<Guid>();

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected OutputAction()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        public OutputAction(string name)
            : base(name)
        {
        }

        /// <summary>
        /// OnPeriod in seconds
        /// </summary>
        [Browsable(false)]
        public int OnPeriod
        {
            get
            {
                // Values above 7199 seconds are clamped on read and the stored field is
                // overwritten too, so 7200 (2:00:00) reads back as 7199 (1:59:59) from then on.
                if (m_OnPeriod > 7199)
                {
                    m_OnPeriod = 7199;
                }
                return m_OnPeriod;
            }
            set
            {
                m_OnPeriod = value;
            }
        }
        /// <summary>
        /// DateTime representing the OnPeriod in seconds
        /// </summary>
        [SortedProperty(5)]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm:ss")]
        [PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public DateTime OnPeriodDisplay
        {
            get
            {
                // Shows the field directly, bypassing the clamp in OnPeriod. 5415 seconds shows as
                // today at 01:30:15.
                return DateTime.Today.Date + new TimeSpan(0, 0, m_OnPeriod);
            }
            set
            {
                // Only hour, minute and second are kept, so the date part of the picked value is
                // dropped. For example 01:30:15 gives 3600 + 1800 + 15 = 5415 seconds.
                m_OnPeriod = value.Hour * 60 * 60 + value.Minute * 60 + value.Second;
            }
        }

        /// <summary>
        /// Output pattern
        /// </summary>
        [Browsable(false)]
        public OutputPatternTypes OutputPattern
        {
            get
            {
                return m_OutputPattern;
            }
            set
            {
                m_OutputPattern = value;
            }
        }

        /// <summary>
        /// Output pattern string representation
        /// </summary>
        [SortedProperty(4)]
        [TypeConverter(typeof(OutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OutputPatternString
        {
            get
            {
                return OutputPatternOptions.ConvertToString(m_OutputPattern);
            }
            set
            {
                m_OutputPattern = OutputPatternOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Output list
        /// </summary>
        /// <value>List of outputs</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public IList<OutputDevice> OutputList
        {
            get
            {
                return m_OutputList;
            }
            set
            {
                m_OutputList = value;
            }
        }

        /// <summary>
        /// Output list
        /// </summary>
        /// <value>List of outputs</value>
        [SortedProperty(3)]
        [TypeConverter(typeof(ScheduleOutputCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public List<OutputDevice> OutputListPP
        {
            get
            {
                return new List<OutputDevice>(OutputList);
            }
            set
            {
                for (int i = m_OutputList.Count - 1; i >= 0; i--)
                {
                    if (!value.Contains(m_OutputList[i]))
                    {
                        RemoveOutput(m_OutputList[i]);
                    }
                }

                // AddOutput skips outputs already present, so only new outputs are linked back to
                // this action.
                foreach (OutputDevice output in value)
                {
                    AddOutput(output);
                }

                // After the outputs change, an On command whose pattern is no longer supported by
                // every selected output falls back to Steady.
                if (Command == ActionCommandTypes.OutputOn)
                {
                    if (!GetSupportedOutputPatternsForOutputOnAction(value).Contains(OutputPatternString))
                    {
                        OutputPattern = OutputPatternTypes.Steady;
                    }
                }
            }
        }

        /// <summary>
        /// The list of outputs
        /// </summary>
        /// <value>List of outputs</value>
        [Browsable(false)]
        [XmlArrayItem("Output")]
        [XmlArray("Outputs")]
        public virtual Guid[] OutputListGuids
        {
            get
            {
                List<Guid> guids = new List<Guid>();
                foreach (OutputDevice output in OutputList)
                {
                    guids.Add(output.Guid);
                }
                return guids.ToArray();
            }
            set
            {
                // The GUIDs wait here until AfterDeserialize can look the devices up on the panel.
                m_OutputListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Add device to output action
        /// </summary>
        /// <param name="output">Device to be added</param>
        /// <returns>Output Added</returns>
        public OutputDevice AddOutput(OutputDevice output)
        {
            if (!m_OutputList.Contains(output))
            {
                m_OutputList.Add(output);
                // Back-reference is registered only on a real insert, which keeps the device's
                // action list free of duplicates.
                output.AddOutputAction(this);
            }
            return output;
        }

        /// <summary>
        /// Remove output
        /// </summary>
        /// <param name="output">Output to remove</param>
        public void RemoveOutput(OutputDevice output)
        {
            if (m_OutputList.Contains(output))
            {
                m_OutputList.Remove(output);
                output.RemoveOutputAction(this);
            }
        }

        #region IXmlLoadable

        /// <summary>
        /// After the initial deserialization
        /// </summary>
        /// <param name="scheduledAction">The scheduled action this acion is attached to</param>
        internal override void AfterDeserialize(ScheduledAction scheduledAction)
        {
            base.AfterDeserialize(scheduledAction);
            foreach (Guid outputGuid in m_OutputListGuids)
            {
                // The lookup matches on GUID among all panel devices. A match that is not an
                // OutputDevice becomes null through the as cast, and is logged as not found.
                OutputDevice output = scheduledAction.Panel.DeviceListPP.Find(delegate(Device d){ return d.Guid == outputGuid; }) as OutputDevice;
                if (output != null)
                {
                    // The device is added without AddOutput, so no back-reference to this action
                    // is registered here.
                    m_OutputList.Add(output);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("OutputDevice '{0}' was not found", outputGuid);
                }
            }
            
        }

        #endregion

        /// <summary>
        /// Calls base- ICloneable.Clone
        /// </summary>
        /// <returns>A shallow copy of this OutputAction.</returns>
        public virtual OutputAction ShallowCopy()
        {
            // Goes through the explicit ICloneable implementation of the base class, so the copy
            // shares the output list with this instance.
            return (OutputAction)((ICloneable)this).Clone();
        }

        #region Misc

        /// <summary>
        /// Destroy
        /// </summary>
        public override void Destroy()
        {
            // Removes outputs backwards through RemoveOutput, so every device drops its
            // back-reference before the base teardown runs.
            if (OutputList.Count > 0)
            {
                for (int i = OutputList.Count - 1; i >= 0; i--)
                {
                    RemoveOutput(OutputList[i]);
                }
            }
            base.Destroy();
        }


        /// <summary>
        /// Gets the valid output patterns for an on action from a list of output devices.
        /// </summary>
        /// <param name="outputList">The output device collection.</param>
        /// <returns>The valid output patterns strings for the output device collection.</returns>
        public static List<string> GetSupportedOutputPatternsForOutputOnAction(List<OutputDevice> outputList)
        {
            List<string> outputPatterns = new List<string>();
            // An empty output list gives an empty result, so no pattern is offered.
            if (outputList.Count > 0)
            {
                // Starts from the first output's patterns minus Off, because Off is never offered
                // for an On action.
                outputPatterns.AddRange(outputList[0].GetSupportedOutputPatternEnumerationStrings());
                outputPatterns.Remove(OutputPatternOptions.ConvertToString(OutputPatternTypes.Off));
                // Keeps only patterns that every output supports. The loop stops at i > 0, so
                // index 0 is never checked against the other outputs and always stays.
                for (int i = outputPatterns.Count - 1; i > 0; i--)
                {
                    foreach (OutputDevice output in outputList)
                    {
                        if (!output.GetSupportedOutputPatternEnumerationStrings().Contains(outputPatterns[i]))
                        {
                            // Removes by value, which deletes the first equal string. Break then
                            // moves on to the next candidate.
                            outputPatterns.Remove(outputPatterns[i]);
                            break;
                        }
                    }
                }
            }
            return outputPatterns;
        }

        /// <summary>
        /// Gets the valid output patterns for an off action from a list of output devices.
        /// </summary>
        /// <param name="outputList">The output device collection.</param>
        /// <returns>The valid output patterns strings for the output device collection.</returns>
        public static List<string> GetSupportedOutputPatternsForOutputOffAction(List<OutputDevice> outputList)
        {
            List<string> outputPatterns = new List<string>();
            if (outputList.Count > 0)
            {
                // Off is the only pattern for an Off action, and only when at least one output is
                // selected.
                outputPatterns.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.Off));
            }
            return outputPatterns;
        }

        #region Validate

        /// <summary>
        /// VDS and N.A. overriden validation method.
        /// </summary>
        /// <returns>A list of zero or more ValidationError objects if the object is not valid.</returns>
        public virtual List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// VDS and N.A. overriden validation method that confirms if the action has a list with at least one output device.
        /// </summary>
        /// <param name="existingErrors">List of zero or more ValidationError objects if the object is not valid.</param>
        /// <returns>A list of zero or more ValidationError objects if the object is not valid.</returns>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // No outputs at all is an error. A single output must also be connected to the panel.
            if (this.OutputListPP.Count == 0)
            {
                existingErrors.Add(new ValidationError(this, "OutputListPP", ValidationErrorCodeTypes.EmptyOutputListInOutputAction, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }
            else if ((this.OutputListPP.Count == 1) && (!OutputListPP[0].IsConnectedToPanel))
            {
                existingErrors.Add(new ValidationError(this, "OutputListPP", ValidationErrorCodeTypes.UnconnectedDeviceInOutputAction, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }
            return existingErrors;
        }

        /// <summary>
        /// Check to see if the property value is valid
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        public virtual bool IsValid(string propertyName)
        {
            bool valid = false;
            if (propertyName == "OutputListPP")
            {
                // Same rule as Validate, expressed as a bool for the property grid. Any other
                // property name reports invalid.
                valid = (this.OutputListPP.Count > 0) && ((this.OutputListPP.Count != 1) || (OutputListPP[0].IsConnectedToPanel));
            }
            return valid;
        }

        /// <summary>
        /// Check to see if the property value is valid
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        public virtual bool IsValidVDS(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Check to see if the property value is valid
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        #endregion

        #region Validate Unique Name

        /// <summary>
        /// Validates that the name of this instance object is unique using a few regulation types.
        /// </summary>
        /// <returns>A list of zero or more ValidationError objects if the object is not valid.</returns>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// Validates that the name of this instance object is unique using a few regulation types.
        /// </summary>
        /// <param name="existingErrors">The list of zero or more ValidationError objects that the validation will append to.</param>
        /// <returns>A list of zero or more ValidationError objects if the object is not valid.</returns>
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            return null;
        }

        /// <summary>
        /// Determines if this instance object name is valid.
        /// </summary>
        /// <param name="name">The name to validate.</param>
        /// <returns>True if this instance object name is valid, otherwise false.</returns>
        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        #endregion
        #endregion
    }

    #endregion

    #region ScheduledActionTimeConstraint -------------------------------------------------------------

    /// <summary>
    /// Object holding time constraints for scheduled actions
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ScheduledActionTimeConstraint
    {
        /// <summary>
        /// Type of frequency.  
        /// </summary>
        private ScheduleFrequencyTypes m_FrequencyType;

        /// <summary>
        /// Date and Time run.  This only applies and is editable for the frequency type of OneTime. 
        /// </summary>
        private DateTime m_RunOnDateTime;

        /// <summary>
        /// Day of the month to run on.   This only applies and is editable for the frequency type of Monthly
        /// </summary>
        private int m_DayOfMonth;

        /// <summary>
        /// Time of day to run on.   This only applies and is editable for the frequency type of Daily, Weekly, and Monthly
        /// </summary>
        private DateTime m_TimeOfDay;

        /// <summary>
        /// Days of the week to run on.   This only applies and is editable for the frequency type of Weekly.
        /// </summary>
        private ScheduledActionsWeekdayTypes m_RunOnWeekdays;

        /// <summary>
        /// Minute of the hour to run on.  This only applies and is editable for the frequency type of Hourly.
        /// </summary>
        private int m_RunOnMinute;

        /// <summary>
        /// Date and Time to adjust for determining next time to run.
        /// </summary>
        private DateTime m_RunOnRefDateTime;

        /// <summary>
        /// Run immediate.  This is often the case for on-schedule actions which run immediately responding to a schedule state change.
        /// </summary>
        private bool m_Immediate = false;


        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected ScheduledActionTimeConstraint()
        {
            // Defaults: a one-time run at midnight tomorrow, the first day of the month, a time of
            // day of midnight today, and a reference of midnight tomorrow. DateTime.Now is read
            // separately for each field.
            DateTime now = DateTime.Now;
            now = now.AddDays(1);
            m_RunOnDateTime = now.Date;
            m_DayOfMonth = 1;
            now = DateTime.Now;
            m_TimeOfDay = now.Date;
            now = DateTime.Now;
            now = now.AddDays(1);

            m_RunOnRefDateTime = now.Date;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequencyType">Type of frequency</param>
        public ScheduledActionTimeConstraint(ScheduleFrequencyTypes frequencyType)
        {
            // Same defaults as the serialization constructor. The frequency type is set last.
            DateTime now = DateTime.Now;
            now = now.AddDays(1);
            m_RunOnDateTime = now.Date;
            m_DayOfMonth = 1;
            now = DateTime.Now;
            m_TimeOfDay = now.Date;
            now = DateTime.Now;
            now = now.AddDays(1);

            m_RunOnRefDateTime = now.Date;


            m_FrequencyType = frequencyType;
        }

        /// <summary>
        /// Type of frequency.
        /// </summary>
        [Browsable(false)]
        public virtual ScheduleFrequencyTypes FrequencyType
        {
            get
            {
                return m_FrequencyType;
            }
            [ReadOnly(true)]
            set
            {
                m_FrequencyType = value;
            }
        }

        /// <summary>
        /// Discrete day to run on.  This is applicable for "OnTime" frequency type.
        /// </summary>
        [Browsable(false)]
        public virtual DateTime RunOnDateTime
        {
            get
            {
                return m_RunOnDateTime;
            }
            set
            {
                m_RunOnDateTime = value;
            }
        }


        /// <summary>
        /// Discrete day to run on.  This is applicable for "OnTime" frequency type.
        /// </summary>
        [SortedProperty(1)]
        [XmlIgnore]
        [PropertyValidator(typeof(PropertyValidatorDateTime))]
        public virtual DateTime RunOnDate
        {
            get
            {
                return m_RunOnDateTime.Date;
            }
            set
            {
                // Rebuilds the value through short date and time strings in the current culture,
                // which keeps the stored time of day. Seconds are dropped, because the short time
                // format has none.
                m_RunOnDateTime = DateTime.Parse(String.Format("{0} {1}",
                                                               value.ToShortDateString(),
                                                               m_RunOnDateTime.ToShortTimeString()));
            }
        }

        /// <summary>
        /// Time to run at.  This is applicable for all but "Immediate" frequency types.
        /// </summary>
        [SortedProperty(2)]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm")]
        [XmlIgnore]
        public virtual DateTime RunAtTime
        {
            get
            {
                return m_RunOnDateTime;
            }
            set
            {
                // Keeps the stored date and replaces only the time. Seconds and milliseconds of
                // the new value are lost through the short time string.
                m_RunOnDateTime = DateTime.Parse(String.Format("{0} {1}",
                                                                m_RunOnDateTime.ToShortDateString(),
                                                                value.ToShortTimeString()));
            }
        }

        /// <summary>
        /// Calendar day to run adjustment.  This is applicable for "Monthly" frequency type.
        /// </summary>
        [SortedProperty(3)]
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[]{1, 28})]
        public virtual int DayOfMonth
        {
            get
            {
                return m_DayOfMonth;
            }
            set
            {
                if (value < 1 || value > 28)
                {
                    throw new ApplicationException("DayOfMonth must be 1 to 28");
                }
                m_DayOfMonth = value;
            }
        }

        /// <summary>
        /// Time to run on.  This is applicable for "Monthly", "Weekly", and "Daily" frequency types.
        /// </summary>
        [SortedProperty(4)]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm")]
        public virtual DateTime TimeOfDay
        {
            get
            {
                return m_TimeOfDay;
            }
            set
            {
                m_TimeOfDay = value;
            }
        }

        /// <summary>
        /// Days of the week to run on.   This only applies and is editable for the frequency type of Weekly.
        /// </summary>
        [SortedProperty(5)]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [GlobalizedPropertyValueDisplayedAs("ScheduledActionsWeekdayTypes.None",
                                            "ScheduledActionsWeekdayTypes.Sunday",
                                            "ScheduledActionsWeekdayTypes.Monday",
                                            "ScheduledActionsWeekdayTypes.Tuesday",
                                            "ScheduledActionsWeekdayTypes.Wednesday",
                                            "ScheduledActionsWeekdayTypes.Thursday",
                                            "ScheduledActionsWeekdayTypes.Friday",
                                            "ScheduledActionsWeekdayTypes.Saturday",
                                            "ScheduledActionsWeekdayTypes.All")]
        public virtual ScheduledActionsWeekdayTypes RunOnWeekdays
        {
            get
            {
                return m_RunOnWeekdays;
            }
            set
            {
                m_RunOnWeekdays = value;
            }
        }

        /// <summary>
        /// Munite of the hour to run on.
        /// </summary>
        [SortedProperty(6)]
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[]{0, 59})]
        public virtual int RunOnMinute
        {
            get
            {
                return m_RunOnMinute;
            }
            set
            {
                // Range 0-59 matches the grid validator; values outside it throw rather than being
                // clamped.
                if (value < 0 || value > 59)
                {
                    throw new ApplicationException("RunOnMinute must be 0 to 59");
                }
                m_RunOnMinute = value;
            }
        }

        /// <summary>
        /// Determines if the on-schedule state change happens immediately or it uses the schedule
        /// </summary>
        [Browsable(false)]
        public virtual bool Immediate
        {
            get
            {
                return m_Immediate;
            }
            set
            {
                m_Immediate = value;
            }
        }

        /// <summary>
        /// Date and Time to adjust for determining next time to run. 
        /// </summary>
        [Browsable(false)]
        public virtual DateTime RunOnRefDateTime
        {
            get
            {
                return m_RunOnRefDateTime;
            }
            set
            {
                m_RunOnRefDateTime = value;
            }
        }


        /// <summary>
        /// Date adjustment value.
        /// </summary>
        [SortedProperty(7)]
        [XmlIgnore]
        [PropertyValidator(typeof(PropertyValidatorDateTime))]
        public virtual DateTime RunOnRefDate
        {
            get
            {
                return m_RunOnRefDateTime.Date;
            }
            set
            {
                // Same round trip through culture-formatted strings as RunOnDate, applied to the
                // reference date-time instead.
                m_RunOnRefDateTime = DateTime.Parse(String.Format("{0} {1}",
                                                           value.ToShortDateString(),
                                                           m_RunOnRefDateTime.ToShortTimeString()));
            }
        }


        /// <summary>
        /// Time offset hint onto the current time before calculating the next trigger time.
        /// </summary>
        [SortedProperty(8)]
        [PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm")]
        [XmlIgnore]
        public virtual DateTime RunAtRefTime
        {
            get
            {
                return m_RunOnRefDateTime;
            }
            set
            {
                // Keeps the reference date and replaces only its time of day, truncated to minutes
                // by the short time format.
                m_RunOnRefDateTime = DateTime.Parse(String.Format("{0} {1}",
                                                                   m_RunOnRefDateTime.ToShortDateString(),
                                                                   value.ToShortTimeString()));
            }
        }

        /// <summary>
        /// Summary tooltip of the schedule time constraint 
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual string RunOnString
        {
            get
            {
                StringBuilder sb;

                switch (FrequencyType)
                {
                    case ScheduleFrequencyTypes.Daily:
                            return String.Format(
                                GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.Daily")
                                , TimeOfDay.ToShortTimeString());

                    case ScheduleFrequencyTypes.EveryMinute:
                            return GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.EveryMinute");
                    case ScheduleFrequencyTypes.Hourly:
                        return String.Format(
                            GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.Hourly")
                            , RunOnMinute);
                    // Monthly text takes the day (1-28) and the short time of day, in that order,
                    // matching the placeholders of the resource string.
                    case ScheduleFrequencyTypes.Monthly:
                            return String.Format(
                                GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.Monthly")
                                , DayOfMonth, TimeOfDay.ToShortTimeString());
                    // OneTime uses RunOnDate and RunAtTime, which both read m_RunOnDateTime.
                    case ScheduleFrequencyTypes.OneTime:
                            return String.Format(
                                GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.OneTime")
                                , RunOnDate.ToShortDateString(), RunAtTime.ToShortTimeString());
                    
                    case ScheduleFrequencyTypes.Weekly:
                        sb = new StringBuilder();
                        // Enum.GetValues returns the values in ascending order, so the selected
                        // days are listed in flag order, joined by ", ".
                        foreach (ScheduledActionsWeekdayTypes day in Enum.GetValues(typeof(ScheduledActionsWeekdayTypes)))
                        {
                            switch (day)
                            {
                                // None and All are not single days and are skipped. All would
                                // always match when every day flag is set, and None (if zero)
                                // would always match, since (x & 0) == 0.
                                case ScheduledActionsWeekdayTypes.None:
                                case ScheduledActionsWeekdayTypes.All:
                                    break;
                                default:
                                    // Only flags that are fully present are listed. For example
                                    // Monday|Friday prints two names.
                                    if ((RunOnWeekdays & day) == day)
                                    {
                                        if (sb.Length > 0)
                                        {
                                            sb.Append(", ");
                                        }
                                        sb.Append(ScheduledActionsWeekdayOptions.ConvertToString(day));
                                    }
                                    break;

                            }
                        }
                        return String.Format(
                            GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.Weekly")
                            , sb.ToString(), TimeOfDay.ToShortTimeString());
                    // Frequency types not handled above are shown with the Never text.
                    default:
                        return GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnString.Never");
               }
            }
        }

        #region Type Enable methods

        /// <summary>
        /// These helpers tell which fields apply to each frequency, as the field comments state:
        /// the run date for OneTime, the day of month for Monthly, the time of day for Daily,
        /// Weekly and Monthly, the weekdays for Weekly and the minute for Hourly.
        /// </summary>
        public static bool EnableRunOnDateTime(ScheduleFrequencyTypes frequencyType)
        {
            return (frequencyType == ScheduleFrequencyTypes.OneTime);
        }

        public static bool EnableDayOfMonth(ScheduleFrequencyTypes frequencyType)
        {
            return (frequencyType == ScheduleFrequencyTypes.Monthly);
        }

        public static bool EnableTimeOfDay(ScheduleFrequencyTypes frequencyType)
        {
            return (frequencyType == ScheduleFrequencyTypes.Monthly)
                || (frequencyType == ScheduleFrequencyTypes.Weekly)
                || (frequencyType == ScheduleFrequencyTypes.Daily);
        }

        public static bool EnableRunOnWeekdays(ScheduleFrequencyTypes frequencyType)
        {
            return (frequencyType == ScheduleFrequencyTypes.Weekly);
        }

        public static bool EnableRunOnMinute(ScheduleFrequencyTypes frequencyType)
        {
            return (frequencyType == ScheduleFrequencyTypes.Hourly);
        }

        #endregion
        
        /// <summary>
        /// Method for easy string display of the schedule types
        /// </summary>
        /// <returns>string of schdule type</returns>
        public override string ToString()
        {
            // Shows only the frequency name. RunOnString gives the full description.
            return ScheduleFrequencyOptions.ConvertToString(m_FrequencyType);
        }
    }
    #endregion
}
