using System.ComponentModel;
using System.Reflection;

using log4net;

using Ixdalin.Utilities;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents the MAP ATx100Device device in the MAP Repository.
	/// </summary>
	public class ATx100Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
	{
		#region Fields

		/// <summary>
		/// This buzzer activity is used to create the Buzzer point. 
		/// The only purpose is to toggle the visibility of this point in the MapEditor.
		/// </summary>
		private bool m_BuzzerActivity;

		/// <summary>
		/// Constant representing the loop current consumption for the device.
		/// </summary>
		private const decimal LoopCurrentConsumption = 3.50m;
		#endregion Fields

		#region Properties
		/// <summary>
		/// Gets or sets the buzzer activity.
		/// </summary>
		[PropertyFeel("checkbox")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyValueDisplayedAs("", "")]
		public virtual bool BuzzerActivity
		{
			get { return m_BuzzerActivity; }
			set { m_BuzzerActivity = value; }
		}
		#endregion Properties

		#region Common Properties

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override bool NeedsResetCommand
		{
			// This module always requires a reset command, regardless of how it is configured.
			get { return true; }
		}

		#endregion Common Properties

		#region Outputs

		/// <summary>
		/// CALDELIO Output port 1
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED01Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 2
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED02Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 3
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED03Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 4
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED04Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 5
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED05Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 6
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED06Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 7
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED07Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 8
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED08Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 9
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED09Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 10
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED10Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 10) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 11
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED11Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 11) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 12
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED12Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 12) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 13
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED13Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 13) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 14
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED14Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 14) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 15
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED15Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 15) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 16
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED16Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 16) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 17
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED17Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 17) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 18
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED18Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 18) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 19
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED19Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 19) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 20
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED20Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 20) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 21
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED21Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 21) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 22
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED22Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 22) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 23
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED23Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 23) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 24
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED24Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 24) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 25
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED25Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 25) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 26
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED26Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 26) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 27
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED27Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 27) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 28
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED28Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 28) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 29
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED29Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 29) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 30
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED30Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 30) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 31
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED31Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 31) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Output port 32
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort LED32Port
		{
			get
			{
				return this.PortListPP.Find(op => op.StaticPosition == 32) as CALDELIOOutputPort;
			}
		}
		#endregion Outputs

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ATx100Device"/> class.
		/// </summary>
		protected ATx100Device()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ATx100Device"/> class.
		/// </summary>
		/// <param name="name">Name of this coupler</param>
		/// <param name="panel">Panel on which this coupler will be added</param>
		public ATx100Device(string name, MapSecurityPanel panel)
			: base(name, Device.DeviceTypes.Coupler, panel)
		{
			CALDELIOOutputPort tmpPort = null;

			// Create 32 LED output ports and add to device...
			for (int i = 1; i <= 32; i++)
			{
				// The resource string must contain a {0} placeholder, which receives the LED
				// number 1 to 32.
				string portName = string.Format(GlobalizedResourceManager.GetString("ATx100OutputLEDPortName"), i);
				// Port positions 1 to 32 match the LEDnnPort lookups. Each port accepts only LED
				// output devices.
				tmpPort = new CALDELIOOutputPort(portName, "Output", "02", i);
				tmpPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
				this.AddPort(tmpPort);
			}
		}
		#endregion Constructors

		#region IPointDevice
		[ReadOnly(true)]
		public decimal LoopCurrent
		{
			get { return LoopCurrentConsumption; }
			// The setter is intentionally empty. The consumption is fixed at
			// LoopCurrentConsumption.
			set { }
		}

		[ReadOnly(true)]
		public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
		{
			get { return CALDELIODeviceCategoryTypes.Unclassified; }
		}

		/// <summary>
		/// Gets the value of the current managed item count.
		/// Value used by the Presentation layer to show the count in a property editor
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual int ManagedItemCount
		{
			get { return ManagedItemHelper.GetManagedItemCount(this); }
		}

		#endregion IPointDevice

		#region Overrides
		/// <summary>
		/// Sets the device allowed to be connected on the Output Port
		/// </summary>
		protected override void SetSupportedDeviceTypes()
		{
			this.SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
		}

		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			get
			{
				// Same identifier as NNK100Device. The type is distinguished by the class.
				return 0x03;
			}
		}

		/// <summary>
		/// Gets the SI Type.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override string SIType
		{
			get
			{
				return "Module";
			}
		}

		/// <summary>
		/// Connect this device to the specified port
		/// </summary>
		/// <param name="port">The port to connect this device to</param>
		public override void ConnectTo(Port port)
		{
			// Verify that the port type is a valid port
			if (port is CALDELIOPort)
				this.ConnectToPort(port);
			else
				base.ConnectTo(port);
		}

		/// <summary>
		/// Connect this device to all the ports
		/// </summary>
		public override void PopulateDefaultPorts()
		{
			// Fills only empty output ports, so calling this again never replaces or duplicates
			// existing LEDs.
			foreach (Port outputPort in this.GetOutputPortList())
			{
				OutputPort expOutputPort = outputPort as OutputPort;

				if ((expOutputPort != null) && (expOutputPort.ConnectedDevice == null))
				{
					LEDOutputDevice device = new LEDOutputDevice(DisplayInfo.GetDisplayName(typeof(LEDOutputDevice)), this.Panel);

					if (this.Panel != null)
					{
						// Without a panel, the LED keeps the display-name default, which may
						// repeat across ports.
						device.Name = this.Panel.GenerateNewDeviceName(device);
					}

					device.ConnectTo(expOutputPort);
				}
			}
		}

		#endregion Overrides
	}
}
