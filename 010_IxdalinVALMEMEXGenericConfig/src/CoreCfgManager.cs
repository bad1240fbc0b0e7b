/*
 * Builds one fixed startup configuration as a tree of packages and writes it as XML to a file in a
 * caller-given directory. WriteConfigFile creates a header package and adds four child packages: a
 * trigger response map with one trigger, a component coordinator with five timing items, and two
 * packages with no items. It then wraps the tree in GS_Config_File and passes it to
 * XmlUtility.Serialize. OutputFile supplies the file name.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.XML;
using System;
using System.IO;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    // Manages core_cfg_001.xml

    public static class CoreCfgManager

    {
        /// <summary>
        /// WriteConfigFile writes to this same name, so the written file is always at outputPath
        /// combined with it.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                return "core_cfg_001.xml";
            }
        }

        /// <summary>
        /// Writes one fixed package; only valmemexVersion and outputPath vary the output, thisPanel is
        /// not read here.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
            // The panel-side package version "0.1.1" differs from valmemexVersion, which only tags the
            // export tool.
            ConfigPackage p = ConfigWriterHelper.HeaderPackage("Startup Manager Package", "SUP_1", "0.1.1", false, 100, 10, false, true, valmemexVersion.ToString());

            // 0x00: Trigger Response Map
            ConfigPackage triggerResponseMap = new ConfigPackage("TriggerResponseMap", "Trigger Response Map", "0.1.1");
            triggerResponseMap.AddItem(ConfigWriterHelper.DetectableTriggerPackage("T_INVALID_CONFIG_DOWNLOADED", "TM_STANDARD", "TYPE_SYSTEM", "Standard", "21480", "21480"));
            p.AddItem(triggerResponseMap);

            // 0x01: Component Coordinator
            ConfigPackage componentCoordinator = new ConfigPackage("ComponentCoordinator", "Component Coordinator", "0.1.1");
            // Each value goes in as text; ConfigItem receives the strings exactly as written here.
            componentCoordinator.AddItem(new ConfigItem("QueryPeriod", "300"));
            componentCoordinator.AddItem(new ConfigItem("QueryInterval", "10"));
            componentCoordinator.AddItem(new ConfigItem("SuspendDuration", "300"));
            componentCoordinator.AddItem(new ConfigItem("PresenceCheckMisses", "2"));
            componentCoordinator.AddItem(new ConfigItem("PauseBeforeRestart", "15"));
            p.AddItem(componentCoordinator);

            // 0x02: Startup Manager
            ConfigPackage startupManager = new ConfigPackage("StartupManager", "Startup Manager", "0.1.1");
            // No items are set on this package or on the Config Manager package below.
            p.AddItem(startupManager);

            // 0x03: Config Manager
            ConfigPackage configManager = new ConfigPackage("Configuration", "Config Manager", "0.1.1");
            p.AddItem(configManager);


            GS_Config_File thisFile = new GS_Config_File();
            thisFile.ConfigPackage = p;
            // Serialize runs only after every child package has been added to p. Path.Combine
            // throws ArgumentNullException if outputPath is null.
            XmlUtility.Serialize(thisFile, System.IO.Path.Combine(outputPath, OutputFile));
        }

    }
}
