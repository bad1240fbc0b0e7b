using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Ixdalin.Utilities.Reflection;

using log4net;

using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents the MAP NNK100Device device in the MAP Repository.
	/// </summary>
	public class NNK100Device : CALDELIOExtendedCoupler, ILSNDevice, ICaldelioExpander, IContainsManagedItems, IExtendedPointCoupler
	{
		#region Fields

		/// <summary>
		/// This buzzer activity is used to create the Buzzer point. 
		/// The only purpose is to toggle the visibility of this point in the MapEditor.
		/// </summary>
		private bool m_BuzzerActivity;
		
		/// <summary>
		/// The <see cref="NNK100Device"/> handles logging for this class
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Constant representing the loop current consumption for the device.
		/// </summary>
		private const decimal LoopCurrentConsumption = 2.20m;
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

		#region Inputs

		/// <summary>
		/// CALDELIO Point port 1
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort PL1Port
		{
			get
			{
				// Ports are looked up by StaticPosition. The constructor assigns positions 1 to 5
				// to point ports and 6 to 8 to output ports. The as-cast returns null if a port is
				// missing or of another type.
				return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort;
			}
		}

		/// <summary>
		/// CALDELIO Point port 2
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort PL2Port
		{
			get
			{
				return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort;
			}
		}

		/// <summary>
		/// CALDELIO Point port 3
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort PL3Port
		{
			get
			{
				return PortListPP.Find(op => op.StaticPosition == 3) as CALDELIOPointPort;
			}
		}

		/// <summary>
		/// CALDELIO Point port 4
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort PL4Port
		{
			get
			{
				return PortListPP.Find(op => op.StaticPosition == 4) as CALDELIOPointPort;
			}
		}

		/// <summary>
		/// CALDELIO Point port 5
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort VUEPort
		{
			get
			{
				// Position 5 is the fifth input port, despite the property name.
				return PortListPP.Find(op => op.StaticPosition == 5) as CALDELIOPointPort;
			}
		}
		#endregion Inputs

		#region Outputs

		/// <summary>
		/// CALDELIO Extended Output port 1
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort ST1Port
		{
			get
			{
				// Output positions carry on from the inputs, so ST1 is at position 6.
				return PortListPP.Find(op => op.StaticPosition == 6) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Extended Output port 2
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort ST2Port
		{
			get
			{
				return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOOutputPort;
			}
		}

		/// <summary>
		/// CALDELIO Extended Output port 3
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOOutputPort ST3Port
		{
			get
			{
				return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOOutputPort;
			}
		}
		#endregion Outputs

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="NNK100Device"/> class.
		/// </summary>
		protected NNK100Device()
		{
			// The parameterless constructor also fills the allowed types, since it is used for
			// deserialization and by Activator in the type checks.
			m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(ExtendedPoint)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NNK100Device"/> class.
		/// </summary>
		/// <param name="name">Name of this coupler</param>
		/// <param name="panel">Panel on which this coupler will be added</param>
		public NNK100Device(string name, MapSecurityPanel panel)
			: base(name, Device.DeviceTypes.Coupler, panel)
		{
			m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(ExtendedPoint)));
			Port tmpPort = null;
			// A single counter runs across both loops, so inputs take positions 1 to 5 and outputs
			// 6 to 8. The port properties depend on this numbering.
			int position = 1;
			for (int i = 1; i <= 5; ++i)
			{
				// Create 5 input ports and add to device...
				string portName = string.Format(GlobalizedResourceManager.GetString("NNK100InputPortName"), i);
				tmpPort = new CALDELIOPointPort(portName, "Point", "01", position++);
				this.AddPort(tmpPort);
			}

			for (int i = 1; i <= 3; ++i)
			{
				// Create 3 output ports and add to device...
				string portName = string.Format(GlobalizedResourceManager.GetString("NNK100OutputPortName"), i);
				tmpPort = new CALDELIOExtendedOutputPort(portName, "Output", "02", position++);
				this.AddPort(tmpPort);
			}
		}
		#endregion Constructors
	   
		#region Overrides
		/// <summary>
		/// Sets the device allowed to be connected on the smart key
		/// </summary>
		protected override void SetSupportedDeviceTypes()
		{
			// Adding all outputs which are supported on 
			this.SupportedDeviceTypes.Add(typeof(PointDevice));
			this.SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
			this.SupportedDeviceTypes.Add(typeof(BellOutputDevice));
			this.SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
			this.SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
			this.SupportedDeviceTypes.Add(typeof(CaldelioOutputDevice));
			this.SupportedDeviceTypes.Add(typeof(TamperDevice));
			this.SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
		}

		[Browsable(false)]
		public override byte DeviceTypeIdentifier
		{
			get
			{
				// Same identifier as ATx100Device. The two modules are told apart by their class,
				// not by this value.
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

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public override BinaryStateMaskBits BinaryStateMask
		{
			get
			{
				// Arming, bypass and maintenance states are always reported. Walk test is added
				// only when BuzzerActivity is set.
				BinaryStateMaskBits mask = BinaryStateMaskBits.ExternalArmed | BinaryStateMaskBits.InternalArmed | BinaryStateMaskBits.Bypassed | BinaryStateMaskBits.Maintenance | base.BinaryStateMask;
				if (BuzzerActivity)
					mask |= BinaryStateMaskBits.WalkTest;
				return mask;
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
		#endregion Overrides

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
			get { return CALDELIODeviceCategoryTypes.Coupler; }
		}

		#endregion IPointDevice

		#region IContainsDeviceContainers
		
		/// <summary>
		/// Anything that is not an ExtendedPoint is silently ignored. The gateway check runs before
		/// any port is touched, so a throw leaves the coupler unchanged.
		/// </summary>
		public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
		{
			ExtendedPoint extendedPoint = deviceContainer as ExtendedPoint;

			if (extendedPoint != null)
			{
				// Prevent to exceed the allowed Gateway's Managed items
				ZalnoNexDevice gateway = ConnectedTo.ParentDevice as ZalnoNexDevice;
				if (gateway != null)
				{
					// A fixed reserve of 2 items is checked, whatever the point contains. For
					// example, a gateway at 98 of 100 passes (98 + 2 = 100), but one at 99 throws.
					int connOutput = 2; // Two outputs
					int deviceCountExpected = gateway.TotalManagedItemCount() + connOutput;
					if (deviceCountExpected > gateway.TotalAllowedManagedItemCount)
					{
						throw new ManagedItemsExceededException(String.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", gateway.TotalAllowedManagedItemCount));
					}
				}


				//Connect the point device
				if (extendedPoint.IntrusionPoint != null)
				{
					extendedPoint.IntrusionPoint.ConnectTo(PL1Port);

					// Intrusion and tamper ports are always locked once used, and must follow the
					// parent's area.
					PL1Port.Locked = true;
					PL1Port.EnforceParentAreaAssignment = true;
				}

				//Connect the tamper device
				if (extendedPoint.Tamper != null)
				{
					extendedPoint.Tamper.ConnectTo(this.PL4Port);

					PL4Port.Locked = true;
					PL4Port.EnforceParentAreaAssignment = true;
				}

				//Connect the first output device
				if (extendedPoint.FirstOutput != null)
				{
					extendedPoint.FirstOutput.ConnectTo(this.ST1Port);

					//Lock port if it is not a device which was chosen by the user. In other words, there is not Output conatained.
					if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput))
					{
						ST1Port.Locked = true;
					}

					ST1Port.EnforceParentAreaAssignment = true;
				}

				//Connect the second output device
				if (extendedPoint.SecondOutput != null)
				{
					extendedPoint.SecondOutput.ConnectTo(this.ST2Port);

					//Lock port if it is not a device which was chosen by the user. In other words, there is not Output contained.
					if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput))
					{
						ST2Port.Locked = true;
					}

					ST2Port.EnforceParentAreaAssignment = true;
				}

				//Connect the third output device
				if (extendedPoint.ThirdOutput != null)
				{
					extendedPoint.ThirdOutput.ConnectTo(this.ST3Port);

					//Lock port if it is not a device which was chosen by the user. In other words, there is not Output conatained.
					if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput))
					{
						ST3Port.Locked = true;
					}

					ST3Port.EnforceParentAreaAssignment = true;
				}

				
				// Back-reference is set before registering, so the container is fully linked once
				// ConnectedDeviceContainer returns it.
				extendedPoint.ConnectedTo = this;
				ConnectedDeviceContainer = extendedPoint;
			}
		}

		/// <summary>
		/// Only ports that the type declares and the instance actually fills are returned. Throws
		/// for any non-ExtendedPoint.
		/// </summary>
		public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
		{
			List<Port> portList = new List<Port>();

			if (deviceContainer is ExtendedPoint)
			{
				ExtendedPoint extendedPoint = deviceContainer as ExtendedPoint;

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion) && extendedPoint.IntrusionPoint != null)
				{
					portList.Add(this.PL1Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Tamper) && extendedPoint.Tamper != null)
				{
					portList.Add(this.PL4Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput) && extendedPoint.FirstOutput != null)
				{
					portList.Add(this.ST1Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput) && extendedPoint.SecondOutput != null)
				{
					portList.Add(this.ST2Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput) && extendedPoint.ThirdOutput != null)
				{
					portList.Add(this.ST3Port);
				}
			}
			else
			{
				throw new ArgumentException("Wrong type (not ExtendedPoint)");
			}

			return portList;
		}

		public override List<Port> GetPortsForDeviceContainerType(Type extendedPointType)
		{
			List<Port> portList = new List<Port>();
			if (m_Logger.IsInfoEnabled)
				m_Logger.InfoFormat("GetPorts For Extended Point {0}", extendedPointType.Name);
			// A temporary instance, created through a non-public constructor, is used only to read
			// ContainedDeviceTypeList. It is destroyed afterwards so it leaves no trace. Types
			// that are not ExtendedPoints throw.
			ExtendedPoint extendedPoint = Activator.CreateInstance(extendedPointType, true) as ExtendedPoint;


			if (extendedPoint != null)
			{
				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion))
				{
					portList.Add(this.PL1Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Tamper))
				{
					portList.Add(this.PL4Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput))
				{
					portList.Add(this.ST1Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput))
				{
					portList.Add(this.ST2Port);
				}

				if (extendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput))
				{
					portList.Add(this.ST3Port);
				}

				extendedPoint.Destroy();
			}
			else
			{
				throw new ArgumentException("Wrong type (not ExtendedPoint)");
			}

			return portList;
		}

		public override bool CanAddDevice(object device)
		{
			bool canAddDevice = false;

			// Only one extended point per coupler. A second one is refused even if its ports are
			// free.
			if (device is ExtendedPoint && ConnectedDeviceContainer == null)
			{
				canAddDevice = ArePortsAvailableForDeviceContainer(device as ExtendedPoint) && this.CanAddDeviceContainer(device as ExtendedPoint);
			}

			return canAddDevice;
		}

		public override bool CanAddDeviceType(Type type)
		{
			bool canAddDeviceType = false;

			if (type.IsSubclassOf(typeof(ExtendedPoint)) && ConnectedDeviceContainer == null)
			{
				ExtendedPoint extendedPoint = Activator.CreateInstance(type, true) as ExtendedPoint;

				if (extendedPoint != null)
				{
					if (ArePortsAvailableForDeviceContainerType(Reflection.GetType(extendedPoint)))
					{
						canAddDeviceType = this.CanAddDeviceContainer(extendedPoint);
					}
				}

				// Runs even when the instance is null, which throws NullReferenceException for a
				// type whose instance is not an ExtendedPoint.
				extendedPoint.Destroy();
			}

			return canAddDeviceType;
		}
		#endregion IContainsDeviceContainers

		#region ICaldelioExtendedDevice
		/// <summary>
		/// The <see cref="CALDELIOPort"/> for the IntrusionPoint
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		public virtual CALDELIOPointPort IntrusionPort
		{
			get
			{
				return this.PL1Port;
			}
		}

		/// <summary>
		/// The connected <see cref="ExtendedPoint"/>
		/// </summary>
		[Browsable(false)]
		public virtual ExtendedPoint ConnectedExtendedPoint
		{
			get
			{
				return (this.ConnectedDeviceContainer as ExtendedPoint);
			}
		}
		#endregion ICaldelioExtendedDevice
	}
}
