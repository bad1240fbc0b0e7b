/*
 * Builds the panel's compact configuration as an XML document, saves it, and then derives a JSON
 * file from the same document. WriteConfigFile appends one areaConfiguration node per control
 * panel or level-2 area, then internalProgramsConfiguration nodes, then device configuration nodes
 * through CreateDeviceConfigPackage, which relies on CreateDeviceConfigValues and
 * GetDeviceTypeAndSubtype. Apart from area names and internal program entries, the method reads
 * much of its data from ValmemexSession.CurrentPanel rather than the panel argument: SIID mapping,
 * firmware, reporting and OII flags, and the device list in CreateDeviceConfigPackage. That
 * session panel must therefore be set before the call. Placeholder entries are added so that
 * repeated XML elements become JSON arrays, and string replacements on the JSON text remove them
 * afterwards.
 */
using Ixdalin.VALMEMEX.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Generates the panel_cfg_compact.xml
    /// </summary>
    public static class CompactConfigManager
    {

        #region Private Member Variables

        /// <summary>
        /// Logger named after the declaring type. Both catch blocks in WriteConfigFile write to it
        /// before rethrowing.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Fixed file name for the XML output. The JSON file takes the same base name with a .json
        /// extension, so both files land in outputPath side by side.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                return "panel_cfg_compact.xml";
            }
        }

        #region CONFIGREAD
        public static void ReadConfigFile(MapSecurityPanel thisPanel, String outputPath)
        {
        }

        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
        }

        #endregion //end of Configuration Read

        #region CONFIGWRITE

        /// <summary>
        /// Builds the compact XML in outputPath, overwriting any earlier file, then writes a JSON
        /// file of the same base name next to it. When retainXMLConfigFile is false, the XML file
        /// is deleted afterwards. Exceptions are logged and rethrown. valmemexVersion is not read.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion, bool retainXMLConfigFile)
        {
            // Outer guard for the whole build. Any exception, including one already logged by the
            // inner JSON catch, is logged again here and rethrown, so callers still see the
            // failure.
            try
            {
                // Local document that every helper below writes into. Nodes must be created by
                // this same document before they can be appended to it.
                XmlDocument m_PanelConfigurationDocument = new XmlDocument();

                //create the xml declaration
                XmlNode xmlDeclarationNode = m_PanelConfigurationDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration is appended first and is serialized later as the "?xml" key. The
                // JSON step removes that key by exact text match, so changing the version or
                // encoding here also requires changing that match string.
                m_PanelConfigurationDocument.AppendChild(xmlDeclarationNode);

                //create the XML Root Container Node
                XmlNode panelconfigRoot =
                    m_PanelConfigurationDocument.CreateElement("panelConfiguration");
         
                // Single root element. Area, internal program and device nodes are all appended
                // directly under it as siblings, in that order.
                m_PanelConfigurationDocument.AppendChild(panelconfigRoot);

                // Walks the visible areas only, and each area is considered once. Areas of other
                // types are skipped silently by the test below.
                foreach (Area area in thisPanel.GetAllVisibleAreaList())
                {
                    // Only these two area kinds produce an areaConfiguration node. For both kinds
                    // the child order is name, siid, disarm flag, auto-disarm flag, parent type,
                    // contained options, contained area list, then device list.
                    if (area is ControlPanelArea || area is Level2Area)
                    {
                        // Create the areaConfiguration note
                        XmlNode areaConfigurationNode = m_PanelConfigurationDocument.CreateElement("areaConfiguration");

                        // Populate the areaConfiguration node
                        panelconfigRoot.AppendChild(areaConfigurationNode);

                        // The area name is written as given, with no SIID mapping.
                        areaConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentNameTag, area.Name));

                        // The area SIID is passed through the session panel's database mapping, as
                        // every SIID written through CreateConfigValuesWithSIID is.
                        areaConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentSiidTag,
                                ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID)));

                        // Differentiate between CPA and Level2Area logic
                        if (area is ControlPanelArea)
                        {
                            // The cast cannot yield null here because the branch is guarded by the
                            // type test above.
                            ControlPanelArea cpa = area as ControlPanelArea;

                            // Disarm area when all other areas are disarmed
                            string disarmIfAllDisarmedValue = ConfigConstants.ConfigDocumentAllDisarmNoConstraintValue; //should not be NULL or INVALID, but we cover

                            // Maps the disarm relationship to text. The AllAreaDisarmCpa case
                            // gives the literal "YES", while the no-constraint case and any other
                            // value fall back to the no-constraint constant. For example, an
                            // unrecognised enum value still produces the no-constraint text.
                            switch (cpa.CpaToAllAreaDisarmRelationship)
                            {
                                case CpaToAllAreaDisarmingRelationshipTypes.AllAreaDisarmCpa:
                                    // A literal rather than a ConfigConstants value. Any consumer
                                    // of this field must accept this exact text.
                                    disarmIfAllDisarmedValue = "YES";
                                    break;
                                case CpaToAllAreaDisarmingRelationshipTypes.AllAreaDisarmNoConstraint:
                                    disarmIfAllDisarmedValue = ConfigConstants.ConfigDocumentAllDisarmNoConstraintValue;
                                    break;
                                default:
                                    disarmIfAllDisarmedValue = ConfigConstants.ConfigDocumentAllDisarmNoConstraintValue;
                                    break;
                            }

                            areaConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                ConfigConstants.ConfigDocumentDisarmIfAllDisarmedTag,
                                disarmIfAllDisarmedValue));

                            // Auto disarm when all areas are disarmed
                            string encryptAutoDisarmedValue = ConfigConstants.ConfigValueFalse;
                            // The flag is written as the true or false constant text. The JSON
                            // step later turns the autoDisarmed string values "true" and "false"
                            // into JSON booleans by matching on the key name.
                            if (cpa.AutoDisarmWhenAllAreasDisarmed == true)
                            {
                                encryptAutoDisarmedValue = ConfigConstants.ConfigValueTrue;
                            }
                            else
                            {
                                encryptAutoDisarmedValue = ConfigConstants.ConfigValueFalse;
                            }

                            areaConfigurationNode.AppendChild(
                                CreateConfigValues
                                    (
                                        m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentAutoDisarmedTag,
                                        encryptAutoDisarmedValue
                                    )
                                );

                            // A control panel area is never written as a parent: its parent type
                            // is always the not-a-parent value and its contained options are
                            // always none.
                            areaConfigurationNode.AppendChild(
                                CreateConfigValues(
                                    m_PanelConfigurationDocument,
                                    ConfigConstants.ConfigDocumentParentAreaTypeTag,
                                    ConfigConstants.ConfigDocumentNotAParentParentAreaTypeValue));

                            // Paired with the parent type above. Only level-2 areas of Master type
                            // can carry contained options other than none.
                            areaConfigurationNode.AppendChild(
                                CreateConfigValues(
                                    m_PanelConfigurationDocument,
                                    ConfigConstants.ConfigDocumentContainedAreaOptionsTypeTag,
                                    ConfigConstants.ConfigDocumentNoneContainedAreaOptionsTypeValue));

                            //add siid=0.0.0.0 twice for area firmware mpa-3448
                            areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument, ConfigConstants.ConfigDocumentContainedAreaList, ConfigConstants.HighWayConfigSIIDNoneValue));
                            areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument, ConfigConstants.ConfigDocumentContainedAreaList, ConfigConstants.HighWayConfigSIIDNoneValue));

                        }
                        else if (area is Level2Area)
                        {
                            // Level-2 areas do not have the two disarm settings. Those elements
                            // are still written with fixed defaults so that every
                            // areaConfiguration node has the same children.
                            Level2Area l2a = area as Level2Area;

                            // Disarm if all areas disarmed does not exist for Level2Area. Add one onto document as a required element
                            areaConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                ConfigConstants.ConfigDocumentDisarmIfAllDisarmedTag,
                                ConfigConstants.ConfigDocumentAllDisarmNoConstraintValue));

                            // Auto disarm when all areas are disarmed does not exist for Level2Area. Add one onto document as a required element
                            areaConfigurationNode.AppendChild(
                                CreateConfigValues
                                    (
                                        m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentAutoDisarmedTag,
                                        ConfigConstants.ConfigValueFalse
                                    )
                                );

                            // Set the parent area type
                            string parentAreaTypeValue = ConfigConstants.ConfigDocumentNotAParentParentAreaTypeValue;

                            // Translates the area's parent type to the document value. For
                            // example, Bank gives the bank constant and PassThruDoor gives the
                            // pass-through constant. None and any unlisted value give
                            // not-a-parent.
                            switch (l2a.AreaType)
                            {
                                case AreaParentTypes.Bank:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentSntBankParentAreaTypeValue;
                                    break;
                                case AreaParentTypes.Master:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentSntMasterParentAreaTypeValue;
                                    break;
                                case AreaParentTypes.None:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentNotAParentParentAreaTypeValue;
                                    break;
                                case AreaParentTypes.PassThruDoor:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentSntPassthruParentAreaTypeValue;
                                    break;
                                case AreaParentTypes.Shared:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentSntSharedParentAreaTypeValue;
                                    break;
                                default:
                                    parentAreaTypeValue = ConfigConstants.ConfigDocumentNotAParentParentAreaTypeValue;
                                    break;
                            }

                            areaConfigurationNode.AppendChild(
                                CreateConfigValues(
                                    m_PanelConfigurationDocument,
                                    ConfigConstants.ConfigDocumentParentAreaTypeTag,
                                    parentAreaTypeValue));

                            // Set the contained area options
                            string containedAreaValue = ConfigConstants.ConfigDocumentNoneContainedAreaOptionsTypeValue;

                            // Contained area options depend on the child arming setting only for
                            // Master areas. Every other parent type keeps the none value set just
                            // above.
                            if (l2a.AreaType == AreaParentTypes.Master)
                            {
                                // The arming options are stored as a string and parsed here. A
                                // string that parses to an unlisted type falls to the default and
                                // writes none.
                                switch (ParentArmingOptions.ConvertFromString(l2a.ChildAreaArmingOptions))
                                {
                                    case ParentArmingTypes.SntFollowMasterArmingResponse: //SntFollowMasterArmingResponse
                                        containedAreaValue = ConfigConstants.ConfigDocumentArmDisarmChildAreaContainedAreaOptionsTypeValue;
                                        break;
                                    case ParentArmingTypes.SntMasterArmingIfChildArmed: //SntMasterArmingIfChildArmed
                                        containedAreaValue = ConfigConstants.ConfigDocumentArmableIfChildArmedContainedAreaOptionsTypeValue;
                                        break;
                                    case ParentArmingTypes.SntParentIndependent: //SntParentIndependent
                                        containedAreaValue = ConfigConstants.ConfigDocumentNoneContainedAreaOptionsTypeValue;
                                        break;
                                    default:
                                        containedAreaValue = ConfigConstants.ConfigDocumentNoneContainedAreaOptionsTypeValue;
                                        break;
                                }
                            }

                            areaConfigurationNode.AppendChild(
                                CreateConfigValues(
                                    m_PanelConfigurationDocument,
                                    ConfigConstants.ConfigDocumentContainedAreaOptionsTypeTag,
                                    containedAreaValue));

                            //add siid=0.0.0.0 twice for area firmware mpa-3448
                            areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument, ConfigConstants.ConfigDocumentContainedAreaList, ConfigConstants.HighWayConfigSIIDNoneValue));
                            // These are the same two placeholders as for control panel areas,
                            // added before the real contained areas so the list stays an array
                            // when there are zero or one real entries.
                            areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument, ConfigConstants.ConfigDocumentContainedAreaList, ConfigConstants.HighWayConfigSIIDNoneValue));

                            // Add all contained areas to document
                            foreach (Level2Area containedArea in l2a.ContainedAreaListPP)
                            {
                                // Each contained area SIID is mapped through the session panel.
                                // Real entries follow the placeholders, so their relative order is
                                // preserved in the JSON array.
                                areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                ConfigConstants.ConfigDocumentContainedAreaList, (containedArea as Area).SIID));
                            }

                        }

                        // Selects the connected devices whose Area is this same area. The full
                        // connected list is scanned again for every area, so the cost grows with
                        // areas times devices.
                        List<Device> deviceList = thisPanel.GetConnectedDeviceList().FindAll(delegate(Device d)
                        {
                            return d.Area == area;
                        });

                        //Add siid=0.0.0.0 twice for device firmware MPA-3448
                        areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentDeviceList,
                                    ConfigConstants.HighWayConfigSIIDNoneValue));

                        // These placeholders guarantee the device list is serialized as an array.
                        // They are written before the per-device entries and removed in the JSON
                        // step.
                        areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentDeviceList,
                                    ConfigConstants.HighWayConfigSIIDNoneValue));

                        // Each device goes through an if/else chain where the first matching
                        // branch wins. A device that matches no branch gets no entry.
                        // CreateDeviceConfigPackage repeats the same chain, so a change here
                        // usually needs the same change there to keep area lists and device nodes
                        // consistent.
                        foreach (Device device in deviceList)
                        {
                            // The following device check update is done for handling Onboard or ICP1 or Virtual  device in Area
                            //MPA 1386
                            if (ConfigBusinessRules.IncludeDeviceInLD(device) == true)
                            {
                                areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentDeviceList,
                                                device.SIID));
                            }
                            else if (device.DeviceType == Device.DeviceTypes.VirtualMCPin ||
                                      device.DeviceType == Device.DeviceTypes.VirtualMCPout ||
                                      device is VirtualKeySwitchDevice)
                            {
                                //To include virtual devices in the same area as CPA's (canned and custom)
                                //This check needs to be updated if virtual device area assignment is changed
                                areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentDeviceList,
                                                device.SIID));
                            }
                            // MPA 1386 changes to bring Ethernet and wireless modem
                            // device under area section
                            
                                else if (device is EthernetDevice && (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.PanelExecutesReports &&
                                     (ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count > 0)))
                            {
                                //To include Ethernet device in the same area as CPA's (canned and custom)
                                areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentDeviceList,
                                                device.SIID));
                            }
                            else if (device is WirelessModemDevice && (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.PanelExecutesReports &&
                                     (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count > 0)))
                            {
                                //To include Wireless Modem device in the same area as CPA's (canned and custom)
                                areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentDeviceList,
                                                device.SIID));
                            }
                            
                            else if (device is UserSupervisionDevice &&
                                ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version74)
                                || !ValmemexSession.Connected)
                                && (device as UserSupervisionDevice).AssociatedUser != null
                                && (device as UserSupervisionDevice).AssociatedUser.IsOIIUser)
                            {
                                //To include SupervisionDevice devices in the same area as CPA's (canned and custom)
                                areaConfigurationNode.AppendChild(
                                    CreateConfigValuesWithSIID(
                                        m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDocumentDeviceList,
                                        device.SIID));

                            }
                        }

                        // The OII tamper SIID is attached to control panel areas only. It requires
                        // firmware at Version74 or above, or no live connection, plus OII enabled
                        // and the user code tamper flag set. If several control panel areas exist,
                        // each one lists it.
                        if (((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version74)
                                || !ValmemexSession.Connected)
                            && area is ControlPanelArea
                            && ValmemexSession.CurrentPanel.EnableOII
                            && ValmemexSession.CurrentPanel.UserCodeTamperEnabledForOII)
                        {
                            //To include OII device in the same area as CPA's (canned and custom)
                            areaConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                    ConfigConstants.ConfigDocumentDeviceList,
                                    TamperDevice.OIISiid));
                        }
                    }
                }
                // The test counts AreaListPP, not the visible list used above. When that count is
                // zero, one areaConfiguration holding only the dummy area tag is appended, and the
                // dummy-entry replacements in the JSON step are written to remove it.
                if (thisPanel.AreaListPP.Count <= 0)
                {
                    // Create the areaConfiguration node
                    XmlNode areaConfigurationNode = m_PanelConfigurationDocument.CreateElement("areaConfiguration");

                    // Populate the areaConfiguration node
                    panelconfigRoot.AppendChild(areaConfigurationNode);

                    areaConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDummyAreaTag,
                                        ConfigConstants.HighWayConfigSIIDNoneValue));
                }

                //before the device and ip call this. device and IP save the doc and then open after a
                //while and SAVE AGAIN. this messes the document. so its intentially SAVED here
                m_PanelConfigurationDocument.Save(Path.Combine(outputPath, OutputFile));

                //Internal Program section.
                int IPCountValidIP = 0;
                // Internal program nodes are appended only after the first save. The comment above
                // gives the reason for saving at that point, and the file is saved again once the
                // document is complete.
                foreach (InternalProgramUI ip in thisPanel.InternalProgramUIList)
                {
                    // Programs with no devices produce no node and are not counted. IPCountValidIP
                    // therefore drives the dummy padding below.
                    if (ip.IPDeviceListPP.Count > 0)
                    {
                        IPCountValidIP = IPCountValidIP + 1;
                        // Create the Internal Program Config node
                        XmlNode ipConfigurationNode = m_PanelConfigurationDocument.CreateElement("internalProgramsConfiguration");

                        // Populate the internal program node
                        panelconfigRoot.AppendChild(ipConfigurationNode);

                        // Create the Internal Program Config node
                        ipConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentNameTag, ip.InternalProgramName));

                        // The program type enum is written as its integer after a fixed prefix,
                        // without SIID mapping. For example, a type whose underlying value is 3
                        // gives "internalprogram/3".
                        ipConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                            ConfigConstants.ConfigDocumentSiidTag,
                            "internalprogram/"
                                + (int)ip.InternalProgramType));

                        foreach (Device device in ip.IPDeviceListPP)
                        {
                            // With exactly one device, the loop runs once and adds a single
                            // placeholder before that device, so the device list still has two
                            // entries and becomes an array. With two or more devices, it is
                            // already repeated and no placeholder is added.
                            if (ip.IPDeviceListPP.Count == 1)
                            {
                                ipConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                ConfigConstants.ConfigDocumentDeviceList,
                                        ConfigConstants.HighWayConfigSIIDNoneValue));
                            }

                            ipConfigurationNode.AppendChild(CreateConfigValuesWithSIID(m_PanelConfigurationDocument,
                                ConfigConstants.ConfigDocumentDeviceList,
                                        device.SIID));

                            //send what device we have in IP
                        }
                    }
                }

                // With exactly one real program, internalProgramsConfiguration would serialize as
                // a single object. A second, dummy node makes it repeated, so the JSON gets an
                // array, and the JSON step later removes the dummy entry.
                if (IPCountValidIP == 1)
                {
                    // Create the Internal Program Config node
                    XmlNode ipConfigurationNode = m_PanelConfigurationDocument.CreateElement("internalProgramsConfiguration");

                    // Populate the internal program node
                    panelconfigRoot.AppendChild(ipConfigurationNode);

                    ipConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDummyIpTag,
                                        ConfigConstants.HighWayConfigSIIDNoneValue));
                }
                else if (IPCountValidIP == 0)
                {
                    //MPA-2471
                    // Create the Internal Program Config node
                    XmlNode ipConfigurationNode = m_PanelConfigurationDocument.CreateElement("internalProgramsConfiguration");

                    // Populate the internal program node
                    panelconfigRoot.AppendChild(ipConfigurationNode);

                    // With no real programs, two dummy nodes are appended. The JSON step removes
                    // the pair as one string, which leaves an empty internalProgramsConfiguration
                    // array.
                    ipConfigurationNode.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDummyIpForZeroIpTag,
                                        ConfigConstants.HighWayConfigSIIDNoneValue));

                    // This second node must be identical to the first, because the JSON
                    // replacement matches both dummy objects together with the comma between them.
                    XmlNode ipConfigurationNode1 = m_PanelConfigurationDocument.CreateElement("internalProgramsConfiguration");

                    // Populate the internal program node
                    panelconfigRoot.AppendChild(ipConfigurationNode1);

                    ipConfigurationNode1.AppendChild(CreateConfigValues(m_PanelConfigurationDocument,
                                        ConfigConstants.ConfigDummyIpForZeroIpTag,
                                        ConfigConstants.HighWayConfigSIIDNoneValue));

                }
                // Device configuration nodes are added last, directly under the root, so they
                // follow the area and internal program nodes in both files. The returned node is
                // the root itself and is not used here.
                CreateDeviceConfigPackage(m_PanelConfigurationDocument, panelconfigRoot);

                // Save the panel configuration document
                m_PanelConfigurationDocument.Save(Path.Combine(outputPath, OutputFile));

                /*************CONVERT XML to JSON and save it****************/
                try
                {
                    // The whole document is serialized, including the declaration. Repeated
                    // sibling elements of one name become JSON arrays, which is why the
                    // placeholder entries above are needed.
                    String finaljsonStr = JsonConvert.SerializeXmlNode(m_PanelConfigurationDocument);

                    // remove namespace for encoding and version, if namespace is changed, the value must be changed accordingly
                    String strJsonNameSpaceForEncoding = "\"?xml\":{\"@version\":\"1.0\",\"@encoding\":\"UTF-8\"},";
                    // First drops the serialized declaration and its trailing comma. The string
                    // then starts with {"panelConfiguration": (22 characters), which Remove(0, 22)
                    // cuts so the root's inner object brace is kept. The final Remove drops the
                    // outer closing brace, leaving just the root's content object.
                    finaljsonStr = finaljsonStr.Replace(strJsonNameSpaceForEncoding, "");
                    //remove panelconfiguration(xml root node) from the string (its mandatory in xml, not meaningful in json)
                    //remove {"panelConfiguration":{ from the string 
                    finaljsonStr = finaljsonStr.Remove(0, 22);
                    //remove last one set of parenthesis which is left due to above remove of xml parent node
                    //remove } from the string 
                    finaljsonStr = finaljsonStr.Remove(finaljsonStr.Length - 1);

                    //json can't have a string like \\panelconfigurationserver\valmemex which is extracted from mb config and other
                    //camera images , so replace \\ with \
                    finaljsonStr = finaljsonStr.Replace(@"\\", @"\");
                    
                    //remove the @, which is an xml attribute in xml2json framework
                    finaljsonStr = finaljsonStr.Replace("@", "");

                    //Change value="turn" to true, because we have true and false as strings in the xml file
                    //so serialization is failing. SO we are manually changing it here
                    //xm2json framework has true an false are used as string
                    finaljsonStr = finaljsonStr.Replace("\"autoDisarmed\":\"false\"", "\"autoDisarmed\":false");
                    // Together with the line above, this turns the string values "true" and
                    // "false" for autoDisarmed into JSON booleans. Matching is by exact key and
                    // quoting, so renaming the tag constant breaks the conversion silently.
                    finaljsonStr = finaljsonStr.Replace("\"autoDisarmed\":\"true\"", "\"autoDisarmed\":true");

                    // The same string-to-boolean conversion, for the walk test element written by
                    // both CreateDeviceConfigValues overloads.
                    finaljsonStr = finaljsonStr.Replace("\"partOfWalktest\":\"false\"", "\"partOfWalktest\":false");
                    finaljsonStr = finaljsonStr.Replace("\"partOfWalktest\":\"true\"", "\"partOfWalktest\":true");

                    // The same conversion for the bypassable element. After these replacements,
                    // autoDisarmed, partOfWalktest and bypassable are real booleans, and other
                    // "true"/"false" strings stay strings.
                    finaljsonStr = finaljsonStr.Replace("\"bypassable\":\"false\"", "\"bypassable\":false");
                    finaljsonStr = finaljsonStr.Replace("\"bypassable\":\"true\"", "\"bypassable\":true");

                    // Removes the dummy program that was appended when exactly one real program
                    // existed. The leading comma in the match means it is removed only when it
                    // follows another array element.
                    finaljsonStr = finaljsonStr.Replace(",{\"dummyIp\":\"0.0.0.0\"}", "");
                    // Removes the two zero-program dummies together. For example,
                    // "internalProgramsConfiguration":[{dummy},{dummy}] becomes
                    // "internalProgramsConfiguration":[].
                    finaljsonStr = finaljsonStr.Replace("{\"dummyIpForZero\":\"0.0.0.0\"},{\"dummyIpForZero\":\"0.0.0.0\"}", "");
                    // Removes a dummy area object only when it follows another element with a
                    // comma, in the same way as the dummy program removal.
                    finaljsonStr = finaljsonStr.Replace(",{\"dummyArea\":\"0.0.0.0\"}", "");


                    // There are "0.0.0.0" siids for area and device in the firmware. But MPA should parse those. In the json, there are " that should
                    // be removed. SO removing them using g string replace. 
                    String strWith0_0_0_0 = "\"0.0.0.0\",";
                    String strWithOut0_0_0_0 = "\"0.0.0.0\"";
                    finaljsonStr = finaljsonStr.Replace(strWith0_0_0_0, "");
                    finaljsonStr = finaljsonStr.Replace(strWithOut0_0_0_0, "");

                    //write the serialized json string into json file
                    File.WriteAllText(Path.Combine(outputPath, Path.GetFileNameWithoutExtension(OutputFile) + ".json"), finaljsonStr);

                    //Delete the xml file once the JSON is built if the retain flag is set to false
                    string xmlFileFullName = Path.Combine(outputPath, OutputFile);
                    // The XML file is deleted only after the JSON file has been written. If
                    // writing the JSON throws, the XML file stays on disk whatever the retain flag
                    // says.
                    if (!retainXMLConfigFile && File.Exists(xmlFileFullName))
                    {
                        File.Delete(xmlFileFullName); //Delete the xml config file (generated during config upload)
                    }
                }
                catch (Exception ex)
                {
                    // JSON failures are logged with the .json file name here, then rethrown to the
                    // outer catch, which logs them a second time.
                    if (m_Logger.IsErrorEnabled) { m_Logger.Error(string.Format("There is an error while creating panel_cfg_compact.json"), ex); }
                    // The rethrow keeps the original stack trace for the outer handler and the
                    // caller.
                    throw;
                }

                // Reached only when both files were produced without an exception.
                return;

            }
            catch (Exception ex)
            {
                // Covers failures while building or saving the XML, and JSON failures passed on
                // from the inner catch.
                if (m_Logger.IsErrorEnabled) { m_Logger.Error(string.Format("There is an error while creating panel_cfg_compact.xml"), ex); }
                throw;
            }
        }

        /// <summary>
        /// Create the configuration package
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <returns></returns>
        public static XmlNode CreateConfigValues(XmlDocument panelConfigurationDocument, string elementName, string value)
        {
            // Make an element
            XmlNode createConfigValues = panelConfigurationDocument.CreateElement(elementName);
            // Add a value
            createConfigValues.InnerText = value;
            // The value is stored as element text exactly as given, so XML escaping is left to the
            // XmlDocument. Unlike CreateConfigValuesWithSIID, no SIID mapping is applied.
            return createConfigValues;
        }

        /// <summary>
        /// MPA-2718
        /// Create the configuration package but with the 
        /// siid values we get from the panel
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <returns></returns>
        public static XmlNode CreateConfigValuesWithSIID(XmlDocument panelConfigurationDocument, string elementName, string siid)
        {
            // Make an element
            XmlNode createConfigValues = panelConfigurationDocument.CreateElement(elementName);
            // Add a value
            createConfigValues.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(siid);
            // The given SIID is stored after mapping through ValmemexSession.CurrentPanel, so the
            // result depends on the session panel rather than on any panel passed to the caller.
            return createConfigValues;
        }

        /// <summary>
        /// Create the configuration package for List of device
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <returns></returns>
        private static XmlNode CreateDeviceConfigPackage(XmlDocument panelConfigurationDocument, XmlNode deviceParentNode)
        {
            // The device list comes from the session panel, not from the panel passed to
            // WriteConfigFile. Each connected device gets at most one device configuration node,
            // from the first branch that matches.
            foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
            {
                // This is the same inclusion rule as the per-area device lists in WriteConfigFile.
                // Here, though, two device kinds are left out of the node list even when the rule
                // includes them.
                if (ConfigBusinessRules.IncludeDeviceInLD(device) == true)
                {
                    //do not add as child nodes of VDDC
                    if ((device is OnboardDDIFDevice) || (device is CanDDIFDevice))
                    {
                        // Skips the onboard and CAN peripheral bus interface devices, so they get
                        // no device configuration node from this loop.
                        continue;
                    }
                    else
                    {
                        // Each included device gets its own node, appended to the root before it
                        // is filled. The filling step adds the six child elements in a fixed
                        // order.
                        XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                        deviceParentNode.AppendChild(deviceConfigurationNode);
                        CreateDeviceConfigValues(panelConfigurationDocument, device, deviceConfigurationNode);
                    }

                }
                else if (device.DeviceType == Device.DeviceTypes.VirtualMCPin ||
                          device.DeviceType == Device.DeviceTypes.VirtualMCPout ||
                          device is VirtualKeySwitchDevice)
                {
                    // Virtual inputs, outputs and key switches are written even when the inclusion
                    // rule above rejects them, in the same way as the per-area lists.
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, device, deviceConfigurationNode);
                }
                    // MPA 1386 changes to bring Ethernet and wireless modem
                    // device under area section
                
                else if (device is EthernetDevice && (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.PanelExecutesReports &&
                        (ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count > 0)))
                {
                    // Ethernet devices get a node only if IPC is enabled or the session is
                    // offline, the panel executes reports, and at least one receiver has an
                    // Ethernet path.
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, device, deviceConfigurationNode);
                }
                else if (device is WirelessModemDevice && (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || !ValmemexSession.Connected) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.PanelExecutesReports &&
                        (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count > 0)))
                {
                    // This is the wireless modem counterpart of the Ethernet rule. It checks
                    // receivers with a wireless modem path instead.
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, device, deviceConfigurationNode);
                }
                
                else if (device is UserSupervisionDevice &&
                    (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version74
                        || !ValmemexSession.Connected)
                    && (device as UserSupervisionDevice).AssociatedUser != null
                    && (device as UserSupervisionDevice).AssociatedUser.IsOIIUser)
                {
                    // User supervision devices need firmware at Version74 or above, or no live
                    // connection, plus an associated OII user.
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, device, deviceConfigurationNode);
                }
            }

            // Each gateway contributes up to two bus nodes, one per port that has devices. These
            // nodes are built from port fields rather than from a Device object.
            foreach (ZalnoNexDevice gateway in ValmemexSession.CurrentPanel.GetConnectedZalnoNexList())
            {
                // Port 0 is read for every gateway, and a node is written only when something is
                // connected to it. The node's type comes from the gateway topology and its parent
                // SIID from the port's parent device.
                if (gateway.GetCALDELIOPortList()[0].ConnectedDeviceList.Count > 0)
                {
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, deviceConfigurationNode,
                        (gateway.GetCALDELIOPortList()[0] as CALDELIOPort).Name, (gateway.GetCALDELIOPortList()[0] as CALDELIOPort).SIID, GetDeviceTypeAndSubtypeOfLSNBUS(gateway), ConfigConstants.ConfigValueFalse,
                        ConfigConstants.ConfigValueFalse, (gateway.GetCALDELIOPortList()[0] as CALDELIOPort).ParentDevice.SIID);
                }
                // Port 1 is read only for stub topology. The topology test runs first, so gateways
                // with other topologies never index the second port.
                if (gateway.Topology == CALDELIOTopologyOptions.Stub && gateway.GetCALDELIOPortList()[1].ConnectedDeviceList.Count > 0)
                {
                    XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                    deviceParentNode.AppendChild(deviceConfigurationNode);
                    CreateDeviceConfigValues(panelConfigurationDocument, deviceConfigurationNode,
                        (gateway.GetCALDELIOPortList()[1] as CALDELIOPort).Name, (gateway.GetCALDELIOPortList()[1] as CALDELIOPort).SIID, GetDeviceTypeAndSubtypeOfLSNBUS(gateway), ConfigConstants.ConfigValueFalse,
                        ConfigConstants.ConfigValueFalse, (gateway.GetCALDELIOPortList()[1] as CALDELIOPort).ParentDevice.SIID);
                }

            }


            //if the OII tamper point is not included AND OII device is present, do the following
            if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version74 || !ValmemexSession.Connected)
                && ValmemexSession.CurrentPanel.EnableOII
                && ValmemexSession.CurrentPanel.UserCodeTamperEnabledForOII)
            {
                //OII not in any area - there is no table to indicate that
                XmlNode deviceConfigurationNode = CreateNewConfigNode(panelConfigurationDocument);
                // A single OII node is written, with its type text also used as its name, no walk
                // test and no bypass. Its parent SIID is the empty string passed through the SIID
                // mapping.
                deviceParentNode.AppendChild(deviceConfigurationNode);
                CreateDeviceConfigValues(panelConfigurationDocument, deviceConfigurationNode,
                                            ConfigConstants.OII_DEVICE_TYPE,
                                            TamperDevice.OIISiid,
                                            ConfigConstants.OII_DEVICE_TYPE,
                                            ConfigConstants.ConfigValueFalse,
                                            ConfigConstants.ConfigValueFalse,
                                            string.Empty);
            }

            // Returns the same parent node that was passed in, with all device nodes already
            // attached.
            return deviceParentNode;
        }

        /// <summary>
        /// Create all device for given device type
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <param name="device"></param>
        /// <param name="deviceNode"></param>
        public static void CreateDeviceConfigValues(XmlDocument panelConfigurationDocument, Device device, XmlNode deviceNode)
        {
            // Elements are created first and appended at the end, so the element order is fixed
            // whatever branch sets their values.
            XmlNode nameNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentNameTag);
            nameNode.InnerText = device.Name;

            XmlNode siidNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentSiidTag);

            // A CAN peripheral bus interface device is identified by the SIID of its bus, not by
            // its own SIID.
            if (device is CanDDIFDevice)
            {
                string deviceSiid = string.Empty;
                // The internal bus position selects bus A, and every other position selects bus B.
                // For example, an external interface gets the bus B SIID.
                if ((device as CanDDIFDevice).ConnectedTo.StaticPosition == CanBusZone.PRPID.INTERNAL_DDIF)
                    deviceSiid = ConfigConstants.PeripheralBusASIID.ToString();
                else
                    deviceSiid = ConfigConstants.PeripheralBusBSIID.ToString();

                // The chosen bus SIID is mapped through the session panel in the same way as
                // ordinary device SIIDs.
                siidNode.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(deviceSiid);
            }
            else
            {
                // All other devices use their own SIID, mapped through the session panel.
                siidNode.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID);
            }

            // The type text comes from GetDeviceTypeAndSubtype and may be empty for device types
            // it does not list.
            XmlNode deviceTypeNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentTypeTag);
            deviceTypeNode.InnerText = GetDeviceTypeAndSubtype(device);

            // Both flags default to false. Only the type branches below set them to true.
            XmlNode walkTestNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentWalkTestTag);
            walkTestNode.InnerText = ConfigConstants.ConfigValueFalse;

            XmlNode bypassableNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentBypassableTag);
            bypassableNode.InnerText = ConfigConstants.ConfigValueFalse;


            // For point devices, walk test follows the walk test category and bypass follows the
            // device's bypass setting. Block lock and smart key types are the exception.
            if (device is PointDevice)
            {
                if (device.DeviceType == Device.DeviceTypes.Blocklock || device.DeviceType == Device.DeviceTypes.Smartkey)
                {
                    //do nothing - for blocklock/smartkey, walktest node should always be false
                    //and bypassable is ok as false - no bypass logic in SIM
                }
                else
                {
                    // Any walk test category other than None counts as part of the walk test. For
                    // example, a category of None gives false.
                    walkTestNode.InnerText = ((device as PointDevice).WalkTestCategory != PointWalktestCategoryTypes.None) ?
                                                            ConfigConstants.ConfigValueTrue : ConfigConstants.ConfigValueFalse;
                }

                // Block lock and smart key points are always bypassable, whatever their own bypass
                // setting.
                if (device.DeviceType == Device.DeviceTypes.Blocklock || device.DeviceType == Device.DeviceTypes.Smartkey)
                {
                    bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
                }
                else
                {
                    // Only an explicit Yes gives true. Every other YesNoTypes value writes false.
                    bypassableNode.InnerText = ((device as PointDevice).Bypassable == YesNoTypes.Yes) ?
                            ConfigConstants.ConfigValueTrue : ConfigConstants.ConfigValueFalse;
                }
            }
            else if (device is CodedArmingDevice)
            {
                // Coded arming devices are always marked bypassable and keep walk test false.
                bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
                /* walk test is left as false, bypass is true for blocklock/smartkey */
            }
            else if (device is GenericLogicalDevice &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null)
            {
                // A generic logical device is bypassable only when it sits on the AC input,
                // battery charger or ground fault port of a power supply. On any other port both
                // flags stay false.
                if (device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).ACInputPort)
                {
                    bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
                }
                else if (device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).BatteryChargerPort)
                {
                    bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
                }
                else if (device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).GroundFaultPort)
                {
                    bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
                }
            }
            else if (device is BatteryDevice &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null &&
                        device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        (device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).FirstBatteryPort ||
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).SecondBatteryPort))
            {
                // This is reached only for batteries on a power supply's first or second battery
                // port. Other batteries keep bypassable false.
                bypassableNode.InnerText = ConfigConstants.ConfigValueTrue;
            }

            //for onboard,tamper and Blocklock devices, the parentsiid is 0.0.0.0 - no tag will be populated for this
            XmlNode parentSiidNode =
                                panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentParentSiidTag);

            // The parent SIID is filled only when both the port and its parent device exist.
            // Otherwise the element is still written, with no text.
            if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null)
                parentSiidNode.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.ConnectedTo.ParentDevice.SIID);

            // Children are always appended as name, siid, type, walk test, bypassable, parent
            // siid. The second overload keeps the same order, so both kinds of device node match
            // in shape.
            deviceNode.AppendChild(nameNode);
            deviceNode.AppendChild(siidNode);
            deviceNode.AppendChild(deviceTypeNode);
            deviceNode.AppendChild(walkTestNode);
            deviceNode.AppendChild(bypassableNode);
            deviceNode.AppendChild(parentSiidNode);
        }

        /// <summary>
        /// Create Implicit(internal program or ipc OII) device
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <param name="deviceNode"></param>
        public static void CreateDeviceConfigValues(XmlDocument panelConfigurationDocument, XmlNode deviceNode, string name, string siid, string type, string partOfWalktest, string bypassable, string parentSiid)
        {
            // This overload builds a device node from loose values, for entries that have no
            // Device object, such as bus ports and the OII point. The type, walk test and bypass
            // values are written exactly as passed.
            XmlNode nameNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentNameTag);
            nameNode.InnerText = name;

            XmlNode siidNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentSiidTag);
            // The SIID is mapped through the session panel, as in the Device overload.
            siidNode.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(siid);

            XmlNode deviceTypeNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentTypeTag);
            deviceTypeNode.InnerText = type;

            XmlNode walkTestNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentWalkTestTag);
            walkTestNode.InnerText = partOfWalktest;

            XmlNode bypassableNode = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentBypassableTag);
            bypassableNode.InnerText = bypassable;

            //for onboard,tamper and Blocklock devices, the parentsiid is 0.0.0.0 - no tag will be populated for this
            XmlNode parentSiidNode =
                                panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentParentSiidTag);

            // Unlike the Device overload, the parent SIID is always mapped, even when it is empty,
            // as for the OII entry.
            parentSiidNode.InnerText = ValmemexSession.CurrentPanel.GetSiidForDatabase(parentSiid);

            deviceNode.AppendChild(nameNode);
            deviceNode.AppendChild(siidNode);
            deviceNode.AppendChild(deviceTypeNode);
            deviceNode.AppendChild(walkTestNode);
            deviceNode.AppendChild(bypassableNode);
            deviceNode.AppendChild(parentSiidNode);
        }

        /// <summary>
        /// Create a new device configuration node.
        /// </summary>
        /// <param name="panelConfigurationDocument"></param>
        /// <returns></returns>
        public static XmlNode CreateNewConfigNode(XmlDocument panelConfigurationDocument)
        {
            // Every device entry uses the same element name, so several device nodes become a JSON
            // array once there are two or more of them.
            XmlNode createDeviceConfiguration = panelConfigurationDocument.CreateElement(ConfigConstants.ConfigDocumentDeviceConfigurationNode);
            return createDeviceConfiguration;

        }

        /// <summary>
        /// File the nonatomic XML device with the right convert as per atomic device structure.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static string GetDeviceTypeAndSubtype(Device device)
        {
            // Stays empty when no branch matches, so unlisted types, unmatched key switch kinds
            // and unmatched reporting modes all produce an empty type text.
            string deviceTypeStr = string.Empty;

            // Every branch compares this Type with ==, which is exact equality. A subclass
            // therefore matches only a branch that names it, not one for its base class.
            Type type = Ixdalin.Utilities.Reflection.Reflection.GetType(device);


            // A PointDevice on the onboard DDIF is classed as onboard before the CALDELIO expander
            // check, so branch order decides the type.
            if (type == typeof(PointDevice) &&
                device.ConnectedTo != null &&
                device.ConnectedTo.ParentDevice is OnboardDDIFDevice)
            {
                // This is the first branch, so a point device on the onboard interface is classed
                // as onboard even if the expander test below would also match.
                deviceTypeStr = ConfigConstants.OnboardDeviceTypeValue;
            }
            else if (type == typeof(TamperDevice))
            {
                //tamper devices can be part of peripheral devices (eg. BDBs) since the peripheral bus itself is like a comm path, but they're not children de facto.
                deviceTypeStr = ConfigConstants.TamperPointDeviceTypeValue;
            }
            else if ((type == typeof(PointDevice) && device.ConnectedTo != null &&
                                                     device.ConnectedTo.ParentDevice is ICaldelioExpander) ||
                                                    (type == typeof(CodedArmingDevice)))
            {
                // For expander points and coded arming devices, the block lock and smart key
                // checks come before the generic expander type. They look at either the device
                // type or the container.
                if (device.DeviceType == Device.DeviceTypes.Blocklock || device.DeviceContainer is BlocklockUnit)
                {
                    deviceTypeStr = ConfigConstants.Blocklock;
                }
                else if (device.DeviceType == Device.DeviceTypes.Smartkey || device.DeviceContainer is Smartkey)
                {
                    deviceTypeStr = ConfigConstants.Smartkey;
                }
                else
                    deviceTypeStr = ConfigConstants.CaldelioExpanderDeviceTypeValue;
            }
            else if (type == typeof(DS935Device) ||
                        type == typeof(EV435Device) ||
                        type == typeof(IR200Device) ||
                        type == typeof(IR210Device) ||
                        type == typeof(IR250Device) ||
                        type == typeof(IR270Device) ||
                        type == typeof(CALDELIOProWA16KDevice) ||
                        type == typeof(UP350Device) ||
                        type == typeof(UP370Device) ||
                        type == typeof(DS840Device) ||
                        type == typeof(CALDELIOProWA18KDevice))
            {
                // Each group of listed classes maps to one shared category value. Adding a new
                // detector class requires adding it to the matching group, or it falls through to
                // an empty type.
                deviceTypeStr = ConfigConstants.PirDeviceTypeValue;
            }
            else if (type == typeof(GM570Device) ||
                        type == typeof(GM580Device) ||
                        type == typeof(NKS100Device))
            {
                deviceTypeStr = ConfigConstants.SeismicDeviceTypeValue;
            }
            else if (type == typeof(GlassBreakDevice) ||
                        type == typeof(GBS2036Device))
            {
                deviceTypeStr = ConfigConstants.GlassbreakDeviceTypeValue;
            }
            else if (type == typeof(EMK36Device) ||
                        type == typeof(EMK36SDevice) ||
                        type == typeof(SKI100Device))
            {
                deviceTypeStr = ConfigConstants.ContactDeviceTypeValue;
            }
            else if (type == typeof(ND100Device) ||
                        type == typeof(ND200Device))
            {
                deviceTypeStr = ConfigConstants.PanicDeviceTypeValue;
            }
            else if ((type == typeof(StdIntr50Device)) ||
                (type == typeof(StdIntr51Device)) ||
                (type == typeof(StdIntr52Device)) ||
                (type == typeof(StdIntr53Device)) ||
                (type == typeof(StdIntr54Device)) ||
                (type == typeof(StdIntr55Device)) ||
                (type == typeof(StdIntr56Device))
                )
            {
                deviceTypeStr = ConfigConstants.UniversalDeviceTypeValue;
            }
            else if (type == typeof(VirtualPointDevice))
            {
                deviceTypeStr = ConfigConstants.VirtualDeviceTypeValue;
            }
            else if (type == typeof(FAPO420Device) ||
                        type == typeof(FAPO500Device) ||
                        type == typeof(FAPO520Device) ||
                        type == typeof(O400Device))
            {
                deviceTypeStr = ConfigConstants.ODeviceTypeValue;
            }
            else if (type == typeof(FAPOT420Device) ||
                        type == typeof(OT400Device))
            {
                deviceTypeStr = ConfigConstants.OTDeviceTypeValue;
            }
            else if (type == typeof(FAPOC500Device) ||
                        type == typeof(FAPOC520Device) ||
                        type == typeof(OC410Device))
            {
                deviceTypeStr = ConfigConstants.OCDeviceTypeValue;
            }
            else if (type == typeof(FAPOTC420Device) ||
                        type == typeof(OTC410Device))
            {
                deviceTypeStr = ConfigConstants.OTCDeviceTypeValue;
            }
            else if (type == typeof(FAHT420Device) ||
                        type == typeof(T400Device))
            {
                deviceTypeStr = ConfigConstants.TDeviceTypeValue;
            }
            else if (type == typeof(FMC210Device))
            {
                deviceTypeStr = ConfigConstants.MCDeviceTypeValue;
            }
            else if (type == typeof(ControlOutputDevice))
            {
                // Control outputs default to the control type. An output on power supply output A
                // or B is reclassified as a power supply output.
                deviceTypeStr = ConfigConstants.ControlDeviceTypeValue;

                if (device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null &&
                        device.ConnectedTo.ParentDevice is PowerSupplyDevice)
                {
                    // Only the two named output ports override the type. Any other power supply
                    // port keeps the control type.
                    if (device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).OutputAPort ||
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).OutputBPort)
                    {
                        deviceTypeStr = ConfigConstants.PSOutputDeviceTypeValue;
                    }
                }
            }
            else if (type == typeof(LEDOutputDevice))
            {
                deviceTypeStr = ConfigConstants.LEDDeviceTypeValue;
            }
            else if (type == typeof(LEDOutputDeviceforATG420))
            {
                deviceTypeStr = ConfigConstants.LEDDeviceTypeValue;
            }
            else if (type == typeof(BellOutputDevice))
            {
                deviceTypeStr = ConfigConstants.BellDeviceTypeValue;
            }
            else if (type == typeof(StrobeOutputDevice))
            {
                deviceTypeStr = ConfigConstants.StrobeDeviceTypeValue;
            }
            else if (type == typeof(SpeakerOutputDevice))
            {
                deviceTypeStr = ConfigConstants.SpeakerDeviceTypeValue;
            }
            else if (type == typeof(FNB420ABDevice) ||
                        type == typeof(FNB420BSDevice) ||
                        type == typeof(FNB420UABDevice) ||
                        type == typeof(FNB420UBSDevice) ||
                        type == typeof(FNS420RDevice))
            {
                deviceTypeStr = ConfigConstants.SounderDeviceTypeValue;
            }
            else if (type == typeof(VirtualOutputDevice))
            {
                deviceTypeStr = ConfigConstants.VirtualOutputDeviceTypeValue;
            }
            else if ((type == typeof(CanDDIFDevice)) &&
                ((device as CanDDIFDevice).ConnectedTo.StaticPosition == CanBusZone.PRPID.INTERNAL_DDIF))
            {
                // The CAN interface type is split by the bus position of its port. A position that
                // is neither internal nor external matches neither branch and leaves the type
                // empty.
                deviceTypeStr = ConfigConstants.BDBTypeValue;
            }
            else if ((type == typeof(CanDDIFDevice)) &&
                ((device as CanDDIFDevice).ConnectedTo.StaticPosition == CanBusZone.PRPID.EXTERNAL_DDIF))
            {
                deviceTypeStr = ConfigConstants.BDBExternalTypeValue;
            }
            else if (type == typeof(VirtualKeySwitchDevice) && ((device as VirtualKeySwitchDevice).KeySwitchType == KeySwitchTypes.Static))
            {
                // Virtual and physical key switches are told apart by exact class and then by
                // static or dynamic kind. Any other kind leaves the type empty.
                deviceTypeStr = ConfigConstants.VirtualStaticKeyswitchTypeValue;
            }
            else if (type == typeof(VirtualKeySwitchDevice) && ((device as VirtualKeySwitchDevice).KeySwitchType == KeySwitchTypes.Dynamic))
            {
                deviceTypeStr = ConfigConstants.VirtualDynamicKeyswitchTypeValue;
            }
            else if (type == typeof(KeySwitchDevice) && (device as KeySwitchDevice).KeySwitchType == KeySwitchTypes.Static)
            {
                deviceTypeStr = ConfigConstants.StaticKeyswitchTypeValue;
            }
            else if (type == typeof(KeySwitchDevice) && (device as KeySwitchDevice).KeySwitchType == KeySwitchTypes.Dynamic)
            {
                deviceTypeStr = ConfigConstants.DynamicKeyswitchTypeValue;
            }
            else if (type == typeof(CommunicationsDevice) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ForwardToCsManager))
            {
                // Communications devices get one of two literal type texts, chosen by the panel's
                // reporting mode. Other reporting modes match neither branch and give an empty
                // type.
                deviceTypeStr = "COMMUNICATOR.AT2000";
            }
            else if (type == typeof(CommunicationsDevice) && (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ForwardAndPanelExecutesReports))
            {
                deviceTypeStr = "COMMUNICATOR.AT3000";
            }
            else if (type == typeof(EMIL120Device) ||
                        type == typeof(IC400Device) ||
                        type == typeof(IF100Device) ||
                        type == typeof(KD55Device) ||
                        type == typeof(KD551Device) ||
                        type == typeof(NKK100Device) ||
                        type == typeof(NNK100Device) ||
                        type == typeof(NTK100Device) ||
                        type == typeof(NVK100Device) ||
                        type == typeof(FLM420I8R1Device) ||
                        type == typeof(FLM420NACDevice) ||
                        type == typeof(FLM420O8I2Device) ||
                        type == typeof(FLM420RHVDevice) ||
                        type == typeof(FLM420RLV8Device) ||
                        type == typeof(SE1x0Device) ||
                        type == typeof(SE2x0Device) ||
                        type == typeof(SE3x0Device) ||
                        type == typeof(SE0x0Device) ||
                        type == typeof(ATx100Device) ||
                        type == typeof(NEV300Device) ||
                        type == typeof(ATG420Device) ||
                        type == typeof(ATB420Device))
            {
                // All coupler, interface and module classes listed here share the coupler category
                // value.
                deviceTypeStr = ConfigConstants.CouplerDeviceTypeValue;
            }
            else if (type == typeof(ZalnoNexPowerDevice))
            {
                deviceTypeStr = ConfigConstants.CaldelioAuxTypeValue;
            }
            else if (type == typeof(GenericLogicalDevice) &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null &&
                        device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).GroundFaultPort)
            {
                // Generic logical devices are typed by the power supply port they occupy: ground
                // fault, battery charger or AC input. Other ports give an empty type.
                deviceTypeStr = ConfigConstants.GroundFaultTypeValue;
            }
            else if (type == typeof(GenericLogicalDevice) &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null &&
                        device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).BatteryChargerPort)
            {
                deviceTypeStr = ConfigConstants.BatteryChargerTypeValue;
            }
            else if (type == typeof(BatteryDevice))
            {
                // Batteries are typed by class alone, wherever they are connected. The bypass rule
                // in CreateDeviceConfigValues also checks the port.
                deviceTypeStr = ConfigConstants.BatteryTypeValue;
            }
            else if (type == typeof(GenericLogicalDevice) &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo.ParentDevice != null &&
                        device.ConnectedTo.ParentDevice is PowerSupplyDevice &&
                        device.ConnectedTo == (device.ConnectedTo.ParentDevice as PowerSupplyDevice).ACInputPort)
            {
                deviceTypeStr = ConfigConstants.MainsTypeValue;
            }
            else if (type == typeof(CaldelioNev300PowerDevice))
            {
                deviceTypeStr = ConfigConstants.PowerSourceDeviceTypeValue; //new type introduced for NVV300
            }
            else if (type == typeof(PrinterDevice))
            {
                deviceTypeStr = ConfigConstants.PrinterDeviceTypeValue;
            }
            else if (type == typeof(DEModuleDevice))
            {
                deviceTypeStr = ConfigConstants.DeModuleTypeValue;
            }
            else if (type == typeof(PowerSupplyDevice))
            {
                deviceTypeStr = ConfigConstants.PowerSupplyTypeValue;
            }
            else if (type == typeof(ZalnoNexDevice))
            {
                deviceTypeStr = ConfigConstants.ZalnoNexTypeValue;
            }
            else if (type == typeof(SystemKeypadDevice))
            {
                deviceTypeStr = ConfigConstants.KeyPadTypeValue;
            }
            else if (type == typeof(BISDevice))
            {
                deviceTypeStr = ConfigConstants.BisDeviceTypeValue;
            }
            else if (type == typeof(EthernetDevice) ||
                type == typeof(WirelessModemDevice))
            {
                deviceTypeStr = ConfigConstants.IpNetworkTypeValue;
            }
            else if (type == typeof(UserSupervisionDevice))
            {
                deviceTypeStr = ConfigConstants.OiiDeviceTypeValue;
            }

            // Returns the first matching category, or an empty string when no branch applies.
            return deviceTypeStr;
        }

        /// <summary>
        /// Gives the type text used for a gateway's bus port nodes in CreateDeviceConfigPackage.
        /// </summary>
        public static string GetDeviceTypeAndSubtypeOfLSNBUS(ZalnoNexDevice device)
        {
            // Loop and stub each map to their own constant. Any other topology gives an empty
            // string, which is then written as the port node's type.
            if (device.Topology == CALDELIOTopologyOptions.Loop)
            {
                return ConfigConstants.CaldelioLoopTypeValue;
            }
            else if (device.Topology == CALDELIOTopologyOptions.Stub)
            {
                return ConfigConstants.CaldelioStubTypeValue;
            }
            else
            {
                return "";
            }

        }

        #endregion
    }
}
