/*
 * Writes a panel's configuration out as a set of config files, reads such a set back into the
 * panel model, and derives a checksum from a written set. WriteConfigFiles checks its inputs and
 * copies the firmware images. It then turns each gateway's config into XML and then into binary
 * through a dynamically loaded conversion library, and calls the per-file managers in a fixed
 * order. ReadConfigFiles runs the matching readers, then resolves references between devices,
 * areas and receivers once every device exists. The static CaldelioFirmwareVersion set by a write
 * picks the library a later read loads, and CalcChecksum writes into a temporary folder,
 * compresses and manifests it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.Utilities.IO;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.XML;
using ICSharpCode.SharpZipLib.BZip2;
using Ixdalin.Utilities.Manifest;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Holds methods for writing and reading config files.  This class is used by all
    /// parties that must create and read individual config files in order to prepare for panel programming,
    /// to read config files after reading a panel, or to read and write config files when working with AMS
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Signature for handlers told that one gateway's XML-to-binary conversion failed; the
        /// sender is this ConfigManager and ex is the exception the converter threw.
        /// </summary>
        public delegate void CaldelioConvertToBinErrorHandler(object sender, Exception ex);

        /// <summary>
        /// Raised once for each gateway whose binary conversion throws during WriteConfigFiles. The
        /// write goes on with the next device and the remaining files either way.
        /// </summary>
        public event CaldelioConvertToBinErrorHandler CaldelioConvertToBinError;

        /// <summary>
        /// Signature for handlers told that one gateway's binary-to-XML conversion failed while
        /// reading; the sender is this ConfigManager and ex is the converter's exception.
        /// </summary>
        public delegate void CaldelioConvertToXmlErrorHandler(object sender, Exception ex);

        /// <summary>
        /// Raised once for each gateway whose binary config could not be turned into XML during
        /// ReadConfigFiles, after any partial XML file has been deleted.
        /// </summary>
        public event CaldelioConvertToXmlErrorHandler CaldelioConvertToXmlError;
        /// <summary>
        /// Logger for this class; used below for Internal Program index problems and for failures
        /// while deleting the checksum temp folder.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private const int DefaultKeypadSpekarOutputFunctionCount = 24;
        private const int DefaultYellowLedOutputFunctionCount = 4;
        private const int DefaultRedLedOutputFunctionCount = 6;

        /// <summary>
        /// Process-wide values applied to the BIS device near the end of every ReadConfigFiles.
        /// This class only reads these four fields, so whatever fills them must do so before a read
        /// reaches its BIS step.
        /// </summary>
        public static bool PanelWideLDForBIS = false;
        /// <summary>
        /// Zero means the BIS device keeps its own reporting number; any other value overwrites it.
        /// </summary>
        public static int DeviceReportingNumberForBIS = 0;
        /// <summary>
        /// Used as the BIS device name only while BISNameSendRecAllowed is true; otherwise the
        /// device name read from config stays.
        /// </summary>
        public static string OnboardDDIFBISDeviceName = string.Empty;
        public static bool BISNameSendRecAllowed = false;

        /// <summary>
        /// Convenience overload that passes preserveZalnoNexXml as false, so each gateway's
        /// intermediate XML file is deleted after its binary conversion.
        /// </summary>
        public void WriteConfigFiles(MapSecurityPanel thisPanel, string outputPath, string behaviorProfilePath, string lprFilePath, string deModuleFileName, string keypadFileName, string powerSupplyFileName, string zalnoNexFileName, Version valmemexVersion)
        {
            WriteConfigFiles(thisPanel, outputPath, behaviorProfilePath, lprFilePath, deModuleFileName, keypadFileName, powerSupplyFileName, zalnoNexFileName, false, valmemexVersion);
        }

        /// <summary>
        /// Gateway library version chosen by the most recent WriteConfigFiles (CalcChecksum also
        /// calls it). Being static, it is shared by all ConfigManager instances, and
        /// ReadConfigFiles loads the library for whatever value it holds; before any write in the
        /// process it is None.
        /// </summary>
        public static LSNGWFirmwareVersionTypes CaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.None;
        /// <summary>
        /// Picks which CALDELIO gateway conversion library to load. Panels of unspecified firmware, or
        /// any panel while offline, get AllVersions. Otherwise the highest connected gateway
        /// version is used, clamped as below.
        /// </summary>
        private LSNGWFirmwareVersionTypes FindLSNGWDllVersion(MapSecurityPanel thisPanel)
        {
            // Unknown panel versions == latest version of software / Non-header recovery
            if (thisPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.UnspecifiedV00 ||
                ValmemexSession.Connected == false)
            {
                // Offline, or with a panel of unspecified firmware, the library that handles every
                // gateway version is used and the gateway scan below is skipped.
                return LSNGWFirmwareVersionTypes.AllVersions;
            }

            // Panels before 201.00 do ont have Gateways
            if (thisPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3)
                return LSNGWFirmwareVersionTypes.LSNGW100;

            // For versions after 201.00, but before MAP V10.0
            // Use the gateway Dll for 100.00
            LSNGWFirmwareVersionTypes panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW100;
            if (thisPanel.PanelFirmwareVersionType <= PanelFirmwareVersionTypes.V10_0)
			{
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW100;
			}
            // For MAP 10.0
            // Use the gateway Dll for 200.00
            else if (thisPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.V10_1)
			{
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW200;
			}
            // For MAP V10.2 thru MAP 10.8
            // Use the gateway Dll for 300.00
            else if (thisPanel.PanelFirmwareVersionType > PanelFirmwareVersionTypes.V10_1 && thisPanel.PanelFirmwareVersionType <= PanelFirmwareVersionTypes.V10_9)
			{
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW300;
			}
            // For MAP V11.2 and MAP V11.3
            // Use the gateway Dll for 400.00
            else if (thisPanel.PanelFirmwareVersionType > PanelFirmwareVersionTypes.V10_9 && thisPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V11_2)
			{
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW400;
			}
            // For MAP V11.2 and later.
            // Use the gateway Dll for latest
            else if (thisPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V11_2 && thisPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V12_0)
            {
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW500;
            }
            // For MAP V12.0 or later.
            // Use the gateway Dll for latest
            else
            {
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW600;
            }

            // Cache the panel's highest CALDELIO GW version 
            // Over all the CALDELIO GW's
            LSNGWFirmwareVersionTypes chosenConfigVersion = LSNGWFirmwareVersionTypes.LSNGW100;
            // Scan of connected gateways: starts at LSNGW100 and keeps the version that compares
            // highest, except that any gateway at or above AllVersions ends the scan at once with
            // AllVersions. With no connected gateways the result stays LSNGW100.
            foreach (Device gwDevice in thisPanel.GetConnectedZalnoNexList())
            {
                // The cast expects GetConnectedZalnoNexList to hold only ZalnoNexDevice objects;
                // any other device type would throw InvalidCastException here.
                ZalnoNexDevice gw = (ZalnoNexDevice)gwDevice;
                if (gw.LSNGWFirmwareVersionType >= LSNGWFirmwareVersionTypes.AllVersions)
                {
                    chosenConfigVersion = LSNGWFirmwareVersionTypes.AllVersions;
                    break;
                }
                if (gw.LSNGWFirmwareVersionType > chosenConfigVersion)
                {
                    chosenConfigVersion = gw.LSNGWFirmwareVersionType;
                }
            }

            panelCaldelioFirmwareVersion = chosenConfigVersion;
            // A scan result below LSNGW300 is lowered to LSNGW100, so a panel whose highest
            // gateway is LSNGW200 is configured with the 100 library. AllVersions and results at
            // LSNGW300 or above pass through unchanged.
            if (panelCaldelioFirmwareVersion < LSNGWFirmwareVersionTypes.LSNGW300)
            {
                // Due to bug in panel #13247
                // Before MAP V10.2 the panel can only understand Gateway configurations 
                // of 100.01 
                panelCaldelioFirmwareVersion = LSNGWFirmwareVersionTypes.LSNGW100;
            }

            return panelCaldelioFirmwareVersion;
        }

        /// <summary>
        /// Writes the full set of config files for thisPanel into outputPath. Order matters: SIIDs
        /// are stamped with the panel's network and panel numbers before any device config is
        /// built, firmware files are copied first so their versions can go into the LD file, and
        /// the gateway library is chosen and loaded before the gateway loop. A missing behavior
        /// profile, or an LPR path that is given but absent, throws FileNotFoundException before
        /// any file is written.
        /// </summary>
        public void WriteConfigFiles(MapSecurityPanel thisPanel, string outputPath, string behaviorProfilePath, string lprFilePath, string deModuleFileName, string keypadFileName, string powerSupplyFileName, string zalnoNexFileName, bool preserveZalnoNexXml, Version valmemexVersion)
        {
            //------------------------------------------------------------//
            // Validate the input filenames
            //------------------------------------------------------------//

            // Behavior Profile Path are required fields
            if (!File.Exists(behaviorProfilePath))
                throw new FileNotFoundException("Missing Behavior Profile File", behaviorProfilePath);

            // LPR File is optional
            if (!string.IsNullOrEmpty(lprFilePath))
            {
                // A null or empty lprFilePath skips LPR handling entirely; a non-empty path must
                // name an existing file.
                if (!File.Exists(lprFilePath))
                    throw new FileNotFoundException("Missing LPR File", lprFilePath);

                // From V10_1 firmware, or whenever VALMEMEX is offline, the LPR file is rewritten
                // through LPRCfgManager. Older connected panels get the file copied unchanged
                // under its own name, overwriting any existing copy.
                if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V10_1 || ValmemexSession.Connected == false)
                {
                    LPRCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion, lprFilePath);
                }
                else
                {
                    File.Copy(lprFilePath, Path.Combine(outputPath, Path.GetFileName(lprFilePath)), true);
                }
            }

            //------------------------------------------------------------//
            // Initialize the SIID's with the panel's network and panel ID's
            //------------------------------------------------------------//
            foreach (DeviceSIID deviceSIID in ConfigConstants.SIIDList)
            {
                // ConfigConstants.SIIDList is shared static state, so these numbers stay on the
                // list after this call and are seen by every later user of it.
                deviceSIID.NetworkNumber = thisPanel.SIIDNetworkIdentifier;
                deviceSIID.PanelNumber = thisPanel.SIIDPanelIdentifier;
            }

            //------------------------------------------------------------//
            // Format the firmware file names
            //------------------------------------------------------------//
            string deModuleFileVersion = CopyFirmwareFile(deModuleFileName, outputPath);
            // Each CopyFirmwareFile call returns the version taken from the file name, or 0.0.0
            // when the name is empty or the copy fails; the four results are handed to
            // LDCfgManager further down.
            string keypadFileVersion = CopyFirmwareFile(keypadFileName, outputPath);
            string powerSupplyFileVersion = CopyFirmwareFile(powerSupplyFileName, outputPath);
            string zalnoNexFileVersion = CopyFirmwareFile(zalnoNexFileName, outputPath);

            //------------------------------------------------------------//
            // Generate the config file for each of the connected devices
            //------------------------------------------------------------//

            CaldelioFirmwareVersion = FindLSNGWDllVersion(thisPanel);

            // The library must be loaded for the chosen version before CreateConfig, the CRC and
            // ConvertToBin run in the loop below; ReadConfigFiles loads the same stored version
            // with false in place of this true.
            ZalnoNexConfigConverter.LoadCaldelioDllDynamically(CaldelioFirmwareVersion, true);

            // Only gateway devices get a config inside this loop; every other connected device is
            // covered by the manager calls after it.
            foreach (Device device in thisPanel.GetConnectedDeviceList())
            {
                if (device is ZalnoNexDevice)
                {
                    ZalnoNexDevice gwDevice = device as ZalnoNexDevice;

                    // Add Identifiers - before CRCing...
                    gwDevice.GenerateAllDeviceIdentifiers();

                    // Identifiers were generated just above, before the config object is built, so
                    // they are part of what the CRC covers.
                    ZalnoNex config = ZalnoNexMapper.CreateConfig(device as ZalnoNexDevice, thisPanel);

                    // Calculate CRC value for config id
                    // Note - ZalnoNexConfig objects are not serializable.
                    // If Serialize() is called before Write, CRC values will be incorrect!

                    UInt32 crcValue = CRC32.CalcCRC32ForObject(config);

                    // The CRC in decimal becomes the gateway's ConfigurationVersion. It names the
                    // XML file here, and ReadConfigFiles later looks for
                    // Gateway_Config-<ConfigurationVersion>.bin, so an unchanged config keeps the
                    // same file name.
                    gwDevice.ConfigurationVersion = crcValue.ToString();

                    // Create config filename (gateway itself appends ".bin")                    
                    string gwFileName = Path.Combine(outputPath,
                        string.Format("Gateway_Config-{0}.xml", gwDevice.ConfigurationVersion));

                    // Gateway libraries older than LSNGW500 get XML without the useTamperSwitch
                    // member of PhysicalLayerEMIL120, which is hidden through an XmlIgnore
                    // override; from LSNGW500 on, default serialization writes every member.
                    if (CaldelioFirmwareVersion < LSNGWFirmwareVersionTypes.LSNGW500)
                    {
                        XmlAttributeOverrides overrides = new XmlAttributeOverrides();
                        XmlAttributes attribs = new XmlAttributes();
                        attribs.XmlIgnore = true;
                        overrides.Add(typeof(PhysicalLayerEMIL120), "useTamperSwitch", attribs);

                        // Write the Config to the Config Path
                        XmlUtility.Serialize(config, gwFileName, overrides);
                    }
                    else
                    {
                        // Write the Config to the Config Path
                        XmlUtility.Serialize(config, gwFileName);
                    }

                    // Call the CALDELIO Gateway DLL to convert the input (config.xml) file 
                    // to an output (config.bin) file in the same directory.

                    // Build-time exception suppressions:
                    //   CA1031-Ignore no exceptions
                    try
                    {
                        // A failed conversion is reported through CaldelioConvertToBinError and does
                        // not stop the remaining devices or files. When nobody subscribes, the
                        // failure is silently dropped.
                        ZalnoNexConfigConverter.ConvertToBin(gwFileName);
                    }
                    catch (Exception ex)
                    {
                        if (CaldelioConvertToBinError != null)
                            CaldelioConvertToBinError(this, ex);
                    }

                    // Remove XML config files
                    if (!preserveZalnoNexXml)
                        File.Delete(gwFileName);
				}
			}

            // The remaining managers each write their own file in this fixed order after the
            // gateway loop; LD receives the four firmware versions copied at the top.
            PanelCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            MHFCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            CoreCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            LDCfgManager.WriteConfigFile(thisPanel, outputPath, deModuleFileVersion, keypadFileVersion, powerSupplyFileVersion, zalnoNexFileVersion, valmemexVersion);
            AreaCfgManager.WriteConfigFile(thisPanel, outputPath, behaviorProfilePath, valmemexVersion);
            ValmemexCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            // Compact and OII files are written only while connected to a panel at V10_9 or later
            // with EnableOII set; an offline write never includes them.
            if (ValmemexSession.Connected && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V10_9 && thisPanel.EnableOII == true)
            {
                CompactConfigManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion, false);
            }
            // Same condition as the compact file above, so the two files are always written
            // together or not at all.
            if (ValmemexSession.Connected && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V10_9 && thisPanel.EnableOII == true)
            {
                OIIConfigManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            }

            //If there is a schedule that has an action or a specific date, we need to write out the files SKED.xxx and SKED.yyy.xml
            if (thisPanel.ScheduledActionListPP.Count > 0)
            {
                // SKED files are produced only when the panel has at least one scheduled action;
                // with an empty list nothing SKED-related is written.
                SkedCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            }

			//------------------------------------------------------------//
			// Write the Keypad Logo
			//------------------------------------------------------------//
			if (ValmemexSession.Connected && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.V12_0)
			{
				// The keypad logo file needs a connected panel at V12_0 or later.
				KeypadLogoConfigManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
			}
        }

        /// <summary>
        /// Writes the user config always, and compact and OII files only when EnableOII is set.
        /// Unlike WriteConfigFiles, there is no connection or firmware check here.
        /// </summary>
        public void WriteConfigFilesForOII(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
            UserCfgManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);

            if (thisPanel.EnableOII == true)
            {
                CompactConfigManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion, false);
                OIIConfigManager.WriteConfigFile(thisPanel, outputPath, valmemexVersion);
            }
        }

        /// <summary>
        /// Copies the four firmware files into configPath and updates the LD config already there
        /// with their versions, without writing any other config file.
        /// </summary>
        public static void WriteFirmwareFiles(string configPath, string deModuleFileName, string keypadFileName, string powerSupplyFileName, string zalnoNexFileName)
        {
            //------------------------------------------------------------//
            // Format the firmware file names
            //------------------------------------------------------------//

            string deModuleFileVersion = CopyFirmwareFile(deModuleFileName, configPath);
            string keypadFileVersion = CopyFirmwareFile(keypadFileName, configPath);            
            string powerSupplyFileVersion = CopyFirmwareFile(powerSupplyFileName, configPath);
            string zalnoNexFileVersion = CopyFirmwareFile(zalnoNexFileName, configPath);
            
            //------------------------------------------------------------//
            // Write the firmware to the appropriate format            
            //------------------------------------------------------------//
            LDCfgManager.UpdateConfigFle(configPath, deModuleFileVersion, keypadFileVersion, powerSupplyFileVersion, zalnoNexFileVersion);
        }

        /// <summary>
        /// Copies one firmware image into outputPath and returns the version part of its name.
        /// Example: KPD-1.2.3.bin splits on '-' into KPD and 1.2.3.bin, every KPD-*.bin and
        /// KPD-*.bin.bz2 in outputPath is deleted, the file is copied in, and 1.2.3 is returned. An
        /// empty name, a missing file or any exception gives 0.0.0, even if some deletes or the
        /// copy already happened.
        /// </summary>
        private static string CopyFirmwareFile(string fileName, string outputPath)
        {
            string fileVersion = "0.0.0";

            if (! string.IsNullOrEmpty(fileName))
            {
                // Build-time exception suppressions:
                //   CA1031-Ignore no exceptions
                try
                {
                    FileInfo deModuleFileInfo = new FileInfo(fileName);
                    if (deModuleFileInfo.Exists == true)
                    {
                        // Only the part before the first hyphen selects the files to delete, and
                        // only the part after the last hyphen yields the version; for A-B-2.0.bin
                        // those are A and 2.0.
                        string[] splitFileName = deModuleFileInfo.Name.Split(new char[] { '-' });

                        // Don't bother checking which file is already in the panel.
                        // The panel's offline config already contains two copies of each firmware file. 
                        // (For some odd reason, they have two different file names)
                        // So far there's been nothing to gain in trying to reduce the number
                        // of firmware files downloaded, only risk of error. So just clean out
                        // old files before downloading fresh ones.

                        // Remove uncompressed file
                        FileInfo[] listOfUncompFiles = new DirectoryInfo(outputPath).GetFiles(string.Format("{0}-*.bin", splitFileName[0]));
                        // Read-only is cleared before each delete because FileInfo.Delete fails on
                        // read-only files.
                        foreach (FileInfo file in listOfUncompFiles)
                        {
                            file.IsReadOnly = false;	// This will give a false return value in old UNIX platforms and always false in .NetCF 
                            file.Delete();
                        }

                        // Remove compressed file
                        FileInfo[] listOfCompFiles = new DirectoryInfo(outputPath).GetFiles(string.Format("{0}-*.bin.bz2", splitFileName[0]));
                        foreach (FileInfo file in listOfCompFiles)
                        {
                            file.IsReadOnly = false;	// This will give a false return value in old UNIX platforms and always false in .NetCF 
                            file.Delete();
                        }

                        // Copy fresh file
                        deModuleFileInfo.CopyTo(Path.Combine(outputPath, deModuleFileInfo.Name), true);

                        // The search for .bin ignores case, so .BIN also works. When the last
                        // segment has no .bin, the index is -1, Substring throws, and the empty
                        // catch leaves the result at 0.0.0 although the file has already been
                        // copied.
                        int hyphenIndex = splitFileName[splitFileName.Length - 1].LastIndexOf(".bin", StringComparison.InvariantCultureIgnoreCase);
                        fileVersion = splitFileName[splitFileName.Length - 1].Substring(0, hyphenIndex);
                    }
                }
                catch
                {
                }
            }

            return fileVersion;
        }

        /// <summary>
        /// Reads the config files
        /// </summary>
        /// <param name="thisPanel"></param>
        /// <param name="configPath"></param>
        public void ReadConfigFiles(MapSecurityPanel thisPanel, string configPath)
        {
            // Also reads skeds; callers that already read encrypted skeds separately use the
            // three-argument overload with false.
            ReadConfigFiles(thisPanel, configPath, true);
        }

        /// <summary>
        /// Reads the config files and optionally reads skeds
        /// </summary>
        /// <param name="thisPanel">MAP panel being read</param>
        /// <param name="configPath">Path where config files are located</param>
        /// <param name="readSkeds">Whether skeds should be read - 
        /// used when config is synchronized - skeds are encrypted and read separately before this method is called.</param>
        public void ReadConfigFiles(MapSecurityPanel thisPanel, string configPath, bool readSkeds)
        {
            // Declare the config package that is the root of the ld.xml file            
            ConfigPackage packageLD = new ConfigPackage();
            // packagePanel and packageLPR only collect raw items from the panel and LPR readers;
            // they are applied near the end, once the modem and Ethernet devices exist and the IP
            // receivers are loaded.
            ConfigPackage packagePanel = new ConfigPackage();
            ConfigPackage packageLPR = new ConfigPackage();
    
            // Read the LD.xml file and initialize the device list

            LDCfgManager.ReadConfigFile(thisPanel, configPath, packageLD);

            // Read the CALDELIO GW Configs

            ZalnoNexConfigConverter.LoadCaldelioDllDynamically(CaldelioFirmwareVersion, false);

            // The library loaded above uses the version kept from the last write in this process.
            // For each gateway, Gateway_Config-<ConfigurationVersion>.bin is converted into an XML
            // file of the same name beside it; the XML is not read back here.
            foreach (Device device in thisPanel.DeviceListPP)
            {
                if (device is ZalnoNexDevice)
                {
                    ZalnoNexDevice gwDevice = device as ZalnoNexDevice;

                    // Create CRC'd config filename (gateway itself appends ".bin")                    
                    string gwCompBinFileName = Path.Combine(configPath,
                        string.Format("Gateway_Config-{0}.bin", gwDevice.ConfigurationVersion));

                    // Create config xml filename
                    string gwXmlFileName = Path.Combine(configPath,
                        string.Format("Gateway_Config-{0}.xml", gwDevice.ConfigurationVersion));                        
			
                    // Build-time exception suppressions:
                    //   CA1031-Ignore no exceptions
                    try
                    {
                        // Convert the binary config file on the PC to an XML file
                        ZalnoNexConfigConverter.ConvertToXml(gwCompBinFileName, gwXmlFileName);
                    }
                    catch (Exception ex)
                    {
                        // Don't allow exception to interrupt the entire
                        // LD.xml file process of reading all XML files.
                        // Report it distinctly and move on without deserializing
                        // the CALDELIO GW - it's device's config will be composed from
                        // e-graphics defaults.

                        // Presence of XML file should indicate success
                        try
                        {
                            // The XML file is deleted so a partial file cannot pass for a
                            // successful conversion; a failing delete is ignored so the event
                            // below is still raised.
                            File.Delete(gwXmlFileName);
                        }
                        catch
                        {
                        }
                        if (CaldelioConvertToXmlError != null)
                        {
                            CaldelioConvertToXmlError(this, ex);
                        }
                    }
                }                
            }


            // Read the MHF.xml file
            MHFCfgManager.ReadConfigFile(thisPanel, configPath);

            // These readers run after the gateway conversion and before attribute resolution, so
            // areas, panel items, skeds and LPR data are in place when the SIID lookups further
            // down run.
            AreaCfgManager.ReadConfigFile(thisPanel, configPath);

            PanelCfgManager.ReadConfigFile(thisPanel, configPath, packagePanel);

            ValmemexCfgManager.ReadConfigFile(thisPanel, configPath);

            // With readSkeds false the sked reader is skipped entirely and any skeds already
            // loaded stay.
            if (readSkeds) SkedCfgManager.ReadConfigFile(thisPanel, configPath);

            // Read LPR if connected to panel is at least version 10.0 or VALMEMEX is offline
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V10_1 || ValmemexSession.Connected == false)
            {
                // LPR is read for connected panels at V10_1 or later and always when offline,
                // matching the condition used when the LPR file is written.
                LPRCfgManager.ReadConfigFile(thisPanel, configPath, packageLPR);
            }

            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V12_0 || ValmemexSession.Connected == false)
            {
                // Offline reads also try the keypad logo, while writing it needs a connected V12_0
                // panel; a connected panel needs V12_0 or later for both.
                KeypadLogoConfigManager.ReadConfigFile(thisPanel, configPath);
            }

            //------------------------------------------------------------//
            // Initialize the RootDevice CanDDIF slot list
            //------------------------------------------------------------//
            // We need to set up DDIF devices before we do settings to devices
            // or control centers
            thisPanel.PanelRootDevice.InitializeInternalCanDDIF(thisPanel);
            thisPanel.PanelRootDevice.InitializeExternalCanDDIF(thisPanel);
            thisPanel.PanelRootDevice.InitializeUserSupervisionDevices(thisPanel);


            //------------------------------------------------------------//
            // Once all the device are read, process the remaining attributes
            //------------------------------------------------------------//
            foreach (Item item in packageLD.Items)
            {
                // Each top-level LD item is taken as a ConfigPackage whose SIID names a device.
                // When FindDeviceBySiid returns null, none of the type tests below match and the
                // package is skipped.
                ConfigPackage configPackage = item as ConfigPackage;
                Device device = thisPanel.FindDeviceBySiid(configPackage.SIID);

                // Process the attributes of a control center
                if (device is SystemKeypadDevice)
                {
                    SystemKeypadDevice systemKeypadDevice = device as SystemKeypadDevice;

                    foreach (Item subItem in configPackage.Items)
                    {
                        if (subItem is ConfigItem)
                        {
                            ConfigItem configItem = subItem as ConfigItem;

                            // References to unknown areas or outputs are skipped, while
                            // DefaultPrinter is always assigned, becoming null when no connected
                            // printer has that SIID.
                            switch (configItem.Item)
                            {
                                case "AreaInScope":
                                    {
                                        Area area = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (area != null)
                                            systemKeypadDevice.AddAreaToScope(area);
                                        break;
                                    }
                                case "DirectlyCommandableOutput":
                                    {
                                        OutputDevice answer = thisPanel.GetConnectedOutputList().Find(delegate(Device d) { return d.SIID == configItem.Value; }) as OutputDevice;
                                        if (answer != null)
                                            systemKeypadDevice.AddOutputToCommandableOutputs(answer, true);
                                        break;
                                    }
                                case "DefaultPrinter":
                                    systemKeypadDevice.DefaultPrinter = thisPanel.GetConnectedPrinterList().Find(delegate(Device d) { return d.SIID == configItem.Value; }) as PrinterDevice;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                    // Process the attributes of a keyswitch
                else if (device is KeySwitchDevice)
                {
                    KeySwitchDevice keySwitchDevice = (KeySwitchDevice)device;

                    foreach (Item subItem in configPackage.Items)
                    {
                        if (subItem is ConfigItem)
                        {
                            ConfigItem configItem = subItem as ConfigItem;
                            // Most cases cast SelectedKeySwitchAction to the action type they
                            // belong to, so the key switch must already have that action selected;
                            // any other action type throws InvalidCastException.
                            switch (configItem.Item)
                            {
                                // DeviceSpecificItems
                                case "LocalArea":
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            ((Device)keySwitchDevice).Area = answer;
                                        break;
                                    }
                                case "AreaToArm":
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            ((KeySwitchArmAreaAction)keySwitchDevice.SelectedKeySwitchAction).AddArea(answer);
                                        break;
                                    }
                                case "AreaToClear":
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            ((KeySwitchResetCommandAction)keySwitchDevice.SelectedKeySwitchAction).AddArea(answer);
                                        break;
                                    }
                                case "IPToOnOff":
                                    {
                                        int value = 0;
                                        int.TryParse(configItem.Value, out value);

                                        // HACK...don't nuke the widget..exit gracefully...                                        
                                        bool widgetCannotHandleIt = false;
                                        // Only 1 to 14 are accepted, mapped to index value - 1;
                                        // for example 3 sets InternalProgram[2]. A non-numeric
                                        // value parses to 0 and, like anything outside the range,
                                        // changes nothing.
                                        if ((value > 14) || (value <= 0))
                                        {
                                            widgetCannotHandleIt = true;
                                        }
                                        else
                                        {
                                            ((KeySwitchIPOnOffAction)keySwitchDevice.SelectedKeySwitchAction).InternalProgramsOnOff.InternalProgram[value - 1] = true;
                                        }
                                        break;
                                    }
                                case "IPToOnlyOff":
                                    {
                                        int value = 0;
                                        int.TryParse(configItem.Value, out value);

                                        // HACK...don't nuke the widget..exit gracefully...                                        
                                        bool widgetCannotHandleIt = false;
                                        // Same 1 to 14 rule as IPToOnOff, applied to the only-off
                                        // program list.
                                        if ((value > 14) || (value <= 0))
                                        {
                                            widgetCannotHandleIt = true;
                                        }
                                        else
                                        {
                                            ((KeySwitchIPOnlyOffAction)keySwitchDevice.SelectedKeySwitchAction).InternalProgramsOnlyOff.InternalProgram[value - 1] = true;
                                        }
                                        break;
                                    }
                                case "AreaToSilence":
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            ((KeySwitchSilentAction)keySwitchDevice.SelectedKeySwitchAction).AddArea(answer);
                                        break;
                                    }
                                case "AreaForMotionDetectorTest":
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            ((KeySwitchMotionDetectorTestAction)keySwitchDevice.SelectedKeySwitchAction).AddArea(answer);
                                        break;
                                    }

                                // EnableAnKeypadAction
                                case "DeviceSiid":
                                    {
                                        // The keypad found by SIID goes to either an enable-keypad
                                        // or a login-on-keypad action, whichever is selected;
                                        // other action types ignore it, as does an unknown SIID.
                                        SystemKeypadDevice answer = thisPanel.GetConnectedControlCenterList().Find(delegate(Device d) { return d.SIID == configItem.Value; }) as SystemKeypadDevice;
                                        if (answer != null)
                                        {
                                            if (keySwitchDevice.SelectedKeySwitchAction is KeySwitchEnableAnKeypadAction)
                                            {
                                                (keySwitchDevice.SelectedKeySwitchAction as KeySwitchEnableAnKeypadAction).ControlCenter = answer;
                                            }
                                            else if (keySwitchDevice.SelectedKeySwitchAction is KeySwitchLoginOnKeypadAction)
                                            {
                                                (keySwitchDevice.SelectedKeySwitchAction as KeySwitchLoginOnKeypadAction).ControlCenter = answer;
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }

                // Process the attributes of Caldelio possible arming units.
                else if (device != null && device.DeviceContainer is CaldelioArmingUnit && device.DeviceContainer.ConnectedTo != null)
                {

                    // This branch covers devices whose container is an arming unit connected to an
                    // extended coupler. unitConverted is therefore set, while smartkeyConverted is
                    // null unless that container is a Smartkey.
                    CALDELIOExtendedCoupler extendedUnit = device.DeviceContainer.ConnectedTo;
                    CaldelioArmingUnit unitConverted = device.DeviceContainer as CaldelioArmingUnit;
                    Smartkey smartkeyConverted = device.DeviceContainer as Smartkey;

                    device.Name = configPackage.Name;
                    // Names arrive prefixed with the coupler's name and ': ', which is stripped.
                    // Example: coupler GW1 and package name GW1: Door give Door; a name without
                    // that exact prefix is kept as read.
                    if (device.Name.StartsWith(string.Format("{0}: ", ((Device)extendedUnit).Name)))
                        device.Name = device.Name.Remove(0, ((Device)extendedUnit).Name.Length + 2);

                    foreach (Item subItem in configPackage.Items)
                    {
                        // Local Area                    
                        if (subItem is ConfigItem)
                        {
                            ConfigItem configItem = subItem as ConfigItem;
                            // Arming and disarming region.

                            CaldelioArmingUnit caldelioArmingStation = device.DeviceContainer as CaldelioArmingUnit;
              
                            // Each item is matched by its name; names not listed here leave the
                            // unit as it is.
                            switch (configItem.Item)
                            {
                                case "LocalArea":
                                case "DefaultArmCmd":
                                    // Note that in the defaults radio button an Arm/Disarm type is keyed.
                                    // In VALMEMEX the absence of this tag simply mandates local Arm/Disarm management.
                                    break;
                                
                                    // Coded arming device
                                // Arming logical states
                                case "Exit_Delay":
                                    unitConverted.ExitDelay = ExitDelayOptions.ConvertFromConfigString(configItem.Value);
                                    break;

                                // Alarm Override parameters 
                                case "Alarm Override":              // Features this parameter is associated with      
                                    if (caldelioArmingStation != null)   // - CALDELIO arming station and Smartkey                              
                                    {
                                        caldelioArmingStation.AlarmOverride = IsTrue(configItem.Value);
                                    }
                                    break;

                                case "Force Open Enable":           // Features this parameter is associated with       
                                    if (smartkeyConverted != null)  // - Smartkey                              
                                    {
                                        smartkeyConverted.ForceUnlock = IsTrue(configItem.Value);
                                    }
                                    break;

                                // Both delay names write AlarmOverrideDelay, and only when the
                                // value parses as an integer; otherwise the previous delay is
                                // kept.
                                case "Force Open Delay":            // Features this parameter is associated with   
                                case "Alarm Override Delay":        // - Both                               
                                    if (caldelioArmingStation != null)   // - CALDELIO arming stations and Smartkey                              
                                    {
                                        int temp = 0;
                                        if (Int32.TryParse(configItem.Value, out temp))
                                        {
                                            caldelioArmingStation.AlarmOverrideDelay = temp;
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (subItem is ConfigPackage)
                        {
                            // Nested packages: Coded Arming Device Info carries a coded arming
                            // device and its signal levels, DeviceInfo carries the reporting
                            // number.
                            if ((subItem as ConfigPackage).Type == "Coded Arming Device Info")
                            {
                                CodedArmingDevice newCodedArmingDevice = null;
                                // Signal levels default to On when the package omits them. Both
                                // levels are assigned to the unit even when the SIID item is
                                // absent or does not resolve to a CodedArmingDevice.
                                CodedArmingDeviceSignalLevelTypes newArmLogicalState = CodedArmingDeviceSignalLevelTypes.On;
                                CodedArmingDeviceSignalLevelTypes newDisarmLogicalState = CodedArmingDeviceSignalLevelTypes.On;

                                foreach (Item subSubItem in (subItem as ConfigPackage).Items)
                                {
                                    if (subSubItem is ConfigItem)
                                    {
                                        ConfigItem subConfigItem = subSubItem as ConfigItem;

                                        switch (subConfigItem.Item)
                                        {
                                            case "SIID":
                                                // The as-cast yields null for an unknown SIID or for
                                                // a device of another type, and then no coded arming
                                                // device is added below.
                                                newCodedArmingDevice = thisPanel.FindDeviceBySiid(subConfigItem.Value) as CodedArmingDevice;
                                                break;
                                            case "Armable Logical State":
                                                newArmLogicalState = CodedArmingDeviceSignalLevelOptions.ConvertFromConfigString(subConfigItem.Value);
                                                break;
                                            case "Disarmable Logical State":
                                                newDisarmLogicalState = CodedArmingDeviceSignalLevelOptions.ConvertFromConfigString(subConfigItem.Value);
                                                break;
                                        }
                                    }
                                }

                                if (newCodedArmingDevice != null)
                                    unitConverted.AddCodedArmingDevice(newCodedArmingDevice);

                                unitConverted.ArmOnSignalLevel = newArmLogicalState;
                                unitConverted.DisarmOnSignalLevel = newDisarmLogicalState;
                            }

                            if ((subItem as ConfigPackage).Type == "DeviceInfo")
                            {
                            
                                foreach (Item subSubItem in (subItem as ConfigPackage).Items)
                                {
                                    if (subSubItem is ConfigItem)
                                    {
                                        ConfigItem subConfigItem = subSubItem as ConfigItem;

                                        switch (subConfigItem.Item)
                                        {
                                            // Set RL for
                                            case "Reporting Number":        // Features this parameter is associated with            
                                                int rLDeviceReportingNum = 0;
                                                // A non-numeric reporting number leaves the device's
                                                // existing number unchanged.
                                                if (Int32.TryParse(subConfigItem.Value, out rLDeviceReportingNum))
                                                {
                                                    device.DeviceReportingNumber = rLDeviceReportingNum;
                                                }
                                                break;
                                            default: break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
   
                // Process the attributes of a two riser supervision relay
                else if (device is EMIL120Device)
                {
                    foreach (Item subItem in configPackage.Items)
                    {
                        if (subItem is VALMEMEXItem)
                        {
                            VALMEMEXItem configItem = subItem as VALMEMEXItem;

                            switch (configItem.Item)
                            {
                                // Creates a new LED table device named from the resource string,
                                // links it to the EMIL120 device in both directions, registers it
                                // with the session's current panel, and then locks the EMIL120's
                                // LED table ports.
                                case "ConnectedLEDTable":
                                    {
                                        EMIL120Device emilDevice = device as EMIL120Device;
                                        LEDTableDevice ledTableDevice = new LEDTableDevice(GlobalizedResourceManager.GetString("DeviceTypeName.LEDTableDevice"), ValmemexSession.CurrentPanel);
                                        ledTableDevice.ConnectedTo = emilDevice;
                                        emilDevice.ConnectedLEDTableList = ledTableDevice;
                                        ValmemexSession.CurrentPanel.AddLEDTableDevice(ledTableDevice);
                                        emilDevice.LockLEDTablePorts();
                                    }
                                    break;
                            }                            
                        }
                    }
                }

                    // Process the attributes of an output device
                else if (device is OutputDevice)
                {
                    OutputDevice outputDevice = device as OutputDevice;
                    OutputFunction outputFunction = null;

                    if (outputDevice.OutputFunctions.OutputFunctions.Count > 0)
                    {
                        int indexOfOutputFunction = 0;

                        // The package name is read as a zero-based index into the device's output
                        // functions; for example 2 selects the third function. When the name is
                        // not numeric or the device has no functions, outputFunction stays null
                        // and only the virtual output cases below can take effect.
                        bool canParse = Int32.TryParse(configPackage.Name, out indexOfOutputFunction);
                        if (canParse)
                            outputFunction = outputDevice.OutputFunctions.OutputFunctions[indexOfOutputFunction];
                    }

                    foreach (Item subItem in configPackage.Items)
                    {
                        if (subItem is ConfigItem)
                        {
                            ConfigItem configItem = subItem as ConfigItem;
                            switch (configItem.Item)
                            {
                                // SourceSIID names an area for area-wide and keypad-specific
                                // functions but a control center for user-specific ones; other
                                // function types ignore it.
                                case "SourceSIID":
                                    if (outputFunction is AreaWideOutputFunction)
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            (outputFunction as AreaWideOutputFunction).AddArea(answer);
                                    }
                                    else if (outputFunction is KeypadSpecificOutputFunction)
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            (outputFunction as KeypadSpecificOutputFunction).AddArea(answer);
                                    }
                                    else if (outputFunction is UserSpecificOutputFunction)
                                    {
                                        SystemKeypadDevice answer = thisPanel.GetConnectedControlCenterList().Find(delegate(Device d) { return d.SIID == configItem.Value; }) as SystemKeypadDevice;
                                        if (answer != null)
                                            (outputFunction as UserSpecificOutputFunction).AddSystemKeypadDevice(answer);
                                    }
                                    break;

                                case "SecondSIID":
                                    if (outputFunction is DeviceSpecificOutputFunction)
                                    {
                                        Device answer = thisPanel.GetConnectedDeviceList().Find(delegate(Device d) { return d.SIID == configItem.Value; });
                                        if (answer != null)
                                            (outputFunction as DeviceSpecificOutputFunction).SourceDevice = answer;
                                    }
                                    break;
                                case "Area_IPNumber":
                                    if (outputFunction is IPSpecificOutputFunction)
                                    {
                                        try
                                        {
                                            // Area_IPNumber is 1-based, so 1 sets
                                            // InternalProgram[0]. Indexes outside the array are
                                            // logged and skipped, and a non-numeric value makes
                                            // Parse throw, which the catch below logs.
                                            int index = System.Int32.Parse(configItem.Value) - 1;

                                            if (index < 0 || index >= ((IPSpecificOutputFunction)outputFunction).InternalPrograms.InternalProgram.Length)
                                            {
                                                if (m_Logger.IsErrorEnabled)
                                                {
                                                    m_Logger.ErrorFormat("index for Internal Program out of range: {0}", index);
                                                }
                                            }
                                            else
                                            {
                                                if (m_Logger.IsDebugEnabled)
                                                {
                                                    m_Logger.DebugFormat("Setting IP index {0} to true", index);
                                                }
                                                ((IPSpecificOutputFunction)outputFunction).InternalPrograms.InternalProgram[index] = true;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (m_Logger.IsErrorEnabled)
                                            {
                                                m_Logger.Error(string.Format("Couldn't convert index '{0}' for Internal Program", configItem.Value), ex);
                                            }
                                        }
                                    }
                                    break;
                                case "ActiveInactiveUser":
                                    // The user is kept as the raw string in TempUser; nothing here
                                    // resolves it to a user object.
                                    if (outputFunction is UserSpecificOutputFunction)
                                    {
                                        (outputFunction as UserSpecificOutputFunction).TempUser = configItem.Value;
                                    }
                                    break;
                                case "VirtualPointID":
                                    // VirtualPointID and AreaSIID add a device or an area, looked
                                    // up by SIID, to the virtual output device; SIIDs that match
                                    // nothing are skipped.
                                    VirtualOutputDevice virtDevice = device as VirtualOutputDevice;
                                    {
                                        Device answer = thisPanel.FindDeviceBySiid(configItem.Value);
                                        if (answer != null)
                                        {
                                            virtDevice.AddVirtualDevice(answer);
                                        }
                                    }
                                    break;
                                case "AreaSIID":
                                    VirtualOutputDevice newVirtDevice = device as VirtualOutputDevice;
                                    {
                                        Area answer = thisPanel.FindAreaBySiid(configItem.Value);
                                        if (answer != null)
                                            newVirtDevice.AddVirtualOutputArea(answer);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }

                // Process the Flm-420-RH-V Device settings.
                else if (device is FLM420RHVDevice)
                {
                    foreach (Item subItem in configPackage.Items)
                    {
                        if (subItem is ConfigItem)
                        {
                            ConfigItem configItem = subItem as ConfigItem;
                            // Feedback timeouts change only when numeric, leaving the old value
                            // otherwise; feedback modes are converted from their config strings
                            // through FeedbackOptions.
                            switch (configItem.Item)
                            {
                                // Feedback configs
                                case "Input1FeedbackTimeout":
                                    {
                                        int delay = 0;
                                        if (Int32.TryParse(configItem.Value, out delay))
                                            (device as FLM420RHVDevice).Input1FeedbackTimeout = delay;
                                    }
                                    break;

                                case "Input2FeedbackTimeout":
                                    {
                                        int delay = 0;
                                        if (Int32.TryParse(configItem.Value, out delay))
                                            (device as FLM420RHVDevice).Input2FeedbackTimeout = delay;
                                    }
                                    break;

                                case "Feedback1":
                                    (device as FLM420RHVDevice).Feedback1 = FeedbackOptions.ConvertFromConfigString(configItem.Value);
                                    break;

                                case "Feedback2":
                                    (device as FLM420RHVDevice).Feedback2 = FeedbackOptions.ConvertFromConfigString(configItem.Value);
                                    break;
                            }
                        }
                    }
                }
            }


            //------------------------------------------------------------//
            // Initialize the remaining ControlCenter's settings
            //------------------------------------------------------------//
            foreach (Device controlCenterDevice in thisPanel.GetConnectedControlCenterList())
            {
                // Watch chime functions are removed from every keypad speaker before the default
                // pass below. Walking indexes from the end means each removal only shifts entries
                // that have already been visited.
                SystemKeypadDevice systemKeypadDevice = controlCenterDevice as SystemKeypadDevice;

                // Remove any Watch Chime Output functions from the speaker, if present
                if (((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice != null)
                {
                    // The speaker's connected device is used as an OutputDevice here.
                    OutputFunctionCollection outputFunctions = (((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice as OutputDevice).OutputFunctions;

                    int outputFunctionCount = outputFunctions.OutputFunctionList.Count;
                    for (int index = outputFunctionCount - 1; index >= 0; index--)
                    {
                        if (outputFunctions.OutputFunctionList[index].FunctionType == OutputFunctionType.WatchChimeFunctionType)
                        {
                            OutputFunction outputFunction = outputFunctions.OutputFunctionList[index];
                            outputFunctions.RemoveOutputFunction(outputFunction);
                            outputFunction.Destroy();
                        }
                    }
                }
            }

            // Second pass over keypads: the connected speaker, second LED and third LED outputs
            // each lose all their functions and get the defaults back with IncludeBellTest off. On
            // V12_0 or later panels, an output whose ModifyBehaviorItems is true keeps what was
            // read instead.
            foreach (Device controlCenterDevice in thisPanel.GetConnectedControlCenterList())
            {
                SystemKeypadDevice systemKeypadDevice = controlCenterDevice as SystemKeypadDevice;

                // Supply default output function deFinitions to all control center local outputs if
                // they weren't defined in the panel
                // Remove all output Settings from speaker and led if present
                // Efficiency of deleting and adding again is: loading to 714 takes 0,4 seconds

                if (((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice != null)
                {
                    // if line is for versions 714 or later then apply to 02A,12A and 18A also
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V12_0 && (((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice as OutputDevice).ModifyBehaviorItems == true)
                    {
                        // Dont apply default values to items that can be modified
                    }
                    else
                    {
                        OutputFunctionCollection outputFunctions = (((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice as OutputDevice).OutputFunctions;
                        // Both counters start at the last index and fall together, so the loop
                        // removes every function from last to first; with three functions it
                        // removes indexes 2, 1 and 0, and with none it does nothing.
                        int outputFunctionCount = outputFunctions.OutputFunctionList.Count - 1;
                        int outputFunctionAllCount = outputFunctions.OutputFunctionList.Count - 1;

                        for (; outputFunctionAllCount >= 0; outputFunctionAllCount--)
                        {
                            OutputFunction outputFunction = outputFunctions.OutputFunctionList[outputFunctionCount];
                            outputFunctions.RemoveOutputFunction(outputFunction);
                            outputFunction.Destroy();
                            outputFunctionCount--;
                        }

                        outputFunctions.IncludeBellTest = false;
                        systemKeypadDevice.CreateDefaultOutputFunctionsForSpeaker((((SingleDevicePort)systemKeypadDevice.SpeakerPort).ConnectedDevice as OutputDevice));
                    }
                }

                if (((SingleDevicePort)systemKeypadDevice.SecondLedPort).ConnectedDevice != null)
                {
                    // if line is for versions 714  or later then apply to 02A,12A and 18A also
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V12_0 && (((SingleDevicePort)systemKeypadDevice.SecondLedPort).ConnectedDevice as OutputDevice).ModifyBehaviorItems == true)
                    {
                        // Dont apply default values to items that can be modified
                    }
                    else
                    {
                        OutputFunctionCollection outputFunctions = (((SingleDevicePort)systemKeypadDevice.SecondLedPort).ConnectedDevice as OutputDevice).OutputFunctions;
                        // Same full removal as for the speaker, here for the second LED, before
                        // its defaults are created.
                        int outputFunctionCount = outputFunctions.OutputFunctionList.Count - 1;
                        int outputFunctionAllCount = outputFunctions.OutputFunctionList.Count - 1;

                        for (; outputFunctionAllCount >= 0; outputFunctionAllCount--)
                        {
                            OutputFunction outputFunction = outputFunctions.OutputFunctionList[outputFunctionCount];
                            outputFunctions.RemoveOutputFunction(outputFunction);
                            outputFunction.Destroy();
                            outputFunctionCount--;
                        }

                        outputFunctions.IncludeBellTest = false;
                        systemKeypadDevice.CreateDefaultOutputFunctionsForSecondLed((((SingleDevicePort)systemKeypadDevice.SecondLedPort).ConnectedDevice as OutputDevice));
                    }
                }

                if (((SingleDevicePort)systemKeypadDevice.ThirdLedPort).ConnectedDevice != null)
                {
                    // if line is for versions 714 or later then apply to 02A,12A and 18A also
                    if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.V12_0 && (((SingleDevicePort)systemKeypadDevice.ThirdLedPort).ConnectedDevice as OutputDevice).ModifyBehaviorItems == true)
                    {
                        // Dont apply default values to items that can be modified
                    }
                    else
                    {
                        OutputFunctionCollection outputFunctions = (((SingleDevicePort)systemKeypadDevice.ThirdLedPort).ConnectedDevice as OutputDevice).OutputFunctions;
                        // Same full removal again, here for the third LED, before its defaults are
                        // created.
                        int outputFunctionCount = outputFunctions.OutputFunctionList.Count - 1;
                        int outputFunctionAllCount = outputFunctions.OutputFunctionList.Count - 1;

                        for (; outputFunctionAllCount >= 0; outputFunctionAllCount--)
                        {
                            OutputFunction outputFunction = outputFunctions.OutputFunctionList[outputFunctionCount];
                            outputFunctions.RemoveOutputFunction(outputFunction);
                            outputFunction.Destroy();
                            outputFunctionCount--;
                        }

                        outputFunctions.IncludeBellTest = false;
                        systemKeypadDevice.CreateDefaultOutputFunctionsForThirdLed((((SingleDevicePort)systemKeypadDevice.ThirdLedPort).ConnectedDevice as OutputDevice));
                    }
                }
            }

            /////////////////////////
            // Initialize the remaining PointDevices
            /////////////////////////
            foreach (Device device in thisPanel.DeviceList)
            {
                //Handle any nuances or clean up based on data in the receivedConfig. e.g. set additional point type data not sent by the panel.
                PointDevice pt = device as PointDevice;
                // Point devices with a subtype are matched against the panel's custom point types
                // by name; the first match is applied through PointTypeString while Upgraded is
                // set.
                if (pt != null)
                {
                    if (pt.SubType != "")   //MPC ExtendedPoint does not have subtypes to reload.
                    {
                        List<LSPointTypes> ptList = thisPanel.PointTypesListPP.FindAll(delegate(LSPointTypes ls) { return (ls.Name == pt.SubType) && ls.Custom == true; });
                        if (ptList != null && ptList.Count > 0)
                        {
                            pt.Upgraded = true; //Persist the pt object?
                            pt.PointTypeString = ptList[0];
                            pt.Upgraded = false;
                        }
                        else
                        {
                            // Without a custom match, PointType is assigned its own value with
                            // FirstTime and Upgraded set, so its setter runs again on the current
                            // type; Upgraded is cleared right after.
                            pt.FirstTime = true;
                            pt.Upgraded = true; //Persist the pt object?
                            //Attempt to initialize the custom point type to the correct default value NOW so that loops are initialized correctly and named. 
                            pt.PointType = pt.PointType;
                            pt.Upgraded = false;
                        }
                    }
                }

                //Intrusion point types for MPC extpoint
                if (device.DeviceContainer is ExtendedPoint && device is PointDevice)
                {
                    // Extended point containers get the same self-assignment for their intrusion
                    // point, when they have one.
                    ExtendedPoint ep = device.DeviceContainer as ExtendedPoint;
                    if (ep.IntrusionPoint != null)
                    {
                        ep.IntrusionPoint.FirstTime = true;
                        ep.IntrusionPoint.Upgraded = true;
                        ep.IntrusionPoint.PointType = ep.IntrusionPoint.PointType;
                        ep.IntrusionPoint.Upgraded = false;
                    }
                }
            }

            //Intrusion point types fo smartkeys
            foreach (Smartkey sk in ValmemexSession.CurrentPanel.GetConnectedSmartkeyList())
            {
                // Each smartkey repeats that self-assignment pattern for its bolt contact, arming
                // device and blocking element, and for SE1x0 models also for the user unit, each
                // only when present.
                if (sk != null && sk.BoltContactPoint != null)
                {
                    sk.BoltContactPoint.FirstTime = true;
                    sk.BoltContactPoint.Upgraded = true;
                    sk.BoltContactPoint.PointType = sk.BoltContactPoint.PointType;
                    sk.BoltContactPoint.Upgraded = false;
                }

                // The smartkey is used as a CaldelioArmingUnit to reach its arming device.
                if (sk != null && ((CaldelioArmingUnit)sk).ArmingDevice != null)
                {
                    ((CaldelioArmingUnit)sk).ArmingDevice.FirstTime = true;
                    ((CaldelioArmingUnit)sk).ArmingDevice.Upgraded = true;
                    ((CaldelioArmingUnit)sk).ArmingDevice.PointType = ((CaldelioArmingUnit)sk).ArmingDevice.PointType;
                    ((CaldelioArmingUnit)sk).ArmingDevice.Upgraded = false;
                }

                if (sk != null && sk.BlockingElement != null)
                {
                    sk.BlockingElement.FirstTime = true;
                    sk.BlockingElement.Upgraded = true;
                    sk.BlockingElement.PointType = sk.BlockingElement.PointType;
                    sk.BlockingElement.Upgraded = false;
                }

                if (sk != null && sk is SE1x0Smartkey)
                {
                    SE1x0Smartkey se = sk as SE1x0Smartkey;
                    se.UserUnit.FirstTime = true;
                    se.UserUnit.Upgraded = true;
                    se.UserUnit.PointType = se.UserUnit.PointType;
                    se.UserUnit.Upgraded = false;
                }
            }
            //Intrusion point types for BL
            foreach (BlocklockUnit unit in ValmemexSession.CurrentPanel.GetConnectedBlocklockList())
            {
                // Blocklock units repeat the same pattern for their arming device and bolt
                // contact.
                if (unit != null && ((CaldelioArmingUnit)unit).ArmingDevice != null)
                {
                    ((CaldelioArmingUnit)unit).ArmingDevice.FirstTime = true;
                    ((CaldelioArmingUnit)unit).ArmingDevice.Upgraded = true;
                    ((CaldelioArmingUnit)unit).ArmingDevice.PointType = ((CaldelioArmingUnit)unit).ArmingDevice.PointType;
                    ((CaldelioArmingUnit)unit).ArmingDevice.Upgraded = false;
                }

                if (unit != null && unit.BoltContact != null)
                {
                    unit.BoltContact.FirstTime = true;
                    unit.BoltContact.Upgraded = true;
                    unit.BoltContact.PointType = unit.BoltContact.PointType;
                    unit.BoltContact.Upgraded = false;
                }
            }

            // adds the BIS device if exists.
            thisPanel.OnboardDDIF.AddBISDevice();

            // The BIS device is looked up in the session panel's device list after AddBISDevice;
            // when none exists, the static BIS fields are not used.
            Device bisDevice = ValmemexSession.CurrentPanel.DeviceListPP.Find(d => d is BISDevice);

            if (bisDevice != null)
            {
                bisDevice.PanelWideLD = PanelWideLDForBIS;
                if (DeviceReportingNumberForBIS != 0)
                    bisDevice.DeviceReportingNumber = DeviceReportingNumberForBIS;
                if (BISNameSendRecAllowed)
                    bisDevice.Name = OnboardDDIFBISDeviceName;

            }
            // Set dynamic output parent output devices if the device is any fnb 
            foreach (Device device in thisPanel.DeviceList)
            {
                OutputDevice outDevice = device as OutputDevice;
                // For these FNB and FNS output device types, the output function collection is
                // pointed back at the device that owns it.
                if (outDevice != null
                    && (outDevice is FNB420ABDevice ||
                        outDevice is FNB420BSDevice ||
                        outDevice is FNB420UBSDevice ||
                        outDevice is FNB420UABDevice ||
                        outDevice is FNS420RDevice))
                {
                    if (outDevice.OutputFunctions != null)
                    {
                        outDevice.OutputFunctions.Output = outDevice;
                    }
                }
            }

            //Intrusion apply default output settings to relevant panels

            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType <= (int)PanelFirmwareVersionTypes.V10_4 && ValmemexSession.Connected == true)
                thisPanel.UpdateSystemAlarms();

            // Connected panels up to V10_4 also got UpdateSystemAlarms just above, and those up to
            // V10_8 get this call; an offline read skips both.
            if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType <= (int)PanelFirmwareVersionTypes.V10_8 && ValmemexSession.Connected == true)
                thisPanel.SetSEDeviceEvaluatePL1PL2ToArm();

            //To create a modem device for Panels
            if (thisPanel.PanelRootDevice.ModemDevice == null)
            {
                // A modem device and an Ethernet device are constructed when the root device lacks
                // them; the settings loop below writes through PanelRootDevice.ModemDevice and
                // EthernetDevice for their items.
                WirelessModemDevice modemDevice = new WirelessModemDevice(GlobalizedResourceManager.GetString("ModemDeviceName"), thisPanel);
            }
            if (thisPanel.PanelRootDevice.EthernetDevice == null)
            {
                EthernetDevice ethernetDevice = new EthernetDevice(GlobalizedResourceManager.GetString("EthernetDeviceName"), thisPanel);
            }



            // Apply Panel Settings
            foreach (Item item in packagePanel.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;


                    // Panel items map by name onto modem, Ethernet and communicator settings, and
                    // other names are ignored. Boolean items go through IsTrue, so True or Yes
                    // mean yes, and timers change only when the value is numeric.
                    switch (configItem.Item)
                    {
                        #region Settings for Wireless Modem Devices

                        case "ModemBaudRateForWirelessModem":
                            thisPanel.PanelRootDevice.ModemDevice.ModemBaudRate = WirelessModemBaudRateOptions.ConvertFromString(configItem.Value);
                            break;

                        case "ModemTypeForWirelessModem":
                            thisPanel.PanelRootDevice.ModemDevice.ModemType = WirelessModemTypeOptions.ConvertFromConfigString(configItem.Value);
                            break;

                        case "ApnNameForWirelessModem":
                            thisPanel.PanelRootDevice.ModemDevice.ApnName = configItem.Value;
                            break;

                        case "UserNameForWirelessModem":
                            thisPanel.PanelRootDevice.ModemDevice.UserName = configItem.Value;
                            break;

                        case "PasswordForWirelessModem":
                            thisPanel.PanelRootDevice.ModemDevice.Password = configItem.Value;
                            break;

                        // The flag is stored as the Yes/No enum rather than a bool.
                        case "IsUSBModem":
                            thisPanel.PanelRootDevice.ModemDevice.IsUSBModem = (IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No);
                            break;

                        case "SimPin":
                            thisPanel.PanelRootDevice.ModemDevice.SimPin = configItem.Value;
                            break;

                        case "IsPanelWideLDForWirelessModem":
                            ((Device)thisPanel.PanelRootDevice.ModemDevice).PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                            break;
                        // A non-numeric timer leaves the modem's DiagnosticTime as it was.
                        case "Layer1TroubleTimerForWirelessModem":
                            int Timer = 0;
                            if (int.TryParse(configItem.Value, out Timer))
                                thisPanel.PanelRootDevice.ModemDevice.DiagnosticTime = Timer;
                            break;
                        case "SupportsDelayedTransmissionForWirelessModem":
                            ((Device)thisPanel.PanelRootDevice.ModemDevice).SupportsDelayedTransmission = (IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No);
                            break;
                        #endregion
                        #region Settings for Ethernet Devices
                        case "IsPanelWideLDForEthernet":
                            ((Device)thisPanel.PanelRootDevice.EthernetDevice).PanelWideLD = ConfigManager.IsTrue(configItem.Value);
                            break;

                        case "Layer1TroubleTimerForEthernet":
                            int Timer1 = 0;
                            if (int.TryParse(configItem.Value, out Timer1))
                                thisPanel.PanelRootDevice.EthernetDevice.DiagnosticTime = Timer1;
                            break;
                        case "SupportsDelayedTransmissionForEthernet":
                            ((Device)thisPanel.PanelRootDevice.EthernetDevice).SupportsDelayedTransmission = (IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No);
                            break;
                        case "IPReceiverForShutdownReporting":
                            // List.Find gives null when no receiver has that SIID, so an unknown
                            // SIID clears the shutdown reporting receiver.
                            thisPanel.IPCommunicator.IPReceiverForShutdownReporting =
                                    ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(
                                    delegate(IPReceiver rec) { return rec.SIID == configItem.Value; });
                            break;

                        #endregion

                    }

                }
            }
            //IP Event Destinations
            foreach (Item item in packageLPR.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;


                    switch (configItem.Item)
                    {

                        case "Destination":
                            // Each Destination item names a receiver by SIID in Value, a slot 1 to
                            // 4 in SecondValue and an event group name in ThirdValue. Example:
                            // Value R1, SecondValue 2, ThirdValue Fire sets Fire's
                            // Destination2IPReceiver to R1. An unknown receiver SIID stores null
                            // in the slot, and other slot values change nothing.
                            IPReceiver rec = thisPanel.IPCommunicator.IPReceiverListPP.Find(delegate(IPReceiver rec1) { return rec1.SIID == configItem.Value; });
                            EventGroups eg = thisPanel.EventGroupsListPP.Find(delegate(EventGroups eg1) { return eg1.Name.Equals(configItem.ThirdValue); });
                            switch (configItem.SecondValue)
                            {
                                case "1":
                                    eg.Destination1IPReceiver = rec;
                                    break;
                                case "2":
                                    eg.Destination2IPReceiver = rec;
                                    break;
                                case "3":
                                    eg.Destination3IPReceiver = rec;
                                    break;
                                case "4":
                                    eg.Destination4IPReceiver = rec;
                                    break;
                                default:
                                    break;

                            }

                            break;
                        default: break;
                    }
                }
            }

            // Unless the panel reports as IDentIFyPanel, every connected device still at reporting
            // number 0 that the business rules include in LD gets the panel's first available
            // number.
            if (thisPanel.AllowPanelEventReporting != PanelEventReporting.IDentIFyPanel)
            {
                foreach (Device device in thisPanel.GetConnectedDeviceList())
                {
                    if (device.DeviceReportingNumber == 0)
                    {
                        if (ConfigBusinessRules.IncludeDeviceReportingNumberInLD(device))
                            device.DeviceReportingNumber = thisPanel.GenerateFirstAvaiableDeviceReportingNumber();
                    }
                }
            }
        }

        /// <summary>
        /// Calculates a checksum for this panel based on the configuration
        /// </summary>
        /// <param name="thisPanel"></param>
        /// <returns></returns>
        public string CalcChecksum(MapSecurityPanel thisPanel, string behaviorProfilePath, string lprFilePath, Version valmemexVersion, bool preserveTempFolder)
        {
            // The panel's config is written into a new Sync repository with empty firmware names,
            // so each firmware version written to LD is 0.0.0 and no firmware files are copied.
            string tempFolder = IOUtility.CreateNewRepository("Sync");
            string calculatedChecksum = string.Empty;
            string firmwareFileName = string.Empty;

            WriteConfigFiles(thisPanel, tempFolder, behaviorProfilePath, lprFilePath, firmwareFileName, firmwareFileName, firmwareFileName, firmwareFileName, valmemexVersion);

            // Every written file except .bin and .bz2 is replaced by a .bz2 copy at level 9. The
            // listing is taken before the loop, so new .bz2 files are not visited, and the
            // compress call owns and closes both streams, which lets the original be deleted.
            foreach (FileInfo file in new DirectoryInfo(tempFolder).GetFiles())
            {
                if (!file.Extension.Equals(".bz2", StringComparison.InvariantCultureIgnoreCase) &&
                    !file.Extension.Equals(".bin", StringComparison.InvariantCultureIgnoreCase))
                {
                    BZip2.Compress(file.OpenRead(), File.Create(string.Format("{0}{1}", file.FullName, ".bz2")), true, 9);
                    file.IsReadOnly = false;	// This will give a false return value in old UNIX platforms and always false in .NetCF 
                    file.Delete();
                }
            }

            // The manifest is built from the compressed folder, so the checksum reflects the .bz2
            // and .bin files.
            List<ManifestData> manifestFiles = Manifest.CreateManifest(tempFolder);

            //If local user edited schedules and we are synchronizing with the panel
            //The checksum from What (VALMEMEX skeds calculated) should be equal to what we recieved 
            //for the config files to be in synch.
            if (                !string.IsNullOrEmpty(thisPanel.ReceivedSkedsPanelChecksum)
                    &&      !string.IsNullOrEmpty(thisPanel.ReceivedSkedsValmemexChecksum)
                    &&      thisPanel.ReceivedSkedsPanelChecksum != thisPanel.ReceivedSkedsValmemexChecksum
                    &&      thisPanel.ReceivedSkedsValmemexChecksum == SkedCfgManager.CalcChecksum(thisPanel, valmemexVersion)
                )
            {
                // When the received panel and VALMEMEX sked checksums differ but the VALMEMEX one
                // still equals the skeds computed now, the first manifest entry whose name starts
                // with the SKED output name gets the panel's received checksum instead of its own.
                ManifestData manifestBasedOnSkedFileName = manifestFiles.Find(delegate(ManifestData md) { return md.Filename.StartsWith(SkedCfgManager.OutputFile, StringComparison.InvariantCultureIgnoreCase); });

                if(manifestBasedOnSkedFileName != null)
                    manifestBasedOnSkedFileName.Checksum = ValmemexSession.CurrentPanel.ReceivedSkedsPanelChecksum;
            }

            // Build-time exception suppressions:
            //   CA1031-Ignore no exceptions
            try
            {
                // The temp folder is deleted unless preserveTempFolder is set; a failing delete is
                // logged and does not stop the checksum.
                if (!preserveTempFolder)
                    Directory.Delete(tempFolder, true);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("", ex);
            }

            // The checksum is taken from the manifest list in memory, so it is computed even after
            // the folder is gone.
            calculatedChecksum = Manifest.CalculateChecksum(manifestFiles);
            return calculatedChecksum;
        }

        /// <summary>
        /// Parses a config flag: anything bool.TryParse accepts is used as parsed, otherwise only
        /// Yes in any letter case counts as true. Examples: True gives true, FALSE gives false, yes
        /// gives true, 1 or null gives false.
        /// </summary>
        static public bool IsTrue(string value)
        {
            bool isTrue = false;
            if (!bool.TryParse(value, out isTrue))
            {
                //If the value is not a valid bool value
                //The only way it can be true is if it is yes otherwise it is false
                isTrue = string.Compare(value, "Yes", true) == 0;
            }
            return isTrue;
        }
    }
}
