/*
 * Models a DS840 point detector as a domain object that keeps one sensitivity setting and
 * otherwise reports fixed device-type facts. The setting lives in a single enum field that two
 * properties share: the enum form is the one XML serialization writes, and the string form is what
 * the property grid edits through DS840SensitivityConverter. A change through either one is
 * therefore seen by the other. Loop current, CALDELIO category, type identifier, SI type and the
 * reset flag are constants. ConnectTo attaches directly to CALDELIO ports and sends every other
 * port to PointDevice.
 */
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    //*******************************************************************************
    //
    /// <summary>
    /// Class for devices of type DS840
    /// </summary>
    //
    //*******************************************************************************
    public class DS840Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        #region Class Constants

        /// <summary>
        /// The loop current consumption of DS840 device.
        /// </summary>
        private const decimal LoopCurrentConsumption = 4.78M;

        #endregion Class Constants

        #region Class Members
        /// <summary>
        /// Internal variable for the Device SENSITIVITY.
        /// </summary>
        private DS840SensitivityTypes m_Sensitivity = DS840SensitivityTypes.Low;
        #endregion Class Members

        #region Class Construction

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        protected DS840Device() : base()
        {
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        public DS840Device(string name, MapSecurityPanel panel) : base(name, panel)
        {
        }
        #endregion Class Construction

        #region Class Properties

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public virtual DS840SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            // No range check is made here; whatever enum value is assigned is kept and later
            // rendered by SensitivityString.
            set
            {
                m_Sensitivity = value;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [TypeConverter(typeof(DS840SensitivityConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // Reads the same field as Sensitivity, so the grid text follows the enum value; before
            // any assignment it shows the text for Low, the field's initial value.
            get { return DS840SensitivityOptions.ConvertToString(m_Sensitivity); }
            set
            {
                // The converted enum replaces the stored value; what unmatched text turns into is
                // decided by DS840SensitivityOptions.ConvertFromString, not here.
                m_Sensitivity = DS840SensitivityOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// The loop current consumption of the device in mA.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                // Always 4.78 from the class constant, whatever was assigned.
                return LoopCurrentConsumption;
            }
            // The empty body discards any assigned value, so a grid or deserializer write leaves
            // LoopCurrent at the constant.
            set
            {
            }
        }

        /// <summary>
        /// The CALDELIO device category.
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Fixed value; no instance state affects the category.
            get { return CALDELIODeviceCategoryTypes.Dual; }
        }

        /// <summary>
        /// Get the number of managed items.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // Counting is handed to ManagedItemHelper with this device as argument; nothing is
            // cached, so each read recomputes.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        /// <summary>
        /// DEVICE_TYPE.IDENTIFIER
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Constant identifier 1 for every instance.
            get { return 1; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE_TYPE.SI_TYPE
        /// </summary>
        //
        //*******************************************************************************
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE_TYPE.NEEDS_RESET_COMMAND
        /// </summary>
        //
        //*******************************************************************************
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // Constant true for every DS840, replacing the PointDevice value.
            get { return true; }
        }

        #endregion Class Properties

        #region Class Methods

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.PORT
        /// </summary>
        //
        //*******************************************************************************
        public override void ConnectTo(Port port)
        {
            // CALDELIO ports connect directly. Other ports use the base behaviour.
            if ((port is CALDELIOPort))
            {
                // For a CALDELIOPort the device attaches through ConnectToPort and returns at
                // once, so base.ConnectTo is skipped for that port type.
                ConnectToPort(port);
                return;
            }
            // Every non-CALDELIO port, including null, goes through the PointDevice logic
            // unchanged.
            base.ConnectTo(port);
        }

        #endregion Class Methods
    }
}
