using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a point.
    /// </summary>
    public class IR210Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        /// <summary>
        /// Gets or sets the sensitivity.
        /// </summary>
        /// <value>The sensitivity.</value>
        [Browsable(false)]
        public virtual IR210SensitivityTypes Sensitivity
        {
            // Backing value for SensitivityString; hidden from the grid, which edits the string
            // form instead.
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the sensitivity.
        /// </summary>
        /// <value>The sensitivity.</value>
        [TypeConverter(typeof(IR210SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // The grid edits this string through the converter, and the setter maps it back to the
            // enum. Only the enum is serialized, because this property is XmlIgnore.
            get { return IR210SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = IR210SensitivityOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// New devices start at Medium sensitivity until it is changed.
        /// </summary>
        private IR210SensitivityTypes m_Sensitivity = IR210SensitivityTypes.Medium;

        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected IR210Device()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Adds a new point instance to a security panel.
        /// </summary>
        /// <param name="name">The name of the point.</param>
        /// <param name="panel">The SecurityPanel to add the point to.</param>
        public IR210Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #endregion

        #region Overrides of CALDELIOPhysicalObject

        /// <summary>
        /// Gets the loop current in mA.
        /// </summary>
        /// <value>The loop current.</value>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Always the fixed 3.60 mA consumption; the empty setter ignores writes while keeping
            // the property settable.
            get { return LoopCurrentConsumption; }
            set { }
        }

        #endregion

        #region ILSNPhysicalObject Members

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Fixed category for this device: PIR.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        #endregion

        #region IContainsManagedItems Members

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // Computed on every read rather than stored.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Properties (5) 

        /// <summary>
        /// Used to identify the type of a device.
        /// For more information on the possible values, please refer to the PLT reference document.
        /// </summary>
        /// <value><see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/>
        /// <see cref="PointDevice:DeviceTypeIdentifier"/></value>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Always 1, the same value the other point devices here return.
            get { return 1; }
        }

        /// <summary>
        /// Gets the SI type.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        /// <summary>
        /// Gets a value indicating whether [point needs reset command].
        /// </summary>
        /// <value><c>true</c> if [point needs reset command]; otherwise, <c>false</c>.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // Always true; an alarm from this device is cleared only by a reset command.
            get { return true; }
        }

        #endregion

        #region Methods (1) 

        // Public Methods (1) 

        /// <summary>
        /// Connects the device to the port.
        /// </summary>
        /// <param name="port">The port to use.</param>
        public override void ConnectTo(Port port)
        {
            // Bus ports go through ConnectToPort; any other port type falls back to the base
            // behaviour.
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

        #region Data (1) 

        /// <summary>
        /// The LoopCurrentConsumption
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.60M;

        #endregion
    }
}
