/*
 * Builds, for one device, the facts needed to describe it in generated messages: a type/subtype
 * string pair, a binary state mask, a delayed-transmission flag, a reporting number, and a list of
 * physical-to-logical state mappings that each carry a code string. The Device constructor calls
 * these helpers in a fixed order, logging each result: GetDeviceType, GetBinaryStateMask,
 * GetPhysicalToLogicalStateMapping, GetDelayedTransmission and GetDeviceReportingNumber. The
 * installer-switch and CALDELIO-gateway constructors instead fill the same fields with fixed
 * values. Most mapping lists begin with a shared Missing, Initialization and Failed trio built
 * once by the static constructor, and some branches later replace the entry at index 0. Both the
 * type and the mapping are chosen by long else-if chains on the runtime type, so branch order
 * decides the result for objects that match several tests. Some branches also read the firmware
 * version and connected flag of ValmemexSession's current panel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Ixdalin.Utilities;
using Reflection = Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// This class is a composite of the different objects needed in order to generate the
    /// messages that define a device. Instead of having this object have Device, IDeviceContainer, ...
    /// all of this object's interesting contents are stored here in this object to make it easier for various classes
    /// using the DeviceInfo to use.
    /// </summary>
    public class DeviceInfo
    {
        #region Fields

        /// <summary>
        /// The logger is keyed to the declaring type. Every call to it below sits behind
        /// IsInfoEnabled or IsDebugEnabled, so the format arguments are only evaluated when that
        /// level is on.
        /// </summary>
        private static readonly log4net.ILog m_Logger =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The four top-level type names. Each DeviceType built below pairs one of these with a
        /// subtype string, and the string value, not the field name, is what ends up in the
        /// DeviceType.
        /// </summary>
        public static readonly String TypeSystemString = "TYPE_SYSTEM";
        public static readonly String TypeIntrusionString = "TYPE_INTRUSION";
        public static readonly String TypeTechnicalString = "TYPE_TECHNICAL";
        public static readonly String TypeFireString = "TYPE_FIRE";
        /// <summary>
        /// Fire subtypes. The Fire point branch chooses among these using three flags, in this
        /// order: Feedback, then Bypassable, then Latchable.
        /// </summary>
        public static readonly String SubtypeFireNoLatchBypassString = "NoLatchBypass";
        public static readonly String SubtypeFireNoLatchNBypassString = "NoLatchNBypass";
        public static readonly String SubtypeFireFeedbackString = "Feedback";
        public static readonly String SubtypeFireFeedbackNBString = "FeedbackNB";
        /// <summary>
        /// Several subtype names and values differ. "Bolt" and "NB_Bolt" are used for Arming
        /// points, not for ArmingDevice points, which get "ArmingDevice".
        /// </summary>
        public static readonly String SubtypeArmingDeviceString = "ArmingDevice";
        public static readonly String SubtypeBoltString = "Bolt";
        public static readonly String SubtypeNotBypassableBoltString = "NB_Bolt";
        public static readonly String SubtypeBusDeviceString = "BusDevice";
        public static readonly String SubtypeCommunicatorString = "Communicator";
        public static readonly String SubtypeHoldupString = "Holdup";
        /// <summary>
        /// These are chosen for Holdup and Amok points only when the point's PointTypeString has
        /// the matching non-silent LSBaseName.
        /// </summary>
        public static readonly String SubtypeHoldupNonSilentString = "NonSilentAlarm";
        public static readonly String SubtypeDuressString = "Duress";
        /// <summary>
        /// The value "MonitoredPower" is used only for outputs whose parent is a CALDELIO expander
        /// power supply. It is a different value from the "MonPowerACFail" family below, which is
        /// used for power-supply and battery devices.
        /// </summary>
        public static readonly String SubtypeMonitoredPowerACFailString = "MonitoredPower";
        /// <summary>
        /// SubtypeNotBypassTechnicalString further down holds the same value, "NotBypassable".
        /// Standard, Technical and Fire points that are not bypassable therefore all end up with
        /// this one subtype string under different types.
        /// </summary>
        public static readonly String SubtypeNotBypassableString = "NotBypassable";
        public static readonly String SubtypeCaldelioAuxPowerString = "CALDELIO_AuxPower";
        public static readonly String SubtypeCaldelioLoopString = "CALDELIO_Loop";
        /// <summary>
        /// The two CALDELIO loop variants below carry Tamper/Trbl suffixes that do not line up with
        /// the field names. The gateway constructor's comment gives the flag combination that
        /// selects each one.
        /// </summary>
        public static readonly String SubtypeCaldelioLoopTroubleString = "CALDELIO_Loop_Tamper_Trbl";
        public static readonly String SubtypeCaldelioLoopInternalString = "CALDELIO_Loop_Trbl_Tamper";
        public static readonly String SubtypeCaldelioLoopTroubleInternalString = "CALDELIO_Loop_Trbl_Trbl";
        public static readonly String SubtypeOutputString = "Output";
        public static readonly String SubtypeAmokAlarmSilentString = "Amok";
        public static readonly String SubtypeAmokAlarmNonSilentString = "AmokNonSilentAlarm";
        /// <summary>
        /// These three AC-fail variants are picked from the power supply's ReportWhenArmed and
        /// ReportWhenDisArmed flags: armed only gives MonPowerACFail, disarmed only gives
        /// DisArmMonPowerACFail, and both give ArmDisArmMonPowerACFail.
        /// </summary>
        public static readonly String SubtypeMonitoredPowerACFailureString = "MonPowerACFail";
        public static readonly String SubtypePowerACFailString = "PowerACFail";
        public static readonly String SubtypeMonitoredPowerACFailureStringWnenDisarm = "DisArmMonPowerACFail";
        public static readonly String SubtypeMonitoredPowerACFailureStringWnenArmDisarm = "ArmDisArmMonPowerACFail";
        public static readonly String SubtypePrinterString = "Printer";
        /// <summary>
        /// "Standard" is the most widely reused subtype. It is given to expanders, DDIF devices,
        /// bypassable standard points, coded arming and glass break devices, BIS devices and the
        /// SE3x0 second point.
        /// </summary>
        public static readonly String SubtypeStandardString = "Standard";
        public static readonly String SubtypeTamperString = "Tamper";
        public static readonly String SubtypeTamperNotReportableString = "TamperNotReportable";
        /// <summary>
        /// The 24-hour pair is chosen only by the Bypassable flag once no custom PointTypeString
        /// applies.
        /// </summary>
        public static readonly String SubtypeTwentyFourHourString = "24-Hour";
        public static readonly String SubtypeNotBypassableTwentyFourHourString = "NB_24-Hour";
        /// <summary>
        /// The field names and values are crossed here: the bypassable latching Trouble point gets
        /// "B_Trouble", while a non-bypassable Trouble point gets the plain "Trouble".
        /// </summary>
        public static readonly String SubtypeTroubleString = "B_Trouble";
        public static readonly String SubtypeNotBypassableTroubleString = "Trouble";
        /// <summary>
        /// "NoLatch" is for bypassable Technical points that are neither retriggerable nor
        /// latchable. "B_Trbl_NoLatch" is for bypassable Trouble points that are not latchable.
        /// </summary>
        public static readonly String SubtypeNotLatching1String = "NoLatch";
        public static readonly String SubtypeNotLatching2String = "B_Trbl_NoLatch";
        public static readonly String SubtypeNotBypassTechnicalString = "NotBypassable";
        public static readonly String SubtypeLatchingString = "Latchable";

        /// <summary>
        /// The transmission subtype is shared by Ethernet and wireless modem devices. The
        /// supervision subtype is used only for user supervision devices.
        /// </summary>
        public static readonly String SubtypeTransmissionString = "TransmissonPathLD";
        public static readonly String SubtypeSupervisionString = "UserSupervisionLD";

        /// <summary>
        /// Static readonly initializers run in textual order, so the prefix must stay declared
        /// above the String.Format fields that use it. If it were moved below them, String.Format
        /// would see null and produce just "NORMAL", "TROUBLE" and so on, without the prefix.
        /// </summary>
        public static readonly String PhysicalStatePrefix = "PHYSICAL_STATE_";
        public static readonly String PhysicalStateNormal = String.Format("{0}NORMAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateTrouble = String.Format("{0}TROUBLE", PhysicalStatePrefix);
        public static readonly String PhysicalStateMissing = String.Format("{0}MISSING", PhysicalStatePrefix);
        public static readonly String PhysicalStateInitialization = String.Format("{0}INITIALIZATION", PhysicalStatePrefix);
        public static readonly String PhysicalStateFailed = String.Format("{0}FAILED", PhysicalStatePrefix);
        public static readonly String PhysicalStateShort = String.Format("{0}SHORT", PhysicalStatePrefix);
        public static readonly String PhysicalStateOpen = String.Format("{0}OPEN", PhysicalStatePrefix);
        public static readonly String PhysicalStateActivated = String.Format("{0}ACTIVATED", PhysicalStatePrefix);
        public static readonly String PhysicalStateTamper = String.Format("{0}TAMPER", PhysicalStatePrefix);
        public static readonly String PhysicalStateAlarm = String.Format("{0}ALARM", PhysicalStatePrefix);
        public static readonly String PhysicalStateOn = String.Format("{0}ON", PhysicalStatePrefix);
        public static readonly String PhysicalStateOff = String.Format("{0}OFF", PhysicalStatePrefix);
        public static readonly String PhysicalStateAntimask = String.Format("{0}ANTIMASK", PhysicalStatePrefix);
        public static readonly String PhysicalStateThreshold = String.Format("{0}THRESHOLD", PhysicalStatePrefix);
        public static readonly String PhysicalStateOvercurrent = String.Format("{0}OVERCURRENT", PhysicalStatePrefix);
        public static readonly String PhysicalStateCoverOpen = String.Format("{0}COVER_OPEN", PhysicalStatePrefix);
        public static readonly String PhysicalStatePaperLow = String.Format("{0}PAPER_LOW", PhysicalStatePrefix);
        public static readonly String PhysicalStateCoverOpenAndPaperLow = String.Format("{0}COVER_OPEN_AND_PAPER_LOW", PhysicalStatePrefix);
        public static readonly String PhysicalStateCriticalTrouble = String.Format("{0}CRITICAL_TROUBLE", PhysicalStatePrefix);
        public static readonly String PhysicalStateUpdateRequired = String.Format("{0}UPDATE_REQUIRED", PhysicalStatePrefix);
        public static readonly String PhysicalStateUpdateRecommended = String.Format("{0}UPDATE_RECOMMENDED", PhysicalStatePrefix);
        public static readonly String PhysicalStateUpdating = String.Format("{0}UPDATING", PhysicalStatePrefix);
        public static readonly String PhysicalStateDisabled = String.Format("{0}DISABLED", PhysicalStatePrefix);
        public static readonly String PhysicalStateTroubleOptical = String.Format("{0}TROUBLE_OPTICAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateTroubleThermal = String.Format("{0}TROUBLE_THERMAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateTroubleChemical = String.Format("{0}TROUBLE_CHEMICAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateAlarmOptical = String.Format("{0}ALARM_OPTICAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateAlarmThermal = String.Format("{0}ALARM_THERMAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateAlarmChamical = String.Format("{0}ALARM_CHEMICAL", PhysicalStatePrefix);
        public static readonly String PhysicalStateManualAlarm = String.Format("{0}MANUAL_ALARM", PhysicalStatePrefix);
        public static readonly String PhysicalStateLightPollution = String.Format("{0}LIGHT_POLLUTION", PhysicalStatePrefix);
        public static readonly String PhysicalStatePollution = String.Format("{0}POLLUTION", PhysicalStatePrefix);

        /// <summary>
        /// This follows the same ordering rule as the physical prefix. These five logical outcomes
        /// (Normal, Trouble, Missing, Active, Tamper) are the only right-hand sides any mapping in
        /// this class uses.
        /// </summary>
        public static readonly String LogicalStatePrefix = "LOGICAL_STATE_";
        public static readonly String LogicalStateNormal = String.Format("{0}NORMAL", LogicalStatePrefix);
        public static readonly String LogicalStateTrouble = String.Format("{0}TROUBLE", LogicalStatePrefix);
        public static readonly String LogicalStateMissing = String.Format("{0}MISSING", LogicalStatePrefix);
        public static readonly String LogicalStateActive = String.Format("{0}ACTIVE", LogicalStatePrefix);
        public static readonly String LogicalStateTamper = String.Format("{0}TAMPER", LogicalStatePrefix);

        /// <summary>
        /// The static constructor fills this with Missing, Initialization and Failed, in that
        /// order, and nothing adds to it afterwards. Callers copy its contents with AddRange. The
        /// missing-as-trouble replacement depends on Missing being at index 0 of each copied list.
        /// </summary>
        private static List<PhysicalState> m_CommonPhysicalToLogicalStateMappingList;
        /// <summary>
        /// This can be null: GetDeviceType returns null for the Smartkey door opener, error
        /// indicator, local and fault-door devices. The Type and Subtype getters dereference it, so
        /// reading them for such a device throws NullReferenceException.
        /// </summary>
        private DeviceType m_DeviceType;
        /// <summary>
        /// Stays 0 unless a constructor sets it; the installer switch uses 0x00 and the CALDELIO loop
        /// and containers use 0x0100.
        /// </summary>
        private int m_BinaryStateMask = 0;
        /// <summary>
        /// This starts as an empty list. Virtual point, virtual output and virtual key switch
        /// devices never get a mapping assigned, so they keep zero entries. The other constructors
        /// append to this same list instance.
        /// </summary>
        private List<PhysicalState> m_PhysicalStates = new List<PhysicalState>();
        /// <summary>
        /// This stays No for both non-Device constructors. Only the Device constructor replaces it,
        /// through GetDelayedTransmission.
        /// </summary>
        private YesNoTypes m_SupportsDelayedTransmission = YesNoTypes.No;
        /// <summary>
        /// This public field is also exposed through the DeviceReportingNumber property. Only the
        /// Device constructor sets it, so the installer-switch and gateway instances report 0.
        /// </summary>
        public int m_DeviceReportingNumber = 0;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Static field initializers finish before this body runs, so all the state strings are
        /// already built when the three default mappings are created. Each getter used here returns
        /// a new PhysicalState on every call.
        /// </summary>
        static DeviceInfo()
        {
            m_CommonPhysicalToLogicalStateMappingList = new List<PhysicalState>();
            m_CommonPhysicalToLogicalStateMappingList.Add(GetDefaultMissingPhysicalToLogicalStateMapping);
            m_CommonPhysicalToLogicalStateMappingList.Add(GetDefaultInitializationPhysicalToLogicalStateMapping);
            m_CommonPhysicalToLogicalStateMappingList.Add(GetFailedPhysicalToLogicalStateMapping);
        }

        /// <summary>
        /// Construct the object based on a device. Sometimes DeviceInfo objects are constructed based
        /// upon CALDELIO devices hosted on this gateway or this power supply
        /// </summary>
        public DeviceInfo(Device device)
        {
            // Each Get call below passes an argument whose static type is Device. C# overload
            // resolution therefore binds to the private Device overloads directly, not to the
            // public Object dispatchers with their type tests.
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("Getting DeviceInfo for '{0}'", device); }

            // Get the device type
            m_DeviceType = GetDeviceType(device);
            if (m_Logger.IsDebugEnabled)
            {
                // A null DeviceType is logged as "ERROR" rather than dereferenced, since Smartkey
                // door, indicator, local and fault devices legitimately produce null.
                m_Logger.DebugFormat("DeviceType: '{0}'", m_DeviceType == null ? "ERROR" : m_DeviceType.ToString());
            }

            // Get the binary state mask
            m_BinaryStateMask = GetBinaryStateMask(device);
            if (m_Logger.IsDebugEnabled)
            {
                // The mask is logged as a decimal int. For example, a value of 0x0100 prints as
                // 256.
                m_Logger.DebugFormat("BinaryStateMask: '{0}'", m_BinaryStateMask);
            }

            // Get the physical to logic state mapping - don't need this for Virtual Point or Output Devices
            if (device is VirtualPointDevice || device is VirtualOutputDevice) { }
            else if(device is VirtualKeySwitchDevice) { }
            else
            {
                // This replaces the empty default list with a fresh list built for this device.
                // Any exception thrown while building it (for example, from a null ConnectedTo)
                // propagates out of the constructor.
                m_PhysicalStates = GetPhysicalToLogicalStateMapping(device);
                if (m_Logger.IsDebugEnabled)
                {
                    // The count includes the three shared entries, so a device that matches no
                    // specific branch logs 3.
                    m_Logger.DebugFormat("PhysicalStatesCount: '{0}'", m_PhysicalStates.Count);
                }
            }

            // Get the delayed transmission
            m_SupportsDelayedTransmission = GetDelayedTransmission(device);
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("SupportsDelayedTransmission: '{0}'", m_SupportsDelayedTransmission);
            }

            // The number is copied unchanged from the device. No range check is applied.
            m_DeviceReportingNumber = GetDeviceReportingNumber(device);
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("DeviceReportingNumber: '{0}'", m_DeviceReportingNumber);
            }

            // Log the mapping
            foreach (PhysicalState physicalState in m_PhysicalStates)
            {
                // Each entry is written using its own ToString at debug level. For virtual devices
                // the list is empty and nothing is logged here.
                if (m_Logger.IsDebugEnabled) { m_Logger.DebugFormat("  {0}", physicalState); }
            }
        }

        /// <summary>
        /// Construct the object based on a BMM with siid of 'internal' or the 'Installer Switch'. This method
        /// assumes that this BMM is purely internal and is always 'online' - ergo the disconnect port is never in a 'short', etc.
        /// </summary>
        public DeviceInfo(String deviceSiid)
        {
            // The SIID is compared by its string form, so exactly one value is accepted and any
            // other string throws. The resulting mapping has the shared trio plus Short to Normal
            // and Open to Active. It has no plain Normal entry.
            if (deviceSiid == ConfigConstants.InstallerSwitchSIID.ToString())
            {
                // The installer switch is described as a system device with the Standard subtype.
                m_DeviceType = new DeviceType(TypeSystemString, SubtypeStandardString);
                // This mask is 0x00, unlike the 0x0100 used for the gateway and for containers.
                m_BinaryStateMask = 0x00;
                m_SupportsDelayedTransmission = YesNoTypes.No;
                m_PhysicalStates.AddRange(m_CommonPhysicalToLogicalStateMappingList);
                m_PhysicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateNormal, "6")); //CID 6 NORMAL
                m_PhysicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));   //CID 8 ACTIVE
            }
            else
            {
                // An ApplicationException is thrown rather than leaving a half-built object. The
                // message carries the rejected SIID.
                throw new ApplicationException(String.Format("DeviceInfo (deviceSiid) Not Implemented for deviceSiid={0}",
                    deviceSiid));
            }
        }

        /// <summary>
        /// Construct the object based on a CALDELIO Gateway device type. This method assumes that this is a purely internal CALDELIO
        /// gateway and that the physical state of the device is always 'OK' - ergo the loop is never 'open', etc.
        /// </summary>
        public DeviceInfo(Device.DeviceTypes deviceType, ZalnoNexDevice zalnoNex)
        {
            // Only CaldelioDevice_0x020c is supported; any other device type throws.
            if (deviceType == Device.DeviceTypes.CaldelioDevice_0x020c)
            {
                // The loop subtype depends on the gateway flags only when the panel firmware is at
                // least Model_1010 or no panel is connected; older connected panels always get the
                // plain CALDELIO loop subtype. A null gateway also falls back to the plain loop
                // subtype.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Model_1010 || ValmemexSession.Connected == false)
                {
                    if (zalnoNex != null)
                    {
                        // Two flags give four subtypes: tamper and reportable picks CALDELIO_Loop,
                        // trouble and reportable picks CALDELIO_Loop_Tamper_Trbl, tamper and not
                        // reportable picks CALDELIO_Loop_Trbl_Tamper, trouble and not reportable picks
                        // CALDELIO_Loop_Trbl_Trbl. The subtype strings are matched by name elsewhere,
                        // so they must not be renamed to fit the constant names.
                        if (zalnoNex.ConsiderLoopFailureasTamper == YesNoTypes.Yes && zalnoNex.IsLoopFailureReportableEvent == YesNoTypes.Yes)
                            m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopString);
                        else if (zalnoNex.ConsiderLoopFailureasTamper == YesNoTypes.No && zalnoNex.IsLoopFailureReportableEvent == YesNoTypes.Yes)
                            m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopTroubleString);
                        else if (zalnoNex.ConsiderLoopFailureasTamper == YesNoTypes.Yes && zalnoNex.IsLoopFailureReportableEvent == YesNoTypes.No)
                            m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopInternalString);
                        else if (zalnoNex.ConsiderLoopFailureasTamper == YesNoTypes.No && zalnoNex.IsLoopFailureReportableEvent == YesNoTypes.No)
                            m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopTroubleInternalString);
                        else
                            m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopString);
                    }
                    else
                        m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopString);

                }
                else
                {
                    // This is reached when a panel is connected but its firmware is below
                    // Model_1010.
                    m_DeviceType = new DeviceType(TypeSystemString, SubtypeCaldelioLoopString);
                }
                // This is the same mask GetBinaryStateMask returns for any IDeviceContainer.
                m_BinaryStateMask = 0x0100;
                m_SupportsDelayedTransmission = YesNoTypes.No;
                // The gateway mapping has eight entries: the shared trio, Normal, Trouble, and
                // then Short, Open and Alarm, which all map to Trouble with code 9. No loop
                // condition maps to Active or Tamper.
                m_PhysicalStates.AddRange(m_CommonPhysicalToLogicalStateMappingList);
                m_PhysicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                m_PhysicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                m_PhysicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTrouble, "9")); //CID 9 TROUBLE
                m_PhysicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTrouble, "9"));  //CID 9 TROUBLE
                m_PhysicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "9")); //CID 9 TROUBLE
            }
            else
            {
                // Any DeviceTypes value other than CaldelioDevice_0x020c ends here. The zalnoNex
                // argument is then never read.
                throw new ApplicationException(String.Format("DeviceInfo (deviceType) Not Implemented for deviceType={0}", deviceType));
            }
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// This throws NullReferenceException when the device type is null, which happens for the
        /// Smartkey devices that GetDeviceType leaves unclassified.
        /// </summary>
        public String Type
        {
            get { return m_DeviceType.Type; }
        }

        /// <summary>
        /// This has the same null behaviour as Type. It may also return a custom point-type name or
        /// an empty string, not just one of the subtype constants.
        /// </summary>
        public String Subtype
        {
            get { return m_DeviceType.Subtype; }
        }

        /// <summary>
        /// Returns 0x0100 for containers and the gateway, 0x00 for the installer switch, or the
        /// device's own BinaryStateMask cast to int.
        /// </summary>
        public int BinaryStateMask
        {
            get { return m_BinaryStateMask; }
        }

        /// <summary>
        /// For Standard points with an entry delay, this is No even if the device itself says Yes.
        /// </summary>
        public YesNoTypes SupportsDelayedTransmission
        {
            get { return m_SupportsDelayedTransmission; }
        }

        public int DeviceReportingNumber
        {
            get { return m_DeviceReportingNumber; }
        }

        /// <summary>
        /// This returns the live list, not a copy. Any caller that adds to or removes from it
        /// changes this instance's mapping.
        /// </summary>
        public List<PhysicalState> PhysicalStates
        {
            get { return m_PhysicalStates; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// This relies on PhysicalState's overridden Equals. Contains scans the list, so each add
        /// costs one linear pass, and an equal entry already present is left as is.
        /// </summary>
        private void AddPhysicalState(PhysicalState physicalState)
        {
            // Check each state to make sure we don't add a duplicate, object's equality method has been overidden
            if (!PhysicalStates.Contains(physicalState))
                PhysicalStates.Add(physicalState);
        }

        /// <summary>
        /// Contains and Remove each scan the list. Remove drops only the first equal entry, so when
        /// duplicates exist, one equal entry stays behind.
        /// </summary>
        private void RemovePhysicalState(PhysicalState physicalState)
        {
            // Only remove a state that is present, object's equality method has been overidden
            if (PhysicalStates.Contains(physicalState))
                PhysicalStates.Remove(physicalState);
        }

        /// <summary>
        /// Device is tested before IDeviceContainer, so an object that is both is classified as a
        /// Device. A null argument fails both is tests and reaches the exception branch.
        /// </summary>
        public static DeviceType GetDeviceType(Object obj)
        {
            if (obj is Device)
            {
                return GetDeviceType(obj as Device);
            }
            else if (obj is IDeviceContainer)
            {
                return GetDeviceType(obj as IDeviceContainer);
            }
            else
            {
                // The message names the runtime type of the rejected object.
                throw new ApplicationException(String.Format("Can't determine a device type for an object of type {0}",
                    Reflection.Reflection.GetType(obj)));
            }
        }

        /// <summary>
        /// This uses the same test order as GetDeviceType. A Device yields its own mask, and any
        /// container yields the constant 0x0100.
        /// </summary>
        public static int GetBinaryStateMask(Object obj)
        {
            if (obj is Device)
            {
                return GetBinaryStateMask(obj as Device);
            }
            else if (obj is IDeviceContainer)
            {
                return GetBinaryStateMask(obj as IDeviceContainer);
            }
            else
            {
                throw new ApplicationException(String.Format("Can't determine a binary state mask for an object of type {0}",
                    Reflection.Reflection.GetType(obj)));
            }
        }

        /// <summary>
        /// This method returns a list of physical to logical state mappings for the model and firmware version of the provided KIT
        /// device.
        /// </summary>
        public static List<PhysicalState> GetPhysicalToLogicalStateMapping(Object obj)
        {
            // Unlike the other two dispatchers, this one has no IDeviceContainer branch, so
            // containers throw here.
            if (obj is Device)
            {
                return GetPhysicalToLogicalStateMapping(obj as Device);
            }
            else
            {
                throw new ApplicationException(String.Format("Can't determine Physical To Logical State Mapping for an object of type {0}", Reflection.Reflection.GetType(obj)));
            }
        }

        /// <summary>
        /// The else-if order decides the result for devices matching several tests: DE modules,
        /// power supplies and CALDELIO gateways are bus devices before any later interface check, and
        /// GenericLogicalDevice subclasses are handled before BIS, Ethernet and the others. Returns
        /// null for the Smartkey door, indicator, local and fault devices and throws for anything
        /// unmatched.
        /// </summary>
        private static DeviceType GetDeviceType(Device device)
        {
            // This stays null only if the Smartkey door, indicator, local or fault branch is the
            // one taken. Every other branch either assigns a value or throws.
            DeviceType deviceType = null;

            // ZalnoNexDevice is classified as a bus device here. The separate gateway constructor
            // gives CALDELIO devices a loop subtype instead.
            if (device is DEModuleDevice || device is PowerSupplyDevice || device is ZalnoNexDevice)
            {
                deviceType = new DeviceType(TypeSystemString, SubtypeBusDeviceString);
            }
            else if (device is SystemKeypadDevice)
            {
                // System keypads are arming devices under TYPE_SYSTEM. Key switch devices at the
                // bottom of the chain get the same pair.
                deviceType = new DeviceType(TypeSystemString, SubtypeArmingDeviceString);
            }
            else if (device is OutputDevice || device is CaldelioOutputDevice)
            {
                // CaldelioOutputDevice is grouped with OutputDevice. Both start as Output and can
                // be overridden by the parent check below.
                deviceType = new DeviceType(TypeSystemString, SubtypeOutputString);
                // An output whose parent is an CALDELIO expander power supply is reported as
                // MonitoredPower instead of Output; both ConnectedTo and its parent may be null
                // here and then the Output subtype stays.
                if(device.ConnectedTo != null && device.ConnectedTo.ParentDevice!=null)
                {
                    ICaldelioExpanderPowerSupply powerSupply = device.ConnectedTo.ParentDevice as ICaldelioExpanderPowerSupply;
                    if (powerSupply != null)
                    {
                        // For example, an output whose ConnectedTo port belongs to a device
                        // implementing ICaldelioExpanderPowerSupply is reported as
                        // "MonitoredPower" rather than "Output".
                        deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailString);
                    }
                }
            }
            else if (device is ICaldelioExpander)
            {
                // This is tested after outputs, so a CALDELIO output device that is also an
                // expander takes the output branch above.
                deviceType = new DeviceType(TypeSystemString, SubtypeStandardString);
            }
            else if (device is ZalnoNexPowerDevice)
            {
                // ZalnoNex power devices get the CALDELIO aux-power subtype. ZalnoNex devices
                // themselves were already caught as bus devices above.
                deviceType = new DeviceType(TypeSystemString, SubtypeCaldelioAuxPowerString);
            }
            else if (device is PointDevice)
            {
                PointDevice pointDevice = device as PointDevice;
                // PointType alone picks the case. For most cases a custom PointTypeString then
                // takes precedence over every flag.
                switch (pointDevice.PointType)
                {
                    // Standard points: a custom name wins; otherwise the Bypassable flag chooses
                    // between Standard and NotBypassable.
                    case PointTypes.Standard:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            // The custom name is passed through verbatim as the subtype, so
                            // Subtype can hold any configured string here.
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        }
                        else if (pointDevice.Bypassable == YesNoTypes.Yes)
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeStandardString);
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeNotBypassableString);
                        }
                        break;
                    // Technical points: a custom name wins; otherwise bypass, retrigger and latch
                    // flags are checked in that order.
                    case PointTypes.Technical:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            deviceType = new DeviceType(TypeTechnicalString, pointDevice.PointTypeString.Name);
                        }
                        else if (pointDevice.Bypassable == YesNoTypes.Yes)
                        {
                            // Retriggerable is tested before Latchable. For example, a bypassable
                            // point that is both retriggerable and latchable gets Standard, not
                            // Latchable.
                            if (pointDevice.Retriggerable == YesNoTypes.Yes)
                                deviceType = new DeviceType(TypeTechnicalString, SubtypeStandardString);
                            else if (pointDevice.Latchable == YesNoTypes.Yes)
                                deviceType = new DeviceType(TypeTechnicalString, SubtypeLatchingString);
                            else
                                deviceType = new DeviceType(TypeTechnicalString, SubtypeNotLatching1String);
                        }
                        else
                        {
                            // Any non-bypassable technical point gets "NotBypassable", whatever
                            // its latch or retrigger flags.
                            deviceType = new DeviceType(TypeTechnicalString, SubtypeNotBypassTechnicalString);
                        }
                        break;
                    // Holdup points: bypass and latch flags are not consulted. A custom name wins,
                    // then the non-silent LSBaseName, and otherwise the plain Holdup subtype.
                    case PointTypes.Holdup:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        else if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.LSBaseName == LSBaseNameTypes.Hold_Up_Non_Silent)
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeHoldupNonSilentString);
                        else
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeHoldupString);
                        break;
                    // Amok points follow the same shape as Holdup: custom name, then the
                    // non-silent LSBaseName, then silent Amok.
                    case PointTypes.Amok:
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        else if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.LSBaseName == LSBaseNameTypes.Amok_Non_Silent_alarm)
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeAmokAlarmNonSilentString);
                        else
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeAmokAlarmSilentString);
                        break;
                    // Duress points have only two outcomes, a custom name or Duress.
                    case PointTypes.Duress:
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        else
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeDuressString);
                        break;
                    // 24-hour points: a custom name, else the Bypassable flag chooses between
                    // "24-Hour" and "NB_24-Hour".
                    case PointTypes.TwentyFourHour:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        }
                        else if (pointDevice.Bypassable == YesNoTypes.Yes)
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeTwentyFourHourString);
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeNotBypassableTwentyFourHourString);
                        }
                        break;
                    // Arming points map to the Bolt subtypes. Bypassable gives "Bolt", otherwise
                    // "NB_Bolt".
                    case PointTypes.Arming:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            deviceType = new DeviceType(TypeIntrusionString, pointDevice.PointTypeString.Name);
                        }
                        else if (pointDevice.Bypassable == YesNoTypes.Yes)
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeBoltString);
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeIntrusionString, SubtypeNotBypassableBoltString);
                        }
                        break;
                    case PointTypes.ArmingDevice:
                        // Arming device (key switch) points ignore PointTypeString and the bypass flag.
                        deviceType = new DeviceType(TypeIntrusionString, SubtypeArmingDeviceString);
                        break;
                    // Trouble points are reported under TYPE_SYSTEM, not TYPE_INTRUSION, even when
                    // a custom name applies. The Latchable flag matters only when the point is
                    // bypassable.
                    case PointTypes.Trouble:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            deviceType = new DeviceType(TypeSystemString, pointDevice.PointTypeString.Name);
                        }
                        else if (pointDevice.Bypassable == YesNoTypes.Yes)
                        {
                            // For example, a bypassable point that is not latchable gets
                            // "B_Trbl_NoLatch", and a bypassable latchable point gets "B_Trouble".
                            if (pointDevice.Latchable == YesNoTypes.Yes)
                                deviceType = new DeviceType(TypeSystemString, SubtypeTroubleString);
                            else
                                deviceType = new DeviceType(TypeSystemString, SubtypeNotLatching2String);
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeSystemString, SubtypeNotBypassableTroubleString);
                        }
                        break;
                    // Fire points: after a custom name, Feedback is tested first. When Feedback is
                    // set, the latch flag is never consulted.
                    case PointTypes.Fire:
                        // set the point type to custom type name if found.
                        if (pointDevice.PointTypeString != null && pointDevice.PointTypeString.Custom)
                        {
                            deviceType = new DeviceType(TypeFireString, pointDevice.PointTypeString.Name);
                        }
                        else
                        {
                            if (pointDevice.Feedback == YesNoTypes.Yes)
                            {
                                if (pointDevice.Bypassable == YesNoTypes.Yes)
                                    deviceType = new DeviceType(TypeFireString, SubtypeFireFeedbackString);
                                else
                                    deviceType = new DeviceType(TypeFireString, SubtypeFireFeedbackNBString);
                            }
                            else
                            {
                                // Without feedback there are four outcomes. Bypassable and
                                // latchable gives Standard, bypassable only gives NoLatchBypass,
                                // latchable only gives NotBypassable, and neither gives
                                // NoLatchNBypass.
                                if (pointDevice.Bypassable == YesNoTypes.Yes)
                                {
                                    if (pointDevice.Latchable == YesNoTypes.Yes)
                                        deviceType = new DeviceType(TypeFireString, SubtypeStandardString);
                                    else
                                        deviceType = new DeviceType(TypeFireString, SubtypeFireNoLatchBypassString);
                                }
                                else
                                {
                                    if (pointDevice.Latchable == YesNoTypes.Yes)
                                        deviceType = new DeviceType(TypeFireString, SubtypeNotBypassableString);
                                    else
                                        deviceType = new DeviceType(TypeFireString, SubtypeFireNoLatchNBypassString);
                                }
                            }
                        }
                        break;
                    // Any PointType without a case above, including values added to the enum
                    // later, ends here and throws with the numeric or named value.
                    default:
                        throw new ApplicationException(String.Format("Unrecognized Point Type: {0}", pointDevice.PointType));
                }
            }
            else if (device is GenericLogicalDevice)
            {
                // Tamper devices are tested first among generic logical devices, so a tamper wired
                // to a power supply is classified as Tamper, not as AC fail.
                if (device is TamperDevice)
                {
                    // The tamper is reported as not reportable only when all hold: firmware at
                    // least v2_1_310 or no panel connected, the tamper is wired to the onboard
                    // DDIF tamper port, and the panel is set not to report the onboard tamper.
                    // Everything else gets the plain Tamper subtype. The port comparison reads
                    // ValmemexSession.CurrentPanel without its own null check.
                    if (((ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.v2_1_310) ||
                        ValmemexSession.Connected == false) &&
                        device as TamperDevice != null &&
                        device.ConnectedTo != null &&
                        device.ConnectedTo == ValmemexSession.CurrentPanel.OnboardDDIF.TamperPort &&
                        (ValmemexSession.CurrentPanel != null &&
                        ValmemexSession.CurrentPanel.OnboardTamperTobeReported == false))
                    {
                        // For example, with a connected panel on v2_1_310 or later, a tamper on
                        // the onboard DDIF tamper port, and OnboardTamperTobeReported false, the
                        // result is "TamperNotReportable".
                        deviceType = new DeviceType(TypeSystemString, SubtypeTamperNotReportableString);
                    }
                    else
                    {
                        deviceType = new DeviceType(TypeSystemString, SubtypeTamperString);
                    }
                }
                else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is PowerSupplyDevice)
                {
                    // The is-test above guarantees the parent is a PowerSupplyDevice, so this cast
                    // cannot fail.
                    PowerSupplyDevice powerSupplyDevice = (PowerSupplyDevice)device.ConnectedTo.ParentDevice;
                    if (powerSupplyDevice != null)
                    {
                        // When AC-fail time monitoring is off, the result is always "PowerACFail".
                        // When it is on, the panel firmware and the two report flags decide the
                        // subtype.
                        if (powerSupplyDevice.ACFailTimeMonitored.Monitored == true)
                        {
                            // This reads CurrentPanel without a null check. Connected panels below
                            // Model_428 fall to the else branch and always get "MonPowerACFail",
                            // whatever the report flags say.
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Model_428 || ValmemexSession.Connected == false)
                            {
                                if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == true &&
                                    powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == false)
                                {
                                    deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureString);
                                }
                                else if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == false &&
                                    powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == true)
                                {
                                    deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureStringWnenDisarm);
                                }
                                else if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == true &&
                                    powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == true)
                                {
                                    deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureStringWnenArmDisarm);
                                }
                                else
                                {
                                    // When monitoring is on but neither ReportWhenArmed nor
                                    // ReportWhenDisArmed is set, the subtype is an empty string.
                                    deviceType = new DeviceType(TypeSystemString, "");
                                }
                            }
                            else
                            {
                                deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureString);

                            }
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
                        }
                    }
                    else
                    {
                        deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
                    }
                }
                else if (device is CodedArmingDevice)
                {
                    // Coded arming and glass break devices share the intrusion Standard pair.
                    deviceType = new DeviceType(TypeIntrusionString, SubtypeStandardString);
                }
                else if (device is GlassBreakDevice)
                {
                    deviceType = new DeviceType(TypeIntrusionString, SubtypeStandardString);
                }
                else if (device is CaldelioNev300PowerDevice)
                {
                    // This is reached only by NEV300 power devices that were not caught by the
                    // power-supply parent test above.
                    deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
                }
                else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is SE3x0Device && device.ConnectedTo == ((SmartkeyDevice)device.ConnectedTo.ParentDevice as SE3x0Device).SecondPointPort)
                {
                    // This applies only when the device sits on the SecondPointPort of an SE3x0
                    // parent; it is then a system Standard device.
                    deviceType = new DeviceType(TypeSystemString, SubtypeStandardString);
                }
                else
                {
                    // A generic logical device matching none of the tests above throws. The
                    // message uses the device's own ToString.
                    throw new ApplicationException(String.Format("Unrecognized Generic Logical Device: {0}", device));
                }
            }
            else if (device is BISDevice)
            {
                // BIS devices are intrusion Standard, and they are tested only after every
                // GenericLogicalDevice.
                deviceType = new DeviceType(TypeIntrusionString, SubtypeStandardString);
            }
            else if (device is EthernetDevice)
            {
                // Ethernet and wireless modem devices both map to the transmission subtype under
                // TYPE_SYSTEM.
                deviceType = new DeviceType(TypeSystemString, SubtypeTransmissionString);
            }
            else if (device is WirelessModemDevice)
            {
                deviceType = new DeviceType(TypeSystemString, SubtypeTransmissionString);
            }
            else if (device is UserSupervisionDevice)
            {
                // User supervision devices get their own supervision subtype.
                deviceType = new DeviceType(TypeSystemString, SubtypeSupervisionString);
            }
            else if (device is DDIFDevice)
            {
                // DDIF devices are system Standard. Their mapping is also built differently from
                // every other device.
                deviceType = new DeviceType(TypeSystemString, SubtypeStandardString);
            }
            else if (device is ICaldelioExpanderPowerSupply)
            {
                // CALDELIO expander power supplies report AC-fail without any monitoring check.
                // Only batteries and power-supply generic devices check the monitoring settings.
                deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
            }
            else if (device is CommunicationsDevice)
            {
                // Communications devices are tested after Ethernet and wireless modems, so those
                // two keep the transmission subtype.
                deviceType = new DeviceType(TypeSystemString, SubtypeCommunicatorString);
            }
            else if (device is PrinterDevice)
            {
                deviceType = new DeviceType(TypeSystemString, SubtypePrinterString);
            }
            else if (device is BatteryDevice)
            {
                // Batteries repeat the power-supply decision above, reading monitoring and report
                // flags from the battery's parent power supply. For example, monitored with
                // ReportWhenArmed only, on Model_428 or later, gives "MonPowerACFail".
                PowerSupplyDevice powerSupplyDevice = (PowerSupplyDevice)device.ConnectedTo.ParentDevice;
                if (powerSupplyDevice != null)
                {
                    if (powerSupplyDevice.ACFailTimeMonitored.Monitored == true)
                    {
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Model_428 || ValmemexSession.Connected == false)
                        {
                            if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == true &&
                                powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == false)
                            {
                                deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureString);
                            }
                            else if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == false &&
                                powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == true)
                            {
                                deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureStringWnenDisarm);
                            }
                            else if (powerSupplyDevice.ACFailTimeMonitored.ReportWhenArmed == true &&
                                powerSupplyDevice.ACFailTimeMonitored.ReportWhenDisArmed == true)
                            {
                                deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureStringWnenArmDisarm);
                            }
                            else
                            {
                                deviceType = new DeviceType(TypeSystemString, "");
                            }
                        }
                        else
                        {
                            deviceType = new DeviceType(TypeSystemString, SubtypeMonitoredPowerACFailureString);
                        }
                    }
                    else
                    {
                        deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
                    }
                }
                else
                {
                    deviceType = new DeviceType(TypeSystemString, SubtypePowerACFailString);
                }

            }
            else if (device is SmartkeyDoorOpenerDevice ||
                device is SmartkeyErrorIndicatorDevice ||
                device is SmartkeyLocalDevice ||
                device is SmartkeyFaultDoorE43Device ||
                device is SmartkeyFaultDoorE44Device)
            {
            }
            else if (device is KeySwitchDevice)
            {
                // Key switch devices are arming devices under TYPE_SYSTEM, like the system keypad.
                deviceType = new DeviceType(TypeSystemString, SubtypeArmingDeviceString);
            }
            else
            {
                // Any device type not listed in the chain throws, so each new device class needs a
                // branch here.
                throw new ApplicationException(String.Format("Invalid device type {0}", Reflection.Reflection.GetType(device)));
            }
            // The return value can be null, and the Device constructor logs that case as "ERROR".
            return deviceType;
        }

        private static DeviceType GetDeviceType(IDeviceContainer container)
        {
            // in the service and perform local mode, use standard device type for smartkey user interface.
            DeviceType deviceType;
            if (container is SmartkeyDevice)
            {
                // A Smartkey container is an arming device. Every other container is a bus device.
                deviceType = new DeviceType(TypeSystemString, SubtypeArmingDeviceString);
            }
            else
            {
                deviceType = new DeviceType(TypeSystemString, SubtypeBusDeviceString);
            }
            return deviceType;
        }

        private static int GetBinaryStateMask(Device device)
        {
            // The device's mask is converted with a plain int cast, so its numeric value passes
            // through unchanged.
            return (int)device.BinaryStateMask;
        }

        /// <summary>
        /// Only Standard points with an entry delay other than None are forced to No. For example,
        /// a Standard point with an entry delay whose device says Yes gets No, while a Technical
        /// point keeps the device's value.
        /// </summary>
        private static YesNoTypes GetDelayedTransmission(Device device)
        {
            // if it's a standard point with an entry delay set to not support delayed reporting - related to JIRA RPSR-23327
            if (device is PointDevice && (device as PointDevice).PointType == PointTypes.Standard && (device as PointDevice).Entry != PointEntryDelayTypes.None)
            {
                if(m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Changed SupportsDelayedTransmission to No");
                return YesNoTypes.No;
            }

            // All other devices pass their own flag through unchanged.
            return device.SupportsDelayedTransmission;
        }
        private static int GetDeviceReportingNumber(Device device)
        {
            // The number is read directly from the device, with no validation or default.
            return device.DeviceReportingNumber;
        }

        private static int GetBinaryStateMask(IDeviceContainer container)
        {
            // The container argument is ignored, and every container gets 0x0100.
            return 0x0100;
        }

        private static List<PhysicalState> GetPhysicalToLogicalStateMapping(Device device)
        {
            // A fresh list is built on every call, so each DeviceInfo owns its own mapping list.
            List<PhysicalState> physicalStates = new List<PhysicalState>();

            // DDIF devices skip the shared trio and build their own order: Normal, Trouble,
            // Missing, Initialization, then Failed mapped to Trouble with code 9 instead of the
            // shared Failed entry's code 4.
            if (device is DDIFDevice)
            {
                physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                physicalStates.Add(GetDefaultMissingPhysicalToLogicalStateMapping);
                physicalStates.Add(GetDefaultInitializationPhysicalToLogicalStateMapping);
                physicalStates.Add(new PhysicalState(PhysicalStateFailed, LogicalStateTrouble, "9")); //CID 9
            }
            else
            {
                // Every non-DDIF device starts with Missing at index 0, Initialization at 1 and
                // Failed at 2. The missing-as-trouble branches below replace index 0.
                physicalStates.AddRange(m_CommonPhysicalToLogicalStateMappingList);
                // Coded arming devices are tested before PointDevice. Their Alarm maps to Active,
                // and Trouble, Short, Open and Tamper all map to Tamper with code 10.
                if (device is CodedArmingDevice)
                {
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));    //CID 8
                    physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTamper, "10")); //CID 10
                    physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10"));  //CID 10
                    physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10"));   //CID 10
                    physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                }
                else if (device is PointDevice)
                {
                    // Every point gets Normal first. The parent device or interface then decides
                    // the rest, and the tests run in the order key switch, onboard DDIF, CALDELIO
                    // expander, then ILSN.
                    PointDevice pointDevice = device as PointDevice;
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);

                    // On Board points can act as sensor as well as detector.
                    if (pointDevice.PointType == PointTypes.KeysSwitch)
                    {
                        // Key switch points get both Trouble and Tamper before the parent-specific
                        // entries.
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        // A Smartkey parent adds Alarm with code 27, the update-required,
                        // update-recommended and updating states as Normal, and Disabled as Active
                        // with code 22. Short and Open get no entry in that case.
                        if (pointDevice.ConnectedTo.ParentDevice is SmartkeyDevice)
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "27"));
                            physicalStates.Add(new PhysicalState(PhysicalStateUpdateRequired, LogicalStateNormal, "105"));
                            physicalStates.Add(new PhysicalState(PhysicalStateUpdateRecommended, LogicalStateNormal, "104"));
                            physicalStates.Add(new PhysicalState(PhysicalStateUpdating, LogicalStateNormal, "106"));
                            physicalStates.Add(new PhysicalState(PhysicalStateDisabled, LogicalStateActive, "22"));
                        }
                        else
                        {
                            // For any other parent, Short and Open become Tamper with code 10, and
                            // Alarm becomes Active with code 8.
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10"));
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10"));
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));
                        }
                    }
                    // On Board Detectors. For right now the design is not exactly consistent between Master Panels and Attic Panels.
                    else if (pointDevice.ConnectedTo.ParentDevice is OnboardDDIFDevice)
                    {
                        // The flag is set when the point's port is one of the eight A ports and
                        // that port's onboard point is configured as Supervisor. For example,
                        // PointPort3A with OnboardPoint3 set to Supervisor counts as a sensor.
                        Boolean onboardSensor = false;
                        OnboardDDIFDevice onboardDDIF = pointDevice.ConnectedTo.ParentDevice as OnboardDDIFDevice;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort1A && onboardDDIF.OnboardPoint1 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort2A && onboardDDIF.OnboardPoint2 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort3A && onboardDDIF.OnboardPoint3 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort4A && onboardDDIF.OnboardPoint4 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort5A && onboardDDIF.OnboardPoint5 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort6A && onboardDDIF.OnboardPoint6 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort7A && onboardDDIF.OnboardPoint7 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (pointDevice.ConnectedTo == onboardDDIF.PointPort8A && onboardDDIF.OnboardPoint8 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        // A supervised point maps Alarm to Active and Short and Open to Tamper. An
                        // unsupervised point has no Alarm entry, and both Short and Open map to
                        // Active with code 8.
                        if (onboardSensor)
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10")); //CID 10
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10")); //CID 10
                        }
                        else
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                        }
                    }
                    // CALDELIO Point Devices
                    else if (pointDevice.ConnectedTo.ParentDevice is ICaldelioExpander)
                    {
                        // Points on CALDELIO expanders always get Tamper, Trouble and Alarm to
                        // Active. The EM-IL120 line entries below are added on top of these.
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));
                        // Only EM-IL120 parents get line mappings; other CALDELIO expanders keep just
                        // Normal, Tamper, Trouble and Alarm.
                        if (pointDevice.ConnectedTo.ParentDevice is EMIL120Device)
                        {
                            // This is the same port test as the onboard case, but over the six PL
                            // ports and their modes.
                            Boolean isSupervised = false;
                            EMIL120Device emil120 = pointDevice.ConnectedTo.ParentDevice as EMIL120Device;
                            if (pointDevice.ConnectedTo == emil120.PL1Port && emil120.PL1Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (pointDevice.ConnectedTo == emil120.PL2Port && emil120.PL2Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (pointDevice.ConnectedTo == emil120.PL3Port && emil120.PL3Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (pointDevice.ConnectedTo == emil120.PL4Port && emil120.PL4Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (pointDevice.ConnectedTo == emil120.PL5Port && emil120.PL5Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (pointDevice.ConnectedTo == emil120.PL6Port && emil120.PL6Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            // For example, a point on PL2Port with PL2Mode Supervisor maps Short
                            // and Open to Tamper. With another mode, both map to Active with code
                            // 8.
                            if (isSupervised)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                                physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10")); //CID 10
                                physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10")); //CID 10
                            }
                            else
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                                physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                            }
                        }

                    }
                    // CALDELIO Device
                    else if (pointDevice is ILSNDevice)
                    {
                        // ILSN points get Trouble first. The bolt, EMK36S and other-detector cases
                        // then differ mainly in how Tamper is mapped.
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        // Bolt contacts get no Tamper mapping, only Alarm to Active.
                        if (pointDevice is ICaldelioBoltContact)
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));    //CID 8
                        }
                        else if (pointDevice is EMK36SDevice)
                        {
                            // When magnetic supervision is ignored, a Tamper state is reported as
                            // Normal with code 6. Otherwise it is reported as Trouble with code 9,
                            // not as Tamper.
                            if ((pointDevice as EMK36SDevice).IgnoreMagneticSupervision)
                                physicalStates.Add(new PhysicalState(PhysicalStateTamper, LogicalStateNormal, "6")); //CID 6
                            else
                                physicalStates.Add(new PhysicalState(PhysicalStateTamper, LogicalStateTrouble, "9"));    //CID 9
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                        }
                        else
                        {
                            // Every other ILSN point gets the default Tamper plus Alarm to Active,
                            // and then the interface and model extras below.
                            physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                            // Motion and standard CALDELIO detectors add Antimask as Trouble with CID
                            // 17; seismic detectors add Threshold as Trouble with CID 30. These
                            // are independent of the detector-model chain below, which can add
                            // more entries to the same device.
                            if (pointDevice is ICaldelioMotion || pointDevice is ICaldelioStandardDevice)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateAntimask, LogicalStateTrouble, "17"));
                            }
                            else if (pointDevice is ICaldelioSeismic)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateThreshold, LogicalStateTrouble, "30"));
                            }
                            // The model chain takes the first matching type only. Across it,
                            // optical, thermal and chemical alarms use codes 130, 131 and 132, and
                            // the matching troubles use 133, 134 and 135. For example, FAPOT420
                            // adds the optical and thermal entries from both groups.
                            if (pointDevice is FAPO420Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                            }
                            else if (pointDevice is FAPOT420Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                            }
                            else if (pointDevice is FAPOTC420Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleChemical, LogicalStateTrouble, "135"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmChamical, LogicalStateActive, "132"));
                            }
                            else if (pointDevice is FAPO500Device)
                            {
                                // The 500 and 520 models also map LightPollution and Pollution to
                                // Normal with code 6, so these conditions never raise Trouble.
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateLightPollution, LogicalStateNormal, "6"));
                                physicalStates.Add(new PhysicalState(PhysicalStatePollution, LogicalStateNormal, "6"));
                            }
                            else if (pointDevice is FAPOC500Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleChemical, LogicalStateTrouble, "135"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmChamical, LogicalStateActive, "132"));
                                physicalStates.Add(new PhysicalState(PhysicalStateLightPollution, LogicalStateNormal, "6"));
                                physicalStates.Add(new PhysicalState(PhysicalStatePollution, LogicalStateNormal, "6"));
                            }
                            else if (pointDevice is O400Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                            }
                            else if (pointDevice is OT400Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                            }
                            else if (pointDevice is OC410Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleChemical, LogicalStateTrouble, "135"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmChamical, LogicalStateActive, "132"));
                            }
                            else if (pointDevice is OTC410Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleChemical, LogicalStateTrouble, "135"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmChamical, LogicalStateActive, "132"));
                            }
                            else if (pointDevice is T400Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                            }
                            else if (pointDevice is FAPO520Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateLightPollution, LogicalStateNormal, "6"));
                                physicalStates.Add(new PhysicalState(PhysicalStatePollution, LogicalStateNormal, "6"));
                            }
                            else if (pointDevice is FAHT420Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleThermal, LogicalStateTrouble, "134"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmThermal, LogicalStateActive, "131"));
                            }
                            else if (pointDevice is FAPOC520Device)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleOptical, LogicalStateTrouble, "133"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTroubleChemical, LogicalStateTrouble, "135"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmOptical, LogicalStateActive, "130"));
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarmChamical, LogicalStateActive, "132"));
                                physicalStates.Add(new PhysicalState(PhysicalStateLightPollution, LogicalStateNormal, "6"));
                                physicalStates.Add(new PhysicalState(PhysicalStatePollution, LogicalStateNormal, "6"));
                            }
                            else if (pointDevice is FMC210Device)
                            {
                                // FMC210 adds ManualAlarm to Active with code 8 and a Tamper to
                                // Tamper entry with code 10.
                                physicalStates.Add(new PhysicalState(PhysicalStateManualAlarm, LogicalStateActive, "8"));
                                physicalStates.Add(new PhysicalState(PhysicalStateTamper, LogicalStateTamper, "10"));
                            }
                        }
                    }
                }
                else if (device is GenericLogicalDevice)
                {
                    // On Board Devices
                    if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is OnboardDDIFDevice)
                    {
                        // For onboard DDIF ports, only a tamper device whose identifier differs
                        // from "0x010002" treats Short as Active and also gets a Normal entry.
                        // That identifier and non-tamper devices treat Short as Normal.
                        if (device is TamperDevice && device.DeviceIdentifier != "0x010002")
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8")); // Changed to 8 instead of 7
                        else
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateNormal, "6"));
                        // Open maps to Active with code 8 for every onboard generic device.
                        physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                        if (device is TamperDevice && device.DeviceIdentifier != "0x010002")
                        {
                            physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                        }
                    }
                    else if (device is CaldelioNev300PowerDevice)
                    {
                        // NEV300 power devices get Normal, On and Off, then one Trouble entry
                        // whose code depends on the FLM420NAC position: 20 at position 2, 46 at
                        // position 3, and the default 9 otherwise.
                        physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);

                        physicalStates.Add(GetDefaultOnPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultOffPhysicalToLogicalStateMapping);

                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is FLM420NACDevice && device.ConnectedTo.StaticPosition == 2) // Just Bypass Trouble, CID 20
                            physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "20"));
                        else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is FLM420NACDevice && device.ConnectedTo.StaticPosition == 3) // Just low mains trouble, CID 46
                            physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "46"));
                        else
                            physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);

                        if (device.ConnectedTo != null)
                        {
                            // Positions 4 and 5 are tested without checking the parent type: they
                            // map Alarm to Trouble with codes 20 and 45. Any other position adds
                            // no Alarm entry. With no ConnectedTo at all, Alarm maps to Active
                            // with code 8.
                            if (device.ConnectedTo.StaticPosition == 4) // Fuse failure Trouble, CID 20
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "20"));
                            else if (device.ConnectedTo.StaticPosition == 5) // battery failure Trouble, CID 45
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "45"));
                        }
                        else
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));
                        }

                    }
                    // CALDELIO Point Supervised/Tamper Port via EM-IL120
                    else if (device.ConnectedTo.ParentDevice is ICaldelioExpander && device is TamperDevice)
                    {
                        // A tamper device on a CALDELIO expander gets Normal, Trouble, Tamper and
                        // Alarm to Active. EM-IL120 parents also map Open and Short to Active.
                        physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                        if (device.ConnectedTo.ParentDevice is EMIL120Device)
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8")); //CID 8
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8")); //CID 8

                        }
                    }
                    // Smartkey Local Device
                    else if (device.ConnectedTo.ParentDevice is SystemKeypadDevice)
                    {
                        // On a system keypad, Short is Normal and Open is Tamper. No Normal entry
                        // is added for this case.
                        physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateNormal, "6")); //CID 6
                        physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10"));  //CID 10
                    }
                    else if (device.ConnectedTo.ParentDevice is PowerSupplyDevice)
                    {
                        // Devices on a power supply get Normal, On and Off. A Trouble entry is
                        // added only for the four listed identifiers, and any other identifier
                        // gets none.
                        physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultOnPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultOffPhysicalToLogicalStateMapping);

                        switch (device.DeviceIdentifier)
                        {
                            case "0x0D0003":
                                // Each identifier gives Trouble a different logical state or code.
                                // For example, "0x0D0008" maps Trouble to Tamper with code 10.
                                physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "45")); //CID 45
                                break;
                            case "0x0D0004":
                                physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "44")); //CID 44
                                break;
                            case "0x0D0008":
                                physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTamper, "10")); //CID 10
                                break;
                            case "0x0D0009":
                                physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "101")); //CID 101
                                break;
                        }
                    }
                }
                else if (device is OutputDevice)
                {
                    // Every OutputDevice gets Normal. The parent is then read from ConnectedTo to
                    // choose the rest.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    Device parent = device.ConnectedTo.ParentDevice;

                    // Outputs on onboard DDIF or CALDELIO expanders map Activated to Normal with
                    // code 6. Only an FLM420NAC parent adds the Short and Open trouble entries,
                    // with codes 51 and 52.
                    if (parent is OnboardDDIFDevice || parent is ICaldelioExpander)
                    {
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateNormal, "6"));
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        if (parent is FLM420NACDevice) //External siren with open short loop on NAC
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTrouble, "51"));
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTrouble, "52"));
                        }
                    }
                    else if (parent is ICaldelioExpanderPowerSupply)
                    {
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        // On an CALDELIO expander power supply, activation is Active with CID 8 and
                        // Alarm becomes Trouble with CID 20, unlike other outputs where activation
                        // stays Normal.
                        physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateActive, "8"));
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "20"));
                    }
                    else if (parent is DEModuleDevice)
                    {
                        // DE module outputs get Trouble, plus extras chosen by identifier:
                        // overcurrent only; overcurrent, short and open; or activated and tamper.
                        // Identifiers outside the listed cases add nothing more.
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        switch (device.DeviceIdentifier)
                        {
                            case "0x020001":
                            case "0x020002":
                                physicalStates.Add(new PhysicalState(PhysicalStateOvercurrent, LogicalStateTrouble, "50")); //CID 50
                                break;
                            case "0x020003": //Class A
                            case "0x020004": // AUX1
                            case "0x020005":// AUX2
                                physicalStates.Add(new PhysicalState(PhysicalStateOvercurrent, LogicalStateTrouble, "50"));
                                physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTrouble, "51"));
                                physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTrouble, "52"));
                                break;
                            case "0x020006":// PERI 1
                            case "0x020007":// PERI 2
                            case "0x020008":// PHEV 1
                            case "0x020009":// PHEV 2
                            case "0x02000A":// PHEV 3
                            case "0x02000B":// PHEV 4
                            case "0x02000C":// NAC
                                physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateNormal, "6")); //CID 6
                                physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                                break;
                        }
                    }
                    else if (parent is PowerSupplyDevice)
                    {
                        // Outputs on a power supply map both Short and Trouble to Trouble with the
                        // same code, 42, plus On and Off. They get no default Trouble entry.
                        physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTrouble, "42"));
                        physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "42"));
                        physicalStates.Add(GetDefaultOnPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultOffPhysicalToLogicalStateMapping);
                    }
                    else if (parent is SystemKeypadDevice)
                    {
                        // Keypad outputs add Trouble only for the two listed identifiers. All
                        // others keep just the shared trio and Normal.
                        switch (device.DeviceIdentifier)
                        {
                            case "0x020007":
                            case "0x020009":
                                physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                                break;
                        }
                    }
                    else if (device is FNB420ABDevice || device is FNB420BSDevice || device is FNB420UBSDevice || device is FNB420UABDevice || device is FNS420RDevice)
                    {
                        // These FNB and FNS models are tested by the output's own type after every
                        // parent test, so they apply only when none of the parent types above
                        // matched.
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateNormal, "6"));
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                    }

                }

                // CALDELIO Devices
                else if (device is ICaldelioExpander)
                {
                    // CALDELIO expanders map both Alarm and Activated to Normal with code 6. Only
                    // the listed FLM420 models add Short and Open to Active.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateNormal, "6"));
                    physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateNormal, "6"));
                    if (device is FLM420I8R1Device || device is FLM420NACDevice || device is FLM420O8I2Device || device is FLM420RHVDevice || device is FLM420RLV8Device)
                    {
                        // External siren with open/short loop.
                        // External siren without LED
                        physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                        physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                    }
                }
                else if (device is ICaldelioExpanderPowerSupply)
                {
                    // CALDELIO expander power supplies use the same Activated and Alarm mapping as
                    // their outputs: Activated is Active with code 8, and Alarm is Trouble with
                    // code 20.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateActivated, LogicalStateActive, "8"));
                    physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "20"));
                }

                // EthernetDevices
                else if (device is CommunicationsDevice)
                {
                    // Communications devices map On to Normal but Off to Trouble with code 9.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultOnPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateOff, LogicalStateTrouble, "9")); //CID 9 TROUBLE
                }
                else if (device is PrinterDevice)
                {
                    // For printers, cover open and the combined cover-open-and-paper-low state
                    // share code 28, while paper low alone uses 23.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateCoverOpen, LogicalStateTrouble, "28"));
                    physicalStates.Add(new PhysicalState(PhysicalStatePaperLow, LogicalStateTrouble, "23"));
                    physicalStates.Add(new PhysicalState(PhysicalStateCoverOpenAndPaperLow, LogicalStateTrouble, "28"));
                }
                else if (device is BatteryDevice)
                {
                    // Batteries map Trouble to code 21, Open to 43 and CriticalTrouble to 20, all
                    // as Trouble. On and Off stay Normal.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "21"));
                    physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTrouble, "43"));
                    physicalStates.Add(GetDefaultOnPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultOffPhysicalToLogicalStateMapping);
                    physicalStates.Add(new PhysicalState(PhysicalStateCriticalTrouble, LogicalStateTrouble, "20"));
                }
                else if (device is ZalnoNexDevice || device is ZalnoNexPowerDevice)
                {
                    if (device is ZalnoNexDevice)
                    {
                        // When missing is not treated as an alarm, the Missing entry at index 0
                        // (Missing to Missing) is swapped for Missing to Trouble with code 9. This
                        // only works because the shared list puts Missing first.
                        if ((device as ZalnoNexDevice).DeviceMissingAsAlarm == YesNoTypes.No)
                        {
                            physicalStates.RemoveAt(0);
                            physicalStates.Insert(0, GetDefaultMissingTroublePhysicalToLogicalStateMapping);
                        }
                    }
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                    // ZalnoNex and its power device map Short, Open and Alarm all to Trouble with
                    // code 9, matching the gateway constructor's loop mapping.
                    physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTrouble, "9")); //CID 9 TROUBLE
                    physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTrouble, "9")); //CID 9 TROUBLE
                    physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateTrouble, "9")); //CID 9 TROUBLE
                }
                else if (device is DEModuleDevice || device is PowerSupplyDevice || device is SystemKeypadDevice)
                {
                    // This does the same index-0 swap for DE modules, power supplies and keypads,
                    // using the base Device property. They then get only Normal and Trouble.
                    if (device.DeviceMissingAsAlarm == YesNoTypes.No)
                    {
                        physicalStates.RemoveAt(0);
                        physicalStates.Insert(0, GetDefaultMissingTroublePhysicalToLogicalStateMapping);
                    }
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);
                    physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                }
                else if (device is KeySwitchDevice)
                {
                    // KeySwitchDevice repeats the point logic for onboard DDIF and CALDELIO
                    // expander parents. Any other parent maps Short and Open to Active.
                    physicalStates.Add(GetDefaultNormalPhysicalToLogicalStateMapping);

                    // On Board Detectors. For right now the design is not exactly consistent between Master Panels and Attic Panels.
                    if (device.ConnectedTo.ParentDevice is OnboardDDIFDevice)
                    {
                        Boolean onboardSensor = false;
                        OnboardDDIFDevice onboardDDIF = device.ConnectedTo.ParentDevice as OnboardDDIFDevice;
                        if (device.ConnectedTo == onboardDDIF.PointPort1A && onboardDDIF.OnboardPoint1 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort2A && onboardDDIF.OnboardPoint2 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort3A && onboardDDIF.OnboardPoint3 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort4A && onboardDDIF.OnboardPoint4 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort5A && onboardDDIF.OnboardPoint5 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort6A && onboardDDIF.OnboardPoint6 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort7A && onboardDDIF.OnboardPoint7 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (device.ConnectedTo == onboardDDIF.PointPort8A && onboardDDIF.OnboardPoint8 == OnboardPointTypes.Supervisor) onboardSensor = true;
                        if (onboardSensor)
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10")); //CID 10
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10")); //CID 10
                        }
                        else
                        {
                            physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                            physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                        }
                    }
                    // CALDELIO Point Devices
                    else if (device.ConnectedTo.ParentDevice is ICaldelioExpander)
                    {
                        physicalStates.Add(GetDefaultTamperPhysicalToLogicalStateMapping);
                        physicalStates.Add(GetDefaultTroublePhysicalToLogicalStateMapping);
                        physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8"));
                        if (device.ConnectedTo.ParentDevice is EMIL120Device)
                        {
                            Boolean isSupervised = false;
                            EMIL120Device emil120 = device.ConnectedTo.ParentDevice as EMIL120Device;
                            if (device.ConnectedTo == emil120.PL1Port && emil120.PL1Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (device.ConnectedTo == emil120.PL2Port && emil120.PL2Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (device.ConnectedTo == emil120.PL3Port && emil120.PL3Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (device.ConnectedTo == emil120.PL4Port && emil120.PL4Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (device.ConnectedTo == emil120.PL5Port && emil120.PL5Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (device.ConnectedTo == emil120.PL6Port && emil120.PL6Mode == EMIL120PointModeTypes.Supervisor) isSupervised = true;
                            if (isSupervised)
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateAlarm, LogicalStateActive, "8")); //CID 8
                                physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateTamper, "10")); //CID 10
                                physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateTamper, "10")); //CID 10
                            }
                            else
                            {
                                physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                                physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                            }
                        }
                    }
                    else
                    {
                        // This default applies to key switches on parents other than onboard DDIF
                        // or CALDELIO expanders.
                        physicalStates.Add(new PhysicalState(PhysicalStateShort, LogicalStateActive, "8"));
                        physicalStates.Add(new PhysicalState(PhysicalStateOpen, LogicalStateActive, "8"));
                    }
                }
            }

            // A device that matches none of the branches returns just the shared trio: Missing,
            // Initialization and Failed.
            return physicalStates;
        }


        /// <summary>
        /// Each of these getters builds a new PhysicalState on every call, so no instance is shared
        /// between lists created by different calls.
        /// </summary>
        private static PhysicalState GetDefaultNormalPhysicalToLogicalStateMapping
        {
            get { return new PhysicalState(PhysicalStateNormal, LogicalStateNormal, "6"); } //CID 6 NORMAL
        }

        private static PhysicalState GetDefaultTroublePhysicalToLogicalStateMapping
        {
            get { return new PhysicalState(PhysicalStateTrouble, LogicalStateTrouble, "9"); } //CID 9 TROUBLE
        }

        private static PhysicalState GetDefaultMissingPhysicalToLogicalStateMapping
        {
            get { return new PhysicalState(PhysicalStateMissing, LogicalStateMissing, "11"); } //CID 11 MISSING
        }

        /// <summary>
        /// This is used only to replace the Missing entry at index 0 for devices whose
        /// DeviceMissingAsAlarm is No.
        /// </summary>
        private static PhysicalState GetDefaultMissingTroublePhysicalToLogicalStateMapping
        {
            get { return new PhysicalState(PhysicalStateMissing, LogicalStateTrouble, "9"); } //CID 9 TROUBLE
        }

        private static PhysicalState GetDefaultInitializationPhysicalToLogicalStateMapping
        {
            // This is part of the shared trio, which sits at index 1 in every non-DDIF list.
            get { return new PhysicalState(PhysicalStateInitialization, LogicalStateTrouble, "5"); } //CID 5 INITIALIZING
        }

        private static PhysicalState GetFailedPhysicalToLogicalStateMapping
        {
            // This is the shared Failed entry. DDIF devices use their own Failed mapping with code
            // 9 instead of this one.
            get { return new PhysicalState(PhysicalStateFailed, LogicalStateTrouble, "4"); } //CID 4 INTIALIZATION FAILURE
        }

        private static PhysicalState GetDefaultTamperPhysicalToLogicalStateMapping
        {
            // This is the default Tamper mapping. EMK36S devices override it, mapping Tamper to
            // Normal or Trouble instead of adding this entry.
            get { return new PhysicalState(PhysicalStateTamper, LogicalStateTamper, "10"); } //CID 10 TAMPER
        }

        private static PhysicalState GetDefaultOnPhysicalToLogicalStateMapping
        {
            // On and Off both map to Normal with code 6. Communications devices are the one place
            // where Off maps to Trouble instead.
            get { return new PhysicalState(PhysicalStateOn, LogicalStateNormal, "6"); } //CID 6 NORMAL
        }

        private static PhysicalState GetDefaultOffPhysicalToLogicalStateMapping
        {
            get { return new PhysicalState(PhysicalStateOff, LogicalStateNormal, "6"); } //CID 6 NORMAL
        }

        #endregion
    }
}
