/*
 * Models a coupler-type module with two CALDELIO point ports at static positions 1 and 2, which
 * PL1Port and PL2Port find by position. It has the same structure as KD551Device but a loop
 * current of 2.5 and its own resource key for port names. It accepts point, tamper and key switch
 * devices, and CALDELIO ports connect through ConnectToPort.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KD55Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        // Coupler device doesn't require a device map
        #region Constructors

        protected KD55Device() { }

        /// <summary>
        /// Ports exist only when this constructor runs. The index i serves as both the name number
        /// and the static position, so the second port is named with 2 and placed at position 2.
        /// </summary>
        public KD55Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            Port p = null;
            int numPorts = 2;
            for (int i = 1; i <= numPorts; i++)
            {
                p = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("KD55PointPortName"), i), "Point", "01", i);
                AddPort(p);
            }
        }

        #endregion

        #region Ixdalin CALDELIO Network Profile Virtual Devices

        /// <summary>
        /// Returns true for every instance.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get
            {
                return true;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL1Port
        {
            // Gives null when nothing at position 1 is an CALDELIOPointPort.
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
        }

        /// <summary>
        /// Looks up position 2; the as cast gives null when the port there is not a
        /// CALDELIOPointPort.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL2Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort; }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Always returns the static 2.5; writes have no effect.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            set { }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get { return CALDELIODeviceCategoryTypes.Coupler; }
        }

        #endregion

        #region Managed Item Count
        
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Lists no output classes, which fits the point-only ports built in the constructor.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(PointDevice));
            
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Identifier 3, the same as the other ported modules.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 3; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        #endregion

        #region PortedDevice Overrides

        /// <summary>
        /// CALDELIO ports connect directly through ConnectToPort; other ports go to the base class.
        /// </summary>
        public override void ConnectTo(Port port)
        {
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
        
        /// <summary>
        /// A single static value for all KD55 instances, returned by LoopCurrent.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 2.5M;
    }
}
