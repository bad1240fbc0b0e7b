/*
 * Models a panic-category point device that adds no ports of its own and inherits its behaviour
 * from PointDevice. It reports a fixed loop current of 1.70, identifier 1 and type "Point", and it
 * connects to CALDELIO ports through ConnectToPort.
 */
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ND100Device : PointDevice, ILSNDevice, ICaldelioPanic, IContainsManagedItems
    {
        #region Constructors

        protected ND100Device() { }

        /// <summary>
        /// Passes only the name and the panel to PointDevice; unlike the ported modules, it gives
        /// no device-type value.
        /// </summary>
        public ND100Device(string name, MapSecurityPanel panel)
            : base(name, panel) { }
        #endregion

        #region Ixdalin CALDELIO Network Profile Virtual Devices

        /// <summary>
        /// Always returns the static 1.70; writes through the empty setter have no effect.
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
            get { return CALDELIODeviceCategoryTypes.Panic; }
        }

        #endregion

        #region Managed Item Count
        
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns 1 here, against 3 for the ported modules.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }

        /// <summary>
        /// Reports "Point" instead of "Module", in line with its PointDevice base.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        #endregion

        #region Point Device Overrides

        /// <summary>
        /// CALDELIO ports connect through ConnectToPort; other ports use the PointDevice behaviour.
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
        /// A shared static value, returned by LoopCurrent for every ND100.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 1.70M;
    }
}
