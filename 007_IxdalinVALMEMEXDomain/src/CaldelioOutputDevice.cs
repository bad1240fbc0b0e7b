/*
 * Describes an output device and its configurable behaviour: a rest position, an activation time
 * and an output pattern for each of eight panel conditions. Every enum setting is stored in a
 * property hidden from the grid and edited through a paired string property that is XmlIgnore.
 * That string property converts to and from localized list text via RestPositionOptions or
 * CaldelioOutputPatternOptions, so only the enum values are serialized. The constructors pass
 * DeviceTypes.Output to Device, and ConnectTo attaches directly to OutputPort instances and hands
 * any other port to the base class.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class CaldelioOutputDevice : Device
    {
        /// <summary>
        /// Each enum field below has a hidden enum property for storage and a grid-visible string
        /// property for editing.
        /// </summary>
        private RestPositionTypes m_RestPosition;
        private int m_ActivationSeconds;
        private CaldelioOutputPatternTypes m_WalktestCondition;
        private CaldelioOutputPatternTypes m_MaintenanceCondition;
        private CaldelioOutputPatternTypes m_ResetCondition;
        private CaldelioOutputPatternTypes m_SelftestCondition;
        private CaldelioOutputPatternTypes m_InternalArmedCondition;
        private CaldelioOutputPatternTypes m_ExternalArmedCondition;
        private CaldelioOutputPatternTypes m_InternalAlarmCondition;
        private CaldelioOutputPatternTypes m_ExternalAlarmCondition;

        [Browsable(false)]
        public RestPositionTypes RestPosition
        {
            get { return m_RestPosition; }
            set { m_RestPosition = value; }
        }

        /// <summary>
        /// Reads and writes RestPosition through the converter, so picking an entry from the list
        /// changes the stored enum at once.
        /// </summary>
        [TypeConverter(typeof (RestPositionConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(true)]
        [SortedProperty(1)]
        public virtual string RestPositionString
        {
            get { return RestPositionOptions.ConvertToString(RestPosition); }
            set { RestPosition = RestPositionOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// The setter caps only the upper end: 300 is stored as 255, while a negative number is
        /// stored as given. The attribute declares the 0–255 range for the grid.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int ActivationSeconds
        {
            get { return m_ActivationSeconds; }
            set 
            { 
                m_ActivationSeconds = value; 
                if (m_ActivationSeconds > 255)
                {
                    m_ActivationSeconds = 255;
                }
            }
        }

        /// <summary>
        /// Hidden from the grid; it is edited through WalktestConditionString and is the form kept
        /// in XML.
        /// </summary>
        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes WalktestCondition
        {
            get { return m_WalktestCondition; }
            set { m_WalktestCondition = value; }
        }

        /// <summary>
        /// Each *ConditionString property is an XmlIgnore view over its enum; an unmatched string
        /// falls back to whatever default CaldelioOutputPatternOptions uses.
        /// </summary>
        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string WalktestConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(WalktestCondition); }
            set { WalktestCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// MaintenanceCondition, ResetCondition, SelftestCondition and the four armed/alarm
        /// conditions follow the same pattern: the enum is stored and hidden, and the string
        /// property next to it is the grid view.
        /// </summary>
        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes MaintenanceCondition
        {
            get { return m_MaintenanceCondition; }
            set { m_MaintenanceCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string MaintenanceConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(MaintenanceCondition); }
            set { MaintenanceCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes ResetCondition
        {
            get { return m_ResetCondition; }
            set { m_ResetCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ResetConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(ResetCondition); }
            set { ResetCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes SelftestCondition
        {
            get { return m_SelftestCondition; }
            set { m_SelftestCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SelftestConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(SelftestCondition); }
            set { SelftestCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes InternalArmedCondition
        {
            get { return m_InternalArmedCondition; }
            set { m_InternalArmedCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string InternalArmedConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(InternalArmedCondition); }
            set { InternalArmedCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes ExternalArmedCondition
        {
            get { return m_ExternalArmedCondition; }
            set { m_ExternalArmedCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ExternalArmedConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(ExternalArmedCondition); }
            set { ExternalArmedCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes InternalAlarmCondition
        {
            get { return m_InternalAlarmCondition; }
            set { m_InternalAlarmCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string InternalAlarmConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(InternalAlarmCondition); }
            set { InternalAlarmCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual CaldelioOutputPatternTypes ExternalAlarmCondition
        {
            get { return m_ExternalAlarmCondition; }
            set { m_ExternalAlarmCondition = value; }
        }

        [TypeConverter(typeof (CaldelioOutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ExternalAlarmConditionString
        {
            get { return CaldelioOutputPatternOptions.ConvertToString(ExternalAlarmCondition); }
            set { ExternalAlarmCondition = CaldelioOutputPatternOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// The parameterless constructor is protected, so outside code must supply a name and panel
        /// through the public constructors.
        /// </summary>
        protected CaldelioOutputDevice()
        {
        }

        /// <summary>
        /// Defaults the device to NotContainedDevice.
        /// </summary>
        public CaldelioOutputDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// The device type is fixed to DeviceTypes.Output here, so callers cannot create this class
        /// as any other type.
        /// </summary>
        public CaldelioOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, DeviceTypes.Output, panel, containedDeviceType)
        {
        }

        /// <summary>
        /// Only OutputPort gets the direct ConnectToPort path; every other port type is left to the
        /// base rules.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is OutputPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
    }
}
