using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    #region Class: FAPO500Device
    /// <summary>
    /// atomic class - DO NOT ADD ANY CHILD!
    /// </summary>
    public class FAPO500Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Both sensitivities start at Medium.
        /// </summary>
        private FireHighMediumLowSensitivityTypes m_Sensitivity = FireHighMediumLowSensitivityTypes.Medium;
        private FireHighMediumLowSensitivityTypes m_SensitivityAlternative = FireHighMediumLowSensitivityTypes.Medium;
        /// <summary>
        /// Stored as a yes/no value, unlike the RemoteAlarmIndicatorTypes used on FAHT420 and
        /// FAPO420, so values do not carry over between these types.
        /// </summary>
        private YesNoTypes m_RemoteAlarmIndicator;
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
        /// Gets or sets the remote alarm indicator
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes RemoteAlarmIndicator
        {
            get { return m_RemoteAlarmIndicator; }
            set { m_RemoteAlarmIndicator = value; }
        }
        /// <summary>
        /// string for the RemoteAlarmIndicator property
        /// </summary>
        [PropertyFeel(PropertyFeels.List)]
        [TypeConverter(typeof(YesNoConverter))]
        public virtual string RemoteAlarmIndicatorString
        {
            get { return YesNoOptions.ConvertToString(m_RemoteAlarmIndicator); }
            set { m_RemoteAlarmIndicator = YesNoOptions.ConvertFromString(value); }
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
        /// Initializes a new instance of the FAPO500 class
        /// </summary>
        protected FAPO500Device()
        { }
        /// <summary>
        /// Constructor with name and parent
        /// </summary> <ptr> creates and initializes the instance with specified name and parent </ptr>
        /// <param name="name"> string value for name </param>
        /// <param name="panel"> MapSecurityPanel to which it is attached </param>
        public FAPO500Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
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
        /// Loop current draw, higher than the 0.55 of FAHT420 and FAPO420.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 3.25M;
    }

    #endregion
}
