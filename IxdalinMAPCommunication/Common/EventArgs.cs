// What the panel's answers and unsolicited messages carry; RTSocket raises each with the event of
// the same name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixdalin.MAP.Core;

namespace Ixdalin.MAP.Communication.Common
{
    /// <summary>Handed to the caller after a configuration upload; Reboot tells whether the panel restarts now.</summary>
    public class RebootEventArgs : EventArgs
    {
        /// <summary>
        /// False until set, as every bool field starts false.
        /// </summary>
        public bool Reboot { get; set; }
    }

    /// <summary>Why a firmware install failed; Reboot, set by the handler, restarts the panel afterwards.</summary>
    public class FailedSoftwareUploadEventArgs : EventArgs
    {
        public string FailReason { get; set; }
        public bool Reboot { get; set; }
    }

    public class AuthenticationResponseReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// An unset instance holds 0, which names no AuthenticationErrorCodeTypes member because
        /// those codes start at 1.
        /// </summary>
        public AuthenticationErrorCodeTypes AuthenticationErrorCodeType { get; set; }
    }

    public class SystemUserPasscodeReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to AckTypes.Success (0) until set, and Passcode stays null until assigned.
        /// </summary>
        public AckTypes AckType { get; set; }
        public string Passcode { get; set; }
    }

    public class PacketReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Null until set; the received bytes sit in Packet.Data.
        /// </summary>
        public Packet Packet { get; set; }
    }

    public class CallbackNowReceivedEventArgs : EventArgs { public string ChallengePhrase { get; set; } }
    public class ConfigPathReceivedEventArgs : EventArgs { public string ConfigPath { get; set; } }
    public class FileReadResponseReceivedEventArgs : EventArgs { public byte[] FileData { get; set; } }
    public class FirmwareNumberReceivedEventArgs : EventArgs { public string FirmwareNumber { get; set; } }
    public class MapPanelTypeReceivedEventArgs : EventArgs { public string MapPanelType { get; set; } }
    public class RsaKeySizeReceivedEventArgs : EventArgs { public string RsaKeySize { get; set; } }
    /// <summary>
    /// The serial number arrives here as raw bytes, while PanelState keeps PanelSerialNumber as a
    /// string.
    /// </summary>
    public class SerialNumberReceivedEventArgs : EventArgs { public byte[] SerialNumber { get; set; } }
    public class SystemTimeReceivedEventArgs : EventArgs { public DateTime Timestamp { get; set; } }
    public class PanelStatusReceivedEventArgs : EventArgs { public PanelStatusTypes Status { get; set; } }
    public class AreaStatusReceivedEventArgs : EventArgs { public AreaStatus Status { get; set; } }
    public class ArmingDeviceStatusReceivedEventArgs : EventArgs { public ArmingDeviceStatus Status { get; set; } }
    public class DeviceStatusReceivedEventArgs : EventArgs { public DeviceStatus Status { get; set; } }
    /// <summary>
    /// Reuses DeviceStatus, the same record DeviceStatusReceivedEventArgs carries. Its
    /// DeactivateCondition field holds the deactivation state.
    /// </summary>
    public class DeactivateStatusReceivedEventArgs : EventArgs { public DeviceStatus Status { get; set; } }
    public class PointStatusReceivedEventArgs : EventArgs { public PointStatus Status { get; set; } }
    public class OutputStatusReceivedEventArgs : EventArgs { public OutputStatus Status { get; set; } }
    public class SimPinStatusReceivedEventArgs : EventArgs { public SimPinStatus Status { get; set; } }
    public class TestAlarmRequestStatusReceivedEventArgs : EventArgs { public TestAlarmRequestStatus Status { get; set; } }

    public class ArmingStateChangeReceivedEventArgs : EventArgs
    {
        public string AreaSIID { get; set; }
        public ArmingStateTypes Condition { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from a state of 0. Test HasValue before reading Value,
        /// which throws InvalidOperationException on null.
        /// </summary>
        public byte? ReadyToArmState { get; set; }
    }

    public class BlockStatusReceivedEventArgs : EventArgs
    {
        public string AreaSIID { get; set; }
        public byte BlockId { get; set; }
        /// <summary>
        /// Starts as an empty list, so a handler can iterate it without a null check unless a
        /// setter assigned null.
        /// </summary>
        public List<string> PointSIIDs { get; set; } = new List<string>();
    }

    public class BypassStatusReceivedEventArgs : EventArgs
    {
        public string AreaSIID { get; set; }
        public byte BypassId { get; set; }
        /// <summary>
        /// Also starts empty. Each entry pairs a SIID with its BypassType.
        /// </summary>
        public List<BypassInfo> BypassInfos { get; set; } = new List<BypassInfo>();
    }

    public class InternalProgramReceivedEventArgs : EventArgs
    {
        public string AreaSIID { get; set; }
        public int InternalProgramNumber { get; set; }
        public InternalProgramConditionTypes Condition { get; set; }
    }

    public class EventMessageNoSiidReceivedEventArgs : EventArgs
    {
        public EventMessageNoSiidTypes EventType { get; set; }
        /// <summary>
        /// A raw byte, not mapped to any enum here, so a handler compares it against numbers
        /// itself.
        /// </summary>
        public byte Condition { get; set; }
    }

    public class EventMessageOneSiidReceivedEventArgs : EventArgs
    {
        public EventMessageTypes EventType { get; set; }
        public string SIID { get; set; }
        public byte Condition { get; set; }
    }

    public class EventMessageTwoSiidReceivedEventArgs : EventArgs
    {
        public EventMessageTypes EventType { get; set; }
        /// <summary>
        /// SIID1 and SIID2 are kept in this fixed order, whereas the one-SIID form has a single
        /// SIID field.
        /// </summary>
        public string SIID1 { get; set; }
        public string SIID2 { get; set; }
        public byte Condition { get; set; }
    }

    public class NetworkConfigurationReceivedEventArgs : EventArgs
    {
        public string IpAddress { get; set; }
        public string NetMask { get; set; }
        public string Gateway { get; set; }
        public string PreferredDNS { get; set; }
        public string AlternateDNS { get; set; }
    }

    public class CALDELIODiagnosticDataReceivedEventArgs : EventArgs
    {
        public string DeviceSiid { get; set; }
        public CaldelioDiagnosticStatusTypes Status { get; set; }
        /// <summary>
        /// Blocks start empty, and each DiagnosticBlock carries its own structure type.
        /// </summary>
        public DiagnosticBlockCollection Blocks { get; set; } = new DiagnosticBlockCollection();
    }

    public class CALDELIODiagnosticStatusReceivedEventArgs : EventArgs
    {
        public string DeviceSiid { get; set; }
        /// <summary>
        /// Unlike the data args, this carries no CaldelioDiagnosticStatusTypes, only the device
        /// SIID and the blocks.
        /// </summary>
        public DiagnosticBlockCollection Blocks { get; set; } = new DiagnosticBlockCollection();
    }

    /// <summary>Progress of a user-database command file the panel runs.</summary>
    public class RPCProgressEventArgs : EventArgs
    {
        public int CurrentLine { get; set; }
        public int TotalLines { get; set; }
    }
}
