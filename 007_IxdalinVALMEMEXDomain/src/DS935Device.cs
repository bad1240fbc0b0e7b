/*
 * Models a DS935 point detector, built the same way as the DS840 class. One sensitivity field is
 * shared by an enum property that XML serialization writes and a string property that the property
 * grid edits through DS935SensitivityConverter. Loop current of 0.87 mA, PIR category, identifier
 * 1 and SI type "Point" are constants, and NeedsResetCommand comes from PointDevice. ConnectTo
 * attaches directly to CALDELIO ports and hands any other port to the base class.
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
    /// Class for devices of type DS935
    /// </summary>
    //
    //*******************************************************************************
    public class DS935Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        #region Class Constants

        /// <summary>
        /// The loop current consumption of DS935 device.
        /// </summary>
        private const decimal LoopCurrentConsumption = 0.87M;

        #endregion Class Constants

        #region Class Members
        /// <summary>
        /// Internal variable for the Device SENSITIVITY.
        /// </summary>
        private DS935SensitivityTypes m_Sensitivity = DS935SensitivityTypes.Standard;
        #endregion Class Members

        #region Class Construction

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        protected DS935Device() : base()
        {
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        public DS935Device(string name, MapSecurityPanel panel) : base(name, panel)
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
        public virtual DS935SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set
            {
                // Stored as given; the only default is Standard from the field initializer, used
                // until something assigns.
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
        [TypeConverter(typeof(DS935SensitivityConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // Converts the current field value on each read, so a change made through Sensitivity
            // shows up here with no further step.
            get { return DS935SensitivityOptions.ConvertToString(m_Sensitivity); }
            set
            {
                // Writes the converted enum into the same field Sensitivity returns; how unknown
                // text converts is left to DS935SensitivityOptions.
                m_Sensitivity = DS935SensitivityOptions.ConvertFromString(value);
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
                // Returns 0.87 for every instance.
                return LoopCurrentConsumption;
            }
            // Assigned values are dropped, so reading back after a write still gives 0.87.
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
            // PIR for every DS935, independent of the sensitivity setting.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        /// <summary>
        /// Get the number of managed items.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // Recomputed on each read by ManagedItemHelper from this instance.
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
            // Identifier 1 regardless of instance state.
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
            // Always the literal "Point".
            get { return "Point"; }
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
            // CALDELIO ports connect directly. Other ports go through the base logic.
            if ((port is CALDELIOPort))
            {
                // CALDELIO ports take the direct ConnectToPort path, and the return keeps
                // base.ConnectTo from running as well.
                ConnectToPort(port);
                return;
            }
            // All other ports, null included, are passed unchanged to the PointDevice
            // implementation.
            base.ConnectTo(port);
        }

        #endregion Class Methods
    }
}
