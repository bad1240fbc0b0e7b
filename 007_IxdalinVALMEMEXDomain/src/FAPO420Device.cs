using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    #region Class: FAPO420Device
    /// <summary>
    /// atomic class - DO NOT ADD ANY CHILD!
    /// </summary>
    public class FAPO420Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Both sensitivities start at Medium, so a new detector has a defined setting.
        /// </summary>
        private FireHighMediumLowSensitivityTypes m_Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
        private FireHighMediumLowSensitivityTypes m_SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
        private YesNoTypes m_OperatingIndicator;
        private RemoteAlarmIndicatorTypes m_RemoteAlarmIndicator;
        #endregion //Fields

        #region Overrides
        /// <summary>
        /// Gets or sets the detector sensitivity
        /// </summary>
        [Browsable(false)]
        public virtual FireHighMediumLowSensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// string for the sensitivity property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(FireHighMediumLowSensitivityConverter))]
        public virtual string SensitivityString
        {
            get { return FireHighMediumLowSensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = FireHighMediumLowSensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the detector sensitivity
        /// </summary>
        [Browsable(false)]
        public virtual FireHighMediumLowSensitivityTypes SensitivityAlternative
        {
            get { return m_SensitivityAlternative; }
            set { m_SensitivityAlternative = value; }
        }

        /// <summary>
        /// string for the sensitivity property
        /// </summary>
        [Browsable(false)]
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(FireHighMediumLowSensitivityConverter))]
        public virtual string SensitivityAlternativeString
        {
            get { return FireHighMediumLowSensitivityOptions.ConvertToString(m_SensitivityAlternative); }
            set { m_SensitivityAlternative = FireHighMediumLowSensitivityOptions.ConvertFromString(value); }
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
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Constant per type; there is no setter, so the grid cannot change it.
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
        /// Initializes a new instance of the FAPO420 class
        /// </summary>
        protected FAPO420Device()
        { }
        /// <summary>
        /// Constructor with name and parent
        /// </summary> <ptr> creates and initializes the instance with specified name and parent </ptr>
        /// <param name="name"> string value for name </param>
        /// <param name="panel"> MapSecurityPanel to which it is attached </param>
        public FAPO420Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        { }
        #endregion
        #region Implementation of IDevice
        /// <summary>
        /// Point type identifier 01, shared with the other detectors here.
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
        /// Loop current draw, the same as FAHT420.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 0.55M;
    }
    #endregion
}
