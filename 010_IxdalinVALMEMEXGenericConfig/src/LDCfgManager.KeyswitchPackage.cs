/*
 * Builds the configuration package for a keyswitch logical device: its info sub-packages, type,
 * local area, virtual flag, walk-test category, fixed arming defaults and one operation
 * sub-package. The operation is chosen by the KeySwitchOperationType of the selected action, and
 * each case casts SelectedKeySwitchAction to the matching action class to read its settings. The
 * IP on/off, IP only-off and silence operations are built only from firmware MAP1_4_3 on, or when
 * the session is offline. Any device that is not a KeySwitchDevice yields null.
 */
using Ixdalin.VALMEMEX.Domain;
using System.Linq;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// The parameter is a plain Device so callers can pass any device; the `as` cast decides
        /// whether a package is built at all.
        /// </summary>
        private static ConfigPackage CreateKeyswitchPackage(Device device)
        {
            ConfigPackage logicalDevicePackage = null;
            var keyswitch = device as KeySwitchDevice;

            if (keyswitch != null)
            {
                logicalDevicePackage = new ConfigPackage(GetLDType(keyswitch.DeviceType), keyswitch.NameSentToPanel, "0.1.1");
                logicalDevicePackage.SIID = keyswitch.SIID;

                // Keyswitches use the same point-style info packages, with PointStateMap, as
                // detection points.
                logicalDevicePackage.AddItems(CreateDeviceInfoPackages("PointDeviceInfo",
                    "PointStateMap", new DeviceInfo(device), keyswitch.SerialNumberPanelFormat, "0000"));

                if (keyswitch != null)
                {
                    // The keyswitch type is converted to its configuration string by
                    // KeySwitchTypeOptions.
                    logicalDevicePackage.AddItem(new ConfigItem("KeyswitchType", KeySwitchTypeOptions.ConvertToConfigString(keyswitch.KeySwitchType)));

                    // LocalArea is omitted when the keyswitch has no area; otherwise it holds the
                    // area's SIID.
                    if (keyswitch.Area != null)
                        logicalDevicePackage.AddItem(new ConfigItem("LocalArea", keyswitch.Area.SIID));

                    // VirtualKeySwitchDevice instances send "YES"; every other keyswitch sends
                    // "No", written exactly as shown.
                    if (device is VirtualKeySwitchDevice)
                        logicalDevicePackage.AddItem(new ConfigItem("IsVirtual", "YES"));
                    else
                        logicalDevicePackage.AddItem(new ConfigItem("IsVirtual", "No"));

                    logicalDevicePackage.AddItem(new ConfigItem("WalktestCategory", PointWalktestCategoryOptions.ConvertToConfigString(keyswitch.WalkTestCategory)));

                    // The default arm command and the access-scope flag are fixed values,
                    // independent of the selected action.
                    logicalDevicePackage.AddItem(new ConfigItem("DefaultArmCmd", "ASME_ALL_ARM_DELAY"));
                    logicalDevicePackage.AddItem(new ConfigItem("AllowAccessOutsideScope", "YES"));

                    // operationPackage stays null when the action type matches no case or when a
                    // version-gated case is skipped, and that null is still added to the list
                    // handed to AddPackages.
                    ConfigPackage operationPackage = null;
                    System.Collections.Generic.List<ConfigPackage> operationPackageList = new System.Collections.Generic.List<ConfigPackage>();
                    // Each case casts SelectedKeySwitchAction to the class for its operation type;
                    // if the action object is of another class the cast throws
                    // InvalidCastException.
                    switch (keyswitch.SelectedKeySwitchAction.KeySwitchOperationType)
                    {
                        case KeySwitchOperationTypes.Arm:
                            operationPackage = new ConfigPackage("Operation_ArmDisarm", "Arm Disarm Areas");
                            operationPackage.AddItem(new ConfigItem("ArmCmd", "ASME_ALL_ARM_DELAY"));
                            // The exit delay comes from the arm action. Then one AreaToArm item is
                            // added per area in AreaListPP, in list order; an empty list adds
                            // none.
                            operationPackage.AddItem(new ConfigItem("ExitDelay", ExitDelayOptions.ConvertToConfigString(((KeySwitchArmAreaAction)keyswitch.SelectedKeySwitchAction).ExitDelay)));

                            foreach (var area in ((KeySwitchArmAreaAction)keyswitch.SelectedKeySwitchAction).AreaListPP)
                            {
                                operationPackage.AddItem(new ConfigItem("AreaToArm", area.SIID));
                            }
                            //FirmwareVersionType.PowerSeries is FirmwareVersionType 20..Force Arm from KeySwitch is supported from FirmwareVersionType.PowerSeries onwards
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_1_6 || !ValmemexSession.Connected)
                            {
                                // The force-arm flag is the current panel's setting, not the
                                // keyswitch's own. It is written from MAP1_4_1_6 on, or when
                                // offline.
                                operationPackage.AddItem(new ConfigItem("ForceArmFromKeyswitch", string.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.ForceArmFromKeyswitch)));
                            }
                            break;
                        case KeySwitchOperationTypes.EnableKeypad:
                            operationPackage = new ConfigPackage("Operation_EnableDisable", "Enable Disable Keypad");
                            // This DeviceSiid item carries three values: the control centre SIID,
                            // that control centre's area SIID and the automatic-disable timeout as
                            // a string.
                            operationPackage.AddItem(new ConfigItem("DeviceSiid",
                                ((KeySwitchEnableAnKeypadAction)keyswitch.SelectedKeySwitchAction).ControlCenterSiid,
                                ((KeySwitchEnableAnKeypadAction)keyswitch.SelectedKeySwitchAction).ControlCenter.AreaSiid,
                                ((KeySwitchEnableAnKeypadAction)keyswitch.SelectedKeySwitchAction).TimeoutForAutomicDisable.ToString()));
                            break;
                        case KeySwitchOperationTypes.LoginOnKeypad:
                            operationPackage = new ConfigPackage("Operation_LoginLogout", "Auto Login");
                            // Auto login needs only the control centre's SIID.
                            operationPackage.AddItem(new ConfigItem("DeviceSiid", ((KeySwitchLoginOnKeypadAction)keyswitch.SelectedKeySwitchAction).ControlCenterSiid));
                            break;
                        case KeySwitchOperationTypes.ResetCommand:
                            operationPackage = new ConfigPackage("Operation_AckReset", "Clear Areas");

                            // One AreaToClear item is added per area in the reset action's list.
                            foreach (var area in ((KeySwitchResetCommandAction)keyswitch.SelectedKeySwitchAction).AreaListPP)
                            {
                                operationPackage.AddItem(new ConfigItem("AreaToClear", area.SIID));
                            }
                            break;
                        case KeySwitchOperationTypes.InternalProgramOnOff:
                            //FirmwareVersionType.V511 0 to 26..IPOnOff keyswitch action is supported from FirmwareVersionType.V511 onwards
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_3 || !ValmemexSession.Connected)
                            {
                                operationPackage = new ConfigPackage("Operation_IPOnOff", "IPOnOff");
                                // Counting runs from 1 to 14 while the array is read at count - 1.
                                // For example, if entries 0 and 4 are true, the items are
                                // IPToOnOff "1" and "5"; if no entry is true, the package has no
                                // items.
                                for (int count = 1; count <= 14; count++)
                                {
                                    if (((KeySwitchIPOnOffAction)keyswitch.SelectedKeySwitchAction).InternalProgramsOnOff.InternalProgram[count - 1])
                                    {
                                        operationPackage.AddItem(new ConfigItem("IPToOnOff", count.ToString()));
                                    }
                                }
                            }
                            break;
                        case KeySwitchOperationTypes.InternalProgramOnlyOff:
                            //FirmwareVersionType.V511 0 to 26..IPOnlyOff keyswitch action is supported from FirmwareVersionType.V511 onwards
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_3 || !ValmemexSession.Connected)
                            {
                                operationPackage = new ConfigPackage("Operation_IPOnlyOff", "IPOnlyOff");
                                // Same 1-based numbering as the on/off case. For example, entry 13
                                // alone true gives a single IPToOnlyOff item "14".
                                for (int count = 1; count <= 14; count++)
                                {
                                    if (((KeySwitchIPOnlyOffAction)keyswitch.SelectedKeySwitchAction).InternalProgramsOnlyOff.InternalProgram[count - 1])
                                    {
                                        operationPackage.AddItem(new ConfigItem("IPToOnlyOff", count.ToString()));
                                    }
                                }
                            }
                            break;
                        case KeySwitchOperationTypes.Silence:
                            //FirmwareVersionType.V511 0 to 26..KeyswitchSilence keyswitch action is supported from FirmwareVersionType.V511 onwards
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_3 || !ValmemexSession.Connected)
                            {
                                operationPackage = new ConfigPackage("Operation_Silence", "KeyswitchSilence");

                                // One AreaToSilence item is added per area, and only when the
                                // firmware gate above passed.
                                foreach (var area in ((KeySwitchSilentAction)keyswitch.SelectedKeySwitchAction).AreaListPP)
                                {
                                    operationPackage.AddItem(new ConfigItem("AreaToSilence", area.SIID));
                                }
                            }
                            break;
                        case KeySwitchOperationTypes.MotionDetectorTest:
                            // The motion detector test has no firmware gate, unlike the IP and
                            // silence actions.
                            operationPackage = new ConfigPackage("Operation_MotionDetectorTest", "Motion Detector Test");
                            foreach (var area in ((KeySwitchMotionDetectorTestAction)keyswitch.SelectedKeySwitchAction).AreaListPP)
                            {
                                operationPackage.AddItem(new ConfigItem("AreaForMotionDetectorTest", area.SIID));
                            }
                            break;
                    }

                    // The single operation package is wrapped in a list because AddPackages takes
                    // a collection.
                    operationPackageList.Add(operationPackage);

                    logicalDevicePackage.AddPackages(operationPackageList);
                }
            }

            return logicalDevicePackage;
        }
    }
}
