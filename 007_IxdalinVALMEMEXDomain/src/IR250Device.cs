using System;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// <para>Device class representing the Integrity Plus IR - 250 CALDELIO Device.</para>
    /// </summary>
    public class IR250Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        /// <summary>
        /// Parameterless constructor for XML deserialization and derived classes.
        /// </summary>
        protected IR250Device()
        {
        }

        /// <summary>
        /// Creates a new instance of the PointDevice that will be part of a standard or compatibility panel.
        /// </summary>
        /// <param name="name">Name of the Instance.</param>
        /// <param name="panel">Transform that the Instance is a member.</param>
        public IR250Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #region IR-250 PIR Members

        #region Sensitivity

        /// <summary>
        /// Low is the starting sensitivity for new devices and for XML without the element.
        /// </summary>
        private IR250SensitivityTypes m_Sensitivity = IR250SensitivityTypes.Low;

        /// <summary>
        /// Gets or sets Sensitivity
        /// </summary>
        [Browsable(false)]
        public virtual IR250SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets string representation of the IR-250 Sensitivity value: <see cref="IR250SensitivityOptions"/>.
        /// </summary>
        [TypeConverter(typeof(IR250SensitivityConverter)), PropertyFeel("list"), XmlIgnore]
        public virtual string SensitivityString
        {
            // Reads and writes the field directly instead of the virtual Sensitivity property, so
            // an override of Sensitivity is not used by the grid text.
            get { return IR250SensitivityOptions.ConvertToString(m_Sensitivity); }
            set { m_Sensitivity = IR250SensitivityOptions.ConvertFromString(value); }
        }

        #endregion

        #endregion

        #region ILSNDevice Members

        /// <summary>
        /// Gets the CALDELIO device loop current in mA - Obsolete. Replace by CALDELIODeviceCategory.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Fixed at 3.60 mA, about nine times the bolt contact's 0.40 mA, so each IR-250 weighs
            // far more in a loop current total.
            get { return LoopCurrentConsumption; }
            // Writes are ignored so the fixed draw cannot be changed by the designer.
            set { } // Do nothing, but setter is required for designer 
        }

        /// <summary>
        /// Gets the CALDELIO device category (for look up the loop current).
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // PIR category for the loop current look-up.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        #endregion

        #region IContainsManagedItems Members

        /// <summary>
        /// Gets the number of managed items of this device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region PointDevice Member Overrides

        /// <summary>
        /// Get the DeviceTypeIdentifier for the CALDELIO PIR device.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Shares identifier 1 with the other classes here.
            get { return 1; }
        }
        
        /// <summary>
        /// Get the construction item (SI) type as know in the construction package.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // A reset command is always requested for this device.
            get { return true; }
        }

        /// <summary>
        /// Connects the device to the given port; CALDELIO ports are connected directly.
        /// </summary>
        /// <param name="port">Port to connect to.</param>
        public override void ConnectTo(Port port)
        {
            // CALDELIO ports connect directly; other port types go to the base class.
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
                return;
            }
            base.ConnectTo(port);
        }

        #endregion

        #region Private Data Members
        /// <summary>
        /// Per-device loop supply; any change alters the loop current reported for every IR-250.
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.60M; // loop supply per specs
        #endregion

    }
}
