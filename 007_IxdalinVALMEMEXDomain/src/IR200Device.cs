using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO motion detector device
    /// </summary>
    public class IR200Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
                /// <summary>
                /// New devices start at Medium sensitivity. Both Sensitivity and SensitivityString
                /// read and write this one field.
                /// </summary>
                private IR200SensitivityTypes m_Sensitivity = IR200SensitivityTypes.Medium;

        #region Fields
        /// <summary>
        /// Fixed loop current for this motion detector, ten times larger than the contact's 0.40.
        /// LoopCurrent always returns it.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 4.15M;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of hibernate class, do not use
        /// </summary>
        protected IR200Device()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IR200Device"/> class 
        /// </summary>
        /// <param name="name">The name of the device</param>
        /// <param name="panel">The panel associated with this device</param>
        public IR200Device(string name, MapSecurityPanel panel)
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
            get { return LoopCurrentConsumption; }
            // The setter ignores its value, so the property keeps returning the constant.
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
            // Always reports the PIR category.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }


        /// <summary>
        /// The raw enum is hidden from the grid; users edit it through SensitivityString. It is
        /// still a virtual property, so it stays available to persistence.
        /// </summary>
        [Browsable(false)]
        public virtual IR200SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }
        /// <summary>
        /// Option of detector sensitivity setting
        /// </summary>
        [TypeConverter(typeof(IR200SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString

        {
            // Text round trip through the options class. A string it cannot recognise becomes
            // whatever ConvertFromString falls back to, and that value overwrites the stored
            // sensitivity.
            get { return IR200SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = IR200SensitivityOptions.ConvertFromString(value); }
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
        /// Gets the CALDELIO device type identifier.
        /// </summary>
        /// <value>The CALDELIO device type identifier.</value>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Same identifier as EMK36SDevice (1).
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

        /// <summary>
        /// Returns true if the device required a 'Reset' command to be issued to it from the panel in order to clear the trouble/alarm
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get
            {
                // Unconditionally true for this device type.
                return true;
            }
        }
        #endregion

        #region Devices IF impl

        /// <summary>
        /// Method to connect device to a port
        /// </summary>
        /// <param name="port">The port to connect to</param>
        public override void ConnectTo(Port port)
        {
            // CALDELIO ports are connected directly; all other ports are handed to the base
            // implementation.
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
