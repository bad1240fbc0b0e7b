// The panel's real-time socket: commands for live diagnostics and remote actions; the panel answers
// each request with the event of the matching name (RequestPointStatus -> PointStatusReceived ...).
using System;
using System.Reflection;
using Ixdalin.MAP.Communication.Common;
using Newtonsoft.Json.Linq;

namespace Ixdalin.MAP.Communication.Protocol
{
    /// <summary>
    /// Each public method posts one command without waiting, and anything the panel sends back
    /// reaches an event only through Raise, which finds the event by its name. Renaming an event,
    /// or changing its delegate's second parameter type, changes which panel message it receives
    /// and how that message's arguments are read.
    /// </summary>
    public class RTSocket
    {
        /// <summary>
        /// Raise reads the second parameter type of each of these delegates and converts the
        /// message's JSON arguments into it, so that type is the event's wire format; for the
        /// delegate taking FileUpdateResponseTypes, the arguments are read straight into that type.
        /// </summary>
        public delegate void BadDataReceivedHandler(object sender, Packet packet);
        public delegate void CallbackNowReceivedHandler(object sender, CallbackNowReceivedEventArgs e);
        public delegate void ConfigPathReceivedHandler(object sender, ConfigPathReceivedEventArgs e);
        public delegate void ConfigStatusUpdateFailedReceivedHandler(object sender, FileUpdateResponseTypes e);
        public delegate void FileReadResponseReceivedHandler(object sender, FileReadResponseReceivedEventArgs e);
        public delegate void FirmwareNumberReceivedHandler(object sender, FirmwareNumberReceivedEventArgs e);
        public delegate void MapPanelTypeReceivedHandler(object sender, MapPanelTypeReceivedEventArgs e);
        public delegate void NetworkConfigurationReceivedHandler(object sender, NetworkConfigurationReceivedEventArgs e);
        public delegate void RSAkeySizeReceivedHandler(object sender, RsaKeySizeReceivedEventArgs e);
        public delegate void SerialNumberReceivedHandler(object sender, SerialNumberReceivedEventArgs e);
        public delegate void SetHeartbeatPeriodResponseReceivedHandler(object sender, EventArgs e);
        public delegate void SystemTimeReceivedHandler(object sender, SystemTimeReceivedEventArgs e);
        public delegate void PacketReceivedHandler(object sender, PacketReceivedEventArgs e);
        public delegate void PanelStatusReceivedHandler(object sender, PanelStatusReceivedEventArgs e);
        public delegate void AreaStatusReceivedHandler(object sender, AreaStatusReceivedEventArgs e);
        public delegate void ArmingDeviceStatusReceivedHandler(object sender, ArmingDeviceStatusReceivedEventArgs e);
        public delegate void ArmingStateChangeReceivedHandler(object sender, ArmingStateChangeReceivedEventArgs e);
        public delegate void BlockStatusReceivedHandler(object sender, BlockStatusReceivedEventArgs e);
        public delegate void BypassStatusReceivedHandler(object sender, BypassStatusReceivedEventArgs e);
        public delegate void CALDELIODiagnosticDataReceivedHandler(object sender, CALDELIODiagnosticDataReceivedEventArgs e);
        public delegate void CALDELIODiagnosticStatusReceivedHandler(object sender, CALDELIODiagnosticStatusReceivedEventArgs e);
        public delegate void DeactivateStatusReceivedHandler(object sender, DeactivateStatusReceivedEventArgs e);
        public delegate void DeviceStatusReceivedHandler(object sender, DeviceStatusReceivedEventArgs e);
        public delegate void EventMessageNoSiidReceivedHandler(object sender, EventMessageNoSiidReceivedEventArgs e);
        public delegate void EventMessageOneSiidReceivedHandler(object sender, EventMessageOneSiidReceivedEventArgs e);
        public delegate void EventMessageTwoSiidReceivedHandler(object sender, EventMessageTwoSiidReceivedEventArgs e);
        public delegate void InternalProgramReceivedHandler(object sender, InternalProgramReceivedEventArgs e);
        public delegate void OutputStatusReceivedHandler(object sender, OutputStatusReceivedEventArgs e);
        public delegate void PointStatusReceivedHandler(object sender, PointStatusReceivedEventArgs e);
        public delegate void SimPinStatusReceivedHandler(object sender, SimPinStatusReceivedEventArgs e);
        public delegate void TestAlarmRequestStatusReceivedHandler(object sender, TestAlarmRequestStatusReceivedEventArgs e);

