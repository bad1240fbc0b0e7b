using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a point.
    /// </summary>
    public class GBS2036Device : PointDevice, ILSNDevice, ICaldelioGlassBreak, IContainsManagedItems
    {
        #region Properties (2)

        /// <summary>
        /// The stored value is kept even for 24-hour points, so it comes back if the point type
        /// changes.
        /// </summary>
        private YesNoTypes m_DisarmedAlarmIndicator;

        /// <summary>
        /// Gets or sets the disarmed alarm indicator.
        /// Always yes for 24-hour points.
        /// </summary>
        /// <value>The disarmed alarm indicator.</value>
        [Browsable(false)]
        public virtual YesNoTypes DisarmedAlarmIndicator
        {
            get
            {
                // A 24-hour point always reports Yes, whatever was stored.
                if (PointType == PointTypes.TwentyFourHour)
                    return YesNoTypes.Yes;
                return m_DisarmedAlarmIndicator;
            }
            // The value is always stored, even when the getter overrides it for 24-hour points.
            set { m_DisarmedAlarmIndicator = value; }
        }

        /// <summary>
        /// Gets or sets the disarmed alarm indicator.
        /// </summary>
        /// <value>The disarmed alarm indicator.</value>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DisarmedAlarmIndicatorString
        {
            // Reads the property rather than the field, so the grid shows the forced Yes for
            // 24-hour points.
            get { return YesNoOptions.ConvertToString(DisarmedAlarmIndicator); }
            set { DisarmedAlarmIndicator = YesNoOptions.ConvertFromString(value); }
        }

        #region protected constructors

        /// <summary>
        /// Meant for completing an existing object.
        /// </summary>
        protected GBS2036Device()
        {
        }

        #endregion

        #region public constructors

        /// <summary>
        /// Adds a new point instance to a security panel.
        /// </summary>
        /// <param name="name">The name of the point.</param>
        /// <param name="panel">The SecurityPanel to add the point to.</param>
        public GBS2036Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #endregion

        #endregion

        #region Overrides of CALDELIOPhysicalObject

        /// <summary>
        /// Gets the loop current in mA.
        /// </summary>
        /// <value>The loop current.</value>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Fixed 0.71 mA; writes are ignored.
            get { return LoopCurrentConsumption; }
            set { }
        }

        #endregion

        #region ILSNPhysicalObject Members

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Fixed category for this device: GlassBreak.
            get { return CALDELIODeviceCategoryTypes.GlassBreak; }
        }

        #endregion

        #region IContainsManagedItems Members

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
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
            // Always true; an alarm is cleared only by a reset command.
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
            // Bus ports connect directly; any other port type uses the base logic.
            if (port is CALDELIOPort)
                ConnectToPort(port);
            else
                base.ConnectTo(port);
        }

        #endregion

        #region Data (1) 

        /// <summary>
        /// The LoopCurrentConsumption
        /// </summary>
        private const decimal LoopCurrentConsumption = 0.71M;

        #endregion
    }
}
