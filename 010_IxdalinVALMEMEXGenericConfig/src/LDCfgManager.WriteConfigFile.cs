/*
 * Builds the logical-device configuration for one security panel as a tree of config packages and
 * serializes it to an XML file. WriteConfigFile assembles a root package in a fixed order:
 * internal program names, the trigger response map, an empty event-memory package, the installer
 * switch, every device reached from the panel's root ports, virtual devices, version and
 * fingerprint items, communication modules and user supervision devices. AddConfigItems walks the
 * port and device tree recursively and adds packages to the shared root package it is given. Most
 * feature gates compare the session panel's firmware type with a minimum, and all of them also
 * pass when the session is not connected.
 */
namespace Ixdalin.VALMEMEX.GenericConfig
{
    using System;
    using System.Collections.Generic;
    using Ixdalin.Utilities;

    public static partial class LDCfgManager
    {
        /// <summary>
        /// Writes the complete logical-device config for thisPanel to outputPath combined with
        /// outputFilename. The module, keypad, power supply and gateway version strings are only
        /// passed on to AddConfigItems. Packages are added in the order they appear below, so the
        /// file's package order follows this method's order.
        /// </summary>
        public static void WriteConfigFile(Domain.MapSecurityPanel thisPanel,
                                           string outputPath,
                                           string outputFilename,
                                           string deModuleVersion,
                                           string keypadVersion,
                                           string powerSupplyVersion,
                                           string zalnoNexVersion,
                                           Version valmemexVersion)
        {
            // Root package that every later package and item is added to; it is serialized at the
            // end. valmemexVersion is converted with ToString, so it must not be null.
            ConfigPackage cfgPkg = ConfigWriterHelper.HeaderPackage("LogicalDevices", "Logical Devices", "0.1.1", true, 100, 20, true, true, valmemexVersion.ToString());

            // ---------------------------------------
            // Write out INTERNAL PROGRAM COORDINATOR
            ConfigPackage cfgPkgIPC = new ConfigPackage("InternalProgramCoordinator", "IP Name registry", "0.1.1");            
            // Version413 or later, or any offline session, writes the panel's own fourteen program
            // names. The older-firmware branch writes generated names instead.
            if (Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version413 || !Domain.ValmemexSession.Connected)
            {
                // Only show the used programs, skip the reset of the programs
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "1", thisPanel.InternalProgram01));
                // Each item uses the key "ProgramName" and the program's number as text, from "1"
                // to "14".
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "2", thisPanel.InternalProgram02));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "3", thisPanel.InternalProgram03));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "4", thisPanel.InternalProgram04));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "5", thisPanel.InternalProgram05));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "6", thisPanel.InternalProgram06));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "7", thisPanel.InternalProgram07));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "8", thisPanel.InternalProgram08));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "9", thisPanel.InternalProgram09));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "10", thisPanel.InternalProgram10));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "11", thisPanel.InternalProgram11));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "12", thisPanel.InternalProgram12));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "13", thisPanel.InternalProgram13));
                cfgPkgIPC.AddItem(new ConfigItem("ProgramName", "14", thisPanel.InternalProgram14));
            }
            else
            {
                // Writes fourteen generated names. The {0:00} format pads the number to two
                // digits, so i = 7 gives "Internprogramm 07" and i = 14 gives "Internprogramm 14".
                for (int i = 1; i <= 14; ++i)
                {
                    cfgPkgIPC.AddItem(new ConfigItem("ProgramName", i.ToString(), string.Format("Internprogramm {0:00}", i)));
                }
            }
            // The program package is added only after all fourteen names are in it, so it is the
            // root's first child.
            cfgPkg.AddItem(cfgPkgIPC);

            // -----------------------------
            // Write out TRIGGER RESPONSE MAP
            // Trigger lists are basically customized by region
            ConfigPackage TriggerResponseMap = new ConfigPackage("TriggerResponseMap", "Trigger Response Map", "0.1.1");
            // Uses the same gate as the program names. Version413 or later, or offline, adds four
            // triggers; older connected firmware adds only the output on/off pair with different
            // numbers.
            if (Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version413 || !Domain.ValmemexSession.Connected)
            {
                // FW 4.13 specific triggers
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_INACTIVE_USER_ATTEMPTED_TO_ACCESS_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21760", "21760"));
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_END_USER_UNAUTHORIZED_MANUFACTURER_USER", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21750", "21750"));
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_OUTPUT_ON", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21730", "21730"));
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_OUTPUT_OFF", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21740", "21740"));
            }
            else
            {
                // FW 4.5 specific triggers
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_OUTPUT_ON", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21040", "21040"));
                TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_OUTPUT_OFF", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21050", "21050"));
            }

            // Integration, Standard, and FW 4.5+ specific triggers
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_USER_ADDED", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21040", "21040"));
            // The user-event triggers from here down are added for every firmware and for offline
            // sessions alike, after the version-specific ones.
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_USER_DELETED", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21050", "21050"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_USER_MODIFIED", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21060", "21060"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_END_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21080", "21080"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_NON_DEFAULT_INSTALLER_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21090", "21090"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_DEFAULT_INSTALLER_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21100", "21100"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_VALMEMEX_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21110", "21110"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_BIS_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21120", "21120"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_FAILED_CONNECTION_ATTEMPT", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21130", "21130"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_MANUFACTURER_USER_ACCESSED_THE_SYSTEM", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21140", "21140"));
            TriggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_END_USER_AUTHORIZED_MANUFACTURER_USER", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21470", "21470"));
            
            // The map goes into the root only after all of its triggers have been added.
            cfgPkg.AddItem(TriggerResponseMap);

            // -------------------------------------------
            // Write out EVENT MEMORY AND AREA STATUS PKG
            ConfigPackage evntMemAreaStatPkg = new ConfigPackage("EventMemoryAndAreaStatus", "Event Memory and Area Status Subscriber", "0.1.1");
            // Added with no items in it.
            cfgPkg.AddItem(evntMemAreaStatPkg);

            // ------------------------
            // Write out STANDBY/INSTALLER SWITCH

            cfgPkg.AddItem(CreateDevicePackage(thisPanel, Domain.Device.DeviceTypes.System, "Standby/Installer Switch", ConfigConstants.InstallerSwitchSIID.ToString(), string.Empty, "0000", new DeviceInfo(ConfigConstants.InstallerSwitchSIID.ToString())));

            // ------------------
            // Write out DEVICES
            // go through RB and create all devices that we find (not DEModules...)
            foreach (Domain.Port aPort in thisPanel.PanelRootDevice.PortList)
            {
                // Each root port is handed to AddConfigItems. It recurses through ported devices
                // and adds every resulting package straight into cfgPkg, so device packages follow
                // the installer switch in tree order.
                AddConfigItems(thisPanel, aPort, cfgPkg, deModuleVersion, keypadVersion, powerSupplyVersion, zalnoNexVersion);
            }

            // Virtual Points
            // Consider the firmware version of the panel only when we are connected to a panel
            if (Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version423  || !Domain.ValmemexSession.Connected)
            {
                // Virtual Point Devices
                foreach (Domain.Device virtualPoint in thisPanel.GetVirtualPointList())
                {
                    // Virtual points, outputs and keyswitches need Version423 or later, or an
                    // offline session. A null package from a builder means that device gets no
                    // package and is skipped.
                    ConfigPackage pt = CreatePointPackage(virtualPoint);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Virtual Output Devices
                foreach (Domain.Device virtualOutput in thisPanel.GetVirtualOutputList())
                {
                    // Same null check as for virtual points; only the builder differs.
                    ConfigPackage pt = CreateOutputPackage(virtualOutput);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Virtual Keyswitch Devices
                foreach (Domain.Device virtualKeyswitch in thisPanel.GetVirtualKeySwitchList())
                {
                    // Virtual keyswitches are written after all virtual points and outputs.
                    ConfigPackage pt = CreateKeyswitchPackage(virtualKeyswitch);
                    if (pt != null) cfgPkg.AddItem(pt);
                }
            }

            // Indicate the library version LSNGW_Library.dll
            if (Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version413 || !Domain.ValmemexSession.Connected)
            {
                // Written as a plain item, not a package. It uses the same Version413 gate as the
                // program names.
                cfgPkg.AddItem(new VALMEMEXItem("LSNGWDLLVersion", Domain.LSNGWFirmwareVersionOptions.ConvertToString(ConfigManager.CaldelioFirmwareVersion)));
            }

            // Written only when the fingerprint is neither null nor empty.
            if (!string.IsNullOrEmpty(thisPanel.FingerPrint))
                cfgPkg.AddItem(new VALMEMEXItem("PanelFingerPrint", thisPanel.FingerPrint));

            // Added on every run, whatever the firmware or connection state.
            cfgPkg.AddItem(new VALMEMEXItem("IsConstantSIIDSupported", "Yes"));
                        
            // Offline sessions skip the IPC-enabled check. The event-reporting mode must still be
            // IPC for either communication module to be written.
            if (Domain.ValmemexSession.CurrentPanel.IsIPCEnabled == Domain.YesNoTypes.Yes || !Domain.ValmemexSession.Connected)
            {
                if (Domain.ValmemexSession.CurrentPanel.AllowPanelEventReporting == Domain.PanelEventReporting.IPC)
                {

                    // The modem package is written only when at least one receiver uses a wireless
                    // modem path. The ethernet check below is independent, so both, one or neither
                    // package may be written.
                    if (Domain.ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count > 0)
                    {
                        // Passes the root device's modem device as it is. A null result from the
                        // builder adds nothing.
                        ConfigPackage pt = CreateWirelessModemDevicePackage(thisPanel.PanelRootDevice.ModemDevice);
                        if (pt != null) cfgPkg.AddItem(pt);
                    }

                    // Same pattern as the modem. A receiver list with at least one ethernet path
                    // causes the root's ethernet device package to be written.
                    if (Domain.ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count > 0)
                    {
                        ConfigPackage pt = CreateEthernetDevicePackage(thisPanel.PanelRootDevice.EthernetDevice);
                        if (pt != null) cfgPkg.AddItem(pt);
                    }
                }
            }

            //write config content for the 5 user supervision devices
            if (Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version812 || !Domain.ValmemexSession.Connected)
            {
                // Reused for each of the five user supervision devices. A null result only means
                // that one device is left out.
                ConfigPackage pt = null;
                // A supervision device is written only if it exists, has an associated user and
                // that user is an OII user. The null checks come first, so a missing device or
                // user just skips the slot.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice1 != null && thisPanel.PanelRootDevice.UserSupervisionDevice1.AssociatedUser != null && thisPanel.PanelRootDevice.UserSupervisionDevice1.AssociatedUser.IsOIIUser)
                {
                    // Slot 1 of five; each slot is checked and written separately, in slot order.
                    pt = CreateUserSupervisionDevicePackage(thisPanel.PanelRootDevice.UserSupervisionDevice1);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Slot 2, same three conditions as slot 1.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice2 != null && thisPanel.PanelRootDevice.UserSupervisionDevice2.AssociatedUser != null && thisPanel.PanelRootDevice.UserSupervisionDevice2.AssociatedUser.IsOIIUser)
                {
                    pt = CreateUserSupervisionDevicePackage(thisPanel.PanelRootDevice.UserSupervisionDevice2);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Slot 3, same three conditions.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice3 != null && thisPanel.PanelRootDevice.UserSupervisionDevice3.AssociatedUser != null && thisPanel.PanelRootDevice.UserSupervisionDevice3.AssociatedUser.IsOIIUser)
                {
                    pt = CreateUserSupervisionDevicePackage(thisPanel.PanelRootDevice.UserSupervisionDevice3);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Slot 4, same three conditions.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice4 != null && thisPanel.PanelRootDevice.UserSupervisionDevice4.AssociatedUser != null && thisPanel.PanelRootDevice.UserSupervisionDevice4.AssociatedUser.IsOIIUser)
                {
                    pt = CreateUserSupervisionDevicePackage(thisPanel.PanelRootDevice.UserSupervisionDevice4);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // Slot 5, same three conditions.
                if (thisPanel.PanelRootDevice.UserSupervisionDevice5 != null && thisPanel.PanelRootDevice.UserSupervisionDevice5.AssociatedUser != null && thisPanel.PanelRootDevice.UserSupervisionDevice5.AssociatedUser.IsOIIUser)
                {
                    pt = CreateUserSupervisionDevicePackage(thisPanel.PanelRootDevice.UserSupervisionDevice5);
                    if (pt != null) cfgPkg.AddItem(pt);
                }

                // The code-tamper LD is added only when OII is enabled and code tamper is enabled
                // for OII. It sits inside the Version812 gate, so connected panels below
                // Version812 never get it.
                if (thisPanel.EnableOII && thisPanel.UserCodeTamperEnabledForOII)
                {
                    ConfigPackage LDPkg = null;
                    // Built by hand, not through CreateDevicePackage, so its SIID, info values and
                    // flags are all fixed literals.
                    LDPkg = new ConfigPackage("OIIUserCodeTamperLD", "OIIUserCodeTamper", "0.1.1");
                    LDPkg.SIID = "1.1.System.15.1";

                    // Info sub-package with the same four keys used elsewhere: Type, Sub Type,
                    // Serial Number and Reporting Number.
                    ConfigPackage infoPkg = new ConfigPackage("DeviceInfo", "PointDeviceInfo");
                    infoPkg.AddItem(new ConfigItem("Type", "TYPE_SYSTEM"));
                    infoPkg.AddItem(new ConfigItem("Sub Type", "OIIUserCodeTamperLD"));
                    infoPkg.AddItem(new ConfigItem("Serial Number", "0x000000000000"));
                    infoPkg.AddItem(new ConfigItem("Reporting Number", "0000"));
                    LDPkg.AddItem(infoPkg);
                    // Fixed values written verbatim. No device property feeds them.
                    LDPkg.AddItem(new ConfigItem("BinaryStateMask", "256"));
                    LDPkg.AddItem(new ConfigItem("SupportsDelayedTransmission", "NO"));
                    LDPkg.AddItem(new ConfigItem("IsPanelWideLD", "NO"));

                    // Added last among the device packages, after the five supervision slots.
                    cfgPkg.AddItem(LDPkg);
                }
            }

			// Wraps the finished root package in a GS_Config_File and serializes it to the
			// combined path. Every package must already be added by this point, because nothing is
			// written afterwards.
			Ixdalin.Utilities.XML.XmlUtility.Serialize(new GS_Config_File { ConfigPackage = cfgPkg }, System.IO.Path.Combine(outputPath, outputFilename));
        }

        /// <summary>
        /// Returns three items for a transmission LD: a DeviceInfo sub-package named
        /// transmissionLDInfoPkgName, the binary state mask, and the delayed-transmission flag. The
        /// reporting number is taken either from deviceInfo or from the reportingNumber argument.
        /// </summary>
        private static List<Item> CreateTransmissionLDInfoPackages(string transmissionLDInfoPkgName, DeviceInfo deviceInfo, string serialNumber, string reportingNumber)
        {
            // Type and sub type always come from deviceInfo. The serial number always comes from
            // the argument.
            ConfigPackage pkg = new ConfigPackage("DeviceInfo", transmissionLDInfoPkgName);
            pkg.AddItem(new ConfigItem("Type", deviceInfo.Type));
            pkg.AddItem(new ConfigItem("Sub Type", deviceInfo.Subtype));
            pkg.AddItem(new ConfigItem("Serial Number", serialNumber));

            // The condition reduces to Version525 or later, or offline. For example, a connected
            // panel below Version525 always takes the else branch and uses the reportingNumber
            // argument, even when reporting is IPC.
            if ((Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version525 && Domain.ValmemexSession.Connected) || !Domain.ValmemexSession.Connected)
            {
                // With IPC or Conettix reporting, the device's own reporting number is used. Any
                // other reporting mode falls back to the argument.
                if (Domain.ValmemexSession.CurrentPanel.AllowPanelEventReporting == Domain.PanelEventReporting.IPC || Domain.ValmemexSession.CurrentPanel.AllowPanelEventReporting == Domain.PanelEventReporting.Conettix)
                {
                        // The reporting number comes from deviceInfo as text via ToString.
                        pkg.AddItem(new ConfigItem("Reporting Number", deviceInfo.DeviceReportingNumber.ToString()));
                    
                }
                else
                {
                    // Reporting modes other than IPC and Conettix use the number the caller passed
                    // in.
                    pkg.AddItem(new ConfigItem("Reporting Number", reportingNumber));
                }
            }
            else
            {
                 // The same fallback is used when the firmware gate fails.
                 pkg.AddItem(new ConfigItem("Reporting Number", reportingNumber));
            }
                
            // The info package comes first in the list, then the mask and the flag. The flag's
            // bool is turned into text by m_YesNoFormatter through the "YES/NO" format.
            List<Item> items = new List<Item>
            {
                pkg,
                new ConfigItem("BinaryStateMask", deviceInfo.BinaryStateMask.ToString()),
                new ConfigItem("SupportsDelayedTransmission", string.Format(m_YesNoFormatter, "{0:YES/NO}", deviceInfo.SupportsDelayedTransmission))
            };
            return items;
        }

        /// <summary>
        /// Returns a one-element list holding a CommunicationModule package named by type. Only a
        /// wireless modem device gets settings. For any other device, including null, the package
        /// is returned empty.
        /// </summary>
        private static List<Item> CreateCommunicationModule(string type, Domain.Device device)
        {
            // Starts as null but is always assigned below, so the list never holds null.
            ConfigPackage pkg = null;
            List<Item> items = new List<Item>();

            pkg = new ConfigPackage(type, "CommunicationModule");

            // The is test fails for null as well as for other device types, so those cases skip
            // straight to returning the empty package.
            if (device is Domain.WirelessModemDevice)
            {
                Domain.WirelessModemDevice wirelessModem = device as Domain.WirelessModemDevice;
                // Baud rate and modem type are converted to text by their option helpers and are
                // always written.
                pkg.AddItem(new ConfigItem("BaudRate", Domain.WirelessModemBaudRateOptions.ConvertToString(wirelessModem.ModemBaudRate).ToString()));
                pkg.AddItem(new ConfigItem("ModemType", Domain.WirelessModemTypeOptions.ConvertToConfigString(wirelessModem.ModemType)));

                // Each optional credential is written only when it is neither null nor empty. A
                // modem with no APN, user name or password gets none of those keys.
                if (!string.IsNullOrEmpty(wirelessModem.ApnName))
                    pkg.AddItem(new ConfigItem("ApnName", wirelessModem.ApnName));

                if (!string.IsNullOrEmpty(wirelessModem.UserName))
                    pkg.AddItem(new ConfigItem("UserName", wirelessModem.UserName));

                if (!string.IsNullOrEmpty(wirelessModem.Password))
                    pkg.AddItem(new ConfigItem("Password", wirelessModem.Password));

                //string.Format always requires a format, even though we don't want anything but "YES" or "NO" 
                pkg.AddItem(new ConfigItem("IsUSBModem", string.Format(m_YesNoFormatter, "{0:YES/NO}", wirelessModem.IsUSBModem)));

                //SimPin is the serial number section of the sub-Id of the modem.  Our other choice is "0000".
                //If the modem's serial number section is 0000, we don't need to worry about it, as the modem's
                //SIID will evaluate to be "0x2.0000" regardless.
                if (wirelessModem.SimPin != "0000")
                    pkg.AddItem(new ConfigItem("SimPin", wirelessModem.SimPin));
            }
                
            // The package is added whether it is filled or empty.
            items.Add(pkg);
            return items;
        }

        /// <summary>
        /// Recursively adds packages for every device on port, and on ports below it, into package.
        /// For each device that is kept, packages go in this order: point, output and keyswitch;
        /// then special bus or loop packages; then everything on its child ports; then its own core
        /// package. So children come before their parent's core package.
        /// </summary>
        private static void AddConfigItems(Domain.MapSecurityPanel thisPanel, Domain.Port port, ConfigPackage package, string deModuleVersion, string keypadVersion, string powerSupplyVersion, string zalnoNexVersion)
        {
            // A null port adds nothing. Child ports are handled through the same method, so a null
            // anywhere in the tree simply ends that branch.
            if (port != null)
            {
                // Each device runs the skip checks below first. A skipped device is not descended
                // into, so nothing on its child ports is written either.
                foreach (Domain.Device device in port.ConnectedDeviceList)
                {
                    #region Check for devices that shouldn't have LDs

                    // BIS DEVICE, CAN XTRAS, CALDELIO XTRAS do not use config logicaldevice items
                    if (device is Domain.BISDevice)
                        continue;

                    // can add the check here of the firmware version (i.e. 4.13) for keypad - skips w/o adding items
                    if (device is Domain.KeySwitchDevice && Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType < Domain.PanelFirmwareVersionTypes.Version432 && Domain.ValmemexSession.Connected)
                    {
                        // On a connected panel older than 4.32 only the keyswitch itself is skipped;
                        // the remaining devices on this port and their child ports are still written.
                        continue;
                    }

                    // filter out devices we do not want to see in VALMEMEX device tree.
                    if (!Domain.ConfigBusinessRules.IncludeDeviceInLD(device))
                        continue;

                    #endregion

                    // -----------------
                    // Write out POINTS

                    ConfigPackage pt = CreatePointPackage(device);
                    // A device can get a point, output and keyswitch package all at once. Each is
                    // added only when its builder returns non-null.
                    if( pt != null )
                        package.AddItem(pt);

                    // -------------------
                    // Write out OUTPUTS
                    // nothing for INEXP1 device

                    ConfigPackage op = CreateOutputPackage(device);
                    // Output packages are added in the same way as points, with the same null
                    // check.
                    if (op != null)
                        package.AddItem(op);

                    //Keyswitch

                    ConfigPackage ks = CreateKeyswitchPackage(device);
                    // These three results are kept so the final fallback branch can tell whether
                    // the device produced any package at all.
                    if (ks != null)
                        package.AddItem(ks);

                    // *******************************************
                    // Now spider out and write out more devices
                    // Determine if we have more devices connected to us
                    // *******************************************

                    Domain.PortedDevice pd = device as Domain.PortedDevice;
                    // Only ported devices get special handling, recursion and core packages.
                    // Non-ported devices end here unless the fallback below applies.
                    if (pd != null)
                    {
                        #region Special device handling

                        // --------------------
                        // Write out devices in CAN DDIF configs as DEMODULE items

                        if (device is Domain.CanDDIFDevice)
                        {
                            // Both values are set in either branch before use; the empty strings
                            // are never written.
                            string canName = string.Empty;
                            string canSIID = string.Empty;

                            // determine if A or B and label appropriately
                            if ((device as Domain.CanDDIFDevice).ConnectedTo.StaticPosition == 3)
                            {
                                // A CAN DDIF device on static position 3 is labelled bus A. Any
                                // other position, for example 4, falls through to bus B.
                                canName = "CAN A Peripheral Bus";
                                // The SIID comes from a shared constant, not from the device, so
                                // all bus A entries share it.
                                canSIID = ConfigConstants.PeripheralBusASIID.ToString();
                            }
                            else
                            {
                                // Bus B label and SIID for every position other than 3.
                                canName = "CAN B Peripheral Bus";
                                // Bus B SIID, also a shared constant.
                                canSIID = ConfigConstants.PeripheralBusBSIID.ToString();
                            }

                            package.AddItem(CreateDevicePackage(thisPanel, device.DeviceType, canName, canSIID, string.Empty, "0000", new DeviceInfo(device)));
                        }

                        // -----------------------------
                        // Handle CALDELIO GW Device Writing
                        else if (device is Domain.ZalnoNexDevice)
                        {
                            // A gateway gets up to two loop packages here and its own package
                            // later in the standard handling. The loop names are built from the
                            // gateway's and the port's string forms, as "{gateway}: {port}".
                            Domain.ZalnoNexDevice zalnoNex = device as Domain.ZalnoNexDevice;

                            // Assumes the gateway has at least one CALDELIO port; a loop's package is
                            // written only when it has connected devices.
                            if ((pd.GetCALDELIOPortList())[0].ConnectedDeviceList.Count > 0)
                            {
                                package.AddItem(CreateDevicePackage(thisPanel, Domain.Device.DeviceTypes.DEModule,
                                    string.Format("{0}: {1}", zalnoNex, (pd.GetCALDELIOPortList())[0]),
                                    ((pd.GetCALDELIOPortList())[0] as Domain.CALDELIOPort).SIID,
                                    zalnoNex.SerialNumberPanelFormat,
                                    "0000",
                                    new DeviceInfo(Domain.Device.DeviceTypes.CaldelioDevice_0x020c, zalnoNex)));
                            }

                            // The second CALDELIO port is read only for stub topology, so other
                            // topologies must not rely on a second port existing.
                            if (zalnoNex.Topology == Domain.CALDELIOTopologyOptions.Stub && (pd.GetCALDELIOPortList())[1].ConnectedDeviceList.Count > 0)
                            {
                                package.AddItem(CreateDevicePackage(thisPanel, Domain.Device.DeviceTypes.DEModule,
                                    string.Format("{0}: {1}", zalnoNex, (pd.GetCALDELIOPortList())[1]),
                                    ((pd.GetCALDELIOPortList())[1] as Domain.CALDELIOPort).SIID,
                                    zalnoNex.SerialNumberPanelFormat,
                                    "0000",
                                    new DeviceInfo(Domain.Device.DeviceTypes.CaldelioDevice_0x020c, zalnoNex)));
                            }
                        }

                        #endregion
                        
                        #region Standard Device handling

                        // Recursion happens before the core package below is added. For power
                        // supplies, DE modules and system keypads, the CRC is worked out over a
                        // package built with an empty CRC, and the package is then built again
                        // carrying that CRC.
                        foreach (Domain.Port childPort in pd.PortList)
                        {
                            // The same package, versions and panel are passed down, so every
                            // nested device lands flat in the one root package.
                            AddConfigItems(thisPanel, childPort, package, deModuleVersion, keypadVersion, powerSupplyVersion, zalnoNexVersion);
                        }

                        // --------------------------------------------------------
                        // Now take care of writing core device only information
                        // ie. we write Power Supply, DEModule, and System Keypad
                        // --------------------------------------------------------

                        if (device is Domain.PowerSupplyDevice)
                        {
                            // CRC is version-dependant on all devices
                            uint powerSupplyCRC = Utilities.Cryptography.CRC32.CalcCRC32ForObject(CreatePowerSupplyPackage(device as Domain.PowerSupplyDevice, powerSupplyVersion, string.Empty));
                            package.AddItem(CreatePowerSupplyPackage(device as Domain.PowerSupplyDevice, powerSupplyVersion, powerSupplyCRC.ToString()));
                        }
                        else if (device is Domain.DEModuleDevice)
                        {
                            // CRC is version-dependant on all devices
                            uint dEModuleCRC = Utilities.Cryptography.CRC32.CalcCRC32ForObject(CreateDEModulePackage(device as Domain.DEModuleDevice, deModuleVersion, string.Empty));
                            package.AddItem(CreateDEModulePackage(device as Domain.DEModuleDevice, deModuleVersion, dEModuleCRC.ToString()));
                        }
                        else if (device is Domain.SystemKeypadDevice)
                        {
                            // CRC is version-dependant on all devices
                            uint SysKeyPadCRC = Utilities.Cryptography.CRC32.CalcCRC32ForObject(CreateSystemKeypadPackage(device as Domain.SystemKeypadDevice, keypadVersion, string.Empty));
                            package.AddItem(CreateSystemKeypadPackage(device as Domain.SystemKeypadDevice, keypadVersion, SysKeyPadCRC.ToString()));
                        }
                        else if (device is Domain.ZalnoNexDevice)
                            package.AddItem(CreateZalnoNexPackage(device as Domain.ZalnoNexDevice, zalnoNexVersion));
                        else if (device is Domain.CALDELIOExtendedCoupler && (device as Domain.CALDELIOExtendedCoupler).ConnectedDeviceContainer is Domain.ICanArmArea)
                            package.AddItem(CreateDevicePackage(thisPanel, Domain.Device.DeviceTypes.System,
                                device.NameSentToPanel, device.SIID, device.SerialNumberPanelFormat, "0000", new DeviceInfo(device)));
                        else if (device is Domain.ILSNDevice)
                        {
                            // Covers any ILSN device not matched by an earlier branch in this
                            // chain. The package is built first so the extra items below can be
                            // added to it before it goes into the root.
                            ConfigPackage LDPkg = CreateDevicePackage(thisPanel, Domain.Device.DeviceTypes.System, device.NameSentToPanel, device.SIID, device.SerialNumberPanelFormat, "0000", new DeviceInfo(device));
                            //Add the new feedback values to this device
                            if ((device is Domain.FLM420RHVDevice) && ((Domain.ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Domain.PanelFirmwareVersionTypes.Version423 || !Domain.ValmemexSession.Connected)))
                            {
                                // The four feedback items are added only for FLM420RHV devices on
                                // Version423 or later, or offline. The timeouts are written with
                                // ToString and the feedback modes through their option helper.
                                LDPkg.AddItem(new VALMEMEXItem("Input1FeedbackTimeout", (device as Domain.FLM420RHVDevice).Input1FeedbackTimeout.ToString()));
                                LDPkg.AddItem(new VALMEMEXItem("Input2FeedbackTimeout", (device as Domain.FLM420RHVDevice).Input2FeedbackTimeout.ToString()));
                                LDPkg.AddItem(new VALMEMEXItem("Feedback1", Domain.FeedbackOptions.ConvertToConfigString((device as Domain.FLM420RHVDevice).Feedback1)));
                                LDPkg.AddItem(new VALMEMEXItem("Feedback2", Domain.FeedbackOptions.ConvertToConfigString((device as Domain.FLM420RHVDevice).Feedback2)));
                            }
                            // Only a non-null LED table list is tested, so even an empty list adds
                            // the ConnectedLEDTable item.
                            if (device is Domain.EMIL120Device && (device as Domain.EMIL120Device).ConnectedLEDTableList != null)
                                LDPkg.AddItem(new VALMEMEXItem("ConnectedLEDTable", "LEDTable"));
                            package.AddItem(LDPkg);
                        }
                        #endregion
                    }
                    else if (op == null && ks == null && pt == null)
                    {
                        // final condition to check; we don't have a program yet; we 
                        // do not know what a device is at this point, but we have a device
                        // To be legacy-friendly, we'll write it out as a DEModule

                        ConfigPackage tmpPkg = CreateDevicePackage(thisPanel, device);
                        // This fallback runs only for non-ported devices that produced no point,
                        // output or keyswitch package. A null result from CreateDevicePackage adds
                        // nothing.
                        if (tmpPkg != null)
                            package.AddItem(tmpPkg);
                    }
                }
            }
        }
    }
}
