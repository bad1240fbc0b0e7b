// STAND-IN for the alarm panel (a device, not rebuilt): a plain console program that listens on
// 127.0.0.1 at the real-time port (default 6792), the real-time port +2..+6 and an SSH-port
// stand-in (default 8022), speaks the JSON-line protocol of Ixdalin.MAP.Communication and keeps
// what it is sent (configuration files, user database, network settings, outputs, history) under
// its data folder, so that what was sent can be read back.
// Usage: mono PanelStandIn.exe [--port 6792] [--ssh-port 8022] [--user 2] [--passcode 999999] [--data panel-data]
//        [--serial 6543210000000001] (16 digits, the last the sum of the others mod 10, as the program checks)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PanelStandIn
{
    /// <summary>
    /// Runs a console process that accepts TCP connections on each listed loopback port and serves
    /// each on its own background thread, all against one Panel whose state is a single JObject,
    /// locked for each request and written to state.json after each command passed to Handle. Each
    /// link first gets a Hello event carrying the fingerprint, then reads one JSON object a line
    /// with Id, Cmd and Args and replies with Id and Result or Error. Request… commands and the
    /// posted ones answer only through events, and Logout and Reboot close the link without a
    /// reply. Apart from GetPanelState and the callback commands, a link must authenticate first,
    /// or pass a null id to reuse a login made on any earlier link. PutConfigurationFile only
    /// stages configuration files, which CommitConfiguration writes and then prunes to those
    /// manifest.txt lists.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var options = new Dictionary<string, string> { { "port", "6792" }, { "ssh-port", "8022" }, { "user", "2" }, { "passcode", "999999" }, { "data", "panel-data" }, { "serial", "6543210000000001" } };
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i].TrimStart('-')] = args[i + 1];
            var panel = new Panel(options["data"], options["user"], options["passcode"], options["serial"]);
            int port = int.Parse(options["port"]);
            var ports = new List<int> { port, port + 2, port + 3, port + 4, port + 5, port + 6, int.Parse(options["ssh-port"]) };
            foreach (var p in ports)
            {
                var listener = new TcpListener(IPAddress.Loopback, p);
                listener.Start();
                new Thread(() => { while (true) { var client = listener.AcceptTcpClient(); new Thread(() => panel.Serve(client)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
            }
            Console.WriteLine("Panel stand-in listening on 127.0.0.1 ports {0}; data in {1}", string.Join(", ", ports), Path.GetFullPath(options["data"]));
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>The panel's state, shared by every link; saved to state.json after each change.</summary>
    public class Panel
    {
        private readonly string m_Data;
        private readonly string m_User;
        private readonly string m_Passcode;
        private readonly JObject m_State;
        private readonly Dictionary<string, byte[]> m_Staged = new Dictionary<string, byte[]>();
        private string m_LockKey;
        private bool m_LoggedIn;

        public Panel(string dataFolder, string user, string passcode, string serialNumber)
        {
            m_Data = Path.GetFullPath(dataFolder);
            m_User = user;
            m_Passcode = passcode;
            Directory.CreateDirectory(Path.Combine(m_Data, "config"));
            // A panel that was never sent a configuration lists no files in its manifest.
            if (!File.Exists(Path.Combine(m_Data, "config", "manifest.txt")))
                File.WriteAllText(Path.Combine(m_Data, "config", "manifest.txt"), string.Empty);
            string statePath = Path.Combine(m_Data, "state.json");
            m_State = File.Exists(statePath) ? JObject.Parse(File.ReadAllText(statePath)) : new JObject
            {
                ["FingerPrint"] = string.Join(":", Guid.NewGuid().ToByteArray().Select(b => b.ToString("x2"))),
                ["FirmwareNumber"] = "1.4.290", // the program reads 1.4.281-300 as firmware MAP 1.5.7, the newest it supports
                ["MapPanelType"] = "PanelType=MAP5000;IPC=0",
                ["SystemUsers"] = new JObject(), ["Database"] = new JObject(), ["Outputs"] = new JObject(), ["Areas"] = new JObject(),
                ["Bypassed"] = new JObject(), ["Blocked"] = new JObject(), ["History"] = new JArray(), ["Network"] = new JObject(),
                ["HistoryConfig"] = new JObject { ["HistoryLogCapacity"] = 1000, ["ThresholdPercentage"] = 80 },
                ["TimeOffsetSeconds"] = 0, ["LastModified"] = DateTime.Now
            };
            m_State["SerialNumber"] = serialNumber;
        }

        private void Save()
        {
            File.WriteAllText(Path.Combine(m_Data, "state.json"), m_State.ToString());
        }

        private string FilePath(string panelPath)
        {
            string path = Path.GetFullPath(Path.Combine(m_Data, panelPath.TrimStart('/')));
            if (!path.StartsWith(m_Data))
                throw new IOException("Invalid path " + panelPath);
            return path;
        }

        /// <summary>
        /// Logs an event with the trigger action it stands for: TA_OCCUR when something happens,
        /// TA_RESTORAL when a command takes it back (disarm, unbypass, unblock, output off),
        /// TA_ACKNOWLEDGE when event memory is cleared.
        /// </summary>
        private void Record(string eventName, string siid, string triggerAction = "TA_OCCUR")
        {
            var history = (JArray)m_State["History"];
            history.Add(new JObject { ["EventId"] = history.Count + 1, ["EventName"] = eventName, ["EventTime"] = DateTime.Now, ["SourceSIID"] = siid, ["TriggerAction"] = triggerAction, ["Parameters"] = new JArray() });
        }

        public void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, new UTF8Encoding(false));
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                Action<JObject> send = m => { lock (writer) writer.WriteLine(m.ToString(Formatting.None)); };
                Action<string, object> raise = (name, a) => send(new JObject { ["Event"] = name, ["Args"] = a == null ? null : JToken.FromObject(a) });
                bool loggedIn = false;
                send(new JObject { ["Event"] = "Hello", ["Args"] = new JObject { ["FingerPrint"] = (string)m_State["FingerPrint"] } });
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var request = JObject.Parse(line);
                        string command = (string)request["Cmd"];
                        var a = (JArray)request["Args"];
                        var answer = new JObject { ["Id"] = request["Id"] };
                        try
                        {
                            lock (m_State)
                            {
                                if (command == "Authenticate")
                                {
                                    // The real-time login checks VALMEMEX's id and passcode (as last set by
                                    // SetSystemUserPasscode); the file and database links follow a login made before.
                                    bool ok = a[0].Type == JTokenType.Null ? m_LoggedIn : (string)a[0] == m_User && (string)a[1] == ((string)m_State["SystemUsers"]["VALMEMEXPasscode"] ?? m_Passcode);
                                    loggedIn = ok;
                                    m_LoggedIn = ok || m_LoggedIn;
                                    answer["Result"] = ok ? null : "InvalidLogin";
                                    if (ok) Record("Login", null);
                                }
                                else if (command == "GetPanelState")
                                {
                                    answer["Result"] = new JObject
                                    {
                                        ["PanelStatus"] = new JObject { ["Status"] = "running", ["DisplayStatus"] = "Running", ["ConfigPath"] = "config" },
                                        ["PanelSerialNumber"] = ((string)m_State["SerialNumber"]).Insert(5, "."), ["PanelDescription"] = PanelDescription(),
                                        ["OSVersion"] = Environment.OSVersion.ToString(), ["PanelVersion"] = new JObject { ["Version"] = (string)m_State["FirmwareNumber"], ["Date"] = DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) },
                                        ["DownloadItemStatusList"] = new JArray()
                                    };
                                }
                                else if (!loggedIn && command != "OfferCallbackNumber" && command != "Callback")
                                {
                                    throw new InvalidOperationException("Not logged in");
                                }
                                else
                                {
                                    answer["Result"] = Handle(command, a, raise);
                                    Save();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            answer["Error"] = ex.Message;
                        }
                        if (command == "Logout")
                            break;
                        if (command != "Reboot" && !(command.StartsWith("Request") || IsPost(command)))
                            send(answer);
                        if (command == "Reboot")
                        {
                            raise("Disconnect", null);
                            break;
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>The description in the configuration last sent (panel_cfg_001.xml, BZip2-compressed as uploaded); none before.</summary>
        private string PanelDescription()
        {
            string path = FilePath("config/panel_cfg_001.xml.bz2");
            if (!File.Exists(path))
                return string.Empty;
            using (var xml = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(File.OpenRead(path)))
                return (string)System.Xml.Linq.XDocument.Load(xml).Descendants("VALMEMEX_Item").FirstOrDefault(e => (string)e.Attribute("Item") == "PanelDescription")?.Attribute("Value") ?? string.Empty;
        }

        /// <summary>
        /// The areas, points and outputs in the configuration last sent (packages of type *_Area, Point and Output), each
        /// SIID (as the program writes it in its requests: no leading zeros in the last two parts) with the request that
        /// reports its state.
        /// </summary>
        private Dictionary<string, string> ConfiguredItems()
        {
            var items = new Dictionary<string, string>();
            foreach (string path in Directory.GetFiles(FilePath("config"), "*.xml.bz2"))
                using (var xml = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(File.OpenRead(path)))
                    foreach (var package in System.Xml.Linq.XDocument.Load(xml).Descendants("Config_Package"))
                    {
                        string[] siid = ((string)package.Attribute("SIID") ?? string.Empty).Split('.');
                        string type = (string)package.Attribute("Type") ?? string.Empty;
                        string request = siid.Length != 5 ? null : type.EndsWith("_Area") ? "RequestAreaStatus"
                            : type == "Point" ? "RequestPointStatus" : type == "Output" ? "RequestOutputStatus" : null;
                        int n;
                        if (request != null)
                            items[string.Join(".", siid.Select((part, i) => i >= 3 && int.TryParse(part, out n) ? n.ToString() : part))] = request;
                    }
            return items;
        }

        private static bool IsPost(string command)
        {
            return new[] { "Heartbeat", "ResetPersistentData", "SetSystemTime", "SetHeartbeatPeriod", "FileReadRequest", "ConfigurationFileTransferComplete", "TestAlarmRequest", "Arm", "BlockPoint", "BypassPoint", "ChangeOutputState", "SetPeripheralBusDeviceOperatingState", "CALDELIODiagnosticRequest", "CancelCALDELIODiagnosticCommand", "UpdateNetworkConfiguration" }.Contains(command);
        }

        private static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", string.Empty);
        }

        private JToken Handle(string command, JArray a, Action<string, object> raise)
        {
            var db = (JObject)m_State["Database"];
            switch (command)
            {
                // Session and system users
                case "Logout": return null;
                case "OfferCallbackNumber": case "Callback": return null;
                case "Heartbeat": raise("HeartbeatAck", null); return null;
                case "GetSystemUserPasscode": return new JObject { ["AckType"] = "Success", ["Passcode"] = (string)m_State["SystemUsers"][(string)a[0] + "Passcode"] ?? m_Passcode };
                case "SetSystemUserPasscode": m_State["SystemUsers"][(string)a[0] + "Passcode"] = a[1]; Record("PasscodeChanged", null); return "Success";
                case "GetSystemUserState": return (string)m_State["SystemUsers"][(string)a[0] + "State"] == "Active" ? "ActiveProgrammingEnabled" : "Inactive";
                case "SetSystemUserState": m_State["SystemUsers"][(string)a[0] + "State"] = a[1]; return "Success";

                // Real-time requests, each answered by its event
                case "RequestPanelSerialNumber":
                    // The panel sends its serial as 6 bytes: the first 15 digits of the shown number reversed, as a number.
                    long serial = long.Parse(new string(((string)m_State["SerialNumber"]).Substring(0, 15).Reverse().ToArray()));
                    raise("SerialNumberReceived", new { SerialNumber = Enumerable.Range(2, 6).Select(i => (byte)(serial >> (8 * (7 - i)))).ToArray() }); return null;
                case "RequestPanelFirmwareNumber": raise("FirmwareNumberReceived", new { FirmwareNumber = (string)m_State["FirmwareNumber"] }); return null;
                case "RequestMapPanelType": raise("MapPanelTypeReceived", new { MapPanelType = (string)m_State["MapPanelType"] }); return null;
                case "RequestRsakeySize": raise("RsaKeysizeReceived", new { RsaKeySize = "2048" }); return null;
                case "RequestCurrentConfigurationPath": raise("ConfigPathReceived", new { ConfigPath = "config" }); return null;
                case "RequestPanelStatus":
                    // A refresh: the panel reports the state of each area, point and output of the configuration last sent, then that it is done.
                    foreach (var item in ConfiguredItems())
                        Handle(item.Value, new JArray(item.Key), raise);
                    raise("PanelStatusReceived", new { Status = "RefreshReqCompleted" }); return null;
                case "RequestSystemTime": raise("SystemTimeReceived", new { Timestamp = DateTime.UtcNow.AddSeconds((double)m_State["TimeOffsetSeconds"]) }); return null;
                case "SetSystemTime": m_State["TimeOffsetSeconds"] = ((DateTime)a[0]).ToUniversalTime().Subtract(DateTime.UtcNow).TotalSeconds; Record("SystemTimeSet", null); return null;
                case "SetHeartbeatPeriod": m_State["HeartbeatPeriod"] = a[0]; raise("SetHeartbeatPeriodResponseReceived", null); return null;
                case "ResetPersistentData": case "ConfigurationFileTransferComplete": case "CancelCALDELIODiagnosticCommand": case "SetPeripheralBusDeviceOperatingState": return null;
                case "RequestUserDatabaseSizeThresholdValue": raise("UserDatabaseSizeThresholdValueReceived", new { Packet = new { Data = new byte[] { 0 } } }); return null;
                case "RequestNetworkConfiguration": case "RequestNetworkConfigurationforDNS": raise("NetworkConfigurationReceived", m_State["Network"]); return null;
                case "UpdateNetworkConfiguration":
                    m_State["Network"] = new JObject { ["IpAddress"] = a[1], ["Gateway"] = a[2], ["NetMask"] = a[3], ["PreferredDNS"] = a[5], ["AlternateDNS"] = a[6] }; Record("NetworkConfigurationChanged", null); return null;
                case "FileReadRequest": raise("FileReadResponseReceived", new { FileData = File.ReadAllBytes(FilePath((string)a[0])) }); return null;
                case "Arm":
                    m_State["Areas"][(string)a[1]] = (string)a[0] == "NoAlarm" ? "disarmed" : "NotApplicable"; Record("Arm", (string)a[1], (string)a[0] == "NoAlarm" ? "TA_RESTORAL" : "TA_OCCUR");
                    raise("ArmingStateChangeReceived", new { AreaSIID = (string)a[1], Condition = (string)m_State["Areas"][(string)a[1]], ReadyToArmState = 1 }); return null;
                case "RequestAreaStatus": raise("AreaStatusReceived", new { Status = new { AreaSiid = (string)a[0], ArmingState = (string)m_State["Areas"][(string)a[0]] ?? "disarmed", ReadyToArmState = 1, NumDeviceBypassed = ((JArray)m_State["Bypassed"][(string)a[0]] ?? new JArray()).Count, AreaMode = 0, SummaryState = 0 } }); return null;
                case "BypassPoint": case "BlockPoint":
                    var set = (JObject)m_State[command == "BypassPoint" ? "Bypassed" : "Blocked"];
                    var list = (JArray)(set[(string)a[1]] ?? (set[(string)a[1]] = new JArray()));
                    foreach (var item in list.Where(x => (string)x == (string)a[2]).ToList()) item.Remove();
                    if ((string)a[0] == "Alarm") list.Add(a[2]);
                    Record(command, (string)a[2], (string)a[0] == "Alarm" ? "TA_OCCUR" : "TA_RESTORAL"); return null;
                case "RequestBypassStatus": raise("BypassStatusReceived", new { AreaSIID = (string)a[0], BypassId = 1, BypassInfos = ((JArray)m_State["Bypassed"][(string)a[0]] ?? new JArray()).Select(s => new { SIID = (string)s, BypassType = "BypassTrue" }) }); return null;
                case "RequestBlockStatus": raise("BlockStatusReceived", new { AreaSIID = (string)a[0], BlockId = 1, PointSIIDs = m_State["Blocked"][(string)a[0]] ?? new JArray() }); return null;
                case "ChangeOutputState": m_State["Outputs"][(string)a[1]] = a[0]; Record("OutputChanged", (string)a[1], (string)a[0] == "Off" ? "TA_RESTORAL" : "TA_OCCUR"); return null;
                case "RequestOutputStatus": raise("OutputStatusReceived", new { Status = new { SIID = (string)a[0], OutputPattern = (string)m_State["Outputs"][(string)a[0]] ?? "Off" } }); return null;
                case "RequestPointStatus": raise("PointStatusReceived", new { Status = new { SIID = (string)a[0], LastWalkTestTime = DateTime.Now } }); return null;
                case "RequestDeviceStatus": raise("DeviceStatusReceived", new { Status = new { SIID = (string)a[0] } }); return null;
                case "RequestArmingDeviceStatus": raise("ArmingDeviceStatusReceived", new { Status = new { SIID = (string)a[0] } }); return null;
                case "RequestDeactivateStatus": raise("DeactivateStatusReceived", new { Status = new { SIID = (string)a[0] } }); return null;
                case "RequestSimPinStatus": raise("SimPinStatusReceived", new { Status = new { SIID = (string)a[0] } }); return null;
                case "TestAlarmRequest": raise("TestAlarmRequestStatusReceived", new { Status = new { SIID = (string)a[0], TestAlarmRequestStatusTypes = "Accepted" } }); Record("TestAlarm", (string)a[0]); return null;
                case "RequestClearEventMemory": Record("EventMemoryCleared", (string)a[0], "TA_ACKNOWLEDGE"); return null;
                case "RequestBDBDeviceInformation": return null;
                case "CALDELIODiagnosticRequest": raise("CALDELIODiagnosticDataReceived", new { DeviceSiid = (string)a[0], Status = "DiagnosticsStopped" }); return null;

                // Files
                case "GetConfigurationChecksums":
                    return JObject.FromObject(Directory.GetFiles(FilePath("config")).ToDictionary(Path.GetFileName, f => Md5(File.ReadAllBytes(f))));
                case "PutConfigurationFile": m_Staged[Path.GetFileName((string)a[0])] = (byte[])a[1]; return null;
                case "CommitConfiguration":
                    foreach (var file in m_Staged) File.WriteAllBytes(Path.Combine(FilePath("config"), file.Key), file.Value);
                    bool changed = m_Staged.Count > 0;
                    m_Staged.Clear();
                    // The panel's configuration is what the manifest.txt it was sent lists ("<md5>  <file>" a line): the files it does not list are dropped.
                    var listed = File.ReadAllLines(Path.Combine(FilePath("config"), "manifest.txt"));
                    foreach (string f in Directory.GetFiles(FilePath("config")).Where(f => Path.GetFileName(f) != "manifest.txt" && !listed.Any(l => l.EndsWith("  " + Path.GetFileName(f))))) File.Delete(f);
                    Record("ConfigurationChanged", null);
                    return changed;
                case "GetFile": return File.ReadAllBytes(FilePath((string)a[0]));
                case "PutFile": Directory.CreateDirectory(Path.GetDirectoryName(FilePath((string)a[0]))); File.WriteAllBytes(FilePath((string)a[0]), (byte[])a[1]); return null;
                case "InstallSoftware": Directory.CreateDirectory(FilePath("firmware")); File.WriteAllBytes(Path.Combine(FilePath("firmware"), (string)a[0]), (byte[])a[1]); Record("FirmwareInstalled", null); return null;
                case "CreateDebugData":
                    Directory.CreateDirectory(FilePath("upload"));
                    File.WriteAllText(FilePath("upload/support.txt"), m_State.ToString());
                    return "upload/support.txt";

                // User and history database
                case "OpenUserDatabase": case "OpenHistoryDatabase": return null;
                case "LockDatabase":
                    if (m_LockKey != null && m_LockKey != (string)a[1]) return "ErrorLockNoAccessRights";
                    m_LockKey = (string)a[1]; return "Success";
                case "UnlockDatabase": m_LockKey = null; return "Success";
                case "GetLastModifiedTimestamp": return m_State["LastModified"];
                case "UpdateLastModifiedTimestamp": m_State["LastModified"] = DateTime.Now; return "Success";
                case "SetConfigurationParameter": db[(string)a[0]["Name"]] = a[0]["Value"]; return "Success";
                case "PurgeDeleted":
                    foreach (var user in ((JArray)db["User"] ?? new JArray()).Where(u => (bool?)u["WasDeleted"] == true).ToList()) user.Remove();
                    return "Success";
                case "ExportAsXMLFile":
                    if ((string)a[0] == ":FREE:") return "Success";
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath((string)a[0])));
                    File.WriteAllText(FilePath((string)a[0]), ExportXml(db));
                    return "Success";
                case "ExecuteRPCFile":
                    var lines = File.ReadAllLines(FilePath((string)a[0])).Where(l => l.Trim() != "").ToList();
                    for (int i = 0; i < lines.Count; i++)
                    {
                        var rpc = JObject.Parse(lines[i]);
                        Handle((string)rpc["Cmd"], (JArray)rpc["Args"], raise);
                        raise("RPCProgress", new { CurrentLine = i + 1, TotalLines = lines.Count });
                    }
                    return "Success";
                case "GetHistoryConfig": return m_State["HistoryConfig"];
                case "SetHistoryConfig": m_State["HistoryConfig"] = a[0]; return "Success";
                case "SetLanguage": case "SetLastRetrievedID": return "Success";
                case "GetThresholdStatus":
                    int used = ((JArray)m_State["History"]).Count * 100 / Math.Max(1, (int)m_State["HistoryConfig"]["HistoryLogCapacity"]);
                    return new JObject { ["ClientPercentageUsed"] = used, ["ThresholdSetting"] = m_State["HistoryConfig"]["ThresholdPercentage"], ["ClientOverThreshold"] = used >= (int)m_State["HistoryConfig"]["ThresholdPercentage"] };
                case "GetHistoryCount": return ((JArray)m_State["History"]).Count(h => (int)h["EventId"] > (int)a[1]);
                case "GetHistory": return new JArray(((JArray)m_State["History"]).Where(h => (int)h["EventId"] > (int)a[1]).Take((int)a[2]));
            }

            // Add<Record>, Modify<Record>, Delete<Record>: the user database tables
            foreach (var verb in new[] { "Add", "Modify", "Delete" })
            {
                if (!command.StartsWith(verb))
                    continue;
                var table = (JArray)(db[command.Substring(verb.Length)] ?? (db[command.Substring(verb.Length)] = new JArray()));
                var item = a[0];
                var old = table.Where(x => item.Type == JTokenType.Object ? (x["Guid"] != null && JToken.DeepEquals(x["Guid"], item["Guid"])) || JToken.DeepEquals(x, item) : JToken.DeepEquals(x["Guid"], item)).ToList();
                foreach (var x in old) x.Remove();
                if (verb != "Delete") table.Add(item);
                m_State["LastModified"] = DateTime.Now;
                return "Success";
            }
            throw new NotSupportedException("Unknown command " + command);
        }

        /// <summary>
        /// The user database as the panel exports it: a UserDatabase element with one list per
        /// record kind, each record named by its Guid (and its name or SIID where it has one); a
        /// smartkey device also with its type, area and gateway.
        /// </summary>
        private static string ExportXml(JObject db)
        {
            var lists = new[]
            {
                new[] { "User", "PanelUsers", "PanelUser", "UserID", "Name" }, new[] { "AccessProfile", "AccessProfiles", "AccessProfile", "AccessProfileName", "Name" },
                new[] { "SmartkeyUserPermission", "SmartkeyProfiles", "SmartkeyProfile", "Name", "Name" }, new[] { "AllowedOperation", "OperationSets", "OperationSet", "PermissionName", "Name" },
                new[] { "DayModel", "DayModels", "DayModel", "Name", "Name" }, new[] { "TimeModel", "TimeModels", "TimeModel", "Name", "Name" },
                new[] { "AreaTimeModel", "AreaTimeModels", "AreaTimeModel", "AreaTimeModelName", "Name" }, new[] { "Holiday", "Holidays", "Holiday", "Name", "Name" },
                new[] { "Area", "Areas", "Area", "AreaSiid", "SIID" }, new[] { "SmartkeyDevice", "SmartkeyDevices", "SmartkeyDevice", "DeviceSiid", "SIID", "DeviceType", "DeviceType", "AreaSiid", "Area", "ZalnoNexSiid", "ZalnoNex" },
                new[] { "KeyswitchDeviceUser", "KeyswitchDeviceUsers", "KeyswitchDeviceUser", "KeyswitchDeviceSiid", "SIID" },
                new[] { "AreaBlockingTimeModel", "AreaBlockingTimeModels", "AreaBlockingTimeModel", "AreaSiid", "SIID" },
                new[] { "BlockLockUserData", "BlocklockUserAreas", "BlocklockUserArea", "AreaSiid", "SIID" }
            };
            var root = new System.Xml.Linq.XElement("UserDatabase");
            foreach (var list in lists)
            {
                var items = (JArray)db[list[0]] ?? new JArray();
                // further pairs: a field the record keeps and the element it is exported as
                root.Add(new System.Xml.Linq.XElement(list[1], items.Select(item => list[0] == "User" ? UserXml(item, db) : new System.Xml.Linq.XElement(list[2],
                    new System.Xml.Linq.XElement("Guid", (string)item["Guid"]), new System.Xml.Linq.XElement(list[4], (string)item[list[3]] ?? string.Empty),
                    Enumerable.Range(0, (list.Length - 5) / 2).Select(i => new System.Xml.Linq.XElement(list[6 + 2 * i], (string)item[list[5 + 2 * i]] ?? string.Empty))))));
            }
            return root.ToString();
        }

        /// <summary>A user record in the elements a panel user is read from (its field as sent, the element's name), with its passcodes.</summary>
        private static System.Xml.Linq.XElement UserXml(JToken user, JObject db)
        {
            var fields = new[]
            {
                "Guid", "Guid", "UserID", "UserLoginId", "FirstName", "FirstName", "LastName", "LastName", "UserType", "UserType", "IsActive", "Active",
                "AutoActivateDate", "AutoActivateDate", "AutoInactivateDate", "AutoInactivateDate", "InactivateOnNextLogin", "InactivateOnNextLogin",
                "PasscodeChangeNextLogin", "ForcePasscodeChangeOnNextLogin", "UsesExitDelay2", "UseExit2Delay", "IsDeadman", "IsDeadman",
                "WasDeleted", "Deleted", "IsOIIUser", "IsOIIUser", "IsKeypadLoginAllowed", "IsKeypadLoginAllowed"
            };
            var element = new System.Xml.Linq.XElement("PanelUser");
            for (int i = 0; i < fields.Length; i += 2)
                if (user[fields[i]] != null && user[fields[i]].Type != JTokenType.Null)
                    element.Add(new System.Xml.Linq.XElement(fields[i + 1], XmlValue(user[fields[i]])));
            foreach (var passcode in ((JArray)db["Password"] ?? new JArray()).Where(p => JToken.DeepEquals(p["UserGuid"], user["Guid"])))
            {
                string name = (string)passcode["PasscodeType"] == "User" ? "Pin" : (string)passcode["PasscodeType"] == "Duress" ? "DuressPin" : null;
                if (name != null)
                    element.Add(new System.Xml.Linq.XElement(name, new[] { "Passcode", "ValidDate", "ExpiryDate", "Guid" }.Select(f => new System.Xml.Linq.XElement(f, XmlValue(passcode[f])))));
            }
            // the access profile last assigned to the user, by its name
            var link = ((JArray)db["UserAccessProfile"] ?? new JArray()).LastOrDefault(l => JToken.DeepEquals(l["UserGuid"], user["Guid"]));
            var profile = link == null ? null : ((JArray)db["AccessProfile"] ?? new JArray()).FirstOrDefault(p => JToken.DeepEquals(p["Guid"], link["AccessProfileGuid"]));
            if (profile != null)
                element.Add(new System.Xml.Linq.XElement("CurrentAccessProfile", (string)profile["AccessProfileName"]));
            return element;
        }

        private static string XmlValue(JToken value)
        {
            return value.Type == JTokenType.Boolean ? System.Xml.XmlConvert.ToString((bool)value)
                : value.Type == JTokenType.Date ? System.Xml.XmlConvert.ToString((DateTime)value, System.Xml.XmlDateTimeSerializationMode.RoundtripKind) : (string)value;
        }
    }
}
