using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A point (an input) of the panel: its point type, entry and exit delays, walk test and
    /// trigger settings, and the internal programs it takes part in. The detector classes derive
    /// from it; a plain PointDevice is a point wired to a point port.
    /// </summary>
    public class PointDevice : Device
    {
        #region Fields

        private PointTypes m_PointType = PointTypes.Standard;
        private LSPointTypes m_PointTypeString;
        private PointEntryDelayTypes m_Entry = PointEntryDelayTypes.None;
        private PointExitDelayTypes m_Exit = PointExitDelayTypes.None;
        private PointWalktestCategoryTypes m_WalkTestCategory = PointWalktestCategoryTypes.Standard;
        private PointTriggerFrequencyTypes m_TriggerFrequency = PointTriggerFrequencyTypes.Rarely;
        private YesNoTypes m_Bypassable = YesNoTypes.Yes;
        private YesNoTypes m_Watch = YesNoTypes.No;
        private YesNoTypes[] m_InternalPrograms = new YesNoTypes[14];

        #endregion

        #region Constructors

        /// <summary>
        /// Used when loading; the panel links are set by AfterDeserialize.
        /// </summary>
        protected PointDevice()
        {
            SetDefaults();
        }

        public PointDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// A point that is part of a device container (e.g. the bolt contact of a blocklock).
        /// </summary>
        public PointDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, DeviceTypes.Point, panel, containedDeviceType)
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            for (int i = 0; i < m_InternalPrograms.Length; i++)
            {
                m_InternalPrograms[i] = YesNoTypes.No;
            }
            Retriggerable = YesNoTypes.Yes;
            Latchable = YesNoTypes.Yes;
            HoldUpNonSilent = YesNoTypes.No;
            AmokNonSilent = YesNoTypes.No;
            Feedback = YesNoTypes.Yes;
            ResetVerify = YesNoTypes.No;
            Verify = YesNoTypes.No;
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public virtual PointTypes PointType
        {
            get { return m_PointType; }
            set { m_PointType = value; }
        }

        /// <summary>
        /// The panel's point type (LSPointTypes) this point belongs to. A user's choice moves the
        /// point from the list of its old point type to the new one; while Upgraded is set (when
        /// loading) only the link itself is set.
        /// </summary>
        [TypeConverter(typeof(PointTypesConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual LSPointTypes PointTypeString
        {
            get { return m_PointTypeString; }
            set
            {
                if (m_PointTypeString == value)
                {
                    return;
                }

                LSPointTypes previous = m_PointTypeString;
                m_PointTypeString = value;
                if (Upgraded)
                {
                    return;
                }

                // RemovePointDevice clears this link through this setter, so it is set again after.
                if (previous != null)
                {
                    previous.RemovePointDevice(this);
                }
                m_PointTypeString = value;
                if (value != null)
                {
                    value.AddPointDevice(this);
                }
            }
        }

        [Browsable(false)]
        public virtual PointEntryDelayTypes Entry
        {
            get { return m_Entry; }
            set { m_Entry = value; }
        }

        [TypeConverter(typeof(PointEntryDelayConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string EntryString
        {
            get { return PointEntryDelayOptions.ConvertToString(m_Entry); }
            set { m_Entry = PointEntryDelayOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual PointExitDelayTypes Exit
        {
            get { return m_Exit; }
            set { m_Exit = value; }
        }

        [TypeConverter(typeof(PointExitDelayConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ExitString
        {
            get { return PointExitDelayOptions.ConvertToString(m_Exit); }
            set { m_Exit = PointExitDelayOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual PointWalktestCategoryTypes WalkTestCategory
        {
            get { return m_WalkTestCategory; }
            set { m_WalkTestCategory = value; }
        }

        [TypeConverter(typeof(PointWalktestCategoryConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string WalkTestCategoryString
        {
            get { return PointWalktestCategoryOptions.ConvertToString(m_WalkTestCategory); }
            set { m_WalkTestCategory = PointWalktestCategoryOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual PointTriggerFrequencyTypes TriggerFrequency
        {
            get { return m_TriggerFrequency; }
            set { m_TriggerFrequency = value; }
        }

        [TypeConverter(typeof(PointTriggerFrequencyConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string TriggerFrequencyString
        {
            get { return PointTriggerFrequencyOptions.ConvertToString(m_TriggerFrequency); }
            set { m_TriggerFrequency = PointTriggerFrequencyOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes Bypassable
        {
            get { return m_Bypassable; }
            set { m_Bypassable = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string BypassableString
        {
            get { return YesNoOptions.ConvertToString(m_Bypassable); }
            set { m_Bypassable = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes Watch
        {
            get { return m_Watch; }
            set { m_Watch = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string WatchString
        {
            get { return YesNoOptions.ConvertToString(m_Watch); }
            set { m_Watch = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram1
        {
            get { return m_InternalPrograms[0]; }
            set { m_InternalPrograms[0] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram2
        {
            get { return m_InternalPrograms[1]; }
            set { m_InternalPrograms[1] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram3
        {
            get { return m_InternalPrograms[2]; }
            set { m_InternalPrograms[2] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram4
        {
            get { return m_InternalPrograms[3]; }
            set { m_InternalPrograms[3] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram5
        {
            get { return m_InternalPrograms[4]; }
            set { m_InternalPrograms[4] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram6
        {
            get { return m_InternalPrograms[5]; }
            set { m_InternalPrograms[5] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram7
        {
            get { return m_InternalPrograms[6]; }
            set { m_InternalPrograms[6] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram8
        {
            get { return m_InternalPrograms[7]; }
            set { m_InternalPrograms[7] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram9
        {
            get { return m_InternalPrograms[8]; }
            set { m_InternalPrograms[8] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram10
        {
            get { return m_InternalPrograms[9]; }
            set { m_InternalPrograms[9] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram11
        {
            get { return m_InternalPrograms[10]; }
            set { m_InternalPrograms[10] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram12
        {
            get { return m_InternalPrograms[11]; }
            set { m_InternalPrograms[11] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram13
        {
            get { return m_InternalPrograms[12]; }
            set { m_InternalPrograms[12] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes InternalProgram14
        {
            get { return m_InternalPrograms[13]; }
            set { m_InternalPrograms[13] = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes Retriggerable { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes Latchable { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes HoldUpNonSilent { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes AmokNonSilent { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes Feedback { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes ResetVerify { get; set; }

        [Browsable(false)]
        public virtual YesNoTypes Verify { get; set; }

        /// <summary>
        /// Hours without activity after which the point is reported; 0 does not monitor it.
        /// </summary>
        [Browsable(false)]
        public virtual int InactivityHours { get; set; }

        [Browsable(false)]
        public virtual int KeyswitchDelay { get; set; }

        [Browsable(false)]
        public virtual int DelayForAlarmDetection { get; set; }

        /// <summary>
        /// The name of the custom point type the point had in a configuration read from a panel.
        /// </summary>
        [Browsable(false)]
        public virtual string SubType { get; set; } = string.Empty;

        /// <summary>
        /// Set on a point just created, before its first connection. A field: it is not stored, so it stays out
        /// of the hash that tells whether the panel changed.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool FirstTime;

        /// <summary>
        /// Set while a point type link is restored on loading, so the link is not treated as an
        /// edit.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual bool Upgraded { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Whether a system monitor output function of the panel takes this point as its source.
        /// </summary>
        public virtual bool PointInSystemMonitorBehaviorItem()
        {
            foreach (Device device in Panel.DeviceListPP)
            {
                OutputDevice output = device as OutputDevice;
                if (output == null || output.OutputFunctions == null)
                {
                    continue;
                }
                foreach (OutputFunction function in output.OutputFunctions.OutputFunctionList)
                {
                    DeviceSpecificOutputFunction deviceFunction = function as DeviceSpecificOutputFunction;
                    if (deviceFunction != null && deviceFunction.FunctionType == OutputFunctionType.SystemMonitorFunctionType
                        && deviceFunction.SourceDevice == this)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether this kind of point can be bypassed at all; the business rules narrow it further.
        /// </summary>
        public virtual bool SupportsBypassable()
        {
            return true;
        }

        /// <summary>
        /// The texts of the Entry values this point offers, in enum order.
        /// </summary>
        public virtual List<string> GetSupportedEntryEnumerationStrings(IEnumConverter converter)
        {
            return GetEnumerationStrings(typeof(PointEntryDelayTypes), converter);
        }

        /// <summary>
        /// The texts of the Exit values this point offers, in enum order.
        /// </summary>
        public virtual List<string> GetSupportedExitEnumerationStrings(IEnumConverter converter)
        {
            return GetEnumerationStrings(typeof(PointExitDelayTypes), converter);
        }

        /// <summary>
        /// The texts of the WalkTestCategory values this point offers, in enum order.
        /// </summary>
        public virtual List<string> GetSupportedWalkTestCategoryEnumerationStrings(IEnumConverter converter)
        {
            return GetEnumerationStrings(typeof(PointWalktestCategoryTypes), converter);
        }

        /// <summary>
        /// The texts of the TriggerFrequency values this point offers, in enum order.
        /// </summary>
        public virtual List<string> GetSupportedTriggerFrequencyEnumerationStrings(IEnumConverter converter)
        {
            return GetEnumerationStrings(typeof(PointTriggerFrequencyTypes), converter);
        }

        private static List<string> GetEnumerationStrings(Type enumType, IEnumConverter converter)
        {
            List<string> strings = new List<string>();
            foreach (Enum value in Enum.GetValues(enumType))
            {
                // Values below zero are names kept for lines of other versions, not choices.
                if (Convert.ToInt64(value) >= 0)
                {
                    strings.Add(converter.ToString(value));
                }
            }
            return strings;
        }

        #endregion
    }
}
