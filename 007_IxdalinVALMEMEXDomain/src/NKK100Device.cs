/*
 * Models a coupler-type module with eight CALDELIO point ports at static positions 1 to 8, which
 * PL1Port to PL8Port find by position. It adds a BuzzerActivity flag, edited as a checkbox in the
 * SmartPropertyGrid. When the flag is set, the WalkTest bit is added to the binary state mask
 * inherited from PortedDevice. The module accepts point, tamper and key switch devices, sends
 * CALDELIO ports to ConnectToPort, and reports fixed loop current (5.00), category and
 * identifiers.
 */
using System;
using System.ComponentModel;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class NKK100Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {
        /// <summary>
        /// Backing field for BuzzerActivity. It starts false, so the WalkTest bit is not added
        /// until the flag is set.
        /// </summary>
        private bool m_BuzzerActivity;
        // Coupler device doesn't require a device map
        #region Constructors

        protected NKK100Device() { }

        /// <summary>
        /// The loop index i gives both the name number and the static position, so port i sits at
        /// position i for i from 1 to 8.
        /// </summary>
        public NKK100Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel) 
        {
            Port p = null;
            int numPorts = 8;
            for (int i = 1; i <= numPorts; i++)
            {
                p = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("NKK100PointPortName"), i), "Point", "01", i);
                AddPort(p);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines if the buzzer activity is present in device
        /// </summary>
        ///
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool BuzzerActivity 
        {
            get 
            {
                return m_BuzzerActivity;
            }
            set
            {
                m_BuzzerActivity = value;
            }
        }

        /// <summary>
        /// Starts from the base mask and only ORs in WalkTest. With BuzzerActivity true, a base
        /// mask without WalkTest gains the bit, and one that already has it stays the same. With
        /// BuzzerActivity false, the base mask is returned unchanged, so this property never clears
        /// WalkTest.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                BinaryStateMaskBits mask = base.BinaryStateMask;
                // If Device has BuzzerActivity present walk test output active
                if (BuzzerActivity)
                    mask |= BinaryStateMaskBits.WalkTest;
                return mask;
            }
        }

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
            // Returns null if no port at position 1 is an CALDELIOPointPort, so callers must handle a
            // missing or different port.
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
        }

        /// <summary>
        /// Positions 2 to 8 use the same lookup as PL1Port, and each returns null when its port is
        /// not a CALDELIOPointPort.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL2Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL3Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL4Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL5Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL6Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL7Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOPointPort; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL8Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOPointPort; }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Always returns the shared 5.00; the empty setter discards writes.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get { return LoopCurrentConsumption; }
            set { }
        }

        /// <summary>
        /// Fixed as Coupler, like the other point-port modules.
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get { return CALDELIODeviceCategoryTypes.Coupler; }
        }

        #endregion

        #region Managed Item Count
        
        /// <summary>
        /// Delegates the count to ManagedItemHelper for this device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Lists no output classes, matching the point-only ports built in the constructor.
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
        /// Uses the same value 3 as the other modules here.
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
        /// Connections to an CALDELIO port go through ConnectToPort; any other port type takes the
        /// inherited path.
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
        /// A shared static value; at 5.00 it is above the other devices' values here, such as 3.84
        /// for NEV300 and 3.00 for IF100.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 5.00M;
    }
}
