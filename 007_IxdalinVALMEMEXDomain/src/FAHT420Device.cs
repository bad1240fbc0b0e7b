using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    #region Class: FAHT420Device
    /// <summary>
    /// atomic class - DO NOT ADD ANY CHILD!
    /// </summary>
    public class FAHT420Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Both sensitivity settings start at TemperatureRangeA2R, so a new detector has a defined
        /// range.
        /// </summary>
        private MAGT400SensitivityTypes m_Sensitivity = MAGT400SensitivityTypes.TemperatureRangeA2R;
        private MAGT400SensitivityTypes m_SensitivityAlternative = MAGT400SensitivityTypes.TemperatureRangeA2R;
        private YesNoTypes m_OperatingIndicator;
        private RemoteAlarmIndicatorTypes m_RemoteAlarmIndicator;
        #endregion //Fields

        #region Overrides
        /// <summary>
        /// Gets or sets the detector sensitivity
        /// </summary>
        [Browsable(false)]
        public virtual MAGT400SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// string for the sensitivity property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(MAGT400SensitivityConverter))]
        public virtual string SensitivityString
        {
            get { return MAGT400SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = MAGT400SensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the detector sensitivity
        /// </summary>
        [Browsable(false)]
        public virtual MAGT400SensitivityTypes SensitivityAlternative
        {
            get { return m_SensitivityAlternative; }
            set { m_SensitivityAlternative = value; }
        }

        /// <summary>
        /// string for the sensitivity property
        /// </summary>
        [Browsable(false)]
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(MAGT400SensitivityConverter))]
        public virtual string SensitivityAlternativeString
        {
            get { return MAGT400SensitivityOptions.ConvertToString(m_SensitivityAlternative); }
            set { m_SensitivityAlternative = MAGT400SensitivityOptions.ConvertFromString(value); }
        }
     
        #endregion //Overrides

        #region Additional Properties
        /// <summary>
        /// Gets or sets the operating indicator
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes OperatingIndicator
        {
            get { return m_OperatingIndicator; }
            set { m_OperatingIndicator = value; }
        }
        /// <summary>
        /// string for OperatingIndicator property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(YesNoConverter))]
        public virtual string OperatingIndicatorString
        {
            get { return YesNoOptions.ConvertToString(m_OperatingIndicator); }
            set { m_OperatingIndicator = YesNoOptions.ConvertFromString(value); }
        }
        /// <summary>
        /// Gets or sets the remote alarm indicator
        /// </summary>
        [Browsable(false)]
        public virtual RemoteAlarmIndicatorTypes RemoteAlarmIndicator
        {
            get { return m_RemoteAlarmIndicator; }
            set { m_RemoteAlarmIndicator = value; }
        }
        /// <summary>
        /// string for the RemoteAlarmIndicator property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(RemoteAlarmIndicatorConverter))]
        public virtual string RemoteAlarmIndicatorString
        {
            get { return RemoteAlarmIndicatorOptions.ConvertToString(m_RemoteAlarmIndicator); }
            set { m_RemoteAlarmIndicator = RemoteAlarmIndicatorOptions.ConvertFromString(value); }
        }

        #endregion //Additional Properties

      
        #region Overrides

        /// <summary>
        /// Always true for this detector, so callers treat it as needing a reset command.
        /// </summary>
        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get { return true; }
        }

        #endregion
        #region CALDELIO Specifics
        /// <summary>
        /// Getter only, unlike the couplers' LoopCurrent with its empty setter.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
        }
        /// <summary>
        /// <ptr> gets the device Category</ptr>
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get { return CALDELIODeviceCategoryTypes.Fire; }
        }
        #endregion //CALDELIO Specific
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the FAHT420 class
        /// </summary>
        protected FAHT420Device()
        { }
        /// <summary>
        /// Constructor with name and parent
        /// </summary> <ptr> creates and initializes the instance with specified name and parent </ptr>
        /// <param name="name"> string value for name </param>
        /// <param name="panel"> MapSecurityPanel to which it is attached </param>
        public FAHT420Device(string name, MapSecurityPanel panel) : base(name, panel) { }
        #endregion
        #region Implementation of IDevice
        /// <summary>
        /// Type identifier 01 is shared by the point detectors here; couplers use 03.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 01; }
        }
        [Browsable(false)]
        public override string SIType
        {
            get { return "Point"; }
        }
        #endregion

        /// <summary>
        /// CALDELIO ports are joined with ConnectToPort; every other port type goes to the base
        /// behaviour.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                this.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        [Browsable(true), BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        /// <summary>
        /// Loop current draw, the same as FAPO420.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 0.55M;
    }
    #endregion
}
