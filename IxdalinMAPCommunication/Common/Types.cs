// Records the panel's real-time, user-database and history messages carry; each is sent and read
// back as it stands (property by property) by the sockets in Ixdalin.MAP.Communication.Protocol.
using System;
using System.Collections.Generic;
using Ixdalin.MAP.Core;

namespace Ixdalin.MAP.Communication.Common
{
    /// <summary>Host, login and ports of one panel connection.</summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// Holds one port per socket type. SetPort overwrites any earlier entry, so the last value
        /// set for a type wins.
        /// </summary>
        private readonly Dictionary<SocketTypes, int> m_Ports = new Dictionary<SocketTypes, int>();
        public string Hostname { get; set; }
        public string UserID { get; set; }
        public string Passcode { get; set; }
        public void SetPort(SocketTypes socketType, int port) { m_Ports[socketType] = port; }
        /// <summary>
        /// Returns 0 for a socket type never set instead of throwing. After
        /// SetPort(SocketTypes.Rest, 8080), GetPort(SocketTypes.Rest) is 8080 but
        /// GetPort(SocketTypes.Udp) is 0, so callers must treat 0 as no port.
        /// </summary>
        public int GetPort(SocketTypes socketType) { int port; return m_Ports.TryGetValue(socketType, out port) ? port : 0; }
    }

    /// <summary>What the panel tells about itself without a login: status, serial, versions, downloads.</summary>
    public class PanelState
    {
        /// <summary>The state given when the panel cannot be reached.</summary>
        public static readonly PanelState NotConnected = new PanelState { PanelStatus = new PanelStatus { Status = "not connected", DisplayStatus = "Not connected" } };
        /// <summary>
        /// NotConnected sets only this property, leaving its other properties null and its download
        /// list empty. NotConnected is one shared instance, so setting its properties changes what
        /// every later reader sees.
        /// </summary>
        public PanelStatus PanelStatus { get; set; }
        public string PanelSerialNumber { get; set; }
        public string PanelDescription { get; set; }
        public string OSVersion { get; set; }
        public PanelVersion PanelVersion { get; set; }
        /// <summary>
        /// Starts empty, so a state with no downloads can still be enumerated.
        /// </summary>
        public List<DownloadItemStatus> DownloadItemStatusList { get; set; } = new List<DownloadItemStatus>();
    }

    public class PanelStatus
    {
        /// <summary>
        /// NotConnected puts lower-case "not connected" here and capitalised "Not connected" in
        /// DisplayStatus. The two fields therefore differ in case, and a case-sensitive comparison
        /// must pick the right one.
        /// </summary>
        public string Status { get; set; }
        public string DisplayStatus { get; set; }
        public string ConfigPath { get; set; }
    }

    public class PanelVersion
    {
        /// <summary>
        /// The version text is kept as given; nothing here parses it.
        /// </summary>
        public string Version { get; set; }
        /// <summary>The build date as the panel writes it, "month/day/year".</summary>
        public string Date { get; set; }
    }

    /// <summary>Progress of a device firmware download the panel runs.</summary>
    public class DownloadItemStatus
    {
        public string DeviceSiid { get; set; }
        public string DeviceName { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// A percentage computed as SentBytes * 100 / TotalBytes in int gives 25 for 2048 of 8192.
        /// The product overflows once SentBytes passes 21,474,836, and TotalBytes 0 divides by
        /// zero.
        /// </summary>
        public int SentBytes { get; set; }
        public int TotalBytes { get; set; }
    }

    public static class PanelPaths
    {
        /// <summary>Name of the file in a configuration folder that lists each file and its checksum.</summary>
        public const string ManifestFilename = "manifest.txt";
    }

    /// <summary>Raw bytes of one received message.</summary>
    public class Packet
    {
        /// <summary>
        /// Null until set; no length is stored apart from the array's own.
        /// </summary>
        public byte[] Data { get; set; }
    }

    public class Password
    {
        public Guid Guid { get; set; }
        public Guid UserGuid { get; set; }
        public string Passcode { get; set; }
        public PasscodeTypes PasscodeType { get; set; }
        /// <summary>
        /// ValidDate and ExpiryDate are value types, so an unset one holds DateTime.MinValue.
        /// </summary>
        public DateTime ValidDate { get; set; }
        public DateTime ExpiryDate { get; set; }
    }

    public class User
    {
        public Guid Guid { get; set; }
        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public UserTypes UserType { get; set; }
        public string Language { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeadman { get; set; }
        public bool IsKeypadLoginAllowed { get; set; }
        public bool IsOIIUser { get; set; }
        public bool InactivateOnNextLogin { get; set; }
        public bool PasscodeChangeNextLogin { get; set; }
        public bool RequiresDuressPasscode { get; set; }
        public bool UsesExitDelay2 { get; set; }
        public bool WasDeleted { get; set; }
        /// <summary>
        /// AutoActivateDate and AutoInactivateDate are non-nullable, so the absence of a date can
        /// only appear as DateTime.MinValue.
        /// </summary>
        public DateTime AutoActivateDate { get; set; }
        public DateTime AutoInactivateDate { get; set; }
    }

    public class AllowedOperation
    {
        public Guid Guid { get; set; }
        public string PermissionName { get; set; }
        /// <summary>
        /// Unlike the other lists in these records, this one is not initialised. It stays null
        /// until assigned and must be checked before use.
        /// </summary>
        public List<int> OperationIds { get; set; }
    }

    public class DayModel
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Three start/stop pairs are held as strings; no time format is parsed or checked here.
        /// </summary>
        public string StartTime1 { get; set; }
        public string StopTime1 { get; set; }
        public string StartTime2 { get; set; }
        public string StopTime2 { get; set; }
        public string StartTime3 { get; set; }
        public string StopTime3 { get; set; }
    }

    public class TimeModel
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public DateTime ReferenceDate { get; set; }
        public bool IgnoreSpecialDays { get; set; }
        /// <summary>
        /// ReferenceDate and Period are stored as given, and nothing here checks Period's range.
        /// </summary>
        public int Period { get; set; }
    }

    public class DayToTimeModel
    {
        /// <summary>
        /// Links a time model to a day model by Guid. DayNumber and Priority are stored unchecked,
        /// so nothing here prevents two links for the same day.
        /// </summary>
        public Guid TimeModelGuid { get; set; }
        public Guid DayModelGuid { get; set; }
        public int Priority { get; set; }
        public int DayNumber { get; set; }
    }

    public class Holiday
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Guid DayModelGuid { get; set; }
        /// <summary>
        /// Frequency, Date, DateInThisYear and DaysTo are all stored fields; none is computed from
        /// the others here.
        /// </summary>
        public HolidayFrequencyTypes Frequency { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateInThisYear { get; set; }
        public int DaysTo { get; set; }
        public int Priority { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        /// <summary>
        /// Weekday is free text, not a DayOfWeek.
        /// </summary>
        public string Weekday { get; set; }
    }

    public class HolidayTimeModel
    {
        /// <summary>
        /// A pure link record with one row per holiday and time model pair, joined by Guid.
        /// </summary>
        public Guid HolidayGuid { get; set; }
        public Guid TimeModelGuid { get; set; }
    }

    public class AreaTimeModel
    {
        public Guid Guid { get; set; }
        public string AreaTimeModelName { get; set; }
        public Guid TimeModelGuid { get; set; }
        /// <summary>
        /// Holds four permission Guids, one per restriction kind named in each property. An unset
        /// one holds Guid.Empty.
        /// </summary>
        public Guid AlwaysAllowedPermissionGuid { get; set; }
        public Guid RestrictedByAreaPermissionGuid { get; set; }
        public Guid RestrictedByTimePermissionGuid { get; set; }
        public Guid RestrictedByAreaAndTimePermissionGuid { get; set; }
    }

    public class AreaTimeModelArea
    {
        public Guid AreaTimeModelGuid { get; set; }
        /// <summary>
        /// The area is referenced here by its SIID string, not by the Area record's Guid.
        /// </summary>
        public string AreaSiid { get; set; }
    }

    public class AreaTimeModelAP
    {
        public Guid AccessProfileGuid { get; set; }
        public Guid AreaTimeModelGuid { get; set; }
    }

    public class AccessProfile
    {
        public Guid Guid { get; set; }
        public string AccessProfileName { get; set; }
        public int AccessProfileLevel { get; set; }
    }

    public class SmartkeyUserPermission
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public SmartkeyArmAuthorityTypes ArmAuthority { get; set; }
        public SmartkeyDisarmAuthorityTypes DisarmAuthority { get; set; }
        public Guid SmartkeyTimeGroupGuid { get; set; }
    }

    public class SKUserPermissionArea
    {
        public Guid SmartkeyUserPermissionGuid { get; set; }
        public string AreaSiid { get; set; }
    }

    public class SmartkeyTimeGroup
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// RestrictedByTime and TimeModelGuid are independent fields, so a Guid may be set while
        /// the flag is false.
        /// </summary>
        public bool RestrictedByTime { get; set; }
        public Guid TimeModelGuid { get; set; }
    }

    public class Area
    {
        public Guid Guid { get; set; }
        public string AreaSiid { get; set; }
    }

    public class AreaBlockingTimeModel
    {
        public Guid Guid { get; set; }
        public string AreaSiid { get; set; }
        public Guid TimeModelGuid { get; set; }
    }

    public class SmartkeyDevice
    {
        public Guid Guid { get; set; }
        public string DeviceSiid { get; set; }
        public string AreaSiid { get; set; }
        public string DeviceType { get; set; }
        /// <summary>
        /// The SIIDs here are strings, and DeviceType is free text rather than an enum.
        /// </summary>
        public string ZalnoNexSiid { get; set; }
    }

    public class KeyswitchDeviceUser
    {
        public Guid Guid { get; set; }
        public Guid UserGuid { get; set; }
        public string KeyswitchDeviceSiid { get; set; }
    }

    public class UserAccessProfile
    {
        public Guid UserGuid { get; set; }
        public Guid AccessProfileGuid { get; set; }
    }

    public class UserSmartkeyPermission
    {
        public Guid UserGuid { get; set; }
        public Guid SmartkeyUserPermissionGuid { get; set; }
    }

    public class UserSmartkeyTag
    {
        public Guid Guid { get; set; }
        public Guid UserGuid { get; set; }
        public string SmartkeyTagNumber { get; set; }
        public bool TagOnlyUser { get; set; }
    }

    public class BlockLockUserData
    {
        public Guid Guid { get; set; }
        public Guid UserGuid { get; set; }
        public string AreaSiid { get; set; }
    }

    /// <summary>A value of the panel's user database configuration (ConfigurationParameters names them).</summary>
    public class ConfigurationParameter
    {
        public string Name { get; set; }
        /// <summary>
        /// ConfigurationParameterTypes has only IntegerType, yet Value is a string, so an integer
        /// setting must be parsed from text by whoever reads it.
        /// </summary>
        public ConfigurationParameterTypes Type { get; set; }
        public string Value { get; set; }
    }

    public static class ConfigurationParameters
    {
        /// <summary>
        /// Using these constants instead of literals keeps the Name text identical wherever it is
        /// written or compared.
        /// </summary>
        public const string UserPasscodeLength = "UserPasscodeLength";
        public const string UserIdVisibleDigits = "UserIdVisibleDigits";
        public const string DuressPinOffset = "DuressPinOffset";
    }

    public class History
    {
        public int EventId { get; set; }
        public string EventName { get; set; }
        public DateTime EventTime { get; set; }
        public string SourceSIID { get; set; }
        public string Trigger { get; set; }
        public string TriggerAction { get; set; }
        public string TriggerModifier { get; set; }
        public string TriggerResponse { get; set; }
        public string TriggerResponse2 { get; set; }
        /// <summary>
        /// Starts empty, so a history entry with no parameters still enumerates.
        /// </summary>
        public List<HistoryParameter> Parameters { get; set; } = new List<HistoryParameter>();
    }

    public class HistoryParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class HistoryConfig
    {
        /// <summary>
        /// ushort caps the capacity at 65535 entries and byte caps ThresholdPercentage at 255. A
        /// percentage above 100 is not rejected here.
        /// </summary>
        public ushort HistoryLogCapacity { get; set; }
        public byte ThresholdPercentage { get; set; }
    }

    public class ThresholdStatus
    {
        public bool ClientOverThreshold { get; set; }
        /// <summary>
        /// ClientOverThreshold is stored as given, not derived here from ClientPercentageUsed and
        /// ThresholdSetting.
        /// </summary>
        public int ClientPercentageUsed { get; set; }
        public int ThresholdSetting { get; set; }
    }

    /// <summary>State common to every device the panel reports.</summary>
    public class Status
    {
        /// <summary>
        /// Base of DeviceStatus, ArmingDeviceStatus, PointStatus, OutputStatus and SimPinStatus, so
        /// a handler given any of them can read SIID and the three state fields.
        /// </summary>
        public string SIID { get; set; }
        public PhysicalStateTypes PhysicalState { get; set; }
        public LogicalStateTypes LogicalState { get; set; }
        public LogicalStateModifierTypes LogicalStateModifier { get; set; }
    }

    public class DeviceStatus : Status
    {
        public OperatingStateTypes OperatingState { get; set; }
        public DeactivateConditionTypes DeactivateCondition { get; set; }
    }

    public class ArmingDeviceStatus : Status
    {
        public ArmingDeviceConditionTypes ArmingState { get; set; }
    }

    public class PointStatus : Status
    {
        public ActivityStatusTypes ActivityStatus { get; set; }
        /// <summary>
        /// A byte, so the count stops at 255 and a larger day count cannot be represented.
        /// </summary>
        public byte DaysSinceActivity { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue when no walk test time was set.
        /// </summary>
        public DateTime LastWalkTestTime { get; set; }
        public WalkTestAdviseTypes WalkTestAdvise { get; set; }
    }

    public class OutputStatus : Status
    {
        public OutputPatternTypes OutputPattern { get; set; }
    }

    public class SimPinStatus : Status
    {
        public SimPinStateTypes SimPinState { get; set; }
        public SimGPRSRegistrationTypes SimGPRSRegistration { get; set; }
        public SimInsertedTypes SimInserted { get; set; }
        public SignalQualityTypes SignalQuality { get; set; }
    }

    public class TestAlarmRequestStatus
    {
        public string SIID { get; set; }
        public TestAlarmRequestStatusTypes TestAlarmRequestStatusTypes { get; set; }
    }

    public class AreaStatus
    {
        public string AreaSiid { get; set; }
        public ArmingStateTypes ArmingState { get; set; }
        /// <summary>
        /// Nullable like ArmingStateChangeReceivedEventArgs.ReadyToArmState, so null stays distinct
        /// from 0.
        /// </summary>
        public byte? ReadyToArmState { get; set; }
        public EntryExitDelayStateTypes EntryExitDelayState { get; set; }
        public ArmRequestStateTypes ArmRequestState { get; set; }
        public AlarmTypes CurrentAlarm { get; set; }
        public byte NumDeviceBypassed { get; set; }
        public byte? AreaMode { get; set; }
        /// <summary>
        /// AreaMode and SummaryState are nullable too; read Value only after checking HasValue.
        /// </summary>
        public int? SummaryState { get; set; }
        /// <summary>One flag per internal program (14 of them).</summary>
        public bool[] InternalProgramActive { get; set; } = new bool[14];
        /// <summary>
        /// A plain zero-based array lookup. Indexes 0 to 13 are valid for the default array and 14
        /// throws IndexOutOfRangeException. If the setter assigned a shorter array the valid range
        /// shrinks, and if it assigned null the lookup throws NullReferenceException.
        /// </summary>
        public bool GetInternalProgramActive(int index) { return InternalProgramActive[index]; }
    }

    public class BypassInfo
    {
        public string SIID { get; set; }
        public BypassConditionTypes BypassType { get; set; }
    }
}
