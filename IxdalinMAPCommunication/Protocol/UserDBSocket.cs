// The panel's user database (users, passcodes, profiles, schedules, areas), reached on the Rest port
// once Connection.OpenUserDatabase has opened it. In batch mode each command is only written to
// RPCLogger, to be uploaded as one command file and run by ExecuteRPCFile.
using System;
using Ixdalin.MAP.Communication.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixdalin.MAP.Communication.Protocol
{
    /// <summary>
    /// Maps each user-database operation onto one named command on the connection's database link.
    /// Most go through Call, which either waits for the panel's ResponseTypes answer or, in batch
    /// mode, only records the command. Lock, unlock, the timestamp read, export and RPC-file
    /// execution bypass Call and are always sent at once. Several methods share one command name,
    /// so the panel sees no difference between them.
    /// </summary>
    public class UserDBSocket
    {
        public delegate void RPCProgressReceivedHandler(object sender, RPCProgressEventArgs e);

        /// <summary>
        /// Supplies the database link that each request goes out on and the inactivity watchdog
        /// that Call resets.
        /// </summary>
        private readonly Connection m_Connection;

        public event RPCProgressReceivedHandler RPCProgressReceived;

        /// <summary>
        /// This is how many milliseconds each request waits for its answer; zero or a negative
        /// value falls back to 30000 in PanelLink.Request, never to an unlimited wait. When the
        /// wait runs out a TimeoutException is thrown, and the same exception comes at once if the
        /// link is no longer connected.
        /// </summary>
        public int Timeout { get; set; } = 30000;
        /// <summary>
        /// While this is set, every command that goes through Call is appended to RPCLogger.Events
        /// instead of being sent, and it reports Success. Commands that bypass Call still go to the
        /// panel at once. RPCLogger.Events is static, so all connections share one log, and entries
        /// from an earlier batch stay until RPCLogger.Clear is called.
        /// </summary>
        public bool BatchMode { get; set; }

        /// <summary>
        /// Only the connection creates the socket, and the socket keeps it for the link and the
        /// watchdog.
        /// </summary>
        internal UserDBSocket(Connection connection)
        {
            m_Connection = connection;
        }

        /// <summary>
        /// Converts the progress message's arguments into RPCProgressEventArgs with PanelLink's
        /// serializer and raises RPCProgressReceived on the caller's thread; with no subscriber
        /// nothing is converted.
        /// </summary>
        internal void Raise(JToken args)
        {
            if (RPCProgressReceived != null)
                RPCProgressReceived(this, args.ToObject<RPCProgressEventArgs>(PanelLink.Serializer));
        }

        private ResponseTypes Call(string command, params object[] args)
        {
            // The watchdog is reset before the batch check, so recorded commands count as activity
            // too.
            m_Connection.ResetInactivityWatchdog();
            if (BatchMode)
            {
                // The recorded line is a request without its Id. For example, DeleteDayModel with
                // a Guid and sender "tool" records
                // {"Cmd":"DeleteDayModel","Args":["<guid>","tool"]}, with the Guid in Json.NET's
                // hyphenated form and enums written by name.
                RPCLogger.Events.Add(new JObject { ["Cmd"] = command, ["Args"] = JArray.FromObject(args, PanelLink.Serializer) }.ToString(Formatting.None));
                // Success here means only that the command was recorded; the panel's real result
                // is known only once the batch file has run.
                return ResponseTypes.Success;
            }
            // Otherwise the call waits up to Timeout for the answer. An "Error" answer throws an
            // IOException carrying its text, and a missing or null result becomes
            // default(ResponseTypes), the enum's zero value.
            return m_Connection.DatabaseLink.Request<ResponseTypes>(command, Timeout, args);
        }

        /// <summary>
        /// Without the flag, the lock request passes false to the panel as its third argument.
        /// </summary>
        public ResponseTypes LockDatabase(string owner, string key) { return LockDatabase(owner, key, false); }
        /// <summary>
        /// Locking, unlocking, the timestamp read, export and running an RPC file all call the link
        /// directly. They are never recorded in batch mode and do not reset the inactivity
        /// watchdog.
        /// </summary>
        public ResponseTypes LockDatabase(string owner, string key, bool batchMode) { return m_Connection.DatabaseLink.Request<ResponseTypes>("LockDatabase", Timeout, owner, key, batchMode); }
        public ResponseTypes UnlockDatabase(string owner, string key) { return m_Connection.DatabaseLink.Request<ResponseTypes>("UnlockDatabase", Timeout, owner, key); }
        public ResponseTypes PurgeDeleted() { return Call("PurgeDeleted"); }
        /// <summary>
        /// A missing or null answer yields default(DateTime), which is DateTime.MinValue, rather
        /// than an error.
        /// </summary>
        public DateTime GetLastModifiedTimestamp() { return m_Connection.DatabaseLink.Request<DateTime>("GetLastModifiedTimestamp", Timeout); }
        public ResponseTypes UpdateLastModifiedTimestamp() { return Call("UpdateLastModifiedTimestamp"); }
        public ResponseTypes SetConfigurationParameter(ConfigurationParameter parameter) { return Call("SetConfigurationParameter", parameter); }
        /// <summary>Writes the user database as XML into a panel file; the name ":FREE:" releases the last export.</summary>
        public ResponseTypes ExportAsXMLFile(string remotePath) { return m_Connection.DatabaseLink.Request<ResponseTypes>("ExportAsXMLFile", Timeout, remotePath); }
        /// <summary>
        /// This is sent at once even while BatchMode is on, so it can run a batch recorded in
        /// RPCLogger once that batch has been uploaded as a command file; like any other request,
        /// it waits only as long as Timeout.
        /// </summary>
        public ResponseTypes ExecuteRPCFile(string remotePath) { return m_Connection.DatabaseLink.Request<ResponseTypes>("ExecuteRPCFile", Timeout, remotePath); }

        public ResponseTypes AddUser(User user, string senderId) { return Call("AddUser", user, senderId); }
        /// <summary>
        /// Sends the same "AddUser" command as AddUser, so the panel cannot tell the two apart; the
        /// same holds for ModifyUserForOII and ModifyUser.
        /// </summary>
        public ResponseTypes AddUserforOII(User user, string senderId) { return Call("AddUser", user, senderId); }
        public ResponseTypes ModifyUser(User user, string senderId) { return Call("ModifyUser", user, senderId); }
        public ResponseTypes ModifyUserForOII(User user, string senderId) { return Call("ModifyUser", user, senderId); }
        /// <summary>
        /// Deletions by Guid send only that identifier, as a JSON string, along with the sender id.
        /// </summary>
        public ResponseTypes DeleteUserData(Guid userGuid, string senderId) { return Call("DeleteUser", userGuid, senderId); }
        /// <summary>
        /// Passcodes are sent to the panel under its "Password" command names.
        /// </summary>
        public ResponseTypes AddPasscodeToUser(Password passcode, string senderId) { return Call("AddPassword", passcode, senderId); }
        public ResponseTypes ModifyPasscode(Password passcode, string senderId) { return Call("ModifyPassword", passcode, senderId); }
        public ResponseTypes DeletePasscode(Guid passcodeGuid, string senderId) { return Call("DeletePassword", passcodeGuid, senderId); }
        public ResponseTypes AddAllowedOperations(AllowedOperation operation, string senderId) { return Call("AddAllowedOperation", operation, senderId); }
        public ResponseTypes ModifyAllowedOperations(AllowedOperation operation, string senderId) { return Call("ModifyAllowedOperation", operation, senderId); }
        public ResponseTypes DeleteAllowedOperations(Guid guid, string senderId) { return Call("DeleteAllowedOperation", guid, senderId); }
        public ResponseTypes AddDayModel(DayModel dayModel, string senderId) { return Call("AddDayModel", dayModel, senderId); }
        public ResponseTypes ModifyDayModel(DayModel dayModel, string senderId) { return Call("ModifyDayModel", dayModel, senderId); }
        public ResponseTypes DeleteDayModel(Guid guid, string senderId) { return Call("DeleteDayModel", guid, senderId); }
        public ResponseTypes AddTimeModel(TimeModel timeModel, string senderId) { return Call("AddTimeModel", timeModel, senderId); }
        public ResponseTypes ModifyTimeModel(TimeModel timeModel, string senderId) { return Call("ModifyTimeModel", timeModel, senderId); }
        public ResponseTypes DeleteTimeModel(Guid guid, string senderId) { return Call("DeleteTimeModel", guid, senderId); }
        public ResponseTypes AssignDayToTimeModel(DayToTimeModel assignment, string senderId) { return Call("AddDayToTimeModel", assignment, senderId); }
        public ResponseTypes ModifyDayToTimeModelDays(DayToTimeModel assignment, string senderId) { return Call("ModifyDayToTimeModel", assignment, senderId); }
        /// <summary>
        /// Unlike the record deletions, this sends the whole assignment object rather than a Guid.
        /// </summary>
        public ResponseTypes DeleteDayToTimeModelAssignment(DayToTimeModel assignment, string senderId) { return Call("DeleteDayToTimeModel", assignment, senderId); }
        public ResponseTypes AddHoliday(Holiday holiday, string senderId) { return Call("AddHoliday", holiday, senderId); }
        public ResponseTypes ModifyHoliday(Holiday holiday, string senderId) { return Call("ModifyHoliday", holiday, senderId); }
        public ResponseTypes DeleteHoliday(Guid guid, string senderId) { return Call("DeleteHoliday", guid, senderId); }
        public ResponseTypes AssignTimeModelToHoliday(HolidayTimeModel assignment, string senderId) { return Call("AddHolidayTimeModel", assignment, senderId); }
        /// <summary>
        /// Sends the whole HolidayTimeModel assignment rather than a Guid. The deletions of
        /// AreaTimeModelArea, AreaTimeModelAP, UserAccessProfile, SKUserPermissionArea,
        /// UserSmartkeyPermission and UserSmartkeyTag links below do the same.
        /// </summary>
        public ResponseTypes DeleteTimeModelToHolidayAssignment(HolidayTimeModel assignment, string senderId) { return Call("DeleteHolidayTimeModel", assignment, senderId); }
        public ResponseTypes AddArea(Area area, string senderId) { return Call("AddArea", area, senderId); }
        public ResponseTypes DeleteArea(Guid guid, string senderId) { return Call("DeleteArea", guid, senderId); }
        public ResponseTypes AddAreaTimeModel(AreaTimeModel areaTimeModel, string senderId) { return Call("AddAreaTimeModel", areaTimeModel, senderId); }
        public ResponseTypes ModifyAreaTimeModel(AreaTimeModel areaTimeModel, string senderId) { return Call("ModifyAreaTimeModel", areaTimeModel, senderId); }
        public ResponseTypes DeleteAreaTimeModel(Guid guid, string senderId) { return Call("DeleteAreaTimeModel", guid, senderId); }
        public ResponseTypes AssignAreaToAreaTimeModel(AreaTimeModelArea assignment, string senderId) { return Call("AddAreaTimeModelArea", assignment, senderId); }
        public ResponseTypes DeleteAreaToAreaTimeModelAssignment(AreaTimeModelArea assignment, string senderId) { return Call("DeleteAreaTimeModelArea", assignment, senderId); }
        /// <summary>
        /// Blocking time models use the "AreaBlockingTimeModel" commands; they are deleted by Guid,
        /// like other records.
        /// </summary>
        public ResponseTypes AddBlockingTimeModelToArea(AreaBlockingTimeModel model, string senderId) { return Call("AddAreaBlockingTimeModel", model, senderId); }
        public ResponseTypes ModifyBlockingTimeModelToArea(AreaBlockingTimeModel model, string senderId) { return Call("ModifyAreaBlockingTimeModel", model, senderId); }
        public ResponseTypes DeleteBlockingTimeModelFromArea(Guid guid, string senderId) { return Call("DeleteAreaBlockingTimeModel", guid, senderId); }
        public ResponseTypes AddAccessProfile(AccessProfile profile, string senderId) { return Call("AddAccessProfile", profile, senderId); }
        public ResponseTypes ModifyAccessProfile(AccessProfile profile, string senderId) { return Call("ModifyAccessProfile", profile, senderId); }
        public ResponseTypes DeleteAccessProfile(Guid guid, string senderId) { return Call("DeleteAccessProfile", guid, senderId); }
        public ResponseTypes AssignAreaTimeModelToAccessProfile(AreaTimeModelAP assignment, string senderId) { return Call("AddAreaTimeModelAP", assignment, senderId); }
        public ResponseTypes DeleteAreaTimeModelToAccessProfileAssignment(AreaTimeModelAP assignment, string senderId) { return Call("DeleteAreaTimeModelAP", assignment, senderId); }
        public ResponseTypes AssignAccessProfileToUser(UserAccessProfile profile, string senderId) { return Call("AddUserAccessProfile", profile, senderId); }
        public ResponseTypes RemoveAccessProfileFromUser(UserAccessProfile profile, string senderId) { return Call("DeleteUserAccessProfile", profile, senderId); }
        public ResponseTypes AddSmartkeyUserPermission(SmartkeyUserPermission permission, string senderId) { return Call("AddSmartkeyUserPermission", permission, senderId); }
        public ResponseTypes ModifySmartkeyUserPermission(SmartkeyUserPermission permission, string senderId) { return Call("ModifySmartkeyUserPermission", permission, senderId); }
        public ResponseTypes DeleteSmartkeyUserPermission(Guid guid, string senderId) { return Call("DeleteSmartkeyUserPermission", guid, senderId); }
        public ResponseTypes AssignSmartkeyPermissionToArea(SKUserPermissionArea assignment, string senderId) { return Call("AddSKUserPermissionArea", assignment, senderId); }
        public ResponseTypes DeleteSmartkeyPermissionToAreaAssignment(SKUserPermissionArea assignment, string senderId) { return Call("DeleteSKUserPermissionArea", assignment, senderId); }
        public ResponseTypes AssignSmartkeyPermissionToUser(UserSmartkeyPermission permission, string senderId) { return Call("AddUserSmartkeyPermission", permission, senderId); }
        public ResponseTypes DeleteSmartkeyPermissionToUserAssignment(UserSmartkeyPermission permission, string senderId) { return Call("DeleteUserSmartkeyPermission", permission, senderId); }
        public ResponseTypes AddSmartkeyTimeGroup(SmartkeyTimeGroup group, string senderId) { return Call("AddSmartkeyTimeGroup", group, senderId); }
        public ResponseTypes ModifySmartkeyTimeGroup(SmartkeyTimeGroup group, string senderId) { return Call("ModifySmartkeyTimeGroup", group, senderId); }
        public ResponseTypes DeleteSmartkeyTimeGroup(Guid guid, string senderId) { return Call("DeleteSmartkeyTimeGroup", guid, senderId); }
        public ResponseTypes AddSmartkeyDevice(SmartkeyDevice device, string senderId) { return Call("AddSmartkeyDevice", device, senderId); }
        public ResponseTypes ModifySmartkeyDevice(SmartkeyDevice device, string senderId) { return Call("ModifySmartkeyDevice", device, senderId); }
        public ResponseTypes DeleteSmartkeyDevice(Guid guid, string senderId) { return Call("DeleteSmartkeyDevice", guid, senderId); }
        public ResponseTypes AddSmartkeyTag(UserSmartkeyTag tag, string senderId) { return Call("AddUserSmartkeyTag", tag, senderId); }
        public ResponseTypes DeleteSmartkeyTagFromUser(UserSmartkeyTag tag, string senderId) { return Call("DeleteUserSmartkeyTag", tag, senderId); }
        public ResponseTypes AddKeyswitchDeviceUser(KeyswitchDeviceUser user, string senderId) { return Call("AddKeyswitchDeviceUser", user, senderId); }
        public ResponseTypes ModifyKeyswitchDeviceUser(KeyswitchDeviceUser user, string senderId) { return Call("ModifyKeyswitchDeviceUser", user, senderId); }
        public ResponseTypes DeleteKeyswitchDeviceUser(Guid guid, string senderId) { return Call("DeleteKeyswitchDeviceUser", guid, senderId); }
        /// <summary>
        /// The command names spell BlockLock with a capital L, unlike the method names.
        /// </summary>
        public ResponseTypes AddBlocklockUserData(BlockLockUserData data, string senderId) { return Call("AddBlockLockUserData", data, senderId); }
        public ResponseTypes DeleteBlocklockUserData(Guid guid, string senderId) { return Call("DeleteBlockLockUserData", guid, senderId); }
    }

    /// <summary>The history database: the panel's event log, read in sets after a last-read event id.</summary>
    public class HistoryDBSocket
    {
        /// <summary>
        /// Supplies the same database link the user database uses, and the watchdog that every call
        /// resets.
        /// </summary>
        private readonly Connection m_Connection;

        /// <summary>
        /// Follows the same rules as UserDBSocket.Timeout: it is in milliseconds, and zero or less
        /// means 30000.
        /// </summary>
        public int Timeout { get; set; } = 30000;

        internal HistoryDBSocket(Connection connection)
        {
            m_Connection = connection;
        }

        /// <summary>
        /// Every history command is sent at once, since this class has no batch mode. A missing or
        /// null result yields default(T), so counts read 0 and configs and lists read null rather
        /// than throwing.
        /// </summary>
        private T Call<T>(string command, params object[] args)
        {
            m_Connection.ResetInactivityWatchdog();
            return m_Connection.DatabaseLink.Request<T>(command, Timeout, args);
        }

        public HistoryConfig GetHistoryConfig() { return Call<HistoryConfig>("GetHistoryConfig"); }
        public ResponseTypes SetHistoryConfig(HistoryConfig config) { return Call<ResponseTypes>("SetHistoryConfig", config); }
        public ResponseTypes SetLanguage(string language) { return Call<ResponseTypes>("SetLanguage", language); }
        public ThresholdStatus GetThresholdStatus() { return Call<ThresholdStatus>("GetThresholdStatus"); }
        /// <summary>
        /// The client flag is sent as the second argument after the event id.
        /// </summary>
        public ResponseTypes SetLastRetrievedID(int eventId, bool client) { return Call<ResponseTypes>("SetLastRetrievedID", eventId, client); }
        /// <summary>
        /// The three counts share the "GetHistoryCount" command and are told apart by the filter
        /// name sent first, "All", "IPC" or "Mandatory"; for example,
        /// GetIPCHistoryEventsSinceEventIDCount(120) sends Args ["IPC",120].
        /// </summary>
        public int GetHistoryEventsSinceEventIDCount(int eventId) { return Call<int>("GetHistoryCount", "All", eventId); }
        public int GetIPCHistoryEventsSinceEventIDCount(int eventId) { return Call<int>("GetHistoryCount", "IPC", eventId); }
        /// <summary>
        /// The mandatory count always sends event id 0.
        /// </summary>
        public int GetMandatoryHistoryEventsCount() { return Call<int>("GetHistoryCount", "Mandatory", 0); }
        /// <summary>
        /// Sends the filter, the last-read event id and the count wanted, so (120, 50) sends Args
        /// ["All",120,50]; the panel's list is deserialized into History objects.
        /// </summary>
        public System.Collections.Generic.List<History> GetNumberOfHistoryEventsSinceEventID(int eventId, int count) { return Call<System.Collections.Generic.List<History>>("GetHistory", "All", eventId, count); }
        public System.Collections.Generic.List<History> GetNumberOfIPCHistoryEventsSinceEventID(int eventId, int count) { return Call<System.Collections.Generic.List<History>>("GetHistory", "IPC", eventId, count); }
        public System.Collections.Generic.List<History> GetNumberOfMandatoryHistoryEventsSinceEventID(int eventId, int count) { return Call<System.Collections.Generic.List<History>>("GetHistory", "Mandatory", eventId, count); }
    }
}