        /// <summary>
        /// The connection supplies both the link the commands go out on and the inactivity watchdog
        /// that each command resets.
        /// </summary>
        private readonly Connection m_Connection;

        /// <summary>
        /// Each event's name is also the name of the panel message that raises it: Raise looks up
        /// the private delegate field that backs each field-like event under the event's own name,
        /// so a message named "PointStatusReceived" reaches PointStatusReceived.
        /// </summary>
        public event BadDataReceivedHandler BadDataReceived;
        public event CallbackNowReceivedHandler CallbackNowReceived;
        public event ConfigPathReceivedHandler ConfigPathReceived;
        public event ConfigStatusUpdateFailedReceivedHandler ConfigStatusUpdateFailedReceived;
        public event FileReadResponseReceivedHandler FileReadResponseReceived;
        public event FirmwareNumberReceivedHandler FirmwareNumberReceived;
        public event MapPanelTypeReceivedHandler MapPanelTypeReceived;
        public event NetworkConfigurationReceivedHandler NetworkConfigurationReceived;
        /// <summary>
        /// This event is named RsaKeysizeReceived, not after its delegate type, so the panel
        /// message must carry this exact spelling.
        /// </summary>
        public event RSAkeySizeReceivedHandler RsaKeysizeReceived;
        public event SerialNumberReceivedHandler SerialNumberReceived;
        public event SetHeartbeatPeriodResponseReceivedHandler SetHeartbeatPeriodResponseReceived;
        public event SystemTimeReceivedHandler SystemTimeReceived;
        /// <summary>
        /// These two share one delegate type and differ only by name, so each answers its own panel
        /// message, and both read their arguments into PacketReceivedEventArgs.
        /// </summary>
        public event PacketReceivedHandler DeviceBDBInformationReceived;
        public event PacketReceivedHandler UserDatabaseSizeThresholdValueReceived;
        public event PanelStatusReceivedHandler PanelStatusReceived;
        public event AreaStatusReceivedHandler AreaStatusReceived;
        public event ArmingDeviceStatusReceivedHandler ArmingDeviceStatusReceived;
        public event ArmingStateChangeReceivedHandler ArmingStateChangeReceived;
        public event BlockStatusReceivedHandler BlockStatusReceived;
        public event BypassStatusReceivedHandler BypassStatusReceived;
        public event CALDELIODiagnosticDataReceivedHandler CALDELIODiagnosticDataReceived;
        public event CALDELIODiagnosticStatusReceivedHandler CALDELIODiagnosticStatusReceived;
        public event DeactivateStatusReceivedHandler DeactivateStatusReceived;
        public event DeviceStatusReceivedHandler DeviceStatusReceived;
        public event EventMessageNoSiidReceivedHandler EventMessageNoSiidReceived;
        public event EventMessageOneSiidReceivedHandler EventMessageOneSiidReceived;
        public event EventMessageTwoSiidReceivedHandler EventMessageTwoSiidReceived;
        public event InternalProgramReceivedHandler InternalProgramReceived;
        public event OutputStatusReceivedHandler OutputStatusReceived;
        public event PointStatusReceivedHandler PointStatusReceived;
        public event SimPinStatusReceivedHandler SimPinStatusReceived;
        public event TestAlarmRequestStatusReceivedHandler TestAlarmRequestStatusReceived;

