/*
 * Models a CALDELIO coupler module that accepts one extended point and wires its parts onto three
 * fixed ports: an intrusion point on PL1 and up to two outputs on ST1 and ST2. The public
 * constructor creates those ports, and both constructors load the allowed types from the classes
 * that implement ISupportsIC400. CanAddDevice and CanAddDeviceType refuse once a container is
 * attached. ConnectDeviceContainer connects the point's parts, locks the ports they use and
 * records the point as ConnectedDeviceContainer. The two port lookups report which of the three
 * ports a given container or container type would occupy.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// CALDELIO coupler with one input (PL1) and two outputs (ST1, ST2). It hosts at most one extended
	/// point, whose sub-devices are wired onto these fixed ports.
	/// </summary>
	public class IC400Device : CALDELIOExtendedCoupler, ILSNDevice, ICaldelioExpander, IExtendedPointCoupler
	{
        #region Properties

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get { return true; }
        }

        [Browsable(false)]
        public virtual CALDELIOPointPort PL1Port
        {
            // Each lookup indexes into a port list, so it relies on the ports the public
            // constructor adds; ST2Port needs a second entry in the output port list.
            get { return (CALDELIOPointPort)GetCALDELIOPointPortList()[0]; }
        }

        [Browsable(false)]
        public virtual CALDELIOOutputPort ST1Port
        {
            get { return (CALDELIOOutputPort)GetCALDELIOOutputPortList()[0]; }
        }

        [Browsable(false)]
        public virtual CALDELIOOutputPort ST2Port
        {
            get { return (CALDELIOOutputPort)GetCALDELIOOutputPortList()[1]; }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Default constructor - uses base class constructor.
        /// </summary>
        protected IC400Device()
            : base()
        {
            // The allowed type list is filled in both constructors, so instances made through the
            // protected constructor accept the same extended points.
            m_AllowedDeviceTypeList = Reflection.GetInterfaceClassList(typeof(ISupportsIC400));
        }

        /// <summary>
        /// General constructor is public.  Creates the ports that the
        /// device has.
        /// </summary>
        /// <param name="name">Name of the object instance.</param>
        /// <param name="panel">Security panel that the object instance belongs to.</param>
        public IC400Device(string name, MapSecurityPanel panel)
            : base(name, Device.DeviceTypes.Coupler, panel)
        {
            m_AllowedDeviceTypeList = Reflection.GetInterfaceClassList(typeof(ISupportsIC400));

            Port port = null;

            // Two CALDELIOExtendedOutputPort entries are added before the single
            // CALDELIOPointPort. Their display names come from the IC400OutputPortName and
            // IC400InputPortName resource patterns, filled in with 1 or 2.
            port = new CALDELIOExtendedOutputPort(String.Format(GlobalizedResourceManager.GetString("IC400OutputPortName"), 1), "Output", "02", 1);
            AddPort(port);

            port = new CALDELIOExtendedOutputPort(String.Format(GlobalizedResourceManager.GetString("IC400OutputPortName"), 2), "Output", "02", 3);
            AddPort(port);
            
            port = new CALDELIOPointPort(String.Format(GlobalizedResourceManager.GetString("IC400InputPortName"), 1), "Point", "01", 4);
            AddPort(port);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Registers eight base device types: points, the LED, bell, control, strobe and CALDELIO
        /// outputs, tamper devices and key switches.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(PointDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(CaldelioOutputDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }
        #endregion

        #region Inherited Members

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // Reports 3, which sets the coupler apart from the point devices, which report 1.
            get { return 3; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        public override void ConnectTo(Port port)
        {
            // A CALDELIOPort, or any subclass of it, is attached through ConnectToPort; any other
            // port goes to the base class.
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

        #region ICaldelioDevice Members
        /// <summary>
        /// Datasheet listed current draw for the module.  It may not be this value if enhancements have been made.
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.84M;

        /// <summary>
        /// Class that also implements ILSNDevice must supply a public LoopCurrent property.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                return LoopCurrentConsumption;
            }
            // The assigned value is discarded, so LoopCurrent always reads 3.84.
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
                return CALDELIODeviceCategoryTypes.Coupler;
            }
        }
        #endregion

        #region ICaldelioExpander Members

        #region Connected Device Functions
		public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            // ConnectedTo must already be set, because its ParentDevice is read without a check.
            // When that parent is a ZalnoNexDevice, one more item must not go over its limit. With
            // an allowed count of 64, a current total of 63 passes, since 64 is not above 64, but
            // a total of 64 throws. The check runs before any change, so a refusal leaves the
            // container untouched.
            ZalnoNexDevice parentGateway = ConnectedTo.ParentDevice as ZalnoNexDevice;
            if (parentGateway != null && (1 + parentGateway.TotalManagedItemCount()) > parentGateway.TotalAllowedManagedItemCount)
            {
                throw new ManagedItemsExceededException(String.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", parentGateway.TotalAllowedManagedItemCount));
            }

            // A container that is not an ExtendedPoint is ignored without error, after the gateway
            // check has already run.
            ExtendedPoint connectedExtendedPoint = deviceContainer as ExtendedPoint;

            if (connectedExtendedPoint != null)
            {
				// Delete any IC-400-connected tamper device.
				TamperDevice tamperDevice = connectedExtendedPoint.Tamper;
				if ( tamperDevice != null )
				{
					// The tamper device is first removed from the point and then destroyed, and
					// the coupler creates no port for it.
					connectedExtendedPoint.RemoveDevice(tamperDevice);
					tamperDevice.Destroy();
					tamperDevice = null;
				}

				if (connectedExtendedPoint.IntrusionPoint != null)
				{
					// The intrusion point's port is locked whenever that point exists. The output
					// ports below are locked only if the point's contained-type list names them.
					// Every port that gets used enforces the parent's area assignment.
					connectedExtendedPoint.IntrusionPoint.ConnectTo(PL1Port);
					PL1Port.Locked = true;
					
					PL1Port.EnforceParentAreaAssignment = true;
				}

                if (connectedExtendedPoint.FirstOutput != null)
                {
                    connectedExtendedPoint.FirstOutput.ConnectTo(ST1Port);
                    // An output that is present but not listed as contained stays connected on an
                    // unlocked port.
                    if (connectedExtendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput))
                    {
                        ST1Port.Locked = true;
                    }
					
					ST1Port.EnforceParentAreaAssignment = true;
                }

                if (connectedExtendedPoint.SecondOutput != null)
                {
                    connectedExtendedPoint.SecondOutput.ConnectTo(ST2Port);
                    if (connectedExtendedPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput))
                    {
                        ST2Port.Locked = true;
                    }
					
					ST2Port.EnforceParentAreaAssignment = true;
                }

                // Both sides record the link: the point refers back to this coupler and this
                // coupler stores the point, so later CanAddDevice and CanAddDeviceType calls
                // refuse.
                connectedExtendedPoint.ConnectedTo = this;

                ConnectedDeviceContainer = connectedExtendedPoint;
            }
        }

        public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
        {
            List<Port> portList = new List<Port>();
            // A port is listed only when the point both declares that part and currently holds a
            // device for it, so a declared but empty output yields no port. A null container, or
            // one that is not an ExtendedPoint, throws.
            if (deviceContainer is ExtendedPoint)
            {
                ExtendedPoint extPoint = deviceContainer as ExtendedPoint;
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion)
                     && extPoint.IntrusionPoint != null)
                {
                    portList.Add(PL1Port);
                }
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput)
                    && extPoint.FirstOutput != null)
                {
                    portList.Add(ST1Port);
                }
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput)
                    && extPoint.SecondOutput != null)
                {
                    portList.Add(ST2Port);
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

            // A throwaway instance is created, non-public constructors included, only to read its
            // declared contained types; no connected devices are checked here.
            ExtendedPoint extPoint = Activator.CreateInstance(extendedPointType, true) as ExtendedPoint;
            if (extPoint != null)
            {
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion))
                {
                    portList.Add(PL1Port);
                }
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput))
                {
                    portList.Add(ST1Port);
                }
                if (extPoint.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput))
                {
                    portList.Add(ST2Port);
                }

                // The temporary point is destroyed once its list has been read.
                extPoint.Destroy();
            }
            else
            {
                throw new ArgumentException("Wrong type (not ExtendedPoint)");
            }

            return portList;
        }
        #endregion

        #region Device Query Functions
        public override bool CanAddDevice(object device)
        {
            bool canAddDevice = false;

            // All three must hold: the device implements ISupportsIC400, it is an ExtendedPoint,
            // and no container is attached yet.
            if ((device is ISupportsIC400) && (device is ExtendedPoint) && (ConnectedDeviceContainer == null))
            {

                // CanAddDeviceContainer runs only if ports are available, because && stops at the
                // first false.
                canAddDevice = ArePortsAvailableForDeviceContainer(device as ExtendedPoint) &&
                               CanAddDeviceContainer(device as ExtendedPoint);
                
            }

            return canAddDevice;
        }

        public override bool CanAddDeviceType(Type type)
        {
            bool canAddType = false;

            // The interface is matched by its full name string.
            if ((type.GetInterface("Ixdalin.VALMEMEX.Domain.ISupportsIC400") != null) && (ConnectedDeviceContainer == null))
            {
                // The temporary instance is destroyed whether or not it qualifies. A type that is
                // not an ExtendedPoint leaves ext null, and nothing is destroyed.
                ExtendedPoint ext = Activator.CreateInstance(type, true) as ExtendedPoint;

                if((ext != null) && (ArePortsAvailableForDeviceContainerType(Ixdalin.Utilities.Reflection.Reflection.GetType(ext))))
                {
                    canAddType = CanAddDeviceContainer(ext);
                }
                if (ext != null)
                {
                    ext.Destroy();
                }
            }
            return canAddType;
        }

        #endregion

        #region ICaldelioExtendedExpander Members

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort IntrusionPort
        {
            // IntrusionPort is just another name for PL1Port.
            get { return PL1Port; }
        }

        #endregion

        [Browsable(false)]
		public virtual ExtendedPoint ConnectedExtendedPoint
        {
            // Returns null when nothing is attached or when the attached container is not an
            // ExtendedPoint.
            get { return ConnectedDeviceContainer as ExtendedPoint; }
        }

        #endregion
    }
}
