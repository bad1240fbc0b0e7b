using System.Text;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the SE 3X0 Smartkey.
    /// <para>
    /// Supported since SAFE 4.00
    /// Supported for MAP 1.0, MAP 2.0
    /// </para>
    /// </summary>
    public class SE3x0Smartkey : SE2x0Smartkey
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SE3x0Smartkey class.
        /// </summary>
        protected SE3x0Smartkey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SE3x0Smartkey class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public SE3x0Smartkey(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
        #endregion

        /// <summary>
        /// Determines the Smartkey device type.
        /// </summary>
        public override string SmartkeyDeviceType
        {
            get
            {
                return "SE300/310/320";
            }
        }
    }

    /// <summary>
    /// Represents the SE 2X0 Smartkey.
    /// <para>
    /// Supported since SAFE 4.00
    /// Supported for MAP 1.0, MAP 2.0
    /// </para>
    /// </summary>
    public class SE2x0Smartkey : SE1x0Smartkey
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SE2x0Smartkey class.
        /// </summary>
        protected SE2x0Smartkey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SE2x0Smartkey class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public SE2x0Smartkey(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
        #endregion

        /// <summary>
        /// Gets the smartkey device type.
        /// </summary>
        public override string SmartkeyDeviceType
        {
            get
            {
                return "SE200/210/220";
            }
        }
    }

    /// <summary>
    /// Represents the SE 0X0 Smartkey.
    /// <para>
    /// Supported since SAFE 4.00
    /// Supported for MAP 1.0, MAP 2.0
    /// </para>
    /// </summary>
    public class SE0x0Smartkey : Smartkey
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SE0x0Smartkey class.
        /// </summary>
        protected SE0x0Smartkey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SE0x0Smartkey class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public SE0x0Smartkey(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
        #endregion

        /// <summary>
        /// Gets the smartkey device type.
        /// </summary>
        public override string SmartkeyDeviceType
        {
            get
            {
                return "SE50/60";
            }
        }

        #region Device Info updated from the SmartPropertyGrid

        /// <summary>
        /// Determines if the Smartkey device has arming capability.
        /// </summary>
        public override bool SupportsArming
        {
            get
            {
                // This model reports no arming capability, while SE1x0 and its subclasses report
                // true.
                return false;
            }
        }
        #endregion Device Info updated from the SmartPropertyGrid

        #region Port Management

        /// <summary>
        /// Sets the device for port map.
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            // The override only forwards to the base, so this model contains exactly the three
            // base device types and no user unit.
            base.SetDeviceForPortMap();
        }
        #endregion
    }

    /// <summary>
    /// Represents the SE 1X0 Smartkey.
    /// <para>
    /// Supported since SAFE 4.00
    /// Supported for MAP 1.0, MAP 2.0
    /// </para>
    /// </summary>
    public class SE1x0Smartkey : SE0x0Smartkey
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SE1x0Smartkey class.
        /// </summary>
        protected SE1x0Smartkey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SE1x0Smartkey class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public SE1x0Smartkey(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
        #endregion

        #region Non-Visible Properties
        /// <summary>
        /// Gets the user unit device for this smartkey.
        /// </summary>
        public virtual PointDevice UserUnit
        {
            get
            {
                // Null on models whose contained device list has no UserUnit entry.
                return FindDevice(ContainedDeviceTypes.UserUnit) as PointDevice;
            }
        }
        #endregion

        /// <summary>
        /// Gets the smartkey device type.
        /// </summary>
        public override string SmartkeyDeviceType
        {
            get
            {
                return "SE100/110/120";
            }
        }

        #region Device Info updated from the SmartPropertyGrid

        /// <summary>
        /// Determines if the Smartkey device has arming capability.
        /// </summary>
        public override bool SupportsArming
        {
            get
            {
                return true;
            }
        }
        #endregion Device Info updated from the SmartPropertyGrid

        #region Port Management

        /// <summary>
        /// Sets the device for port map.
        /// </summary>
        protected override void SetDeviceForPortMap()
        {
            base.SetDeviceForPortMap();
            // Added after the base types, so the user unit is created last in the constructor
            // loop.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.UserUnit);
        }
        #endregion
    }

    /// <summary>
    /// Represents the SmartKey.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class Smartkey : CaldelioArmingUnit
    {
        #region Fields
        private bool m_ForceUnlock;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Smartkey"/> class.
        /// </summary>
        protected Smartkey()
        {
            // The call is virtual and runs before derived constructor bodies, so overrides must
            // not depend on fields that derived constructors set.
            SetDeviceForPortMap();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Smartkey"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="panel">The panel.</param>
        public Smartkey(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // The contained device list must be filled before the loop below, because the loop
            // creates one point device per listed type.
            SetDeviceForPortMap();

            // Each list entry adds a device, so a type listed twice would create two devices of
            // that kind, and FindDevice would then have two candidates.
            foreach (ContainedDeviceTypes containedDeviceType in this.ContainedDeviceTypesList)
            {
                if (containedDeviceType == ContainedDeviceTypes.ArmingDevice)
                {
                    PointDevice armingDevice = new PointDevice(GlobalizedResourceManager.GetString("DeviceTypeName.ArmingDevice"), panel, containedDeviceType);
                    // Only the arming device gets the device type, SI type and point type here;
                    // blocking element and user unit keep the PointDevice defaults.
                    armingDevice.DeviceType = Device.DeviceTypes.Smartkey;
                    armingDevice.FirstTime = true;
                    armingDevice.SIType = "ArmingDevice";
                    armingDevice.PointType = PointTypes.ArmingDevice;
                    AddDevice(armingDevice);
                }
                else if (containedDeviceType == ContainedDeviceTypes.BoltContact)
                {
                    PointDevice boltContact = new PointDevice(GlobalizedResourceManager.GetString("DeviceTypeName.BoltContact"), panel, containedDeviceType);
                    boltContact.FirstTime = true;
                    boltContact.PointType = PointTypes.BoltContact;
                    AddDevice(boltContact);
                }
                else if (containedDeviceType == ContainedDeviceTypes.BlockingElement)
                {
                    AddDevice(new PointDevice(GlobalizedResourceManager.GetString("DeviceTypeName.BlockingElement"), panel, containedDeviceType));
                }
                else if (containedDeviceType == ContainedDeviceTypes.UserUnit)
                {
                    AddDevice(new PointDevice(GlobalizedResourceManager.GetString("DeviceTypeName.UserUnit"), panel, containedDeviceType));
                }
            }

            // Registration with the panel happens only after all contained devices exist, so the
            // panel never sees a partly built smartkey.
            panel.AddDeviceContainer(this);

            this.Panel = panel;
        }
        #endregion

        #region Non-Visible Properties

        /// <summary>
        /// Gets the SmartKey device type.
        /// </summary>
        [Browsable(false)]
        public virtual string SmartkeyDeviceType
        {
            get
            {
                // The base type reports an empty device type and ignores assignments; each
                // concrete model overrides the getter with its fixed text.
                return string.Empty;
            }

            set
            {
            }
        }

        #endregion

        #region Visible Properties

        #region Control Device 2 category attributes

        /// <summary>
        /// Determines whether to hard unlock or soft unlock.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", IxdalinCollection.IxdalinCollectionItemIndicatorText)]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ForceUnlock
        {
            get
            {
                return m_ForceUnlock;
            }

            set
            {
                m_ForceUnlock = value;
            }
        }
        #endregion // Control Device 2 category attributes

        #endregion

        #region Non-Visible Properties
        /// <summary>
        /// Gets the bolt contact point device.
        /// </summary>
        public virtual PointDevice BoltContactPoint
        {
            get
            {
                // Null when the contained device list has no bolt contact entry.
                return FindDevice(ContainedDeviceTypes.BoltContact) as PointDevice;
            }
        }

        /// <summary>
        /// Gets the arming device for this SmartKey.
        /// </summary>
        public override PointDevice ArmingDevice
        {
            get
            {
                return FindDevice(ContainedDeviceTypes.ArmingDevice) as PointDevice;
            }
        }

        /// <summary>
        /// Gets the blocking element device.
        /// </summary>
        public virtual PointDevice BlockingElement
        {
            get
            {
                return FindDevice(ContainedDeviceTypes.BlockingElement) as PointDevice;
            }
        }
        #endregion

        #region Port Management

        /// <summary>
        /// This method sets what devices this Device contains.
        /// </summary>
        protected virtual void SetDeviceForPortMap()
        {
            // Derived types call this base method first and then append, so the order is always
            // arming device, bolt contact, blocking element, then extras such as the user unit.
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.ArmingDevice);            
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BoltContact);
            m_ContainedDeviceTypesList.Add(ContainedDeviceTypes.BlockingElement);
        }
        #endregion
    }
}
