using Ixdalin.VALMEMEX.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    /// <summary>
    /// Maps VALMEMEX configuration to the ZalnoNex with devices
    /// </summary>
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Connect device container to coupler.
        /// </summary>
        /// <param name="deviceContainer">deviceContainer</param>
        /// <param name="coupler">coupler</param>
        /// <param name="containedDevices">containedDevices</param>
        private static void ConnectDeviceContainerToCoupler(IDeviceContainer deviceContainer, CALDELIOExtendedCoupler coupler, List<Device> containedDevices)
        {
            deviceContainer.ConnectTo(coupler);

            // The coupler's SIID supplies both the parent device number and the base sub-device
            // number that each contained device's address is offset from.
            DeviceSIID parentDeviceSiid = new DeviceSIID(((Device)coupler).SIID);

            foreach (Device device in deviceContainer.DeviceList)
            {
                // Position in the parent's PortListPP is zero-based, so the first port gives
                // device number 1; a port not in the list gives 0.
                int deviceNumberOnCaldelio = 1 + device.ConnectedTo.ParentDevice.PortListPP.IndexOf(device.ConnectedTo);
                // Example: a coupler sub-device number of 10 and the third port give absolute
                // address 13.
                int absoluteDeviceAddress = parentDeviceSiid.SubDeviceNumber + deviceNumberOnCaldelio;

                string siid = ZalnoNexDevice.MakeDeviceSIID(device, parentDeviceSiid.DeviceNumber, absoluteDeviceAddress);
                Device containedDevice = containedDevices.Find(d => d.SIID == siid); //Get device of same type connected to this coupler from original device list
                
                // Numbers are carried over only when the panel lacks constant SIID support;
                // otherwise the new device keeps its own properties.
                if ((!ValmemexSession.CurrentPanel.IsConstantSIIDSupported) && (containedDevice != null))
                {
                    //Device of same type exists, carry over the number properties from this device so that the numbers do not change for addressables.
                    ObjectCopy.Copy(containedDevice, device);
                    device.SetName(containedDevice.Name);
                    // Each matched original device is destroyed and removed, so it cannot be
                    // matched again by a later device.
                    containedDevice.Destroy();
                    containedDevices.Remove(containedDevice);
                }

                // The identifier and SIID are set after the copy so the copied values do not
                // overwrite them.
                device.DeviceIdentifier = ZalnoNexDevice.MakeDeviceIdentifier(device, absoluteDeviceAddress);
                device.SIID = siid;
            }
        }
        
        /// <summary>
        /// Adds loop devices.
        /// </summary>
        /// <param name="config">config</param>
        /// <param name="caldelioPort">e.g. CALDELIO3 port</param>
        /// <param name="loopAddress">loopAddress</param>
        /// <param name="deviceAddress">deviceAddress</param>
        /// <param name="devices">devices</param>
        private static void AddLoopDevices(ZalnoNex config, Port caldelioPort, uint loopAddress, ref uint deviceAddress, List<object> devices)
        {
            // Before the first device, the previous address is 0 on loop 1 and 255 on any other
            // loop.
            uint previousDeviceAddress = loopAddress == 1 ? 0U : 255U;

            object cfgDevice;

            foreach (Device caldelioDevice in caldelioPort.ConnectedDeviceList)
            {
                cfgDevice = ConvertToConfigDevice(caldelioDevice);
                if (cfgDevice != null)
                {
                    Reflection.GetType(cfgDevice).GetProperty("deviceAddress").SetValue(cfgDevice, deviceAddress, null);
                    Reflection.GetType(cfgDevice).GetProperty("previousDeviceAddress").SetValue(cfgDevice, previousDeviceAddress, null);
                    Reflection.GetType(cfgDevice).GetProperty("serialNumber").SetValue(cfgDevice, HexToData(caldelioDevice.SerialNumberPanelFormat), null);
                    devices.Add(cfgDevice);
                    AddLogicalLayer(config, caldelioDevice, loopAddress, deviceAddress, 0u);
                }

                // Devices with no config counterpart still become the previous address for the
                // next device.
                previousDeviceAddress = deviceAddress;
                deviceAddress++; //Device address has to be increased in sequence, even if the device does not map to ZalnoNex device list.
            }
        }
    }
}
