/*
 * Models an output expander whose public constructor creates 32 numbered output ports, each
 * accepting only LED output devices. The LED01Port to LED32Port accessors find those ports again
 * by their StaticPosition. PopulateDefaultPorts fills every output port that has no device with a
 * newly created LED device. ConnectTo sends CALDELIO ports to ConnectToPort and every other port
 * to the base logic. The remaining members report fixed values: a reset command is needed, the
 * type identifier is 3, the SI type is "Module", the loop current is 0.385 and the category is
 * Unclassified.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Implementation of an output peripheral.
	/// </summary>
	public class ATB420Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
	{
		#region Constants

		/// <summary>
		/// Returned by LoopCurrent, whose setter ignores the value written, so every instance
		/// reports this same consumption.
		/// </summary>
		private const decimal LoopCurrentConsumption = 0.385M;

		#endregion

		#region Fields

		/// <summary>
		/// Backing field for the BuzzerActivity checkbox; it starts as false until the property is
		/// set.
		/// </summary>
		private bool m_BuzzerActivity;

		#endregion

		#region ATB420Device constructors

		/// <summary>
		/// Constructor for protected mode.
		/// </summary>
		/// <remarks>Must be here for reflection</remarks>
		protected ATB420Device() : base() { }

		/// <summary>
		/// User constructor.
		/// </summary>
		/// <param name="name">Device name</param>
		/// <param name="panel">Panel</param>
		public ATB420Device(string name, MapSecurityPanel panel)
			: base(name, DeviceTypes.Coupler, panel)
		{
			// One variable is reused for each port; each port is handed to AddPort before the next
			// one is created.
			CALDELIOOutputPort lop = null;

			// Positions run from 1 to 32 inclusive and are one-based, so the loop lines up with
			// the LED01Port to LED32Port accessors; for example, i = 5 produces the port that
			// LED05Port is meant to return.
			for (int i = 1; i <= 32; i++)
			{
				// The localized name pattern is formatted with the loop index, and the same index
				// is also passed as the last constructor argument.
				lop = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("ATx100OutputLEDPortName"), i), "Output", "02", i);
				// Each port is limited to LEDOutputDevice, the same single type that
				// SetSupportedDeviceTypes declares for the device.
				lop.AddAllowedDeviceType(typeof(LEDOutputDevice));
				AddPort(lop);
			}
		} //User constructor

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns if the device needs a reset command or not.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			get
			{
				// The value is constant, so every instance reports that it needs a reset command,
				// whatever its ports hold.
				return (true);
			}
		} // NeedsResetCommand

		/// <summary>
		/// Gets/Sets the buzzer activity.
		/// </summary>
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs("", "")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		virtual public bool BuzzerActivity
		{
			get { return m_BuzzerActivity; }
			set { m_BuzzerActivity = value; }
		}

		/// <summary>
		/// Each LEDnnPort accessor runs a linear search of PortListPP for the first port with that
		/// StaticPosition. It returns null when no port matches or when the match is not a
		/// CALDELIOOutputPort, for example on an instance built with the protected constructor
		/// before any port has been added.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED01Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 1; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED02Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 2; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED03Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 3; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED04Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 4; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED05Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 5; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED06Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 6; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED07Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 7; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED08Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 8; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED09Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 9; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED10Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 10; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED11Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 11; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED12Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 12; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED13Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 13; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED14Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 14; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED15Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 15; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED16Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 16; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED17Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 17; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED18Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 18; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED19Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 19; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED20Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 20; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED21Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 21; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED22Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 22; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED23Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 23; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED24Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 24; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED25Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 25; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED26Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 26; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED27Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 27; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED28Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 28; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED29Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 29; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED30Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 30; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED31Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 31; }) as CALDELIOOutputPort; } }
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED32Port { get { return PortListPP.Find(delegate(Port op) { return op.StaticPosition == 32; }) as CALDELIOOutputPort; } }
		#endregion

		#region Methods

		/// <summary> 
		/// Gets the supported device types.
		/// </summary> 
		protected override void SetSupportedDeviceTypes()
		{
			// LEDOutputDevice is the only type this method adds, so it matches the allowed type
			// set on each port in the constructor.
			SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
		} // SetSupportedDeviceTypes

		#endregion

		#region PortedDevice

		/// <summary>
		/// Type identifier for the peripheral.
		/// </summary>
		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			get
			{
				// A fixed byte that does not depend on the device's ports or settings.
				return (3);
			}
		} // DeviceTypeIdentifier

		#endregion PortedDevice

		#region Type specific properties

		/// <summary> 
		/// Device type 
		/// </summary> 
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get
			{
				// Fixed SI type string that this class returns in place of the base value.
				return ("Module");
			}
		} // SIType

		#endregion

		#region ILSNDevice Members

		/// <summary>
		/// Gets the loop current.
		/// </summary>
		[ReadOnly(true)]
		public decimal LoopCurrent { get { return (LoopCurrentConsumption); } set { } }

		/// <summary>
		/// Returns the CALDELIO Device.
		/// </summary>
		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			// Constant category; this class has no field that changes it.
			get { return (CALDELIODeviceCategoryTypes.Unclassified); }
		} // CALDELIODeviceClassification

		#endregion

		#region ICaldelioExpander Members

		public override void ConnectTo(Port port)
		{
			// CALDELIO ports are attached through ConnectToPort directly; every other kind of port goes
			// through the base connection logic.
			if (port is CALDELIOPort)
			{
				// The early return keeps base.ConnectTo from also running for a CALDELIO port.
				ConnectToPort(port);
				return;
			}

			base.ConnectTo(port);
		}

		#endregion ICaldelioExpander Members

		#region IContainsManagedItems Members

		/// <summary>
		/// Gets the managed device count of ATB420 which is connected to the ATS56.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get
			{
				// The count is not cached: each read passes this device to the helper and returns
				// its result.
				return ManagedItemHelper.GetManagedItemCount(this);
			}
		} // ManagedItemCount

		#endregion IContainsManagedItems Members

		public override void PopulateDefaultPorts()
		{
			// GetOutputPortList gives the ports to walk; the loop reads their connection state but
			// does not add or remove ports.
			foreach (Port p in GetOutputPortList())
			{
				// The as-cast gives null for any entry that is not an OutputPort, and the first
				// branch skips such entries.
				OutputPort caldelioPort = p as OutputPort;

				// Ports that already have a device are left untouched, so calling this again only
				// fills ports that are still empty; for example, with 30 of 32 ports occupied, two
				// LED devices are created.
				if (caldelioPort == null)
					continue;
				else if (caldelioPort.ConnectedDevice != null)
					continue;
				else
				{
					// The type's display name serves as the new device's name whenever no panel is
					// present to generate one.
					string name = DisplayInfo.GetDisplayName(typeof(LEDOutputDevice));

					LEDOutputDevice state = new LEDOutputDevice(name, this.Panel);

					// With a Panel, the generated name replaces the display name before the device
					// is connected; without one, the display name from above is kept.
					if (this.Panel != null)
						state.Name = this.Panel.GenerateNewDeviceName(state);

					// The connection is made from the device side, with the port passed to the LED
					// device's ConnectTo, and only after the name is final.
					state.ConnectTo(caldelioPort);
				}
			}
		}
	} // ATB420Device
} // Ixdalin.VALMEMEX.Domain
