/*
 * Writes a fixed Open Intrusion Interface configuration file to a given folder. WriteConfigFile
 * builds one OII package from constant settings plus the passed VALMEMEX version. It nests an
 * empty OII Event Receiver package inside, makes that package the root of a GS_Config_File, and
 * serializes it under the output path.
 */
using System;
using System.Reflection;
using System.IO;

using log4net;



using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static class OIIConfigManager
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);  
        /// <summary>
        /// Fixed file name that WriteConfigFile combines with the output path, so every write
        /// targets the same file in that folder.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                return "oii_cfg_001.xml";
            }
        }

        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath)
        {
        }

        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
            
        }

        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {


            #region Config_Packages
            GS_Config_File configFile = new GS_Config_File();
            // The third argument fills the package Version attribute through the three-string
            // ConfigPackage constructor; it is not a SIID.
            ConfigPackage oiiConfigPackage = new ConfigPackage("OII", "Open Intrusion Interface", "0.1.1");

            oiiConfigPackage.AddItem(new ConfigItem("Suspendable", "YES"));
            oiiConfigPackage.AddItem(new ConfigItem("Container_Max_Size", "1"));
            oiiConfigPackage.AddItem(new ConfigItem("Container_Depth", "100"));
            oiiConfigPackage.AddItem(new ConfigItem("Reboot_Required", "YES"));
            oiiConfigPackage.AddItem(new ConfigItem("Homogenous_Containers", "YES"));
            // Stored as a VALMEMEXItem rather than a ConfigItem, carrying the valmemexVersion
            // passed in.
            oiiConfigPackage.AddItem(new VALMEMEXItem("VALMEMEXCreatedByVersion", valmemexVersion.ToString()));
            
            // Added as a child item with no items of its own, so it serializes as a nested
            // Config_Package element.
            ConfigPackage oiiEventReceiverPackage = new ConfigPackage("OIIEventReceiver", "OII Event Receiver", "0.1.1");
            oiiConfigPackage.AddItem(oiiEventReceiverPackage);

            configFile.ConfigPackage = oiiConfigPackage;

            #endregion /Config_Packages

            XmlUtility.Serialize(configFile, Path.Combine(outputPath, OutputFile));
        }
    }
}
