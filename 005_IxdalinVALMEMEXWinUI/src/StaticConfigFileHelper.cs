/*
 * Resolves where the behavior profile and lpr configuration XML files are read from, and tests
 * whether those files exist. When the OverrideStaticConfigFilePath setting is on, both files come
 * from the configured StaticConfigFilePath directory. Otherwise a firmware-version chain on
 * ValmemexSession.CurrentPanel picks one of the SupportFiles folders beside the executable. The
 * folder paths are built once, when the class is first used, from Application.ExecutablePath. The
 * Exists helpers recompute the path on every call, so their answer follows the current session and
 * panel. DirectoryContainsRequiredFiles checks any given directory for the same two file names.
 */
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using MapPanelFirmwareVersion = Ixdalin.VALMEMEX.Domain.PanelFirmwareVersionTypes;

namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    /// <summary>
    /// Wrapper to handle file paths
    /// </summary>
    public static class StaticConfigFileHelper
    {
        /// <summary>
        /// Logger named after this class's type. It is used only for debug messages about which
        /// directory was chosen.
        /// </summary>
        private readonly static ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Base SupportFiles folder. BehaviorProfileFilePath uses it when there is no current
        /// panel, and both chains use it for firmware from V004 up to below V0050202.
        /// </summary>
        static readonly string m_DefaultDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFiles");
        /// <summary>
        /// Both chains fall through to this folder for firmware below V004. These fields, like the
        /// rest, are plain path strings; nothing here checks that the folders exist.
        /// </summary>
        static readonly string m_DefaultDirectoryMAP12 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP12");
        static readonly string m_DefaultDirectoryMAP131 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP131");
        static readonly string m_DefaultDirectoryMAP135 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP135");
        static readonly string m_DefaultDirectoryMAP136 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP136");
        static readonly string m_DefaultDirectoryMAP1365 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1365");
        static readonly string m_DefaultDirectoryMAP137 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP137");
        static readonly string m_DefaultDirectoryMAP1375 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1375");
        static readonly string m_DefaultDirectoryMAP1379 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1379");
        static readonly string m_DefaultDirectoryMAP139 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP139");
        static readonly string m_DefaultDirectoryMAP140 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP140");
        static readonly string m_DefaultDirectoryMAP141 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP141");
        static readonly string m_DefaultDirectoryMAP1415 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1415");
        static readonly string m_DefaultDirectoryMAP1416 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1416");
        static readonly string m_DefaultDirectoryMAP1417 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1417");
        static readonly string m_DefaultDirectoryMAP1420 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1420");
        /// <summary>
        /// From this field on, the field name drops the last digit of the folder name. This field
        /// points to SupportFilesForMAP1430, and the four below point to MAP1450, MAP1460, MAP1490
        /// and MAP1500.
        /// </summary>
        static readonly string m_DefaultDirectoryMAP143 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1430");        
        static readonly string m_DefaultDirectoryMAP145 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1450");
        static readonly string m_DefaultDirectoryMAP146 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1460");
        static readonly string m_DefaultDirectoryMAP149 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1490");
        static readonly string m_DefaultDirectoryMAP150 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SupportFilesForMAP1500");
        /// <summary>
        /// Returns the full path of behavior_profile_panel.xml without checking that the file
        /// exists. The override setting is tested first. Without it, the path follows the session's
        /// current panel and connection state, and the base folder is used when no panel is loaded.
        /// </summary>
        public static string BehaviorProfileFilePath()
        {
            // Every branch below assigns filePath, so this empty start value is never returned.
            String filePath = String.Empty;

            // When the override is on, neither the session nor the current panel is read, so this
            // branch works even before any panel is loaded. The configured directory is joined
            // with the file name exactly as it is stored in the settings.
            if (Properties.Settings.Default.OverrideStaticConfigFilePath)
            {
                // The IsDebugEnabled check skips formatting the message when debug logging is off.
                if (m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Using override directory: {0}", Properties.Settings.Default.StaticConfigFilePath);
                filePath = Path.Combine(Properties.Settings.Default.StaticConfigFilePath, "behavior_profile_panel.xml");
            }
            else
            {
                // The message always names the base SupportFiles folder, even when the chain below
                // picks a versioned folder.
                if (m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Using default directory: {0}", m_DefaultDirectory);

                // Worked example: a connected panel whose type equals V0121 fails every higher
                // test in the chain. It matches the V0121 branch and gets SupportFilesForMAP1375,
                // the same folder that V013 and V0111000 map to. A connected panel below V004
                // reaches the final else and gets SupportFilesForMAP12.
                if (ValmemexSession.CurrentPanel != null)
                {
                    // The chain is ordered newest firmware first and each test is ">=", so the
                    // first match is the highest threshold the panel reaches. A new version must
                    // be inserted above the first older threshold, or an older branch will catch
                    // it. Because every branch also accepts "!ValmemexSession.Connected", a
                    // disconnected session always lands on this first branch and gets the MAP1500
                    // folder. Several neighbouring thresholds map to the same folder, e.g. V33
                    // through V36 and above all resolve to SupportFilesForMAP1500.
                    if ( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V36_0X || !ValmemexSession.Connected)
                        filePath =Path.Combine(m_DefaultDirectoryMAP150, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V35_0X || !ValmemexSession.Connected)
                        filePath =Path.Combine(m_DefaultDirectoryMAP150, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V34_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP150, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V33_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP150, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V32_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP149, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V31_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP146, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V30_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP146, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V29_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP146, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V28_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP145, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V045_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP143, "behavior_profile_panel.xml"); //1430
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.UL_1076_V021_090_0X || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1420, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0211100 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1417, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0201099 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1416, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0191099 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1415, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0181099 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP141, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0171099 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP140, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0161299 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP139, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V015001099 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1379, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0141 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1379, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V013 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1375, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0121 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1375, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0111000 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1375, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V010 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP137, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0091005 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP1365, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V008910 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP136, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V00751 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP135, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0050202 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectoryMAP131, "behavior_profile_panel.xml");
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V004 || !ValmemexSession.Connected)
                        filePath = Path.Combine(m_DefaultDirectory, "behavior_profile_panel.xml");
                    else
                        filePath = Path.Combine(m_DefaultDirectoryMAP12, "behavior_profile_panel.xml");
                }
                else
                {
                    // With no current panel, the base SupportFiles folder is used whether or not
                    // the session is connected. By contrast, the chain above sends a disconnected
                    // session that has a panel to the MAP1500 folder.
                    filePath = Path.Combine(m_DefaultDirectory, "behavior_profile_panel.xml");
                }
            }

            // The result is a full file path; callers such as BehaviorProfileExists test it with
            // File.Exists.
            return filePath;
        }

        /// <summary>
        /// Returns the full path of the lpr configuration file. The folder is chosen just as
        /// BehaviorProfileFilePath chooses it: the same override test, then the same thresholds
        /// mapped to the same folders. So in one session both files come from one folder, except
        /// when no current panel is loaded. The panel argument must not be null, because its DE
        /// module list is read on every path, the override path included.
        /// </summary>
        public static string LprFilePath(MapSecurityPanel panel)
        {
            // filePath holds only a directory here. The file name is added once, at the end.
            String filePath = String.Empty;
            // The file name starts as lpr_cfg_001.xml and stays that value on every path through
            // this method.
            string xmlFileName = "lpr_cfg_001.xml";
           
            // With the override on, the firmware chain and CurrentPanel are skipped entirely. The
            // panel argument is still used further down.
            if (Properties.Settings.Default.OverrideStaticConfigFilePath)
            {
                if(m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Using override directory: {0}", Properties.Settings.Default.StaticConfigFilePath);
                // Only the configured directory is stored here. The final Path.Combine appends the
                // file name, so the override yields StaticConfigFilePath joined with
                // lpr_cfg_001.xml.
                filePath = Properties.Settings.Default.StaticConfigFilePath;
            }
            else
            {
                // As in BehaviorProfileFilePath, the message always names the base folder,
                // whatever the chain below selects.
                if(m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Using default directory: {0}", m_DefaultDirectory);


                // Unlike BehaviorProfileFilePath, CurrentPanel is not null-checked here, so a
                // missing current panel throws before the connection test is reached. Note that
                // the folder follows ValmemexSession.CurrentPanel, not the panel argument.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V36_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP150;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V35_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP150;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V34_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP150;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V33_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP150;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V32_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP149;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_3_V31_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP146;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V30_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP146;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V29_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP146;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.EN_50131_8_V28_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP145;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V045_0X || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP143; //1430
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.UL_1076_V021_090_0X || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1420;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0211100 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1417;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0201099 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1416;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0191099 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1415;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0181099 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP141;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0171099 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP140;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0161299 || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP139;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V015001099 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1379;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0141 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1379;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V013 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1375;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0121 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1375;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0111000 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1375;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V010 || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectoryMAP137;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0091005 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP1365;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V008910 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP136;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V00751 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP135;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V0050202 || !ValmemexSession.Connected)
                     filePath = m_DefaultDirectoryMAP131;
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= MapPanelFirmwareVersion.V004 || !ValmemexSession.Connected)
                    filePath = m_DefaultDirectory;
                else
                    filePath = m_DefaultDirectoryMAP12;
            }

            // Whether or not the panel has connected DE modules, the name assigned here equals the
            // default, so this count does not change the result. The list returned by
            // GetConnectedDEModuleList must not be null, since Count is read from it.
            if (panel.GetConnectedDEModuleList().Count > 0)
                xmlFileName = "lpr_cfg_001.xml";

            // Joins the folder chosen above with the file name. For example, a connected panel at
            // EN_50131_3_V32_0X gives SupportFilesForMAP1490 joined with lpr_cfg_001.xml.
            return Path.Combine(filePath, xmlFileName);
        }

        /// <summary>
        /// Returns the same fixed name for any module. The deModule argument is not read, so a null
        /// argument is accepted.
        /// </summary>
        public static string LprFileName(DEModuleDevice deModule)
        {
            return "lpr_cfg_001.xml";
        }

        /// <summary>
        /// The path is rebuilt on each call, so the answer reflects the override setting and
        /// session state at the time of the call. File.Exists returns false rather than throwing
        /// when the path is missing or cannot be accessed.
        /// </summary>
        public static bool BehaviorProfileExists()
        {
            return File.Exists(BehaviorProfileFilePath());
        }

        /// <summary>
        /// Outside override mode this reads ValmemexSession.CurrentPanel through LprFilePath, so it
        /// needs a current panel as well as a non-null panel argument.
        /// </summary>
        public static bool LprFileExists(MapSecurityPanel panel)
        {
            return File.Exists(LprFilePath(panel));
        }

        /// <summary>
        /// Tells whether the panel has power supplies connected; the send turns them off, so the
        /// reconnect afterwards waits for them (SendToPanelForm's PPP wait).
        /// </summary>
        public static bool PowerSupplyReplacementRequired(MapSecurityPanel panel)
        {
            // A single connected power supply is enough to return true. An empty list returns
            // false, and the list must not be null because Count is read from it.
            return panel.GetConnectedPowerSupplyList().Count > 0;
        }

        /// <summary>
        /// Returns true only when both behavior_profile_panel.xml and lpr_cfg_001.xml exist
        /// directly inside the given directory. The files are checked in that order, and the check
        /// stops at the first one missing.
        /// </summary>
        public static bool DirectoryContainsRequiredFiles(string directory)
        {
            // These names match the ones BehaviorProfileFilePath and LprFilePath append, so a
            // directory that passes this check can serve as the override directory for both files.
            List<string> fileNames = new List<string>();
            fileNames.Add("behavior_profile_panel.xml");
            fileNames.Add("lpr_cfg_001.xml");

            // retVal starts true, so the result would be true if the list were empty; with the two
            // fixed names it is always set by a real check.
            bool retVal = true;
            foreach (string file in fileNames)
            {
                // Each pass overwrites retVal, so the break on false is what keeps an earlier
                // missing file from being masked by a later file that exists.
                retVal = File.Exists(Path.Combine(directory, file));
                if (!retVal)
                    break;
            }

            // For example, if only lpr_cfg_001.xml is present, the first check fails, the loop
            // breaks, and false is returned without the second file being tested.
            return retVal;
        }

       

    }
}
