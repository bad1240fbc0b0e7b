/*
 * Holds fixed names, device IDs and SIIDs for onboard points, LEDs, buses and modules, plus the
 * tag names, option values and device type texts of the configuration document. The string members
 * are const, so their values are copied into calling assemblies at build time, and a change needs
 * those assemblies rebuilt. The DeviceSIID members are static fields built during type
 * initialization, and SIIDList gathers them into one shared list.
 */
using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
	public static class ConfigConstants
	{
        /// <summary>
        /// Display name and device ID pairs: each ...Name constant goes with the ...DeviceID
        /// constant that has the same prefix.
        /// </summary>
        public const string InstallerSwitchName = "Standby/Installer Switch";
        public const string InstallerSwitchDeviceID = "0x010001";

        public const string BootJumperName = "Onboard Boot Jumper";
        public const string BootJumperDeviceID = "0x010003";

        public const string ConsoleJumperName = "Onboard Console Jumper";
        public const string ConsoleJumperDeviceID = "0x010004";

        public const string GreenLedName = "Onboard Green LED";
        public const string GreenLedDeviceID = "0x020028";

        public const string AmberLedName = "Onboard Amber LED";
        public const string AmberLedDeviceID = "0x020029";

        public const string RedLedName = "Onboard Red LED";
        public const string RedLedDeviceID = "0x02002A";

        /// <summary>
        /// The two peripheral buses, the serial module and the onboard module have device IDs here
        /// but no name constant.
        /// </summary>
        public const string PeripheralBusADeviceID = "0x160001";
        public const string PeripheralBusBDeviceID = "0x160002";

        /// <summary>
        /// Unlike every other device ID here, this text carries no 0x prefix.
        /// </summary>
        public const string SerialDdifDeviceID = "0";

        public const string OnboardDeviceID = "0x150000";


        /// <summary>
        /// The DeviceSIID constructor builds each SIID from a five-part dotted string while
        /// ConfigConstants initializes. If that constructor throws for any of them, the type fails
        /// to initialize, and later reads of its static fields throw TypeInitializationException.
        /// </summary>
        public static DeviceSIID InstallerSwitchSIID = new DeviceSIID("0.0.Point.00001.007");
        
        public static DeviceSIID BootJumperSIID = new DeviceSIID("0.0.Point.00001.009");

        public static DeviceSIID ConsoleJumperSIID = new DeviceSIID("0.0.Point.00001.010");

        public static DeviceSIID GreenLedSIID = new DeviceSIID("0.0.Output.00001.048");

        public static DeviceSIID AmberLedSIID = new DeviceSIID("0.0.Output.00001.049");

        public static DeviceSIID RedLedSIID = new DeviceSIID("0.0.Output.00001.050");
        
        public static DeviceSIID PeripheralBusASIID = new DeviceSIID("0.0.PeripheralBus.021001.004");
        
        public static DeviceSIID PeripheralBusBSIID = new DeviceSIID("0.0.PeripheralBus.021001.006");
        
        public static DeviceSIID SerialDdifSIID = new DeviceSIID("0.0.Module.00001.007");

        public static DeviceSIID OnboardSIID = new DeviceSIID("0.0.Module.21001.002");

        /// <summary>
        /// Static field initializers run in textual order, so this list must stay below the SIID
        /// fields it names; placed above them, it would capture nulls. It holds those ten SIIDs in
        /// declaration order. It is one shared List instance, so any Add or Remove is seen by every
        /// caller.
        /// </summary>
        public static List<DeviceSIID> SIIDList = new List<DeviceSIID>
	        {
                InstallerSwitchSIID,
                BootJumperSIID,
                ConsoleJumperSIID,
                GreenLedSIID,
                AmberLedSIID,
                RedLedSIID,
                PeripheralBusASIID,
                PeripheralBusBSIID,
                SerialDdifSIID,
                OnboardSIID
            };
    
        // Tags, values and device type names of the compact panel configuration (CompactConfigManager).
        public const string ConfigValueTrue = "true";
        /// <summary>
        /// With ConfigValueTrue these are lower-case texts, while bool.ToString() returns "True"
        /// and "False", so a bool written out directly does not match them exactly.
        /// </summary>
        public const string ConfigValueFalse = "false";
        public const string HighWayConfigSIIDNoneValue = "0.0.0.0";
        /// <summary>
        /// Tag names looked up in the configuration document; if a text changes, documents that use
        /// the old text no longer match.
        /// </summary>
        public const string ConfigDocumentDeviceConfigurationNode = "deviceConfiguration";
        public const string ConfigDocumentDeviceList = "deviceList";
        public const string ConfigDocumentNameTag = "name";
        public const string ConfigDocumentSiidTag = "siid";
        public const string ConfigDocumentParentSiidTag = "parentSiid";
        public const string ConfigDocumentTypeTag = "type";
        public const string ConfigDocumentWalkTestTag = "partOfWalktest";
        public const string ConfigDocumentBypassableTag = "bypassable";
        public const string ConfigDocumentAutoDisarmedTag = "autoDisarmed";
        public const string ConfigDocumentDisarmIfAllDisarmedTag = "disarmIfAllDisarmed";
        /// <summary>
        /// Paired by name with ConfigDocumentDisarmIfAllDisarmedTag; no other value for that tag is
        /// defined here.
        /// </summary>
        public const string ConfigDocumentAllDisarmNoConstraintValue = "NO_CONSTRAINT";
        public const string ConfigDocumentParentAreaTypeTag = "parentAreaType";
        /// <summary>
        /// Values defined here for ConfigDocumentParentAreaTypeTag: NOT_A_PARENT and four
        /// upper-case area kinds.
        /// </summary>
        public const string ConfigDocumentNotAParentParentAreaTypeValue = "NOT_A_PARENT";
        public const string ConfigDocumentSntMasterParentAreaTypeValue = "MASTER";
        public const string ConfigDocumentSntSharedParentAreaTypeValue = "SHARED";
        public const string ConfigDocumentSntBankParentAreaTypeValue = "BANK";
        public const string ConfigDocumentSntPassthruParentAreaTypeValue = "PASSTHRU";
        public const string ConfigDocumentContainedAreaOptionsTypeTag = "containedAreaOptionsType";
        /// <summary>
        /// Values defined here for ConfigDocumentContainedAreaOptionsTypeTag, in upper case with
        /// underscores like the other value texts.
        /// </summary>
        public const string ConfigDocumentNoneContainedAreaOptionsTypeValue = "NONE";
        public const string ConfigDocumentArmDisarmChildAreaContainedAreaOptionsTypeValue = "ARM_DISARM_CHILD_AREA";
        public const string ConfigDocumentArmableIfChildArmedContainedAreaOptionsTypeValue = "ARMABLE_IF_CHILD_ARMED";
        public const string ConfigDocumentContainedAreaList = "containedAreaList";
        public const string ConfigDummyAreaTag = "dummyArea";
        public const string ConfigDummyIpTag = "dummyIp";
        public const string ConfigDummyIpForZeroIpTag = "dummyIpForZero";
        /// <summary>
        /// Device type texts, all in upper case with underscores. Some are only one to three
        /// letters, so a prefix test for "O" would also accept "OT", "OC", "OTC" and "OII";
        /// matching has to compare whole texts.
        /// </summary>
        public const string BDBExternalTypeValue = "BDBEXTERNAL";
        public const string BDBTypeValue = "BDB";
        public const string BatteryChargerTypeValue = "BATTERY_CHARGER";
        public const string BatteryTypeValue = "BATTERY";
        public const string BellDeviceTypeValue = "BELL";
        public const string BisDeviceTypeValue = "BIS";
        public const string CaldelioAuxTypeValue = "CALDELIO_AUX";
        public const string CaldelioExpanderDeviceTypeValue = "CALDELIO_EXPANDER";
        public const string CaldelioLoopTypeValue = "CALDELIO_LOOP";
        public const string CaldelioStubTypeValue = "CALDELIO_STUB";
        public const string ContactDeviceTypeValue = "CONTACT";
        public const string ControlDeviceTypeValue = "CONTROL";
        public const string CouplerDeviceTypeValue = "COUPLER";
        public const string DeModuleTypeValue = "DE_MODULE";
        public const string DynamicKeyswitchTypeValue = "DYNAMIC_KEYSWITCH";
        public const string GlassbreakDeviceTypeValue = "GLASSBREAK";
        public const string GroundFaultTypeValue = "GROUND_FAULT";
        public const string IpNetworkTypeValue = "IP_NETWORK";
        public const string KeyPadTypeValue = "KEY_PAD";
        public const string LEDDeviceTypeValue = "LED";
        public const string MCDeviceTypeValue = "MC";
        public const string MainsTypeValue = "MAINS";
        public const string OCDeviceTypeValue = "OC";
        public const string ODeviceTypeValue = "O";
        public const string OTCDeviceTypeValue = "OTC";
        public const string OTDeviceTypeValue = "OT";
        public const string OiiDeviceTypeValue = "OII";
        public const string OnboardDeviceTypeValue = "ONBOARD";
        public const string PSOutputDeviceTypeValue = "PSOUTPUT";
        public const string PanicDeviceTypeValue = "PANIC";
        public const string PirDeviceTypeValue = "PIR";
        public const string PowerSourceDeviceTypeValue = "POWER_SOURCE";
        public const string PowerSupplyTypeValue = "POWER_SUPPLY";
        public const string PrinterDeviceTypeValue = "PRINTER";
        public const string SeismicDeviceTypeValue = "SEISMIC";
        public const string SounderDeviceTypeValue = "SOUNDER";
        public const string SpeakerDeviceTypeValue = "SPEAKER";
        public const string StaticKeyswitchTypeValue = "STATIC_KEYSWITCH";
        public const string StrobeDeviceTypeValue = "STROBE";
        public const string TDeviceTypeValue = "T";
        public const string TamperPointDeviceTypeValue = "TAMPER_POINT";
        public const string UniversalDeviceTypeValue = "UNIVERSAL";
        public const string VirtualDeviceTypeValue = "VIRTUAL";
        public const string VirtualDynamicKeyswitchTypeValue = "VIRTUAL_DYNAMIC_KEYSWITCH";
        public const string VirtualOutputDeviceTypeValue = "VIRTUAL_OUTPUT";
        public const string VirtualStaticKeyswitchTypeValue = "VIRTUAL_STATIC_KEYSWITCH";
        public const string ZalnoNexTypeValue = "ZALNO_NEX";
        /// <summary>
        /// Blocklock and Smartkey break the ...TypeValue naming pattern but hold type texts in the
        /// same upper-case form.
        /// </summary>
        public const string Blocklock = "BLOCKLOCK";
        public const string Smartkey = "SMARTKEY";
        /// <summary>
        /// Holds the same text as OiiDeviceTypeValue, so a comparison against either constant
        /// matches the same devices.
        /// </summary>
        public const string OII_DEVICE_TYPE = "OII";
    }
}
