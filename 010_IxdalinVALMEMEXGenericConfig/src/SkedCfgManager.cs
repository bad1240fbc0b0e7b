/*
 * Reads and writes a panel's schedule configuration file and computes a checksum of its content.
 * Reading deserializes the XML into a GS_Config_File, then passes each top-level ScheduledAction
 * package to ScheduledActionPackage.Deserialize, which adds the actions to the panel. Writing
 * builds a package tree in GenerateConfigFile from the panel's ScheduledActionList, the fixed
 * trigger packages and, depending on the session's firmware and connection, system parameter
 * packages. WriteConfigFile serializes that tree to disk, while CalcChecksum serializes the same
 * tree to memory, BZip2-compresses it and checksums the compressed bytes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions;
using log4net;
using Ixdalin.Utilities.Manifest;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    static public class SkedCfgManager
    {
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Both the read and the write overloads that take no file name use this name, so the
        /// default pair round-trips.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                return "schedule_cfg_001.xml";
            }
        }

        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath)
        {
            ReadConfigFile(thisPanel, outputPath, OutputFile);
        }

        /// <summary>
        /// A missing file is logged at info level and the method returns with the panel unchanged;
        /// every other exception propagates.
        /// </summary>
        static public void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath, string filename)
        {

            try
            {

                GS_Config_File configFile = (GS_Config_File)XmlUtility.Deserialize(typeof(GS_Config_File), System.IO.Path.Combine(outputPath, filename));
                Deserialize(configFile.ConfigPackage, thisPanel);
            }
            catch (System.IO.FileNotFoundException fnfEx)
            {
            	if (m_Logger.IsInfoEnabled)
            	{
					m_Logger.InfoFormat("File {0} not found: {1}", System.IO.Path.Combine(outputPath, filename), fnfEx.Message);
            	}
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Only ScheduledAction packages are read; other top-level packages, such as
        /// ScheduleSystemParameters, are not turned back into panel state.
        /// </summary>
        private static void Deserialize(ConfigPackage configPackage, MapSecurityPanel thisPanel)
        {
            foreach (Item item in configPackage.Items)
            {
                //Ignore the statistics data
                ConfigItem ci = item as ConfigItem;
                if (ci != null)
                {
					if (m_Logger.IsDebugEnabled)
					{
						m_Logger.DebugFormat("Skipping Item: {0}", ci.Item);
					}
                    continue;
                }
                ConfigPackage inner = item as ConfigPackage;
                if (inner != null)
                {
                    if (inner.Type == ScheduledActionPackage.PackageName)
                    {
                        ScheduledActionPackage.Deserialize(inner, thisPanel);
                    }
                }
            }
        }

        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputDirectory, Version valmemexVersion)
        {
            WriteConfigFile(thisPanel, outputDirectory, OutputFile, valmemexVersion);
        }

        private static GS_Config_File GenerateConfigFile(MapSecurityPanel thisPanel, Version valmemexVersion)
        {
            // Every generated package hangs off this header, and the caller's Version is written
            // into it as a string.
            ConfigPackage headerPackage = ConfigWriterHelper.HeaderPackage("Scheduled Action Package", "DP_1", "0.1.1", true, 50, 10, true, false, valmemexVersion.ToString());
            //Write the Schedulde actions
            int index = 1;
            foreach (ScheduledAction schedule in thisPanel.ScheduledActionList)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Adding scheduled action {0}", schedule.Name);
                }
                // The index starts at 1 and increases once per action in list order; for example,
                // with network identifier 5 and panel identifier 2, the third action gets the SIID
                // "5.2.Schedule.1.3".
                ScheduledActionPackage newScheduleActionPackage = new ScheduledActionPackage(schedule.Name, "0.1.1", string.Format("{0}.{1}.Schedule.1.{2}", thisPanel.SIIDNetworkIdentifier, thisPanel.SIIDPanelIdentifier, index++));
                headerPackage.AddItem(newScheduleActionPackage);

                ScheduledActionConfigurationPackage schduledActionCfgPackage = new ScheduledActionConfigurationPackage(schedule.Name, schedule.MayBeEditedAtKeypad, schedule.ProcessIfMissed);
                newScheduleActionPackage.AddPackage(schduledActionCfgPackage);

                // The qualification package is added before the schedule and action packages, and
                // AddItem order sets item order in the output; reading dispatches on Type, so the
                // reader does not depend on that order.
                QualificationPackage qualificationPackage = new QualificationPackage(schedule.Name);
                schduledActionCfgPackage.AddPackage(qualificationPackage);
                
                // The arming-state check is written only when enabled, while the special-days
                // package is written for every action.
                if (schedule.AreaArmConstraint.Enabled)
                {
                    qualificationPackage.AddPackage(new CheckArmingStatePackage(schedule.Name, schedule.AreaArmConstraint));
                }

                qualificationPackage.AddPackage(new SpecialDaysPackage(schedule.Name, schedule.HolidayUsage, schedule.HolidayListPP));
                
                // The "_Schedule" suffix keeps the schedule package name distinct from the action
                // name.
                schduledActionCfgPackage.AddPackage(new SchedulePackage(schedule.Name + "_Schedule", schedule.IsEnabled, schedule.TimeConstraint));
                
                //Write the Action packages
                foreach (Ixdalin.VALMEMEX.Domain.Action xmlai in schedule.ActionListPP)
                {
                    schduledActionCfgPackage.AddPackage(new ActionPackage(xmlai));
                }

                // The trigger packages are appended to every action's configuration package, and
                // ScheduledActionConfigurationPackage.Deserialize skips them on read.
                schduledActionCfgPackage.AddPackages(GenerateHardCodedPackages());
            }
            #region  Generate the ScheduleSystemParameters Config Package
            ConfigPackage skedSysParamPkg;
            // This test reads the session's current panel and connection state, not thisPanel;
            // when the session is disconnected, the parameters are written whatever the firmware
            // version.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version4_0 || !ValmemexSession.Connected)
            {
                skedSysParamPkg = new ConfigPackage("ScheduleSystemParameters", "Schedule System Wide Parameters", "0.1.1");
                // Each entry passes the same string as both its display index and its print index.
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("All Arm Using Exit Delay", "40013", "40013"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("All Arm Instant", "40014", "40014"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("Disarm All", "40015", "40015"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("Internal Program Enable", "40016", "40016"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("Internal Program Disable", "40017", "40017"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("Output On", "40018", "40018"));
                skedSysParamPkg.AddItem(SkedSystemActionTextPackage("Output Off", "40019", "40019"));
                headerPackage.AddItem(skedSysParamPkg);
            }
            #endregion
            
            GS_Config_File configFile = new GS_Config_File
            {
                ConfigPackage = headerPackage
            };
            return configFile;
        }

        /// <summary>
        /// Generate the Schedule Config file
        /// </summary>
        /// <param name="thisPanel">Panel Configuration object</param>
        /// <param name="outputDirectory">Output directory path</param>
        /// <param name="outputFileName">Output file name</param>
        /// <param name="valmemexVersion">Application version written to the header</param>
        static public void WriteConfigFile(MapSecurityPanel thisPanel, string outputDirectory, string outputFileName, Version valmemexVersion)
        {
            GS_Config_File configFile = GenerateConfigFile(thisPanel, valmemexVersion);
            // The file content is exactly the tree that CalcChecksum hashes, because both call
            // GenerateConfigFile.
            XmlUtility.Serialize(configFile, System.IO.Path.Combine(outputDirectory, outputFileName), true);
        }

        static public string CalcChecksum(MapSecurityPanel thisPanel, Version valmemexVersion)
        {
            // The checksum covers the BZip2-compressed XML, not the raw XML text.
            GS_Config_File configFile = GenerateConfigFile(thisPanel, valmemexVersion);

            System.IO.MemoryStream xmlStream = new System.IO.MemoryStream();
            XmlUtility.Serialize(configFile, xmlStream, true);

            //Compress
            xmlStream.Position = 0;
            System.IO.Stream outStream = new System.IO.MemoryStream();
            // Compress is called with isStreamOwner set to true, which closes both streams when it
            // finishes; the bytes are then taken from outStream's non-public _buffer and _length
            // fields, and only the first _length bytes of the buffer are valid data.
            ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(xmlStream, outStream, true, 9);

            //Copy to a mem stream, required to eliminate extra bytes.
            //Pull the hidden buffer out of compress stream
            byte[] bytes = (byte[])outStream.GetType().InvokeMember("_buffer",
               System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic |
               System.Reflection.BindingFlags.GetField, null, outStream, null);
            //Get the number of valid bytes from the compress stream
            int len = (int)outStream.GetType().InvokeMember("_length",
               System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic |
               System.Reflection.BindingFlags.GetField, null, outStream, null);
            //Build a new stream that you can actually read from
            xmlStream = new System.IO.MemoryStream(bytes, 0, len);
            //Read out the stream
            byte[] memData = new byte[xmlStream.Length];
            // The new stream wraps exactly len bytes, so one Read call fills memData with the
            // compressed data and nothing more.
            xmlStream.Read(memData, 0, memData.Length);
            xmlStream.Close();

            //Create the manifest entry for the file
            return Manifest.CalculateChecksum(new List<byte>(memData));
        }

        /// <summary>
        /// Method to generated the additional notification triggers needed in the block
        /// </summary>
        private static List<ConfigPackage> GenerateHardCodedPackages()
        {
            // A fresh list and fresh package objects are created on each call, so no two actions
            // share package instances.
            List<ConfigPackage> list = new List<ConfigPackage>();
            // This container's Type "NotificationTriggers" is one of the types that
            // ScheduledActionConfigurationPackage.Deserialize skips.
            ConfigPackage packageContainer = new ConfigPackage("NotificationTriggers", "Scheduled Action Triggers");
            list.Add(packageContainer);
            packageContainer.AddItem(new ScheduleNotificationTriggerPackage("ScheduleFailureResponse Notification", "T_FAILURE_IN_SCHEDULE_ACTION", "TM_STANDARD", "TYPE_SYSTEM", "Default"));
            packageContainer.AddItem(new ScheduleNotificationTriggerPackage("On Schedule Change Notification", "T_SCHEDULE_ACTION_CHANGED", "TM_STANDARD", "TYPE_SYSTEM", "Default"));
            packageContainer.AddItem(new ScheduleNotificationTriggerPackage("On Scheduled Executed Notification", "T_SCHEDULED_ACTION_EXECUTED", "TM_STANDARD", "TYPE_SYSTEM", "Default"));
            // Each response package name joins, with commas, the same four strings passed to one
            // of the trigger packages above, in the order scheme, type, trigger and mode.
            list.Add(new FixedScheduledActionTriggerResponsePackage(
                "Default,TYPE_SYSTEM,T_FAILURE_IN_SCHEDULE_ACTION,TM_STANDARD", 300, false, 21360));
            list.Add(new FixedScheduledActionTriggerResponsePackage(
                "Default,TYPE_SYSTEM,T_SCHEDULE_ACTION_CHANGED,TM_STANDARD", 200, false, 21370));
            list.Add(new FixedScheduledActionTriggerResponsePackage(
                "Default,TYPE_SYSTEM,T_SCHEDULED_ACTION_EXECUTED,TM_STANDARD", 500, true, 21350));
            return list;
        }

        /// <summary>
        /// Generates the skd action text entries for the block
        /// </summary>
        /// <param name="type">Item type name</param>
        /// <returns>Config package for the creation of action text</returns>
        public static ConfigPackage SkedSystemActionTextPackage(string type, string displayIndex, string printIndex)
        {
            // The type argument becomes the package Type, and "ActionTextIndex" becomes its name,
            // following the (type, name) constructor order used elsewhere in this file.
            ConfigPackage sysActionText = new ConfigPackage(type, "ActionTextIndex");
            // PrintIndex is added before DisplayIndex, even though the parameters come in the
            // opposite order.
            sysActionText.AddItem(new ConfigItem("PrintIndex", printIndex));
            sysActionText.AddItem(new ConfigItem("DisplayIndex", displayIndex));
            return sysActionText;
        }
    }
}
