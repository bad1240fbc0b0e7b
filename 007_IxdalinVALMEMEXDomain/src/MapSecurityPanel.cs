/*
 * Holds the configuration of one security panel: its settings, its root device and areas, and one
 * flat list of every device in the configuration. The device list is kept in DeviceList.
 * DeviceListXML turns it into a typed XML array, and DeviceListPP hands out a fresh copy of it.
 * Each query method filters that copy with a predicate built from device type, connection state
 * and ConfigBusinessRules.IncludeDeviceInMHF, so callers can change the returned list without
 * touching the stored one. DeviceList has to be set before any query runs, because copying a null
 * list throws ArgumentNullException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        #region Events
        /// <summary>
        /// The events are declared virtual, so a derived type can override how handlers are added
        /// and removed.
        /// </summary>
        public virtual event PanelNameChangedHandler PanelNameChanged;
        public virtual event GroundFaultDisconnectedHandler GroundFaultDisconnected;
        public virtual event GroundFaultConnectedHandler GroundFaultConnected;
        public virtual event VdSPanelValidateChangedHandler VdSPanelValidateChanged;
        #endregion
        #region Variables
        /// <summary>
        /// A public const is compiled into every assembly that reads it, so changing this text
        /// means rebuilding those callers too.
        /// </summary>
        public const string DefaultSettingsSetName = "Default";
        private PanelDevice m_PanelRootDevice;
        private ControlPanelArea m_ControlPanelArea = null;
        private SystemKeypadDevice m_InstallerControlCenter = null;
        private PanelCreationInfo m_CreationInfo;
        private PanelLockInfo m_LockInfo;
        private FeatureSet m_LicensedFeatures;
        // The following variable is used to manage the resource (i.e. File) that contains the applicable resource strings
        private Ixdalin.Utilities.GlobalizedResourceManager m_DefaultValuesResourceManager;

        private int m_Id;
        private MapPanelTypes m_MapPanelType;
        private YesNoTypes m_IsIPCEnabled;
        private DateTime m_CreatedDate;
        private DateTime m_UpdatedDate;
        private bool m_UserDatabaseObjectsDirty;
        private bool m_CancelChanges;
        private int m_LastAreaNumber;
        private bool m_BISProgramming;
        private bool m_InterfaceSupervisoryLatchable;
        private DefaultSettingsSetTypes m_DefaultSettingsSet;
        private YesNoTypes m_CanStartEntryDelayOnPowerCycle;
        private bool m_ChangeArmingAtExitDelay;
        private bool m_UnvacatedPremises;
        private bool m_ArmIfUnableToBypass;
        private int m_WaitToBypassTime;
        private bool m_RequireCallback;
        private bool m_AuthConnection;
        private bool m_AllowDialInConnection;
        private bool m_AllowConnectionIfArmed;
        private bool m_VdSPanelValidate;
        private bool m_PPPUseOnboardTTY;
        private Area m_PresentAbsentArea;
        private bool m_ClearEventsInArmedState;
        private bool m_BlockCommandsFromBIS;
        private bool m_AreMandatoryEventsSupported;
        private bool m_IsInternalTamperAlarmReported;
        private bool m_OnboardTamperTobeReported;
        private bool m_SWUpdateWithManufacturerUserActive;
        private bool m_IsConstantSIIDSupported;
        private IPCommunicator m_IPCommunicator;
        private bool m_ForceArmFromKeyswitch;
        private bool m_EnableOII;
        private bool m_ReactionlessInterface;
        private bool m_AllowBypassUnbypassEvenIfAreaArmed;
        private bool m_AllowUnbypassEvenIfResultsInEvent;
        private bool m_EnableForwardSecrecy;
        private bool m_AllowTLSv10;
        private string m_KeypadCustomImagePath;
        private bool m_ReportLineNumber;
        private bool m_AllowSendingUserDBEvenIfArmed;
        private PanelNetworkSpeed m_PanelNetworkSpeed;
        private int m_PanelPortNumberForDisp;
        private LayoutTypes m_selectedLayout;
        private LPRMiscOptions m_LPRMiscOptions;

        /// <summary>
        /// A private compile-time constant. Nothing in this class changes it at run time.
        /// </summary>
        private const int m_CurrentVALMEMEXAccountVersion = 27;
        private int m_PanelUpgradeVersion;// This property tells what is the version down loaded to panel
        #endregion
        #region Panel Attributes
        /// <summary>
        /// Not written to XML itself. Only its SIID goes out, through PresentAbsentAreaSiid.
        /// AreaConverter with the "list" feel shows it as a pick list in the property grid.
        /// </summary>
        [TypeConverter(typeof(AreaConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual Area PresentAbsentArea
        {
            get
            {
                return m_PresentAbsentArea;
            }

            set
            {
                m_PresentAbsentArea = value;
            }
        }
        [Browsable(false)]
        [XmlElement(ElementName = "PresentAbsentAreaSiid")]
        public virtual string PresentAbsentAreaSiid
        {
            get
            {
                // With no area assigned this returns null, and XmlSerializer then leaves the
                // element out of the output.
                if (m_PresentAbsentArea == null)
                {
                    return null;
                }
                else
                {
                    return m_PresentAbsentArea.SIID;
                }
            }
            set
            {
                // Stores the incoming SIID text in its own field and leaves PresentAbsentArea
                // unchanged.
                m_PresentAbsentAreaSiid = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and from XML. The setter keeps the reference it is given without
        /// copying it, so later changes to that list show up here.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<Device> DeviceList
        {
            get
            {
                return m_DeviceList;
            }

            set
            {
                m_DeviceList = value;
            }
        }
        /// <summary>
        /// Each XmlArrayItem maps an element name to one concrete device type, which lets
        /// XmlSerializer write and read this polymorphic array. XmlSerializer throws
        /// InvalidOperationException for a derived runtime type it was not told about, so every new
        /// Device subclass needs an entry here.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArrayItem("BatteryDevice", typeof(BatteryDevice))]
        [XmlArrayItem("BellOutputDevice", typeof(BellOutputDevice))]
        [XmlArrayItem("BuzzerOutputDevice", typeof(BuzzerOutputDevice))]
        [XmlArrayItem("CanDDIFDevice", typeof(CanDDIFDevice))]
        [XmlArrayItem("CodedArmingDevice", typeof(CodedArmingDevice))]
        [XmlArrayItem("CommunicationsDevice", typeof(CommunicationsDevice))]
        [XmlArrayItem("ControlOutputDevice", typeof(ControlOutputDevice))]
        [XmlArrayItem("DEModuleDevice", typeof(DEModuleDevice))]
        [XmlArrayItem("GenericLogicalDevice", typeof(GenericLogicalDevice))]
        [XmlArrayItem("GlassBreakDevice", typeof(GlassBreakDevice))]
        [XmlArrayItem("LEDOutputDevice", typeof(LEDOutputDevice))]
        [XmlArrayItem("ZalnoNexDevice", typeof(ZalnoNexDevice))]
        [XmlArrayItem("ZalnoNexPowerDevice", typeof(ZalnoNexPowerDevice))]
        [XmlArrayItem("CaldelioNev300PowerDevice", typeof(CaldelioNev300PowerDevice))]
        [XmlArrayItem("CaldelioOutputDevice", typeof(CaldelioOutputDevice))]
        [XmlArrayItem("OnboardDDIFDevice", typeof(OnboardDDIFDevice))]
        [XmlArrayItem("PanelDevice", typeof(PanelDevice))]
        [XmlArrayItem("PointDevice", typeof(PointDevice))]
        [XmlArrayItem("PowerSupplyDevice", typeof(PowerSupplyDevice))]
        [XmlArrayItem("PrinterDevice", typeof(PrinterDevice))]
        [XmlArrayItem("SmartkeyDoorOpenerDevice", typeof(SmartkeyDoorOpenerDevice))]
        [XmlArrayItem("SmartkeyErrorIndicatorDevice", typeof(SmartkeyErrorIndicatorDevice))]
        [XmlArrayItem("SmartkeyLocalDevice", typeof(SmartkeyLocalDevice))]
        [XmlArrayItem("SmartkeyFaultDoorE43Device", typeof(SmartkeyFaultDoorE43Device))]
        [XmlArrayItem("SmartkeyFaultDoorE44Device", typeof(SmartkeyFaultDoorE44Device))]
        [XmlArrayItem("SpeakerOutputDevice", typeof(SpeakerOutputDevice))]
        [XmlArrayItem("StrobeOutputDevice", typeof(StrobeOutputDevice))]
        [XmlArrayItem("SystemKeypadDevice", typeof(SystemKeypadDevice))]
        [XmlArrayItem("TamperDevice", typeof(TamperDevice))]
        [XmlArrayItem("BISDevice", typeof(BISDevice))]
        [XmlArrayItem("ATx100Device", typeof(ATx100Device))]
        [XmlArrayItem("DS840Device", typeof(DS840Device))]
        [XmlArrayItem("DS935Device", typeof(DS935Device))]
        [XmlArrayItem("EMIL120Device", typeof(EMIL120Device))]
        [XmlArrayItem("EMK36Device", typeof(EMK36Device))]
        [XmlArrayItem("EMK36SDevice", typeof(EMK36SDevice))]
        [XmlArrayItem("EV435Device", typeof(EV435Device))]
        [XmlArrayItem("GBS2036Device", typeof(GBS2036Device))]
        [XmlArrayItem("GM570Device", typeof(GM570Device))]
        [XmlArrayItem("GM580Device", typeof(GM580Device))]
        [XmlArrayItem("IC400Device", typeof(IC400Device))]
        [XmlArrayItem("IF100Device", typeof(IF100Device))]
        [XmlArrayItem("IR200Device", typeof(IR200Device))]
        [XmlArrayItem("IR210Device", typeof(IR210Device))]
        [XmlArrayItem("IR250Device", typeof(IR250Device))]
        [XmlArrayItem("IR270Device", typeof(IR270Device))]
        [XmlArrayItem("KD551Device", typeof(KD551Device))]
        [XmlArrayItem("KD55Device", typeof(KD55Device))]
        [XmlArrayItem("ND100Device", typeof(ND100Device))]
        [XmlArrayItem("ND200Device", typeof(ND200Device))]
        [XmlArrayItem("NEV300Device", typeof(NEV300Device))]
        [XmlArrayItem("NKK100Device", typeof(NKK100Device))]
        [XmlArrayItem("NKS100Device", typeof(NKS100Device))]
        [XmlArrayItem("NNK100Device", typeof(NNK100Device))]
        [XmlArrayItem("NTK100Device", typeof(NTK100Device))]
        [XmlArrayItem("NVK100Device", typeof(NVK100Device))]
        [XmlArrayItem("SE0x0Device", typeof(SE0x0Device))]
        [XmlArrayItem("SE1x0Device", typeof(SE1x0Device))]
        [XmlArrayItem("SE2x0Device", typeof(SE2x0Device))]
        [XmlArrayItem("SE3x0Device", typeof(SE3x0Device))]
        [XmlArrayItem("SKI100Device", typeof(SKI100Device))]
        [XmlArrayItem("StdIntr50Device", typeof(StdIntr50Device))]
        [XmlArrayItem("StdIntr51Device", typeof(StdIntr51Device))]
        [XmlArrayItem("StdIntr52Device", typeof(StdIntr52Device))]
        [XmlArrayItem("StdIntr53Device", typeof(StdIntr53Device))]
        [XmlArrayItem("StdIntr54Device", typeof(StdIntr54Device))]
        [XmlArrayItem("StdIntr55Device", typeof(StdIntr55Device))]
        [XmlArrayItem("StdIntr56Device", typeof(StdIntr56Device))]
        [XmlArrayItem("UP350Device", typeof(UP350Device))]
        [XmlArrayItem("UP370Device", typeof(UP370Device))]
        [XmlArrayItem("CALDELIOProWA16KDevice", typeof(CALDELIOProWA16KDevice))]
        [XmlArrayItem("CALDELIOProWA18KDevice", typeof(CALDELIOProWA18KDevice))]
        [XmlArrayItem("KeySwitchDevice", typeof(KeySwitchDevice))]
        [XmlArrayItem("VirtualPointDevice", typeof(VirtualPointDevice))]
        [XmlArrayItem("VirtualOutputDevice", typeof(VirtualOutputDevice))]
        [XmlArrayItem("VirtualKeySwitchDevice", typeof(VirtualKeySwitchDevice))]
        [XmlArrayItem("FAPO420Device", typeof(FAPO420Device))]
        [XmlArrayItem("FAPO500Device", typeof(FAPO500Device))]
        [XmlArrayItem("FAPOC500Device", typeof(FAPOC500Device))]
        [XmlArrayItem("FAPOT420Device", typeof(FAPOT420Device))]
        [XmlArrayItem("FAPOTC420Device", typeof(FAPOTC420Device))]
        [XmlArrayItem("O400Device", typeof(O400Device))]
        [XmlArrayItem("OC410Device", typeof(OC410Device))]
        [XmlArrayItem("OT400Device", typeof(OT400Device))]
        [XmlArrayItem("OTC410Device", typeof(OTC410Device))]
        [XmlArrayItem("T400Device", typeof(T400Device))]
        [XmlArrayItem("FLM420NACDevice", typeof(FLM420NACDevice))]
        [XmlArrayItem("FLM420I8R1Device", typeof(FLM420I8R1Device))]
        [XmlArrayItem("FLM420O8I2Device", typeof(FLM420O8I2Device))]
        [XmlArrayItem("FLM420RHVDevice", typeof(FLM420RHVDevice))]
        [XmlArrayItem("FLM420RLV8Device", typeof(FLM420RLV8Device))]
        [XmlArrayItem("FAPO520Device", typeof(FAPO520Device))]
        [XmlArrayItem("FAHT420Device", typeof(FAHT420Device))]
        [XmlArrayItem("FAPOC520Device", typeof(FAPOC520Device))]
        [XmlArrayItem("FMC210Device", typeof(FMC210Device))]
        [XmlArrayItem("FNB420ABDevice", typeof(FNB420ABDevice))]
        [XmlArrayItem("FNB420BSDevice", typeof(FNB420BSDevice))]
        [XmlArrayItem("FNB420UBSDevice", typeof(FNB420UBSDevice))]
        [XmlArrayItem("FNB420UABDevice", typeof(FNB420UABDevice))]
        [XmlArrayItem("FNS420RDevice", typeof(FNS420RDevice))]
        [XmlArrayItem("EthernetDevice", typeof(EthernetDevice))]
        [XmlArrayItem("WirelessModemDevice", typeof(WirelessModemDevice))]
        [XmlArrayItem("UserSupervisionDevice", typeof(UserSupervisionDevice))]
        [XmlArrayItem("ATG420Device", typeof(ATG420Device))]
        [XmlArrayItem("ATB420Device", typeof(ATB420Device))]
        [XmlArrayItem("LEDOutputDeviceforATG420", typeof(LEDOutputDeviceforATG420))]
        [XmlArray("Devices")]
        public virtual Device[] DeviceListXML
        {
            get
            {
                // Goes through DeviceListPP, so the array is a snapshot. Changing its elements'
                // slots does not change DeviceList.
                return DeviceListPP.ToArray();
            }
            set
            {
                // Replaces the whole stored list with a new List built from the deserialized
                // array. A null array makes the List constructor throw ArgumentNullException.
                DeviceList = new List<Device>(value);
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Device> DeviceListPP
        {
            get
            {
                // Builds a new list on every access, so each query below copies the full device
                // list once before filtering it. The copy is shallow: the Device objects are the
                // same instances.
                return new List<Device>(DeviceList);
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual int CreatableVirtualKeySwitchCount
        {
            get
            {
                // Counts only devices whose runtime type is VirtualKeySwitchDevice or derives from
                // it.
                return DeviceListPP.FindAll(d => d is VirtualKeySwitchDevice).Count;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual int CreatableKeySwitchCount
        {
            get
            {
                // The second test keeps virtual key switches out of this count, even if their type
                // derives from KeySwitchDevice.
                return DeviceListPP.FindAll(d => d is KeySwitchDevice && !(d is VirtualKeySwitchDevice)).Count;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual int CreatableKeySwitchAndVKCount
        {
            get
            {
                // Each device is tested once, so a device that matches both types is still counted
                // once. Example: 2 physical and 3 virtual key switches give 5.
                return DeviceListPP.FindAll(d => d is KeySwitchDevice || d is VirtualKeySwitchDevice).Count;
            }
        }

        #endregion
        /// <summary>
        /// Picks the devices that can drive an output of the given function type. A chain of
        /// if/else branches selects one filter, keypads and arming or blocklock points are then
        /// stripped for certain types, and outputs on DEModule ports are appended at the end. The
        /// first initializer is always replaced by one of the branches.
        /// </summary>
        public virtual List<Device> GetBehaviorItemSourceDeviceList(OutputFunctionType functionType)
        {

            var outputDevices = new List<Device>();
            if (functionType == OutputFunctionType.SystemMonitorFunctionType)
            {
                // Most branches let a device through if IncludeDeviceInMHF accepts it or if it is
                // a virtual point, so virtual points are offered even when that rule rejects them.
                outputDevices = DeviceListPP.FindAll(d => d is PointDevice && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            else if (functionType == OutputFunctionType.DeviceDuressAlarmReportFailureFunctionType || functionType == OutputFunctionType.DuressAlarmFunctionType)
            {
                // Duress types admit every keypad plus points of type Duress. Unlike holdup and
                // amok, no later step removes the keypads here.
                outputDevices = DeviceListPP.FindAll(d => (d is SystemKeypadDevice || (d is PointDevice && (d as PointDevice).PointType == PointTypes.Duress)) && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            else if (functionType == OutputFunctionType.DeviceHoldupAlarmReportFailureFunctionType || functionType == OutputFunctionType.HoldUpAlarmFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => (d is SystemKeypadDevice || (d is PointDevice && (d as PointDevice).PointType == PointTypes.Holdup)) && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            else if (functionType == OutputFunctionType.AmokAlarmFunctionType || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => (d is SystemKeypadDevice || (d is PointDevice && (d as PointDevice).PointType == PointTypes.AmokSilent)) && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            else if (functionType == OutputFunctionType.WatchChimeFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => d is PointDevice && (d as PointDevice).Watch == YesNoTypes.Yes && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            else if (functionType == OutputFunctionType.WrongLoginFunctionType)
            {
                // Wrong-login admits keypads only, and the virtual-point exception does not apply.
                outputDevices = DeviceListPP.FindAll(d => d is SystemKeypadDevice && ConfigBusinessRules.IncludeDeviceInMHF(d));
            }
            else if (functionType == OutputFunctionType.TransmissionPathTroubleFunctionType)
            {
                // The transmission-path types use only the device type and skip IncludeDeviceInMHF
                // altogether.
                outputDevices = DeviceListPP.FindAll(d => (d is EthernetDevice || d is WirelessModemDevice));                
            }
            else if (functionType == OutputFunctionType.WirelessPathLayer1TroubleFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => d is WirelessModemDevice);
            }
            else if (functionType == OutputFunctionType.EthernetPathLayer1TroubleFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => d is EthernetDevice);
            }
            else if (functionType == OutputFunctionType.TransmissionPathTroubleForS1SFunctionType)
            {
                // A communications device qualifies only when it is attached to a connection point
                // whose parent device is a DEModuleDevice. The null checks come first, so
                // unattached devices are rejected before any member is read.
                outputDevices = DeviceListPP.FindAll(d => d is CommunicationsDevice
                                                    && d.ConnectedTo != null
                                                    && d.ConnectedTo.ParentDevice != null
                                                    && (d.ConnectedTo.ParentDevice is DEModuleDevice));
            }
            else if (functionType == OutputFunctionType.SummaryBlockFunctionType)
            {
                // Same as the default filter below, but Ethernet and wireless modem devices are
                // also admitted when IncludeDeviceInMHF rejects them.
                outputDevices = DeviceListPP.FindAll(d => !(d is PanelDevice) && !(d is OutputDevice) && !(d is DDIFDevice) && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice || d is EthernetDevice || d is WirelessModemDevice));
            }
            else if (functionType == OutputFunctionType.SupervisionForOIIFunctionType)
            {
                outputDevices = DeviceListPP.FindAll(d => d is UserSupervisionDevice);
            }
            else
            {
                // Default: anything that is not the panel, an output or a DDIF device, subject to
                // the usual inclusion rule.
                outputDevices = DeviceListPP.FindAll(d => !(d is PanelDevice) && !(d is OutputDevice) && !(d is DDIFDevice) && (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualPointDevice));
            }
            // The index loops run backward so that RemoveAt does not shift entries that have not
            // been visited yet.
            int listCount = outputDevices.Count;
            if (functionType == OutputFunctionType.DeviceHoldupAlarmReportFailureFunctionType || functionType == OutputFunctionType.HoldUpAlarmFunctionType)
            {
                for (int i = listCount - 1; i >= 0; i--)
                {
                    // The holdup filter admitted keypads, and this step takes out every entry
                    // whose DeviceType is SystemKeypad. A keypad and two holdup points leave just
                    // the two points.
                    if (outputDevices[i].DeviceType == Device.DeviceTypes.SystemKeypad)
                    {
                        outputDevices.RemoveAt(i);
                    }
                }
            }
            // Recounted after the holdup removal. The amok loop and the system-monitor loop below
            // both use this value.
            listCount = outputDevices.Count;
            if (functionType == OutputFunctionType.AmokAlarmFunctionType || functionType == OutputFunctionType.ReportableAmokAlarmFunctionType || functionType == OutputFunctionType.ReportFailureAmokAlarmFunctionType)
            {
                for (int i = listCount - 1; i >= 0; i--)
                {
                    if (outputDevices[i].DeviceType == Device.DeviceTypes.SystemKeypad)
                    {
                        outputDevices.RemoveAt(i);
                    }
                }
            }
            // Only the system-monitor branch reaches this step. Points whose ContainedDeviceType
            // is ArmingDevice or BlocklockPoint are dropped.
            if (functionType == OutputFunctionType.SystemMonitorFunctionType)
            {
                for (int i = listCount - 1; i >= 0; i--)
                {
                    // Blocklock arming statuses reported as sync, not as system monitor.
                    // Blocklock outputs all points in the blocklock, not the blocklock itself
                    if (outputDevices[i].ContainedDeviceType == ContainedDeviceTypes.ArmingDevice || outputDevices[i].ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
                    {
                        outputDevices.RemoveAt(i);
                    }
                }
            }

            // Runs for any function type whose filter let through at least one DEModuleDevice.
            if (outputDevices.FindAll(d => d is DEModuleDevice).Count > 0)
            {
                // Add the outputs connected to the NAC ports of a DEModule
                List<Device> outputAC1AC2 = DeviceListPP.FindAll(d => d is OutputDevice
                                                    && d.ConnectedTo != null
                                                    && d.ConnectedTo.ParentDevice != null
                                                    && (d.ConnectedTo.ParentDevice is DEModuleDevice)
                                                    && (IsOuputDeviceOnDEModuleNACPort((Device)d)));
                
                // These outputs come straight from the full device list and never pass through
                // IncludeDeviceInMHF. They are appended after the filtered devices.
                outputDevices.AddRange(outputAC1AC2);
            }
            return outputDevices;
        }

        /// <summary>
        /// True when the connection point's StaticPosition is 4, 5 or 6. It reads d.ConnectedTo
        /// without a null check, so callers must test ConnectedTo first, as the predicate above
        /// does.
        /// </summary>
        private bool IsOuputDeviceOnDEModuleNACPort(Device d) {
            return ((d.ConnectedTo.StaticPosition == 4) || (d.ConnectedTo.StaticPosition == 5) || (d.ConnectedTo.StaticPosition == 6));
        }
        /// <summary>
        /// Starts from the devices connected to the panel and keeps the outputs that a schedule may
        /// drive.
        /// </summary>
        public virtual List<Device> GetScheduleEligibleOutputsList()
        {
            return GetConnectedDeviceList().FindAll( d =>
                                            {
                                                bool processDevice = false;

                                                if(d is OutputDevice && d.ConnectedTo != null)
                                                {
                                                 // && binds tighter than ||, so the test reads as
                                                 // (power-supply parent and one of the two listed
                                                 // static identifiers) or keypad parent. Any output
                                                 // hanging off a keypad is rejected whatever its
                                                 // identifier is.
                                                 if( d.ConnectedTo.ParentDevice is PowerSupplyDevice &&  (d.ConnectedTo.StaticIdentifier == "0x0D0005" || d.ConnectedTo.StaticIdentifier == "0x0D0006")  ||  d.ConnectedTo.ParentDevice is SystemKeypadDevice)
                                                    {
                                                        processDevice = false;
                                                    }
                                                    else
                                                    {
                                                        processDevice = true;
                                                    }
                                                }
                                                else if (d is VirtualOutputDevice)
                                                {
                                                    // This branch is reached only when the first test
                                                    // fails, that is, for a device that is not an
                                                    // OutputDevice or has no ConnectedTo.
                                                    processDevice = true;
                                                }
    
                                                // Virtual outputs skip IncludeDeviceInMHF. Other
                                                // outputs must still pass it.
                                                return processDevice && ( ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualOutputDevice);
                                            });
        }

        public virtual List<Device> GetBypassableExitDelayedPointList()
        {
            return DeviceListPP.FindAll(d =>
            {
                // Anything that is not a PointDevice is rejected, so the result holds only points
                // that have exit delay and can be bypassed.
                PointDevice p = d as PointDevice;

                if (p == null)
                {
                    return false;
                }

                return p.Exit == PointExitDelayTypes.Exit && p.Bypassable == YesNoTypes.Yes;
            });

        }


        /// <summary>
        /// Filters the device list of ValmemexSession.CurrentPanel rather than this instance's
        /// list.
        /// </summary>
        public virtual List<Device> GetVisibleConnectedDeviceListOnZalnoNex(ZalnoNexDevice gatewayDevie)
        {
            // A device qualifies if its connection point is visible, or if it is an SE3x0Device's
            // SecondPointPort. Its parent must also be the given gateway, or the parent's parent
            // must be. This lets devices one level behind an intermediate module count too.
            return ValmemexSession.CurrentPanel.DeviceListPP.FindAll(d => d.IsConnectedToPanel && d.IsConnectedToZalnoNex && d.ConnectedTo != null &&
                                                                    (d.ConnectedTo.Visible || (d.ConnectedTo.ParentDevice != null && d.ConnectedTo.ParentDevice is SE3x0Device && d.ConnectedTo == (d.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort))
                                                                     &&
                                                                    (d.ConnectedTo.ParentDevice == gatewayDevie || d.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice == gatewayDevie));
        }

        public virtual List<Device> GetVisibleConnectedDeviceList()
        {
            // Devices attached to hidden connection points are left out. ConnectedTo is checked
            // for null before Visible is read.
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d.ConnectedTo != null && d.ConnectedTo.Visible);
        }


        public virtual List<Device> GetConnectedDeviceList()
        {
            // Uses only IsConnectedToPanel, so devices on hidden connection points are included.
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel);
        }

        public virtual List<Device> GetVirtualPointAndVirtualKeySwitchList()
        {
            return DeviceListPP.FindAll(d => d is VirtualPointDevice || d is VirtualKeySwitchDevice);
        }

        /// <summary>
        /// A null area, the default, is passed unchanged to CanAssignToArea.
        /// </summary>
        public virtual List<Device> GetAvailableForAreaAssignmentDeviceList(Area area = null)
        {
            // Virtual points, outputs and key switches are offered even when CanAssignToArea
            // refuses them. A device already in an area is never offered. DDIF and CALDELIO output
            // devices are never offered, even if connected and assignable.
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && (d.CanAssignToArea(area) || d is VirtualPointDevice || d is VirtualOutputDevice || d is VirtualKeySwitchDevice) && d.Area == null && !(d is DDIFDevice || d is CaldelioOutputDevice));
        }

        public virtual List<Device> GetUnconnectedDeviceList()
        {
            // The root device is excluded by reference. A device counts as unconnected only if it
            // has no connection point, no container and is not connected to the panel. Virtual
            // devices are never listed, since they are never attached this way.
            return DeviceListPP.FindAll(d => d != PanelRootDevice && !d.IsConnectedToPanel && d.ConnectedTo == null && d.DeviceContainer == null && !(d is VirtualPointDevice || d is VirtualOutputDevice || d is VirtualKeySwitchDevice));
        }

        /// <summary>
        /// Each of these helpers keeps the devices connected to the panel whose runtime type
        /// matches. Subclasses of that type match as well.
        /// </summary>
        public virtual List<Device> GetConnectedDEModuleList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is DEModuleDevice);
        }
        public virtual List<Device> GetConnectedControlCenterList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is SystemKeypadDevice);
        }
        public virtual List<Device> GetConnectedPowerSupplyList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is PowerSupplyDevice);
        }
        public virtual List<Device> GetConnectedInstallerControlCenterList()
        {
            // Only keypads flagged as installer control centers. The cast is safe because the type
            // test before it has already passed.
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is SystemKeypadDevice && (d as SystemKeypadDevice).IsInstallerControlCenter);
        }
        public virtual List<Device> GetConnectedZalnoNexList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is ZalnoNexDevice);
        }
        public virtual List<Device> GetConnectedPrinterList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is PrinterDevice);
        }
        public virtual List<Device> GetConnectedOutputList()
        {
            return DeviceListPP.FindAll(d => d.IsConnectedToPanel && d is OutputDevice);
        }

        /// <summary>
        /// Ignores connection state, so outputs not yet attached are included as well.
        /// </summary>
        public virtual List<Device> GetAllOutputList()
        {
            return DeviceListPP.FindAll(d => d is OutputDevice);
        }

        public virtual List<Device> GetVirtualOutputList()
        {
            // Matches by type only and ignores both connection state and area.
            return DeviceListPP.FindAll(d => d is VirtualOutputDevice);
        }

    }
}
