/*
 * Describes a strobe output device whose one editable setting is the remote alarm indicator, plus
 * fixed identity values. The setting is held in m_RemoteAlarmIndicator. RemoteAlarmIndicator
 * exposes it as an enum hidden from the grid, and RemoteAlarmIndicatorString shows it as localized
 * list text converted through RemoteAlarmIndicatorOptions. The public constructors run the
 * StrobeOutputDevice setup and then turn on output trigger detection. ConnectTo hands a
 * CALDELIOPort to ConnectToPort and every other port to the base class.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using VisualHint.SmartPropertyGrid;

    #endregion
    
    public class FNS420RDevice : StrobeOutputDevice, ILSNDevice, ICaldelioFire, IContainsManagedItems
    {
        #region Attributes

        /// <summary>
        /// Not initialized here, so a new device holds the zero value of RemoteAlarmIndicatorTypes
        /// until something sets it.
        /// </summary>
        private RemoteAlarmIndicatorTypes m_RemoteAlarmIndicator;
        
        #endregion
        
        #region Properties

        [Browsable(false)]
        public virtual RemoteAlarmIndicatorTypes RemoteAlarmIndicator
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

        /// <summary>
        /// Reads and writes m_RemoteAlarmIndicator directly rather than through the virtual
        /// RemoteAlarmIndicator property, so an override of that property does not change this
        /// text.
        /// </summary>
        [TypeConverter(typeof(RemoteAlarmIndicatorConverter))]
        [PropertyFeel("list")]
        public virtual string RemoteAlarmIndicatorString
        {
            get
            {
                return RemoteAlarmIndicatorOptions.ConvertToString(m_RemoteAlarmIndicator);
            }
            set
            {
                m_RemoteAlarmIndicator = RemoteAlarmIndicatorOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Returns the class constant 0.655 for every instance; the grid shows it read-only.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                return LoopCurrentConsumption;
            }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                return CALDELIODeviceCategoryTypes.Unclassified;
            }
        }

        #endregion
        
        #region Protected members
        
        /// <summary>
        /// Fixed at 2 for this model, and SIType is fixed at "Output", regardless of settings.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                return 2;
            }
        }

        [Browsable(false)]
        public override string SIType
        {
            get
            {
                return "Output";
            }
        }

        /// <summary>
        /// Has no body, so m_DetectOutputTrigger keeps whatever value the base class gives it.
        /// </summary>
        protected FNS420RDevice() 
            : base()
        {
        }
        
        #endregion
        
        
        #region Constructors

        public FNS420RDevice(string name, MapSecurityPanel panel) 
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        public FNS420RDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType) 
            : base(name, panel, containedDeviceType)
        {
            // Only the trigger flag is set here, after the base constructor; DefaultActivation is
            // left as StrobeOutputDevice sets it.
            m_DetectOutputTrigger = true;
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
                // A CALDELIOPort is the only special case; every other port, including null, which
                // fails the type test, goes to base.ConnectTo.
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
                // Computed by ManagedItemHelper on every read.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        #endregion

        /// <summary>
        /// This is the amount of current the device consumes
        /// </summary>
        private const decimal LoopCurrentConsumption = 0.655m;

    }
}
