/*
 * Converts a security panel's connection and service settings to and from an XML configuration
 * file with a fixed name in a given folder. WriteConfigFile builds a tree of ConfigPackage objects
 * under one header package and serializes it through XmlUtility. The tree holds a trigger-response
 * map, the PPP translator, service packages for VALMEMEX, BIS, user database and history and, when
 * OII is enabled, ten OII interface packages plus a coordinator. ReadConfigFile deserializes the
 * same file and walks the tree recursively, copying recognized items back onto the panel and onto
 * static ConfigManager settings. Many written items depend on the connected panel's firmware level
 * from ValmemexSession, and all of them are written whenever no session is connected.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.XML;

namespace Ixdalin.VALMEMEX.GenericConfig
{
  /// <summary>
  /// Custom VALMEMEX_CFG.xml file manager
  /// </summary>
  public static class ValmemexCfgManager
  {
    /// <summary>
    /// Shared by every String.Format call below that turns a bool into a word; the two words come
    /// from the format string after the colon, such as "{0:YES/NO}".
    /// </summary>
    private static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();

    /// <summary>
    /// Both reading and writing combine this fixed name with the caller's folder, so a file can
    /// only be read back under the name it was written with.
    /// </summary>
    public static string OutputFile
    {
      get { return "valmemex_cfg_001.xml"; }
    }

    /// <summary>
    /// Applies the file's settings to thisPanel. Fields whose items are absent from the file keep
    /// their current values, except the few that the BIS branch resets before it reads.
    /// </summary>
    public static void ReadConfigFile( MapSecurityPanel thisPanel, string outputPath )
    {
      // The explicit cast expects Deserialize to return a GS_Config_File; only its root
      // ConfigPackage is used after that.
      var reRead = (GS_Config_File)XmlUtility.Deserialize( typeof( GS_Config_File ), Path.Combine( outputPath, OutputFile ) );
      // Everything below the root is reached through the recursive walk in ReadConfigPackage, not
      // through this call alone.
      ReadConfigPackage( thisPanel, reRead.ConfigPackage );
    }

    /// <summary>
    /// Handles one package by its Type, then recurses into every nested package, so a type is
    /// matched at any depth. StartupAuth, for example, is nested by WriteConfigFile inside
    /// RTEServiceVALMEMEX, which has no case of its own, and is still found when the walk reaches
    /// it. Items with unknown names and packages with unknown types are skipped without error.
    /// </summary>
    private static void ReadConfigPackage( MapSecurityPanel thisPanel, ConfigPackage configPackage )
    {
      switch( configPackage.Type )
      {
        case "PPPTranslator":
          foreach( Item pi in configPackage.Items )
          {
            // Only ConfigItem entries carry name/value pairs; nested packages in this list are
            // left for the recursive walk at the end.
            if( pi is ConfigItem )
            {
              ConfigItem ci = pi as ConfigItem;
              switch( ci.Item )
              {
                case "PPP_IPAddress_Panel":
                  thisPanel.PPPPanelIpAddress = ci.Value;
                  break;
                case "PPP_IPAddress_RPSPC":
                  thisPanel.VALMEMEXIpAddress = ci.Value;
                  break;
                case "PPP_ModemType":
                  thisPanel.PPPModemType = ModemTypeOptions.ConvertFromConfigString( ci.Value );
                  // Whatever modem type the file names, the panel ends up with ClassCMobilePhone,
                  // because the converted value is replaced whenever it differs.
                  if( thisPanel.PPPModemType != ModemTypes.ClassCMobilePhone )
                    thisPanel.PPPModemType = ModemTypes.ClassCMobilePhone;
                  break;
                case "PPP_PanelModemPhoneNumber":
                  thisPanel.PPPModemPhoneNumber = ci.Value;
                  break;
                case "PPP_UseOnboardTTY":
                  // ConfigManager.IsTrue decides which strings count as true; the writer emits YES
                  // or NO for this item.
                  thisPanel.PPPUseOnboardTTY = ConfigManager.IsTrue( ci.Value );
                  break;
                case "PPP_BaudRate":
                  thisPanel.PPPBaudRate = BaudRateOptions.ConvertFromString( ci.Value );
                  break;
              }
            }
          }
          break;
        case "StartupAuth":
          foreach( Item thisitem in configPackage.Items )
          {
            if( thisitem is ConfigItem )
            {
              ConfigItem ci = thisitem as ConfigItem;
              switch( ci.Item )
              {
                case "AuthConnection":
                  thisPanel.AuthConnection = ConfigManager.IsTrue( ci.Value );
                  break;
                case "RequireCallback":
                  thisPanel.RequireCallback = ConfigManager.IsTrue( ci.Value );
                  break;
                // AuthCallback is recognized but not applied; the writer always emits NO for it.
                case "AuthCallback":
                  break;
                case "RequireDisarmed":
                  // RequireDisarmed is the inverse of AllowConnectionIfArmed: a file value of YES
                  // sets AllowConnectionIfArmed to false, matching the writer's swapped mapping.
                  thisPanel.AllowConnectionIfArmed = !ConfigManager.IsTrue( ci.Value );
                  break;
                case "AllowDialInConnection":
                  thisPanel.AllowDialInConnection = ConfigManager.IsTrue( ci.Value );
                  break;
                case "CallbackNumber":
                  // CallbackNumber feeds VALMEMEXPhoneNumber, the same property the writer reads
                  // for this item.
                  thisPanel.VALMEMEXPhoneNumber = ci.Value;
                  break;
              }
            }
          }
          break;
        case "RTEServiceBIS":
          // Reset before the loop so that a BIS package without a BISNameSendRecAllowed item
          // leaves the setting false rather than whatever an earlier read stored.
          ConfigManager.BISNameSendRecAllowed = false;
          // The package Name, not an item, carries the BIS device name; the writer puts the BIS
          // device's Name there when one exists and "BIS" otherwise.
          ConfigManager.OnboardDDIFBISDeviceName = configPackage.Name;
          foreach( Item theirItem in configPackage.Items )
          {
            if( theirItem is ConfigItem )
            {
              ConfigItem ci = theirItem as ConfigItem;
              switch( ci.Item )
              {
                case "BISNameSendRecAllowed":
                  ConfigManager.BISNameSendRecAllowed = ConfigManager.IsTrue( ci.Value );
                  break;
                case "IFSupvLatchable":
                  thisPanel.InterfaceSupervisoryLatchable = ConfigManager.IsTrue( ci.Value );
                  break;
                case "BinaryStateMask":
                  // Only the exact string "4352" clears ReadyToARM; any other value, including the
                  // writer's "256" or an unexpected string, sets it true.
                  thisPanel.InterfaceSupervisoryConsiderReadyToARM = true;
                  if (ci.Value == "4352")
                    thisPanel.InterfaceSupervisoryConsiderReadyToARM = false;
                  break;
                case "IsPanelWideLD":
                  // Stored in the static ConfigManager rather than on the panel, so it persists
                  // across panels until another read or assignment changes it.
                  ConfigManager.PanelWideLDForBIS = ConfigManager.IsTrue( ci.Value );
                  break;
                case "BlockCommandsFromBIS":
                  thisPanel.BlockCommandsFromBIS = ConfigManager.IsTrue( ci.Value );
                  break;
              }
            }
            else if( theirItem is ConfigPackage )
            {
              // DeviceInfo is read inline here; the recursive walk later visits the same package
              // again, but DeviceInfo has no case at top level, so that second visit changes
              // nothing.
              ConfigPackage cp = theirItem as ConfigPackage;
              if( cp.Type == "DeviceInfo" )
              {
                foreach( Item subItem in cp.Items )
                {
                  if( subItem is ConfigItem )
                  {
                    ConfigItem ci = subItem as ConfigItem;
                    switch( ci.Item )
                    {
                      // Type, Sub Type and Serial Number are fixed values in the writer and are
                      // not read back.
                      case "Type":
                      case "Sub Type":
                      case "Serial Number":
                        break;
                      case "Reporting Number":
                        // Reset to 0 first so an unparsable value yields 0 rather than a stale
                        // number; the writer's "0000" also parses to 0, while a written value such
                        // as "17" gives 17.
                        ConfigManager.DeviceReportingNumberForBIS = 0;
                        int drn = 0;
                        if( Int32.TryParse( ci.Value, out drn ) )
                          ConfigManager.DeviceReportingNumberForBIS = drn;
                        break;
                    }
                  }
                }
              }
            }
          }
          break;
        // Only the three tamper settings are read back; ReactionLess and the security items the
        // writer adds to this package are ignored here.
        case "OIICoordinator":
          foreach( Item thisItem in configPackage.Items )
          {
            if( thisItem is ConfigItem )
            {
              ConfigItem ci = thisItem as ConfigItem;
              switch( ci.Item )
              {
                case "UserCodeTamperEnabled":
                  thisPanel.UserCodeTamperEnabledForOII = ConfigManager.IsTrue( ci.Value );
                  break;
                case "UserCodeTamperAttempts":
                  int attempts = 0;
                  // On a parse failure the panel keeps its previous attempt count, unlike the BIS
                  // reporting number, which is reset to 0.
                  if( Int32.TryParse( ci.Value, out attempts ) )
                    thisPanel.MaxIncorrectAttemptsForOII = attempts;
                  break;
                case "UserCodeTamperLockoutMinutes":
                  int minutes = 0;
                  if( Int32.TryParse( ci.Value, out minutes ) )
                    thisPanel.LockoutMinutesForOII = minutes;
                  break;
              }
            }
          }
          break;
      }

      // Runs after the switch for every package, matched or not, and visits children depth-first
      // in document order, so if one type appears twice, the later package's values overwrite the
      // earlier ones.
      foreach( Item pi in configPackage.Items )
      {
        if( pi is ConfigPackage )
          ReadConfigPackage( thisPanel, pi as ConfigPackage );
      }
    }

    /// <summary>
    /// Writes custom VALMEMEX_CFG.xml file
    /// </summary>
    public static void WriteConfigFile( MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion )
    {
      // Every other package is added beneath this header in the order of the AddItem calls below:
      // trigger map, PPP translator, VALMEMEX service, BIS service, user database, history
      // service, then the optional OII packages. The last argument records the caller's version as
      // text.
      ConfigPackage headerPackage = ConfigWriterHelper.HeaderPackage( "VALMEMEX Package", "VALMEMEX_1", "0.1.1", true, 1, 10, true, false, valmemexVersion.ToString() );
      
      // Each trigger is written with the same mode, type and profile and the same code twice;
      // ReadConfigPackage has no case for this package.
      ConfigPackage trmPackage = new ConfigPackage( "TriggerResponseMap", "Trigger Response Map", "0.1.1" );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_USER_ADDED",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21040", "21040" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_USER_DELETED",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21050", "21050" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_USER_MODIFIED",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21060", "21060" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_END_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21080", "21080" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_NON_DEFAULT_INSTALLER_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21090", "21090" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_DEFAULT_INSTALLER_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21100", "21100" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_VALMEMEX_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21110", "21110" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_BIS_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21120", "21120" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_FAILED_CONNECTION_ATTEMPT",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21130", "21130" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_MANUFACTURER_USER_ACCESSED_THE_SYSTEM",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21140", "21140" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_END_USER_AUTHORIZED_MANUFACTURER_USER",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21470", "21470" ) );
      trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_USER_DATABASE_DISCONNECT",  "TM_STANDARD", "TYPE_SYSTEM", "Default", "21710", "21710" ) );
      // T_USER_DATABASE_UPDATED is added only for FF30 firmware or later, or when no panel is
      // connected; the check uses ValmemexSession.CurrentPanel, not thisPanel.
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FF30 || !ValmemexSession.Connected )
        trmPackage.AddItem( ConfigWriterHelper.DetectableTriggerPackage( "T_USER_DATABASE_UPDATED", "TM_STANDARD", "TYPE_SYSTEM", "Default", "21700", "21700" ) );
      headerPackage.AddItem( trmPackage );
      
      // Mirrors the PPPTranslator case in ReadConfigPackage item for item, so every value written
      // here is read back into the same panel property.
      ConfigPackage translatorPackage = new ConfigPackage( "PPPTranslator", "PPP Translator (for map_pppd)", "0.1.1" );
      translatorPackage.AddItem( new ConfigItem( "PPP_IPAddress_Panel", thisPanel.PPPPanelIpAddress ) );
      translatorPackage.AddItem( new ConfigItem( "PPP_IPAddress_RPSPC", thisPanel.VALMEMEXIpAddress ) );
      translatorPackage.AddItem( new ConfigItem( "PPP_ModemType", ModemTypeOptions.ConvertToConfigString( thisPanel.PPPModemType ) ) );
      translatorPackage.AddItem( new ConfigItem( "PPP_PanelModemPhoneNumber", thisPanel.PPPModemPhoneNumber ) );
      translatorPackage.AddItem( new ConfigItem( "PPP_UseOnboardTTY", thisPanel.PPPUseOnboardTTY ? "YES" : "NO" ) );
      translatorPackage.AddItem( new ConfigItem( "PPP_BaudRate", BaudRateOptions.ConvertToString( thisPanel.PPPBaudRate ) ) );
      headerPackage.AddItem( translatorPackage );

      // This DeviceInfo instance belongs to the VALMEMEX service package. The BIS package gets its own
      // instance at line 301 rather than sharing this one.
      ConfigPackage deviceInfo = new ConfigPackage( "DeviceInfo", "SystemKeypadDeviceInfo" );
      deviceInfo.AddItem( new ConfigItem( "Type", "TYPE_SYSTEM" ) );
      deviceInfo.AddItem( new ConfigItem( "Sub Type", "ArmingDevice" ) );
      deviceInfo.AddItem( new ConfigItem( "Serial Number", "0x0" ) );
      deviceInfo.AddItem( new ConfigItem( "Reporting Number", "0000" ) );
      
      ConfigPackage gatewayPackage = new ConfigPackage( "RTEServiceVALMEMEX", "VALMEMEX", "0.1.1" );
      // Each service has its own fixed port: 6792 VALMEMEX, 6793 BIS, 6794 user database, 6795 history
      // service.
      gatewayPackage.AddItem( new ConfigItem( "Server Port", 6792.ToString() ) );
      // These fixed tamper and access values are written for the BIS package as well; the reader
      // takes them back from neither service package.
      gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
      gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
      gatewayPackage.AddItem( new ConfigItem( "DisarmLocalAreaOnLogin", "NO" ) );
      gatewayPackage.AddItem( new ConfigItem( "LogicalModifierUserTamper", "22" ) );
      gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperAttempts", "5" ) );
      gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperLockoutMinutes", "2" ) );
      gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
      // Heartbeat timeouts, in seconds from thisPanel, go into this package for VERSION25 firmware
      // or later, or offline.
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION25 || !ValmemexSession.Connected )
      {
        gatewayPackage.AddItem( new ConfigItem( "Ethernet_HeartBeat", thisPanel.HeartbeatPanelTimeoutSeconds.ToString() ) );
        gatewayPackage.AddItem( new ConfigItem( "Dialup_HeartBeat", thisPanel.PPPHeartbeatPanelTimeoutSeconds.ToString() ) );
      }
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION26 || !ValmemexSession.Connected )
      {
        // Written for VERSION26 or later, or offline; the reader does not restore
        // SWUpdateWithManufacturerUserActive.
        gatewayPackage.AddItem( new ConfigItem( "AllowFirmwareUpdateOnlyWhenManufactureUserLoggedIn", String.Format( m_YesNoFormatter, "{0:YES/NO}", thisPanel.SWUpdateWithManufacturerUserActive ) ) );
      }

      // DeviceInfo is added before StartupAuth, so both become children of the VALMEMEX service
      // package in that order.
      gatewayPackage.AddItem( deviceInfo );

      // StartupAuth sits under RTEServiceVALMEMEX rather than the header; the reader finds it only
      // through its recursive walk.
      ConfigPackage startupAuthPackage = new ConfigPackage( "StartupAuth", String.Empty );
      startupAuthPackage.AddItem( new ConfigItem( "AuthConnection", thisPanel.AuthConnection ? "YES" : "NO" ) );
      startupAuthPackage.AddItem( new ConfigItem( "RequireCallback", thisPanel.RequireCallback ? "YES" : "NO" ) );
      startupAuthPackage.AddItem( new ConfigItem( "AuthCallback", "NO" ) );
      // Inverted like the reader: a panel that allows connection while armed writes
      // RequireDisarmed as NO.
      startupAuthPackage.AddItem( new ConfigItem( "RequireDisarmed", thisPanel.AllowConnectionIfArmed ? "NO" : "YES" ) );
      startupAuthPackage.AddItem( new ConfigItem( "AllowDialInConnection", thisPanel.AllowDialInConnection ? "YES" : "NO" ) );
      startupAuthPackage.AddItem( new ConfigItem( "CallbackNumber", thisPanel.VALMEMEXPhoneNumber, String.Empty ) );
      gatewayPackage.AddItem( startupAuthPackage );
      headerPackage.AddItem( gatewayPackage );

      // First device in the current panel's device list that is a BISDevice, or null when there is
      // none; the package name and several later items depend on it.
      Device bisDevice = ValmemexSession.CurrentPanel.DeviceListPP.Find(delegate(Device d) { return (d is BISDevice); });
      if( bisDevice != null )
      {
        // The variable is reused; the VALMEMEX package was already added to the header at line 257, so
        // replacing the reference here does not affect it.
        gatewayPackage = new ConfigPackage( "RTEServiceBIS", bisDevice.Name, "0.1.1" );
        // Only with a BIS device is the package named after it and BISNameSendRecAllowed written
        // as YES; without one the package is named "BIS", the item is omitted, and the reader's
        // reset leaves the setting false.
        gatewayPackage.AddItem( new VALMEMEXItem( "BISNameSendRecAllowed", "YES" ) );
      }
      else
        gatewayPackage = new ConfigPackage( "RTEServiceBIS", "BIS", "0.1.1" );
      gatewayPackage.AddItem( new ConfigItem( "Server Port", 6793.ToString() ) );
      gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
      gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
      gatewayPackage.AddItem( new ConfigItem( "DisarmLocalAreaOnLogin", "NO" ) );
      gatewayPackage.AddItem( new ConfigItem( "LogicalModifierUserTamper", "22" ) );
      gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperAttempts", "5" ) );
      gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperLockoutMinutes", "2" ) );
      gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );

      // VERSION13 or later, or offline; both values come from the session's current panel, while
      // the reader stores them on thisPanel.
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION13 || !ValmemexSession.Connected )
      {
        // Negating the value and swapping the word order cancel out, so this writes the same word
        // that "{0:YES/NO}" would give for InterfaceSupervisoryLatchable itself.
        gatewayPackage.AddItem( new ConfigItem( "IFSupvLatchable", String.Format( m_YesNoFormatter, "{0:NO/YES}", !ValmemexSession.CurrentPanel.InterfaceSupervisoryLatchable ) ) );

        // ReadyToARM true writes "256" and false writes "4352"; the reader maps only "4352" to
        // false, so both states survive a write and read.
        if( ValmemexSession.CurrentPanel.InterfaceSupervisoryConsiderReadyToARM )
          gatewayPackage.AddItem( new ConfigItem( "BinaryStateMask", "256" ) );
        else
          gatewayPackage.AddItem( new ConfigItem( "BinaryStateMask", "4352" ) );
      }
      // FF_2_2 or later, or offline; the value is read back onto thisPanel.BlockCommandsFromBIS.
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.FF_2_2 || !ValmemexSession.Connected )
      {
        gatewayPackage.AddItem( new ConfigItem( "BlockCommandsFromBIS", String.Format( m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.BlockCommandsFromBIS ) ) );
      }
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION21 || !ValmemexSession.Connected )
      {
        // IsPanelWideLD needs both the firmware condition and a BIS device; its value comes from
        // the device, and the reader stores it in ConfigManager.PanelWideLDForBIS.
        if( bisDevice != null )
        {
          gatewayPackage.AddItem( new ConfigItem( "IsPanelWideLD", String.Format( m_YesNoFormatter, "{0:YES/NO}", bisDevice.PanelWideLD ) ) );
        }
      }
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION25 || !ValmemexSession.Connected )
      {
        gatewayPackage.AddItem( new ConfigItem( "Ethernet_HeartBeat", thisPanel.HeartbeatPanelTimeoutSeconds.ToString() ) );
        gatewayPackage.AddItem( new ConfigItem( "Dialup_HeartBeat", thisPanel.PPPHeartbeatPanelTimeoutSeconds.ToString() ) );
      }
      deviceInfo = new ConfigPackage( "DeviceInfo", "SystemKeypadDeviceInfo" );
      deviceInfo.AddItem( new ConfigItem( "Type", "TYPE_SYSTEM" ) );
      deviceInfo.AddItem( new ConfigItem( "Sub Type", "ArmingDevice" ) );
      deviceInfo.AddItem( new ConfigItem( "Serial Number", "0x0" ) );
      // The condition reduces to VERSION29 or later, or offline. Inside it the device's reporting
      // number is written only when a BIS device exists and event reporting is DDFeatures; every
      // other case writes "0000", which the reader turns into 0.
      if( ( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION29 && ValmemexSession.Connected ) || !ValmemexSession.Connected )
      {
        if( bisDevice != null && ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.DDFeatures )
          deviceInfo.AddItem( new ConfigItem( "Reporting Number", bisDevice.DeviceReportingNumber.ToString() ) );
        else
          deviceInfo.AddItem( new ConfigItem( "Reporting Number", "0000" ) );
      }
      else // online for previous version firmware
      {
        deviceInfo.AddItem( new ConfigItem( "Reporting Number", "0000" ) );
      }

      // This nested DeviceInfo is what the reader's inline DeviceInfo branch parses for the BIS
      // reporting number.
      gatewayPackage.AddItem( deviceInfo );
      headerPackage.AddItem( gatewayPackage );


      // The user database and history packages carry only the Ethernet heartbeat; the dial-up
      // heartbeat is written only for the VALMEMEX and BIS packages.
      gatewayPackage = new ConfigPackage( "VALMEMEXUserDatabase", "VALMEMEX USERDB", "0.1.1" );
      // The user database package has no Exit_Delay, tamper, DeviceInfo or StartupAuth entries,
      // and ReadConfigPackage has no case for it.
      gatewayPackage.AddItem( new ConfigItem( "Server Port", 6794.ToString() ) );
      gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
      gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION25 || !ValmemexSession.Connected )
      {
        gatewayPackage.AddItem( new ConfigItem( "Ethernet_HeartBeat", thisPanel.HeartbeatPanelTimeoutSeconds.ToString() ) );
      }
      headerPackage.AddItem( gatewayPackage );


      // Same shape as the user database package apart from port and names; it is not read back
      // either.
      gatewayPackage = new ConfigPackage( "VALMEMEXHistoryService", "VALMEMEX HISTSER", "0.1.1" );
      gatewayPackage.AddItem( new ConfigItem( "Server Port", 6795.ToString() ) );
      gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
      gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
      if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION25 || !ValmemexSession.Connected )
      {
        gatewayPackage.AddItem( new ConfigItem( "Ethernet_HeartBeat", thisPanel.HeartbeatPanelTimeoutSeconds.ToString() ) );
      }
      headerPackage.AddItem( gatewayPackage );

      // Needs EnableOII on the session's current panel and VERSION27 or later, or offline. When
      // skipped, no OIICoordinator package exists, so reading such a file leaves the panel's OII
      // tamper settings unchanged.
      if( ValmemexSession.CurrentPanel.EnableOII && ( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION27 || !ValmemexSession.Connected ) )
      {
        // Ten OIIMAPInterface packages follow, identical except for SIID, which runs from
        // "0.0.OII.1.1" to "0.0.OII.10.1"; the reader has no case for this type.
        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        // The SIID is set directly on each package, as it is the only value that tells the ten
        // interface packages apart.
        gatewayPackage.SIID = "0.0.OII.1.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.2.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.3.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.4.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.5.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.6.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.7.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.8.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.9.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        gatewayPackage = new ConfigPackage( "OIIMAPInterface", "OII", "0.1.1" );
        gatewayPackage.SIID = "0.0.OII.10.1";
        gatewayPackage.AddItem( new ConfigItem( "LocalArea", thisPanel.ControlPanelArea.SIID ) );
        gatewayPackage.AddItem( new ConfigItem( "Exit_Delay", "EXIT_DELAY_1" ) );
        gatewayPackage.AddItem( new ConfigItem( "AllowAccessOutsideScope", "YES" ) );
        headerPackage.AddItem( gatewayPackage );

        // Unlike the service packages' fixed tamper values, the coordinator writes the panel's own
        // OII attempts and lockout minutes, which ReadConfigPackage reads back.
        gatewayPackage = new ConfigPackage( "OIICoordinator", "OIICoordinator", "0.1.1" );
        gatewayPackage.AddItem( new ConfigItem( "ReactionLess", String.Format( m_YesNoFormatter, "{0:YES/NO}", thisPanel.ReactionlessInterface ) ) );
        gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperEnabled", String.Format( m_YesNoFormatter, "{0:YES/NO}", thisPanel.UserCodeTamperEnabledForOII ) ) );
        gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperAttempts", thisPanel.MaxIncorrectAttemptsForOII.ToString() ) );
        gatewayPackage.AddItem( new ConfigItem( "UserCodeTamperLockoutMinutes", thisPanel.LockoutMinutesForOII.ToString() ) );
        if( ValmemexSession.CurrentPanel.EnableOII && ( ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.VERSION23 && ValmemexSession.Connected ) )
        {
          gatewayPackage.AddItem( new ConfigItem( "EnableForwardSecrecy", "NO" ) );
        }
        if( ValmemexSession.CurrentPanel.EnableOII && ( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION24 || !ValmemexSession.Connected ) )
        {
          gatewayPackage.AddItem( new ConfigItem( "EnableNonPerfectForwardSecrecy", String.Format( m_YesNoFormatter, "{0:YES/NO}", thisPanel.EnableForwardSecrecy ) ) );
        }
        // The TLS 1.0 setting is added for VERSION28 or later, or offline, and is not read back.
        if( ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.VERSION28 || !ValmemexSession.Connected )
        {
          gatewayPackage.AddItem( new ConfigItem( "EnableTLSv1_0", String.Format( m_YesNoFormatter, "{0:YES/NO}", thisPanel.AllowTLSv10 ) ) );
        }

        headerPackage.AddItem( gatewayPackage );
      }

      // The finished tree becomes the root of a GS_Config_File, the same type ReadConfigFile casts
      // to, and is written under the fixed file name in outputPath.
      GS_Config_File newCfg = new GS_Config_File()
      {
        ConfigPackage = headerPackage
      };
      XmlUtility.Serialize( newCfg, Path.Combine( outputPath, OutputFile ) );
    }

    /// <summary>
    /// Collects the SIIDs of the given areas and all their nested areas depth-first, each area
    /// before its contained areas. For a list [A containing B, which contains C; then D] the result
    /// is A, B, C, D. An empty list yields an empty list; a null ContainedAreaList would throw at
    /// the Count check.
    /// </summary>
    private static List<string> GetAllLevel2AreaSIIDs(IList<Level2Area> level2AreaList)
    {
      List<string> returnValue = new List<string>();
      foreach (Level2Area a2a in level2AreaList)
      {
        returnValue.Add(a2a.SIID);
        if (a2a.ContainedAreaList.Count > 0)
          returnValue.AddRange(GetAllLevel2AreaSIIDs(a2a.ContainedAreaList));
      }
      return returnValue;
    }
  }
}
