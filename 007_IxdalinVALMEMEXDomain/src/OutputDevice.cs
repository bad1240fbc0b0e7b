/*
 * Models one output of a security panel configuration: its timers, activation and silent-alarm
 * settings, its behavior items (held in an OutputFunctionCollection), and two-way links to
 * commanding keypads and output actions. The links are written to XML as guid arrays, and
 * AfterDeserialize turns those guids back into object references once the panel's devices and
 * scheduled actions are loaded. Several getters rewrite their backing field when they are read,
 * most of them when the output sits on a power supply port at static position 6 or 7. Copy and
 * Paste create a new device of the same runtime type. Validate, IsValid, IsValidVDS and
 * IsValidENGrade3 check the settings against panel firmware, reporting options and the VdS or
 * En50131Grade3 default sets.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using log4net;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities;
using System.Xml;
using SmartPropertyGrid = VisualHint.SmartPropertyGrid;


#endregion

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Base class for all VALMEMEX output devices.
    /// </summary>
    /// 
    public abstract class OutputDevice : Device, ICopyPaste, IValidatable
    {
        #region Public Nested Classes

        #endregion

        #region Private Fields
        /// <summary>
        /// Log Attributes
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Backs both DefaultActivation, the enum form that is serialized, and
        /// DefaultActivationString, the text form that the property grid edits, so the two forms
        /// can never disagree.
        /// </summary>
        private OutputPatternTypes m_DefaultActivation;
        /// <summary>
        /// A time span in seconds. OffTimerPeriod clamps it to 7199 on read, and
        /// OffTimerPeriodDisplay shows it as an HH:mm:ss time of day.
        /// </summary>
        private int m_OffTimerPeriod;
        private OutputFunctionCollection m_OutputFunctionCollection;
        /// <summary>
        /// Starts at Ignore, so a new device has that rule, and so does a deserialized one whose
        /// XML does not set SilentAlarmRule.
        /// </summary>
        private OutputSilentRuleTypes m_SilentAlarmRule = OutputSilentRuleTypes.Ignore;
        /// <summary>
        /// Both ActivationDelay accessors overwrite this field with None, so it never holds any
        /// other value once either accessor has run.
        /// </summary>
        private CaldelioOutputTimeCodingTypes m_ActivationDelay;
        /// <summary>
        /// Protected, so subclasses can read or write it directly without the power-supply rewrite
        /// that the DetectOutputTrigger getter applies.
        /// </summary>
        protected bool m_DetectOutputTrigger = false;
        /// <summary>
        /// The RestPosition getter turns On into Off in this field whenever it is read.
        /// </summary>
        private RestPositionTypes m_RestPosition;
        /// <summary>
        /// Only the OutputTurnOnLogic getter rewrites this field. OutputTurnOnLogicString reads and
        /// writes it without that step.
        /// </summary>
        private AndOrTypes m_OutputTurnOnLogic;
        /// <summary>
        /// Seconds, like the off timer. IsValidVDS and IsValidENGrade3 read this field directly and
        /// accept only 0 to 5.
        /// </summary>
        private int m_ActivationDelayTime;
        /// <summary>
        /// Protected for subclasses. The TurnOffOnlyWhenMaxTimerExpires getter forces it to false
        /// on power supply ports 6 and 7.
        /// </summary>
        protected bool m_TurnOffOnlyWhenMaxTimerExpires = false;
        /// <summary>
        /// When true under the VdS or En50131Grade3 default sets, Validate adds info entries and
        /// compares keypad speaker and LED behavior items against the keypad's defaults.
        /// </summary>
        private bool m_modifyBehaviorItems = false;

        /// <summary>
        /// The live keypad references. AddCommandingKeypad and RemoveCommandingKeypad change this
        /// list, and AfterDeserialize fills it from m_CommandingKeypadListGuids.
        /// </summary>
        private IList<SystemKeypadDevice> m_CommandingKeypadList = new List<SystemKeypadDevice>();
        /// <summary>
        /// The live output action references, changed through AddOutputAction and
        /// RemoveOutputAction and filled by AfterDeserialize. Outside callers only ever see it
        /// wrapped read-only or copied.
        /// </summary>
        private IList<OutputAction> m_OutputActionList = new List<OutputAction>();
        /// <summary>
        /// Guids the XML serializer hands to the CommandingKeypadListGuids setter. Only
        /// AfterDeserialize reads them, and nothing updates them when the live list changes
        /// afterwards.
        /// </summary>
        private List<Guid> m_CommandingKeypadListGuids = new List<Guid>();
        /// <summary>
        /// Guids from the OutputActionListGuids setter, waiting for AfterDeserialize to resolve
        /// them against the panel's scheduled actions.
        /// </summary>
        private List<Guid> m_OutputActionListGuids = new List<Guid>();
        /// <summary>
        /// Starts as true, so a new device, or XML without this element, allows activation in that
        /// mode.
        /// </summary>
        private bool m_ActivationDuringInsatallerMode = true;
        #endregion

        #region Private Properties

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the grid and written as a CommandingKeypads element with one Keypad item per
        /// guid. The getter and setter use different storage: the getter builds its result from the
        /// live keypad list, while the setter only fills the pending guid list. Reading this
        /// property after XML has set it, but before AfterDeserialize runs, therefore returns the
        /// live list's guids, not the ones just set.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Keypad")]
        [XmlArray("CommandingKeypads")]
        public virtual Guid[] CommandingKeypadListGuids
        {
            get
            {
                // Built fresh on each read from the current keypad objects, so it always matches
                // the live links at that moment.
                List<Guid> retval = new List<Guid>();

                foreach (SystemKeypadDevice device in CommandingKeypadList)
                {
                    retval.Add(device.Guid);
                }

                // A new array on every call, so changing the returned array has no effect on the
                // device.
                return retval.ToArray();
            }
            set
            {
                // Copies the incoming array into a new list. A null array makes the List
                // constructor throw. If the XML has no CommandingKeypads element, the serializer
                // never calls this setter and the pending list stays empty.
                m_CommandingKeypadListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Works like CommandingKeypadListGuids: written as OutputActions with Action items, the
        /// getter built from the live actions, and the setter only staging guids for
        /// AfterDeserialize.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Action")]
        [XmlArray("OutputActions")]
        public virtual Guid[] OutputActionListGuids
        {
            get
            {
                // Reads through OutputActionList, the read-only wrapper, so the guids come out in
                // the order the actions sit in the live list.
                List<Guid> retval = new List<Guid>();

                foreach (OutputAction action in OutputActionList)
                {
                    retval.Add(action.Guid);
                }

                return retval.ToArray();
            }
            set
            {
                // Replaces any guids staged earlier. Only the latest array given to the setter is
                // resolved.
                m_OutputActionListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// The serialized enum form, hidden from the grid. The grid edits DefaultActivationString,
        /// which writes the same field.
        /// </summary>
        [Browsable(false)]
        public virtual OutputPatternTypes DefaultActivation
        {
            get { return m_DefaultActivation; }
            set { m_DefaultActivation = value; }
        }

        /// <summary>
        /// Shown in the grid as a drop-down list through OutputPatternConverter. Each get and set
        /// converts through OutputPatternOptions, so the stored value stays an enum.
        /// </summary>
        [TypeConverter(typeof(OutputPatternConverter))]
        [SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DefaultActivationString
        {
            get { return OutputPatternOptions.ConvertToString(m_DefaultActivation); }
            set { m_DefaultActivation = OutputPatternOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Hidden from the grid, which edits OffTimerPeriodDisplay instead. The upper limit is 7199
        /// seconds, which shows as 01:59:59.
        /// </summary>
        [Browsable(false)]
        public virtual int OffTimerPeriod
        {
            get {
                // The clamp is written back into the field, not just applied to the returned
                // value. A stored 9000 becomes 7199 for good once this getter runs. Values of 7199
                // or less, including negatives, pass through unchanged.
                if (m_OffTimerPeriod > 7199)
                {
                    m_OffTimerPeriod = 7199;
                }
                return m_OffTimerPeriod; 
            }
            // Stores any integer without checks. Only the getter applies the 7199 limit.
            set { m_OffTimerPeriod = value; }
        }

        /// <summary>
        /// Shows the seconds as a time of day for the grid's HH:mm:ss editor, with
        /// PropertyValidatorMaxHour given the argument 2.
        /// </summary>
        [SmartPropertyGrid.PropertyFeel("datetime")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyDateTimeLook), "HH:mm:ss")]
        /// <summary>
        /// text box for timer period, takes values between 0-2 hours
        /// </summary>
        [SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public virtual DateTime OffTimerPeriodDisplay
        {
            get
            {
                // Adds the seconds to today's midnight. For example, 3725 seconds gives today at
                // 01:02:05. The date part has no meaning here.
                return DateTime.Today.Date + new TimeSpan(0, 0, m_OffTimerPeriod);
            }
            set
            {
                // Keeps only the time of day and drops the date. For 01:02:05 this stores 1*3600 +
                // 2*60 + 5 = 3725, and the largest value it can produce is 23:59:59, or 86399.
                m_OffTimerPeriod = value.Hour * 60 * 60 + value.Minute * 60 + value.Second;
            }
        }

        /// <summary>
        /// The serialized enum form of the silent alarm rule. The grid edits it through
        /// SilentAlarmRuleString.
        /// </summary>
        [Browsable(false)]
        public virtual OutputSilentRuleTypes SilentAlarmRule
        {
            get { return m_SilentAlarmRule; }
            set { m_SilentAlarmRule = value; }
        }

        /// <summary>
        /// Text form of m_SilentAlarmRule for the grid list, converted both ways by
        /// OutputSilentRuleOptions. It is excluded from XML because SilentAlarmRule already carries
        /// the value.
        /// </summary>
        [TypeConverter(typeof(OutputSilentRuleConverter))]
        [SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SilentAlarmRuleString
        {
            get { return OutputSilentRuleOptions.ConvertToString(m_SilentAlarmRule); }
            set { m_SilentAlarmRule = OutputSilentRuleOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Serialized as the OutputFunctionCollection element. Copy and Paste use the setter to
        /// give the new device its own collection, one built with that device as its owner.
        /// </summary>
        [TypeConverter(typeof(GlobalizedObjectConverter))]
        [XmlElement(ElementName = "OutputFunctionCollection")]
        public virtual OutputFunctionCollection OutputFunctions
        {
            // Both constructors set this, so it is non-null unless a caller assigns null through
            // the setter. AfterDeserialize, Destroy and Validate all call into it without a null
            // check.
            get { return m_OutputFunctionCollection; }
            set { m_OutputFunctionCollection = value; }
        }

        /// <summary>
        /// Returns the live list itself, not a copy. Adding to it directly skips the keypad's side
        /// of the link, which AddCommandingKeypad maintains.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<SystemKeypadDevice> CommandingKeypadList
        {
            get { return m_CommandingKeypadList; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual List<SystemKeypadDevice> CommandingKeypadListPP
        {
            // A snapshot copy, so a caller can add or remove keypads on the device while walking
            // this list.
            get { return new List<SystemKeypadDevice>(CommandingKeypadList); }
        }

        /// <summary>
        /// Method used to add a device keypad to an output device
        /// </summary>
        /// <param name="keypad"></param>
        /// <param name="addToKeypad"></param>
        /// <returns></returns>
        public virtual SystemKeypadDevice AddCommandingKeypad(SystemKeypadDevice keypad,bool addToKeypad)
        {
            // The Contains check makes a repeated add a no-op, so a keypad appears at most once
            // through this path.
            if (!m_CommandingKeypadList.Contains(keypad))
            {
                m_CommandingKeypadList.Add(keypad);

                if (addToKeypad)
                {
                    // Passes false so the keypad records this output without calling back into
                    // AddCommandingKeypad. That keeps the two-way link from looping.
                    keypad.AddOutputToCommandableOutputs(this,false);
                }
            }

            // Returns the keypad it was given, whether or not it was already in the list.
            return keypad;
        }

        /// <summary>
        /// The mirror of AddCommandingKeypad. Removing a keypad that is not linked does nothing,
        /// and removeFromKeypad chooses whether the keypad also drops this output from its
        /// commandable outputs.
        /// </summary>
        internal virtual void RemoveCommandingKeypad(SystemKeypadDevice keypad,bool removeFromKeypad)
        {
            if (m_CommandingKeypadList.Contains(keypad))
            {
                m_CommandingKeypadList.Remove(keypad);

                if (removeFromKeypad)
                {
                    // Passes false so the keypad does not call back into this method while it
                    // unlinks itself.
                    keypad.RemoveOutputFromCommandableOutputs(this,false);
                }
            }
        }

        /// <summary>
        /// Wraps the live list read-only: it shows later adds and removes, but callers cannot
        /// change it. Changes must go through AddOutputAction or RemoveOutputAction so that the
        /// action's side stays linked.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<OutputAction> OutputActionList
        {
            get { return new ReadOnlyCollection<OutputAction>(m_OutputActionList); }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<OutputAction> OutputActionListPP
        {
            // A copy of the wrapped list, so callers can change the device's actions while walking
            // it.
            get { return new List<OutputAction>(OutputActionList); }
        }

        /// <summary>
        /// Adds the action once and asks it to record this output, so that both sides are linked.
        /// Returns the action either way, for chaining.
        /// </summary>
        public virtual OutputAction AddOutputAction(OutputAction action)
        {
            if (!m_OutputActionList.Contains(action))
            {
                m_OutputActionList.Add(action);
                // Runs after the local add. If the action calls back into AddOutputAction, the
                // Contains check stops a second entry.
                action.AddOutput(this);
            }
            return action;
        }

        /// <summary>
        /// Removes the link on both sides. An action that is not in the list is ignored, and
        /// RemoveOutput is not called for it.
        /// </summary>
        public virtual void RemoveOutputAction(OutputAction action)
        {
            if (m_OutputActionList.Contains(action))
            {
                m_OutputActionList.Remove(action);
                action.RemoveOutput(this);
            }
        }

        /// <summary>
        /// Not a real setting in this class: every get and every set writes None into the field.
        /// Whatever the grid or XML supplies is discarded, and every read returns None.
        /// </summary>
        [Browsable(false)]
        public CaldelioOutputTimeCodingTypes ActivationDelay
        {
            get
            {
                m_ActivationDelay =  CaldelioOutputTimeCodingTypes.None;
                return m_ActivationDelay;
            }
            set
            {
                m_ActivationDelay = CaldelioOutputTimeCodingTypes.None;
            }
        }

        /// <summary>
        /// Reads and writes through ActivationDelay, so the grid always shows None's text and
        /// choosing another entry has no effect.
        /// </summary>
        [TypeConverter(typeof(CaldelioOutputTimeCodingConverter))]
        [SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ActivationDelayString
        {
            get { return CaldelioOutputTimeCodingOptions.ConvertToString(ActivationDelay); }
            set { ActivationDelay = CaldelioOutputTimeCodingOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Shown as a checkbox with no text. The getter can override the stored value, as the
        /// condition below shows.
        /// </summary>
        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool DetectOutputTrigger
        {
            get {
                // The checks are nested so that ConnectedTo is tested before ParentDevice is read,
                // and ParentDevice before its type is checked. An unconnected output returns its
                // stored flag unchanged.
                if (ConnectedTo != null)
                {
                    if (ConnectedTo.ParentDevice != null)
                    {
                        if ((ConnectedTo.ParentDevice) is PowerSupplyDevice)
                        {
                            // A PowerSupplyDevice port at static position 6 or 7 forces the flag
                            // off and writes false back into the field. Moving the device
                            // elsewhere later leaves false in place until the setter runs again.
                            if (ConnectedTo.StaticPosition == 6 || ConnectedTo.StaticPosition == 7)
                            {
                                m_DetectOutputTrigger = false;
                            }
                        }
                    }
                }
                return m_DetectOutputTrigger; 
            }
            // Stores the value without checks. On power supply ports 6 and 7, the next read turns
            // it back to false.
            set { m_DetectOutputTrigger = value; }
        }

        /// <summary>
        /// Hidden from the grid. Only Off or any value other than On can come out of the getter.
        /// </summary>
        [Browsable(false)]
        public RestPositionTypes RestPosition
        {
            get
            {
                // On is rewritten to Off in the field itself. For example, setting On and then
                // reading returns Off, and Off is also what gets serialized after any read.
                if (m_RestPosition == RestPositionTypes.On)
                {
                    m_RestPosition = RestPositionTypes.Off;
                }
                return m_RestPosition;
            }
            set { m_RestPosition = value; }

        }

        /// <summary>
        /// Hidden and not serialized. It always shows Off's text, and any value written sets
        /// RestPosition to Off, whatever string was given.
        /// </summary>
        [TypeConverter(typeof(RestPositionConverter))]
        [SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual string RestPositionString
        {
            get { return RestPositionOptions.ConvertToString(RestPositionTypes.Off); }
            set { RestPosition = RestPositionTypes.Off; }
        }

        /// <summary>
        /// Hidden from the grid, which edits OutputTurnOnLogicString. The getter uses the same
        /// power-supply port test as DetectOutputTrigger.
        /// </summary>
        [Browsable(false)]
        public virtual AndOrTypes OutputTurnOnLogic
        {
            get
            {
                if (ConnectedTo != null)
                {
                    if (ConnectedTo.ParentDevice != null)
                    {
                        if ((ConnectedTo.ParentDevice) is PowerSupplyDevice)
                        {
                            if (ConnectedTo.StaticPosition == 6 || ConnectedTo.StaticPosition == 7)
                            {
                                // On power supply ports 6 and 7 the logic is forced to OR and
                                // stored, whatever the setter put there before.
                                m_OutputTurnOnLogic = AndOrTypes.OR;
                            }
                        }
                    }
                }
                return m_OutputTurnOnLogic;
            }
            set { m_OutputTurnOnLogic = value; }
        }

        /// <summary>
        /// Converts through AndOrOptions and uses the field directly, not the OutputTurnOnLogic
        /// getter. The grid therefore shows the stored value, and the power-supply rewrite only
        /// shows here after that getter has run.
        /// </summary>
        [TypeConverter(typeof(AndOrConverter))]
        [SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OutputTurnOnLogicString
        {
            get { return AndOrOptions.ConvertToString(m_OutputTurnOnLogic); }
            set { m_OutputTurnOnLogic = AndOrOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Hidden from the grid, which edits ActivationDelayTimeDisplay. The getter zeroes the
        /// value on power supply ports 6 and 7 and then applies the 7199-second limit.
        /// </summary>
        [Browsable(false)]
        public virtual int ActivationDelayTime
        {
            get
            {
                if (ConnectedTo != null)
                {
                    if (ConnectedTo.ParentDevice != null)
                    {
                        if ((ConnectedTo.ParentDevice) is PowerSupplyDevice)
                        {
                            if (ConnectedTo.StaticPosition == 6 || ConnectedTo.StaticPosition == 7)
                            {
                                // The zeroing runs first, so on those ports a stored 8000 becomes
                                // 0 and the clamp below never fires. On any other port, 8000
                                // becomes 7199.
                                m_ActivationDelayTime = 0;
                            }
                        }
                    }
                }
                // Written back into the field, like the off timer limit: the clamped value
                // replaces the stored one.
                if (m_ActivationDelayTime > 7199)
                {
                    m_ActivationDelayTime = 7199;
                }
                return m_ActivationDelayTime;
            }
            set { m_ActivationDelayTime = value; }
        }

        /// <summary>
        /// The same seconds-to-time mapping as OffTimerPeriodDisplay, applied to
        /// m_ActivationDelayTime. For example, 5 seconds shows as 00:00:05, the largest value
        /// IsValidVDS accepts.
        /// </summary>
        [SmartPropertyGrid.PropertyFeel("datetime")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyDateTimeLook), "HH:mm:ss")]
        /// <summary>
        /// text box for timer period, takes values between 0-2 hours
        /// </summary>
        [SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorMaxHour), 2)]
        [XmlIgnore]
        public virtual DateTime ActivationDelayTimeDisplay
        {
            get
            {
                return DateTime.Today.Date + new TimeSpan(0, 0, m_ActivationDelayTime);
            }
            set
            {
                // The date is dropped and hours, minutes and seconds become seconds. For 00:00:05
                // this stores 5.
                m_ActivationDelayTime = value.Hour * 60 * 60 + value.Minute * 60 + value.Second;
            }
        }

        /// <summary>
        /// A checkbox whose getter forces false on power supply ports 6 and 7 and stores it, using
        /// the same nested test as DetectOutputTrigger.
        /// </summary>
        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool TurnOffOnlyWhenMaxTimerExpires
        {
            get
            {
                if (ConnectedTo != null)
                {
                    if (ConnectedTo.ParentDevice != null)
                    {
                        if ((ConnectedTo.ParentDevice) is PowerSupplyDevice)
                        {
                            if (ConnectedTo.StaticPosition == 6 || ConnectedTo.StaticPosition == 7)
                            {
                                m_TurnOffOnlyWhenMaxTimerExpires = false;
                            }
                        }
                    }
                }
                return m_TurnOffOnlyWhenMaxTimerExpires;
            }
            set { m_TurnOffOnlyWhenMaxTimerExpires = value; }
        }

        /// <summary>
        /// Modify Behavior Items is a programmable attribute of the output.
        /// </summary>

        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool ModifyBehaviorItems
        {
            // A plain stored flag with no rewrite. Validate reads it to decide whether the VdS
            // keypad checks run.
            get
            {
                return m_modifyBehaviorItems;
            }
            set { m_modifyBehaviorItems = value; }
        }


        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool ActivationDuringInsatallerMode
        {
            // A plain stored flag with no rewrite or validation.
            get
            {
                return m_ActivationDuringInsatallerMode;
            }
            set { m_ActivationDuringInsatallerMode = value; }
        }

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Parameterless and protected. Copy reaches it through Activator.CreateInstance(type,
        /// true), which also accepts non-public constructors. It creates the owned function
        /// collection but passes no name, panel or device type to the base class; those must be set
        /// afterwards.
        /// </summary>
        protected OutputDevice()
        {
            // The collection gets this device as its owner, so OutputFunctions is ready before any
            // property setter or AfterDeserialize runs.
            m_OutputFunctionCollection = new OutputFunctionCollection(this);
        }

        /// <summary>
        /// For outputs that are not contained in another device. Paste calls this signature through
        /// reflection with an empty name and the source's panel, so a subclass without a matching
        /// public constructor makes Paste throw MissingMethodException.
        /// </summary>
        public OutputDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Fixes the device type as Output in the base class, then creates the function collection
        /// once the base constructor has finished.
        /// </summary>
        public OutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, DeviceTypes.Output, panel, containedDeviceType)
        {
            m_OutputFunctionCollection = new OutputFunctionCollection(this);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Turns the staged guids into references and must run only after the panel's device list
        /// and scheduled actions are loaded, because it looks everything up there. Base restoration
        /// runs first. Found objects go straight into the live lists, skipping the Contains check
        /// and the back-link calls that AddCommandingKeypad and AddOutputAction make, so the
        /// keypads and actions must restore their own side.
        /// </summary>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);


            foreach (Guid deviceGuid in m_CommandingKeypadListGuids)
            {
                // Searches the panel's snapshot device list by guid. The as cast yields null both
                // when no device has the guid and when the device with that guid is not a
                // SystemKeypadDevice, and both cases go to the error log.
                SystemKeypadDevice device = panel.DeviceListPP.Find(delegate(Device d) { return d.Guid == deviceGuid; }) as SystemKeypadDevice;

                if (device != null)
                {
                    // A guid that appears twice in the XML is added twice, because this path has
                    // no duplicate check.
                    m_CommandingKeypadList.Add(device);
                }
                else
                {
                    // Checks IsErrorEnabled first, so the message is only formatted when error
                    // logging is switched on.
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("SystemKeypadDevice '{0}' was not found", deviceGuid);
                    }
                }
            }

            // Each staged action guid is looked for in the action list of every scheduled action
            // on the panel, not only the first.
            foreach (Guid actionGuid in m_OutputActionListGuids)
            {
                foreach (ScheduledAction scheduledAction in panel.ScheduledActionListPP)
                {
                    // Inside the Domain namespace, Action here is the domain type, which has a
                    // Guid, not System.Action. An action with the guid that is not an OutputAction
                    // counts as not found.
                    OutputAction outputAction = scheduledAction.ActionListPP.Find(delegate(Action a) { return a.Guid == actionGuid; }) as OutputAction;

                    if (outputAction != null)
                    {
                        m_OutputActionList.Add(outputAction);
                    }
                    else
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("OutputAction '{0}' was not found", actionGuid);
                        }
                    }
                }
            }

            // The function collection restores its own references last, after this device's keypad
            // and action lists have been rebuilt.
            m_OutputFunctionCollection.AfterDeserialize(this);
        }
        /// <summary>
        /// Connects directly to an output port; other ports are handled by the base class.
        /// </summary>
        /// <param name="port"></param>
        public override void ConnectTo(Port port)
        {
            // Output ports get the direct connection through ConnectToPort. Any other port type
            // goes to the base class's ConnectTo.
            if (port is OutputPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        /// <summary>
        /// Tears down the keypad links first, then the function collection, then the base device,
        /// so the keypads let go of this output before the base class destroys it.
        /// </summary>
        public override void Destroy()
        {
            // Walks from the last index down. If the keypad calls back into RemoveCommandingKeypad
            // and the list shrinks, the indexes still ahead stay valid.
            for (int i = CommandingKeypadList.Count-1; i >= 0; i--)
            {
                // Passes true so the keypad side drops this output too, which is the reverse of
                // the false used by AddCommandingKeypad.
                CommandingKeypadList[i].RemoveOutputFromCommandableOutputs(this,true);
            }

            // Gives the owned function collection its own teardown before the base class destroys
            // the device.
            OutputFunctions.Destroy();
            base.Destroy();
        }
        #region ICopyPaste Members

        /// <summary>
        /// For copy and paste, disposing an output means destroying it, including unlinking its
        /// keypads.
        /// </summary>
        void ICopyPaste.Dispose()
        {
            Destroy();
        }

        /// <summary>
        /// Every output device can be copied. No state is checked.
        /// </summary>
        bool ICopyPaste.CanBeCopied()
        {
            return true;
        }

        /// <summary>
        /// Every output device can be pasted. No state is checked.
        /// </summary>
        bool ICopyPaste.CanBePasted()
        {
            return true;
        }

        /// <summary>
        /// Builds a duplicate on the same panel. The copy gets a new guid, its own function
        /// collection, the source's keypads (linked on the device side only) and, for virtual
        /// outputs, an empty area list.
        /// </summary>
        ICopyPaste ICopyPaste.Copy()
        {
            // Creates the same runtime type as the source, through a parameterless constructor
            // that may be non-public. The as cast gives null only if that type were not an
            // OutputDevice.
            OutputDevice newDevice = Activator.CreateInstance(this.GetType(), true) as OutputDevice;

            // Copies property values with ObjectCopy and then gives the result its own guid, so
            // the source and the copy do not share an identity.
            ObjectCopy.Copy(this, newDevice);
            //It should be done in Pasting
            newDevice.Guid = Guid.NewGuid();
            // The duplicate stays on the source's panel, because the parameterless constructor
            // never set one.
            newDevice.Panel = Panel;

            // Replaces whatever ObjectCopy left in OutputFunctions with a collection owned by the
            // new device. Three collection-level settings are then carried over one by one.
            newDevice.OutputFunctions = new OutputFunctionCollection(newDevice);
            newDevice.OutputFunctions.IncludeBellTest = OutputFunctions.IncludeBellTest;
            newDevice.OutputFunctions.LogicLevelDefinition = OutputFunctions.LogicLevelDefinition;
            newDevice.OutputFunctions.ActivateForOnboardTamper = OutputFunctions.ActivateForOnboardTamper;
            foreach (OutputFunction outputFunction in OutputFunctions.OutputFunctions)
            {
                // Each behavior item is rebuilt through the factory from its FunctionType and
                // Scope, so the new item has the right concrete class. Its properties are then
                // copied and it is added to the new collection.
                OutputFunction newOutputFunction = OutputFunctionFactory.Make(outputFunction.FunctionType, outputFunction.Scope);
                ObjectCopy.Copy(outputFunction, newOutputFunction);
                newDevice.OutputFunctions.AddOutputFunction(newOutputFunction);
            }

            foreach (SystemKeypadDevice keypad in CommandingKeypadList)
            {
                // Passes false, so the new device lists the keypad but the keypad is not told
                // about the new device.
                newDevice.AddCommandingKeypad(keypad, false);
            }

            // For a virtual output, every area that the copy picked up is removed. Going backwards
            // through the snapshot list keeps the indexes still ahead valid while items are
            // removed.
            if (newDevice is VirtualOutputDevice)
            {
                for (int Index=((newDevice as VirtualOutputDevice).VirtualOutputAreaListPP.Count -1);Index>=0;Index--)
                {
                    (newDevice as VirtualOutputDevice).RemoveVirtualOutputArea((newDevice as VirtualOutputDevice).VirtualOutputAreaListPP[Index]);
                }
            }

            // Returned as ICopyPaste. Nothing here adds the duplicate to the panel.
            return newDevice;
        }

        /// <summary>
        /// Builds a pasted device through the public (name, panel) constructor, with an empty name
        /// that is replaced below. Unlike Copy, it renames the device, filters the tamper flag and
        /// source devices, and links keypads on both sides.
        /// </summary>
        ICopyPaste ICopyPaste.Paste()
        {
            OutputDevice newDevice = Activator.CreateInstance(this.GetType(), new object[] { String.Empty, Panel }) as OutputDevice;

            ObjectCopy.Copy(this, newDevice);
            //It should be done in Pasting
            newDevice.Guid = Guid.NewGuid();
            // The pasted device is named with the display name of its type, not the source's name.
            newDevice.Name = DisplayInfo.GetDisplayName(this.GetType());
            newDevice.OutputFunctions = new OutputFunctionCollection(newDevice);
            newDevice.OutputFunctions.IncludeBellTest = OutputFunctions.IncludeBellTest;
            newDevice.OutputFunctions.LogicLevelDefinition = OutputFunctions.LogicLevelDefinition;
            // The onboard tamper flag is carried over only if the session's current panel reports
            // onboard tamper; otherwise the pasted device gets false. This tests
            // ValmemexSession.CurrentPanel, not the device's Panel.
            if (ValmemexSession.CurrentPanel.OnboardTamperTobeReported)
            {
                newDevice.OutputFunctions.ActivateForOnboardTamper = OutputFunctions.ActivateForOnboardTamper;
            }
            else
            {
                newDevice.OutputFunctions.ActivateForOnboardTamper = false;
            }
            foreach (OutputFunction outputFunction in OutputFunctions.OutputFunctions)
            {
                OutputFunction newOutputFunction = OutputFunctionFactory.Make(outputFunction.FunctionType, outputFunction.Scope);
                ObjectCopy.Copy(outputFunction, newOutputFunction);

                //Source Function is deleted and that Output is getting pasted
                if (newOutputFunction is DeviceSpecificOutputFunction && (newOutputFunction as DeviceSpecificOutputFunction).SourceDevice != null
                    && (newOutputFunction as DeviceSpecificOutputFunction).SourceDevice.Panel == null)
                {
                    (newOutputFunction as DeviceSpecificOutputFunction).SourceDevice = null;
                }

                // Added to the new collection after any stale source device has been cleared, so
                // the item does not keep a reference to a device with no panel.
                newDevice.OutputFunctions.AddOutputFunction(newOutputFunction);
            }

            foreach (SystemKeypadDevice keypad in CommandingKeypadList)
            {
                // Passes true, so each keypad also records the pasted output, unlike Copy, which
                // links only the device side.
                newDevice.AddCommandingKeypad(keypad, true);
            }

            return newDevice;
        }

        #endregion

        /// <summary>
        /// Virtual to give a common return type for the behavior items of speaker and LED outputs.
        /// </summary>
        /// <returns></returns>
        public virtual List<String> GetSupportedOutputPatternEnumerationStrings()
        {
            // Every branch puts Off first, so the list is never empty and its first entry is
            // always Off's text. The device's type picks the branch, and the order of the checks
            // decides it: speaker first, then the four FNB420 types, then everything else.
            List<String> retVal = new List<string>();
            // Speaker outputs get six fixed entries, Off through IntrusionTrouble, in this order.
            if (this is SpeakerOutputDevice)
            {
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.Off));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ChimeOnce));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.EntryDelay));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ExitDelayFinal));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.IntrusionAlarm));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.IntrusionTrouble));
            }
            else if (this is FNB420ABDevice || this is FNB420BSDevice || this is FNB420UBSDevice || this is FNB420UABDevice)
            {
                // The four FNB420 types share one list of 33 entries, Off followed by 32 tone
                // patterns. The order added here is the order returned.
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.Off));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.DIN33404));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.SWEEP_50HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.SWEEP_7HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.FASTSWEEP));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.BACKUP_ALARM));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_BS5839));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ALT_BS5839));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.CONT_BS5839));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ALT_BS5839_2HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_970HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_2900HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_1000HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.MED_SWEEP));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ALT_UK_MRKT));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_UK_MRKT));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_BACKUP));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.ALT_2HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.SWP_1HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.SWP_10HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.SLOW_WHOOP));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.CNT_2900));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.FASTSWEEP_50HZ));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.FRENCH_FIRE));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.HOLLAND));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.PELICAN));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.CNT_SWEDISH));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_SWEDISH));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.INT_SWEDISH_031711));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.US_3TONE));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.US_LFPATTERN));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.US_3HILO));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.THYSSEN_KRUPP));
            }
            else
            {
                // Any other output gets Off and Steady, and the two LED types below also get three
                // blink speeds. For example, an LEDOutputDevice gets five entries: Off, Steady,
                // LedSlow, LedMedium, LedFast.
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.Off));
                retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.Steady));
                //LED outputs support additional blink patterns
                if (this is LEDOutputDevice || this is LEDOutputDeviceforATG420)
                {
                    retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.LedSlow));
                    retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.LedMedium));
                    retVal.Add(OutputPatternOptions.ConvertToString(OutputPatternTypes.LedFast));
                }
            }

            return retVal;
        }

        public override List<ValidationError> Validate()
        {
            // The list is replaced by base.Validate at once, so the empty list built here is never
            // used.
            List<ValidationError> lstErrors = new List<ValidationError>();
            lstErrors = base.Validate();
            ValidationError newError = null;

            // Behavior item checks run only for an output connected to the panel. The activation
            // delay checks at the end run either way.
            if (IsConnectedToPanel)
            {
                lstErrors = OutputFunctions.Validate();

                // Adds the base checks from the list-taking overload to the function collection's
                // own errors.
                lstErrors.AddRange(base.Validate(lstErrors));
                // Debug count of errors gathered so far. It is only formatted when debug logging
                // is enabled.
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}",lstErrors.Count, this);
                }

                /*******VDS *********/
                //check the validation between speaker device and default properties
                if (ConnectedTo != null && ConnectedTo.ParentDevice is SystemKeypadDevice)
                {
                    // Firmware versions are compared as integers, which depends on
                    // PanelFirmwareVersionTypes being declared in ascending order. The keypad
                    // checks run on MAP1_4_7 or later, or whenever the session is offline.
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.MAP1_4_7 ||
                        !ValmemexSession.Connected)
                    {
                        // Under the VdS or En50131Grade3 default sets with validation on, a ticked
                        // ModifyBehaviorItems adds an Info entry in the VdS category against that
                        // property.
                        if (ValmemexSession.CurrentPanel.VdSPanelValidate)
                        {
                            //Raise an Error if VdS set .
                            if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS ||
                                ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
                            {
                                if (ModifyBehaviorItems)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAllowAccessOutsideScope),
                                            GlobalizedResourceManager.GetString("Device.ModifyBehaviorItems.DisplayName"));
                                    lstErrors.Add(new ValidationError(this,
                                        "ModifyBehaviorItems",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.VdSAllowAccessOutsideScope, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }
                            }
                        }

                        //Keypad speaker defaults validation
                        if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                            (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS ||
                            ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3) &&
                            ModifyBehaviorItems)
                        {
                            // For the keypad's speaker port only, this builds a temporary
                            // SpeakerOutputDevice on the current panel and has the keypad fill it
                            // with default behavior items. The device's items are then checked
                            // against those defaults: first by count, then name by name.
                            if (ConnectedTo != null && ConnectedTo.ParentDevice != null
                                && ConnectedTo.ParentDevice is SystemKeypadDevice
                                && ConnectedTo == (ConnectedTo.ParentDevice as SystemKeypadDevice).SpeakerPort)
                            {
                                bool InValidSpeaker = false;
                                bool speakerItemExists = false;
                                SpeakerOutputDevice speaker = new SpeakerOutputDevice(
                                "speaker", ValmemexSession.CurrentPanel);
                                (ConnectedTo.ParentDevice as SystemKeypadDevice).CreateDefaultOutputFunctionsForSpeaker(speaker);

                                // Different counts settle the result at once, without comparing
                                // names. For example, defaults {A,B,C} against items {A,B} adds
                                // the entry.
                                if (speaker.OutputFunctions.OutputFunctionList.Count !=
                                    OutputFunctions.OutputFunctionList.Count)
                                {
                                    InValidSpeaker = true;
                                }
                                else
                                {
                                    // Each default name is looked for among the device's items,
                                    // and the scan stops at the first one that is missing. For
                                    // example, defaults {A,B,C} against items {A,B,D}: A and B are
                                    // found, C is not, so the loop breaks with speakerItemExists
                                    // false.
                                    for (int Index = 0;
                                        Index <
                                        speaker.OutputFunctions.OutputFunctionList.Count; Index++)
                                    {
                                        speakerItemExists = false;
                                        string outputFuncName =
                                            speaker.OutputFunctions.OutputFunctionList[Index].Name;

                                        for (int innerIndex = 0; innerIndex < OutputFunctions.OutputFunctionList.Count; innerIndex++)
                                        {
                                            // The inner scan keeps going after a match. A name
                                            // only needs to appear once in the device's list to
                                            // count as present.
                                            if (outputFuncName == OutputFunctions.OutputFunctionList[innerIndex].Name)
                                            {
                                                speakerItemExists = true;
                                            }
                                        }

                                        if (!speakerItemExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // The count mismatch and the missing name add the same Info entry
                                // with the same code, in the VdS category. Only one is added per
                                // port, because of the else.
                                if (InValidSpeaker)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation),Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                                else if (!speakerItemExists)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation),Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                            }


                            // The same default comparison for the keypad's second LED port, using
                            // a temporary LEDOutputDevice filled by
                            // CreateDefaultOutputFunctionsForSecondLed. It reports with the
                            // speaker's error code.
                            if (ConnectedTo != null && ConnectedTo.ParentDevice != null
                            && ConnectedTo.ParentDevice is SystemKeypadDevice
                            && ConnectedTo == (ConnectedTo.ParentDevice as SystemKeypadDevice).SecondLedPort)
                            {
                                bool InValidLED = false;
                                bool LEDItemExists = false;
                                LEDOutputDevice yellowLED = new LEDOutputDevice(
                                  "yellowled", ValmemexSession.CurrentPanel);
                                (ConnectedTo.ParentDevice as SystemKeypadDevice).CreateDefaultOutputFunctionsForSecondLed(yellowLED);

                                // Count check first, then the name-by-name scan below, which stops
                                // at the first default missing from this output.
                                if (yellowLED.OutputFunctions.OutputFunctionList.Count !=
                                    OutputFunctions.OutputFunctionList.Count)
                                {
                                    InValidLED = true;
                                }
                                else
                                {
                                    for (int Index = 0;
                                        Index <
                                        yellowLED.OutputFunctions.OutputFunctionList.Count; Index++)
                                    {
                                        LEDItemExists = false;
                                        string outputFuncName =
                                            yellowLED.OutputFunctions.OutputFunctionList[Index].Name;

                                        for (int innerIndex = 0; innerIndex < OutputFunctions.OutputFunctionList.Count; innerIndex++)
                                        {
                                            if (outputFuncName == OutputFunctions.OutputFunctionList[innerIndex].Name)
                                            {
                                                LEDItemExists = true;
                                            }
                                        }

                                        if (!LEDItemExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Count mismatch or a missing default adds a single Info entry
                                // against OutputFunctions.
                                if (InValidLED)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation), Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                                else if (!LEDItemExists)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation), Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                            }

                            // The same comparison for the third LED port, using the keypad's
                            // CreateDefaultOutputFunctionsForThirdLed defaults.
                            if (ConnectedTo != null && ConnectedTo.ParentDevice != null
                            && ConnectedTo.ParentDevice is SystemKeypadDevice
                            && ConnectedTo == (ConnectedTo.ParentDevice as SystemKeypadDevice).ThirdLedPort)
                            {
                                bool InValidLED = false;
                                bool LEDItemExists = false;
                                LEDOutputDevice redLED = new LEDOutputDevice(
                                   "redled", ValmemexSession.CurrentPanel);
                                (ConnectedTo.ParentDevice as SystemKeypadDevice).CreateDefaultOutputFunctionsForThirdLed(redLED);

                                // Differing counts mark the LED as not matching its defaults, and
                                // the name scan is skipped.
                                if (redLED.OutputFunctions.OutputFunctionList.Count !=
                                    OutputFunctions.OutputFunctionList.Count)
                                {
                                    InValidLED = true;
                                }
                                else
                                {
                                    for (int Index = 0;
                                        Index <
                                        redLED.OutputFunctions.OutputFunctionList.Count; Index++)
                                    {
                                        LEDItemExists = false;
                                        string outputFuncName =
                                            redLED.OutputFunctions.OutputFunctionList[Index].Name;

                                        for (int innerIndex = 0; innerIndex < OutputFunctions.OutputFunctionList.Count; innerIndex++)
                                        {
                                            if (outputFuncName == OutputFunctions.OutputFunctionList[innerIndex].Name)
                                            {
                                                LEDItemExists = true;
                                            }
                                        }

                                        if (!LEDItemExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Adds one Info entry in the VdS category for either kind of
                                // mismatch on this port.
                                if (InValidLED)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation), Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                                else if (!LEDItemExists)
                                {
                                    string sVdSMsg = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation), Name);
                                    lstErrors.Add(new ValidationError(this,
                                        "OutputFunctions",
                                        sVdSMsg,
                                        ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation, ValidationErrorLevelTypes.Info,
                                        ValidationCategoryTypes.VdS));
                                }

                            }
                        }

                    }
                }
                else //validate the behavior items against the panel firmware and reporting settings
                {
                    // Reached when the output is not on a keypad, including when ConnectedTo is
                    // null. Every behavior item goes through all of the firmware, IPC and
                    // reporting checks below, and each failed check adds its own entry, so one
                    // item can produce several.
                    foreach (OutputFunction outputFunction in OutputFunctions.OutputFunctionList)
                    {
                        // Most checks need a connected session, so editing offline skips the
                        // firmware-version limits.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_4 &&
                            ValmemexSession.Connected)
                        {

                            if (outputFunction.FunctionType == OutputFunctionType.InterfaceSupervisoryTroubleFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeOneFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeOneFirmware, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel));
                            }

                        }

                        // Matches MAP1_3 exactly, not a range. Only on that version are the two
                        // summary report-failure items rejected.
                        if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_3) && ValmemexSession.Connected)
                        {
                            if ((outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalSummaryFunctionType)
                                  || (outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalIntrusionFunctionType))
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapNewFirmware),
                                    outputFunction.FunctionTypeDisplayName);

                                lstErrors.Add(new ValidationError(
                                                    this, "OutputFunctions",
                                                    outputFunctionFirmwareErrorString,
                                                    ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapNewFirmware,
                                                    ValidationErrorLevelTypes.Error,
                                                    ValidationCategoryTypes.Panel));

                            }
                        }

                        // Firmware below MAP1_3 rejects the summary bypass, summary block and two
                        // external report-failure items. It also rejects speaker patterns other
                        // than the four listed, as well as the tamper items when the output is
                        // connected.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3 &&
                            ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.SummaryBypassFunctionType || outputFunction.FunctionType == OutputFunctionType.SummaryBlockFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapOldFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }

                            if ((outputFunction.FunctionType == OutputFunctionType.InternalSystemTamperFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalSystemTamperFunctionType))
                            {
                                // In this branch the parent is never a keypad, so with ConnectedTo
                                // set the inner test always passes and the tamper items are
                                // flagged. An unconnected output is not flagged for them.
                                if (ConnectedTo != null)
                                {
                                    if (!(ConnectedTo.ParentDevice is SystemKeypadDevice))
                                    {
                                        string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapOldFirmware), outputFunction.FunctionTypeDisplayName);
                                        lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                             outputFunctionFirmwareErrorString,
                                             ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error,
                                             ValidationCategoryTypes.Panel));
                                    }
                                }
                            }

                            // On this older firmware a speaker item may only use Off,
                            // IntrusionAlarm, ChimeOnce or IntrusionTrouble. For example, an
                            // EntryDelay pattern adds an error that names the item and its
                            // pattern.
                            if (this is SpeakerOutputDevice && outputFunction.OutputPattern != OutputPatternTypes.Off && outputFunction.OutputPattern != OutputPatternTypes.IntrusionAlarm && outputFunction.OutputPattern != OutputPatternTypes.ChimeOnce && outputFunction.OutputPattern != OutputPatternTypes.IntrusionTrouble)
                            {
                                string outputPatternFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OnlyOFFOutputpatternSupportedInMapOldFirmware), outputFunction.Name, outputFunction.OutputPatternString);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputPatternFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.OnlyOFFOutputpatternSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel));
                            }

                        }
                        else
                        {
                            // The else covers firmware at MAP1_3 or later, or an offline session.
                            // Even so, this check also needs a connected session with IPC
                            // disabled, and it looks only at device-specific summary block items.
                            if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.No) && ValmemexSession.Connected && outputFunction.FunctionType == OutputFunctionType.SummaryBlockFunctionType && outputFunction.Scope == OutputFunctionScopeTypes.DeviceSpecific)
                            {
                                DeviceSpecificOutputFunction tempOutputFunction = (DeviceSpecificOutputFunction)outputFunction;
                                if (tempOutputFunction.SourceDevice != null)
                                {
                                    // An Ethernet or wireless modem source device is flagged, each
                                    // with its own device name in the message. Any other source
                                    // device passes.
                                    if (tempOutputFunction.SourceDevice is EthernetDevice)
                                    {
                                        string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BehaviorItemWithIPCDeviceNotSupported),
                                            outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("DeviceSpecificOutputFunction.SourceDevice.DisplayName"), GlobalizedResourceManager.GetString("EthernetDeviceName"));
                                        lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                             outputFunctionFirmwareErrorString,
                                             ValidationErrorCodeTypes.BehaviorItemWithIPCDeviceNotSupported, ValidationErrorLevelTypes.Error,
                                             ValidationCategoryTypes.Panel));

                                    }
                                    else if (tempOutputFunction.SourceDevice is WirelessModemDevice)
                                    {
                                        string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BehaviorItemWithIPCDeviceNotSupported),
                                            outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("DeviceSpecificOutputFunction.SourceDevice.DisplayName"), GlobalizedResourceManager.GetString("ModemDeviceName"));
                                        lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                            outputFunctionFirmwareErrorString,
                                            ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported,
                                            ValidationErrorLevelTypes.Error,
                                            ValidationCategoryTypes.Panel));
                                    }
                                }
                            }
                        }


                        // Below MAP1_3_7, the present mode and blocking time items are rejected.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_7 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.PresentModeOnFunctionType || outputFunction.FunctionType == OutputFunctionType.BlockingTimeActiveFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // Below MAP1_3_6, the area disarm, wrong login and user active items are
                        // rejected.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_6 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.AreaDisarmFunctionType || outputFunction.FunctionType == OutputFunctionType.WrongLoginFunctionType || outputFunction.FunctionType == OutputFunctionType.UserActiveFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeSixFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeSixFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // From MAP1_3_6 on, a user active item must have a user assigned.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.MAP1_3_6 && ValmemexSession.Connected && outputFunction.FunctionType == OutputFunctionType.UserActiveFunctionType)
                        {
                            if ((outputFunction as UserSpecificOutputFunction).UserActiveOutputFunctionUser == null)
                            {
                                newError = new ValidationError(this, "OutputFunctions", ValidationErrorCodeTypes.MissingUserActiveOutputFunctionUserAssignment, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel);
                                // newError is captured by the delegate, and an entry is added only
                                // if none with the same property, code and category exists yet.
                                // Several unassigned user active items therefore produce a single
                                // error.
                                if (!(lstErrors.Exists(delegate(ValidationError ve) { return ((ve.PropertyName == newError.PropertyName) && (ve.ErrorCode == newError.ErrorCode) && (ve.Category == newError.Category)); })))
                                {
                                    lstErrors.Add(newError);
                                }


                            }
                        }

                        // The six internal and external fire alarm, trouble and supervisory items
                        // also need MAP1_3_7.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_7 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.InternalFireAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.InternalFireTroubleFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalFireTroubleFunctionType || outputFunction.FunctionType == OutputFunctionType.InternalFireSupervisoryTroubleFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalFireSupervisoryTroubleFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // The walk test and motion detector test items need MAP1_3_7_5.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_7_5 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.WalkTestFunctionType || outputFunction.FunctionType == OutputFunctionType.MotionDetectorTestFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFiveFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFiveFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // Below MAP1_4_0, the entry and exit delay items and the eight reportable
                        // items are rejected, all with the same error code.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_4_0 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.ExitDelayActiveFunctionType || outputFunction.FunctionType == OutputFunctionType.EntryDelayActiveFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableDuressAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableSummaryArmedFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapTycoRelease), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapTycoRelease, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // From MAP1_4_0 on, each reportable item needs its matching
                        // ReportingEvents slot in LPRMiscOptions to be reported. For example,
                        // ReportableDuressAlarm is checked against ReportingEvents2 and
                        // ReportableAmokAlarm against ReportingEvents9. The else-if chain means
                        // each item is tested against one slot at most.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.MAP1_4_0 && ValmemexSession.Connected)
                        {
                            if ((outputFunction.FunctionType == OutputFunctionType.ReportableExternalSystemAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                                   outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents1.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents1.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableDuressAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                                outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents2.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents2.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableHoldUpAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                                outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents3.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents3.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableExternalIntrusionAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                               outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents4.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents4.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableExternalSystemTamperFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                               outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents5.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents5.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportablePanelSummaryTroubleFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                                outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents6.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents6.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableSummaryArmedFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                               outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents7.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents7.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableExternalFireAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                               outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents8.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents8.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                            else if ((outputFunction.FunctionType == OutputFunctionType.ReportableAmokAlarmFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.IsReported))
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation),
                               outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.ReportingEvents9.DisplayName"), ValmemexSession.CurrentPanel.LPRMiscOptions.ReportingEvents9.LoggingEventTypeString);
                                lstErrors.Add(new ValidationError(this,
                                   "OutputFunctions",
                                   reportingErrorString,
                                   ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // The antimask trouble and reportable tamper-disarmed items need MAP1_3_9.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_9 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.AntimaskIntrusionTroubleFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotThreeNineFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotThreeNineFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }
                        // From MAP1_3_9 on, the reportable tamper-disarmed item also needs
                        // IsInternalTamperAlarmReported set, or an error naming that setting is
                        // added.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.MAP1_3_9 && ValmemexSession.Connected && (outputFunction.FunctionType == OutputFunctionType.ReportableExternalTamperAlarmDisarmedFunctionType) && !(ValmemexSession.CurrentPanel.LPRMiscOptions.IsInternalTamperAlarmReported))
                        {
                            string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionReportableTamperDisarmedValidation),
                              outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("LPRMiscOptions.IsInternalTamperAlarmReported.DisplayName"));
                            lstErrors.Add(new ValidationError(this,
                              "OutputFunctions",
                              reportingErrorString,
                              ValidationErrorCodeTypes.OutputFunctionReportableTamperDisarmedValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                        }
                        // No firmware or connection gate applies here. The two S1S items are
                        // flagged whenever the device's panel reports events with any value other
                        // than the one tested.
                        if (outputFunction.FunctionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType || outputFunction.FunctionType == OutputFunctionType.IPCReportingFailureForS1SFunctionType)
                        {
                            if (Panel.AllowPanelEventReporting != PanelEventReporting.AT3000)
                            {
                                string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionSupportedOnlyForS1S), outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.AT3000"));
                                lstErrors.Add(new ValidationError(this,
                                  "OutputFunctions",
                                  reportingErrorString,
                                  ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }
                        // A connected panel with IPC disabled rejects the four transmission path,
                        // path trouble and IPC reporting failure items.
                        if ((ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.No) && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.TransmissionPathTroubleFunctionType
                                || outputFunction.FunctionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType
                                || outputFunction.FunctionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType
                                || outputFunction.FunctionType == OutputFunctionType.IPCReportingFailureFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware),
                                    outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString, ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware,
                                     ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }

                        // Because && binds tighter than ||, this reads (IPC enabled and connected)
                        // or offline, so these IPC checks always run while offline.
                        if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected
                            || !ValmemexSession.Connected)
                        {
                            // A transmission path trouble item first needs IP event reporting.
                            // With IP set, its source device then needs at least one receiver on
                            // the matching path: Ethernet for an EthernetDevice, wireless modem
                            // for a WirelessModemDevice.
                            if (outputFunction.FunctionType == OutputFunctionType.TransmissionPathTroubleFunctionType)
                            {
                                if (Panel.AllowPanelEventReporting != PanelEventReporting.IP)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP),
                                            outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                                else if ((((DeviceSpecificOutputFunction)outputFunction).SourceDevice is EthernetDevice) && (ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count == 0))
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.Ethernet"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                                else if ((((DeviceSpecificOutputFunction)outputFunction).SourceDevice is WirelessModemDevice) && (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count == 0))
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                            }

                            // The Ethernet layer-1 trouble item needs IP event reporting and at
                            // least one receiver with an Ethernet path. Only the first failing
                            // condition is reported.
                            if (outputFunction.FunctionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType)
                            {
                                if (Panel.AllowPanelEventReporting != PanelEventReporting.IP)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                                else if (ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count == 0)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.Ethernet"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                            }

                            // The same pair of conditions for the wireless layer-1 trouble item,
                            // checked against receivers with a wireless modem path.
                            if (outputFunction.FunctionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType)
                            {
                                if (Panel.AllowPanelEventReporting != PanelEventReporting.IP)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                                else if (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count == 0)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported), outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                                }
                            }

                            // A summary block item whose source is an Ethernet or wireless modem
                            // device needs at least one receiver on that path. An item without a
                            // source device is skipped.
                            if (outputFunction.FunctionType == OutputFunctionType.SummaryBlockFunctionType)
                            {
                                if (outputFunction is DeviceSpecificOutputFunction &&
                                    (outputFunction as DeviceSpecificOutputFunction).SourceDevice != null)
                                {
                                    if ((outputFunction as DeviceSpecificOutputFunction).SourceDevice is EthernetDevice &&
                                        ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count == 0)
                                    {
                                        string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionDisableNotSupported), outputFunction.FunctionTypeDisplayName,
                                            GlobalizedResourceManager.GetString("EthernetDeviceName"), GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.Ethernet"));
                                        lstErrors.Add(new ValidationError(this,
                                          "OutputFunctions",
                                          reportingErrorString,
                                          ValidationErrorCodeTypes.OutputFunctionDisableNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));

                                    }
                                    else if ((outputFunction as DeviceSpecificOutputFunction).SourceDevice is WirelessModemDevice &&
                                        ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count == 0)
                                    {
                                        string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionDisableNotSupported), outputFunction.FunctionTypeDisplayName,
                                            GlobalizedResourceManager.GetString("ModemDeviceName"), GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"), GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"));
                                        lstErrors.Add(new ValidationError(this,
                                          "OutputFunctions",
                                          reportingErrorString,
                                          ValidationErrorCodeTypes.OutputFunctionDisableNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));

                                    }
                                }
                            }

                            // The IPC reporting failure item is flagged whenever event reporting
                            // is not IP.
                            if (outputFunction.FunctionType == OutputFunctionType.IPCReportingFailureFunctionType)
                            {
                                if (Panel.AllowPanelEventReporting != PanelEventReporting.IP)
                                {
                                    string reportingErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                                    lstErrors.Add(new ValidationError(this,
                                      "OutputFunctions",
                                      reportingErrorString,
                                      ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));

                                }
                            }

                            // With IP event reporting, the eight legacy report-failure items get a
                            // Warning instead of an Error, so they are reported but not rejected
                            // outright.
                            if (Panel.AllowPanelEventReporting == PanelEventReporting.IP)
                            {
                                if (outputFunction.FunctionType == OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.DeviceHoldupAlarmReportFailureFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.PanelAlarmReportFailureFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalIntrusionFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalSummaryFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.PanelSummaryTroubleReportFailureFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.DeviceDuressAlarmReportFailureFunctionType
                                    || outputFunction.FunctionType == OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType)
                                {
                                    string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsIP),
                                        outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"), GlobalizedResourceManager.GetString("PanelEventReporting.IP"));
                                    lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                         outputFunctionFirmwareErrorString,
                                         ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsIP, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                                }
                            }
                        }

                        // Below MAP1_4_2 with a connected session, the supervision item is
                        // rejected. Otherwise, including offline, the else checks its user
                        // supervision source.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_4_2 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.SupervisionForOIIFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotFourTwoFirmware),
                                    outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString, ValidationErrorCodeTypes.SupportedInMapOneDotFourTwoFirmware,
                                     ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                            }
                        }
                        else
                        {
                            // A device-specific supervision item whose source is a
                            // UserSupervisionDevice with no AssociatedUser adds a Warning that
                            // names the missing setting.
                            if (outputFunction.FunctionType == OutputFunctionType.SupervisionForOIIFunctionType &&
                                outputFunction.Scope == OutputFunctionScopeTypes.DeviceSpecific &&
                                (outputFunction as DeviceSpecificOutputFunction).SourceDevice is UserSupervisionDevice &&
                                ((outputFunction as DeviceSpecificOutputFunction).SourceDevice as UserSupervisionDevice).AssociatedUser == null)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.OutputFunctionUserSupervisionWithoutOIIUser),
                                    outputFunction.FunctionTypeDisplayName, GlobalizedResourceManager.GetString("UserSupervisionDevice.AssociatedUser.DisplayName"));
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString, ValidationErrorCodeTypes.OutputFunctionUserSupervisionWithoutOIIUser,
                                     ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                            }
                        }

                        // The silence area and reset area items need MAP1_4_8, and they are
                        // reported with the same code as the IPC path items.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_4_8 &&
                            ValmemexSession.Connected)
                        {

                            if (outputFunction.FunctionType == OutputFunctionType.SileneAreaXFunctionType || outputFunction.FunctionType == OutputFunctionType.ResetAreaXFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel));
                            }
                        }

                        // The three amok alarm items need MAP1_4_11.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_4_11 &&
                           ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.AmokAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportableAmokAlarmFunctionType || outputFunction.FunctionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel));
                            }
                        }

                        // The memory usage item is checked against the MAP1_631 version value.
                        if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_631 && ValmemexSession.Connected)
                        {
                            if (outputFunction.FunctionType == OutputFunctionType.MemoryUsageFunctionType)
                            {
                                string outputFunctionFirmwareErrorString = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware), outputFunction.FunctionTypeDisplayName);
                                lstErrors.Add(new ValidationError(this, "OutputFunctions",
                                     outputFunctionFirmwareErrorString,
                                     ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware, ValidationErrorLevelTypes.Error,
                                     ValidationCategoryTypes.Panel));
                            }
                        }


                    }
                }

            }

            #region VDS

            // Runs for every output, connected or not, when the panel validates VdS with the VdS
            // default set. The check uses IsValidVDS, which reads the stored seconds.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                string sMessage = string.Empty;

                // For example, a stored delay of 6 seconds, shown as 00:00:06, fails and adds an
                // Info entry against ActivationDelayTimeDisplay, the property the grid shows.
                if (!IsValidVDS("ActivationDelayTime"))
                {
                    sMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOutputActivationDelayTime),
                    GlobalizedResourceManager.GetString("OutputDevice.ActivationDelayTimeDisplay.DisplayName"));

                    lstErrors.Add(new ValidationError(this,
                                 "ActivationDelayTimeDisplay",
                                 sMessage,
                                 ValidationErrorCodeTypes.VdSOutputActivationDelayTime, ValidationErrorLevelTypes.Info,
                                 ValidationCategoryTypes.VdS));
                }

            }

            #endregion

            // The same 0 to 5 second rule under the En50131Grade3 default set. It uses the same
            // error code but reports it with the En50131Grade3 level and category.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                string sMessage = string.Empty;

                if (!IsValidENGrade3("ActivationDelayTime"))
                {
                    sMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOutputActivationDelayTime),
                    GlobalizedResourceManager.GetString("OutputDevice.ActivationDelayTimeDisplay.DisplayName"));

                    lstErrors.Add(new ValidationError(this,
                                 "ActivationDelayTimeDisplay",
                                 sMessage,
                                 ValidationErrorCodeTypes.VdSOutputActivationDelayTime, ValidationErrorLevelTypes.En50131Grade3,
                                 ValidationCategoryTypes.EN50131Grade3));
                }

            }



            // Not connected to the panel, the result holds the base errors plus any activation
            // delay entry. Connected, it holds everything gathered above.
            return lstErrors;
        }

        /// <summary>
        /// Takes the base class's answer, then replaces it for ActivationDelayTime with an
        /// inclusive 0 to 5 second range check. The field is read directly, so neither the 7199
        /// clamp nor the power-supply zeroing is applied first.
        /// </summary>
        public override bool IsValidVDS(string propertyName)
        {
            bool isValid = true;
            isValid = base.IsValidVDS(propertyName);

            if (propertyName.Equals("ActivationDelayTime"))
            {
                // For example, 0 and 5 pass, while 6 or -1 fail. The base result for this property
                // name is discarded.
                isValid = m_ActivationDelayTime >= 0 &&
                            m_ActivationDelayTime <= 5;
            }
            return isValid;
        }

        

        /// <summary>
        /// Uses the same rule as IsValidVDS for the En50131Grade3 default set: the base answer,
        /// replaced for ActivationDelayTime by the 0 to 5 second range.
        /// </summary>
        public override bool IsValidENGrade3(string propertyName)
        {
            bool isValid = true;
            isValid = base.IsValidENGrade3(propertyName);

            if (propertyName.Equals("ActivationDelayTime"))
            {
                isValid = m_ActivationDelayTime >= 0 &&
                            m_ActivationDelayTime <= 5;
            }
            return isValid;
        }

        
        /// <summary>
        /// A single-property form of the firmware checks in Validate. For OutputFunctions it
        /// returns false as soon as any item breaks one of the rules below; other property names
        /// return the base result unchanged.
        /// </summary>
        public override bool IsValid(string sPropertyName)
        {
            bool isValid = true;

            isValid = base.IsValid(sPropertyName);

            if (sPropertyName == "OutputFunctions")
            {
                // Any one failing item turns the result false, and later items never set it back
                // to true.
                foreach (OutputFunction outputFunction in OutputFunctions.OutputFunctionList)
                {
                    // The same MAP1_3_4 limit Validate applies to the interface supervisory
                    // trouble item. Like there, it needs a connected session.
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3_4 &&
                        ValmemexSession.Connected)
                    {

                        if (outputFunction.FunctionType == OutputFunctionType.InterfaceSupervisoryTroubleFunctionType)
                        {
                            isValid = false;
                        }

                    }

                    // Only firmware equal to MAP1_3 rejects the two summary report-failure items,
                    // as in Validate.
                    if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.MAP1_3) && ValmemexSession.Connected)
                    {
                        if ((outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalSummaryFunctionType)
                              || (outputFunction.FunctionType == OutputFunctionType.PanelSummaryAlarmReportFailureExternalIntrusionFunctionType))
                        {
                            isValid = false;


                        }
                    }

                    // Below MAP1_3 this rejects the same item types as Validate. The two tamper
                    // item types are rejected whatever the output is connected to, because this
                    // check does not look at the connection.
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.MAP1_3 &&
                        ValmemexSession.Connected)
                    {
                        if (outputFunction.FunctionType == OutputFunctionType.SummaryBypassFunctionType || outputFunction.FunctionType == OutputFunctionType.SummaryBlockFunctionType || outputFunction.FunctionType == OutputFunctionType.InternalSystemTamperFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalSystemTamperFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalPanelIntrAndTamperAlarmReportFailureFunctionType || outputFunction.FunctionType == OutputFunctionType.ExternalPanelAlarmReportFailureFunctionType)
                        {
                            isValid = false;

                        }

                        // Speaker items below MAP1_3 may only use Off, IntrusionAlarm, ChimeOnce
                        // or IntrusionTrouble, the same four patterns Validate allows.
                        if (this is SpeakerOutputDevice && outputFunction.OutputPattern != OutputPatternTypes.Off && outputFunction.OutputPattern != OutputPatternTypes.IntrusionAlarm && outputFunction.OutputPattern != OutputPatternTypes.ChimeOnce && outputFunction.OutputPattern != OutputPatternTypes.IntrusionTrouble)
                        {
                            isValid = false;
                        }

                    }


                }
            }
            // True only if the base check passed and, for OutputFunctions, no item failed the
            // checks above.
            return isValid;
        }



        #endregion
        #region Private Methods

        #endregion
    }
}
