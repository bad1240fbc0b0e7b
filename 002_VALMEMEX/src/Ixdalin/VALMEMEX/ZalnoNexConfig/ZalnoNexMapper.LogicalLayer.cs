/*
 * Adds gateway-configuration logical layer entries for the gateway, its loops, power ports and
 * loop devices, and holds hex-string parsing and enum conversions. AddLogicalLayer picks the entry
 * type by testing the object's runtime type in a fixed order. For couplers that have ports, it
 * calls itself for each attached device, passing the port position as the port address. Item
 * numbers for loop devices come from GetItemNumber.
 */
using System;
using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.DM.GatewayConfiguration;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Adds the logical layer entry of one gateway item at the given address: the gateway
        /// itself, a power port, a loop port, or a device on the loop (with the entries of the
        /// points and controls on its ports). CreateDevice and LoadLogicalLayerForDevice read them
        /// back by address and item number.
        /// </summary>
        private static void AddLogicalLayer(ZalnoNex config, Object obj, uint loopAddress, uint deviceAddress, uint portAddress)
        {
            // The same address object is shared by the single entry this call adds. Recursive
            // calls build their own address.
            LogicalLayerPhysicalAddress address = new LogicalLayerPhysicalAddress();
            address.loopAddress = loopAddress;
            address.deviceAddress = deviceAddress;
            address.portAddress = portAddress;

            // The order of the type tests matters: an object matching several tested types takes
            // the first matching branch, so a CALDELIOPort becomes a loop entry even if it is also
            // a Port.
            if (obj is ZalnoNexDevice)
            {
                config.logicalLayer.Items.Add(new LogicalLayerGateway() { itemNumber = 0, physicalAddress = address });
            }
            else if (obj is CALDELIOPort)
            {
                config.logicalLayer.Items.Add(new LogicalLayerLoop() { itemNumber = loopAddress, physicalAddress = address });
            }
            else if (obj is Port)
            {
                config.logicalLayer.Items.Add(new LogicalLayerPowerOut() { itemNumber = deviceAddress, physicalAddress = address });
            }
            else if (obj is Device)
            {
                Device device = obj as Device;
                uint itemNumber = GetItemNumber(device);
                // A nonzero port address only arises here from the recursive call below, when the
                // port position is nonzero. For example, a device whose number is 5 gets item
                // number 4 from GetItemNumber, then 5 here.
                if (portAddress != 0)
                {
                    // A point or output on a port of a coupler: read back by its device number.
                    itemNumber = itemNumber + 1;
                    if (device is OutputDevice || device is CaldelioOutputDevice)
                    {
                        config.logicalLayer.Items.Add(new LogicalLayerControl() { itemNumber = itemNumber, physicalAddress = address });
                    }
                    else
                    {
                        config.logicalLayer.Items.Add(new LogicalLayerPoint() { itemNumber = itemNumber, physicalAddress = address });
                    }
                }
                else if (device is SmartkeyDevice)
                {
                    LogicalLayerSmartkey smartkey = new LogicalLayerSmartkey() { itemNumber = itemNumber, physicalAddress = address };
                    // The reader flag is set only for an SE1x0Device registered on the reader.
                    // Other smartkeys keep the entry's default value.
                    if (device is SE1x0Device && (device as SE1x0Device).KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
                    {
                        smartkey.keyRegistrationOnReader = LogicalLayerBooleanYesNoType.yes;
                    }
                    config.logicalLayer.Items.Add(smartkey);
                }
                else if (device is IBlocklockCoupler)
                {
                    LogicalLayerBlocklock blocklock = new LogicalLayerBlocklock() { itemNumber = itemNumber, physicalAddress = address };
                    // The blocklock entry carries the buzzer flag as yes or no.
                    blocklock.buzzerActivity = (device as IBlocklockCoupler).BuzzerActivity ? LogicalLayerBooleanYesNoType.yes : LogicalLayerBooleanYesNoType.no;
                    config.logicalLayer.Items.Add(blocklock);
                }
                else if (device is PortedDevice && (device as PortedDevice).PortListPP.Count > 0)
                {
                    config.logicalLayer.Items.Add(new LogicalLayerCoupler() { itemNumber = itemNumber, physicalAddress = address });
                    // Port positions are the port addresses that the points and controls are read
                    // back by.
                    foreach (Port port in (device as PortedDevice).PortListPP)
                    {
                        foreach (Device connectedDevice in port.ConnectedDeviceList)
                        {
                            // Loop and device addresses pass through unchanged, so the coupler and
                            // its port devices share them and differ only by port address. A port
                            // at position 0 would send its devices through the loop-device
                            // branches again.
                            AddLogicalLayer(config, connectedDevice, loopAddress, deviceAddress, (uint)port.StaticPosition);
                        }
                    }
                }
                else
                {
                    // Devices that match none of the earlier types, including ported devices with
                    // an empty port list, become plain points.
                    config.logicalLayer.Items.Add(new LogicalLayerPoint() { itemNumber = itemNumber, physicalAddress = address });
                }
            }
        }

        /// <summary>
        /// The item number of a loop device is its device number less one, as CreateDevice adds one
        /// to it for the SIID and the device identifier. A device without an identifier gets 0.
        /// </summary>
        private static uint GetItemNumber(Device device)
        {
            // An empty identifier or "0" skips the lookup and counts as device number 0.
            uint deviceNumber = string.IsNullOrEmpty(device.DeviceIdentifier) || device.DeviceIdentifier == "0" ? 0 : ZalnoNexDevice.GetDeviceNumber(device.DeviceIdentifier);
            // The guard keeps 0 at 0 rather than letting the unsigned subtraction wrap around. For
            // example, device number 5 gives item number 4.
            return deviceNumber > 0 ? deviceNumber - 1 : 0;
        }

        private static byte[] HexToData(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }
            // The "0x" prefix is removed in any letter case before parsing.
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            // An odd-length string is padded with a leading zero, so "ABC" becomes "0ABC" and
            // yields two bytes, 0x0A and 0xBC.
            if (hex.Length % 2 != 0)
            {
                hex = "0" + hex;
            }
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                // Convert.ToByte with base 16 throws a FormatException for any pair that is not
                // hexadecimal.
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }

        private static CaldelioOutputPatternTypes ConvertFromConfigOutputPattern(LogicalLayerOutActivation activation)
        {
            // This converter and the ones below map enums by their underlying integer value, so
            // the members must share numbers. C# enum casts do no range check, so an undefined
            // value passes through unchanged.
            return (CaldelioOutputPatternTypes)(int)activation;
        }

        private static PhysicalLayerTimeCoding ConvertToConfigTimeCoding(CaldelioOutputTimeCodingTypes timeCoding)
        {
            return (PhysicalLayerTimeCoding)(int)timeCoding;
        }

        private static CaldelioOutputTimeCodingTypes ConvertFromConfigTimeCoding(PhysicalLayerTimeCoding timeCoding)
        {
            return (CaldelioOutputTimeCodingTypes)(int)timeCoding;
        }

        private static PhysicalLayerSTDINTR50Sensitivity ConvertToConfigStdIntrSensitivity(StdIntrSensitivityTypes sensitivity)
        {
            return (PhysicalLayerSTDINTR50Sensitivity)(int)sensitivity;
        }

        private static StdIntrSensitivityTypes ConvertFromConfigStdIntrSensitivity(PhysicalLayerSTDINTR50Sensitivity sensitivity)
        {
            return (StdIntrSensitivityTypes)(int)sensitivity;
        }
    }
}
