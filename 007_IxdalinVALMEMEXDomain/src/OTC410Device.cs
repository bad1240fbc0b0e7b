/*
 * Describes a fire point device with a sensitivity, an alternative sensitivity and a remote alarm
 * indicator, plus fixed identity values. It uses the FAPOT420 sensitivity types and converters.
 * Each setting is one private field, reached both through an enum property hidden from the grid
 * and through a string property converted by FAPOT420SensitivityOptions or YesNoOptions. The
 * alternative string is hidden as well, so only the sensitivity and the remote alarm indicator
 * show in the grid. The device always asks for a reset command, and ConnectTo hands a CALDELIOPort
 * to ConnectToPort and other ports to the base class.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using VisualHint.SmartPropertyGrid;

    #endregion

    public class OTC410Device : PointDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Attributes

        /// <summary>
        /// Not initialized, so it holds the zero value of YesNoTypes until set.
        /// </summary>
        private YesNoTypes m_RemoteAlarmIndicator;

        #endregion


        #region Properties

        [Browsable(false)]
        public virtual FAPOT420SensitivityTypes Sensitivity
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
        /// Uses m_Sensitivity directly instead of the virtual Sensitivity property, so an override
        /// of that property does not change this text.
        /// </summary>
        [TypeConverter(typeof(FAPOT420SensitivityConverter))]
        public virtual string SensitivityString
        {
            get
            {
                return FAPOT420SensitivityOptions.ConvertToString(m_Sensitivity);
            }
            set
            {
                m_Sensitivity = FAPOT420SensitivityOptions.ConvertFromString(value);
            }
        }

        [Browsable(false)]
        public virtual FAPOT420SensitivityTypes SensitivityAlternative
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
        /// Hidden like SensitivityAlternative, so the alternative sensitivity is not editable from
        /// the grid even though it has a converter.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(FAPOT420SensitivityConverter))]
        public virtual string SensitivityAlternativeString
        {
            get
            {
                return FAPOT420SensitivityOptions.ConvertToString(m_SensitivityAlternative);
            }
            set
            {
                m_SensitivityAlternative = FAPOT420SensitivityOptions.ConvertFromString(value);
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
                // Converts the field through YesNoOptions, bypassing the virtual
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
                // Fixed as Fire regardless of any setting.
                return CALDELIODeviceCategoryTypes.Fire;
            }
        }

        #endregion


        #region Protected members

        /// <summary>
        /// Both sensitivities start at Theater; field initializers run for every constructor, the
        /// protected parameterless one included.
        /// </summary>
        private FAPOT420SensitivityTypes m_Sensitivity = FAPOT420SensitivityTypes.Theater;
        private FAPOT420SensitivityTypes m_SensitivityAlternative = FAPOT420SensitivityTypes.Theater;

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
        /// Has no body, leaving all state to the base class and the field initializers.
        /// </summary>
        protected OTC410Device() 
            : base()
        {
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Passes straight to the two-argument base constructor, so every setting keeps its field
        /// default.
        /// </summary>
        public OTC410Device(string name, MapSecurityPanel panel) 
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
                // Only a CALDELIOPort takes this path; anything else, including null, which fails
                // the type test, goes to base.ConnectTo.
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
                // Counted by ManagedItemHelper on every read, with no caching.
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