        /// <summary>
        /// Only the connection creates the socket. The socket holds no link of its own and reads
        /// the connection's Link on every post.
        /// </summary>
        internal RTSocket(Connection connection)
        {
            m_Connection = connection;
        }

        /// <summary>
        /// Raises the event the panel's message names, with its arguments read into the event's own
        /// argument type. A message that names no event of this socket is bad data.
        /// </summary>
        internal void Raise(string name, JToken args)
        {
            // A null name skips the lookup and counts as bad data. Only instance, non-public
            // fields are searched, which covers the event backing fields and also m_Connection;
            // the delegate check that follows turns away that field and any other field that is
            // not a delegate.
            var field = name == null ? null : typeof(RTSocket).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null || !typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                // The bad packet holds the name and the arguments' JSON text joined by one space,
                // as UTF-8 bytes; for example, a message "Foo" with no arguments gives the bytes
                // of "Foo " with a trailing space.
                if (BadDataReceived != null)
                    BadDataReceived(this, new Packet { Data = System.Text.Encoding.UTF8.GetBytes(name + " " + args) });
                return;
            }
            // With no subscriber the message is dropped without a word; it is not reported as bad
            // data.
            var handler = (Delegate)field.GetValue(this);
            if (handler == null)
                return;
            // The argument type is the delegate's second parameter, read from its Invoke method;
            // every delegate here takes the sender as its first parameter.
            var argType = field.FieldType.GetMethod("Invoke").GetParameters()[1].ParameterType;
            // Missing or JSON-null arguments yield a fresh instance from Activator.CreateInstance,
            // which is the default value for a value type and needs a public parameterless
            // constructor for a class. Any other arguments are converted with PanelLink's
            // serializer, which reads enums from their names.
            object value = args == null || args.Type == JTokenType.Null ? Activator.CreateInstance(argType) : args.ToObject(argType, PanelLink.Serializer);
            // DynamicInvoke calls the subscribers in turn on the caller's thread. An exception
            // from a handler comes out wrapped in a TargetInvocationException, and the handlers
            // after it are not called.
            handler.DynamicInvoke(this, value);
        }

        /// <summary>
        /// Resets the connection's inactivity watchdog before each command, then hands the command
        /// to the link and returns at once. No answer is awaited; a reply arrives, if at all, as an
        /// event through Raise.
        /// </summary>
        private void Post(string command, params object[] args)
        {
            m_Connection.ResetInactivityWatchdog();
            m_Connection.Link.Post(command, args);
        }

