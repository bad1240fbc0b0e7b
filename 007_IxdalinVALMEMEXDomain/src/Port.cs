using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Text;
using log4net;
using System.Reflection;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Base for all ports: holds the connected devices, raises add and remove events, and relinks
    /// devices by Guid after load.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class Port : DiagnosticObject
    {
        private static readonly log4net.ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public delegate void DeviceAddedHandler(object sender, Device device);
        public event DeviceAddedHandler DeviceAdded;

        public delegate void DeviceRemovedHandler(object sender, Device device);
        public event DeviceRemovedHandler DeviceRemoved;

        private string m_PortName = string.Empty;
        private string m_SIType = string.Empty;
        private int m_Id;
        protected string m_StaticIdentifier = string.Empty;
        private int m_StaticPosition;
        private bool m_EnforceParentAreaAssignment;
        private bool m_Visible = true;
        private bool m_Locked;

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
        }

        [Browsable(false)]
        [XmlArrayItem("Device")]
        [XmlArray("ConnectedDevices")]
        public virtual Guid[] ConnectedDeviceListGuids
        {
            // Devices are stored by Guid in the XML; objects are relinked later in
            // AfterDeserialize.
            get
            {
                List<Guid> guidList = new List<Guid>();
                foreach (Device device in ConnectedDeviceList)
                {
                    guidList.Add(device.Guid);
                }
                return guidList.ToArray();
            }
            set
            {
                // Only buffers the Guids; ConnectedDeviceList stays unchanged until
                // AfterDeserialize runs. A null value makes the List constructor throw.
                m_ConnectedDeviceListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the port.
        /// </summary>
        /// <value>The name of the port.</value>
        [ReadOnly(true)]
        public virtual string Name
        {
            get { return m_PortName; }
            set { m_PortName = value; }
        }

        /// <summary>
        /// Gets or sets the type of the SI.
        /// </summary>
        /// <value>The type of the SI.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual string SIType
        {
            get { return m_SIType; }
            set { m_SIType = value; }
        }

        /// <summary>
        /// Gets or sets the static identifier.
        /// </summary>
        /// <value>The static identifier.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual string StaticIdentifier
        {
            get { return m_StaticIdentifier; }
            set { m_StaticIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the static position.
        /// </summary>
        /// <value>The static position.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int StaticPosition
        {
            get { return m_StaticPosition; }
            set { m_StaticPosition = value; }
        }

        /// <summary>
        /// Gets or sets if the area assignment of connected device should be forced from parent device.
        /// </summary>
        /// <value>The area assignment value.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual bool EnforceParentAreaAssignment
        {
            get { return m_EnforceParentAreaAssignment; }
            set 
            { 
                // set the value
                m_EnforceParentAreaAssignment = value;

                // clear the area field from the connected devices if true
                if (m_EnforceParentAreaAssignment)
                {
                    foreach (Device connectedDevice in this.ConnectedDeviceList)
                    {
                        connectedDevice.Area = null;
                    }
                }
            }
        }
            
        /// <summary>
        /// Gets the parent device.
        /// </summary>
        /// <value>The parent device.</value>
        [Browsable(false)]
        [XmlIgnore]
        public virtual PortedDevice ParentDevice
        {
            get { return m_ParentDevice; }
            internal set { m_ParentDevice = value; }
        }

        /// <summary>
        /// Gets the List of devices connected to this port.
        /// </summary>
        /// <value>The list of connected devices.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Device> ConnectedDeviceList
        {
            // Returns the live list, so additions here skip the checks and events of AddDevice.
            get { return m_ConnectedDeviceList; }
        }

        /// <summary>
        /// Gets a shallow copy of ConnectedDevices collection. Can be modified without affecting the original collection.
        /// </summary>
        /// <value>The connected device list PP.</value>
        [Browsable(false)]
        [XmlIgnore]
        [ReflectionIgnore(true)]
        public virtual List<Device> ConnectedDeviceListPP
        {
            get
            {
                return new List<Device>(ConnectedDeviceList);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Port"/> is locked.
        /// </summary>
        /// <value><c>true</c> if locked; otherwise, <c>false</c>.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual bool Locked
        {
            get { return m_Locked; }
            set { m_Locked = value; }
        }

        /// <summary>
        /// Gets or sets whether the port is visible.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }        

        private PortedDevice m_ParentDevice;
        protected IList<Device> m_ConnectedDeviceList = new List<Device>();
        private List<Guid> m_ConnectedDeviceListGuids = new List<Guid>();

        protected Port()
        {
        }

        /// <summary>
        /// Passes null to the DiagnosticObject base constructor.
        /// </summary>
        public Port(string name, string siType, string staticIdentifier, int staticPosition) : base(null)
        {
            m_PortName = name;
            m_SIType = siType;
            m_StaticIdentifier = staticIdentifier;
            m_StaticPosition = staticPosition;
        }

        public virtual string GetConnectedDevices()
	    {
		    StringBuilder returnValue = new StringBuilder();

		    foreach (Device device in m_ConnectedDeviceList)
		    {
			    if (returnValue.Length > 0)
			    {
				    returnValue.Append(", ");
			    }

			    // Devices with a container show their Name; others fall back to their ToString.
			    if (device.DeviceContainer != null)
			    {
				    returnValue.Append(device.Name);
			    }
			    else
			    {
				    returnValue.Append(device);
			    }
		    }

		    return returnValue.ToString();
	    }

        internal virtual void AddDevice(Device device)
        {
            if (!ConnectedDeviceList.Contains(device))
            {
                // Adds without the port lock or type checks; subclasses such as SingleDevicePort
                // apply those before calling here.
                ConnectedDeviceList.Add(device);

                // Raised only for a new device; repeated adds fire no event.
                if (DeviceAdded != null)
                {
                    DeviceAdded(this, device);
                }
            }
        }

        internal virtual void RemoveDevice(Device device)
        {
            // Removal does not check Locked at this level.
            if (ConnectedDeviceList.Contains(device))
            {
                ConnectedDeviceList.Remove(device);

                if (DeviceRemoved != null)
                {
                    DeviceRemoved(this, device);
                }
            }
        }

        internal virtual void AfterDeserialize(PortedDevice parent)
        {
            // ParentDevice must be set first, as the Guid lookup goes through parent.Panel.
            ParentDevice = parent;

            foreach (Guid deviceGuid in m_ConnectedDeviceListGuids)
            {
                // Linear search of a copy of the panel's device list per Guid, so the panel must
                // already hold all deserialized devices.
                Device found = parent.Panel.DeviceListPP.Find(
                    delegate(Device d)
                    {
                        return (d.Guid == deviceGuid);
                    }
                );
                if (found != null)
                {
                    // Adds straight to the field: no events, no one-device or type checks, and no
                    // duplicate check if a Guid repeats.
                    m_ConnectedDeviceList.Add(found);
                }
                else
                {
                    // A Guid with no matching device is logged and skipped, so the port loads with
                    // fewer devices rather than failing.
                    if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("Device '{0}' was not found", deviceGuid);
                }
            }
        }

        public virtual Device FindConnectedDevice(string name)
        {
            // Searches a copy, so the list may change during the callback; returns the first match
            // or null.
            return ConnectedDeviceListPP.Find(
                delegate(Device d)
                {
                    return d.Name == name;
                });
        }

        /// <summary>
        /// Gets the number of connected devices of the specified type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public virtual int GetConnectedDeviceTypeCount(Type deviceType)
        {
            return ConnectedDeviceListPP.FindAll(
                delegate(Device d)
                {
                    // Compares exact runtime types as given by the Reflection helper; subclasses
                    // are counted separately.
                    return Ixdalin.Utilities.Reflection.Reflection.GetType(d) == deviceType;
                }).Count;
        }

        public override string ToString()
        {
            // May be null if Name was set to null.
            return Name;            
        }
    }
}
