using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This is an abstract class having methods and properties common to both Blocklock and
    /// Blocking Unit, belonging to Blocklock family of CALDELIO DeviceContainers.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class BlocklockUnit : CaldelioArmingUnit
    {
        private Guid m_GroupGuid = Guid.Empty;

        /// <summary>
        /// Exist only to serialize.
        /// </summary>
        protected BlocklockUnit()
            : base()
        {
            // The default-constructor path also fills the type list, so FindDevice-based
            // properties see the same types after loading, even though no devices are created
            // here.
            this.Name = "Unnamed Blocklock";
            SetDeviceForPortMap();
        }

        /// <summary>
        /// Initalizes the new instance of Blocklocks with the
        /// specified name and panel.
        /// </summary>
        /// <param name="name">The name of the device.</param>
        /// <param name="panel">The panel to which the device is added.</param>
        public BlocklockUnit(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // The list must be filled before the loop below, which creates one device per listed
            // type. A type that is not listed never gets a device, and the matching property below
            // returns null.
            SetDeviceForPortMap();

            OutputDevice output;
            
            foreach (ContainedDeviceTypes type in this.ContainedDeviceTypesList)
            {
                switch (type)
                {
                    case ContainedDeviceTypes.BlocklockPoint:
                        PointDevice blockLockpoint = new PointDevice(GlobalizedResourceManager.GetString("BlocklockDeviceName"), panel, type);
                        // Only the blocklock point is marked as an arming device. The bolt contact
                        // keeps its default device type.
                        blockLockpoint.DeviceType = Device.DeviceTypes.Blocklock;
                        blockLockpoint.SIType = "ArmingDevice";
                        // FirstTime is set on newly created points only. The serialization
                        // constructor never sets it.
                        blockLockpoint.FirstTime = true;
                        blockLockpoint.PointType = PointTypes.ArmingDevice;
                        this.AddDevice(blockLockpoint);
                        break;
                     
                    case ContainedDeviceTypes.BoltContact:
                        PointDevice boltContact = new PointDevice(GlobalizedResourceManager.GetString("BoltContactDeviceName"), panel, type);
                        boltContact.FirstTime = true;
                        boltContact.PointType = PointTypes.BoltContact;
                        this.AddDevice(boltContact);
                        break;
  
                    case ContainedDeviceTypes.AreaStatus:
                        output = new LEDOutputDevice(GlobalizedResourceManager.GetString("AreaStatusDeviceName"), panel, type);
                        // Every created output starts with Off as its default activation.
                        output.DefaultActivation = OutputPatternTypes.Off;
                        this.AddDevice(output);
                        break;

                    case ContainedDeviceTypes.LockStatus:
                        output = new LEDOutputDevice(GlobalizedResourceManager.GetString("LockStatusDeviceName"), panel, type);
                        output.DefaultActivation = OutputPatternTypes.Off;
                        this.AddDevice(output);
                        break;

                    case ContainedDeviceTypes.BSMagnet:
                        output = new ControlOutputDevice(GlobalizedResourceManager.GetString("BSMagnetDeviceName"), panel, type);
                        output.DefaultActivation = OutputPatternTypes.Off;
                        this.AddDevice(output);
                        break;

                    case ContainedDeviceTypes.CPOINT:
                        output = new LEDOutputDevice(GlobalizedResourceManager.GetString("CPOINTDeviceName"), panel, type);
                        output.DefaultActivation = OutputPatternTypes.Off;
                        this.AddDevice(output);
                        break;
                }

                panel.AddDeviceContainer(this);
                this.Panel = panel;
            }
        }

        /// <summary>
        /// Models the devices to m_ContainedDeviceTypesList list that appear in a CALDELIO_COUPLER's
        /// port map.
        /// </summary>
        protected abstract void SetDeviceForPortMap();

        /// <summary>
        /// Gets a string value that represents the model type.
        /// </summary>
        [Browsable(false)]
        public virtual string TypeName
        {
            get
            {
                // The base returns empty and ignores sets. Subclasses override the getter with
                // their model name.
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the GroupGuid.
        /// </summary>
        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual Guid GroupGuid
        {
            get { return m_GroupGuid; }
            set { m_GroupGuid = value; }
        }

        /// <summary>
        /// This is a readonly PointDevice property to get the arming point of the blocklock devices.
        /// </summary>
        public override PointDevice ArmingDevice
        {
            // Null when the unit has no BlocklockPoint. All shown subclasses list one.
            get
            {
                return this.FindDevice(ContainedDeviceTypes.BlocklockPoint) as PointDevice;
            }
        }

        /// <summary>
        /// BoltContact point of the Blocklock Unit.
        /// </summary>
        public virtual PointDevice BoltContact
        {
            get
            {
                return this.FindDevice(ContainedDeviceTypes.BoltContact) as PointDevice;
            }
        }
        
        /// <summary>
        /// AreaStatus relay of the Blocklock Unit.
        /// </summary>
        public virtual OutputDevice AreaStatus
        {
            get
            {
                return this.FindDevice(ContainedDeviceTypes.AreaStatus) as OutputDevice;
            }
        }

        /// <summary>
        /// BSMagnet relay of the Blocklock Unit.
        /// </summary>
        public virtual OutputDevice BSMagnet
        {
            get
            {
                return this.FindDevice(ContainedDeviceTypes.BSMagnet) as OutputDevice;
            }
        }

        /// <summary>
        /// CPOINT relay of the Blocklock Unit.
        /// </summary>
        public virtual OutputDevice CPOINT
        {
            // Only SE50Blocklock lists CPOINT, so this is null for the other units.
            get
            {
                return this.FindDevice(ContainedDeviceTypes.CPOINT) as OutputDevice;
            }
        }

        /// <summary>
        /// LockStatus relay of the Blocklock Unit.
        /// </summary>
        public virtual OutputDevice LockStatus
        {
            get
            {
                return this.FindDevice(ContainedDeviceTypes.LockStatus) as OutputDevice;
            }
        }


        /// <summary>
        /// This method connects the exsisting Blocklock unit to the CALDELIO_COUPLER at the port to which the controller is being connected.
        /// </summary>
        /// <param name="coupler">The CALDELIO_Coupler to connect to.</param>
        public override void ConnectTo(CALDELIOExtendedCoupler coupler)
        {
            // The base connection runs first, then AssignBlocklockUser, so the user assignment
            // sees the unit already attached to the coupler.
            base.ConnectTo(coupler);
            AssignBlocklockUser();
        }

    }
}
