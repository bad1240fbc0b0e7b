/*
 * Describes a fire point device with a sensitivity, an alternative sensitivity and a remote alarm
 * indicator, plus fixed identity values. Each setting lives in one private field that can be
 * reached two ways: through an enum property hidden from the grid, or through a string property
 * that converts via FAPOTC420SensitivityOptions or YesNoOptions. Only Sensitivity and
 * RemoteAlarmIndicator appear in the grid, because SensitivityAlternativeString is hidden as well.
 * The device reports that it needs a reset command. ConnectTo hands a CALDELIOPort to
 * ConnectToPort and every other port to the base class.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using VisualHint.SmartPropertyGrid;

    #endregion

    public class OC410Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Attributes

        /// <summary>
        /// Not initialized, so it starts at the zero value of YesNoTypes.
        /// </summary>
        private YesNoTypes m_RemoteAlarmIndicator;

        #endregion


        #region Properties

        [Browsable(false)]
        public virtual FAPOTC420SensitivityTypes Sensitivity
        {
            get
            {
                return m_Sensitivity;
            }
            set
            {
                m_Sensitivity = value;
            }
        }

        /// <summary>
        /// Reads and writes m_Sensitivity directly rather than through the virtual Sensitivity
        /// property, so an override of that property does not affect this text.
        /// </summary>
        [TypeConverter(typeof(FAPOTC420SensitivityConverter))]
        [PropertyFeel("list")]
        public virtual string SensitivityString
        {
            get
            {
                return FAPOTC420SensitivityOptions.ConvertToString(m_Sensitivity);
            }
            set
            {
                m_Sensitivity = FAPOTC420SensitivityOptions.ConvertFromString(value);
            }
        }

        [Browsable(false)]
        public virtual FAPOTC420SensitivityTypes SensitivityAlternative
        {
            get
            {
                return m_SensitivityAlternative;
            }
            set
            {
                m_SensitivityAlternative = value;
            }
        }

        /// <summary>
        /// Hidden like its enum counterpart, so the alternative sensitivity cannot be edited in the
        /// grid even though it has a converter and a list feel.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(FAPOTC420SensitivityConverter))]
        [PropertyFeel("list")]
        public virtual string SensitivityAlternativeString
        {
            get
            {
                return FAPOTC420SensitivityOptions.ConvertToString(m_SensitivityAlternative);
            }
            set
            {
                m_SensitivityAlternative = FAPOTC420SensitivityOptions.ConvertFromString(value);
            }
        }

        [Browsable(false)]
        public virtual YesNoTypes RemoteAlarmIndicator
        {
            get
            {
                return m_RemoteAlarmIndicator;
            }
            set
            {
                m_RemoteAlarmIndicator = value;
            }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        public virtual string RemoteAlarmIndicatorString
        {
            get
            {
                // Localizes the field through YesNoOptions, bypassing the virtual
                // RemoteAlarmIndicator property.
                return YesNoOptions.ConvertToString(m_RemoteAlarmIndicator);
            }
            set
            {
                m_RemoteAlarmIndicator = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Indicates if the device needs the reset command when a panel detects the device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get
            {
                return true;
            }
        }

        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                // Returns the class constant 0.71 for every instance.
                return LoopCurrentConsumption;
            }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                // Fixed as Fire, independent of any setting.
                return CALDELIODeviceCategoryTypes.Fire;
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Both sensitivities start at Theater; field initializers run for every constructor,
        /// including the protected parameterless one.
        /// </summary>
        private FAPOTC420SensitivityTypes m_Sensitivity = FAPOTC420SensitivityTypes.Theater;
        private FAPOTC420SensitivityTypes m_SensitivityAlternative = FAPOTC420SensitivityTypes.Theater;

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                // Fixed at 1 for this model, with SIType fixed at "Point".
                return 1;
            }
        }

        [Browsable(false)]
        public override string SIType
        {
            get
            {
                return "Point";
            }
        }

        /// <summary>
        /// Has no body, so all state comes from the base class and the field initializers.
        /// </summary>
        protected OC410Device() 
            : base()
        {
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Calls the two-argument base constructor and adds no setup, so the sensitivities and the
        /// remote alarm indicator keep their field defaults.
        /// </summary>
        public OC410Device(string name, MapSecurityPanel panel) 
            : base(name, panel)
        {
        }

        #endregion


        #region public methods

        /// <summary>
        /// This method connects the device to the passed port.
        /// </summary>
        /// <param name="port">The port to connect to. Could be port of Dms, Controller, D100, D400 but 
        /// it needs to be an instance of the correct port type for the device otherwise the method will
        /// not work.</param>
        public override void ConnectTo(Port port)
        {
            //If the port is a CALDELIO Port.
            if (port is CALDELIOPort)
            {
                // Only CALDELIOPort is special-cased; any other port, null included, fails the
                // type test and goes to base.ConnectTo.
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        #endregion

        #region ILSNManagedDevice Implementation

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                // Counted afresh by ManagedItemHelper on each read.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        #endregion

        /// <summary>
        /// This is the amount of current the device consumes
        /// </summary>
        private const decimal LoopCurrentConsumption = 0.71m;
    }
}
