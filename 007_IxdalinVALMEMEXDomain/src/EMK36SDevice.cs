using System.ComponentModel;
using Ixdalin.VALMEMEX.Domain;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO magnetic contact device
    /// </summary>
    public class EMK36SDevice : PointDevice, ILSNDevice, ICaldelioMagneticContact, IContainsManagedItems
    {
        #region Fields
        /// <summary>
        /// Persisted flag behind IgnoreMagneticSupervision; it has no side effects and is read and
        /// written only through that property.
        /// </summary>
        private bool m_IgnoreMagneticSupervision;


        /// <summary>
        /// Fixed loop current drawn by this contact device. LoopCurrent always returns this value,
        /// whatever is assigned to the property.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 0.40M;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of hibernate class, do not use
        /// </summary>
        protected EMK36SDevice()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EMK36SDevice"/> class 
        /// </summary>
        /// <param name="name">The name of the device</param>
        /// <param name="panel">The panel associated with this device</param>
        public EMK36SDevice(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Loop Current
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // The value comes from the constant, so every instance reports the same 0.40 and the
            // grid shows it read only.
            get { return LoopCurrentConsumption; }
            // The setter discards its value. It exists only so the property has a setter;
            // assigning to it changes nothing.
            set
            {
                // for dot net only, need to support design only, so no warning
            }
        }

        /// <summary>
        /// CALDELIO Device category
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Always reports the Contact category; no field stores it, so it cannot vary per
            // instance.
            get { return CALDELIODeviceCategoryTypes.Contact; }
        }

        /// <summary>
        /// Managed item count
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        /// <summary>
        /// IgnoreMagneticSupervision
        /// </summary>
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        public virtual bool IgnoreMagneticSupervision
        {
            get { return m_IgnoreMagneticSupervision; }
            set { m_IgnoreMagneticSupervision = value; }
        }

        /// <summary>
        /// Gets the CALDELIO device type identifier.
        /// </summary>
        /// <value>The CALDELIO device type identifier.</value>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Fixed type identifier 1. IR200Device returns the same value, so this number alone
            // does not tell the two classes apart.
            get { return 1; }
        }

        /// <summary>
        /// Type of the SI.
        /// </summary>
        /// <value>The type of the SI.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }

        }

        #endregion

        #region Devices IF impl

        /// <summary>
        /// Method to connect device to a port
        /// </summary>
        /// <param name="port">The port to connect to</param>
        public override void ConnectTo(Port port)
        {
            // An CALDELIO port gets the direct ConnectToPort call; any other port type goes to the base
            // class's own connection handling.
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
        #endregion
    }
}
