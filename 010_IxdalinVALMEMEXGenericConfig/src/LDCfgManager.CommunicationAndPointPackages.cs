/*
 * Builds the configuration packages that describe logical devices to the panel: wireless modem and
 * Ethernet transmission paths, a serial communication module, user supervision devices and
 * detection points. Most builders create a package whose type comes from GetLDType and whose name
 * and SIID come from the device. They then attach device-info sub-packages and append ConfigItem
 * and VALMEMEXItem entries. Point items depend on the device's concrete class, on the device its
 * connection belongs to, and on the firmware version of ValmemexSession.CurrentPanel.
 * Version-gated items are also written whenever the session is not connected, so a configuration
 * built offline carries every gated item.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Builds the wireless transmission-path package. A null modem yields null. Items are
        /// appended in this order: device info, transmission type, panel-wide flag, trouble timer,
        /// and finally the WIRELESS communication module.
        /// </summary>
        private static ConfigPackage CreateWirelessModemDevicePackage(WirelessModemDevice modem)
        {
            ConfigPackage logicalDevicePackage = null;

            if (modem != null)
            {
                logicalDevicePackage = new ConfigPackage(GetLDType(modem.DeviceType), modem.NameSentToPanel, "0.1.1");
                logicalDevicePackage.SIID = modem.SIID;

                // Transmission devices get their info sub-packages from
                // CreateTransmissionLDInfoPackages, with the panel-format serial number and
                // "0000", not the point-style CreateDeviceInfoPackages.
                logicalDevicePackage.AddItems(CreateTransmissionLDInfoPackages("PointDeviceInfo",
                    new DeviceInfo(modem), modem.SerialNumberPanelFormat, "0000"));

                // This is an VALMEMEXItem, unlike most of the settings, which are ConfigItems.
                logicalDevicePackage.AddItem(new VALMEMEXItem("TransmissionDeviceType", "WirelessPath"));
                // PanelWideLD is written through m_YesNoFormatter with the YES/NO format string,
                // the same as every other IsPanelWideLD item in these builders.
                logicalDevicePackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", modem.PanelWideLD)));

                // DiagnosticTime is sent as Layer1TroubleTimer using its default ToString form.
                logicalDevicePackage.AddItem(new ConfigItem("Layer1TroubleTimer", modem.DiagnosticTime.ToString()));

                // The communication module items are built from the same modem object under the
                // WIRELESS tag and are appended after all other items.
                logicalDevicePackage.AddItems(CreateCommunicationModule("WIRELESS", modem));
            }

            return logicalDevicePackage;
        }

        /// <summary>
        /// Ethernet path package, following the same steps as the wireless builder. Only the
        /// transmission type value (EthernetPath) and the module tag (ETHERNET) differ. A null
        /// device yields null.
        /// </summary>
        private static ConfigPackage CreateEthernetDevicePackage(EthernetDevice ethernet)
        {
            ConfigPackage logicalDevicePackage = null;

            if (ethernet != null)
            {
                logicalDevicePackage = new ConfigPackage(GetLDType(ethernet.DeviceType), ethernet.NameSentToPanel, "0.1.1");
                logicalDevicePackage.SIID = ethernet.SIID;

                logicalDevicePackage.AddItems(CreateTransmissionLDInfoPackages("PointDeviceInfo",
                    new DeviceInfo(ethernet), ethernet.SerialNumberPanelFormat, "0000"));

                logicalDevicePackage.AddItem(new VALMEMEXItem("TransmissionDeviceType", "EthernetPath"));
                logicalDevicePackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", ethernet.PanelWideLD)));

                logicalDevicePackage.AddItem(new ConfigItem("Layer1TroubleTimer", ethernet.DiagnosticTime.ToString()));

                logicalDevicePackage.AddItems(CreateCommunicationModule("ETHERNET", ethernet));
            }

            return logicalDevicePackage;
        }

        /// <summary>
        /// Builds a standalone package of type S1SERIAL named CommunicationModule that holds only
        /// the baud rate. It has no SIID, no version and no device-info items.
        /// </summary>
        private static ConfigPackage CreateS1SerialDevicePackage(CommunicationsDevice device)
        {
           ConfigPackage logicalDevicePackage = null;
             
            logicalDevicePackage = new ConfigPackage("S1SERIAL", "CommunicationModule");
            // The baud rate is converted with the wireless modem baud rate options.
            logicalDevicePackage.AddItem(new ConfigItem("BaudRate", WirelessModemBaudRateOptions.ConvertToString(device.BaudRate)));

            return logicalDevicePackage;
        }

        /// <summary>
        /// User supervision package. It uses Name rather than NameSentToPanel and sends
        /// DiagnosticTime as SupervisionInterval instead of Layer1TroubleTimer. It carries no
        /// transmission type and no communication module. A null device yields null.
        /// </summary>
        private static ConfigPackage CreateUserSupervisionDevicePackage(UserSupervisionDevice userSupervisionDevice)
        {
            ConfigPackage logicalDevicePackage = null;

            if (userSupervisionDevice != null)
            {
                logicalDevicePackage = new ConfigPackage(GetLDType(userSupervisionDevice.DeviceType), userSupervisionDevice.Name, "0.1.1");
                logicalDevicePackage.SIID = userSupervisionDevice.SIID;

                logicalDevicePackage.AddItems(CreateTransmissionLDInfoPackages("PointDeviceInfo",
                    new DeviceInfo(userSupervisionDevice), userSupervisionDevice.SerialNumberPanelFormat, "0000"));
                logicalDevicePackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", userSupervisionDevice.PanelWideLD)));
                logicalDevicePackage.AddItem(new ConfigItem("SupervisionInterval", userSupervisionDevice.DiagnosticTime.ToString()));

                // AssociatedUser is omitted when no user is linked; otherwise it holds that user's
                // login id string.
                if (userSupervisionDevice.AssociatedUser != null)
                    logicalDevicePackage.AddItem(new ConfigItem("AssociatedUser", userSupervisionDevice.AssociatedUser.UserLoginIdString));
            }

            return logicalDevicePackage;
        }

        /// <summary>
        /// Builds the package for a detection point. CALDELIO arming devices are delegated to the
        /// container's arming package. Devices that are neither return null.
        /// </summary>
        private static ConfigPackage CreatePointPackage(Device device)
        {
            ConfigPackage logicalDevicePackage = null;

            // The arming check runs first, so an arming device that is also a GenericLogicalDevice
            // gets its container's arming package and none of the point items below.
            if (device.IsCaldelioArmingDevice())
            {
                logicalDevicePackage = CreateArmingDevicePackage(device.DeviceContainer);
            }
            else if (device is GenericLogicalDevice)
            {
                var pointDevice = device as GenericLogicalDevice;

                // A point whose connection belongs to an FLM420NACDevice is typed as an auxiliary
                // power supply whatever its own DeviceType is. Its name and SIID still come from
                // the point itself.
                if (pointDevice.ConnectedTo != null && pointDevice.ConnectedTo.ParentDevice != null && pointDevice.ConnectedTo.ParentDevice is FLM420NACDevice)
                {
                    logicalDevicePackage = new ConfigPackage(GetLDType(Device.DeviceTypes.AuxiliaryPowerSupply), pointDevice.NameSentToPanel, "0.1.1");
                }
                else
                {
                    logicalDevicePackage = new ConfigPackage(GetLDType(pointDevice.DeviceType), pointDevice.NameSentToPanel, "0.1.1");
                }
                logicalDevicePackage.SIID = pointDevice.SIID;
                // IsGlassBreak is added only for a GlassBreakDevice whose connection belongs to an
                // EMIL120Device; a glass break device anywhere else gets no such item.
                var glassBreakDevice = device as GlassBreakDevice;
                if (glassBreakDevice != null)
                {
                    if (glassBreakDevice.ConnectedTo != null && glassBreakDevice.ConnectedTo.ParentDevice != null && (glassBreakDevice.ConnectedTo.ParentDevice is EMIL120Device))
                    {
                        logicalDevicePackage.AddItem(new VALMEMEXItem("IsGlassBreak", "YES"));
                    }
                }

                // Points use CreateDeviceInfoPackages, which also takes the PointStateMap name,
                // unlike the transmission builders.
                logicalDevicePackage.AddItems(CreateDeviceInfoPackages("PointDeviceInfo",
                    "PointStateMap", new DeviceInfo(device), pointDevice.SerialNumberPanelFormat, "0000"));

                // Behaviour items are written only for a PointDevice. Any other
                // GenericLogicalDevice gets just its type, SIID, info packages and the connection-
                // and firmware-dependent items further down.
                var pointDev = device as PointDevice;

                if (pointDev != null)
                {
                    // Booleans are sent as their uppercased string, e.g. true becomes "TRUE".
                    logicalDevicePackage.AddItem(new VALMEMEXItem("BypassablePoint", pointDev.Bypassable.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("LatchablePoint", pointDev.Latchable.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("RetriggerablePoint", pointDev.Retriggerable.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("HoldUpNonSilentPoint", pointDev.HoldUpNonSilent.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("AmokNonSilentPoint", pointDev.AmokNonSilent.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("FeedbackPoint", pointDev.Feedback.ToString().ToUpper()));
                    logicalDevicePackage.AddItem(new VALMEMEXItem("PointType", pointDev.PointType.ToString()));
                    // NeedsResetCommand chooses between RESETABLE_TYPE_COMMAND and
                    // RESETABLE_TYPE_NONE.
                    logicalDevicePackage.AddItem(new ConfigItem("ResetablePoint", pointDev.NeedsResetCommand ? "RESETABLE_TYPE_COMMAND" : "RESETABLE_TYPE_NONE"));
                    // This item is written only when the point-type string exists and its base
                    // name is SystemMonitor.
                    if (pointDev.PointTypeString != null && pointDev.PointTypeString.LSBaseName == LSBaseNameTypes.SystemMonitor)
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("SystemMonitorPoint", pointDev.PointInSystemMonitorBehaviorItem() ? "YES" : "NO"));
                    }
                    // Keyswitch points skip the verify, watch, monitor, inactivity and entry/exit
                    // items; every other point type gets all of them.
                    if (!(pointDev.PointType == PointTypes.KeySwitch))
                    {

                        logicalDevicePackage.AddItem(new ConfigItem("ResetVerifyPoint", pointDev.ResetVerify.ToString().ToUpper()));
                        logicalDevicePackage.AddItem(new ConfigItem("VerifyPoint", pointDev.Verify.ToString().ToUpper()));
                        logicalDevicePackage.AddItem(new ConfigItem("WatchPoint", pointDev.Watch.ToString().ToUpper()));
                        logicalDevicePackage.AddItem(new ConfigItem("SystemMonitorPoint", pointDev.PointInSystemMonitorBehaviorItem() ? "YES" : "NO"));
                        logicalDevicePackage.AddItem(new ConfigItem("UserMonitorPoint", "NO"));
                        // An InactivityHours of 0 means no monitoring, yet the period is still
                        // sent as "1". With 24 hours the output is MonitorInactivity YES and
                        // InactivityPeriod "24", so the period is never sent as 0.
                        logicalDevicePackage.AddItem(new ConfigItem("MonitorInactivity", pointDev.InactivityHours == 0 ? "NO" : "YES"));
                        logicalDevicePackage.AddItem(new ConfigItem("InactivityPeriod", pointDev.InactivityHours == 0 ? "1" : pointDev.InactivityHours.ToString()));
                        logicalDevicePackage.AddItem(new ConfigItem("EntryPoint", PointEntryDelayOptions.ConvertToConfigString(pointDev.Entry)));
                        logicalDevicePackage.AddItem(new ConfigItem("ExitPoint", PointExitDelayOptions.ConvertToConfigString(pointDev.Exit)));
                    }
                    // The keyswitch delay and walk-test category are written for every
                    // PointDevice, keyswitch points included.
                    logicalDevicePackage.AddItem(new ConfigItem("KeyswitchDelay", pointDev.KeyswitchDelay.ToString()));
                    logicalDevicePackage.AddItem(new ConfigItem("WalktestCategory", PointWalktestCategoryOptions.ConvertToConfigString(pointDev.WalkTestCategory)));

                    logicalDevicePackage.AddItem(new ConfigItem("PartialPoint", "NO"));
                    logicalDevicePackage.AddItem(new ConfigItem("CustomPoint", "NO"));

                    // Three cases: keyswitch points are visible with no internal programs, and
                    // trouble, supervisory and event points are invisible with no internal
                    // programs. All other types are visible and get a program mask built from
                    // their fourteen settings.
                    if (pointDev.PointType == PointTypes.KeySwitch)
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("InvisiblePoint", "NO"));
                        logicalDevicePackage.AddItem(new ConfigItem("InternalPrograms", "0"));
                    }
                    else if (pointDev.PointType == PointTypes.Trouble ||
                        pointDev.PointType == PointTypes.Supervisory ||
                        pointDev.PointType == PointTypes.Event)
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("InvisiblePoint", "YES"));
                        logicalDevicePackage.AddItem(new ConfigItem("InternalPrograms", "0"));
                    }
                    else
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("InvisiblePoint", "NO"));
                        
                        // The list has 15 entries: index 0 is always false and index n holds
                        // InternalProgram n for n from 1 to 14. For example, if only program 3 is
                        // Yes, index 3 alone is true. BitSet.BitSetToDecimal turns the list into
                        // the decimal number that is sent.
                        List<bool> bits = new List<bool>();
                        bits.Add(false);
                        bits.Add(pointDev.InternalProgram1 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram2 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram3 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram4 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram5 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram6 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram7 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram8 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram9 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram10 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram11 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram12 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram13 == YesNoTypes.Yes);
                        bits.Add(pointDev.InternalProgram14 == YesNoTypes.Yes);

                        logicalDevicePackage.AddItem(new ConfigItem("InternalPrograms", BitSet.BitSetToDecimal(bits).ToString()));
                    }
                    // The expected trigger frequency is the last behaviour item and is written for
                    // every PointDevice, whatever its type.
                    logicalDevicePackage.AddItem(new ConfigItem("ExpectedTriggerFreq", PointTriggerFrequencyOptions.ConvertToConfigString(pointDev.TriggerFrequency)));
                }

                // The FLM420NAC connection is tested again after the behaviour items, so these
                // three fixed values are appended after any reset and walk-test items already
                // added: command reset and the Bypass walk-test category.
                if (pointDevice.ConnectedTo != null && pointDevice.ConnectedTo.ParentDevice != null && (pointDevice.ConnectedTo.ParentDevice is FLM420NACDevice))
                {
                    logicalDevicePackage.AddItem(new VALMEMEXItem("IsBatteryOrAuxOnFLM420NAC", "YES"));
                    logicalDevicePackage.AddItem(new ConfigItem("ResetablePoint", "RESETABLE_TYPE_COMMAND"));
                    logicalDevicePackage.AddItem(new ConfigItem("WalktestCategory", PointWalktestCategoryOptions.ConvertToConfigString(PointWalktestCategoryTypes.Bypass)));
                }

                //FirmwareVersionType.V43B 0 to 8..Isolator power point does not support PanelWide
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_6) || (!ValmemexSession.Connected))
                {

                    // Points attached to a PowerSupplyDevice at any static position other than 8,
                    // 9 or 10 take the panel-wide flag from that parent supply, not from
                    // themselves. Otherwise, a TamperDevice attached at position 8 of an
                    // OnboardDDIFDevice sends its own flag. Any other device gets no flag here.
                    // This whole block applies only from MAP1_3_6 on, or when offline.
                    if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is PowerSupplyDevice && (device.ConnectedTo.StaticPosition != 8 && device.ConnectedTo.StaticPosition != 9 && device.ConnectedTo.StaticPosition != 10))
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", (device.ConnectedTo.ParentDevice as PowerSupplyDevice).PanelWideLD)));
                    }
                    else if (device is TamperDevice && device.ConnectedTo != null && device.ConnectedTo.ParentDevice is OnboardDDIFDevice && device.ConnectedTo.StaticPosition == 8)
                    {
                        logicalDevicePackage.AddItem(new ConfigItem("IsPanelWideLD", string.Format(m_YesNoFormatter, "{0:YES/NO}", device.PanelWideLD)));
                    }
                }
                //FirmwareVersionType.V44 0 to 9..Delay for alarm detection is supported from FirmwareVersionType.V44 onwards.
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_6_5) || (!ValmemexSession.Connected))
                {
                    // The device is cast again because pointDev is out of scope here. The delay is
                    // sent only for Automatic or Manual points whose entry is Delay1 or Delay2; a
                    // Manual point with any other entry gets none. The block applies from
                    // MAP1_3_6_5 on, or when offline.
                    var pointDevice1 = device as PointDevice;
                    if (pointDevice1 != null && (pointDevice1.PointType == PointTypes.Automatic || pointDevice1.PointType == PointTypes.Manual))
                    {
                        if (pointDevice1.Entry == PointEntryDelayTypes.Delay1 || pointDevice1.Entry == PointEntryDelayTypes.Delay2)
                            logicalDevicePackage.AddItem(new ConfigItem("DelayForAlarmDetection", pointDevice1.DelayForAlarmDetection.ToString()));
                    }
                }

                //FirmwareVersionType.EmergencyAccess 0 to 25..Ignore 'magnetic supervision' property is supported from FirmwareVersionType.EmergencyAccess onwards.
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_2_7) || (!ValmemexSession.Connected))
                {
                    // Only EMK36SDevice points get IgnoreMagneticSupervision, written as a
                    // VALMEMEXItem with the YES/NO format. The block applies from MAP1_4_2_7 on,
                    // or when offline.
                    var reedSwitchPointDev = device as EMK36SDevice;
                    if (reedSwitchPointDev != null)
                    {
                        logicalDevicePackage.AddItem(new VALMEMEXItem("IgnoreMagneticSupervision", string.Format(m_YesNoFormatter, "{0:YES/NO}", reedSwitchPointDev.IgnoreMagneticSupervision)));
                    }
                }
            }

            return logicalDevicePackage;
        }
    }
}
