using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Port that holds at most one device; the device kinds it accepts come from
    /// m_AllowedDevicesList.
    /// </summary>
    public abstract class SingleDevicePort : Port, IHasDeviceTypeConstraints
    {
        /// <summary>
        /// Gets the connected device.
        /// </summary>
        /// <value>The connected device.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual Device ConnectedDevice
        {
            get
            {
                // Null rather than an exception when nothing is attached.
                if (ConnectedDeviceList.Count == 0) return null;
                return ConnectedDeviceList[0];
            }
        }

        protected List<Type> m_AllowedDevicesList = new List<Type>();

        protected SingleDevicePort()
        {
        }

        public SingleDevicePort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
        }

        internal override void AddDevice(Device device)
        {
            // Adding the device already attached is a no-op and does not throw, even when the port
            // is locked.
            if (!ConnectedDeviceList.Contains(device))
            {
                //since this is not a multi device port, limit to one
                if (ConnectedDeviceList.Count > 0)
                {
                    // The one-device limit is checked before the lock, so a full locked port
                    // reports overload.
                    throw new OverloadedPortException("This port can only support one device");
                }

                if (Locked)
                {
                    throw new ApplicationException("Port is locked");
                }


                base.AddDevice(device);

                // Runs only after the base has added the device and raised DeviceAdded.
                device.AfterDeviceConnected();
            }
        }

        #region IHasDeviceTypeConstraints Members

        /// <summary>
        /// Can this port support a particular device.
        /// </summary>
        /// <param name="device">The device to test</param>
        /// <returns>True or False as whether the device can be added to this port</returns>
        public bool CanAddDevice(object device)
        {
            return CanAddDeviceType(Ixdalin.Utilities.Reflection.Reflection.GetType(device));
        }

        /// <summary>
        /// Can this port support a particular device type.
        /// </summary>
        /// <param name="type">The type of the device to test</param>
        public bool CanAddDeviceType(Type type)
        {
            // Once a device is attached the available list is empty, so this is false for every
            // type, including the attached one's.
            return GetAvailableDeviceTypeList().Contains(type);
        }

        /// <summary>
        /// Gets the allowed device type list.
        /// </summary>
        public virtual List<Type> GetAllowedDeviceTypeList()
        {
            List<Type> returnValue = new List<Type>();
            
            // Root device will not contain any supported device type.
            if(ParentDevice == null)
                return returnValue = m_AllowedDevicesList;

            foreach (Type supportedDeviceType in m_AllowedDevicesList)
            {
                // Add to available device type list only if parent device is supported by port.
                if (ParentDevice.SupportedDeviceTypes.Contains(supportedDeviceType))
                {
                    returnValue.Add(supportedDeviceType);
                }
            }

            return returnValue;
        }

        public List<Type> GetAvailableDeviceTypeList()
        {
            // Count is never negative; this is the empty-port check.
            if (ConnectedDeviceList.Count <= 0)
                return GetAllowedDeviceTypeList();
            else
                return new List<Type>();
        }

        #endregion
    }
}
