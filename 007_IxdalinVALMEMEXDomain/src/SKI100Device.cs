using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents a D9101 bolt contact point device
	/// </summary>
	public class SKI100Device : PointDevice, ILSNDevice, ICaldelioBoltContact, IContainsManagedItems
	{
		/// <summary>
		/// Parameterless constructor for XML deserialization and derived classes.
		/// </summary>
		protected SKI100Device() { }

		/// <summary>
		/// Creates a new instance of the SKI100Device that will be part of a standard system
		/// </summary>
		/// <param name="name">Name of the Instance</param>
		/// <param name="panel">Transform that the Instance is a member.</param>
		public SKI100Device(string name, MapSecurityPanel panel)
			: base(name, panel)
		{
		}

		#region ILSNDevice Members

		/// <summary>
		/// Gets or Sets the CALDELIO device loop current in mA - Obsolete. Replace by CALDELIODeviceCategory.
		/// </summary>
		public decimal LoopCurrent
		{
			// Fixed at 0.40 mA; unlike the intrusion sensors there is no chip current setting to
			// derive it from.
			get { return LoopCurrentConsumption; }
			// Writes are ignored, so the constant is never overridden by the designer or a loader.
			set { } // Do nothing, but setter is required for designer 
		}

		/// <summary>
		/// Gets the CALDELIO device category (type 1 vs type 2)
		/// (for look up the loop current or position bit 5 of line 11 in the map file device record, respectively).
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// Contact category, which sets the category bit in the device record besides the loop
			// current look-up.
			get { return CALDELIODeviceCategoryTypes.Contact; }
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
		/// Get the DeviceTypeIdentifier for this the SKI100 device.
		/// </summary>
		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			// Same identifier as the intrusion and PIR classes.
			get { return 1; }
		}

		/// <summary>
		/// Get the construction item (SI) type as known in the construction package.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get { return "Point"; }
		}

		/// <summary>
		/// Connects the device to the given port; CALDELIO ports are connected directly.
		/// </summary>
		/// <param name="port">Port to connect to.</param>
		public override void ConnectTo(Port port)
		{
			// CALDELIO ports connect directly; other ports use the base connection.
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
		/// A constant, so all bolt contacts report the same 0.40 mA draw.
		/// </summary>
		private const decimal LoopCurrentConsumption = 0.40M; // loop supply per specs
		#endregion
	}
}
