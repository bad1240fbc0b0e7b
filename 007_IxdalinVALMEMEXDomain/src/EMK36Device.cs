using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Magnetic contact on the CALDELIO loop, with a fixed 0.40 loop current and no configurable
	/// settings.
	/// </summary>
	public class EMK36Device:PointDevice, ILSNDevice, ICaldelioMagneticContact, IContainsManagedItems
	{
		#region Constructors

		/// <summary>
		/// Default constructor - uses base class constructor.
		/// </summary>
		protected EMK36Device():base()
		{
		}

		/// <summary>
		/// General constructor is public
		/// </summary>
		/// <param name="name">Name of the object instance.</param>
		/// <param name="panel">Security panel that the object instance belongs to.</param>
		public EMK36Device(string name, MapSecurityPanel panel):base(name, panel)
		{
		}

		#endregion

		#region ILSNDevice Members

        [System.ComponentModel.ReadOnly(true)]
		public decimal LoopCurrent
		{
			get
			{
				return LoopCurrentConsumption;
			}
			// Assignments are ignored, so LoopCurrent always reports the datasheet constant.
			set
			{
				// Read-only field.
			}
		}

		/// <summary>
		/// Read-only.
		/// </summary>
        [System.ComponentModel.ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get
			{
				return CALDELIODeviceCategoryTypes.Contact;
			}
		}
        #endregion

        #region IContainsManagedItems Members

        /// <summary>
        /// Get the number of managed items this device has
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        #endregion Managed Items

        #region Inherited Members

        [System.ComponentModel.Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
            get { return 1; }
		}

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get { return "Point"; }
		}

		/// <summary>
		/// CALDELIO ports take the device directly, and any other port kind falls back to the base
		/// connection rules.
		/// </summary>
		public override void ConnectTo(Port port)
		{
			if(port is CALDELIOPort)
			{
				ConnectToPort(port);
			}
			else
			{
				base.ConnectTo(port);
			}
		}
		#endregion

		private const decimal LoopCurrentConsumption = 0.40M;
	}
}
