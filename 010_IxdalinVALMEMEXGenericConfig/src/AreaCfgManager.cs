/*
 * Converts a panel's area model to and from the area configuration XML file named by OutputFile,
 * through a tree of ConfigPackage and ConfigItem nodes. WriteConfigFile builds a header package
 * that holds the behavior profile with custom point types, the system-wide area parameters, every
 * generated Level1_Area package, and then the control panel area and Level 2 area packages that
 * name those Level 1 areas. ReadConfigFile resets the static lookup tables, walks the tree depth
 * first through ReadConfigPackage and fills the panel as it goes. Reading relies on that order:
 * Level 1 area data is stored by SIID before the area packages that reference it are reached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Convert = System.Convert;
using AMS.Profile;
using Ixdalin.Utilities.XML;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig
{    
    /// <summary>
    /// All state is static, so the reading helpers pass data to each other through the fields below
    /// rather than through arguments. One read must therefore finish before another read begins, or
    /// the tables, the Level 1 owner and the current-area pointer would mix data from both files.
    /// </summary>
    public static class AreaCfgManager
    {

        /// <summary>
        /// Logger keyed to this class. Every log call below is guarded by the matching
        /// IsInfoEnabled, IsDebugEnabled or IsErrorEnabled check, so the format arguments are only
        /// built when that level is on.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fixed file name that both ReadConfigFile and WriteConfigFile combine with the caller's
        /// directory, so the reader opens exactly the file the writer produced when both are given
        /// the same path.
        /// </summary>
        public static string OutputFile { get { return "area_cfg_001.xml"; } }

        /// <summary>
        /// Shared formatter passed to string.Format with the "{0:YES/NO}" format. It is used for
        /// bool and YesNoTypes values alike, and the reader tests the resulting text with
        /// ConfigManager.IsTrue.
        /// </summary>
        private static BooleanFormatter m_YesNoFormatter = new BooleanFormatter();

        /// <summary>
        /// Maps a Level 1 area SIID to the logical-device SIIDs listed in its
        /// ContainedLogicalDevices package. It is filled while Level1_Area packages are read and
        /// consumed later, when a ContainedLevel1Areas package copies those devices into the
        /// current area.
        /// </summary>
        private static Dictionary<string, List<string>> m_AreaDevices = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a Level 1 area SIID to the plain ConfigItems of that Level1_Area package. Only
        /// BellTime, AbortTime and CancelTime are taken from it, and only when a later
        /// ContainedLevel1Areas package names the SIID.
        /// </summary>
        private static Dictionary<string, List<ConfigItem>> m_AreaParameters = new Dictionary<string, List<ConfigItem>>();
        /// <summary>
        /// Maps a child Level 2 area SIID to the parent that named it before the child had been
        /// read. The child's own Level2_Area package looks itself up here, attaches to the parent
        /// and removes the entry, so the table only ever holds children still unresolved.
        /// </summary>
        private static Dictionary<string, Level2Area> m_AreaParent = new Dictionary<string, Level2Area>();
        /// <summary>
        /// Maps a device SIID to a Guid shared by all devices of one OR Relation in an Arming
        /// Relationship package. The Guids are applied to BlocklockUnit.GroupGuid once the whole
        /// file has been read; Dictionary.Add throws if the same device SIID is recorded twice.
        /// </summary>
        private static Dictionary<string, Guid> m_AreaArmingRelationships = new Dictionary<string, Guid>();

        /// <summary>
        /// SIID of the Level1_Area package most recently read. Its nested ContainedLogicalDevices
        /// package is reached by the recursion after this is set, which is how that device list
        /// finds its owning Level 1 area.
        /// </summary>
        private static string m_LastLevel1AreaSIID = string.Empty;
        /// <summary>
        /// Area that nested packages such as ContainedLevel1Areas, ContainedLevel2Area and CPA
        /// apply to. It is set by the ControlPanel_Area and Level2_Area cases; the
        /// ContainedLevel2Area and CPA cases cast it to Level2Area, so those packages must sit
        /// under a Level2_Area package.
        /// </summary>
        private static Area m_CurrentArea = null;
        /// <summary>
        /// Item cap for each generated non-arming Level 1 area. It is overwritten from the ini at
        /// the start of every write, so the 25 here only matters before the first write.
        /// </summary>
        private static int m_MaxDeviceCountInLevel1Area = 25;
        /// <summary>
        /// Response-modifier text written in place of the computed modifier for Latch responses of
        /// a drill-button trigger on a keypad-input base type.
        /// </summary>
        private static string B_ACKWHENRESTORE_STRING = "B_AckWhenRestore";

        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath)
        {
            // The deserialized object is cast with as, so a root of any other type gives null here
            // and the ConfigPackage access below then fails.
            GS_Config_File readPackage = XmlUtility.Deserialize(typeof(GS_Config_File), Path.Combine(outputPath, OutputFile)) as GS_Config_File;
            
            // Every table is replaced before reading, so nothing stored by an earlier read can be
            // matched by SIID in this one.
            m_AreaDevices = new Dictionary<string, List<string>>();
            m_AreaParameters = new Dictionary<string, List<ConfigItem>>();
            m_AreaParent = new Dictionary<string, Level2Area>();
            m_AreaArmingRelationships = new Dictionary<string, Guid>();
            // The Level 1 owner and current area are cleared as well, so a package reached before
            // its parent case has run finds empty values rather than leftovers from a previous
            // file.
            m_LastLevel1AreaSIID = string.Empty;
            m_CurrentArea = null;
            // Cleared so that only an area whose PresentAbsentArea item is true sets it again; a
            // file with no true flag leaves it null.
            ValmemexSession.CurrentPanel.PresentAbsentArea = null;

            // Starts the recursive walk at the root with no connecting device; connectTo is only
            // handed down unchanged through the recursion.
            ReadConfigPackage(thisPanel, null, readPackage.ConfigPackage);
            // Second pass over the arming relationships gathered during the walk: each recorded
            // device gets its relation's Guid on its BlocklockUnit container, so all units of one
            // OR Relation end up sharing a GroupGuid. A device that cannot be found, or whose
            // container is not a BlocklockUnit, is skipped.
            foreach (KeyValuePair<string, Guid> item in m_AreaArmingRelationships)
            {
                Device device = thisPanel.FindDeviceBySiid(item.Key);
                if (device != null && device.DeviceContainer is BlocklockUnit)
                    (device.DeviceContainer as BlocklockUnit).GroupGuid = item.Value;
            }
        }

        /// <summary>
        /// Reverses CreateTriggerPackage by collecting the four trigger strings from the package's
        /// items; a later duplicate item overwrites an earlier one and nested packages are ignored.
        /// The result is TriggerTypes.None when Trigger is missing or empty, whatever the other
        /// three items say.
        /// </summary>
        private static TriggerTypes ReadTriggerPackage(ConfigPackage configPackage)
        {
            TriggerTypes trigger = TriggerTypes.None;
            string triggerItem = "";
            string triggerModifierItem = "";
            string triggerResponseItem = "";
            string triggerResponseModifierItem = "";

            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;
                    switch (configItem.Item)
                    {
                        case "Trigger":
                            triggerItem = configItem.Value;
                            break;

                        case "TriggerModifier":
                            triggerModifierItem = configItem.Value;
                            break;

                        case "TriggerResponse":
                            triggerResponseItem = configItem.Value;
                            break;

                        case "TriggerResponseModifier":
                            triggerResponseModifierItem = configItem.Value;
                            break;
                    }
                }
            }

            // Only a non-empty Trigger is resolved. For example, a package holding only Trigger=X
            // passes X plus three empty strings to GetTriggerTypeFromName, while a package with no
            // items, as CreateTriggerPackage writes for an empty trigger, returns None.
            if (triggerItem != "")
            {
                trigger = TriggerOptions.GetTriggerTypeFromName(triggerItem, triggerModifierItem, triggerResponseItem,
                    triggerResponseModifierItem);
            }
            return trigger;
        }

        /// <summary>
        /// Builds one LSPointTypes from a Device Type package and registers it with AddPointTypes.
        /// Plain items set the name, base type and behaviour flags; nested packages become either a
        /// logical-state trigger or one of four generic trigger slots, depending on whether the
        /// package name converts to a GenricTriggerTypes value other than None.
        /// </summary>
        private static void ReadCustomDeviceTypePackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
            LSPointTypes customPoint = new LSPointTypes();
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigItem)
                {
                    ConfigItem configItem = item as ConfigItem;
                    switch (configItem.Item)
                    {
                        case "IsCustom":
                            // Any value that IsTrue rejects, including an empty or unexpected
                            // value, leaves Custom false.
                            if (ConfigManager.IsTrue(configItem.Value))
                                customPoint.Custom = true;
                            else
                                customPoint.Custom = false;
                            break;

                        case "BaseDeviceTypeName":
                            // The base type is converted from its config string; the package's own
                            // Name, which the writer builds from base type and custom name, is not
                            // read.
                            customPoint.LSBaseName = LSBaseNameOptions.ConvertFromConfigString(configItem.Value);
                            break;

                        case "CustomDeviceTypeName":
                            customPoint.Name = configItem.Value;
                            break;

                        case "Bypassable":
                            // The four behaviour flags are stored as YesNoTypes, with IsTrue
                            // mapping to Yes and everything else to No.
                            YesNoTypes bypassable = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            customPoint.ByPass = bypassable;
                            break;

                        case "ReadyToArm":
                            YesNoTypes readyToArm = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            customPoint.ReadyToArm = readyToArm;
                            break;

                        case "Latch":
                            YesNoTypes latch = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            customPoint.Latch = latch;
                            break;

                        case "Retriggerable":
                            YesNoTypes reTriggerable = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                            customPoint.Retriggerable = reTriggerable;
                            break;

                        default:
                            break;
                    }
                }
                // Files this class writes put the plain items before the nested packages, so
                // IsCustom has been seen by the time the first nested package arrives. A
                // non-custom type ends the method at its first nested package without
                // AddPointTypes; a package with no nested packages is added whatever IsCustom
                // said.
                if (item is ConfigPackage)
                {
                    if (!customPoint.Custom)
                        return;

                    ConfigPackage configItem = item as ConfigPackage;
                    // A name that converts to GenricTriggerTypes.None is taken as a logical state.
                    // Its DisarmedResponse, IParmedResponse and ArmedResponse sub-packages are
                    // each decoded by ReadTriggerPackage, sub-packages of any other type are
                    // ignored, and a missing response keeps the trigger's default value.
                    if (GenricTriggerOptions.ConvertFromConfigString(configItem.Name) == GenricTriggerTypes.None)
                    {
                        CLogicalStateTrigger logTrigger = new CLogicalStateTrigger();
                        logTrigger.LogicalState = LogicalStatesOptions.ConvertFromConfigString(configItem.Name);
                        foreach (Item innerItem in configItem.Items)
                        {
                            if (innerItem is ConfigPackage)
                            {
                                ConfigPackage innerConfigItem = innerItem as ConfigPackage;
                                switch (innerConfigItem.Type)
                                {
                                    case "DisarmedResponse":
                                        logTrigger.DisarmedResponse = ReadTriggerPackage(innerConfigItem);
                                        break;

                                    case "IParmedResponse":
                                        logTrigger.IParmedResponse = ReadTriggerPackage(innerConfigItem);
                                        break;

                                    case "ArmedResponse":
                                        logTrigger.ArmedResponse = ReadTriggerPackage(innerConfigItem);
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                        // The list is fetched through LogicalStateTriggerListPP, appended to and
                        // assigned back through LogicalStateTriggerList, so each logical-state
                        // package adds one entry in file order.
                        List<CLogicalStateTrigger> triggerList = customPoint.LogicalStateTriggerListPP;
                        triggerList.Add(logTrigger);
                        customPoint.LogicalStateTriggerList = triggerList;
                    }
                    else
                    {
                        // A generic trigger only sets its matching slot to that same value; a
                        // converted value outside the four listed changes nothing on the point
                        // type.
                        GenricTriggerTypes naTrigger = GenricTriggerOptions.ConvertFromConfigString(configItem.Name);
                        switch (naTrigger)
                        {
                            case GenricTriggerTypes.MonitorNotUserControllable:
                                customPoint.TriggerMonitorNotUserControl = GenricTriggerTypes.MonitorNotUserControllable;
                                break;

                            case GenricTriggerTypes.MonitorUserControllable:
                                customPoint.TriggerMonitorUserControl = GenricTriggerTypes.MonitorUserControllable;
                                break;

                            case GenricTriggerTypes.LDInactivity:
                                customPoint.TriggerLDInactivity = GenricTriggerTypes.LDInactivity;
                                break;

                            case GenricTriggerTypes.BISL_Configured:
                                customPoint.TriggerUnvacatedPremise = GenricTriggerTypes.BISL_Configured;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            // Runs after every item has been seen, so the point type carries all its flags and
            // triggers. The trailing recursion in ReadConfigPackage still visits the nested
            // trigger packages afterwards, but their types match none of its cases.
            thisPanel.AddPointTypes(customPoint);
        }

        /// <summary>
        /// Dispatches on the package Type and then recurses into every nested ConfigPackage in
        /// document order. Because the recursion runs after the switch, a parent's case always runs
        /// before its children's, which lets Level1_Area, ControlPanel_Area and Level2_Area set
        /// m_LastLevel1AreaSIID or m_CurrentArea for the packages nested under them. An unknown
        /// type does nothing itself, but its children are still visited.
        /// </summary>
        private static void ReadConfigPackage(MapSecurityPanel thisPanel, Device connectTo, ConfigPackage configPackage)
        {
            string type = configPackage.Type;

            switch (type)
            {
                // Resets the panel's point types to the defaults; the Device Type packages nested
                // below are then read by the recursion and add custom types on top of those
                // defaults.
                case "BehaviorProfile":
                    thisPanel.PointTypesList.Clear();
                    MapSecurityPanelFactory.CreateDefaultPointTypes(thisPanel);
                    break;

                case "Device Type":
                    ReadCustomDeviceTypePackage(thisPanel, configPackage);
                    break;

                // System-wide settings written by WriteConfigFile. Numeric items are applied only
                // when int.TryParse succeeds, so a blank or non-numeric value keeps the panel's
                // current number, while boolean items always overwrite because anything IsTrue
                // rejects becomes false. Keys the writer emits but this switch lacks, such as
                // NumberOfL2AreasInSystem, change nothing.
                case "AreaSystemParameters":
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                case "NumberOfDevicesThatCanBeBypassedInAnArea":
                                    int deviceBypassCount = 0;
                                    if (int.TryParse(configItem.Value, out deviceBypassCount))
                                        thisPanel.DeviceBypassCount = deviceBypassCount;
                                    break;

                                case "NumberOfTimesaDeviceCanBeBypassedInAnArea":
                                    int maximumTimeADeviceMayBeBypassed = 0;
                                    if (int.TryParse(configItem.Value, out maximumTimeADeviceMayBeBypassed))
                                        thisPanel.MaximumTimesADeviceMayBeBypassed = maximumTimeADeviceMayBeBypassed;
                                    break;

                                case "ChangeArmingState":
                                    // The file key and the panel property have different names
                                    // here; ChangeArmingState in the file is the panel's
                                    // ChangeArmingAtExitDelay, so search by key when tracing a
                                    // value between writer and reader.
                                    thisPanel.ChangeArmingAtExitDelay = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "UnvacatedPremises":
                                    thisPanel.UnvacatedPremises = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "ArmEvenIfUnableToAutoBypass":
                                    thisPanel.ArmIfUnableToBypass = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "WaitToBypassTime":
                                    int waitToByPassTime = 0;
                                    if (int.TryParse(configItem.Value, out waitToByPassTime))
                                        thisPanel.WaitToBypassTime = waitToByPassTime;
                                    break;

                                case "SendClosingReportToCentralStation":
                                    thisPanel.SendClosingReports = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "CanStartEntryDelayOnPowerCycle":
                                    thisPanel.CanStartEntryDelayOnPowerCycle = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;

                                case "MayClearEventsInArmedState":
                                    thisPanel.ClearEventsInArmedState = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "NumberOfTimesEventDetectedwithoutAck":
                                    int enGrade3EventCount = 0;
                                    if (int.TryParse(configItem.Value, out enGrade3EventCount))
                                        thisPanel.EnGrade3EventCount = enGrade3EventCount;
                                    break;
                                case "BypassOrUnbypassInArmedArea":
                                    thisPanel.AllowBypassUnbypassEvenIfAreaArmed = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "UnbypassEvenIfResultsInEvent":
                                    thisPanel.AllowUnbypassEvenIfResultsInEvent = ConfigManager.IsTrue(configItem.Value);
                                    break;
                                case "AllowSendingUserDBEvenIfArmed":
                                    thisPanel.AllowSendingUserDBEvenIfArmed = ConfigManager.IsTrue(configItem.Value);
                                    break;
                            }
                        }
                    }
                    break;

                // Only records the Level 1 area: an empty device list and its plain items are
                // stored under its SIID, and the SIID becomes the owner for the nested
                // ContainedLogicalDevices package. The values reach an area later, when a
                // ContainedLevel1Areas package names this SIID; the ContainsKey guards let a
                // repeated SIID append to the existing entries instead of throwing.
                case "Level1_Area":
                    m_LastLevel1AreaSIID = configPackage.SIID;
                    if (!m_AreaDevices.ContainsKey(configPackage.SIID))
                        m_AreaDevices.Add(configPackage.SIID, new List<string>());
                    if (!m_AreaParameters.ContainsKey(configPackage.SIID))
                        m_AreaParameters.Add(configPackage.SIID, new List<ConfigItem>());

                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                            m_AreaParameters[configPackage.SIID].Add(item as ConfigItem);
                    }
                    break;

                // Found nested in a Level1_Area package. Each OR Relation gets its own Guid shared
                // by its Arming Device entries; only devices found on the panel whose container is
                // a BlocklockUnit are recorded, and the Guids are applied after the whole read.
                case "Arming Relationship":
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigPackage)
                        {
                            ConfigPackage pkg = item as ConfigPackage;

                            if (pkg.Type == "OR Relation")
                            {
                                // A fresh Guid per OR Relation means two relations never share a
                                // group, even when they list the same kind of devices.
                                Guid guid = Guid.NewGuid();
                                foreach (Item innerItem in pkg.Items)
                                {
                                    if (innerItem is ConfigItem)
                                    {
                                        switch ((innerItem as ConfigItem).Item)
                                        {
                                            case "Arming Device":
                                                Device device = thisPanel.FindDeviceBySiid((innerItem as ConfigItem).Value);
                                                if (device != null && device.DeviceContainer is BlocklockUnit)
                                                    m_AreaArmingRelationships.Add(device.SIID, guid);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Adds each contained device SIID to the list of the last Level1_Area read. SIIDs
                // whose parsed SIType is System are dropped and a SIID already in the list is not
                // added twice; if no Level1_Area package came first, the whole package is ignored.
                case "ContainedLogicalDevices":
                    if (m_AreaDevices.ContainsKey(m_LastLevel1AreaSIID))
                    {
                        List<string> contained = m_AreaDevices[m_LastLevel1AreaSIID];
                        foreach (Item item in configPackage.Items)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            if (configItem != null && configItem.Item == "ContainedLogicalDevice")
                            {
                                DeviceSIID siid = new DeviceSIID(configItem.Value);
                                if (siid.SIType != "System" && !contained.Contains(configItem.Value))
                                {
                                    contained.Add(configItem.Value);
                                }
                            }
                        }
                    }
                    break;

                // Moves the stored Level 1 data into m_CurrentArea. For each Level 1 area named
                // here, its devices found by FindNonLocalDeviceBySiid are added, and then its
                // timing items are applied; when an area has several Level 1 areas, they carry the
                // same timings from the writer and the last one read wins.
                case "ContainedLevel1Areas":
                    foreach (Item item in configPackage.Items)
                    {
                        ConfigItem configItem = item as ConfigItem;

                        if (configItem != null && configItem.Item == "ContainedLevel1Area" &&
                            m_AreaDevices.ContainsKey(configItem.Value))
                        {
                            List<string> devices = m_AreaDevices[configItem.Value];
                            foreach (string siid in devices)
                            {
                                Device device = thisPanel.FindNonLocalDeviceBySiid(siid);
                                // A device is added when it has no ConnectedTo, or when its
                                // ConnectedTo does not enforce parent area assignment. Devices
                                // under an enforcing connection are left out here; on the write
                                // side they are listed through GetChildDevicesThatFollowParent
                                // with their parent.
                                if (device != null && ((device.ConnectedTo != null && !device.ConnectedTo.EnforceParentAreaAssignment) || (device.ConnectedTo == null)))
                                    m_CurrentArea.AddDevice(device);
                            }
                        }
                        if (configItem != null && m_AreaParameters.ContainsKey(configItem.Value))
                        {
                            foreach (ConfigItem innerItem in m_AreaParameters[configItem.Value])
                            {
                                switch (innerItem.Item)
                                {
                                    // Times were written as minutes times 60, so integer division
                                    // restores minutes: 180 gives 3. A value such as 90 truncates
                                    // to 1, and zero or negative values leave the area's time
                                    // unchanged.
                                    case "BellTime":
                                        int bellTime = 0;
                                        if (int.TryParse(innerItem.Value, out bellTime))
                                            if (bellTime > 0)
                                                m_CurrentArea.BellTime = bellTime/60;
                                        break;
                                    case "AbortTime":
                                        int abortTime = 0;
                                        if (int.TryParse(innerItem.Value, out abortTime))
                                            if (abortTime > 0)
                                                m_CurrentArea.AbortTimeSeconds = abortTime;
                                        break;
                                    case "CancelTime":
                                        int cancelTime = 0;
                                        if (int.TryParse(innerItem.Value, out cancelTime))
                                            if (cancelTime > 0)
                                                m_CurrentArea.CancelTime = cancelTime/60;
                                        break;
                                }
                            }
                        }
                    }
                    break;

                // The ContainedLevel2Area packages nested inside this package are handled by the
                // trailing recursion through their own case.
                case "ContainedLevel2Areas":
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                case "AllContainedAreasAutoArmRelationship":
                                    break;
                                case "AllContainedAreasAutoDisarmRelationship":
                                    break;
                            }
                        }
                    }
                    break;

                // The package name is a child Level 2 area SIID. If the child already exists it is
                // attached to m_CurrentArea now; otherwise the parent is stored in m_AreaParent
                // and the child's own Level2_Area package attaches itself when read, so either
                // order in the file works. Naming the same unread child twice makes Dictionary.Add
                // throw.
                case "ContainedLevel2Area":
                    Area containedArea = thisPanel.FindAreaBySiid(configPackage.Name);
                    if (containedArea != null)
                        (m_CurrentArea as Level2Area).AddArea(containedArea as Level2Area);
                    else
                        m_AreaParent.Add(configPackage.Name, m_CurrentArea as Level2Area);

                    // Both relationship items must be present, and only the arm value is decoded,
                    // into the parent's flags (CanArmOnlyIfChildAreasArmed,
                    // AttemptToArmChildAreasWhenArming): HARD_FORCE gives true/true, SOFT_FORCE
                    // false/true, MANUAL true/false, NONE false/false. This reverses the
                    // Master_None table in CreateContainedLevel2AreasConfigPackage; an unknown
                    // value leaves the flags as they were.
                    ConfigItem arm = configPackage.GetConfigItem("ArmRelationship");
                    ConfigItem disarm = configPackage.GetConfigItem("DisarmRelationship");
                    if (arm != null && disarm != null)
                    {
                        if (arm.Value == "HARD_FORCE")
                        {
                            (m_CurrentArea as Level2Area).CanArmOnlyIfChildAreasArmed = true;
                            (m_CurrentArea as Level2Area).AttemptToArmChildAreasWhenArming = true;
                        }
                        else if (arm.Value == "SOFT_FORCE")
                        {
                            (m_CurrentArea as Level2Area).CanArmOnlyIfChildAreasArmed = false;
                            (m_CurrentArea as Level2Area).AttemptToArmChildAreasWhenArming = true;
                        }
                        else if (arm.Value == "MANUAL")
                        {
                            (m_CurrentArea as Level2Area).CanArmOnlyIfChildAreasArmed = true;
                            (m_CurrentArea as Level2Area).AttemptToArmChildAreasWhenArming = false;
                        }
                        else if (arm.Value == "NONE")
                        {
                            (m_CurrentArea as Level2Area).CanArmOnlyIfChildAreasArmed = false;
                            (m_CurrentArea as Level2Area).AttemptToArmChildAreasWhenArming = false;
                        }
                    }
                    break;

                // Makes the panel's control panel area current, so the nested CPAtoAllLevel2Areas
                // and ContainedLevel1Areas packages apply to it, and copies its items. Keys here
                // use the control-panel spellings such as EntryDelay1Time, which differ from the
                // Level 2 spellings such as Entry_Delay_1, so each area kind must be read with its
                // own key set.
                case "ControlPanel_Area":
                    m_CurrentArea = thisPanel.ControlPanelArea;
                    // The package name, which the writer takes from NameSentToPanel, replaces the
                    // area's Name.
                    m_CurrentArea.Name = configPackage.Name;
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                case "BellTime":
                                    int bellTime = 0;
                                    if (int.TryParse(configItem.Value, out bellTime))
                                        if (bellTime > 0)
                                            thisPanel.ControlPanelArea.BellTime = bellTime/60;
                                    break;

                                case "AbortTime":
                                    int abortTime = 0;
                                    if (int.TryParse(configItem.Value, out abortTime))
                                        if (abortTime > 0)
                                            thisPanel.ControlPanelArea.AbortTime = abortTime;
                                    // The unit comes from the item's second value and is parsed
                                    // even when the number did not parse; Enum.Parse throws if
                                    // that value is missing or is not a TimeUnitTypes name. Unlike
                                    // BellTime, the number is stored as written, with no division.
                                    thisPanel.ControlPanelArea.AbortTimeUnit = (TimeUnitTypes) Enum.Parse(typeof(TimeUnitTypes), configItem.SecondValue);
                                    break;

                                case "CancelTime":
                                    int cancelTime = 0;
                                    if (int.TryParse(configItem.Value, out cancelTime))
                                        if (cancelTime > 0)
                                            thisPanel.ControlPanelArea.CancelTime = cancelTime/60;
                                    break;

                                case "PresentAbsentArea":
                                    // Only a true flag assigns. Since ReadConfigFile cleared
                                    // PresentAbsentArea, a file with no true flag leaves it null,
                                    // and if several areas carry a true flag the last one read
                                    // wins.
                                    if (ConfigManager.IsTrue(configItem.Value))
                                        ValmemexSession.CurrentPanel.PresentAbsentArea = thisPanel.ControlPanelArea;
                                    break;

                                case "AccountNumber":
                                    thisPanel.ControlPanelArea.AccountNumber = configItem.Value;
                                    break;
                                case "Visible":
                                    thisPanel.ControlPanelArea.Visible = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;
                                case "UserArmable":
                                    thisPanel.ControlPanelArea.UserArmable = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "AreaReportingNumber":
                                    int areaReportingNumber = 0;
                                    if (int.TryParse(configItem.Value, out areaReportingNumber))
                                        thisPanel.ControlPanelArea.AreaReportingNumber = areaReportingNumber;
                                    break;

                                case "BellTestOnTime":
                                    int bellTestTimer = 0;
                                    if (int.TryParse(configItem.Value, out bellTestTimer))
                                        thisPanel.ControlPanelArea.BellTestOnTime = bellTestTimer;
                                    break;

                                case "EntryDelay1Time":
                                    int entryDelay1 = 0;
                                    if (int.TryParse(configItem.Value, out entryDelay1))
                                        thisPanel.ControlPanelArea.EntryDelay.FirstDelayTime = entryDelay1;
                                    break;

                                case "EntryDelay2Time":
                                    int entryDelay2 = 0;
                                    if (int.TryParse(configItem.Value, out entryDelay2))
                                        thisPanel.ControlPanelArea.EntryDelay.SecondDelayTime = entryDelay2;
                                    break;

                                case "ExitDelay1Time":
                                    int exitDelay1 = 0;
                                    if (int.TryParse(configItem.Value, out exitDelay1))
                                        thisPanel.ControlPanelArea.ExitDelay.FirstDelayTime = exitDelay1;
                                    break;

                                case "ExitDelay2Time":
                                    int exitDelay2 = 0;
                                    if (int.TryParse(configItem.Value, out exitDelay2))
                                        thisPanel.ControlPanelArea.ExitDelay.SecondDelayTime = exitDelay2;
                                    break;

                                case "BellTestOnClose":
                                    thisPanel.ControlPanelArea.BellTestOnClose = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;

                                case "AllowDisarmIfPendingSystemSummaryAlarm":
                                    // YES and ANY both map to Any; the writer itself only emits
                                    // NO, ANY or EXTERNAL, and any other value leaves the setting
                                    // unchanged.
                                    switch (configItem.Value)
                                    {
                                        case "NO":
                                            thisPanel.ControlPanelArea.AllowDisarmIfPendingSystemSummaryAlarm = CpaDisarmIfPendingAlarmTypes.No;
                                            break;

                                        case "YES":
                                        case "ANY":
                                            thisPanel.ControlPanelArea.AllowDisarmIfPendingSystemSummaryAlarm = CpaDisarmIfPendingAlarmTypes.Any;
                                            break;

                                        case "EXTERNAL":
                                            thisPanel.ControlPanelArea.AllowDisarmIfPendingSystemSummaryAlarm = CpaDisarmIfPendingAlarmTypes.External;
                                            break;
                                    }
                                    break;

                                case "TimeForAutomaticArming":
                                    int autoArmTime = 0;
                                    if (int.TryParse(configItem.Value, out autoArmTime))
                                        thisPanel.ControlPanelArea.TimeForAutomaticArming = autoArmTime;
                                    break;

                                case "PasscodePrompting":
                                    thisPanel.ControlPanelArea.RequirePasscodeForDisarming = ConfigManager.IsTrue(configItem.Value);
                                    break;
                            }
                        }
                    }
                    break;

                // Only the three Valmemex-prefixed items are read here. The plain Arming,
                // Disarming and AutoDisarming items the writer also emits are not, so the stored
                // relationships come back even when the writer forced those plain items to NONE
                // and NO.
                case "CPAtoAllLevel2Areas":
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                case "ValmemexArming":
                                    thisPanel.ControlPanelArea.CpaToAllAreaArmRelationship =
                                        CpaToAllAreaArmingRelationshipOptions.ConvertFromConfigString(configItem.Value);
                                    break;

                                case "ValmemexDisarming":
                                    thisPanel.ControlPanelArea.CpaToAllAreaDisarmRelationship =
                                        CpaToAllAreaDisarmingRelationshipOptions.ConvertFromConfigString(
                                            configItem.Value);
                                    break;

                                case "ValmemexAutoDisarming":
                                    thisPanel.ControlPanelArea.AutoDisarmWhenAllAreasDisarmed =
                                        ConfigManager.IsTrue(configItem.Value);
                                    break;
                            }
                        }
                    }
                    break;

                // Creates a new Level2Area from the package's name and SIID and makes it current
                // for the nested packages. If a parent read earlier is waiting for this SIID in
                // m_AreaParent, the child is attached now; a parent whose CanHaveChildren is false
                // is first switched to Master_None, and the entry is then removed.
                case "Level2_Area":
                    m_CurrentArea = new Level2Area(configPackage.Name, configPackage.SIID, thisPanel);
                    if (m_AreaParent.ContainsKey(configPackage.SIID))
                    {
                        if (!m_AreaParent[configPackage.SIID].CanHaveChildren)
                            m_AreaParent[configPackage.SIID].AreaType = AreaParentTypes.Master_None;
                        m_AreaParent[configPackage.SIID].AddArea(m_CurrentArea as Level2Area);
                        m_AreaParent.Remove(configPackage.SIID);
                    }
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;

                            switch (configItem.Item)
                            {
                                // Enum.Parse throws on a value that is not an AreaParentTypes
                                // name; the writer emits AreaType.ToString(), so values it wrote
                                // parse back to the same member.
                                case "AreaType":
                                    (m_CurrentArea as Level2Area).AreaType = (AreaParentTypes) Enum.Parse(typeof(AreaParentTypes), configItem.Value);
                                    break;

                                case "BellTime":
                                    int bellTime = 0;
                                    if (int.TryParse(configItem.Value, out bellTime))
                                        if (bellTime > 0)
                                            m_CurrentArea.BellTime = bellTime/60;
                                    break;

                                case "AbortTime":
                                    int abortTime = 0;
                                    if (int.TryParse(configItem.Value, out abortTime))
                                        if (abortTime > 0)
                                            m_CurrentArea.AbortTime = abortTime;
                                    m_CurrentArea.AbortTimeUnit = (TimeUnitTypes) Enum.Parse(typeof (TimeUnitTypes), configItem.SecondValue);
                                    break;

                                case "CancelTime":
                                    int cancelTime = 0;
                                    if (int.TryParse(configItem.Value, out cancelTime))
                                        if (cancelTime > 0)
                                            m_CurrentArea.CancelTime = cancelTime/60;
                                    break;

                                case "PresentAbsentArea":
                                    if (ConfigManager.IsTrue(configItem.Value))
                                        ValmemexSession.CurrentPanel.PresentAbsentArea = m_CurrentArea;
                                    break;

                                case "AccountNumber":
                                    m_CurrentArea.AccountNumber = configItem.Value;
                                    break;

                                case "Visible":
                                    m_CurrentArea.Visible = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;

                                case "UserArmable":
                                    m_CurrentArea.UserArmable = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "AreaReportingNumber":
                                    int areaReportingNumber = 0;
                                    if (int.TryParse(configItem.Value, out areaReportingNumber))
                                        m_CurrentArea.AreaReportingNumber = areaReportingNumber;
                                    break;

                                // The writer fills this key from AutoChimeMode, so the key and the
                                // property name refer to the same setting.
                                case "WatchModeEnabledOnStartUp":
                                    (m_CurrentArea as Level2Area).AutoChimeMode = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;

                                case "BellTestOnTime":
                                    int bellTestTimer = 0;
                                    if (int.TryParse(configItem.Value, out bellTestTimer))
                                        m_CurrentArea.BellTestOnTime = bellTestTimer;
                                    break;

                                case "Entry_Delay_1":
                                    int entryDelay1 = 0;
                                    if (int.TryParse(configItem.Value, out entryDelay1))
                                        m_CurrentArea.EntryDelay.FirstDelayTime = entryDelay1;
                                    break;

                                case "Entry_Delay_2":
                                    int entryDelay2 = 0;
                                    if (int.TryParse(configItem.Value, out entryDelay2))
                                        m_CurrentArea.EntryDelay.SecondDelayTime = entryDelay2;
                                    break;

                                case "Exit_Delay_1":
                                    int exitDelay1 = 0;
                                    if (int.TryParse(configItem.Value, out exitDelay1))
                                        m_CurrentArea.ExitDelay.FirstDelayTime = exitDelay1;
                                    break;

                                case "Exit_Delay_2":
                                    int exitDelay2 = 0;
                                    if (int.TryParse(configItem.Value, out exitDelay2))
                                        m_CurrentArea.ExitDelay.SecondDelayTime = exitDelay2;
                                    break;

                                case "BellTestOnClose":
                                    m_CurrentArea.BellTestOnClose = ConfigManager.IsTrue(configItem.Value) ? YesNoTypes.Yes : YesNoTypes.No;
                                    break;

                                case "TimeForAutomaticArming":
                                    int autoArmTime = 0;
                                    if (int.TryParse(configItem.Value, out autoArmTime))
                                        m_CurrentArea.TimeForAutomaticArming = autoArmTime;
                                    break;

                                case "ForceArmingWithAlarms":
                                    (m_CurrentArea as Level2Area).ForceArmingWithAlarm = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                case "PasscodePrompting":
                                    (m_CurrentArea as Level2Area).RequirePasscodeForDisarming = ConfigManager.IsTrue(configItem.Value);
                                    break;

                                // Stored as the raw string; CreateLevel2AreaConfigPkg compares it
                                // with ParentArmingOptions strings to choose the ParentAreaType it
                                // writes.
                                case "ChildAreaArmingOptions":
                                    (m_CurrentArea as Level2Area).ChildAreaArmingOptions = configItem.Value;
                                    break;
                            }
                        }
                    }
                    break;

                // Nested in a Level2_Area package, so area is the Level 2 area just created. Each
                // relationship string becomes two flags (Attempt, CanOnlyIf), reversing the table
                // in CreateLevel2AreaConfigPkg: NONE false/false, MANUAL false/true, HARD_FORCE
                // true/true, SOFT_FORCE true/false. Unknown values leave the flags unchanged.
                case "CPA":
                    Level2Area area = m_CurrentArea as Level2Area;
                    foreach (Item item in configPackage.Items)
                    {
                        if (item is ConfigItem)
                        {
                            ConfigItem configItem = item as ConfigItem;
                            switch (configItem.Item)
                            {
                                case "ArmRelationship":
                                    switch (configItem.Value)
                                    {
                                        case "NONE":
                                            area.AttemptToArmCpaWhenArming = false;
                                            area.CanArmOnlyIfCpaArmed = false;
                                            break;
                                        case "MANUAL":
                                            area.AttemptToArmCpaWhenArming = false;
                                            area.CanArmOnlyIfCpaArmed = true;
                                            break;
                                        case "HARD_FORCE":
                                            area.AttemptToArmCpaWhenArming = true;
                                            area.CanArmOnlyIfCpaArmed = true;
                                            break;
                                        case "SOFT_FORCE":
                                            area.AttemptToArmCpaWhenArming = true;
                                            area.CanArmOnlyIfCpaArmed = false;
                                            break;
                                    }
                                    break;

                                case "DisarmRelationship":
                                    switch (configItem.Value)
                                    {
                                        case "NONE":
                                            area.AttemptToDisarmCpaWhenDisarming = false;
                                            area.CanDisarmOnlyIfCpaDisarmed = false;
                                            break;
                                        case "MANUAL":
                                            area.AttemptToDisarmCpaWhenDisarming = false;
                                            area.CanDisarmOnlyIfCpaDisarmed = true;
                                            break;
                                        case "HARD_FORCE":
                                            area.AttemptToDisarmCpaWhenDisarming = true;
                                            area.CanDisarmOnlyIfCpaDisarmed = true;
                                            break;
                                        case "SOFT_FORCE":
                                            area.AttemptToDisarmCpaWhenDisarming = true;
                                            area.CanDisarmOnlyIfCpaDisarmed = false;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    break;
            }
            // Depth-first recursion into child packages after this package's own case has run, in
            // document order; plain items were already handled by the case itself.
            foreach (Item item in configPackage.Items)
            {
                if (item is ConfigPackage)
                {
                    ReadConfigPackage(thisPanel, connectTo, item as ConfigPackage);
                }
            }
        }

        /// <summary>
        /// Builds a trigger package of the given type and name. The four items are written only
        /// when Trigger is non-empty, so an empty trigger gives a package with no items, which
        /// ReadTriggerPackage reads back as TriggerTypes.None.
        /// </summary>
        private static ConfigPackage CreateTriggerPackage(
            string Type,
            string Name,
            string Trigger,
            string TiggerModifier,
            string TriggerResponse,
            string TriggerResponseModifer
            )
        {
            ConfigPackage configPackage = new ConfigPackage(Type, Name);
            if (Trigger != "")
            {
                configPackage.AddItem(new ConfigItem("Trigger", Trigger));
                configPackage.AddItem(new ConfigItem("TriggerModifier", TiggerModifier));
                configPackage.AddItem(new ConfigItem("TriggerResponse", TriggerResponse));
                configPackage.AddItem(new ConfigItem("TriggerResponseModifier", TriggerResponseModifer));
            }
            return configPackage;
        }
        /// <summary>
        /// Appends one Device Type package per custom point type of the session's current panel to
        /// behaviorPkg. While connected, base types that need a newer firmware version than the
        /// panel reports are skipped; when not connected every custom type is written. With a null
        /// behaviorPkg the packages are built and then dropped.
        /// </summary>
        private static void WriteCustomPointTypes(ConfigPackage behaviorPkg)
        {
            foreach (LSPointTypes point in ValmemexSession.CurrentPanel.LSCustomPointTypeList)
            {
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Version10) && (ValmemexSession.Connected == true))
                {
                    if ((point.LSBaseName == LSBaseNameTypes.Keyswitch) || (point.LSBaseName == LSBaseNameTypes.SmartkeypadInput) || (point.LSBaseName == LSBaseNameTypes.KeypadInput))
                    {
                        //Do not write these out for a panel or BISV connection that does not support them.
                        continue;
                    }
                }
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Version14) && (ValmemexSession.Connected == true))
                {
                    if (point.LSBaseName == LSBaseNameTypes.Smartkeypad)
                    {
                        //Do not write these out for a panel or BISV connection that does not support them.
                        continue;
                    }
                }


                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Version32) && (ValmemexSession.Connected == true))
                {
                    if ((point.LSBaseName == LSBaseNameTypes.CODetectionElement) || (point.LSBaseName == LSBaseNameTypes.FireFDCIO480Output))
                    {
                        //Do not write these out for a panel or BISV connection that does not support them.
                        continue;
                    }
                }

                // The package name joins the base type's config name and the custom name with a
                // comma; the reader does not parse this name and rebuilds the point type from the
                // items instead.
                ConfigPackage configPackage = new ConfigPackage("Device Type",
                                                                LSBaseNameOptions.ConvertToBaseTypeConfigName(
                                                                    point.LSBaseName) + "," +
                                                                point.Name);
                // IsCustom is always written as YES, so these packages pass the reader's Custom
                // check and are registered again on load.
                configPackage.AddItem(new VALMEMEXItem("IsCustom", string.Format(m_YesNoFormatter, "{0:YES/NO}", true)));
                configPackage.AddItem(
                    new VALMEMEXItem("BaseDeviceTypeName", LSBaseNameOptions.ConvertToConfigString(point.LSBaseName)));
                configPackage.AddItem(new VALMEMEXItem("CustomDeviceTypeName", point.Name));
                configPackage.AddItem(new VALMEMEXItem("Bypassable", string.Format(m_YesNoFormatter, "{0:YES/NO}", point.ByPass)));
                configPackage.AddItem(new VALMEMEXItem("ReadyToArm",
                                                  string.Format(m_YesNoFormatter, "{0:YES/NO}", point.ReadyToArm)));
                configPackage.AddItem(new VALMEMEXItem("Latch", string.Format(m_YesNoFormatter, "{0:YES/NO}", point.Latch)));
                configPackage.AddItem(new VALMEMEXItem("Retriggerable",
                                                  string.Format(m_YesNoFormatter, "{0:YES/NO}", point.Retriggerable)));

                // Each generic trigger slot is written only when it is set; the reader converts
                // the package name back with GenricTriggerOptions.ConvertFromConfigString to
                // choose the slot, so the names here and that conversion must stay in step.
                if (point.TriggerMonitorNotUserControl != GenricTriggerTypes.None)
                {
                    configPackage.AddItem(CreateTriggerPackage(
                        "MonitorNotUserControllableResponse",
                        "Monitor Not User Controllable",
                        GenricTriggerOptions.GetTrigger(point.TriggerMonitorNotUserControl),
                        GenricTriggerOptions.GetTriggerModifier(point.TriggerMonitorNotUserControl),
                        GenricTriggerOptions.GetTriggerResponse(point.TriggerMonitorNotUserControl, point),
                        GenricTriggerOptions.GetTriggerResponseModifier(point.TriggerMonitorNotUserControl, point.ByPass)
                        ));
                }
                if (point.TriggerMonitorUserControl != GenricTriggerTypes.None)
                {
                    configPackage.AddItem(CreateTriggerPackage(
                        "MonitorUserControllableResponse",
                        "Monitor User Controllable",
                        GenricTriggerOptions.GetTrigger(point.TriggerMonitorUserControl),
                        GenricTriggerOptions.GetTriggerModifier(point.TriggerMonitorUserControl),
                        GenricTriggerOptions.GetTriggerResponse(point.TriggerMonitorUserControl, point),
                        GenricTriggerOptions.GetTriggerResponseModifier(point.TriggerMonitorUserControl, point.ByPass)
                        ));
                }
                if (point.TriggerLDInactivity != GenricTriggerTypes.None)
                {
                    configPackage.AddItem(CreateTriggerPackage(
                            "LDInactivityResponse",
                            "Point Inactivity",
                            GenricTriggerOptions.GetTrigger(point.TriggerLDInactivity),
                            GenricTriggerOptions.GetTriggerModifier(point.TriggerLDInactivity),
                            GenricTriggerOptions.GetTriggerResponse(point.TriggerLDInactivity, point),
                            GenricTriggerOptions.GetTriggerResponseModifier(point.TriggerLDInactivity, point.ByPass)
                            ));
                }
                if (point.TriggerUnvacatedPremise != GenricTriggerTypes.None)
                {
                    configPackage.AddItem(CreateTriggerPackage(
                            "UnvacatedPremiseErrorConditionResponse",
                            "Unvacated Premise",
                            GenricTriggerOptions.GetTrigger(point.TriggerUnvacatedPremise),
                            GenricTriggerOptions.GetTriggerModifier(point.TriggerUnvacatedPremise),
                            GenricTriggerOptions.GetTriggerResponse(point.TriggerUnvacatedPremise, point),
                            GenricTriggerOptions.GetTriggerResponseModifier(point.TriggerUnvacatedPremise, point.ByPass)
                            ));
                }

                // One Logical State package per trigger, named by the state's config string and
                // holding Disarmed, IParmed and Armed response packages; these are the types
                // ReadCustomDeviceTypePackage looks for when the name is not a generic trigger.
                foreach (CLogicalStateTrigger trigger in point.LogicalStateTriggerList)
                {
                    ConfigPackage trgPkg = new ConfigPackage("Logical State",
                                                             LogicalStatesOptions.ConvertToConfigString(
                                                                 trigger.LogicalState));

                    // For a drill-button trigger on a keypad-input base type, a Latch response
                    // uses B_ACKWHENRESTORE_STRING as its modifier; every other response, and
                    // every other trigger, gets the modifier computed from the point's bypass,
                    // latch and retrigger flags.
                    if ((trigger.LogicalState == LogicalStatesTypes.DrillButton) && (point.LSBaseName == LSBaseNameTypes.KeypadInput))
                    {
                        if (trigger.DisarmedResponse == TriggerTypes.Latch)
                            trgPkg.AddItem(CreateTriggerPackage(
                                "DisarmedResponse",
                                "Disarmed Response",
                                TriggerOptions.GetTrigger(trigger.DisarmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.DisarmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.DisarmedResponse),
                                B_ACKWHENRESTORE_STRING));
                        else
                            trgPkg.AddItem(CreateTriggerPackage(
                                "DisarmedResponse",
                                "Disarmed Response",
                                TriggerOptions.GetTrigger(trigger.DisarmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.DisarmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.DisarmedResponse),
                                TriggerOptions.GetTriggerResponseModifier(trigger.DisarmedResponse, point.ByPass, point.Latch, point.Retriggerable)));

                        if (trigger.IParmedResponse == TriggerTypes.Latch)
                            trgPkg.AddItem(CreateTriggerPackage(
                                "IParmedResponse",
                                "IParmed Response",
                                TriggerOptions.GetTrigger(trigger.IParmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.IParmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.IParmedResponse),
                                B_ACKWHENRESTORE_STRING));
                        else
                            trgPkg.AddItem(CreateTriggerPackage(
                                "IParmedResponse",
                                "IParmed Response",
                                TriggerOptions.GetTrigger(trigger.IParmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.IParmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.IParmedResponse),
                                TriggerOptions.GetTriggerResponseModifier(trigger.IParmedResponse, point.ByPass, point.Latch, point.Retriggerable)));
                        if (trigger.ArmedResponse == TriggerTypes.Latch)
                            trgPkg.AddItem(CreateTriggerPackage(
                                "ArmedResponse",
                                "Armed Response",
                                TriggerOptions.GetTrigger(trigger.ArmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.ArmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.ArmedResponse),
                                B_ACKWHENRESTORE_STRING));
                        else
                            trgPkg.AddItem(CreateTriggerPackage(
                                "ArmedResponse",
                                "Armed Response",
                                TriggerOptions.GetTrigger(trigger.ArmedResponse, point.LSBaseName),
                                TriggerOptions.GetTriggerModifier(trigger.ArmedResponse),
                                TriggerOptions.GetTriggerResponse(trigger.ArmedResponse),
                                TriggerOptions.GetTriggerResponseModifier(trigger.ArmedResponse, point.ByPass, point.Latch, point.Retriggerable)));
                    }
                    else
                    {
                        trgPkg.AddItem(CreateTriggerPackage(
                            "DisarmedResponse",
                            "Disarmed Response",
                            TriggerOptions.GetTrigger(trigger.DisarmedResponse, point.LSBaseName),
                            TriggerOptions.GetTriggerModifier(trigger.DisarmedResponse),
                            TriggerOptions.GetTriggerResponse(trigger.DisarmedResponse),
                            TriggerOptions.GetTriggerResponseModifier(trigger.DisarmedResponse, point.ByPass, point.Latch, point.Retriggerable)));

                        trgPkg.AddItem(CreateTriggerPackage(
                            "IParmedResponse",
                            "IParmed Response",
                            TriggerOptions.GetTrigger(trigger.IParmedResponse, point.LSBaseName),
                            TriggerOptions.GetTriggerModifier(trigger.IParmedResponse),
                            TriggerOptions.GetTriggerResponse(trigger.IParmedResponse),
                            TriggerOptions.GetTriggerResponseModifier(trigger.IParmedResponse, point.ByPass, point.Latch, point.Retriggerable)));

                        trgPkg.AddItem(CreateTriggerPackage(
                            "ArmedResponse",
                            "Armed Response",
                            TriggerOptions.GetTrigger(trigger.ArmedResponse, point.LSBaseName),
                            TriggerOptions.GetTriggerModifier(trigger.ArmedResponse),
                            TriggerOptions.GetTriggerResponse(trigger.ArmedResponse),
                            TriggerOptions.GetTriggerResponseModifier(trigger.ArmedResponse, point.ByPass, point.Latch, point.Retriggerable)));
                    }

                    configPackage.AddItem(trgPkg);
                }

                if (behaviorPkg != null)
                    behaviorPkg.AddItem(configPackage);
            }
        }

        /// <summary>
        /// Builds the whole area file and serializes it to outputPath. The order is header,
        /// behavior profile, AreaSystemParameters, every generated Level1_Area package, then the
        /// control panel area and Level 2 area packages; ReadConfigPackage needs the Level 1
        /// packages before the areas that name them.
        /// </summary>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, string behaviorProfilePath, Version valmemexVersion)
        {
            // The per-Level-1 item cap is read from the ini on every write, and the Level 1 SIID
            // generator is reset before any SIID is generated, so generation for this write starts
            // from the generator's reset state.
            m_MaxDeviceCountInLevel1Area = GetMaxDeviceCountInLevelArea();
            AreaSIIDGenerator.ResetLevel1Area();

            ConfigPackage configPackage =
                ConfigWriterHelper.HeaderPackage("Area_Manager", "Area Manager", "0.1.1", true, 100, 20, true, true, valmemexVersion.ToString());

            // A missing or unreadable profile yields null, in which case no behavior package and
            // no custom point types reach the file.
            ConfigPackage behaviorPkg = LoadBehaviorProfile(behaviorProfilePath);

            // Only write custom point types to the VALMEMEX file since a panel that doesn't support BPFs will reject the VALMEMEX file
            // If you need to get extra info out, create a new package type
            // VALMEMEX pre-4.00 does not write out BPF files to use custom point types.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version4 || ValmemexSession.Connected == false)
                WriteCustomPointTypes(behaviorPkg);

            if (behaviorPkg != null)
                configPackage.AddItem(behaviorPkg);

            // Keys here match the ones the reader's AreaSystemParameters case looks for; numbers
            // are written with ToString and booleans through the YES/NO formatter.
            ConfigPackage globalParameters = new ConfigPackage("AreaSystemParameters", "Area System-Wide Parameters", "0.1.1");
            globalParameters.AddItem(new ConfigItem("NumberOfDevicesThatCanBeBypassedInAnArea",
                                                    thisPanel.DeviceBypassCount.ToString()));
            globalParameters.AddItem(new ConfigItem("NumberOfTimesaDeviceCanBeBypassedInAnArea",
                                                    thisPanel.MaximumTimesADeviceMayBeBypassed.ToString()));
            globalParameters.AddItem(new ConfigItem("ChangeArmingState",
                                                    string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                  thisPanel.ChangeArmingAtExitDelay)));
            globalParameters.AddItem(new ConfigItem("UnvacatedPremises",
                                                    string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                  thisPanel.UnvacatedPremises)));
            globalParameters.AddItem(new ConfigItem("ArmEvenIfUnableToAutoBypass",
                                                    string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                  thisPanel.ArmIfUnableToBypass)));
            globalParameters.AddItem(new ConfigItem("WaitToBypassTime", thisPanel.WaitToBypassTime.ToString()));
            globalParameters.AddItem(new ConfigItem("SendClosingReportToCentralStation",
                                                    string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                  thisPanel.SendClosingReports)));
            // One is subtracted from GetAllAreaList's count: with four areas in that list, the
            // value written is 3.
            globalParameters.AddItem(new ConfigItem("NumberOfL2AreasInSystem",(thisPanel.GetAllAreaList().Count - 1).ToString()));

            // Each gated item follows one rule: it is written when not connected, or when the
            // connected panel's firmware is at least the named version; a connected older panel
            // gets a file without that item.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version4 || ValmemexSession.Connected == false)
                globalParameters.AddItem(new ConfigItem("CanStartEntryDelayOnPowerCycle", string.Format(m_YesNoFormatter, "{0:YES/NO}",
                    thisPanel.CanStartEntryDelayOnPowerCycle)));

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version7 || ValmemexSession.Connected == false)
                globalParameters.AddItem(new ConfigItem("MayClearEventsInArmedState", string.Format(m_YesNoFormatter, "{0:YES/NO}",
                    thisPanel.ClearEventsInArmedState)));

            // The outer test uses the session panel and the inner one uses thisPanel; when the
            // outer test passes but thisPanel lacks mandatory events, the count is written as 0.
            if ((ValmemexSession.CurrentPanel.AreMandatoryEventsSupported && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version16) || ValmemexSession.Connected == false)
            {
                if (thisPanel.AreMandatoryEventsSupported)
                    globalParameters.AddItem(new ConfigItem("NumberOfTimesEventDetectedwithoutAck",
                                                        thisPanel.EnGrade3EventCount.ToString()));
                else
                    globalParameters.AddItem(new ConfigItem("NumberOfTimesEventDetectedwithoutAck", "0"));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version16 ||
                ValmemexSession.Connected == false)
            {
                globalParameters.AddItem(new ConfigItem("InternalTamperAlarmsReported", string.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.IsInternalTamperAlarmReported)));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version22 ||
                ValmemexSession.Connected == false)
            {
                globalParameters.AddItem(new ConfigItem("BypassOrUnbypassInArmedArea", string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                    thisPanel.AllowBypassUnbypassEvenIfAreaArmed)));
                globalParameters.AddItem(new ConfigItem("UnbypassEvenIfResultsInEvent", string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                    thisPanel.AllowUnbypassEvenIfResultsInEvent)));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version33 ||
                ValmemexSession.Connected == false)
            {
                globalParameters.AddItem(new ConfigItem("AllowSendingUserDBEvenIfArmed",
                                    string.Format(m_YesNoFormatter, "{0:YES/NO}", thisPanel.AllowSendingUserDBEvenIfArmed)));
            }

            configPackage.AddItem(globalParameters);

            // areas collects Level1_Area packages and relationships collects the area packages
            // that reference them; each Create call returns that pair as element 0 and element 1.
            // The control panel area goes first, then each top-level Level 2 area with its
            // descendants.
            List<ConfigPackage> areas = new List<ConfigPackage>();
            List<ConfigPackage> relationships = new List<ConfigPackage>();

            List<List<ConfigPackage>> controlPanelCollectionOfPackages = CreateControlPanelAreaPackages(
                thisPanel.ControlPanelArea, m_MaxDeviceCountInLevel1Area);
            areas.AddRange(controlPanelCollectionOfPackages[0]);
            relationships.AddRange(controlPanelCollectionOfPackages[1]);

            foreach (Level2Area area in thisPanel.GetTopLevelAreaList())
            {
                List<List<ConfigPackage>> collectionOfPackages = CreateLevel2AreaPackages(area, m_MaxDeviceCountInLevel1Area);
                areas.AddRange(collectionOfPackages[0]);
                relationships.AddRange(collectionOfPackages[1]);
            }

            // All Level1_Area packages are added before any area package, so the reader has stored
            // them by SIID before a ContainedLevel1Areas package asks for them.
            configPackage.AddPackages(areas);
            configPackage.AddPackages(relationships);

            XmlUtility.Serialize(new GS_Config_File{ ConfigPackage = configPackage}, Path.Combine(outputPath, OutputFile));
        }

        /// <summary>
        /// Returns the root package of the profile file, or null when the file does not exist or
        /// anything while reading it throws; the empty catch turns every failure into null.
        /// </summary>
        private static ConfigPackage LoadBehaviorProfile(string behaviorProfilePath)
        {
            ConfigPackage behaviorPackage = null;
            try
            {
                if (File.Exists(behaviorProfilePath))
                {
                    GS_Config_File configFromFile = XmlUtility.Deserialize(typeof(GS_Config_File), behaviorProfilePath) as GS_Config_File;
                    // A file whose root is not a GS_Config_File makes this line throw, and the
                    // catch turns that into null as well.
                    behaviorPackage = configFromFile.ConfigPackage;
                }
            }
            catch
            {
            }
            return behaviorPackage;
        }

        /// <summary>
        /// Builds the ControlPanel_Area package with its CPAtoAllLevel2Areas and
        /// ContainedLevel1Areas children, plus the Level1_Area packages for its contents. It
        /// returns the Level 1 packages as element 0 and the area package as the only entry of
        /// element 1.
        /// </summary>
        private static List<List<ConfigPackage>> CreateControlPanelAreaPackages(ControlPanelArea controlPanelArea,
                                                                                int maxDevicesInLevel1Area)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Creating ControlPanelAreaPackages");
            }

            List<ConfigPackage> level1AreaPackages = new List<ConfigPackage>();
            List<ConfigPackage> relationships = new List<ConfigPackage>();

            // The package name is NameSentToPanel, which the reader assigns back to the area's
            // Name.
            ConfigPackage areaConfigPackage = new ConfigPackage("ControlPanel_Area", controlPanelArea.NameSentToPanel, "0.1.1");
            areaConfigPackage.SIID = controlPanelArea.SIID;
            // Bell and cancel times are held in minutes and written as seconds, so 3 becomes 180
            // and the reader divides by 60. AbortTime is written as held, with its unit as the
            // item's second value.
            areaConfigPackage.AddItem(new VALMEMEXItem("BellTime", (controlPanelArea.BellTime * 60).ToString()));
            areaConfigPackage.AddItem(new VALMEMEXItem("AbortTime", controlPanelArea.AbortTime.ToString(),
                                                  controlPanelArea.AbortTimeUnit.ToString()));
            areaConfigPackage.AddItem(new VALMEMEXItem("CancelTime", (controlPanelArea.CancelTime * 60).ToString()));
            // Written as YES only for the area that the session panel marks as present/absent;
            // every area package compares against that one reference, so at most one area in the
            // file carries YES.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version7 || ValmemexSession.Connected == false)
                areaConfigPackage.AddItem(new ConfigItem("PresentAbsentArea", string.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.PresentAbsentArea == controlPanelArea)));
            areaConfigPackage.AddItem(new ConfigItem("AccountNumber", controlPanelArea.AccountNumber));
            areaConfigPackage.AddItem(new ConfigItem("Visible", string.Format(m_YesNoFormatter, "{0:YES/NO}", controlPanelArea.Visible)));
            areaConfigPackage.AddItem(new ConfigItem("UserArmable", string.Format(m_YesNoFormatter, "{0:YES/NO}", controlPanelArea.UserArmable)));

            // The two AreaReportingNumber blocks test different AllowPanelEventReporting values,
            // so at most one such item is written.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || ValmemexSession.Connected == false)
            {
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ReportLDWithIP)
                {
                    areaConfigPackage.AddItem(new ConfigItem("AreaReportingNumber",
                        controlPanelArea.AreaReportingNumber.ToString()));
                }
            }
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version20 || ValmemexSession.Connected == false)
            {
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ReportLDAsynchronous)
                {
                    areaConfigPackage.AddItem(new ConfigItem("AreaReportingNumber", controlPanelArea.AreaReportingNumber.ToString()));
                }
            }


            areaConfigPackage.AddItem(new ConfigItem("Single_Ring", string.Format(m_YesNoFormatter, "{0:YES/NO}", controlPanelArea.SingleRingEnabled())));
            areaConfigPackage.AddItem(new ConfigItem("BellTestOnTime", controlPanelArea.BellTestOnTime.ToString()));
            areaConfigPackage.AddItem(new ConfigItem("EntryDelay1Time",
                                                     controlPanelArea.EntryDelay.FirstDelayTime.ToString()));
            areaConfigPackage.AddItem(new ConfigItem("EntryDelay2Time",
                                                     controlPanelArea.EntryDelay.SecondDelayTime.ToString()));
            areaConfigPackage.AddItem(new ConfigItem("ExitDelay1Time",
                                                     controlPanelArea.ExitDelay.FirstDelayTime.ToString()));
            areaConfigPackage.AddItem(new ConfigItem("ExitDelay2Time",
                                                     controlPanelArea.ExitDelay.SecondDelayTime.ToString()));
            areaConfigPackage.AddItem(new ConfigItem("BellTestOnClose",
                                                     string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                   controlPanelArea.BellTestOnClose)));
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version8 || ValmemexSession.Connected == false)
            {
                areaConfigPackage.AddItem(new ConfigItem("TimeForAutomaticArming",
                                                         controlPanelArea.TimeForAutomaticArming.ToString()));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version10 || ValmemexSession.Connected == false)
            {
                areaConfigPackage.AddItem(new ConfigItem("PasscodePrompting", string.Format(m_YesNoFormatter, "{0:YES/NO}", controlPanelArea.RequirePasscodeForDisarming)));
            }

            // Counts keyswitch groups and blocklock units among devices connected to the panel; a
            // null FullDeviceList leaves both counts at zero.
            int smartKeyCount = 0;
            int blockLockCount = 0;
            if (controlPanelArea.FullDeviceList != null)
            {
                foreach (Device device in controlPanelArea.FullDeviceList)
                {
                    if (device.IsConnectedToPanel)
                    {
                        if (device.DeviceType == Device.DeviceTypes.KeyswitchGroup)
                        {
                            smartKeyCount++;
                        }
                        else if (device.DeviceType == Device.DeviceTypes.BlocklockUnit)
                        {
                            blockLockCount++;
                        }
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version4 || ValmemexSession.Connected == false)
            {
                // OnlySmartkeysConfigured is YES only when blocklock units are counted and no
                // keyswitch group is: 2 units and 0 groups give YES, 2 units and 1 group give NO,
                // and 0 units give NO.
                if ((blockLockCount == 0) || ((blockLockCount > 0) && (smartKeyCount > 0)))
                {
                    areaConfigPackage.AddItem(new ConfigItem("OnlySmartkeysConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.No)));
                }
                else
                {
                    areaConfigPackage.AddItem(new ConfigItem("OnlySmartkeysConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.Yes)));
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version28 || ValmemexSession.Connected == false)
            {
                // IsBlocklockConfigured is decided by the keyswitch-group count alone: YES
                // whenever at least one group is counted, NO otherwise.
                if (smartKeyCount > 0)
                {
                    areaConfigPackage.AddItem(new ConfigItem("IsBlocklockConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.Yes)));
                }
                else
                {
                    areaConfigPackage.AddItem(new ConfigItem("IsBlocklockConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.No)));
                }
            }
            
            string allowDisarmIfPendingSystemSumaryAlarm=string.Empty;
            // Unknown enum values fall back to NO, so the item is always one of the three strings
            // the reader's AllowDisarmIfPendingSystemSummaryAlarm case maps.
            switch (controlPanelArea.AllowDisarmIfPendingSystemSummaryAlarm)
            {
                case CpaDisarmIfPendingAlarmTypes.No:
                    allowDisarmIfPendingSystemSumaryAlarm = "NO";
                    break;
                case CpaDisarmIfPendingAlarmTypes.Any:
                    allowDisarmIfPendingSystemSumaryAlarm = "ANY";
                    break;
                case CpaDisarmIfPendingAlarmTypes.External:
                    allowDisarmIfPendingSystemSumaryAlarm = "EXTERNAL";
                    break;                
                default:
                    allowDisarmIfPendingSystemSumaryAlarm = "NO";
                    break;
            }

            areaConfigPackage.AddItem(new ConfigItem("AllowDisarmIfPendingSystemSummaryAlarm",
                allowDisarmIfPendingSystemSumaryAlarm));

            //ControlPanelArea to All Level2Areas Relationship
            ConfigPackage cpaToAreaConfigPackage = new ConfigPackage("CPAtoAllLevel2Areas", "CPA To Level2 Area Relation");

            // These three Valmemex items are the only ones ReadConfigPackage reads back from the
            // CPAtoAllLevel2Areas package.
            cpaToAreaConfigPackage.AddItem(new VALMEMEXItem("ValmemexArming",
                                                       CpaToAllAreaArmingRelationshipOptions.
                                                           ConvertToConfigString(
                                                               controlPanelArea.CpaToAllAreaArmRelationship)));
            cpaToAreaConfigPackage.AddItem(new VALMEMEXItem("ValmemexDisarming",
                                                       CpaToAllAreaDisarmingRelationshipOptions.
                                                           ConvertToConfigString(
                                                               controlPanelArea.CpaToAllAreaDisarmRelationship)));
            cpaToAreaConfigPackage.AddItem(new VALMEMEXItem("ValmemexAutoDisarming",
                                                       string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                     controlPanelArea.
                                                                         AutoDisarmWhenAllAreasDisarmed)));

            // With no areas, fixed NONE/NO values are written as the arming items, whatever the
            // stored relationship; the Valmemex* items still carry the stored values.
            if (controlPanelArea.Panel.AreaList.Count == 0)
            {
                cpaToAreaConfigPackage.AddItem(new ConfigItem("Arming", "NONE"));
                cpaToAreaConfigPackage.AddItem(new ConfigItem("Disarming", "NONE"));
                cpaToAreaConfigPackage.AddItem(new ConfigItem("AutoDisarming", "NO"));
            }
            else
            {
                cpaToAreaConfigPackage.AddItem(new ConfigItem("Arming",
                                                              CpaToAllAreaArmingRelationshipOptions.
                                                                  ConvertToConfigString(
                                                                      controlPanelArea.CpaToAllAreaArmRelationship)));
                cpaToAreaConfigPackage.AddItem(new ConfigItem("Disarming",
                                                              CpaToAllAreaDisarmingRelationshipOptions.
                                                                  ConvertToConfigString(
                                                                      controlPanelArea.CpaToAllAreaDisarmRelationship)));
                cpaToAreaConfigPackage.AddItem(new ConfigItem("AutoDisarming",
                                                              string.Format(m_YesNoFormatter, "{0:YES/NO}",
                                                                            controlPanelArea.
                                                                                AutoDisarmWhenAllAreasDisarmed)));
            }
            areaConfigPackage.AddItem(cpaToAreaConfigPackage);
            relationships.Add(areaConfigPackage);

            // Level 1 areas for the control panel area include the system entries added in
            // GetContainedLevel1AreaPackages; their packages go to the Level 1 list and their
            // SIIDs into the ContainedLevel1Areas package appended last to the area package.
            ContainedLevel1Areas containedLevel1Areas = GetContainedLevel1AreaPackages(controlPanelArea, maxDevicesInLevel1Area);
            level1AreaPackages.AddRange(containedLevel1Areas.Level1AreaPackages);

            areaConfigPackage.AddItem(containedLevel1Areas.ContainedLevel1ConfigPackage);
            return new List<List<ConfigPackage>>(new[] { level1AreaPackages, relationships });
        }

        /// <summary>
        /// Builds packages for one Level 2 area and, recursively, for every area it contains. The
        /// relationships list is in pre-order, each area before its descendants, while the Level 1
        /// list holds the descendants' Level 1 packages before this area's own.
        /// </summary>
        private static List<List<ConfigPackage>> CreateLevel2AreaPackages(Level2Area level2Area, int maxItemsInLevel1Area)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("CreateLevel2AreaPackages for level2 area {0}", level2Area.SIID);
            }

            List<ConfigPackage> level1AreaPackages = new List<ConfigPackage>();
            List<ConfigPackage> relationships = new List<ConfigPackage>();
            // Name, SIID and visibility come from the area; the reader uses the package name as
            // the new area's name and the SIID to match children with parents.
            ConfigPackage areaConfigPackage = CreateLevel2AreaConfigPkg(level2Area.NameSentToPanel, level2Area.SIID, level2Area.Visible, level2Area);

            // A contained area describes its link to its parent by the parent's type: Shared or
            // PassThruDoor give AUTO/AUTO, Bank gives NONE/MANUAL, and any other type gives
            // NONE/NONE for arm and disarm.
            if (level2Area.ParentArea != null)
            {
                if (level2Area.ParentArea.AreaType == AreaParentTypes.Shared ||
                    level2Area.ParentArea.AreaType == AreaParentTypes.PassThruDoor)
                {
                    areaConfigPackage.AddItem(CreateContainingAreaRelationshipsConfigPackage("AUTO", "AUTO"));
                }
                else if (level2Area.ParentArea.AreaType == AreaParentTypes.Bank)
                {
                    areaConfigPackage.AddItem(CreateContainingAreaRelationshipsConfigPackage("NONE", "MANUAL"));
                }
                else
                {
                    areaConfigPackage.AddItem(CreateContainingAreaRelationshipsConfigPackage("NONE", "NONE"));
                }
            }

            relationships.Add(areaConfigPackage);

            // Only an area with children writes ContainedLevel2Areas. The all-children strings are
            // swapped between Shared and PassThruDoor (AUTO_AND/AUTO_OR versus AUTO_OR/AUTO_AND),
            // other types write NONE/NONE, and the per-child relationships come from the area's
            // child-arming flags.
            if (level2Area.ContainedAreaList.Count > 0)
            {
                if (level2Area.AreaType == AreaParentTypes.Shared)
                {
                    areaConfigPackage.AddItem(CreateContainedLevel2AreasConfigPackage("AUTO_AND", "AUTO_OR", level2Area.CanArmOnlyIfChildAreasArmed, level2Area.AttemptToArmChildAreasWhenArming, GetSiidListFromAreaList(level2Area.ContainedAreaListPP), level2Area.AreaType));
                }
                else if (level2Area.AreaType == AreaParentTypes.PassThruDoor)
                {
                    areaConfigPackage.AddItem(CreateContainedLevel2AreasConfigPackage("AUTO_OR", "AUTO_AND", level2Area.CanArmOnlyIfChildAreasArmed, level2Area.AttemptToArmChildAreasWhenArming, GetSiidListFromAreaList(level2Area.ContainedAreaListPP), level2Area.AreaType));
                }
                else
                {
                    areaConfigPackage.AddItem(CreateContainedLevel2AreasConfigPackage("NONE", "NONE", level2Area.CanArmOnlyIfChildAreasArmed, level2Area.AttemptToArmChildAreasWhenArming, GetSiidListFromAreaList(level2Area.ContainedAreaListPP), level2Area.AreaType));
                }

                foreach (Level2Area innerLevel2Area in level2Area.ContainedAreaList)
                {
                    // Each child is built by the same method, so grandchildren are handled at any
                    // depth; the child's Level 1 and area packages are appended to this area's
                    // lists.
                    List<List<ConfigPackage>> collectionOfPackages = CreateLevel2AreaPackages(innerLevel2Area, maxItemsInLevel1Area);
                    level1AreaPackages.AddRange(collectionOfPackages[0]);
                    relationships.AddRange(collectionOfPackages[1]);
                }
            }

            // This area's own Level 1 packages are generated after all its descendants', and its
            // ContainedLevel1Areas package is appended last to the area package.
            ContainedLevel1Areas containedLevel1Areas = GetContainedLevel1AreaPackages(level2Area, maxItemsInLevel1Area);

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Created {1} level 1 areas for level2 area {0}", level2Area.SIID, containedLevel1Areas.Level1AreaPackages.Count);
            }

            level1AreaPackages.AddRange(containedLevel1Areas.Level1AreaPackages);

            areaConfigPackage.AddItem(containedLevel1Areas.ContainedLevel1ConfigPackage);
            return new List<List<ConfigPackage>>(new[] {level1AreaPackages, relationships});
        }

        /// <summary>
        /// Builds one Level1_Area package with the given SIID, the parent area's timing values, an
        /// optional Arming Relationship package and a sorted ContainedLogicalDevices list; Visible
        /// is always NO. The reader stores these items and devices by SIID until an area's
        /// ContainedLevel1Areas names it.
        /// </summary>
        private static ConfigPackage CreateLevel1AreaPackage(Area area, ContainedItemCollection<ILevel1AreaContainedItem> containedItemList, string level1AreaSIID, bool createArmingRelationshipPkg)
        {
            ConfigPackage level1AreaPkg = new ConfigPackage("Level1_Area", "Level 1 Area", "0.1.1");
            level1AreaPkg.SIID = level1AreaSIID;
            level1AreaPkg.AddItem(new ConfigItem("Visible", "NO"));
            // BellTime and CancelTime are written as minutes times 60 and AbortTime as seconds,
            // matching the division and direct assignment the reader's ContainedLevel1Areas case
            // applies.
            level1AreaPkg.AddItem(new ConfigItem("BellTime", (area.BellTime * 60).ToString()));
            level1AreaPkg.AddItem(new ConfigItem("AbortTime", area.AbortTimeSeconds.ToString()));
            level1AreaPkg.AddItem(new ConfigItem("CancelTime", (area.CancelTime * 60).ToString()));

            if (createArmingRelationshipPkg)
            {
                ConfigPackage armingRelationPackage = new ConfigPackage("Arming Relationship", string.Empty);
                // One OR Relation per arming group, listing each device's SIID; a group with no
                // devices is left out, but the Arming Relationship package itself is added even
                // when every group is empty.
                foreach (var item in area.GetArmingRelationshipAllGroups())
                {
                    ConfigPackage orRelationPackage = new ConfigPackage("OR Relation", string.Empty);
                    foreach (var device in item.Value)
                        orRelationPackage.AddItem(new ConfigItem("Arming Device", device.SIID));

                    if (orRelationPackage.Items.Length == 0)
                        continue;
                    else
                        armingRelationPackage.AddItem(orRelationPackage);
                }
                level1AreaPkg.AddItem(armingRelationPackage);
            }
            
            ConfigPackage containedLogicalDevices = new ConfigPackage("ContainedLogicalDevices", "L1Contained logical device");

            List<string> contained = new List<string>();
            foreach (ILevel1AreaContainedItem item in containedItemList)
            {
                // Only connected items, or items of the listed virtual, network and supervision
                // types, are listed. An item whose SIID matches, ignoring case, the device
                // connected to the onboard BIS port is left out.
                if (item.IsConnected() || (item is VirtualPointDevice) || (item is VirtualOutputDevice) || (item is VirtualKeySwitchDevice) || (item is EthernetDevice) || (item is WirelessModemDevice) || (item is UserSupervisionDevice))
                {
                    if (ValmemexSession.CurrentPanel.OnboardDDIF.BISPort != null && ((SingleDevicePort)ValmemexSession.CurrentPanel.OnboardDDIF.BISPort).ConnectedDevice != null && item.SIID.ToString().ToUpper() == ((SingleDevicePort)ValmemexSession.CurrentPanel.OnboardDDIF.BISPort).ConnectedDevice.SIID.ToString().ToUpper())
                        continue;
                    else
                        contained.Add(item.SIID);
                }
            }

            // Sorting gives the file a fixed device order however the collection was ordered.
            contained.Sort();

            foreach (var item in contained)
            {
                // From Version10, or when not connected, each entry also carries its walk-test
                // type as the item's second value.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version10 || ValmemexSession.Connected == false)
                    containedLogicalDevices.AddItem(new ConfigItem("ContainedLogicalDevice", item, GetWalkTestValueForFireDevices(item)));
                else
                    containedLogicalDevices.AddItem(new ConfigItem("ContainedLogicalDevice", item));
            }
            
            level1AreaPkg.AddItem(containedLogicalDevices);

            return level1AreaPkg;
        }

        /// <summary>
        /// Maps a device SIID to its walk-test type string. An unknown SIID, a missing current
        /// panel or a device matching none of the types gives WTTE_None; a PointDevice gives
        /// WTTE_Conventional unless the fire checks below assign another value.
        /// </summary>
        private static string GetWalkTestValueForFireDevices(string sSIID)
        {
            string strReturnValue = "WTTE_None";

            if(ValmemexSession.CurrentPanel != null)
            {
                Device device = ValmemexSession.CurrentPanel.FindDeviceBySiid(sSIID);

                if (device is PointDevice)
                    strReturnValue = "WTTE_Conventional";

                if (device is ICaldelioFire)
                {
                    // These CALDELIO fire types are excluded from the fire walk-test types, and an
                    // unmatched fire device keeps WTTE_None.
                    if (!(device is FNB420ABDevice) && 
                        !(device is FNB420BSDevice) && 
                        !(device is FMC210Device) &&
                        !(device is FNB420UBSDevice) &&
                        !(device is FNB420UABDevice) &&
                        !(device is FNS420RDevice))
                    {
                        // Groups are tested in this order, so a device matching more than one
                        // group takes the first: optical, thermal, optical-thermal,
                        // optical-chemical, then optical-thermal-chemical.
                        if ((device is FAPO420Device) || (device is FAPO500Device) || (device is FAPO520Device)
                            || (device is O400Device))
                            strReturnValue = "WTTE_FireOptical";
                        else if ((device is FAHT420Device) || (device is T400Device))
                            strReturnValue = "WTTE_FireThermal";
                        else if ((device is FAPOT420Device) || (device is OT400Device))
                            strReturnValue = "WTTE_FireOpticalThermal";
                        else if (device is OC410Device)
                            strReturnValue = "WTTE_FireOpticalChemical";
                        else if ((device is FAPOTC420Device) || (device is OTC410Device))
                            strReturnValue = "WTTE_FireOpticalThermalChemical";
                    }
                }
            }
            return strReturnValue;
        }

        /// <summary>
        /// Splits an area's contents into Level 1 areas: one holding every arming-relationship
        /// device with its Arming Relationship package, then as many as needed for the remaining
        /// items at maxItemsInLevel1Area each. Each generated SIID goes both to a Level1_Area
        /// package and into the returned ContainedLevel1Areas package, which is how the reader
        /// links them back.
        /// </summary>
        private static ContainedLevel1Areas GetContainedLevel1AreaPackages(Area area, int maxItemsInLevel1Area)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("GetContainedLevel1AreaPackages for area {0}", area.SIID);
            }

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Level2Area {0} has {1} devices.", area, area.DeviceList.Count);
            }

            ContainedLevel1Areas containedLevel1Areas = new ContainedLevel1Areas();

            // The arming Level 1 area is not split by maxItemsInLevel1Area; all arming devices
            // share one package, and its SIID is generated before the non-arming ones.
            if (area.GetArmingRelationshipAllDeviceList().Count > 0)
            {
                ContainedItemCollection<ILevel1AreaContainedItem> armingDevices = new ContainedItemCollection<ILevel1AreaContainedItem>();
                foreach (Device device in area.GetArmingRelationshipAllDeviceList())
                {
                    armingDevices.Add(device);
                }

                string level1AreaSIID = AreaSIIDGenerator.GenerateSIIDForLevel1Area(area);

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Creating level 1 area for Arming Devices {0}", level1AreaSIID);
                }

                containedLevel1Areas.Level1AreaPackages.Add(
                    CreateLevel1AreaPackage(area, armingDevices, level1AreaSIID, true));

                containedLevel1Areas.ContainedLevel1ConfigPackage.AddItem(new ConfigItem("ContainedLevel1Area", level1AreaSIID));
            }

            ContainedItemCollection<ILevel1AreaContainedItem> level1NonArmingContainedItemsToAdd =
                GetLevel1NonArmingContainedItemsToAdd(area);

            // The control panel area always gets these two system entries, and they count toward
            // the per-area cap below.
            if (area is ControlPanelArea)
            {
                level1NonArmingContainedItemsToAdd.Add(new SystemDevice("0.0.System.4.1"));
                level1NonArmingContainedItemsToAdd.Add(new SystemDevice("0.0.System.7.1"));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version22 ||
                ValmemexSession.Connected == false)
            {
                // From Version22, or when not connected, one more system entry is added to the
                // control panel area when OII and user-code tamper for OII are both enabled.
                if (area is ControlPanelArea && ValmemexSession.CurrentPanel.EnableOII && ValmemexSession.CurrentPanel.UserCodeTamperEnabledForOII)
                {
                    level1NonArmingContainedItemsToAdd.Add(new SystemDevice("1.1.System.15.1"));
                }
            }

            // The number of Level 1 areas is the ceiling of items over the cap: 53 items with a
            // cap of 25 give 2.12, so 3 areas, and no items give 0 areas. A cap of 0 makes the
            // quotient infinite or NaN, and Convert.ToInt32 then throws OverflowException.
            float numberOfLevel1Areas = (float)level1NonArmingContainedItemsToAdd.Count / maxItemsInLevel1Area;
            int numberOfLevel1AreasToMake = Convert.ToInt32(Math.Ceiling(numberOfLevel1Areas));

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Creating {0} Level 1 Areas", numberOfLevel1AreasToMake);
            }

            // Reused for every chunk; CreateLevel1AreaPackage only reads it and copies SIIDs into
            // its own list, so clearing it for the next chunk does not change packages already
            // built.
            ContainedItemCollection<ILevel1AreaContainedItem> tempContainedItemList = new ContainedItemCollection<ILevel1AreaContainedItem>();
            for (int i = 0; i < numberOfLevel1AreasToMake; i++)
            {
                string level1AreaSIID = AreaSIIDGenerator.GenerateSIIDForLevel1Area(area);

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Creating level 1 area {0}", level1AreaSIID);
                }

                // Chunk i covers indexes from i times the cap up to the lesser of the next
                // multiple and the item count: for 53 items and a cap of 25, the areas get 0-24,
                // 25-49 and 50-52.
                int start = i * maxItemsInLevel1Area;
                tempContainedItemList.Clear();
                for (int j = start; j < Math.Min(start + maxItemsInLevel1Area, level1NonArmingContainedItemsToAdd.Count); j++)
                {
                    tempContainedItemList.Add(level1NonArmingContainedItemsToAdd.Get(j));
                }
                containedLevel1Areas.Level1AreaPackages.Add(CreateLevel1AreaPackage(area, tempContainedItemList, level1AreaSIID, false));

                containedLevel1Areas.ContainedLevel1ConfigPackage.AddItem(new ConfigItem("ContainedLevel1Area", level1AreaSIID));
            }

            return containedLevel1Areas;
        }

        /// <summary>
        /// Collects the non-arming items of an area's DeviceList and returns them sorted by SIID
        /// with duplicate SIIDs removed.
        /// </summary>
        private static ContainedItemCollection<ILevel1AreaContainedItem> GetLevel1NonArmingContainedItemsToAdd(Area area)
        {
            ContainedItemCollection<ILevel1AreaContainedItem> containedItemList = new ContainedItemCollection<ILevel1AreaContainedItem>();

            foreach (Device device in area.DeviceList)
            {
                if (device is BISDevice)
                    continue;

                // Connected devices that ConfigBusinessRules includes and that are not in an
                // arming relationship are listed, as are virtual point, output and key-switch
                // devices whatever their state; a listed ported device also brings its children
                // that follow it.
                if ((device.IsConnected() && ConfigBusinessRules.IncludeDeviceInArea(device) && !area.GetArmingRelationshipAllDeviceList().Contains(device)) || (device is VirtualPointDevice || device is VirtualOutputDevice || device is VirtualKeySwitchDevice))
                {
                    containedItemList.Add(device);
                    PortedDevice portedDevice = device as PortedDevice;
                    if (portedDevice != null)
                    {
                        containedItemList.AddRange(GetChildDevicesThatFollowParent(portedDevice));
                    }
                }
                else if (device is EthernetDevice || device is WirelessModemDevice)
                {
                    // Network devices are listed only when reporting with IP is in effect, or when
                    // not connected, and at least one receiver uses that device's path.
                    if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || ValmemexSession.Connected == false)
                    {
                        if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ReportLDWithIP)
                        {
                            if (((device is EthernetDevice) &&
                                 (ValmemexSession.CurrentPanel.GetReceiversWithEthernetPathList().Count > 0)) ||
                                ((device is WirelessModemDevice) &&
                                 (ValmemexSession.CurrentPanel.GetReceiversWithWirelessModemPathList().Count > 0)))
                            {
                                containedItemList.Add(device);
                            }
                        }
                    }
                }
                else if (device is UserSupervisionDevice)
                {
                    // User supervision devices are listed from Version22, or when not connected,
                    // and only when their associated user is an OII user.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version22 ||
                        ValmemexSession.Connected == false)
                    {
                        if (((UserSupervisionDevice)device).AssociatedUser != null && ((UserSupervisionDevice)device).AssociatedUser.IsOIIUser == true)
                        {
                            containedItemList.Add(device);
                        }
                    }
                }
                // Loops and stubs are gathered over the whole area on each pass of the device
                // loop; the repeats this produces are collapsed by the SIID step below.
                containedItemList.AddRange(GetLoopsOrStubsWithDevicesInArea(area));
            }

            List<String> lstSIIDs = new List<String>();
            foreach (ILevel1AreaContainedItem item in containedItemList)
            {
                ILevel1AreaContainedItem tempItem = item as ILevel1AreaContainedItem;
                lstSIIDs.Add(tempItem.SIID);
            }

            // Rebuilding by sorted SIID gives a deterministic order and collapses duplicates: the
            // first item with each SIID wins, and each SIID is added only once.
            lstSIIDs.Sort();

            ContainedItemCollection<ILevel1AreaContainedItem> oResult = new ContainedItemCollection<ILevel1AreaContainedItem>();
            oResult.Clear();
            foreach(String sSIID in lstSIIDs)
            {
                foreach(ILevel1AreaContainedItem item in containedItemList)
                {
                    ILevel1AreaContainedItem tempItem = item as ILevel1AreaContainedItem;
                    if(tempItem.SIID == sSIID)
                    {
                        oResult.Add(tempItem);
                        break;
                    }
                }
            }
            return oResult;
        }

        /// <summary>
        /// Returns devices on the ported device's ports that enforce parent area assignment,
        /// skipping any in the arming relationships of the parent's area; these are the devices the
        /// reader leaves out when it adds devices to an area directly.
        /// </summary>
        private static ContainedItemCollection<ILevel1AreaContainedItem> GetChildDevicesThatFollowParent(PortedDevice portedDevice)
        {
            ContainedItemCollection<ILevel1AreaContainedItem> containedItemList = new ContainedItemCollection<ILevel1AreaContainedItem>();

            foreach (Port port in portedDevice.PortList)
            {
                if (port.EnforceParentAreaAssignment)
                {
                    if (port.ConnectedDeviceList.Count > 0)
                    {
                        foreach (Device device in port.ConnectedDeviceList)
                        {
                            if ((ConfigBusinessRules.IncludeDeviceInArea(device) || (device is VirtualPointDevice) || (device is VirtualOutputDevice)) && !portedDevice.Area.GetArmingRelationshipAllDeviceList().Contains(device))
                            {
                                containedItemList.Add(device);
                            }
                        }
                    }
                }
            }
            return containedItemList;
        }

        /// <summary>
        /// For each connected device, a gateway contributes its non-empty loop or stubs, and a
        /// device on a gateway contributes the gateway port it is attached to.
        /// </summary>
        private static ContainedItemCollection<ILevel1AreaContainedItem> GetLoopsOrStubsWithDevicesInArea(Area area)
        {
            ContainedItemCollection<ILevel1AreaContainedItem> containedItemList = new ContainedItemCollection<ILevel1AreaContainedItem>();

            foreach (Device device in area.DeviceList)
            {
                if (device.IsConnected())
                {
                    ZalnoNexDevice gateway = device as ZalnoNexDevice;
                    if (gateway != null)
                    {
                        containedItemList.AddRange(GetLoopsOrStubs(gateway));
                    }
                    else if (device.IsConnectedToZalnoNex)
                    {
                        containedItemList.Add(device.GetZalnoNexPort());
                    }
                }
            }
            return containedItemList;
        }

        /// <summary>
        /// Loop topology lists the loop; any other topology lists the first and second stubs. An
        /// empty loop or stub is left out.
        /// </summary>
        private static ContainedItemCollection<ILevel1AreaContainedItem> GetLoopsOrStubs(ZalnoNexDevice gateway)
        {
            ContainedItemCollection<ILevel1AreaContainedItem> containedItemList = new ContainedItemCollection<ILevel1AreaContainedItem>();
            if (gateway.Topology == CALDELIOTopologyOptions.Loop)
            {
                if (gateway.Loop.ConnectedDeviceList.Count > 0)
                {
                    containedItemList.Add(gateway.Loop);
                }
            }
            else
            {
                if (gateway.FirstStub.ConnectedDeviceList.Count > 0)
                {
                    containedItemList.Add(gateway.FirstStub);
                }
                if (gateway.SecondStub.ConnectedDeviceList.Count > 0)
                {
                    containedItemList.Add(gateway.SecondStub);
                }
            }
            return containedItemList;
        }

        /// <summary>
        /// Builds the Level2_Area package: settings items, version-gated items and a CPA child
        /// describing the arm and disarm links to the control panel area. Name, SIID and visibility
        /// come from the arguments rather than from level2Area.
        /// </summary>
        public static ConfigPackage CreateLevel2AreaConfigPkg(string name, string siid, YesNoTypes visible, Level2Area level2Area)
        {
            ConfigPackage level2Area_Pkg = new ConfigPackage("Level2_Area", name, "0.1.1");
            level2Area_Pkg.SIID = siid;
            // AreaType is written as the enum name, which the reader parses back with Enum.Parse;
            // the abort unit goes out as the AbortTime item's second value for the same reason.
            level2Area_Pkg.AddItem(new VALMEMEXItem("AreaType", level2Area.AreaType.ToString()));
            level2Area_Pkg.AddItem(new VALMEMEXItem("BellTime", (level2Area.BellTime * 60).ToString()));
            level2Area_Pkg.AddItem(new VALMEMEXItem("AbortTime", level2Area.AbortTime.ToString(), level2Area.AbortTimeUnit.ToString()));
            level2Area_Pkg.AddItem(new VALMEMEXItem("CancelTime", (level2Area.CancelTime * 60).ToString()));
            level2Area_Pkg.AddItem(new VALMEMEXItem("ChildAreaArmingOptions", level2Area.ChildAreaArmingOptions));

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version10 || ValmemexSession.Connected == false)
            {
                // ParentAreaType joins AreaType with the child-arming option string: Master_None
                // with the None, Manual or HardForce string gives Master_None, Master_Manual or
                // Master_HardForce, while None, and Master_None with any other string, give
                // NotAParent.
                string parentAreaType = "NotAParent";
                if (level2Area.AreaType == AreaParentTypes.None)
                    parentAreaType = "NotAParent";
                else if (level2Area.AreaType == AreaParentTypes.Master_None && level2Area.ChildAreaArmingOptions == ParentArmingOptions.ConvertToString(ParentArmingTypes.None))
                    parentAreaType = "Master_None";
                else if (level2Area.AreaType == AreaParentTypes.Master_None && level2Area.ChildAreaArmingOptions == ParentArmingOptions.ConvertToString(ParentArmingTypes.Manual))
                    parentAreaType = "Master_Manual";
                else if (level2Area.AreaType == AreaParentTypes.Master_None && level2Area.ChildAreaArmingOptions == ParentArmingOptions.ConvertToString(ParentArmingTypes.HardForce))
                    parentAreaType = "Master_HardForce";
                else if (level2Area.AreaType == AreaParentTypes.Bank)
                    parentAreaType = "Bank";
                else if (level2Area.AreaType == AreaParentTypes.Shared)
                    parentAreaType = "Shared";
                else if (level2Area.AreaType == AreaParentTypes.PassThruDoor)
                    parentAreaType = "PassThru";
                else parentAreaType = "NotAParent";

                level2Area_Pkg.AddItem(new ConfigItem("ParentAreaType", parentAreaType));
            }

            // At most one area in the file carries YES, since each package compares against the
            // same session reference.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version7 || ValmemexSession.Connected == false)
                level2Area_Pkg.AddItem(new ConfigItem("PresentAbsentArea", string.Format(m_YesNoFormatter, "{0:YES/NO}", ValmemexSession.CurrentPanel.PresentAbsentArea == level2Area)));

            level2Area_Pkg.AddItem(new ConfigItem("AccountNumber", level2Area.AccountNumber));
            level2Area_Pkg.AddItem(new ConfigItem("Visible", string.Format(m_YesNoFormatter, "{0:YES/NO}", visible)));
            level2Area_Pkg.AddItem(new ConfigItem("UserArmable", string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.UserArmable)));

            // As for the control panel area, the two AreaReportingNumber blocks test different
            // reporting modes, so at most one is written.
            if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes || ValmemexSession.Connected == false)
            {
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ReportLDWithIP)
                {
                    level2Area_Pkg.AddItem(new ConfigItem("AreaReportingNumber",
                                                       level2Area.AreaReportingNumber.ToString()));
                }
            }
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version20 || ValmemexSession.Connected == false)
            {
                if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.ReportLDAsynchronous)
                {
                    level2Area_Pkg.AddItem(new ConfigItem("AreaReportingNumber",
                                                       level2Area.AreaReportingNumber.ToString()));
                }
            }
            level2Area_Pkg.AddItem(new ConfigItem("WatchModeEnabledOnStartUp",
                                                  string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.AutoChimeMode)));
            level2Area_Pkg.AddItem(new ConfigItem("Single_Ring",
                                                  string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.SingleRingEnabled())));
            level2Area_Pkg.AddItem(new ConfigItem("BellTestOnTime", level2Area.BellTestOnTime.ToString()));
            level2Area_Pkg.AddItem(new ConfigItem("Entry_Delay_1", level2Area.EntryDelay.FirstDelayTime.ToString()));
            level2Area_Pkg.AddItem(new ConfigItem("Entry_Delay_2", level2Area.EntryDelay.SecondDelayTime.ToString()));
            level2Area_Pkg.AddItem(new ConfigItem("Exit_Delay_1", level2Area.ExitDelay.FirstDelayTime.ToString()));
            level2Area_Pkg.AddItem(new ConfigItem("Exit_Delay_2", level2Area.ExitDelay.SecondDelayTime.ToString()));
            level2Area_Pkg.AddItem(new ConfigItem("BellTestOnClose",
                                                  string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.BellTestOnClose)));
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version8 || ValmemexSession.Connected == false)
            {
                // Shared and pass-through parents get no automatic arming time, while
                // ForceArmingWithAlarms is written for every area type.
                if (!(level2Area.AreaType == AreaParentTypes.Shared || level2Area.AreaType == AreaParentTypes.PassThruDoor))
                {
                    level2Area_Pkg.AddItem(new ConfigItem("TimeForAutomaticArming",
                        level2Area.TimeForAutomaticArming.ToString()));
                }
                level2Area_Pkg.AddItem(new ConfigItem("ForceArmingWithAlarms",
                    string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.ForceArmingWithAlarm)));
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version10 || ValmemexSession.Connected == false)
            {
                level2Area_Pkg.AddItem(new ConfigItem("PasscodePrompting", string.Format(m_YesNoFormatter, "{0:YES/NO}", level2Area.RequirePasscodeForDisarming)));
            }

            // Same counting and the same OnlySmartkeysConfigured and IsBlocklockConfigured rules
            // as for the control panel area, applied to this area's devices.
            int smartKeyCount = 0;
            int blockLockCount = 0;
            if (level2Area.FullDeviceList != null)
            {
                foreach (Device device in level2Area.FullDeviceList)
                {
                    if (device.IsConnectedToPanel)
                    {
                        if (device.DeviceType == Device.DeviceTypes.KeyswitchGroup)
                        {
                            smartKeyCount++;
                        }
                        else if (device.DeviceType == Device.DeviceTypes.BlocklockUnit)
                        {
                            blockLockCount++;
                        }
                    }
                }
            }

            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version4 || ValmemexSession.Connected == false)
            {
                if ((blockLockCount == 0) || ((blockLockCount > 0) && (smartKeyCount > 0)))
                {
                    level2Area_Pkg.AddItem(new ConfigItem("OnlySmartkeysConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.No)));
                }
                else
                {
                    level2Area_Pkg.AddItem(new ConfigItem("OnlySmartkeysConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.Yes)));
                }
            }
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Version28 || ValmemexSession.Connected == false)
            {
                if (smartKeyCount > 0)
                {
                    level2Area_Pkg.AddItem(new ConfigItem("IsBlocklockConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.Yes)));
                }
                else
                {
                    level2Area_Pkg.AddItem(new ConfigItem("IsBlocklockConfigured", string.Format(m_YesNoFormatter, "{0:YES/NO}", YesNoTypes.No)));
                }
            }

            // The CPA child encodes each flag pair as one string. For (CanArmOnlyIfCpaArmed,
            // AttemptToArmCpaWhenArming): true/true HARD_FORCE, true/false MANUAL, false/true
            // SOFT_FORCE, false/false NONE; the disarm pair maps the same way, and the reader's
            // CPA case reverses both.
            ConfigPackage childRelationshipPkg = new ConfigPackage("CPA", "Control Panel Area");
            string attemptToArmChildAreasWhenArming = string.Empty;

            if (level2Area.CanArmOnlyIfCpaArmed)
            {
                if (level2Area.AttemptToArmCpaWhenArming)
                {
                    attemptToArmChildAreasWhenArming = "HARD_FORCE";
                }
                else
                {
                    attemptToArmChildAreasWhenArming = "MANUAL";
                }
            }
            else
            {
                if (level2Area.AttemptToArmCpaWhenArming)
                {
                    attemptToArmChildAreasWhenArming = "SOFT_FORCE";
                }
                else
                {
                    attemptToArmChildAreasWhenArming = "NONE";
                }
            }
            childRelationshipPkg.AddItem(new ConfigItem("ArmRelationship", attemptToArmChildAreasWhenArming));

            // The same local string is reused for the disarm value; every path assigns it again
            // before it is written.
            if (level2Area.CanDisarmOnlyIfCpaDisarmed)
            {
                if (level2Area.AttemptToDisarmCpaWhenDisarming)
                {
                    attemptToArmChildAreasWhenArming = "HARD_FORCE";
                }
                else
                {
                    attemptToArmChildAreasWhenArming = "MANUAL";
                }
            }
            else
            {
                if (level2Area.AttemptToDisarmCpaWhenDisarming)
                {
                    attemptToArmChildAreasWhenArming = "SOFT_FORCE";
                }
                else
                {
                    attemptToArmChildAreasWhenArming = "NONE";
                }
            }
            childRelationshipPkg.AddItem(new ConfigItem("DisarmRelationship", attemptToArmChildAreasWhenArming));
            level2Area_Pkg.AddItem(childRelationshipPkg);

            return level2Area_Pkg;
        }
        /// <summary>
        /// arming and disarming relationships with the parent Level 2 Area
        /// </summary>
        public static ConfigPackage CreateContainingAreaRelationshipsConfigPackage(string armingRelationship, string disarmingRelationship)
        {
            // Both arguments are written verbatim; CreateLevel2AreaPackages picks them from the
            // parent area's type.
            ConfigPackage containingLevel2Area_Pkg = new ConfigPackage("ContainingLevel2Area", "Containing Area");

            containingLevel2Area_Pkg.AddItem(new ConfigItem("ArmRelationship", armingRelationship));
            containingLevel2Area_Pkg.AddItem(new ConfigItem("DisarmRelationship", disarmingRelationship));

            return containingLevel2Area_Pkg;
        }

        /// <summary>
        /// arming and disarming relationships with all the child Level 2 Areas
        /// </summary>
        public static ConfigPackage CreateContainedLevel2AreasConfigPackage(string allChildAreaAutoArm, string allChildAreaAutoDisarm,
            bool canArmOnlyIfChildAreasArmed, bool attemptToArmChildAreasWhenArming, string containedAreaSiid, AreaParentTypes areaType)
        {
            // Wraps the single SIID in a one-element list and delegates to the list overload.
            List<string> containedAreaSiids = new List<string>();
            containedAreaSiids.Add(containedAreaSiid);

            return CreateContainedLevel2AreasConfigPackage(allChildAreaAutoArm, allChildAreaAutoDisarm, canArmOnlyIfChildAreasArmed, attemptToArmChildAreasWhenArming, containedAreaSiids, areaType);
        }
        /// <summary>
        /// arming and disarming relationships with all the child Level 2 Areas
        /// </summary>
        public static ConfigPackage CreateContainedLevel2AreasConfigPackage(string allChildAreaAutoArm, string allChildAreaAutoDisarm,
            bool canArmOnlyIfChildAreasArmed, bool attemptToArmChildAreasWhenArming, List<string> containedAreaSiids, AreaParentTypes areaType)
        {
            // The two all-children strings are written as given, then one ContainedLevel2Area
            // package per child SIID, named by that SIID, which the reader uses to attach the
            // child.
            ConfigPackage containedLevel2Areas_Pkg = new ConfigPackage("ContainedLevel2Areas", "Contained L2 Areas");
            containedLevel2Areas_Pkg.AddItem(new ConfigItem("AllContainedAreasAutoArmRelationship", allChildAreaAutoArm));
            containedLevel2Areas_Pkg.AddItem(new ConfigItem("AllContainedAreasAutoDisarmRelationship", allChildAreaAutoDisarm));

            string allContainedAreaArmRelationship = "NONE";
            string allContainedAreaDisarmRelationship = "NONE";

            foreach (string containedAreaSiid in containedAreaSiids)
            {
                ConfigPackage containedLevel2Area_Pkg = new ConfigPackage("ContainedLevel2Area", containedAreaSiid);

                // areaType and the flags are the same for every child, so each child gets the same
                // pair. Master_None: true/true HARD_FORCE/HARD_FORCE, true/false MANUAL/NONE,
                // false/true SOFT_FORCE/NONE, false/false NONE/NONE; Shared and PassThruDoor
                // NONE/NONE; Bank MANUAL/NONE; other types keep NONE/NONE.
                switch (areaType)
                {
                    case AreaParentTypes.Master_None:
                        if (canArmOnlyIfChildAreasArmed)
                        {
                            if (attemptToArmChildAreasWhenArming)
                            {
                                allContainedAreaArmRelationship = "HARD_FORCE";
                                allContainedAreaDisarmRelationship = "HARD_FORCE";
                            }
                            else
                            {
                                allContainedAreaArmRelationship = "MANUAL";
                                allContainedAreaDisarmRelationship = "NONE";
                            }

                        }
                        else
                        {
                            if (attemptToArmChildAreasWhenArming)
                            {
                                allContainedAreaArmRelationship = "SOFT_FORCE";
                                allContainedAreaDisarmRelationship = "NONE";
                            }
                            else
                            {
                                allContainedAreaArmRelationship = "NONE";
                                allContainedAreaDisarmRelationship = "NONE";
                            }

                        }
                        break;

                    case AreaParentTypes.Shared:
                    case AreaParentTypes.PassThruDoor:
                        allContainedAreaArmRelationship = "NONE";
                        allContainedAreaDisarmRelationship = "NONE";
                        break;

                    case AreaParentTypes.Bank:
                        allContainedAreaArmRelationship = "MANUAL";
                        allContainedAreaDisarmRelationship = "NONE";
                        break;
                }

                containedLevel2Area_Pkg.AddItem(new ConfigItem("ArmRelationship", allContainedAreaArmRelationship));
                containedLevel2Area_Pkg.AddItem(new ConfigItem("DisarmRelationship", allContainedAreaDisarmRelationship));
                containedLevel2Areas_Pkg.AddItem(containedLevel2Area_Pkg);
            }
            return containedLevel2Areas_Pkg;
        }

        /// <summary>
        /// Keeps the areas' order, so ContainedLevel2Area packages follow the order of the
        /// contained-area list.
        /// </summary>
        private static List<string> GetSiidListFromAreaList(List<Level2Area> areas)
        {
            List<string> containedAreaSiids = new List<string>();
            foreach (Area area in areas)
            {
                containedAreaSiids.Add(area.SIID);
            }
            return containedAreaSiids;
        }

        /// <summary>
        /// Starts at 25; a MaxDeviceCountInLevel1Area entry in the ConfigWriter section replaces
        /// it, and a value int.Parse rejects is logged and the default kept. Zero or negative
        /// values parse and are returned unchanged.
        /// </summary>
        private static int GetMaxDeviceCountInLevelArea()
        {
            int maxDeviceCountInLevel1Area = 25;

            Ini ini = new Ini(GetIniFile());
            if (ini != null)
            {
                if (ini.HasEntry("ConfigWriter", "MaxDeviceCountInLevel1Area"))
                {
                    try
                    {
                        maxDeviceCountInLevel1Area =
                            int.Parse(ini.GetValue("ConfigWriter", "MaxDeviceCountInLevel1Area"));
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Overriding MaxDeviceCountInLevel1Area from ini file. Value = '{0}'",
                                                maxDeviceCountInLevel1Area);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Could not convert ini file value for MaxDeviceCountInLevel1Area", ex);
                        }
                    }
                }
            }

            return maxDeviceCountInLevel1Area;
        }

        /// <summary>
        /// Looks for the ini in the working directory, then at the root of drive C, and returns the
        /// full path of the first one found, or an empty string when neither exists.
        /// </summary>
        private static string GetIniFile()
        {
            string iniFile = string.Empty;
            if (File.Exists(@"ValmemexMap.ini"))
            {
                iniFile = "ValmemexMap.ini";
            }
            else if (File.Exists(@"C:\ValmemexMap.ini"))
            {
                iniFile = @"C:\ValmemexMap.ini";
            }
            return string.IsNullOrEmpty(iniFile) ? string.Empty : new FileInfo(iniFile).FullName;
        }
    }

}
