/*
 * A multi-device port governed by a list of constraints, each pairing a device type with a maximum
 * count. Allowed types are the distinct types named in the constraints. Available types also
 * require the number of connected devices of that type to be below its maximum and the panel's
 * root device to accept the type. CanAddDeviceType checks only this port's own constraints, not
 * the root device.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PeripheralBusPort : MultiDevicePort, IHasDeviceTypeConstraints
    {
        private IList<PortDeviceConstraint> m_DeviceTypeConstraintList = new List<PortDeviceConstraint>();

        protected PeripheralBusPort()
        {
        }

        public PeripheralBusPort(string portName, string siType, string staticIdentifier, int staticPosition, IList<PortDeviceConstraint> portConstraints)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            // Stores the caller's list reference, so later changes to that list also change this
            // port's constraints.
            m_DeviceTypeConstraintList = portConstraints;
        }

        public virtual List<PortDeviceConstraint> GetDeviceTypeConstraintList()
        {
            // Returns a copy, so callers that iterate or filter it cannot change the stored list,
            // though the constraint objects themselves are shared.
            return new List<PortDeviceConstraint>(m_DeviceTypeConstraintList);
        }
        
        public virtual void SetDeviceTypeConstraintList(List<PortDeviceConstraint> value)
        {
            m_DeviceTypeConstraintList = value;
        }
        
        public virtual List<Type> GetAllowedDeviceTypeList()
        {

            List<Type> returnValue = new List<Type>();

            foreach (PortDeviceConstraint constraint in GetDeviceTypeConstraintList())
            {
                // A type named in several constraints appears only once.
                if (!returnValue.Contains(constraint.ObjectType)) returnValue.Add(constraint.ObjectType);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the device type list that can be added to this port (max count will not be exceeded and allowed device types will not be exceeded).
        /// </summary>
        public virtual List<Type> GetAvailableDeviceTypeList()
        {
            List<Type> returnValue = new List<Type>();

            foreach (PortDeviceConstraint constraint in GetDeviceTypeConstraintList().FindAll(
                delegate(PortDeviceConstraint p)
                {
                    // For example, with MaxCount 2 and two such devices connected the type is
                    // excluded; with one connected it stays.
                    return GetConnectedDeviceTypeCount(p.ObjectType) < p.MaxCount;
                }))
            {
                //only allow adding the device type if its also allowed as part of the RootDevice constraint list
                if (ParentDevice.Panel.PanelRootDevice.CanAddDeviceType(constraint.ObjectType) && !returnValue.Contains(constraint.ObjectType))
                {
                    returnValue.Add(constraint.ObjectType);
                }
            }

            return returnValue;
        }

        public bool CanAddDevice(object device)
        {
            return CanAddDeviceType(Ixdalin.Utilities.Reflection.Reflection.GetType(device));
        }

        public virtual bool CanAddDeviceType(Type deviceType)
        {
            return GetDeviceTypeConstraintList().Find(
                delegate(PortDeviceConstraint p)
                {
                    // Passes if any constraint for the type still has room, so when two
                    // constraints name the same type the larger MaxCount decides.
                    return (p.ObjectType == deviceType && GetConnectedDeviceTypeCount(deviceType) < p.MaxCount);
                }) != null;
        }
    }
}
