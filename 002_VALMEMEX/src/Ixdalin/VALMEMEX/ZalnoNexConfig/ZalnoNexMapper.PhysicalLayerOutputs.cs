/*
 * Turns domain devices into lists of physical-layer output entries, each holding a rest-position
 * flag. For a coupler, GetOutputsForDevice builds PhysicalLayerOut entries. A
 * CALDELIOExtendedCoupler whose container is a BlocklockUnit gets exactly four entries in a fixed
 * order (lock status, area status, CPOINT, BSMagnet). Any other coupler gets one entry per output
 * port, skipping the buzzer port of an IBlocklockCoupler. For an EMIL120Device,
 * GetPhysicalLayerOutputListForEmil120 builds four PhysicalLayerOutput entries for ports S1 to S4,
 * each pairing a rest position with an alarm-activation flag. All members are static and share no
 * state; both paths end in the Create helpers.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.ZalnoNexConfig
{
    public static partial class ZalnoNexMapper
    {
        /// <summary>
        /// Entries carry no port or device identifier, only their list position, so the order of
        /// the Add calls fixes which output each entry stands for.
        /// </summary>
        private static System.Collections.Generic.List<PhysicalLayerOut> GetOutputsForDevice(PortedDevice coupler)
        {
            System.Collections.Generic.List<PhysicalLayerOut> outputs = new System.Collections.Generic.List<PhysicalLayerOut>();

            // A CALDELIOExtendedCoupler whose container is not a BlocklockUnit falls through to
            // the port loop.
            if (coupler is CALDELIOExtendedCoupler && (coupler as CALDELIOExtendedCoupler).ConnectedDeviceContainer is Domain.BlocklockUnit)
            {
                BlocklockUnit blocklockUnit = (coupler as CALDELIOExtendedCoupler).ConnectedDeviceContainer as BlocklockUnit;

                // A missing part still adds an OFF entry, so this branch always returns four
                // entries in the same order.
                if (blocklockUnit.LockStatus != null)
                {
                    outputs.Add(CreatePhysicalLayerOut(blocklockUnit.LockStatus.RestPosition));
                }
                else
                {
                    outputs.Add(CreatePhysicalLayerOut(RestPositionTypes.Off));
                }

                if (blocklockUnit.AreaStatus != null)
                {
                    outputs.Add(CreatePhysicalLayerOut(blocklockUnit.AreaStatus.RestPosition));
                }
                else
                {
                    outputs.Add(CreatePhysicalLayerOut(RestPositionTypes.Off));
                }

                if (blocklockUnit.CPOINT != null)
                {
                    outputs.Add(CreatePhysicalLayerOut(blocklockUnit.CPOINT.RestPosition));
                }
                else
                {
                    outputs.Add(CreatePhysicalLayerOut(RestPositionTypes.Off));
                }

                if (blocklockUnit.BSMagnet != null)
                {
                    outputs.Add(CreatePhysicalLayerOut(blocklockUnit.BSMagnet.RestPosition));
                }
                else
                {
                    outputs.Add(CreatePhysicalLayerOut(RestPositionTypes.Off));
                }
            }
            else
            {
                // One entry per port in list order. A port with a null ConnectedDevice fails both
                // type tests and gets OFF, because is returns false on null.
                foreach (CALDELIOOutputPort caldelioOutputPort in coupler.GetCALDELIOOutputPortList())
                {
                    // The buzzer port is compared with == and gets no entry at all, so this list
                    // is one shorter than the port list when it is excluded.
                    if (!(coupler is IBlocklockCoupler && caldelioOutputPort == (coupler as IBlocklockCoupler).BuzzerPort))
                    {
                        // CaldelioOutputDevice is tested first. A device that matches both types takes
                        // this branch.
                        if (caldelioOutputPort.ConnectedDevice is CaldelioOutputDevice)
                        {
                            outputs.Add(CreatePhysicalLayerOut((caldelioOutputPort.ConnectedDevice as CaldelioOutputDevice).RestPosition));
                        }
                        else if (caldelioOutputPort.ConnectedDevice is OutputDevice)
                        {
                            outputs.Add(CreatePhysicalLayerOut((caldelioOutputPort.ConnectedDevice as OutputDevice).RestPosition));
                        }
                        else
                        {
                            outputs.Add(CreatePhysicalLayerOut(RestPositionTypes.Off));
                        }
                    }
                }
            }

            return outputs;
        }

        private static System.Collections.Generic.List<PhysicalLayerOutput> GetPhysicalLayerOutputListForEmil120(EMIL120Device emil)
        {
            System.Collections.Generic.List<PhysicalLayerOutput> outputs = new System.Collections.Generic.List<PhysicalLayerOutput>();
            // Port and flag are paired by index: S1 with the first-input alarm flag, through S4
            // with the fourth.
            outputs.Add(GetPhyscialLayerOutputForDevice(emil.S1Port.ConnectedDevice,
                                                        emil.ActivateFirstOutputOnFirstInputAlarm));

            outputs.Add(GetPhyscialLayerOutputForDevice(emil.S2Port.ConnectedDevice,
                                                        emil.ActivateSecondOutputOnSecondInputAlarm));

            outputs.Add(GetPhyscialLayerOutputForDevice(emil.S3Port.ConnectedDevice,
                                                        emil.ActivateThirdOutputOnThirdInputAlarm));

            outputs.Add(GetPhyscialLayerOutputForDevice(emil.S4Port.ConnectedDevice,
                                                        emil.ActivateFourthOutputOnFourthInputAlarm));

            return outputs;
        }

        /// <summary>
        /// Builds one module output entry. A missing device or one inside a BlocklockUnit always
        /// yields rest OFF with no local activation, whatever activateOnAlarm says. A device that
        /// is neither an OutputDevice nor an CaldelioOutputDevice keeps the default-constructed
        /// PhysicalLayerOutput, not the OFF/no entry.
        /// </summary>
        private static PhysicalLayerOutput GetPhyscialLayerOutputForDevice(Domain.Device device, bool activateOnAlarm)
        {
            PhysicalLayerOutput phyOut = new PhysicalLayerOutput();

            // This test must come before the next one, because the next one reads
            // device.DeviceContainer.
            if (device == null)
            {
                phyOut = CreatePhysicalLayerOutput(RestPositionTypes.Off, false);
            }
            else if (device.DeviceContainer is BlocklockUnit)
            {
                phyOut = CreatePhysicalLayerOutput(RestPositionTypes.Off, false);
            }
            else if (device is OutputDevice)
            {
                OutputDevice dev = device as OutputDevice;
                phyOut = CreatePhysicalLayerOutput(dev.RestPosition, activateOnAlarm);
            }
            else if (device is CaldelioOutputDevice)
            {
                CaldelioOutputDevice caldelio = device as CaldelioOutputDevice;
                phyOut = CreatePhysicalLayerOutput(caldelio.RestPosition, activateOnAlarm);
            }

            return phyOut;
        }

        private static PhysicalLayerOut CreatePhysicalLayerOut(RestPositionTypes restPositionType)
        {
            // Off becomes 0 and every other RestPositionTypes value becomes 1. The number is then
            // cast to PhysicalLayerBooleanOnOffType.
            PhysicalLayerOut phyOut = new PhysicalLayerOut()
            {
                restPosition = (PhysicalLayerBooleanOnOffType)(restPositionType == RestPositionTypes.Off ? 0 : 1),
            };
            return phyOut;
        }

        private static PhysicalLayerOutput CreatePhysicalLayerOutput(RestPositionTypes restPositionType, bool localActivationOnAlarm)
        {
            // The rest position maps as in CreatePhysicalLayerOut, and the alarm flag maps true to
            // 1 and false to 0 before the cast to PhysicalLayerBooleanYesNoType.
            PhysicalLayerOutput phyOut = new PhysicalLayerOutput()
            {
                restPosition = (PhysicalLayerBooleanOnOffType)(restPositionType == RestPositionTypes.Off ? 0 : 1),
                localActivationOnAlarm = (PhysicalLayerBooleanYesNoType)(localActivationOnAlarm ? 1 : 0)
            };
            return phyOut;
        }
    }
}
