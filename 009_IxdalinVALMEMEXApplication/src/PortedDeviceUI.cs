/*
 * A serializable PortedDevice whose only added behaviour is seeding its PortList from a caller's
 * list of ports.
 */
using Ixdalin.VALMEMEX.Domain;
using System;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Application
{
    [Serializable]
    public class PortedDeviceUI : PortedDevice
    {
        protected PortedDeviceUI()
        {
        }

        /// <summary>
        /// Ports are appended in list order to the PortList that the base class provides.
        /// </summary>
        public PortedDeviceUI(List<Port> portList)
        {
            foreach (Port port in portList)
            {
                PortList.Add(port);
            }
        }

        /// <summary>
        /// Any call throws ApplicationException. The message names the device by its ToString text,
        /// or by its type name when that text is empty.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            throw new ApplicationException(
                string.Format("Device '{0}' does not implement SetSupportedDeviceTypes()",
                              !String.IsNullOrEmpty(this.ToString()) ? this.ToString() : this.GetType().ToString()));
        }
    }
}
