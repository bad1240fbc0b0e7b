/*
 * Models a panic-category point device that adds no ports and inherits its behaviour from
 * PointDevice. It matches ND100Device except for its loop current of 0.40. It reports identifier 1
 * and type "Point" and connects to CALDELIO ports through ConnectToPort.
 */
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ND200Device : PointDevice, ILSNDevice, ICaldelioPanic, IContainsManagedItems
    {
        #region Constructors

        protected ND200Device() { }

        /// <summary>
        /// Only the name and the panel go to PointDevice; no device-type value is passed.
        /// </summary>
        public ND200Device(string name, MapSecurityPanel panel)
            : base(name, panel) { }
        #endregion

        #region Ixdalin CALDELIO Network Profile Virtual Devices

        /// <summary>
        /// Returns the static 0.40 for every instance; the setter discards its value.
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
        /// Returns 1, the value the point devices use, not 3 as the modules do.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 1; }
        }

        /// <summary>
        /// Reported as "Point", the same as ND100.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        #endregion

        #region Point Device Overrides

        /// <summary>
        /// Connects directly to an CALDELIO port; any other port is handled by PointDevice.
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
        /// Static readonly value shared by all ND200 instances through LoopCurrent.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 0.40M;
    }
}
