/*
 * Models a coupler-type module with two CALDELIO point ports at static positions 1 and 2, which
 * PL1Port and PL2Port find by position. It accepts point, tamper and key switch devices and routes
 * CALDELIO ports through ConnectToPort. It reports fixed values for loop current (0.60), category,
 * identifier and type.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KD551Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        // Coupler device doesn't require a device map
        #region Constructors

        protected KD551Device() { }

        /// <summary>
        /// Only this constructor creates ports. The loop index i is both the number in the display
        /// name and the static position, so port 1 sits at position 1.
        /// </summary>
        public KD551Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            Port p = null;
            int numPorts = 2;
            for (int i = 1; i <= numPorts; i++)
            {
                p = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("KD551PointPortName"), i), "Point", "01", i);
                AddPort(p);
            }
        }

        #endregion

        #region Properties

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
            // Null when position 1 holds no CALDELIOPointPort.
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
        }

        /// <summary>
        /// Uses the same lookup at position 2 and gives null if that port is not a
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
        /// Returns the shared static 0.60 value; assignments through the empty setter are ignored.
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
        /// Lists only point, tamper and key switch devices, with no output classes; the constructor
        /// creates no output ports either.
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
        /// Uses the same identifier value 3 as the other module classes here.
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
        /// Sends CALDELIO ports to ConnectToPort and all other ports to the base behaviour.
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
        /// Shared by every KD551 instance through LoopCurrent.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 0.60M;
    }
}
