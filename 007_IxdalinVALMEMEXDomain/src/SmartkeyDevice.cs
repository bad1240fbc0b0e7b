/*
 * Models an abstract coupler that serves a Smartkey. It owns five point ports, each found by a
 * fixed static position, and wires the Smartkey's bolt contact, blocking element and arming device
 * onto three of them. The public constructor creates the ports and then attaches add/remove
 * handlers that set arming-evaluation flags on SE0x0Device and SE1x0Device subclasses.
 * ConnectDeviceContainer links both sides, while UseSmartkeyBoltContact creates or destroys a bolt
 * contact point. Validate and IsValid both require an Area only once a container is connected.
 * Derived classes must override SetAllowedDeviceList, because both constructors call it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public abstract class SmartkeyDevice : CALDELIOExtendedCoupler, ILSNDevice, ICaldelioExpander
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fixed per-device value returned by LoopCurrent; nothing in this class changes it.
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.53M;

        [PropertyFeelAttribute("checkbox")]
        [PropertyValueDisplayedAsAttribute(new string[] { "", "" })]
        [PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        [SortedPropertyAttribute(10)]
        [XmlIgnore]
        public virtual bool UseSmartkeyBoltContact
        {
            get
            {
                return this.ConnectedDeviceContainer != null && this.BoltContactPort != null && this.BoltContactPort.ConnectedDevice != null;
            }
            set
            {
                // With no connected container the assignment is silently ignored. That includes
                // the call in the protected constructor, unless the base class has already set a
                // container by then.
                if (this.ConnectedDeviceContainer != null)
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("UseSmartkeyBoltContact: {0}", this.UseSmartkeyBoltContact);
                    }
                    bool useSmartkeyBoltContact = this.UseSmartkeyBoltContact;
                    // Acts only on a real change and only if the bolt contact port exists. The new
                    // value is also copied into the VU arming flag, so enabling the contact turns
                    // VU evaluation on and disabling it turns it off.
                    if (useSmartkeyBoltContact != value && this.BoltContactPort != null)
                    {
                        this.m_EvaluateVUToArm = value;
                        if (useSmartkeyBoltContact)
                        {
                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Destroy the BoltContactPoint: {0}", this.BoltContactPort.ConnectedDevice);
                            }
                            // Currently true means a device is on the port. Destroying it is how
                            // the contact is removed; the port is not cleared here.
                            this.BoltContactPort.ConnectedDevice.Destroy();
                        }
                        else
                        {
                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.Debug("Create and connect a BoltContactPoint");
                            }
                            // The new point is registered with the Smartkey container before it is
                            // connected, so the container owns it when ConnectTo attaches it to
                            // the bolt contact port.
                            PointDevice pointDevice = new PointDevice(GlobalizedResourceManager.GetString("BoltContactDeviceName"), this.Panel, ContainedDeviceTypes.BoltContact);
                            pointDevice.PointType = PointTypes.BoltContact;
                            this.ConnectedDeviceContainer.AddDevice(pointDevice);
                            pointDevice.ConnectTo(this.BoltContactPort);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts true and, unlike UseSmartkeyBoltContact, is not marked XmlIgnore. It can be
        /// changed from three places: its own setter, the UseSmartkeyBoltContact setter, and the
        /// bolt contact port handlers on SE0x0Device.
        /// </summary>
        private bool m_EvaluateVUToArm = true;
        [SortedPropertyAttribute(20)]
        [PropertyFeelAttribute("checkbox")]
        [PropertyValueDisplayedAsAttribute(new string[] { "", "" })]
        [PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        public virtual bool EvaluateVUToArm
        {
            get
            {
                return this.m_EvaluateVUToArm;
            }
            set
            {
                this.m_EvaluateVUToArm = value;
            }
        }

        /// <summary>
        /// The position constants (1, 2, 3, 4 and 7) are the keys used both by the public
        /// constructor when it creates the ports and by the matching port getters when they search.
        /// An override in a derived class therefore moves both the creation and the lookup.
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual int BoltContactStaticPosition
        {
            get
            {
                return 1;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort BoltContactPort
        {
            get
            {
                // Scans PortListPP on every access. It returns null if no port has this position
                // or if the match is not a CALDELIOPointPort; callers such as the event wiring
                // test for that null.
                return this.PortListPP.Find(delegate (Port p)
                {
                    return p.StaticPosition == this.BoltContactStaticPosition;
                }) as CALDELIOPointPort;
            }
        }

        [BrowsableAttribute(false)]
        public virtual int FirstPointStaticPosition
        {
            get
            {
                return 2;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort FirstPointPort
        {
            get
            {
                // Same lookup pattern as BoltContactPort, keyed on position 2; the handler wiring
                // and PopulateDefaultPorts both rely on it.
                return this.PortListPP.Find(delegate (Port p)
                {
                    return p.StaticPosition == this.FirstPointStaticPosition;
                }) as CALDELIOPointPort;
            }
        }

        [BrowsableAttribute(false)]
        public virtual int SecondPointStaticPosition
        {
            get
            {
                return 3;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort SecondPointPort
        {
            get
            {
                return this.PortListPP.Find(delegate (Port p)
                {
                    return p.StaticPosition == this.SecondPointStaticPosition;
                }) as CALDELIOPointPort;
            }
        }

        [BrowsableAttribute(false)]
        public virtual int BlockingElementStaticPosition
        {
            get
            {
                return 4;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort BlockingElementPort
        {
            get
            {
                return this.PortListPP.Find(delegate (Port p)
                {
                    return p.StaticPosition == this.BlockingElementStaticPosition;
                }) as CALDELIOPointPort;
            }
        }

        [BrowsableAttribute(false)]
        public virtual int ArmingDeviceStaticPosition
        {
            get
            {
                return 7;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort ArmingDevicePort
        {
            get
            {
                return this.PortListPP.Find(delegate (Port p)
                {
                    return p.StaticPosition == this.ArmingDeviceStaticPosition;
                }) as CALDELIOPointPort;
            }
        }

        [BrowsableAttribute(false)]
        public virtual Smartkey ConnectedSmartkey
        {
            // Null whenever the connected container is absent or is some other IDeviceContainer
            // type.
            get
            {
                return this.ConnectedDeviceContainer as Smartkey;
            }
        }
        /// <summary>
        /// Used when no name or panel is supplied. It creates no ports, so the port getters return
        /// null and the bolt contact assignment below can only act if a container already exists.
        /// </summary>
        protected SmartkeyDevice()
        {
            this.SetAllowedDeviceList();
            this.UseSmartkeyBoltContact = true;
        }

        public SmartkeyDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            // Called first so the allowed-device list exists before any port is added. The base
            // implementation throws, so a concrete subclass must override it.
            this.SetAllowedDeviceList();
            Port port = null;
            // Bolt contact and blocking element ports are created hidden, and the arming device
            // port is explicitly visible. The two point-line ports keep whatever visibility the
            // port type defaults to.
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerBoltContactPortName"),
                "Point", "01", this.BoltContactStaticPosition);
            port.Visible = false;
            this.AddPort(port);
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerPL1PortName"),
                "Point", "01", this.FirstPointStaticPosition);
            this.AddPort(port);
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerPL2PortName"),
                "Point", "01", this.SecondPointStaticPosition);
            this.AddPort(port);
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerBlockingElementPortName"),
                "Point", "01", this.BlockingElementStaticPosition);
            port.Visible = false;
            this.AddPort(port);
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerArmingDevicePortName"),
                "Point", "01", this.ArmingDeviceStaticPosition);
            port.Visible = true;
            this.AddPort(port);
            // Must run after all AddPort calls, because the handler wiring finds ports through the
            // lookup getters and skips any that are still null.
            this.InitializeEventHandlersOnPorts();
        }

        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                return LoopCurrentConsumption;
            }
            // Any assigned value is discarded, so the property always reports 3.53.
            set
            {
                // Device Specific and cannot be modified
            }
        }

        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                return CALDELIODeviceCategoryTypes.Coupler;
            }
        }

        /// <summary>
        /// Each handler captures this coupler. The flags are set only when the runtime type is the
        /// matching subclass, so on other derived types the events have no effect.
        /// </summary>
        protected override void InitializeEventHandlersOnPorts()
        {
            if (this.BoltContactPort != null)
            {
                this.BoltContactPort.DeviceAdded += new Port.DeviceAddedHandler(delegate (object sender, Device device)
                {
                    // Adding a device to the bolt contact port turns VU evaluation on, and
                    // removing it turns it off. This mirrors what the UseSmartkeyBoltContact
                    // setter writes.
                    if (this is SE0x0Device)
                    {
                        (this as SE0x0Device).EvaluateVUToArm = true;
                    }
                });
                this.BoltContactPort.DeviceRemoved += new Port.DeviceRemovedHandler(delegate (object sender, Device device)
                {
                    if (this is SE0x0Device)
                    {
                        (this as SE0x0Device).EvaluateVUToArm = false;
                    }
                });
            }
            if (this.FirstPointPort != null)
            {
                this.FirstPointPort.DeviceAdded += new Port.DeviceAddedHandler(delegate (object sender, Device device)
                {
                    // PL1 evaluation is enabled only if both this coupler and the newly connected
                    // device have Areas with the same SIID. For example, coupler Area SIID 5 with
                    // a point in SIID 5 enables it, while a point in SIID 6 leaves it unchanged.
                    // Removal always disables it.
                    if (this is SE1x0Device && (this as SE1x0Device).Area != null && this.FirstPointPort != null &&
                        this.FirstPointPort.ConnectedDevice != null && this.FirstPointPort.ConnectedDevice.Area != null &&
                        (this as SE1x0Device).Area.SIID == this.FirstPointPort.ConnectedDevice.Area.SIID)
                    {
                        (this as SE1x0Device).EvaluatePL1ToArm = true;
                    }
                });
                this.FirstPointPort.DeviceRemoved += new Port.DeviceRemovedHandler(delegate (object sender, Device device)
                {
                    if (this is SE1x0Device)
                    {
                        (this as SE1x0Device).EvaluatePL1ToArm = false;
                    }
                });
            }
            if (this.SecondPointPort != null)
            {
                this.SecondPointPort.DeviceAdded += new Port.DeviceAddedHandler(delegate (object sender, Device device)
                {
                    // Same rule for the second point line. Matching SIIDs set EvaluatePL2ToArm,
                    // and any removal clears it.
                    if (this is SE1x0Device && (this as SE1x0Device).Area != null && this.SecondPointPort != null &&
                        this.SecondPointPort.ConnectedDevice != null && this.SecondPointPort.ConnectedDevice.Area != null &&
                        (this as SE1x0Device).Area.SIID == this.SecondPointPort.ConnectedDevice.Area.SIID)
                    {
                        (this as SE1x0Device).EvaluatePL2ToArm = true;
                    }
                });
                this.SecondPointPort.DeviceRemoved += new Port.DeviceRemovedHandler(delegate (object sender, Device device)
                {
                    if (this is SE1x0Device)
                    {
                        (this as SE1x0Device).EvaluatePL2ToArm = false;
                    }
                });
            }
        }

        protected override void SetSupportedDeviceTypes()
        {
            this.SupportedDeviceTypes.Add(typeof(PointDevice));
            this.SupportedDeviceTypes.Add(typeof(TamperDevice));
            this.SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }

        [BrowsableAttribute(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                return 0x03;
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "Module";
            }
        }

        [BrowsableLevelAttribute(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // Adds WalkTest, Bypassed and Maintenance to whatever bits the base class already
                // reports.
                return base.BinaryStateMask | BinaryStateMaskBits.WalkTest | BinaryStateMaskBits.Bypassed | BinaryStateMaskBits.Maintenance;
            }
        }
        /// <summary>
        /// CALDELIO ports go through ConnectToPort. All others use the base connection logic.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is CALDELIOPort)
            {
                this.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        /// <summary>
        /// Returns, in the order bolt contact, blocking element, arming device, the ports for the
        /// parts this Smartkey both declares and actually holds. A declared part that is still null
        /// is left out. A null argument is not a Smartkey, so it also throws.
        /// </summary>
        public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
        {
            List<Port> ports = new List<Port>();

            if (deviceContainer is Smartkey)
            {
                Smartkey smartkey = deviceContainer as Smartkey;
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact)
                     && smartkey.BoltContactPoint != null)
                {
                    ports.Add(this.BoltContactPort);
                }
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlockingElement)
                    && smartkey.BlockingElement != null)
                {
                    ports.Add(this.BlockingElementPort);
                }
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.ArmingDevice)
                    && smartkey.ArmingDevice != null)
                {
                    ports.Add(this.ArmingDevicePort);
                }
            }
            else
            {
                throw new ArgumentException("Wrong type (not Smartkey)");
            }

            return ports;
        }

        public override List<Port> GetPortsForDeviceContainerType(Type type)
        {
            List<Port> ports = new List<Port>();
            // Works on the type alone by building a temporary instance, allowing non-public
            // parameterless constructors. Unlike the overload above, only the declared part list
            // is checked, not whether the parts exist.
            Smartkey smartkey = Activator.CreateInstance(type, true) as Smartkey;
            if (smartkey != null)
            {
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact))
                {
                    ports.Add(this.BoltContactPort);
                }
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlockingElement))
                {
                    ports.Add(this.BlockingElementPort);
                }
                if (smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.ArmingDevice))
                {
                    ports.Add(this.ArmingDevicePort);
                }
                // The temporary instance exists only to read its declared parts, so it is
                // destroyed before returning.
                smartkey.Destroy();
            }
            else
            {
                throw new ArgumentException("Wrong type (not Smartkey)");
            }

            return ports;
        }

        /// <summary>
        /// Does nothing, without error, if CanAddDevice rejects the container or it is not a
        /// Smartkey.
        /// </summary>
        public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Connecting Smartkey {0} to Smartkey Coupler", Reflection.GetType(deviceContainer).Name);
            }

            // Verify that we can add this device
            if (CanAddDevice(deviceContainer))
            {
                Smartkey smartkey = deviceContainer as Smartkey;
                if (smartkey != null)
                {
                    // The setter only acts when a container is already connected; on this path
                    // ConnectedDeviceContainer is assigned further down.
                    this.UseSmartkeyBoltContact = true;
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Connecting smartkey devices to SmartkeyCoupler {0}", Reflection.GetType(deviceContainer).Name);
                    }
                    if (smartkey.BlockingElement != null)
                    {
                        smartkey.BlockingElement.ConnectTo(this.BlockingElementPort);
                        // The blocking element and arming device ports are locked after
                        // connecting, but the bolt contact port is not. All three connected ports
                        // enforce the parent's area assignment.
                        this.BlockingElementPort.Locked = true;
                        this.BlockingElementPort.EnforceParentAreaAssignment = true;
                    }
                    if (smartkey.BoltContactPoint != null)
                    {
                        smartkey.BoltContactPoint.ConnectTo(this.BoltContactPort);
                        this.BoltContactPort.EnforceParentAreaAssignment = true;
                    }
                    if (smartkey.ArmingDevice != null)
                    {
                        smartkey.ArmingDevice.ConnectTo(this.ArmingDevicePort);
                        this.ArmingDevicePort.Locked = true;
                        this.ArmingDevicePort.EnforceParentAreaAssignment = true;
                    }
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Setting smartkey.ConnectedTo");
                    }

                    // The Smartkey's back-reference is set before this coupler's
                    // ConnectedDeviceContainer, and the log line after both reads the two links.
                    smartkey.ConnectedTo = this;

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Setting m_ConnectedDeviceContainer");
                    }

                    this.ConnectedDeviceContainer = deviceContainer;

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Smartkey {0} to {1}; ConnectedDeviceContainer is: {2}", smartkey.Name, Reflection.GetType(smartkey.ConnectedTo), this.ConnectedDeviceContainer.Name);
                    }
                }
            }
        }

        public override void PopulateDefaultPorts()
        {
            // The default name is replaced by a panel-generated one only when a panel exists.
            // However, the point-type lookup below reads Panel unconditionally.
            PointDevice point = new PointDevice(GlobalizedResourceManager.GetString("PointDeviceName"), this.Panel);

            if (this.Panel != null)
            {
                point.Name = this.Panel.GenerateNewDeviceName(point);
            }

            // The first non-custom IntrusionNonBypassable point type of this coupler's panel is
            // used.
            point.PointTypeString = this.Panel.PointTypesListPP.FindAll(delegate (LSPointTypes ls) { return ls.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable && !ls.Custom; })[0];
            // The default point always goes onto the first point-line port (position 2).
            point.ConnectTo(this.FirstPointPort);
        }

        public override List<ValidationError> Validate()
        {
            List<ValidationError> errors = new List<ValidationError>();

            // A coupler that is not connected to a panel returns an empty list without running
            // base validation.
            if (this.IsConnectedToPanel)
            {
                if (this.ConnectedDeviceContainer != null)
                {
                    // A missing Area is an error only while a Smartkey container is connected,
                    // matching the rule in IsValid for "Area".
                    if (this.Area == null)
                    {
                        errors.Add(new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                    }
                }

                // The base validation receives the list built so far, and whatever it returns is
                // appended to that list.
                errors.AddRange(base.Validate(errors));
          
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}", errors.Count, this);
                }

                // VdS Validate: if Panel->VdS, VdS Validation Tool Check Box is enabled and this is a SE1x0Device but not SE2x0 or SE3x0 device
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS && this is SE1x0Device && !(this is SE2x0Device || this is SE3x0Device))
                {
                    errors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.VdSCaldelioDevicesNotSupportedInLoop, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }
            return errors;
        }

        /// <summary>
        /// determine if the device is a valid configuration.
        /// </summary>
        public override bool IsValid(string propertyName)
        {
            // Only "Area" is decided here, and every other property name is delegated to the base
            // class. For example, with a container connected and Area null, IsValid("Area")
            // returns false.
            bool returnValue = false;

            if (propertyName == "Area")
            {
                // If not connected to a device container then return default valid setting of true.
                if (this.ConnectedDeviceContainer == null)
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = (this.Area != null);
                }
            }
            else
            {
                returnValue = base.IsValid(propertyName);
            }

            return returnValue;
        }
        /// <summary>
        /// Invoked from both constructors. This base version throws NotImplementedException, so
        /// every concrete subclass must provide the list.
        /// </summary>
        protected virtual void SetAllowedDeviceList()
        {
            throw new NotImplementedException("Must be overridden in derived class");
        }
    }
}