        /// <summary>
        /// Each command sends its arguments, in the order given, as the JSON "Args" array. Enum
        /// values travel as their names, so Arm with area SIID "A1" sends Args ["&lt;condition
        /// name&gt;","A1"].
        /// </summary>
        public void Reboot() { Post("Reboot"); }
        public void ResetPersistentData() { Post("ResetPersistentData"); }
        /// <summary>
        /// Json.NET's default date handling writes the time as an ISO 8601 string; whether a time
        /// zone offset is included depends on the DateTime's Kind.
        /// </summary>
        public void SetSystemTime(DateTime time) { Post("SetSystemTime", time); }
        public void RequestSystemTime() { Post("RequestSystemTime"); }
        public void SetHeartbeatPeriod(uint seconds) { Post("SetHeartbeatPeriod", seconds); }
        public void FileReadRequest(string path) { Post("FileReadRequest", path); }
        public void ConfigurationFileTransferComplete(ConfigurationWrittenTypes result) { Post("ConfigurationFileTransferComplete", result); }
        public void RequestCurrentConfigurationPath() { Post("RequestCurrentConfigurationPath"); }
        public void RequestPanelSerialNumber() { Post("RequestPanelSerialNumber"); }
        public void RequestPanelFirmwareNumber() { Post("RequestPanelFirmwareNumber"); }
        public void RequestMapPanelType() { Post("RequestMapPanelType"); }
        public void RequestRsakeySize() { Post("RequestRsakeySize"); }
        public void RequestPanelStatus() { Post("RequestPanelStatus"); }
        public void RequestUserDatabaseSizeThresholdValue() { Post("RequestUserDatabaseSizeThresholdValue"); }
        public void RequestNetworkConfiguration() { Post("RequestNetworkConfiguration"); }
        /// <summary>
        /// This request has a command name of its own, but the DNS update further down shares its
        /// command with the plain update.
        /// </summary>
        public void RequestNetworkConfigurationforDNS() { Post("RequestNetworkConfigurationforDNS"); }
        public void RequestAreaStatus(string siid) { Post("RequestAreaStatus", siid); }
        public void RequestArmingDeviceStatus(string siid) { Post("RequestArmingDeviceStatus", siid); }
        public void RequestBlockStatus(string siid) { Post("RequestBlockStatus", siid); }
        public void RequestBypassStatus(string siid) { Post("RequestBypassStatus", siid); }
        public void RequestDeactivateStatus(string siid) { Post("RequestDeactivateStatus", siid); }
        public void RequestDeviceStatus(string siid) { Post("RequestDeviceStatus", siid); }
        public void RequestPointStatus(string siid) { Post("RequestPointStatus", siid); }
        public void RequestOutputStatus(string siid) { Post("RequestOutputStatus", siid); }
        public void RequestSimPinStatus(string siid) { Post("RequestSimPinStatus", siid); }
        public void RequestClearEventMemory(string siid) { Post("RequestClearEventMemory", siid); }
        /// <summary>
        /// The two strings go out in the given order, with the siid first.
        /// </summary>
        public void RequestBDBDeviceInformation(string siid, string information) { Post("RequestBDBDeviceInformation", siid, information); }
        public void TestAlarmRequest(string ipReceiverSiid) { Post("TestAlarmRequest", ipReceiverSiid); }
        public void Arm(ArmConditionTypes condition, string areaSiid) { Post("Arm", condition, areaSiid); }
        public void BlockPoint(ConditionTypes condition, string areaSiid, string siid) { Post("BlockPoint", condition, areaSiid, siid); }
        public void BypassPoint(ConditionTypes condition, string areaSiid, string siid) { Post("BypassPoint", condition, areaSiid, siid); }
        public void ChangeOutputState(OutputPatternTypes pattern, string siid) { Post("ChangeOutputState", pattern, siid); }
        public void SetPeripheralBusDeviceOperatingState(RunStopActionTypes action, string siid) { Post("SetPeripheralBusDeviceOperatingState", action, siid); }
        public void CALDELIODiagnosticRequest(string siid, CaldelioDiagnosticFunctionID function) { Post("CALDELIODiagnosticRequest", siid, function); }
        public void CancelCALDELIODiagnosticCommand(string siid) { Post("CancelCALDELIODiagnosticCommand", siid); }

        /// <summary>
        /// Sends the same command as the DNS variant, with the two DNS fields as JSON nulls, so the
        /// panel always receives seven arguments.
        /// </summary>
        public void UpdateNetworkConfiguration(NetworkConfigurationActionBits actions, string ipAddress, string defaultGateway, string subnetMask, string serialNumber)
        {
            Post("UpdateNetworkConfiguration", actions, ipAddress, defaultGateway, subnetMask, serialNumber, null, null);
        }

        /// <summary>
        /// The command sent is UpdateNetworkConfiguration, the same as the plain variant; only the
        /// filled-in DNS arguments differ.
        /// </summary>
        public void UpdateNetworkConfigurationforDNS(NetworkConfigurationActionBits actions, string ipAddress, string defaultGateway, string subnetMask, string serialNumber, string preferredDns, string alternateDns)
        {
            Post("UpdateNetworkConfiguration", actions, ipAddress, defaultGateway, subnetMask, serialNumber, preferredDns, alternateDns);
        }
    }
}
