/*
 * Loads the logical-device XML file from an output folder into a GS_Config_File tree, either to
 * patch version entries or to read the file into a panel. The update methods walk the
 * ConfigPackage tree recursively, change matching items in place, delete the old file and
 * serialize the whole changed object back to the same path. ReadConfigFile resets the three static
 * fields before it starts its walk, then sets firmware and SIID flags on ConfigManager and the
 * current session panel. Because those fields are static, concurrent reads share them.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.ZalnoNexConfig;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Each constant is a ConfigPackage Type string as it appears in the XML;
        /// UpdateConfigPackage switches on the DEModule, SystemKeypad, PowerSupply and ZalnoNex
        /// values.
        /// </summary>
        private const string PanelDeviceType = "Panel";
        private const string OnboardDDIFDeviceType = "Onboard";
        private const string CANDDIFDeviceType = "PeripheralBus";
        private const string PointDeviceType = "Point";
        private const string GenericDeviceType = "GenericLogicalDevice";
        private const string OutputDeviceType = "Output";
        private const string PrinterDeviceType = "Printer";
        private const string BatteryDeviceType = "PSBattery";
        private const string CommunicatorDeviceType = "AT2000LD";
        private const string CommunicatorDeviceTypeForAT3000 = "AT3000LD";
        private const string DEModuleDeviceType = "DEModule";
        private const string SystemKeypadDeviceType = "SystemKeypad";//LOGICAL DEVICE NAME IN XML
        private const string PowerSupplyDeviceType = "PowerSupply";
        private const string ZalnoNexDeviceType = "ZalnoNex";
        private const string CALDELIOAuxPowerDeviceType = "CALDELIOAuxPower";
        private const string CALDELIOLoopDeviceType = "CALDELIOLoop";
        private const string CouplerDeviceType = "Coupler";
        private const string SmartkeyDeviceType = "SmartKey";
        private const string BlocklockDeviceType = "BlockLock";
        private const string CodedArmingDeviceType = "CodedArmingDevice";
        private const string GlassBreakDeviceType = "GlassBreakDevice";
        private const string BISDeviceType = "BISDevice";
        private const string KeyswitchDeviceType = "Keyswitch";
        private const string VirtualPointDeviceType = "PointVirtual";
        private const string VirtualOutputDeviceType = "OutputVirtual";
        private const string TransmissionPathDeviceType = "TransmissionLD";
        private const string SupervisedLDPathDeviceType = "UserSupervisionLD";

        /// <summary>
        /// Static state shared across the class; ReadConfigFile resets all three at the start of
        /// every call so nothing from an earlier read carries over.
        /// </summary>
        private static string m_LastOutputFunctionGroupIdentifier = null;
        private static string m_LastOutputFunctionName = null;
        private static ConfigPackage m_LastOutputFunctionForPostProcessing = null;
        /// <summary>
        /// Fixed file name that every public method joins to its outputPath, so reads and writes
        /// always target the same file inside that folder.
        /// </summary>
        public static string OutputFile { get { return "ld_all_cfg_001.xml"; } }

        /// <summary>
        /// The file must already exist and deserialize. DEModule, keypad and power-supply versions
        /// are split into three parts, while the ZalnoNex version is stored whole in a single
        /// Value.
        /// </summary>
        public static void UpdateConfigFle(string outputPath, string deModuleVersion, string keypadVersion, string powerSupplyVersion, string zalnoNexVersion)
        {
            string xmlFile = Path.Combine(outputPath, OutputFile);

            GS_Config_File xmlData = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), xmlFile);

            UpdateConfigPackage(xmlData.ConfigPackage, deModuleVersion, keypadVersion, powerSupplyVersion, zalnoNexVersion);

            // Clearing the read-only flag before deleting lets the rewrite go ahead on a protected
            // file; any exception is swallowed, so a failed delete does not stop the write attempt
            // below.
            try
            {
                FileInfo fi = new FileInfo(xmlFile);
                fi.IsReadOnly = false;
                fi.Delete();
            }
            catch
            {
                //do nothing
            }

            // Writes the entire tree back, including packages that were not changed.
            XmlUtility.Serialize(xmlData, xmlFile);

        }

        /// <summary>
        /// Follows the same load, patch, delete and save cycle as UpdateConfigFle, but changes only
        /// the LSNGWDLLVersion entry.
        /// </summary>
        public static void UpdateLDWithLSNGWDLLVersion(string outputPath, LSNGWFirmwareVersionTypes VALMEMEXVersion)
        {
            string xmlFile = Path.Combine(outputPath, OutputFile);

            GS_Config_File xmlData = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), xmlFile);

            UpdateLSNGWDLLVersionVALMEMEXItem(xmlData.ConfigPackage, VALMEMEXVersion);
            try
            {
                FileInfo fi = new FileInfo(xmlFile);
                fi.IsReadOnly = false;
                fi.Delete();
            }
            catch
            {
                //do nothing
            }

            XmlUtility.Serialize(xmlData, xmlFile);
        }

        /// <summary>
        /// Depth-first search through the tree. In a "LogicalDevices" package, the first
        /// VALMEMEXItem named LSNGWDLLVersion is set and the method returns, which skips that
        /// package's children. The return ends only the current level, so sibling packages higher
        /// up are still visited and every such package is updated.
        /// </summary>
        private static void UpdateLSNGWDLLVersionVALMEMEXItem(ConfigPackage configPackage, LSNGWFirmwareVersionTypes VALMEMEXVersion)
        {
            switch (configPackage.Type)
            {
                case "LogicalDevices":
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is VALMEMEXItem)
                        {
                            if ((item as VALMEMEXItem).Item == "LSNGWDLLVersion")
                            {
                                (item as VALMEMEXItem).Value = LSNGWFirmwareVersionOptions.ConvertToString(VALMEMEXVersion);
                                return;
                            }
                        }
                    }
                    break;
            }
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigPackage)
                    UpdateLSNGWDLLVersionVALMEMEXItem(item as ConfigPackage, VALMEMEXVersion);
            }

        }


        /// <summary>
        /// Handles the current package by its Type, then always recurses into every child
        /// ConfigPackage whatever its type, so matching devices are updated at any depth and in any
        /// number.
        /// </summary>
        private static void UpdateConfigPackage(ConfigPackage configPackage, string deModuleVersion, string keypadVersion, string powerSupplyVersion, string zalnoNexVersion)
        {
            switch (configPackage.Type)
            {
                case DEModuleDeviceType:
                    UpdateFirmwareVersion(configPackage, deModuleVersion);
                    break;
                case SystemKeypadDeviceType:
                    UpdateFirmwareVersion(configPackage, keypadVersion);
                    break;
                case PowerSupplyDeviceType:
                    UpdateFirmwareVersion(configPackage, powerSupplyVersion);
                    break;
                case ZalnoNexDeviceType:
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            if ((item as ConfigItem).Item == "Firmware Version")
                            {
                                (item as ConfigItem).Value = zalnoNexVersion;
                                // This break leaves only the foreach, so just the first "Firmware
                                // Version" item is set; the switch's own break follows it.
                                break;
                            }
                        }
                    }
                    break;
            }
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigPackage)
                    UpdateConfigPackage(item as ConfigPackage, deModuleVersion, keypadVersion, powerSupplyVersion, zalnoNexVersion);
            }

        }

        /// <summary>
        /// Only the first ConfigItem named "Firmware Version" is changed, and its Value,
        /// SecondValue and ThirdValue hold the major, minor and revision parts.
        /// </summary>
        private static void UpdateFirmwareVersion(ConfigPackage configPackage, string firmwareVersion)
        {
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    if ((item as ConfigItem).Item == "Firmware Version")
                    {
                        // The parts start at "0" and are passed by ref, so any part ParseVersion
                        // does not assign is written out as "0".
                        string major = "0";
                        string minor = "0";
                        string rev = "0";
                        ParseVersion(firmwareVersion, ref major, ref minor, ref rev);
                        (item as ConfigItem).Value = major;
                        (item as ConfigItem).SecondValue = minor;
                        (item as ConfigItem).ThirdValue = rev;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The root package is read with a null parent, and postProcessingPackage is handed down
        /// through the walk. The firmware version and SIID flag are set only after the whole tree
        /// has been read.
        /// </summary>
        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath, ConfigPackage postProcessingPackage)
        {
            m_LastOutputFunctionGroupIdentifier = String.Empty;
            m_LastOutputFunctionName = String.Empty;
            m_LastOutputFunctionForPostProcessing = new ConfigPackage();

            string xmlFile = Path.Combine(outputPath, OutputFile);

            GS_Config_File xmlData = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), xmlFile);

            ReadConfigPackage(thisPanel, null, xmlData.ConfigPackage, postProcessingPackage);

            // Starts at LSNGWFirmwareVersionTypes.Count and is replaced only when the root has an
            // LSNGWDLLVersion item; the lookup runs twice, once to test presence and once to read.
            ConfigManager.CaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.Count;
            if (xmlData.ConfigPackage.GetConfigItem("LSNGWDLLVersion") != null)
                ConfigManager.CaldelioFirmwareVersion = LSNGWFirmwareVersionOptions.ConvertFromString(xmlData.ConfigPackage.GetConfigItem("LSNGWDLLVersion").Value);
            // Reset to false first, so a file without the IsConstantSIIDSupported entry leaves the
            // panel flag off rather than keeping a value from an earlier load.
            Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.IsConstantSIIDSupported = false;
            // Presence is checked with GetVALMEMEXItem but the value is read with GetConfigItem, so
            // both lookups must find the same entry for this line to work.
            if (xmlData.ConfigPackage.GetVALMEMEXItem("IsConstantSIIDSupported") != null)
                Ixdalin.VALMEMEX.Domain.ValmemexSession.CurrentPanel.IsConstantSIIDSupported = ConfigManager.IsTrue(xmlData.ConfigPackage.GetConfigItem("IsConstantSIIDSupported").Value);
        }
    }
}
