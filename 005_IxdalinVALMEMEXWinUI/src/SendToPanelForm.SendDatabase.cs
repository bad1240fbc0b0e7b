/*
 * Pushes the locally edited user database of the current panel to the connected panel, then aligns
 * the panel's history log settings. SendDatabase opens and locks the panel user database and has
 * the panel export it as XML. It downloads that export and sorts each record kind into add, modify
 * and remove lists by matching local and panel records on Guid or SIID. It then writes those lists
 * in a fixed order, recording any rejected write in m_DbFailureOccured. Afterwards it either runs
 * the recorded commands on the panel as one uploaded batch file or bumps the panel's timestamp.
 * Finally it saves the new panel timestamp and dirty state in the local database through
 * NHibernate, unlocks, and sends history capacity settings in a separate try block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.MAP.Core;
using Ixdalin.MAP.Communication;
using NHibernate;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using log4net;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using AreaBlockingTimeModel = Ixdalin.VALMEMEX.Domain.AreaBlockingTimeModel;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using KeyswitchDeviceUser = Ixdalin.VALMEMEX.Domain.KeyswitchDeviceUser;
using SmartkeyDevice = Ixdalin.MAP.Communication.Common.SmartkeyDevice;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SendToPanelForm : IxdalinForm
    {
        /// <summary>
        /// Runs the whole send in one call and reports only through AddStatus, UpdateProgress, the
        /// log and message boxes, never through a return value. The first try block handles the
        /// user database. Its catch releases the lock and closes the database on a best-effort
        /// basis. Control then falls through to the history configuration block, unless the
        /// exception was a thread interrupt or abort or the connection had gone, in which case the
        /// method returns at once.
        /// </summary>
        public void SendDatabase()
        {
            // With no connection there is nothing to talk to, so neither the user database nor the
            // history settings are sent and no status line is written.
            if (m_Connection == null)
                return;

            // The progress bar keeps this identifying title through reconciliation and the
            // individual writes. It is switched to the processing title only when a batch file is
            // executed near the end.
            ShowProgressBar(true, Program.ResourceManager.GetString("TitleIdentifyingUserOperations"));

            AddStatus(Program.ResourceManager.GetString("StatusDatabaseSendInProgress"), false);
            // Pumps the Windows message queue so the new status line and the progress bar repaint
            // before the long blocking socket calls begin.
            System.Windows.Forms.Application.DoEvents();

            // Picks the panel's PPP timeout when the SSH port is 8022 and its regular database
            // timeout otherwise; for example 45 seconds becomes 45000. The same value is reused
            // for the BIS user calls, the download, the batch upload and the history socket
            // further down.
            int timeout = (m_Connection.SshPort == 8022 ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000; // times 1000 to convert milliseconds
            // When this override is off, per-record success lines are skipped and only failures
            // and section summaries reach the status list. It also decides whether each removed or
            // added user takes its own extra progress step with a completion message.
            bool showDetailedMessages = Program.ApplicationOverrides.ShowDetailSendMessages;
            // A fresh Guid per send identifies this sender. It is passed as both arguments to
            // LockDatabase and UnlockDatabase and accompanies every record write below, so all
            // writes belong to the lock taken in this call.
            string uniqueSenderId = Guid.NewGuid().ToString();
            // Set once LockDatabase succeeds and cleared just before the normal unlock, so the
            // catch block only unlocks a database this call actually locked and never tries twice.
            bool lockDatabase = false;
            // Becomes true as soon as any write to the panel is attempted, whether or not the
            // panel accepts it. It decides whether the batch or timestamp update runs, whether the
            // user database is closed, and which final status line is shown.
            bool dbDirty = false;
            // Reset at the start of each send so a failure from an earlier send does not carry
            // over. It is consulted at the end to pick the final status and to decide whether the
            // local dirty flag may be cleared.
            m_DbFailureOccured = false;

            try
            {
                // The user database channel is opened before anything is read from it. It is
                // closed again only when dbDirty is set, either on the normal path at the end or
                // in the catch block, so a send that wrote nothing leaves it open.
                m_Connection.OpenUserDatabase("VALMEMEX", timeout); // Lock the database as early as possible
                m_Connection.UserDBSocket.Timeout = timeout;

                // The panel's own last-modified time is compared with the value stored after the
                // last successful send, to tell whether someone changed the panel since then.
                DateTime lastModifiedTimestamp = m_Connection.UserDBSocket.GetLastModifiedTimestamp();

                // Reconciliation runs only when the panel timestamp differs from the stored one or
                // local edits are flagged as dirty. Otherwise the whole block is skipped, dbDirty
                // and m_DbFailureOccured stay false, and the send ends with the no-changes status
                // line.
                if (lastModifiedTimestamp != ValmemexSession.CurrentPanel.LastModifiedUsersTime || ((UserStorage)ValmemexSession.CurrentPanel).UserDatabaseObjectsDirty)
                {
                    // Declared outside the download steps because the same variable is later
                    // reused for the batch file upload.
                    FileReconciliationProtocol protocol = null;

                    // #35084, set the passcode and the user state before continuing and based on the database.
                    SystemUserPasscodeReceivedEventArgs systemUserPasscode = m_Connection.GetSystemUserPasscode(SystemUserTypes.SystemBISUser, timeout);
                    // The BIS system user's passcode is pushed only if the panel answered
                    // successfully and reported a value different from the local one. A null reply
                    // or a failed acknowledgement leaves the panel passcode untouched without any
                    // status line.
                    if (systemUserPasscode != null && systemUserPasscode.AckType == AckTypes.Success && systemUserPasscode.Passcode != ValmemexSession.CurrentPanel.BISPasscode)
                    {
                        // Writes the locally stored BIS passcode; a rejected write is reported in
                        // the status list and recorded as a failure, but the send continues.
                        AckTypes ack = m_Connection.SetSystemUserPasscode(SystemUserTypes.SystemBISUser, ValmemexSession.CurrentPanel.BISPasscode, timeout);
                        if (ack != AckTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUserPasscode"), "Standard", "BIS", ack), false);
                        }
                        else
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedUserPasscode"), "Standard", "BIS"), false);
                        }
                        // dbDirty is set even when the panel rejected the change, so the failure
                        // is still followed by a close of the user database at the end.
                        dbDirty = true;
                    }
                    UserStateTypes state = m_Connection.GetSystemUserState(SystemUserTypes.SystemBISUser, timeout);
                    // The panel's user state is reduced to a flag: only ActiveProgrammingEnabled
                    // counts as enabled, so every other state is treated as disabled when compared
                    // with the local BISProgramming setting.
                    bool programmingEnabled = (state == UserStateTypes.ActiveProgrammingEnabled);
                    if (programmingEnabled != ValmemexSession.CurrentPanel.BISProgramming)
                    {

                        // Writes Active or Inactive according to the local setting; as with the
                        // passcode, a failed acknowledgement only adds a status line and sets
                        // m_DbFailureOccured.
                        AckTypes ack = m_Connection.SetSystemUserState(SystemUserTypes.SystemBISUser, ValmemexSession.CurrentPanel.BISProgramming ? ActiveStateTypes.Active : ActiveStateTypes.Inactive, timeout);
                        if (ack != AckTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUser"), "BIS", ack), false);
                        }
                        else
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedUser"), "BIS"), false);
                        }
                        dbDirty = true;
                    }

                    // RPCLogger.Events is what gets uploaded as the batch file when ExecuteRPCFile
                    // is enabled. Clearing it here keeps entries from earlier sends out of this
                    // send's batch.
                    RPCLogger.Clear();
                    // Logging is reinitialised from the saved settings before the database lock
                    // and the writes that follow.
                    LoggerConfiguration.Initialize(
                        Settings.Default.LoggingFolderPath, 
                        Settings.Default.LogLevelDebug, 
                        Settings.Default.DatabaseLogLevelDebug);

                    // The lock is taken under this call's sender id for both identifiers, with the
                    // ExecuteRPCFile override passed as the third argument.
                    ResponseTypes lockDBResponse = m_Connection.UserDBSocket.LockDatabase(uniqueSenderId, uniqueSenderId, Program.ApplicationOverrides.ExecuteRPCFile);
                    // An invalid-permission reply is reported with its own message, and any other
                    // non-success reply aborts with the generic cannot-lock message. Both
                    // exceptions go to the catch block while lockDatabase is still false, so no
                    // unlock is attempted there.
                    if (lockDBResponse == ResponseTypes.FailedDueToInvalidPermissions)
                    {
                        throw new Exception(Program.ResourceManager.GetString("ManufacturerUserNotAuthorized"));
                    }
                    else if (lockDBResponse != ResponseTypes.Success)
                    {
                        throw new Exception(Program.ResourceManager.GetString("CannotLockUserDatabase"));
                    }
                    lockDatabase = true;

                    // Holds the most recent panel reply. Every write below overwrites it, so any
                    // later check of it only reflects the last call made.
                    ResponseTypes response = ResponseTypes.Success;

                    // #36781, The number of steps required here can vary, so we'll start with a safe buffer number to display.
                    // Basically we want an indication that something is happening here.
                    int currentStep = 0;
                    // The first phase has no known length until the panel reports line counts, so
                    // the bar starts at 0 of 10 and each progress event from the panel widens the
                    // total.
                    int extraSteps = 10;
                    int totalSteps = extraSteps;

                    // The bar starts at step 0 of 10 with the receiving-data text.
                    UpdateProgress(currentStep, totalSteps, Program.ResourceManager.GetString("StatusReceivingUserData"), false);

                    bool freeResourcesRequired = false;
                    Exception exception = null;

                    protocol = new FileReconciliationProtocol(m_Connection);
                    // Because the lambda captures the locals, it always reads the current
                    // extraSteps and writes totalSteps. For example, 200 reported lines during the
                    // download give a total of 210. The handler stays attached after this phase.
                    // Once both values are reset before the write phase, any later progress event
                    // replaces totalSteps with the panel's line count alone.
                    m_Connection.UserDBSocket.RPCProgressReceived += (sender, e) =>
                    {
                        // #36781, Add the extra steps we had set aside for the initial receives & free resources. 
                        totalSteps = e.TotalLines + extraSteps;
                        UpdateProgress(e.CurrentLine, totalSteps, string.Empty, false);
                    };
                    // Errors raised by the protocol are only recorded here. They are rethrown
                    // after Download returns and the protocol is disposed, so they reach the outer
                    // catch.
                    protocol.OnError += (sender, ex) =>
                    {
                        exception = ex;
                    };
                    // Forwards the protocol's own status messages to the status list, ignoring
                    // null event arguments.
                    protocol.OnStatus += new FileReconciliationProtocol.OnStatusHandler((sender, e) =>
                    {
                        if (e != null)
                        {
                            AddStatus(e.Message, false);
                        }
                    });
                    // Runs before the download starts. It asks the panel to write its database as
                    // an XML file into the protocol's remote upload folder and cancels the
                    // download when the export fails or throws. freeResourcesRequired records that
                    // the export was attempted, so the export is released afterwards.
                    protocol.OnBeforeCustomDownload += (sender, e) =>
                    {
                        try
                        {
                            freeResourcesRequired = true;
                            // The remote file name is the configured export name joined to the
                            // upload folder with a forward slash.
                            response = m_Connection.UserDBSocket.ExportAsXMLFile(string.Format("{0}/{1}", protocol.RemoteUploadPath, Program.ApplicationOverrides.ExportAsXMLFileName));
                            if (response != ResponseTypes.Success)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusDatabaseExportFailed"), response), false);
                            }
                            else
                            {
                                AddStatus(Program.ResourceManager.GetString("StatusDatabaseExportSucceeded"), false);
                            }

                            // A non-success export cancels the download, so no stale or partial
                            // file is read.
                            e.Cancel = (response != ResponseTypes.Success);
                        }
                        catch (Exception ex) 
                        {
                            // An exception is stored rather than thrown so the download stops
                            // normally. The error is then rethrown after the protocol has been
                            // disposed.
                            e.Cancel = true;
                            exception = ex;
                        }
                    };

                    // Blocks until the file arrives or the download is cancelled. The protocol is
                    // disposed straight after, before any stored error is acted on.
                    Stream stream = protocol.Download(Program.ApplicationOverrides.ExportAsXMLFileName, timeout);
                    protocol.Dispose();

                    // The export is released with the :FREE: file name whenever the export step
                    // ran, even if it failed. Its reply replaces response, so the non-success
                    // check below tests this release call rather than the export itself.
                    if (freeResourcesRequired)
                    {
                        response = m_Connection.UserDBSocket.ExportAsXMLFile(":FREE:");
                    }

                    // A stored exception takes precedence over a failing reply. Either one aborts
                    // the send before anything is written to the panel, with the lock still held
                    // for the catch block to release.
                    if (exception != null)
                    {
                        throw exception;
                    }
                    else if (response != ResponseTypes.Success)
                    {
                        throw new Exception(Program.ResourceManager.GetString("StatusDatabaseExportFailed"));
                    }

                    // The downloaded XML becomes the panel-side snapshot that every comparison
                    // below works against. Nothing on the panel changes until the write phase.
                    PanelUserDatabase panelUserDatabase = PanelUserDatabase.Deserialize(stream);

                    // The matching pattern used for most record kinds below: the removals list
                    // starts as a copy of everything on the panel, and each local item is looked
                    // up by Guid. A local item not found goes to adds; a found one is paired into
                    // the modify lists and taken out of removals. Whatever is left in removals
                    // exists only on the panel and is deleted later. Example: panel users A and B
                    // with local users B and C give adds [C], one pair for B and removals [A].
                    List<PanelUser> panelUserAdds = new List<PanelUser>();
                    List<PanelUser> panelUserRemovals = new List<PanelUser>(panelUserDatabase.PanelUserList);
                    // For users, panelUserModifies holds the local copy and panelUserChanges the
                    // panel copy at the same index. Several later loops rely on both lists growing
                    // together.
                    List<PanelUser> panelUserModifies = new List<PanelUser>();
                    List<PanelUser> panelUserChanges = new List<PanelUser>();

                    // Passcodes are matched only for users present on both sides. passcodeModifies
                    // and passcodePreModifies are parallel: index n holds the local and the panel
                    // passcode with the same Guid.
                    List<Password> passcodeAdds = new List<Password>();
                    List<Password> passcodeRemovals = new List<Password>();
                    List<Password> passcodePreModifies = new List<Password>();
                    List<Password> passcodeModifies = new List<Password>();

                    // The Adds lists here collect the panel's current assignment that has to be
                    // taken off the user. The Modifies lists collect the local assignment that has
                    // to be put on. The write phase deletes from the first kind and assigns from
                    // the second.
                    List<UserAccessProfile> accessProfileAdds = new List<UserAccessProfile>();
                    List<UserAccessProfile> accessProfileModifies = new List<UserAccessProfile>();
                    List<UserSmartkeyPermission> smartkeyPermissionAdds = new List<UserSmartkeyPermission>();
                    List<UserSmartkeyPermission> smartkeyPermissionModifies = new List<UserSmartkeyPermission>();

                    // Blocklock user-area rows are sorted per user into rows to add and panel rows
                    // to delete; rows present on both sides need no write.
                    List<BlockLockUserData> areaBlocklockAdds = new List<BlockLockUserData>();
                    List<BlockLockUserData> areaBlockLockRemovals = new List<BlockLockUserData>();

                    // Panel blocklock user-area rows are converted once into the same
                    // BlockLockUserData shape that local users produce, so both sides can be
                    // compared by UserGuid and AreaSiid.
                    List<BlockLockUserData> valmemexBlocklocks = new List<BlockLockUserData>();
                    foreach (BlocklockUserArea areaBlocklock in panelUserDatabase.BlocklockUserAreaList)
                    {
                        valmemexBlocklocks.Add(PanelHelper.CreateBlocklockUserData(areaBlocklock));
                    }

                    // Local users are matched to panel users by Guid. Users that exist only
                    // locally are added later with all their dependents, so the passcode, profile
                    // and blocklock matching below runs only for users found on both sides.
                    foreach (PanelUser localUser in ValmemexSession.CurrentPanel.PanelUserListPP)
                    {
                        PanelUser panelUser = panelUserRemovals.Find(u => u.Guid == localUser.Guid);

                        if (panelUser == null)
                        {
                            panelUserAdds.Add(localUser);
                        }
                        else
                        {
                            // Users have to added first when the user doesn't exist on the Panel or modifies when the user exists on the Panel.
                            panelUserModifies.Add(localUser);
                            panelUserChanges.Add(panelUser);
                            panelUserRemovals.Remove(panelUser);

                            // User passcode checking for modifications
                            List<Password> oldPasscodes = PanelHelper.CreateUserPasscodes(panelUser);
                            // Both sides' passcodes are built through the same helper so they can
                            // be matched by Guid.
                            List<Password> newPasscodes = PanelHelper.CreateUserPasscodes(localUser);
                            // A local passcode with no panel Guid match is new; a matched one is
                            // paired with its panel copy and taken out of oldPasscodes, so the
                            // list ends up holding only panel-only passcodes.
                            foreach (Password passcode in newPasscodes)
                            {
                                Password oldPasscode = oldPasscodes.Find(p => p.Guid == passcode.Guid);
                                if (oldPasscode == null)
                                {
                                    passcodeAdds.Add(passcode);
                                }
                                else
                                {
                                    passcodeModifies.Add(passcode);
                                    passcodePreModifies.Add(oldPasscode);
                                    oldPasscodes.Remove(oldPasscode);
                                }
                            }
                            // Leftover panel passcodes are deleted, except the two duress types.
                            // Those are never removed by this send, even when no local passcode
                            // matches them.
                            foreach (Password passcode in oldPasscodes)
                            {
                                if (passcode.PasscodeType != PasscodeTypes.DuressNotifyOnlyPasscode &&
                                    passcode.PasscodeType != PasscodeTypes.DuressSilentPasscode)
                                {
                                    passcodeRemovals.Add(passcode);
                                }
                            }

                            // Users access profile checking for modifications/additions
                            bool alreadyProcessedAccessProfileAssignments = false;
                            // Decides the fate of the user's access profile assignment when the
                            // panel user has one. For a local user of account type User, it is
                            // left alone only when its DRUID equals the fixed value checked below.
                            // For other users it is left alone when both sides carry the same
                            // profile Guid. In every other case the panel assignment is queued for
                            // removal, and the local assignment is queued to be assigned.
                            if (panelUser.CurrentAccessProfile != null)
                            {
                                bool sendAccessProfile = true;

                                // Only Blocklock User's have can have their CurrentAccessProfile field sent. Since they don't exist in the VALMEMEX (At this time) #20161
                                if (localUser.AccountType == UserAccountTypes.User)
                                {
                                    // Matching this fixed DRUID marks the assignment as settled,
                                    // so it is neither removed from the panel nor replaced by the
                                    // local assignment.
                                    if (panelUser.CurrentAccessProfile.DRUID == "MAPINITIALDB030000005w")
                                    {
                                        // Prevent the System_Blocklock_User AP from making it's way to the Panel (It exists on every panel once)
                                        alreadyProcessedAccessProfileAssignments = true;
                                        sendAccessProfile = false;
                                    }
                                }
                                else if (localUser.CurrentAccessProfile != null)
                                {
                                    // Same profile Guid on both sides means the assignment is
                                    // already correct, so nothing is queued for this user's access
                                    // profile.
                                    if (panelUser.CurrentAccessProfile.Guid == localUser.CurrentAccessProfile.Guid)
                                    {
                                        alreadyProcessedAccessProfileAssignments = true;
                                        sendAccessProfile = false;
                                    }
                                }

                                if (sendAccessProfile)
                                {
                                    // CreateUserAccessProfile may return null, in which case
                                    // nothing is queued for removal.
                                    UserAccessProfile userAccessProfile = PanelHelper.CreateUserAccessProfile(panelUser);
                                    if (userAccessProfile != null)
                                        accessProfileAdds.Add(userAccessProfile);
                                }
                            }
                            else
                            {
                                // Legacy Blocklocks have no current access profile on the panel side, so they cannot be compared here.
                                if(alreadyProcessedAccessProfileAssignments == false && (panelUser.AccountType == UserAccountTypes.User && panelUser.GetCurrentAccessProfileName() == "Blocklock"))
                                {
                                    alreadyProcessedAccessProfileAssignments = true; // Database has to be modified for Blocklock users to synchronize on ID+AP+Port+Zone uniqueness to avoid duplicate key constraints
                                }
                            }

                            // Queues the local assignment for every user whose assignment was not
                            // settled above. It is sent from the modified-user loop. When the
                            // profile differs, the old panel assignment is removed only later,
                            // near the end of the send.
                            if (alreadyProcessedAccessProfileAssignments == false)
                            {
                                UserAccessProfile userAccessProfile = PanelHelper.CreateUserAccessProfile(localUser);
                                if (userAccessProfile != null)
                                    accessProfileModifies.Add(userAccessProfile);
                            }

                            // Users smartkey profile checking for modifications/additions
                            alreadyProcessedAccessProfileAssignments = false;
                            // The settled flag is reused for smartkey profiles and was reset just
                            // above, so a settled access profile does not suppress this step. When
                            // the panel user's smartkey profile differs from the local one, or the
                            // local user has none, the panel assignment is queued for deletion.
                            // That deletion happens early in the write phase, before any new
                            // assignment is made.
                            if (panelUser.CurrentSmartkeyProfile != null)
                            {
                                bool sendSmartkey = true;

                                if (localUser.CurrentSmartkeyProfile != null && panelUser.CurrentSmartkeyProfile.Guid == localUser.CurrentSmartkeyProfile.Guid)
                                {
                                    alreadyProcessedAccessProfileAssignments = true;
                                    sendSmartkey = false;
                                }

                                if (sendSmartkey)
                                {
                                    UserSmartkeyPermission permission = PanelHelper.CreateUserSmartkeyPermission(panelUser);
                                    if (permission != null)
                                        smartkeyPermissionAdds.Add(permission);
                                }
                            }

                            // Queues the local smartkey permission whenever the two sides did not
                            // share a profile, including when the panel user had none; a null
                            // result from the helper queues nothing.
                            if (alreadyProcessedAccessProfileAssignments == false)
                            {
                                UserSmartkeyPermission permission = PanelHelper.CreateUserSmartkeyPermission(localUser);
                                if (permission != null)
                                    smartkeyPermissionModifies.Add(permission);
                            }

                            // Takes the panel's blocklock rows for this user. Rows matched by area
                            // are dropped from this local copy, and whatever remains is removed.
                            // Example: the panel holds this user in areas 1 and 2 and the local
                            // user is in area 2. Area 2 stays, area 1 goes to removal and nothing
                            // is added.
                            List<BlockLockUserData> areaBlocklocks = valmemexBlocklocks.FindAll(blud => blud.UserGuid == localUser.Guid);
                            // CreateBlocklockUserData yields at most one row per local user. A
                            // null result skips the matching, so every panel row for this user is
                            // removed.
                            BlockLockUserData valmemexBlocklock = PanelHelper.CreateBlocklockUserData(localUser);
                            if (valmemexBlocklock != null)
                            {
                                BlockLockUserData blocklockData = areaBlocklocks.Find(blocklock => blocklock.AreaSiid == valmemexBlocklock.AreaSiid);
                                if(blocklockData == null)
                                {
                                    // Skips queuing when an identical user and area pair is
                                    // already waiting to be added.
                                    if (!areaBlocklockAdds.Exists(b => b.AreaSiid == valmemexBlocklock.AreaSiid && b.UserGuid == valmemexBlocklock.UserGuid))
                                    {
                                        // #67440, do not send existing records
                                        areaBlocklockAdds.Add(valmemexBlocklock);
                                    }
                                }
                                else
                                {
                                    // #67440, Remove what exists
                                    areaBlocklocks.Remove(blocklockData);
                                }
                            }

                            // Synchronizing to be based on ID+AP+PORT+ZONE instead of ID+AP
                            areaBlockLockRemovals.AddRange(areaBlocklocks);
                        }
                    }
                    // Each matching section advances the bar by one step, within a total that the
                    // panel's progress events may have widened.
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // For access profiles the roles of the pair lists are swapped compared with
                    // users: apModifies holds the panel copy and apChanges the local copy at the
                    // same index. The write and deletion loops read them in that order.
                    List<AccessProfile> apAdds = new List<AccessProfile>();
                    List<AccessProfile> apRemovals = new List<AccessProfile>(panelUserDatabase.AccessProfileList);
                    List<AccessProfile> apModifies = new List<AccessProfile>();
                    List<AccessProfile> apChanges = new List<AccessProfile>();

                    // Area time model to access profile assignments start as every assignment
                    // found on the panel. A local assignment with the same profile and area time
                    // model Guid pair is dropped from removals, and matched assignments are
                    // neither written nor removed.
                    List<AreaTimeModelAP> assignmentAdds = new List<AreaTimeModelAP>();
                    List<AreaTimeModelAP> assignmentRemovals = new List<AreaTimeModelAP>();
                    foreach (AccessProfile accessProfile in panelUserDatabase.AccessProfileList)
                    {
                        assignmentRemovals.AddRange(PanelHelper.CreateAreaTimeModelToAccessProfileAssignments(accessProfile));
                    }
                    foreach (AccessProfile localAccessProfile in ValmemexSession.CurrentPanel.AccessProfileListPP)
                    {
                        AccessProfile accessProfile = apRemovals.Find(ap => ap.Guid == localAccessProfile.Guid);
                        if (accessProfile == null)
                        {
                            apAdds.Add(localAccessProfile);
                        }
                        else
                        {
                            apModifies.Add(accessProfile);
                            apChanges.Add(localAccessProfile);
                            apRemovals.Remove(accessProfile);
                        }
                        List<AreaTimeModelAP> accessAssignments = PanelHelper.CreateAreaTimeModelToAccessProfileAssignments(localAccessProfile);
                        foreach (AreaTimeModelAP assignment in accessAssignments)
                        {
                            AreaTimeModelAP temp = assignmentRemovals.Find(a => a.AccessProfileGuid == assignment.AccessProfileGuid && a.AreaTimeModelGuid == assignment.AreaTimeModelGuid);
                            if (temp == null)
                            {
                                assignmentAdds.Add(assignment);
                            }
                            else
                            {
                                assignmentRemovals.Remove(temp);
                            }
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Areas are compared by SIID instead of Guid. Panel areas are converted to the
                    // communication type so their AreaSiid can be compared with the local SIID
                    // after GetSiidForDatabase maps it into database form.
                    List<Ixdalin.VALMEMEX.Domain.Area> areaAdds = new List<Ixdalin.VALMEMEX.Domain.Area>();
                    List<Ixdalin.MAP.Communication.Common.Area> areaRemovals = new List<Ixdalin.MAP.Communication.Common.Area>();
                    foreach (Ixdalin.VALMEMEX.Domain.DatabaseObject areaObject in panelUserDatabase.AreaList)
                    {
                        areaRemovals.Add(PanelHelper.CreateArea(areaObject));
                    }
                    foreach (Ixdalin.VALMEMEX.Domain.Area area in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        Ixdalin.MAP.Communication.Common.Area temp = areaRemovals.Find(a => a.AreaSiid == ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID));

                        // Areas have no modify step: a local area already present is left as is. A
                        // new one is added, and a panel area with no local counterpart is deleted
                        // near the very end.
                        if (temp == null)
                        {
                            areaAdds.Add(area);
                        }
                        else
                        {
                            areaRemovals.Remove(temp);
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Panel smartkey devices are converted up front; any that no qualifying local
                    // smartkey claims are deleted in the removal phase.
                    List<SmartkeyDevice> smartkeydeviceModifies = new List<SmartkeyDevice>();
                    List<SmartkeyDevice> smartkeydeviceRemovals = new List<SmartkeyDevice>();
                    foreach (DatabaseSmartkeyDevice smartkeyobject in panelUserDatabase.SmartkeyDeviceList)
                    {
                        smartkeydeviceRemovals.Add(PanelHelper.CreateSmartkeyDevice(smartkeyobject));
                    }
                    List<Smartkey> smartkeyAdds = new List<Smartkey>();
                    List<Smartkey> smartkeyModifies = new List<Smartkey>();
                    // Only connected smartkeys that are SE1x0Smartkey instances with both a local
                    // area and an arming device take part. Others are neither added nor able to
                    // keep a panel device from being removed.
                    foreach (Smartkey smartkey in ValmemexSession.CurrentPanel.GetConnectedSmartkeyList())
                    {
                        // Since localarea is initilaized in the device after it has been added to the area we will check
                        // for the existence of local area to get hold of smrtkey devices available in the area.
                        // We must also check to ensure the AdBus smartkey device is an SE1x0Smartkey as well as it's instance
                        // of ISmartkey.
                        if (smartkey.LocalArea != null && smartkey is SE1x0Smartkey && smartkey.ArmingDevice != null)
                        {
                            // The panel device is matched on the Guid of the smartkey's arming
                            // device, not on the smartkey's own identity.
                            SmartkeyDevice temp = smartkeydeviceRemovals.Find(sd => sd.Guid == smartkey.ArmingDevice.Guid);
                            if (temp == null)
                            {
                                smartkeyAdds.Add(smartkey);
                            }
                            else
                            {
                                // smartkeyModifies holds the local smartkey and
                                // smartkeydeviceModifies the panel device at the same index, for
                                // the comparison loop later.
                                smartkeyModifies.Add(smartkey);
                                smartkeydeviceModifies.Add(temp);
                                smartkeydeviceRemovals.Remove(temp);
                            }
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    List<SmartkeyProfile> spAdds = new List<SmartkeyProfile>();
                    List<SmartkeyProfile> spRemovals = new List<SmartkeyProfile>(panelUserDatabase.SmartkeyProfileList);
                    List<SmartkeyProfile> spModifies = new List<SmartkeyProfile>();
                    List<SmartkeyProfile> spChanges = new List<SmartkeyProfile>();

                    // Smartkey time groups are derived from smartkey profiles, and several
                    // profiles can produce the same group, so they are de-duplicated by Guid.
                    // panelSkTimeGroups keeps the full panel set for later comparison, while
                    // skTimeGroupRemovals shrinks as local profiles claim groups.
                    List<SKUserPermissionArea> colspAdds = new List<SKUserPermissionArea>();
                    List<SKUserPermissionArea> colspRemovals = new List<SKUserPermissionArea>();

                    List<SmartkeyTimeGroup> panelSkTimeGroups = new List<SmartkeyTimeGroup>();
                    List<SmartkeyTimeGroup> skTimeGroupRemovals = new List<SmartkeyTimeGroup>();
                    List<SmartkeyTimeGroup> skTimeGroupAdds = new List<SmartkeyTimeGroup>();
                    List<SmartkeyTimeGroup> skTimeGroupModifies = new List<SmartkeyTimeGroup>();
                    // Collects the panel's area assignments for all smartkey profiles and one copy
                    // of each distinct time group.
                    foreach (SmartkeyProfile sspf in panelUserDatabase.SmartkeyProfileList)
                    {
                        colspRemovals.AddRange(PanelHelper.CreateAreaToSmartkeyProfileAssignments(sspf));
                        SmartkeyTimeGroup smartkeyTimeGroup = PanelHelper.CreateSmartkeyTimeGroup(sspf);

                        if (panelSkTimeGroups.Exists(stg => stg.Guid == smartkeyTimeGroup.Guid) == false)
                        {
                            panelSkTimeGroups.Add(smartkeyTimeGroup);
                            skTimeGroupRemovals.Add(smartkeyTimeGroup);
                        }  
                    }

                    // spModifies holds the panel profile and spChanges the local one, the same
                    // swapped order as for access profiles.
                    foreach (SmartkeyProfile localsmartkeyPermission in ValmemexSession.CurrentPanel.SmartkeyProfileListPP)
                    {
                        SmartkeyProfile smartkeyPermission = spRemovals.Find(profile => profile.Guid == localsmartkeyPermission.Guid);
                        if (smartkeyPermission == null)
                        {
                            spAdds.Add(localsmartkeyPermission);
                        }
                        else
                        {
                            spModifies.Add(smartkeyPermission);
                            spChanges.Add(localsmartkeyPermission);
                            spRemovals.Remove(smartkeyPermission);
                        }
                        List<SKUserPermissionArea> colspAssignments = PanelHelper.CreateAreaToSmartkeyProfileAssignments(localsmartkeyPermission);
                        // #34238, Prevent INSERT DUPLICATE KEY due to overlaping data as compared later
                        foreach (SKUserPermissionArea colspAssignment in colspAssignments)
                        {
                            // Area assignments are keyed by profile Guid and area SIID. A matched
                            // pair stays on the panel untouched, which keeps the later additions
                            // from inserting a row that already exists.
                            SKUserPermissionArea removalBucket = colspRemovals.Find(supa => supa.SmartkeyUserPermissionGuid == colspAssignment.SmartkeyUserPermissionGuid && supa.AreaSiid == colspAssignment.AreaSiid);
                            if (removalBucket == null)
                            {
                                colspAdds.Add(colspAssignment);
                            }
                            else
                            {
                                colspRemovals.Remove(removalBucket);
                            }
                        }
                        // Example: two local profiles share a time group that is on the panel. The
                        // first queues it for modify and takes it out of removals. The second
                        // finds it already queued, and its Remove finds nothing, so the group is
                        // sent once.
                        SmartkeyTimeGroup smartkeyTimeGroup = PanelHelper.CreateSmartkeyTimeGroup(localsmartkeyPermission);
                        SmartkeyTimeGroup skTimeGroupData = panelSkTimeGroups.Find(stg => stg.Guid == smartkeyTimeGroup.Guid);

                        // A group absent from the panel is queued for adding once, however many
                        // local profiles refer to it.
                        if (skTimeGroupData == null)
                        {
                            if (skTimeGroupAdds.Exists(stg => stg.Guid == smartkeyTimeGroup.Guid) == false)
                            {
                                skTimeGroupAdds.Add(smartkeyTimeGroup);
                            }
                        }
                        else
                        {
                            if(skTimeGroupModifies.Exists(stg => stg.Guid == smartkeyTimeGroup.Guid) == false)
                            {
                                skTimeGroupModifies.Add(smartkeyTimeGroup);
                            }
                            skTimeGroupRemovals.Remove(skTimeGroupData);
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Operation sets follow the user order: aosModifies holds the local set and
                    // aosChanges the panel set at the same index.
                    List<OperationSet> aosAdds = new List<OperationSet>();
                    List<OperationSet> aosRemovals = new List<OperationSet>(panelUserDatabase.OperationSetList);
                    List<OperationSet> aosModifies = new List<OperationSet>();
                    List<OperationSet> aosChanges = new List<OperationSet>();
                    foreach (OperationSet localos in ValmemexSession.CurrentPanel.OperationSetListPP)
                    {
                        OperationSet os = aosRemovals.Find(profile => profile.Guid == localos.Guid);
                        if (os == null)
                        {
                            aosAdds.Add(localos);
                        }
                        else
                        {
                            aosModifies.Add(localos);
                            aosChanges.Add(os);
                            aosRemovals.Remove(os);
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    List<DayModel> modelAdds = new List<DayModel>();
                    List<DayModel> modelRemovals = new List<DayModel>(panelUserDatabase.DayModelList);
                    List<DayModel> modelModifies = new List<DayModel>();
                    List<DayModel> modelChanges = new List<DayModel>();
                    // Day models also follow the user order: modelModifies is local and
                    // modelChanges is the panel copy.
                    foreach (DayModel localdaymodel in ValmemexSession.CurrentPanel.DayModelListPP)
                    {
                        DayModel dayModel = modelRemovals.Find(dm => dm.Guid == localdaymodel.Guid);
                        if (dayModel == null)
                        {
                            modelAdds.Add(localdaymodel);
                        }
                        else
                        {
                            modelModifies.Add(localdaymodel);
                            modelChanges.Add(dayModel);
                            modelRemovals.Remove(dayModel);
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    List<TimeModel> tmAdds = new List<TimeModel>();
                    List<TimeModel> tmRemovals = new List<TimeModel>(panelUserDatabase.TimeModelList);
                    List<TimeModel> tmModifies = new List<TimeModel>();
                    List<TimeModel> tmChanges = new List<TimeModel>();
                    // Day-to-time-model assignments are keyed by time model Guid and day number
                    // only. A day whose day model changed is therefore a modify, not a remove plus
                    // an add. tmToDayModelAssignmentModifies (local) and
                    // tmToDayModelAssignmentPreModifies (panel) are parallel.
                    List<DayToTimeModel> tmToDayModelAssignmentPreModifies = new List<DayToTimeModel>();
                    List<DayToTimeModel> tmToDayModelAssignmentAdds = new List<DayToTimeModel>();
                    List<DayToTimeModel> tmToDayModelAssignmentRemovals = new List<DayToTimeModel>();
                    foreach (TimeModel timeModel in panelUserDatabase.TimeModelList)
                    {
                        tmToDayModelAssignmentRemovals.AddRange(PanelHelper.CreateDayToTimeModelAssignments(timeModel));
                    }

                    // Time models pair as tmModifies (local) and tmChanges (panel).
                    List<DayToTimeModel> tmToDayModelAssignmentModifies = new List<DayToTimeModel>();
                    foreach (TimeModel localtimemodel in ValmemexSession.CurrentPanel.TimeModelListPP)
                    {
                        TimeModel timeModel = tmRemovals.Find(tm => tm.Guid == localtimemodel.Guid);
                        if (timeModel == null)
                        {
                            tmAdds.Add(localtimemodel);
                        }
                        else
                        {
                            tmModifies.Add(localtimemodel);
                            tmChanges.Add(timeModel);
                            tmRemovals.Remove(timeModel);
                        }

                        List<DayToTimeModel> timeModelAssignments = PanelHelper.CreateDayToTimeModelAssignments(localtimemodel);
                        foreach (DayToTimeModel assignment in timeModelAssignments)
                        {
                            // Example: the panel maps day 3 of time model T to day model X, and
                            // the local side maps day 3 of T to Y. They match here and go to the
                            // modify pair, and the later comparison decides whether anything is
                            // sent.
                            DayToTimeModel temp = tmToDayModelAssignmentRemovals.Find( dtm => dtm.TimeModelGuid == assignment.TimeModelGuid && dtm.DayNumber == assignment.DayNumber);
                            if (temp == null)
                            {
                                tmToDayModelAssignmentAdds.Add(assignment);
                            }
                            else
                            {
                                tmToDayModelAssignmentModifies.Add(assignment);
                                tmToDayModelAssignmentPreModifies.Add(temp);
                                tmToDayModelAssignmentRemovals.Remove(temp);
                            }
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Holidays pair as holidayModifies (local) and holidayChanges (panel). Their
                    // time model assignments are keyed by both Guids, and matched assignments are
                    // simply kept.
                    List<Holiday> holidayAdds = new List<Holiday>();
                    List<Holiday> holidayRemovals = new List<Holiday>(panelUserDatabase.HolidayList);
                    List<Holiday> holidayModifies = new List<Holiday>();
                    List<Holiday> holidayChanges = new List<Holiday>();
                    List<HolidayTimeModel> holidayTimeModelRemoveAssignments = new List<HolidayTimeModel>();
                    foreach (Holiday holiday in panelUserDatabase.HolidayList)
                    {
                        holidayTimeModelRemoveAssignments.AddRange(PanelHelper.CreateHolidayToTimeModelAssignments(holiday));
                    }
                    List<HolidayTimeModel> holidayTimeModelAdds = new List<HolidayTimeModel>();
                    foreach (Holiday localholiday in ValmemexSession.CurrentPanel.HolidayListPP)
                    {
                        Holiday holiday = holidayRemovals.Find(h => h.Guid == localholiday.Guid);
                        if (holiday == null)
                        {
                            holidayAdds.Add(localholiday);
                        }
                        else
                        {
                            holidayModifies.Add(localholiday);
                            holidayChanges.Add(holiday);
                            holidayRemovals.Remove(holiday);
                        }

                        List<HolidayTimeModel> holidays = PanelHelper.CreateHolidayToTimeModelAssignments(localholiday);
                        foreach (HolidayTimeModel holidayTimeModelAssignment in holidays)
                        {
                            // Matching holiday and time model Guids means the panel already has
                            // this assignment, so it is dropped from removals and not resent.
                            HolidayTimeModel temp = holidayTimeModelRemoveAssignments.Find(htm => htm.HolidayGuid == holidayTimeModelAssignment.HolidayGuid && htm.TimeModelGuid == holidayTimeModelAssignment.TimeModelGuid);
                            if (temp == null)
                            {
                                holidayTimeModelAdds.Add(holidayTimeModelAssignment);
                            }
                            else
                            {
                                holidayTimeModelRemoveAssignments.Remove(temp);
                            }
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Area time models pair as atmModifies (local) and atmChanges (panel). Their
                    // area assignments are keyed by area time model Guid and area SIID.
                    List<AreaTimeModel> atmAdds = new List<AreaTimeModel>();
                    List<AreaTimeModel> atmRemovals = new List<AreaTimeModel>(panelUserDatabase.AreaTimeModelList);
                    List<AreaTimeModel> atmModifies = new List<AreaTimeModel>();
                    List<AreaTimeModel> atmChanges = new List<AreaTimeModel>();
                    List<AreaTimeModelArea> areaToAreaTimeModelAssignmentAdds = new List<AreaTimeModelArea>();
                    List<AreaTimeModelArea> areaToAreaTimeModelAssignmentRemovals = new List<AreaTimeModelArea>();
                    foreach (AreaTimeModel atm in panelUserDatabase.AreaTimeModelList)
                    {
                        areaToAreaTimeModelAssignmentRemovals.AddRange(PanelHelper.CreateAreaToAreaTimeModelAssignments(atm));
                    }
                    foreach (AreaTimeModel localatm in ValmemexSession.CurrentPanel.AreaTimeModelListPP)
                    {
                        AreaTimeModel areaTimeModel = atmRemovals.Find(atm => atm.Guid == localatm.Guid);
                        if (areaTimeModel == null)
                        {
                            atmAdds.Add(localatm);
                        }
                        else
                        {
                            atmModifies.Add(localatm);
                            atmChanges.Add(areaTimeModel);
                            atmRemovals.Remove(areaTimeModel);
                        }

                        List<AreaTimeModelArea> assignments = PanelHelper.CreateAreaToAreaTimeModelAssignments(localatm);
                        foreach (AreaTimeModelArea areaToAreaTimeModelAssignment in assignments)
                        {
                            // A local area assignment already on the panel is kept as is; only
                            // unmatched ones are added and only unclaimed panel ones are deleted.
                            AreaTimeModelArea temp = areaToAreaTimeModelAssignmentRemovals.Find(atma => atma.AreaTimeModelGuid == areaToAreaTimeModelAssignment.AreaTimeModelGuid && atma.AreaSiid == areaToAreaTimeModelAssignment.AreaSiid);
                            if (temp == null)
                            {
                                areaToAreaTimeModelAssignmentAdds.Add(areaToAreaTimeModelAssignment);
                            }
                            else
                            {
                                areaToAreaTimeModelAssignmentRemovals.Remove(temp);
                            }
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    #region Keyswitch additions and modifications (Combined)
                    
                    List<KeyswitchDeviceUser> keyswitchUserModify = new List<KeyswitchDeviceUser>();
                    List<KeyswitchDeviceUser> keyswitchUserRemover = new List<KeyswitchDeviceUser>();
                    List<KeyswitchDeviceUser> keyswitchUserAdd = new List<KeyswitchDeviceUser>();
                    List<KeyswitchDeviceUser> keyswitchUserChanges = new List<KeyswitchDeviceUser>();

                    // Keyswitch users are matched only when the panel firmware meets the threshold
                    // in this condition and the session is connected. Otherwise all four lists
                    // stay empty and the write phase does nothing for them. Matching is by
                    // keyswitch SIID; keyswitchUserModify holds the panel record and
                    // keyswitchUserChanges the local one.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_5 && ValmemexSession.Connected == true)
                    {
                        // The removal list here is the snapshot's own list, and matched entries
                        // are taken out of it as they are claimed.
                        keyswitchUserRemover = panelUserDatabase.KeyswitchDeviceUserList;

                        foreach (KeyswitchDeviceUser keyswitcherUser in ValmemexSession.CurrentPanel.GetKeyswitchdeviceUserList())
                        {
                            // get the equalent keyswitch id
                            KeyswitchDeviceUser ksdUser = keyswitchUserRemover.Find(ks => ks.KeyswitchSIID == keyswitcherUser.KeyswitchSIID);

                            if (ksdUser == null)
                            {
                                keyswitchUserAdd.Add(keyswitcherUser);
                            }
                            else
                            {
                                keyswitchUserModify.Add(ksdUser);
                                keyswitchUserChanges.Add(keyswitcherUser);

                                keyswitchUserRemover.Remove(ksdUser);
                            }
                        }
                    }

                    #endregion

                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    #region Area Blocking Time Model additions and modifications (Combined)
                    List<AreaBlockingTimeModel> abtmModify = new List<AreaBlockingTimeModel>();
                    List<AreaBlockingTimeModel> abtmRemover = new List<AreaBlockingTimeModel>();
                    List<AreaBlockingTimeModel> abtmAdds = new List<AreaBlockingTimeModel>();
                    List<AreaBlockingTimeModel> abtmChanges = new List<AreaBlockingTimeModel>();

                    // Area blocking time models use the same firmware and connection condition and
                    // are matched by area SIID. abtmModify holds the panel record and abtmChanges
                    // the local one.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_3_5 && ValmemexSession.Connected == true)
                    {
                        abtmRemover = panelUserDatabase.AreaBlockingTimeModelList;

                        foreach (AreaBlockingTimeModel area in ValmemexSession.CurrentPanel.GetAreaBlockingTimeModelList())
                        {
                            AreaBlockingTimeModel abt = abtmRemover.Find(abt1 => abt1.AreaSIID == area.AreaSIID);

                            if (abt == null)
                            {
                                abtmAdds.Add(area);    
                            }
                            else
                            {
                                abtmModify.Add(abt);
                                abtmChanges.Add(area);
                                
                                abtmRemover.Remove(abt);
                            }
                        }
                    }
                    #endregion

                    // Last step of the matching phase; the text tells the user that panel data has
                    // been received and compared.
                    UpdateProgress(++currentStep, totalSteps, Program.ResourceManager.GetString("StatusDoneReceivingUserData"), false);

                    // Starts a fresh count for the write phase. The total is a fixed base of 43
                    // plus one step per removed user, seven per added user and six per modified
                    // user. For example, 2 removed, 3 added and 4 modified users give 43 + 2 + 21
                    // + 24 = 90. extraSteps is zeroed so a late progress event no longer pads the
                    // total.
                    currentStep = 0;
                    extraSteps = 0;
                    totalSteps = 43
                               + panelUserRemovals.Count
                               + panelUserAdds.Count * 7
                               + panelUserModifies.Count * 6;

                    // Each flag covers one record kind and action and only decides whether that
                    // section's completion message appears in the progress text. None of them
                    // stops or skips a write.
                    bool areasAdded = false;
                    bool areasDeleted = false;
                    bool operationSetsAdded = false;
                    bool operationSetsModified = false;
                    bool operationSetsDeleted = false;
                    bool keyswitchesAdded = false;
                    bool keyswitchesModified = false;
                    bool keyswitchesDeleted = false;
                    bool blockingTimeModelsAdded = false;
                    bool blockingTimeModelsModified = false;
                    bool blockingTimeModelsDeleted = false;
                    bool dayModelsAdded = false;
                    bool dayModelsModified = false;
                    bool dayModelsDeleted = false;
                    bool timeModelsAdded = false;
                    bool timeModelsModified = false;
                    bool timeModelsDeleted = false;
                    bool holidaysAdded = false;
                    bool holidaysModified = false;
                    bool holidaysDeleted = false;
                    bool areaTimeModelsAdded = false;
                    bool areaTimeModelsModified = false;
                    bool areaTimeModelsDeleted = false;
                    bool accessProfilesAdded = false;
                    bool accessProfilesModified = false;
                    bool accessProfilesDeleted = false;
                    bool skTimeGroupsAdded = false;
                    bool skTimeGroupsModified = false;
                    bool skTimeGroupsDeleted = false;
                    bool smartkeyDevicesAdded = false;
                    bool smartkeyDevicesModified = false;
                    bool smartkeyDevicesDeleted = false;
                    bool smartkeyProfilesAdded = false;
                    bool smartkeyProfilesModified = false;
                    bool smartkeyProfilesDeleted = false;
                    bool usersAdded = false;
                    bool usersDeleted = false;
                    bool usersModified = false;

                    // With the override on, writes are issued in batch mode and later run on the
                    // panel from the uploaded command file. The mode is switched off again after
                    // the configuration parameters below.
                    m_Connection.UserDBSocket.BatchMode = Program.ApplicationOverrides.ExecuteRPCFile;
                    // The write phase begins with user deletions. Every loop in this phase follows
                    // one rule: a failed reply sets m_DbFailureOccured and adds a status line, but
                    // the loop carries on. dbDirty is set regardless of the reply.
                    foreach (PanelUser localUser in panelUserRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteUserData(localUser.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteUser"), localUser.UserLoginIdString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedUser"), localUser.UserLoginIdString), false);
                        }

                        // A removed user only takes its own progress step, and its completion
                        // text, when detailed messages are enabled.
                        if (showDetailedMessages)
                        {
                            // Notice the difference in the detailed messages below when a BL user is removed...
                            if (localUser.UserType == Ixdalin.MAP.Core.UserTypes.BlockUser)
                            {
                                UpdateProgress(++currentStep, totalSteps, Program.ResourceManager.GetString("StatusCompletedBlocklockUserDeletion"), false);
                            }
                            else
                            {
                                UpdateProgress(++currentStep, totalSteps, String.Format(Program.ResourceManager.GetString("StatusCompletedUserDeletion"), localUser.UserLoginIdString), false);
                            }
                        }
                        usersDeleted = true;
                        dbDirty = true;
                    }
                    if (usersDeleted)
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusCompletedUsersDeletion"), false);
                    }

                    // SendUserSmartkeyTag is called here with true for every user found on both
                    // sides, and again with false in the modified-user loop. A true return is
                    // treated as a change on the panel.
                    for (int i = 0; i < panelUserModifies.Count; i++)
                    {
                        if (SendUserSmartkeyTag(panelUserChanges[i], panelUserModifies[i], uniqueSenderId, true) == true)
                        {
                            usersModified = true;
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Blocklock area rows queued for removal are deleted before any additions.
                    // Messages use the user's login id when the user is found among removed or
                    // matched panel users, and the raw Guid otherwise.
                    foreach (BlockLockUserData userBlocklockData in areaBlockLockRemovals)
                    {
                        string userString = userBlocklockData.UserGuid.ToString();
                        PanelUser user = panelUserRemovals.Find(u => u.Guid == userBlocklockData.UserGuid);
                        if (user == null)
                            user = panelUserChanges.Find(u => u.Guid == userBlocklockData.UserGuid);

                        if (user != null && string.IsNullOrEmpty(user.UserLoginIdString) == false)
                        {
                            userString = user.UserLoginIdString;
                        }

                        response = m_Connection.UserDBSocket.DeleteBlocklockUserData(userBlocklockData.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteBlocklockUserArea"), userBlocklockData.AreaSiid, userString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedBlocklockUserArea"), userBlocklockData.AreaSiid, userString), false);
                        }
                        usersModified = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Despite the list name, these are the panel's current smartkey permission
                    // assignments that no longer match the local user. Each is deleted here, well
                    // before the local assignment is sent in the modified-user loop. The profile
                    // name for messages comes from panel-side profiles, removed ones first.
                    foreach (UserSmartkeyPermission userSmartkeyProfile in smartkeyPermissionAdds)
                    {
                        string areaString = userSmartkeyProfile.SmartkeyUserPermissionGuid.ToString();
                        SmartkeyProfile spf = spRemovals.Find(sp => sp.Guid == userSmartkeyProfile.SmartkeyUserPermissionGuid);
                        if (spf == null)
                            spf = spModifies.Find(sp => sp.Guid == userSmartkeyProfile.SmartkeyUserPermissionGuid);

                        if (spf != null && string.IsNullOrEmpty(spf.Name) == false)
                        {
                            areaString = spf.Name;
                        }

                        string userString = userSmartkeyProfile.UserGuid.ToString();
                        PanelUser user = panelUserRemovals.Find(u => u.Guid == userSmartkeyProfile.UserGuid);
                        if(user == null)
                            user = panelUserChanges.Find(u => u.Guid == userSmartkeyProfile.UserGuid);

                        if (user != null && string.IsNullOrEmpty(user.UserLoginIdString) == false)
                        {
                            userString = user.UserLoginIdString;
                        }

                    // Deletes the panel's old user-to-smartkey-profile link; the user and profile
                    // records themselves are handled by their own loops.
                    response = m_Connection.UserDBSocket.DeleteSmartkeyPermissionToUserAssignment(userSmartkeyProfile, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteUserSmartkeyProfile"), areaString, userString, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedUserSmartkeyProfile"), areaString, userString), false);
                            }
                        usersModified = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);


                    // Removes panel-only passcodes collected during matching; duress passcodes
                    // were already left out of this list.
                    foreach (Password passcode in passcodeRemovals)
                    {
                        string parent = passcode.UserGuid.ToString();
                        PanelUser user = panelUserRemovals.Find(u => u.Guid == passcode.UserGuid);
                        if (user == null)
                            user = panelUserChanges.Find(u => u.Guid == passcode.UserGuid);

                        if (user != null && String.IsNullOrEmpty(user.UserLoginIdString) == false)
                        {
                            parent = user.UserLoginIdString;
                        }

                        response = m_Connection.UserDBSocket.DeletePasscode(passcode.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteUserPasscode"), passcode.PasscodeType, parent, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedUserPasscode"), passcode.PasscodeType, parent), false);
                        }
                        usersModified = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Additions go in this order: areas, operation sets, day models, time models
                    // with their day assignments, holidays with their time model assignments, area
                    // time models with their area assignments, access profiles with their
                    // assignments, smartkey time groups, devices and profiles, and only then
                    // users. Each assignment is therefore written after both records it names.
                    foreach (Ixdalin.VALMEMEX.Domain.Area area in areaAdds)
                    {
                        response = m_Connection.UserDBSocket.AddArea(PanelHelper.CreateArea(area), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddArea"), area.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedArea"), area.Name), false);
                        }
                        areasAdded = true;
                        dbDirty = true;
                    }
                    // Sections with a completion message step the counter in two statements; the
                    // effect matches the pre-increment used elsewhere.
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, areasAdded ? Program.ResourceManager.GetString("StatusCompletedAreasAddition") : string.Empty, false);

                    // New operation sets are sent in the form built by
                    // PanelHelper.CreateOperationSet, named in messages by their local name.
                    foreach (OperationSet os in aosAdds)
                    {
                        response = m_Connection.UserDBSocket.AddAllowedOperations(PanelHelper.CreateOperationSet(os), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddOperationSet"), os.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedOperationSet"), os.Name), false);
                        }
                        operationSetsAdded = true;
                        dbDirty = true;
                    }

                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, operationSetsAdded ? Program.ResourceManager.GetString("StatusCompletedOperationSetsAddition") : string.Empty, false);

                    // Each pair is compared panel copy first, local copy second. Only a pair whose
                    // comparison returns false is written with the local data, so unchanged
                    // records cost no panel call and do not set dbDirty.
                    for (int i = 0; i < aosModifies.Count; i++)
                    {
                        OperationSet os = aosModifies[i];
                        if (PanelHelper.CompareOperationSets(aosChanges[i], os) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyAllowedOperations(PanelHelper.CreateOperationSet(os), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyOperationSet"), os.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedOperationSet"), os.Name), false);
                            }
                            operationSetsModified = true;
                            dbDirty = true;
                        }
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, operationSetsModified ? Program.ResourceManager.GetString("StatusCompletedOperationSetsModification") : string.Empty, false);

                    // New day models go out before time models, whose day assignments refer to
                    // them.
                    foreach (DayModel dayModel in modelAdds)
                    {
                        response = m_Connection.UserDBSocket.AddDayModel(PanelHelper.CreateDayModel(dayModel), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddDayModel"), dayModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedDayModel"), dayModel.Name), false);
                        }
                        dayModelsAdded = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, dayModelsAdded ? Program.ResourceManager.GetString("StatusCompletedDayModelsAddition") : string.Empty, false);

                    // Same compare-then-write rule as operation sets; modelChanges supplies the
                    // panel copy and modelModifies the data sent.
                    for (int i = 0; i < modelModifies.Count; i++)
                    {
                        DayModel dayModel = modelModifies[i];
                        if (PanelHelper.CompareDayModels(modelChanges[i], dayModel) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyDayModel(PanelHelper.CreateDayModel(dayModel), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyDayModel"), dayModel.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedDayModel"), dayModel.Name), false);
                            }
                            dayModelsModified = true;
                            dbDirty = true;
                        }
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, dayModelsModified ? Program.ResourceManager.GetString("StatusCompletedDayModelsModification") : string.Empty, false);

                    // New time models are written before any day or holiday assignment that refers
                    // to them.
                    foreach (TimeModel timeModel in tmAdds)
                    {
                        response = m_Connection.UserDBSocket.AddTimeModel(PanelHelper.CreateTimeModel(timeModel), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddTimeModel"), timeModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedTimeModel"), timeModel.Name), false);
                        }
                        timeModelsAdded = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // tmChanges is the panel copy and tmModifies the local copy that is sent when
                    // they differ.
                    for (int i = 0; i < tmModifies.Count; i++)
                    {
                        TimeModel timeModel = tmModifies[i];
                        if (PanelHelper.CompareTimeModels(tmChanges[i], timeModel) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyTimeModel(PanelHelper.CreateTimeModel(timeModel), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyTimeModel"), timeModel.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedTimeModel"), timeModel.Name), false);
                            }
                            timeModelsModified = true;
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Names for messages come from the local lists because every queued assignment
                    // came from a local time model. The time model counts as modified when it was
                    // already on the panel and as added otherwise.
                    foreach (DayToTimeModel dayToTimeModelAssignment in tmToDayModelAssignmentAdds)
                    {
                        TimeModel tm = ValmemexSession.CurrentPanel.TimeModelListPP.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);
                        DayModel dm = ValmemexSession.CurrentPanel.DayModelListPP.Find(dayModel => dayModel.Guid == dayToTimeModelAssignment.DayModelGuid);
                        response = m_Connection.UserDBSocket.AssignDayToTimeModel(dayToTimeModelAssignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddDayToTimeModel"), tm.Name, dm.Name, dayToTimeModelAssignment.DayNumber, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedDayToTimeModel"), tm.Name, dm.Name, dayToTimeModelAssignment.DayNumber), false);
                        }
                        tm = tmModifies.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);
                        if (tm == null)
                        {
                            timeModelsAdded = true;
                        }
                        else
                        {
                            timeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Only day assignments whose comparison with the panel's assignment for the
                    // same time model and day fails are sent, using the modify call rather than an
                    // assign.
                    for (int i = 0; i < tmToDayModelAssignmentModifies.Count; i++)
                    {
                        DayToTimeModel dayToTimeModelAssignment = tmToDayModelAssignmentModifies[i];
                        if (PanelHelper.CompareDayToTimeModelAssignments(tmToDayModelAssignmentPreModifies[i], dayToTimeModelAssignment) == false)
                        {
                            TimeModel tm = ValmemexSession.CurrentPanel.TimeModelListPP.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);
                            DayModel dm = ValmemexSession.CurrentPanel.DayModelListPP.Find(dayModel => dayModel.Guid == dayToTimeModelAssignment.DayModelGuid);
                            response = m_Connection.UserDBSocket.ModifyDayToTimeModelDays(dayToTimeModelAssignment, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyDayToTimeModel"), tm.Name, dm.Name, dayToTimeModelAssignment.DayNumber, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedDayToTimeModel"), tm.Name, dm.Name, dayToTimeModelAssignment.DayNumber), false);
                            }
                            tm = tmModifies.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);
                            if (tm == null)
                            {
                                timeModelsAdded = true;
                            }
                            else
                            {
                                timeModelsModified = true;
                            }
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // New holidays are written before the holiday-to-time-model assignments that
                    // name them.
                    foreach (Holiday holiday in holidayAdds)
                    {
                        response = m_Connection.UserDBSocket.AddHoliday(PanelHelper.CreateHoliday(holiday), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddHoliday"), holiday.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedHoliday"), holiday.Name), false);
                        }
                        holidaysAdded = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, holidaysAdded ? Program.ResourceManager.GetString("StatusCompletedHolidaysAddition") : string.Empty, false);

                    // holidayChanges supplies the panel copy and holidayModifies the local copy
                    // that is sent when they differ.
                    for (int i = 0; i < holidayModifies.Count; i++)
                    {
                        Holiday holiday = holidayModifies[i];
                        if (PanelHelper.CompareHolidays(holidayChanges[i], holiday) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyHoliday(PanelHelper.CreateHoliday(holiday), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyHoliday"), holiday.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedHoliday"), holiday.Name), false);
                            }
                            holidaysModified = true;
                            dbDirty = true;
                        }
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, holidaysModified ? Program.ResourceManager.GetString("StatusCompletedHolidaysModification") : string.Empty, false);

                    // Holiday and time model names for messages come from the local lists; the
                    // flag set depends on whether the time model was already on the panel.
                    foreach (HolidayTimeModel assignment in holidayTimeModelAdds)
                    {
                        TimeModel tModel = ValmemexSession.CurrentPanel.TimeModelListPP.Find(tm => tm.Guid == assignment.TimeModelGuid);
                        Holiday holiday = ValmemexSession.CurrentPanel.HolidayListPP.Find(h => h.Guid == assignment.HolidayGuid);
                        response = m_Connection.UserDBSocket.AssignTimeModelToHoliday(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddHolidayToTimeModel"), holiday.Name, tModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedHolidayToTimeModel"), holiday.Name, tModel.Name), false);
                        }
                        TimeModel t = tmModifies.Find(t1 => t1.Guid == assignment.TimeModelGuid);
                        if (t == null)
                        {
                            timeModelsAdded = true;
                        }
                        else
                        {
                            timeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    // This completion message reports time models after the holiday assignments,
                    // since those can also set timeModelsAdded.
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, timeModelsAdded ? Program.ResourceManager.GetString("StatusCompletedTimeModelsAddition") : string.Empty, false);

                    // New area time models go out after areas and time data, and before the area
                    // assignments and access profiles that refer to them.
                    foreach (AreaTimeModel areaTimeModel in atmAdds)
                    {
                        response = m_Connection.UserDBSocket.AddAreaTimeModel(PanelHelper.CreateAreaTimeModel(areaTimeModel), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddAreaTimeModel"), areaTimeModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedAreaTimeModel"), areaTimeModel.Name), false);
                        }
                        areaTimeModelsAdded = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // atmChanges is the panel copy compared against the local atmModifies entry,
                    // and only differing entries are written.
                    for (int i = 0; i < atmModifies.Count; i++)
                    {
                        AreaTimeModel areaTimeModel = atmModifies[i];
                        if (PanelHelper.CompareAreaTimeModels(atmChanges[i], areaTimeModel) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyAreaTimeModel(PanelHelper.CreateAreaTimeModel(areaTimeModel), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyAreaTimeModel"), areaTimeModel.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedAreaTimeModel"), areaTimeModel.Name), false);
                            }
                            areaTimeModelsModified = true;
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Area and area time model names come from local data; the area is looked up
                    // by SIID because assignments carry the SIID rather than an area Guid.
                    foreach (AreaTimeModelArea areaToAreaTimeModelAssignment in areaToAreaTimeModelAssignmentAdds)
                    {
                        Ixdalin.VALMEMEX.Domain.Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(areaToAreaTimeModelAssignment.AreaSiid);
                        AreaTimeModel aTimeModel = ValmemexSession.CurrentPanel.AreaTimeModelListPP.Find(atm => atm.Guid == areaToAreaTimeModelAssignment.AreaTimeModelGuid);
                        response = m_Connection.UserDBSocket.AssignAreaToAreaTimeModel(areaToAreaTimeModelAssignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddAreaToAreaTimeModel"), area.Name, aTimeModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedAreaToAreaTimeModel"), area.Name, aTimeModel.Name), false);
                        }
                        aTimeModel = atmModifies.Find(a => a.Guid == areaToAreaTimeModelAssignment.AreaTimeModelGuid);
                        if (aTimeModel == null)
                        {
                            areaTimeModelsAdded = true;
                        }
                        else
                        {
                            areaTimeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, areaTimeModelsAdded ? Program.ResourceManager.GetString("StatusCompletedAreaTimeModelsAddition") : string.Empty, false);

                    // Access profiles are written after area time models, and before the
                    // assignments and users that refer to them.
                    foreach (AccessProfile accessProfile in apAdds)
                    {
                        response = m_Connection.UserDBSocket.AddAccessProfile(PanelHelper.CreateAccessProfile(accessProfile), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddAccessProfile"), accessProfile.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedAccessProfile"), accessProfile.Name), false);
                        }
                        accessProfilesAdded = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Here apChanges supplies the local profile that is sent, and apModifies the
                    // panel profile it is compared with.
                    for (int i = 0; i < apChanges.Count; i++)
                    {
                        AccessProfile accessProfile = apChanges[i];
                        if (PanelHelper.CompareAccessProfiles(apModifies[i], accessProfile) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifyAccessProfile(PanelHelper.CreateAccessProfile(accessProfile), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyAccessProfile"), accessProfile.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedAccessProfile"), accessProfile.Name), false);
                            }
                            accessProfilesModified = true;
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Links area time models to access profiles; both were written above, so the
                    // assignment can name them.
                    foreach (AreaTimeModelAP assignment in assignmentAdds)
                    {
                        AccessProfile ap = ValmemexSession.CurrentPanel.AccessProfileListPP.Find(accesspro => accesspro.Guid == assignment.AccessProfileGuid);
                        AreaTimeModel atm = ValmemexSession.CurrentPanel.AreaTimeModelListPP.Find(atmodel => atmodel.Guid == assignment.AreaTimeModelGuid);
                        response = m_Connection.UserDBSocket.AssignAreaTimeModelToAccessProfile(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddAreaTimeModelToAccessProfile"), ap.Name, atm.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedAreaTimeModelToAccessProfile"), ap.Name, atm.Name), false);
                        }
                        // A profile that was already on the panel counts as modified; a brand new
                        // one counts as added.
                        AccessProfile aps = apChanges.Find(a => a.Guid == assignment.AccessProfileGuid);
                        if (aps == null)
                        {
                            accessProfilesAdded = true;
                        }
                        else
                        {
                            accessProfilesModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, accessProfilesAdded ? Program.ResourceManager.GetString("StatusCompletedAccessProfilesAddition") : string.Empty, false);

                    // Time groups are written before the smartkey profiles derived from the same
                    // data.
                    foreach (SmartkeyTimeGroup skTimeGroup in skTimeGroupAdds)
                    {
                        response = m_Connection.UserDBSocket.AddSmartkeyTimeGroup(skTimeGroup, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddSmartkeyTimeGroup"), skTimeGroup.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedSmartkeyTimeGroup"), skTimeGroup.Name), false);
                        }
                        skTimeGroupsAdded = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, skTimeGroupsAdded ? Program.ResourceManager.GetString("StatusCompletedSmartkeyTimeGroupsAddition") : string.Empty, false);

                    // The panel version is looked up again by Guid in panelSkTimeGroups, because
                    // skTimeGroupModifies has no parallel panel list.
                    for (int i = 0; i < skTimeGroupModifies.Count; i++)
                    {
                        SmartkeyTimeGroup skTimeGroup = skTimeGroupModifies[i];
                        SmartkeyTimeGroup skTimeGroupData = panelSkTimeGroups.Find(stg => stg.Guid == skTimeGroup.Guid);
                        if (PanelHelper.CompareSmartkeyTimeGroups(skTimeGroupData, skTimeGroup) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifySmartkeyTimeGroup(skTimeGroup, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifySmartkeyTimeGroup"), skTimeGroup.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedSmartkeyTimeGroup"), skTimeGroup.Name), false);
                            }
                            skTimeGroupsModified = true;
                            dbDirty = true;
                        }
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, skTimeGroupsModified ? Program.ResourceManager.GetString("StatusCompletedSmartkeyTimeGroupsModification") : string.Empty, false);

                    // Devices are built from the local smartkey; messages show the arming device
                    // rather than a name.
                    foreach (Smartkey smartkeydevice in smartkeyAdds)
                    {
                        response = m_Connection.UserDBSocket.AddSmartkeyDevice(PanelHelper.CreateSmartkeyDevice(smartkeydevice), uniqueSenderId);


                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddSmartkeyDevice"), smartkeydevice.ArmingDevice, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedSmartkeyDevice"), smartkeydevice.ArmingDevice), false);
                        }
                        smartkeyDevicesAdded = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyDevicesAdded ? Program.ResourceManager.GetString("StatusCompletedSmartkeyDevicesAddition") : string.Empty, false);

                    // smartkeydeviceModifies holds the panel device at the same index as the local
                    // smartkey it was matched with.
                    for (int i = 0; i < smartkeyModifies.Count; i++)
                    {
                        Smartkey smartkeydevice = smartkeyModifies[i];
                        if (PanelHelper.CompareSmartkeyDevices((smartkeydeviceModifies[i]), smartkeydevice) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifySmartkeyDevice(PanelHelper.CreateSmartkeyDevice(smartkeydevice), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifySmartkeyDevice"), smartkeydevice.ArmingDevice, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedSmartkeyDevice"), smartkeydevice.ArmingDevice), false);
                            }
                            smartkeyDevicesModified = true;
                            dbDirty = true;
                        }
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyDevicesModified ? Program.ResourceManager.GetString("StatusCompletedSmartkeyDevicesModification") : string.Empty, false);

                    // Smartkey profiles are sent through the smartkey user permission calls.
                    foreach (SmartkeyProfile sSprofile in spAdds)
                    {
                        response = m_Connection.UserDBSocket.AddSmartkeyUserPermission(PanelHelper.CreateSmartkeyProfile(sSprofile), uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddSmartkeyProfile"), sSprofile.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedSmartkeyProfile"), sSprofile.Name), false);
                        }
                        smartkeyProfilesAdded = true;
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // spChanges supplies the local profile that is sent, and spModifies the panel
                    // one it is compared with.
                    for (int i = 0; i < spChanges.Count; i++)
                    {
                        SmartkeyProfile spf = spChanges[i];
                        if (PanelHelper.CompareSmartkeyProfiles(spModifies[i], spf) == false)
                        {
                            response = m_Connection.UserDBSocket.ModifySmartkeyUserPermission(PanelHelper.CreateSmartkeyProfile(spf), uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifySmartkeyProfile"), spf.Name, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedSmartkeyProfile"), spf.Name), false);
                            }
                            smartkeyProfilesModified = true;
                            dbDirty = true;
                        }
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Area names are looked up by SIID and profile names from the local list,
                    // matching how the assignment was keyed during matching.
                    foreach (SKUserPermissionArea assignment in colspAdds)
                    {
                        Ixdalin.VALMEMEX.Domain.Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(assignment.AreaSiid);
                        SmartkeyProfile smartkeyPermission = ValmemexSession.CurrentPanel.SmartkeyProfileListPP.Find(sp => sp.Guid == assignment.SmartkeyUserPermissionGuid);

                        response = m_Connection.UserDBSocket.AssignSmartkeyPermissionToArea(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddAreaToSmartkeyProfile"), area.Name, smartkeyPermission.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedAreaToSmartkeyProfile"), area.Name, smartkeyPermission.Name), false);
                        }
                        // Whether the profile already existed on the panel decides which flag this
                        // assignment sets.
                        SmartkeyProfile spAdded = spChanges.Find(sp => sp.Guid == assignment.SmartkeyUserPermissionGuid);
                        if (spAdded == null)
                        {
                            smartkeyProfilesAdded = true;
                        }
                        else
                        {
                            smartkeyProfilesModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyProfilesAdded ? Program.ResourceManager.GetString("StatusCompletedSmartkeyProfilesAddition") : string.Empty, false);

                    // New users are written with all their dependents in one pass. The order is:
                    // the user record, passcodes, access profile, smartkey permission, smartkey
                    // tag and, for block users, the blocklock area row. Each stage advances the
                    // bar whether or not it wrote anything.
                    foreach (PanelUser localUser in panelUserAdds)
                    {
                        // Panels at or above this firmware threshold take the ForOII variant of
                        // the add call; the modified-user loop makes the same choice.
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_2)
                        {
                            response = m_Connection.UserDBSocket.AddUserforOII(PanelHelper.CreateUser(localUser), uniqueSenderId);
                        }
                        else
                        {
                            response = m_Connection.UserDBSocket.AddUser(PanelHelper.CreateUser(localUser), uniqueSenderId);
                        }

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUser"), $"{localUser} [{localUser.UserLoginIdString}]", response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUser"), $"{localUser} [{localUser.UserLoginIdString}]"), false);
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Every passcode of the new user is added. A failed passcode is reported
                        // but does not stop the rest or the remaining steps for this user.
                        List<Password> passcodes = PanelHelper.CreateUserPasscodes(localUser);
                        foreach (Password passcode in passcodes)
                        {
                            response = m_Connection.UserDBSocket.AddPasscodeToUser(passcode, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserPasscode"), passcode.PasscodeType, localUser, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserPasscode"), passcode.PasscodeType, localUser), false);
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // A null assignment means the user has no access profile to send.
                        UserAccessProfile profile = PanelHelper.CreateUserAccessProfile(localUser);
                        if (profile != null)
                        {
                            AccessProfile accessProfile = ValmemexSession.CurrentPanel.AccessProfileListPP.Find(ap => ap.Guid == profile.AccessProfileGuid);
                            // The message uses the local profile name when found. Otherwise it
                            // uses "Blocklock" for account type User and the profile Guid for
                            // anyone else.
                            string accessProfileString = accessProfile != null ? accessProfile.Name : (localUser.AccountType == UserAccountTypes.User ? "Blocklock" : profile.AccessProfileGuid.ToString());
                            response = m_Connection.UserDBSocket.AssignAccessProfileToUser(profile, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserAccessProfile"), accessProfileString, localUser, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserAccessProfile"), accessProfileString, localUser), false);
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // A null permission means the user has no smartkey profile to link.
                        UserSmartkeyPermission permission = PanelHelper.CreateUserSmartkeyPermission(localUser);
                        if (permission != null)
                        {
                            SmartkeyProfile smartkeyProfile = ValmemexSession.CurrentPanel.SmartkeyProfileListPP.Find(sp => sp.Guid == permission.SmartkeyUserPermissionGuid);
                            response = m_Connection.UserDBSocket.AssignSmartkeyPermissionToUser(permission, uniqueSenderId);

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserSmartkeyProfile"), smartkeyProfile.Name, localUser, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserSmartkeyProfile"), smartkeyProfile.Name, localUser), false);
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // A smartkey tag is only sent when the helper builds one for this user.
                        UserSmartkeyTag skTag = PanelHelper.CreateUserSmartkeyTag(localUser);
                        if (skTag != null)
                        {
                            response = m_Connection.UserDBSocket.AddSmartkeyTag(skTag, uniqueSenderId);
                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserSmartkeyTag"), skTag.SmartkeyTagNumber, localUser, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserSmartkeyTag"), skTag.SmartkeyTagNumber, localUser), false);
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Only block users get a blocklock area row, and only when the helper
                        // produces one.
                        if (localUser.UserType == Ixdalin.MAP.Core.UserTypes.BlockUser)
                        {
                            BlockLockUserData userBlocklockData = PanelHelper.CreateBlocklockUserData(localUser);
                            if (userBlocklockData != null)
                            {
                            Ixdalin.VALMEMEX.Domain.Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(userBlocklockData.AreaSiid);
                            response = m_Connection.UserDBSocket.AddBlocklockUserData(userBlocklockData, uniqueSenderId);

                                if (response != ResponseTypes.Success)
                                {
                                    m_DbFailureOccured = true;
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddBlocklockUserArea"), area.Name, localUser, response), false);
                                }
                                else if (showDetailedMessages)
                                {
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedBlocklockUserArea"), area.Name, localUser), false);
                                }
                            }
                        }
                        // As with deletions, the per-user completion step is only taken with
                        // detailed messages on.
                        if (showDetailedMessages)
                        {
                            if (localUser.UserType == Ixdalin.MAP.Core.UserTypes.BlockUser)
                            {
                                UpdateProgress(++currentStep, totalSteps, Program.ResourceManager.GetString("StatusCompletedBlocklockUserAddition"), false);
                            }
                            else
                            {
                                UpdateProgress(++currentStep, totalSteps, String.Format(Program.ResourceManager.GetString("StatusCompletedUserAddition"), $"{localUser} [{localUser.UserLoginIdString}]"), false);
                            }
                        }
                        usersAdded = true;
                        dbDirty = true;
                    }
                    // One summary line is shown after all additions, whether or not each one
                    // succeeded.
                    if (usersAdded)
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusCompletedUsersAddition"), false);
                    }

                    // Modified user Add/Replace
                    for (int i = 0; i < panelUserModifies.Count; i++)
                    {
                        // Works through each user found on both sides. The shared passcode, access
                        // profile, smartkey and blocklock lists are scanned for this user's Guid
                        // and consumed entries are removed, so later users scan shorter lists.
                        PanelUser panelUser = panelUserModifies[i];
                        bool userModified = false;

                        // The user record is resent only when the panel copy and local copy
                        // differ. The passcode, profile, tag and blocklock steps below run for
                        // every matched user regardless.
                        if (PanelHelper.CompareUsers(panelUserChanges[i], panelUser) == false)
                        {
                            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.MAP1_4_2)
                            {
                                response = m_Connection.UserDBSocket.ModifyUserForOII(PanelHelper.CreateUser(panelUser), uniqueSenderId);
                            }
                            else
                            {
                                response = m_Connection.UserDBSocket.ModifyUser(PanelHelper.CreateUser(panelUser), uniqueSenderId);
                            }

                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUser"), $"{panelUser} [{panelUser.UserLoginIdString}]", response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedUser"), $"{panelUser} [{panelUser.UserLoginIdString}]"), false);
                            }
                            userModified = true;
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Iterates backwards so RemoveAt does not shift entries that have yet to
                        // be visited.
                        for (int index = passcodeAdds.Count - 1; index >= 0; index--)
                        {
                            Password passcode = passcodeAdds[index];
                            if (passcode.UserGuid == panelUser.Guid)
                            {
                                response = m_Connection.UserDBSocket.AddPasscodeToUser(passcode, uniqueSenderId);

                                if (response != ResponseTypes.Success)
                                {
                                    m_DbFailureOccured = true;
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserPasscode"), passcode.PasscodeType, panelUser, response), false);
                                }
                                else if (showDetailedMessages)
                                {
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserPasscode"), passcode.PasscodeType, panelUser), false);
                                }
                                passcodeAdds.RemoveAt(index);
                                userModified = true;
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // passcodeModifies and passcodePreModifies are removed at the same index,
                        // which keeps the two lists aligned for the users that follow.
                        for (int index = passcodeModifies.Count - 1; index >= 0; index--)
                        {
                            Password passcode = passcodeModifies[index];
                            if (passcode.UserGuid == panelUser.Guid)
                            {
                                if (PanelHelper.CompareUserPasscodes(passcodePreModifies[index], passcode) == false)
                                {
                                    response = m_Connection.UserDBSocket.ModifyPasscode(passcode, uniqueSenderId);

                                    if (response != ResponseTypes.Success)
                                    {
                                        m_DbFailureOccured = true;
                                        AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUserPasscode"), passcode.PasscodeType, panelUser, response), false);
                                    }
                                    else if (showDetailedMessages)
                                    {
                                        AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedUserPasscode"), passcode.PasscodeType, panelUser), false);
                                    }
                                    userModified = true;
                                }
                                // Entries are consumed whether or not a write was needed, so each
                                // passcode is looked at for one user only.
                                passcodeModifies.RemoveAt(index);
                                passcodePreModifies.RemoveAt(index);
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Assigns the local access profile queued during matching. When it
                        // replaces a different profile, the old panel assignment is removed only
                        // near the end of the send.
                        for (int i2 = accessProfileModifies.Count - 1; i2 >= 0; i2--)
                        {
                            UserAccessProfile profile = accessProfileModifies[i2];
                            if (profile.UserGuid == panelUser.Guid)
                            {
                                AccessProfile accessProfile = ValmemexSession.CurrentPanel.AccessProfileListPP.Find(ap => ap.Guid == profile.AccessProfileGuid);
                                // Same message fallback as for new users: profile name, then
                                // "Blocklock" for account type User, then the Guid.
                                string areaString = accessProfile != null ? accessProfile.Name : (panelUser.AccountType == UserAccountTypes.User ? "Blocklock" : profile.AccessProfileGuid.ToString());

                                response = m_Connection.UserDBSocket.AssignAccessProfileToUser(profile, uniqueSenderId);

                                if (response != ResponseTypes.Success)
                                {
                                    m_DbFailureOccured = true;
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserAccessProfile"), areaString, panelUser, response), false);
                                }
                                else if (showDetailedMessages)
                                {
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserAccessProfile"), areaString, panelUser), false);
                                }
                                accessProfileModifies.RemoveAt(i2);
                                userModified = true;
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Assigns the local smartkey profile. Any different profile the user had
                        // on the panel was already deleted near the start of the write phase.
                        for (int i2 = smartkeyPermissionModifies.Count - 1; i2 >= 0; i2--)
                        {
                            UserSmartkeyPermission userSmartkeyProfile = smartkeyPermissionModifies[i2];
                            if (userSmartkeyProfile.UserGuid == panelUser.Guid)
                            {
                                SmartkeyProfile spf = ValmemexSession.CurrentPanel.SmartkeyProfileListPP.Find(sp => sp.Guid == userSmartkeyProfile.SmartkeyUserPermissionGuid);
                                response = m_Connection.UserDBSocket.AssignSmartkeyPermissionToUser(userSmartkeyProfile, uniqueSenderId);

                                if (response != ResponseTypes.Success)
                                {
                                    m_DbFailureOccured = true;
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddUserSmartkeyProfile"), spf.Name, panelUser, response), false);
                                }
                                else if (showDetailedMessages)
                                {
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedUserSmartkeyProfile"), spf.Name, panelUser), false);
                                }
                                smartkeyPermissionModifies.RemoveAt(i2);
                                userModified = true;
                            }
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Second pass for the smartkey tag, with false instead of true; its result
                        // only feeds this user's modified flag.
                        if (SendUserSmartkeyTag(panelUserChanges[i], panelUser, uniqueSenderId, false) == true)
                        {
                            userModified = true;
                        }
                        UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                        // Adds the blocklock area rows queued during matching, backwards for the
                        // same RemoveAt reason as above.
                        for (int i2 = areaBlocklockAdds.Count - 1; i2 >= 0; i2--)
                        {
                            BlockLockUserData userBlocklockData = areaBlocklockAdds[i2];
                            if (userBlocklockData.UserGuid == panelUser.Guid)
                            {
                                Ixdalin.VALMEMEX.Domain.Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(userBlocklockData.AreaSiid);
                                response = m_Connection.UserDBSocket.AddBlocklockUserData(userBlocklockData, uniqueSenderId);

                                if (response != ResponseTypes.Success)
                                {
                                    m_DbFailureOccured = true;
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddBlocklockUserArea"), area.Name, panelUser, response), false);
                                }
                                else if (showDetailedMessages)
                                {
                                    AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedBlocklockUserArea"), area.Name, panelUser), false);
                                }
                                userModified = true;
                                areaBlocklockAdds.RemoveAt(i2);
                            }
                        }
                        // The per-user completion text is only shown when something for this user
                        // was written.
                        if (panelUser.UserType == Ixdalin.MAP.Core.UserTypes.BlockUser)
                        {
                            UpdateProgress(++currentStep, totalSteps, userModified ? Program.ResourceManager.GetString("StatusCompletedBlocklockUserModification") : string.Empty, false);
                        }
                        else
                        {
                            UpdateProgress(++currentStep, totalSteps, userModified ? String.Format(Program.ResourceManager.GetString("StatusCompletedUserModification"), $"{panelUser} [{panelUser.UserLoginIdString}]") : string.Empty, false);
                        }
                        // usersModified and dbDirty are set only when at least one step for this
                        // user changed something.
                        if (userModified)
                        {
                            usersModified = true;
                            dbDirty = true;
                        }
                    }

                    // Blocking time models are written after users and are named in messages by
                    // area SIID.
                    foreach (AreaBlockingTimeModel atm in abtmAdds)
                    {
                        response = m_Connection.UserDBSocket.AddBlockingTimeModelToArea(PanelHelper.CreateAreaBlockingTimeModel(atm), uniqueSenderId);
                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddBlockingTimeModelForArea"), atm.AreaSIID, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedBlockingTimeModelForArea"), atm.AreaSIID), false);
                        }
                        blockingTimeModelsAdded = true;
                        dbDirty = true;
                    }

                    UpdateProgress(++currentStep, totalSteps, blockingTimeModelsAdded ? Program.ResourceManager.GetString("StatusCompletedBlockingTimeModelForAreaAddition") : string.Empty, false);

                    // abtmChanges supplies the local record and abtmModify the panel one at the
                    // same index.
                    for (int i = 0; i < abtmChanges.Count; i++)
                    {
                        AreaBlockingTimeModel abt = abtmChanges[i];

                        if (PanelHelper.CompareAreaBlockingTimeModel(abtmModify[i], abt) == false)
                        {
                            // The panel record's Guid is copied onto the local object so the
                            // modify addresses the existing panel row; the two were matched by
                            // area SIID and not by Guid. This changes the Guid of the object held
                            // in the session.
                            abt.Guid = abtmModify[i].Guid;
                            response = m_Connection.UserDBSocket.ModifyBlockingTimeModelToArea(PanelHelper.UpdateAreaBlockingTimeModel(abt), uniqueSenderId);
                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyBlockingTimeModelForArea"), abt.AreaSIID, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedBlockingTimeModelForArea"), abt.AreaSIID), false);
                            }
                            blockingTimeModelsModified = true;
                            dbDirty = true;
                        }
                    }

                    UpdateProgress(++currentStep, totalSteps, blockingTimeModelsModified ? Program.ResourceManager.GetString("StatusCompletedBlockingTimeModelForAreaModification") : string.Empty, false);

                    // Keyswitch users come last among the additions and are named in messages by
                    // keyswitch SIID.
                    foreach (KeyswitchDeviceUser ksdUser in keyswitchUserAdd)
                    {
                        response = m_Connection.UserDBSocket.AddKeyswitchDeviceUser(PanelHelper.CreateKeyswitchUser(ksdUser), uniqueSenderId);
                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToAddKeySwitch"), ksdUser.KeyswitchSIID, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusAddedKeySwitch"), ksdUser.KeyswitchSIID), false);
                        }
                        keyswitchesAdded = true;
                        dbDirty = true;
                    }

                    UpdateProgress(++currentStep, totalSteps, keyswitchesAdded ? Program.ResourceManager.GetString("StatusCompletedKeySwitchAddition") : string.Empty, false);

                    // keyswitchUserModify holds the panel record and keyswitchUserChanges the
                    // local one at the same index.
                    for (int i = 0; i < keyswitchUserChanges.Count; i++)
                    {
                        KeyswitchDeviceUser keyswitchuser = keyswitchUserChanges[i];

                        if (PanelHelper.CompareKeyswitchUsers(keyswitchUserModify[i], keyswitchuser) == false)
                        {
                            // As with blocking time models, the panel Guid is copied onto the
                            // local object because matching was by SIID.
                            keyswitchuser.Guid = keyswitchUserModify[i].Guid;
                            response = m_Connection.UserDBSocket.ModifyKeyswitchDeviceUser(PanelHelper.UpdateKeyswitchUser(keyswitchuser), uniqueSenderId);
                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyKeySwitch"), keyswitchuser.KeyswitchSIID, response), false);
                            }
                            else if (showDetailedMessages)
                            {
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusModifiedKeySwitch"), keyswitchuser.KeyswitchSIID), false);
                            }
                            keyswitchesModified = true;
                            dbDirty = true;
                        }

                    }

                    UpdateProgress(++currentStep, totalSteps, keyswitchesModified ? Program.ResourceManager.GetString("StatusCompletedKeySwitchModification") : string.Empty, false);

                    // Removals run last, roughly in reverse of the addition order: assignments are
                    // deleted before the records they point at, and areas near the end. Profile
                    // names for messages come from removed panel profiles first, then spModifies,
                    // which holds panel copies.
                    foreach (SKUserPermissionArea assignment in colspRemovals)
                    {
                        string areaString = assignment.SmartkeyUserPermissionGuid.ToString();
                        SmartkeyProfile sp = spRemovals.Find(spm => spm.Guid == assignment.SmartkeyUserPermissionGuid);
                        if (sp == null)
                            sp = spModifies.Find(spm => spm.Guid == assignment.SmartkeyUserPermissionGuid);

                        if (sp != null && string.IsNullOrEmpty(sp.Name) == false)
                        {
                            areaString = sp.Name;
                        }

                        response = m_Connection.UserDBSocket.DeleteSmartkeyPermissionToAreaAssignment(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteAreaToSmartkeyProfile"), assignment.AreaSiid, areaString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedAreaToSmartkeyProfile"), assignment.AreaSiid, areaString), false);
                        }
                        // An area-to-profile removal counts as a profile deletion when the profile
                        // itself is being removed, and as a profile modification otherwise.
                        SmartkeyProfile smartkeyProfilePresent = spRemovals.Find(sp1 => sp1.Guid == assignment.SmartkeyUserPermissionGuid);

                        if (smartkeyProfilePresent != null)
                        {
                            smartkeyProfilesDeleted = true;
                        }
                        else
                        {
                            smartkeyProfilesModified = true;
                        }
                        dbDirty = true;
                    }
                    // The completion message here depends on smartkeyProfilesModified, which the
                    // additions may already have set.
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyProfilesModified ? Program.ResourceManager.GetString("StatusCompletedSmartkeyProfilesModification") : string.Empty, false);

                    // Panel profiles with no local counterpart are deleted only after their area
                    // assignments have gone.
                    foreach (SmartkeyProfile sp in spRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteSmartkeyUserPermission(sp.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteSmartkeyProfile"), sp.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedSmartkeyProfile"), sp.Name), false);
                        }
                        smartkeyProfilesDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyProfilesDeleted ? Program.ResourceManager.GetString("StatusCompletedSmartkeyProfilesDeletion") : string.Empty, false);

                    // Panel devices that no qualifying local smartkey claimed are deleted by Guid
                    // and named by device SIID.
                    foreach (SmartkeyDevice smartkeydevice in smartkeydeviceRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteSmartkeyDevice(smartkeydevice.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteSmartkeyDevice"), smartkeydevice.DeviceSiid, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedSmartkeyDevice"), smartkeydevice.DeviceSiid), false);
                        }
                        smartkeyDevicesDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, smartkeyDevicesDeleted ? Program.ResourceManager.GetString("StatusCompletedSmartkeyDevicesDeletion") : string.Empty, false);

                    // Leftover panel time groups are deleted after the profiles that used them.
                    foreach (SmartkeyTimeGroup skTimeGroup in skTimeGroupRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteSmartkeyTimeGroup(skTimeGroup.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteSmartkeyTimeGroup"), skTimeGroup.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedSmartkeyTimeGroup"), skTimeGroup.Name), false);
                        }
                        skTimeGroupsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, skTimeGroupsDeleted ? Program.ResourceManager.GetString("StatusCompletedSmartkeyTimeGroupsDeletion") : string.Empty, false);

                    // Names come from panel-side data: removed profiles first, then apModifies,
                    // which holds panel copies. Area time model names come from atmRemovals, then
                    // atmChanges.
                    foreach (AreaTimeModelAP assignment in assignmentRemovals)
                    {
                        string apString = assignment.AccessProfileGuid.ToString();
                        AccessProfile ap = apRemovals.Find(apro => apro.Guid == assignment.AccessProfileGuid);
                        if (ap == null)
                            ap = apModifies.Find(apro => apro.Guid == assignment.AccessProfileGuid);

                        if (ap != null && string.IsNullOrEmpty(ap.Name) == false)
                        {
                            apString = ap.Name;
                        }

                        string atmString = assignment.AreaTimeModelGuid.ToString();
                        AreaTimeModel atm = atmRemovals.Find(atmo => atmo.Guid == assignment.AreaTimeModelGuid);
                        if (atm == null)
                            atm = atmChanges.Find(atmo => atmo.Guid == assignment.AreaTimeModelGuid);

                        if (atm != null && string.IsNullOrEmpty(atm.Name) == false)
                        {
                            atmString = atm.Name;
                        }

                        response = m_Connection.UserDBSocket.DeleteAreaTimeModelToAccessProfileAssignment(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteAreaTimeModelToAccessProfile"), apString, atmString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedAreaTimeModelToAccessProfile"), apString, atmString), false);
                        }
                        // Deleting an assignment of a profile that is itself going away counts as
                        // a deletion; otherwise the surviving profile counts as modified.
                        AccessProfile apf = apRemovals.Find(accesspro => accesspro.Guid == assignment.AccessProfileGuid);
                        if (apf != null)
                        {
                            accessProfilesDeleted = true;
                        }
                        else
                        {
                            accessProfilesModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, accessProfilesModified ? Program.ResourceManager.GetString("StatusCompletedAccessProfilesModification") : string.Empty, false);

                    // Despite the list name, these are the panel's old access profile assignments.
                    // Each is removed from its user here, after the local replacement was already
                    // assigned in the modified-user loop.
                    foreach (UserAccessProfile profile in accessProfileAdds)
                    {
                        string apString = profile.AccessProfileGuid.ToString();
                        AccessProfile ap = apRemovals.Find(accesspro => accesspro.Guid == profile.AccessProfileGuid);
                        if (ap == null)
                            ap = apModifies.Find(accesspro => accesspro.Guid == profile.AccessProfileGuid);

                        if (ap != null && string.IsNullOrEmpty(ap.Name) == false)
                        {
                            apString = ap.Name;
                        }

                        string parentString = profile.UserGuid.ToString();
                        PanelUser user = panelUserRemovals.Find(u => u.Guid == profile.UserGuid);
                        if (user == null)
                            user = panelUserChanges.Find(u => u.Guid == profile.UserGuid);

                        if (user != null && string.IsNullOrEmpty(user.UserLoginIdString) == false)
                        {
                            parentString = user.UserLoginIdString;
                        }

                        // Messages use the panel profile name and the user's login id when found,
                        // and the raw Guids otherwise.
                        response = m_Connection.UserDBSocket.RemoveAccessProfileFromUser(profile, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteUserAccessProfile"), apString, parentString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedUserAccessProfile"), apString, parentString), false);
                        }
                        // The removal counts as a user deletion when the user itself is on the
                        // removal list, and as a modification otherwise.
                        PanelUser panelUser = panelUserRemovals.Find(u => u.Guid == profile.UserGuid);
                        if (panelUser != null)
                        {
                            usersDeleted = true;
                        }
                        else
                        {
                            usersModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, usersModified ? Program.ResourceManager.GetString("StatusCompletedUsersModification") : string.Empty, false);

                    // Panel access profiles with no local counterpart are deleted after their
                    // assignments and after users have been moved off them.
                    foreach (AccessProfile accessProfile in apRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteAccessProfile(accessProfile.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteAccessProfile"), accessProfile.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedAccessProfile"), accessProfile.Name), false);
                        }
                        accessProfilesDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, accessProfilesDeleted ? Program.ResourceManager.GetString("StatusCompletedAccessProfilesDeletion") : string.Empty, false);

                    // Area assignments of area time models are deleted before the area time models
                    // and areas they link.
                    foreach (AreaTimeModelArea assignment in areaToAreaTimeModelAssignmentRemovals)
                    {
                        string atmString = assignment.AreaTimeModelGuid.ToString();
                        AreaTimeModel atm = atmRemovals.Find(atmo => atmo.Guid == assignment.AreaTimeModelGuid);
                        if (atm == null)
                            atm = atmChanges.Find(atmo => atmo.Guid == assignment.AreaTimeModelGuid);
                        if (atm != null && string.IsNullOrEmpty(atm.Name) == false)
                        {
                            atmString = atm.Name;
                        }

                        response = m_Connection.UserDBSocket.DeleteAreaToAreaTimeModelAssignment(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteAreaToAreaTimeModel"), assignment.AreaSiid, atmString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedAreaToAreaTimeModel"), assignment.AreaSiid, atmString), false);
                        }
                        // A removal counts as an area time model deletion only when that model is
                        // itself being removed.
                        AreaTimeModel areaTimeModel = atmRemovals.Find(atm1 => atm1.Guid == assignment.AreaTimeModelGuid);
                        if (areaTimeModel != null)
                        {
                            areaTimeModelsDeleted = true;
                        }
                        else
                        {
                            areaTimeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, areaTimeModelsModified ? Program.ResourceManager.GetString("StatusCompletedAreaTimeModelsModification") : string.Empty, false);

                    // Deleted after the access profile assignments and area assignments that
                    // referred to them.
                    foreach (AreaTimeModel areaTimeModel in atmRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteAreaTimeModel(areaTimeModel.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteAreaTimeModel"), areaTimeModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedAreaTimeModel"), areaTimeModel.Name), false);
                        }
                        areaTimeModelsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, areaTimeModelsDeleted ? Program.ResourceManager.GetString("StatusCompletedAreaTimeModelsDeletion") : string.Empty, false);

                    // Holiday names come from removed panel holidays first, then panel copies in
                    // holidayChanges. Time model names come from tmRemovals, then tmChanges.
                    foreach (HolidayTimeModel assignment in holidayTimeModelRemoveAssignments)
                    {
                        string holidayString = assignment.HolidayGuid.ToString();
                        Holiday holiday = holidayRemovals.Find(h => h.Guid == assignment.HolidayGuid);
                        if (holiday == null)
                            holiday = holidayChanges.Find(h => h.Guid == assignment.HolidayGuid);
                        if (holiday != null && string.IsNullOrEmpty(holiday.Name) == false)
                        {
                            holidayString = holiday.Name;
                        }

                        string timeModelString = assignment.TimeModelGuid.ToString();
                        TimeModel timeModel = tmRemovals.Find(t => t.Guid == assignment.TimeModelGuid);
                        if (timeModel == null)
                        {
                            timeModel = tmChanges.Find(t => t.Guid == assignment.TimeModelGuid);
                        }
                        if (timeModel != null && string.IsNullOrEmpty(timeModel.Name) == false)
                        {
                            timeModelString = timeModel.Name;
                        }

                        response = m_Connection.UserDBSocket.DeleteTimeModelToHolidayAssignment(assignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteHolidayToTimeModel"), holidayString, timeModelString, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedHolidayToTimeModel"), holidayString, timeModelString), false);
                        }
                        // Whether the time model itself is being removed decides between the
                        // deleted and modified flags.
                        TimeModel tModel = tmRemovals.Find(tm => tm.Guid == assignment.TimeModelGuid);
                        if (tModel != null)
                        {
                            timeModelsDeleted = true;
                        }
                        else
                        {
                            timeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    UpdateProgress(++currentStep, totalSteps, string.Empty, false);

                    // Holidays are deleted after their time model assignments.
                    foreach (Holiday holiday in holidayRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteHoliday(holiday.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteHoliday"), holiday.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedHoliday"), holiday.Name), false);
                        }
                        holidaysDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, holidaysDeleted ? Program.ResourceManager.GetString("StatusCompletedHolidaysDeletion") : string.Empty, false);

                    // Names for messages come from panel-side time and day models, falling back to
                    // Guid strings; the day number is included to tell days apart.
                    foreach (DayToTimeModel dayToTimeModelAssignment in tmToDayModelAssignmentRemovals)
                    {
                        string parent = dayToTimeModelAssignment.TimeModelGuid.ToString();
                        TimeModel tm = tmRemovals.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);
                        if (tm == null)
                            tm = tmChanges.Find(t => t.Guid == dayToTimeModelAssignment.TimeModelGuid);

                        if (tm != null && string.IsNullOrEmpty(tm.Name) == false)
                        {
                            parent = tm.Name;
                        }

                        string child = dayToTimeModelAssignment.DayModelGuid.ToString();
                        DayModel dayModel = modelRemovals.Find(dm => dm.Guid == dayToTimeModelAssignment.DayModelGuid);
                        if (dayModel == null)
                            dayModel = modelChanges.Find(dm => dm.Guid == dayToTimeModelAssignment.DayModelGuid);

                        if (dayModel != null && string.IsNullOrEmpty(dayModel.Name) == false)
                        {
                            child = dayModel.Name;
                        }

                        response = m_Connection.UserDBSocket.DeleteDayToTimeModelAssignment(dayToTimeModelAssignment, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteDayToTimeModel"), parent, child, dayToTimeModelAssignment.DayNumber, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedDayToTimeModel"), parent, child, dayToTimeModelAssignment.DayNumber), false);
                        }
                        // Again, a deletion of the whole time model sets timeModelsDeleted, and a
                        // surviving time model counts as modified.
                        TimeModel tModel = tmRemovals.Find(tModel1 => tModel1.Guid == dayToTimeModelAssignment.TimeModelGuid);
                        if (tModel != null)
                        {
                            timeModelsDeleted = true;
                        }
                        else
                        {
                            timeModelsModified = true;
                        }
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, timeModelsModified ? Program.ResourceManager.GetString("StatusCompletedTimeModelsModification") : string.Empty, false);

                    // Time models are deleted after every day and holiday assignment naming them.
                    foreach (TimeModel timeModel in tmRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteTimeModel(timeModel.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteTimeModel"), timeModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedTimeModel"), timeModel.Name), false);
                        }
                        timeModelsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, timeModelsDeleted ? Program.ResourceManager.GetString("StatusCompletedTimeModelsDeletion") : string.Empty, false);

                    // Day models go after the time models whose days referred to them.
                    foreach (DayModel dayModel in modelRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteDayModel(dayModel.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteDayModel"), dayModel.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedDayModel"), dayModel.Name), false);
                        }
                        dayModelsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, dayModelsDeleted ? Program.ResourceManager.GetString("StatusCompletedDayModelsDeletion") : string.Empty, false);

                    // Operation sets with no local counterpart are deleted here.
                    foreach (OperationSet os in aosRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteAllowedOperations(os.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteOperationSet"), os.Name, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedOperationSet"), os.Name), false);
                        }
                        operationSetsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, operationSetsDeleted ? Program.ResourceManager.GetString("StatusCompletedOperationSetsDeletion") : string.Empty, false);

                    // Areas are deleted by the Guid carried in the converted panel record. This
                    // runs after every assignment and blocklock row that could name them has been
                    // handled.
                    foreach (Ixdalin.MAP.Communication.Common.Area area in areaRemovals)
                    {
                        response = m_Connection.UserDBSocket.DeleteArea(area.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteArea"), area.AreaSiid, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedArea"), area.AreaSiid), false);
                        }
                        areasDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, areasDeleted ? Program.ResourceManager.GetString("StatusCompletedAreasDeletion") : string.Empty, false);

                    // Leftover blocking time models are deleted by their panel Guid.
                    foreach (AreaBlockingTimeModel atm in abtmRemover)
                    {
                        response = m_Connection.UserDBSocket.DeleteBlockingTimeModelFromArea(atm.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteBlockingTimeModelForArea"), atm.AreaSIID, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedBlockingTimeModelForArea"), atm.AreaSIID), false);
                        }
                        blockingTimeModelsDeleted = true;
                        dbDirty = true;
                    }
                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, blockingTimeModelsDeleted ? Program.ResourceManager.GetString("StatusCompletedBlockingTimeModelForAreaDeletion") : string.Empty, false);

                    // Leftover keyswitch users are deleted by Guid; outside the firmware and
                    // connection condition this list is empty.
                    foreach (KeyswitchDeviceUser ksdUser in keyswitchUserRemover)
                    {
                        response = m_Connection.UserDBSocket.DeleteKeyswitchDeviceUser(ksdUser.Guid, uniqueSenderId);

                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToDeleteKeySwitch"), ksdUser.KeyswitchSIID, response), false);
                        }
                        else if (showDetailedMessages)
                        {
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusDeletedKeySwitch"), ksdUser.KeyswitchSIID), false);
                        }
                        keyswitchesDeleted = true;
                        dbDirty = true;
                    }

                    currentStep = currentStep + 1;
                    UpdateProgress(currentStep, totalSteps, keyswitchesDeleted ? Program.ResourceManager.GetString("StatusCompletedKeySwitchDeletion") : string.Empty, false);

                    // Send the UserPasscodeLength & UserIdVisibleDigits
                    if (panelUserDatabase.UserPasscodeLength != ValmemexSession.CurrentPanel.UserPasscodeLength)
                    {
                        // These panel-wide settings are compared with the downloaded snapshot and
                        // sent only when they differ. They go through SetConfigurationParameter
                        // without the sender id, while BatchMode still holds the override value.
                        ConfigurationParameter param = new ConfigurationParameter();
                        param.Name = ConfigurationParameters.UserPasscodeLength;
                        param.Type = ConfigurationParameterTypes.IntegerType;
                        param.Value = ValmemexSession.CurrentPanel.UserPasscodeLength.ToString();
                        response = m_Connection.UserDBSocket.SetConfigurationParameter(param);
                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUserPasscodeLength"), response), false);
                        }
                        else
                        {
                            AddStatus(Program.ResourceManager.GetString("StatusModifiedUserPasscodeLength"), false);
                        }
                        dbDirty = true;
                    }

                    // Same pattern for the number of visible user id digits; a rejected write is
                    // reported and counted as a failure.
                    if (panelUserDatabase.UserIdVisibleDigits != ValmemexSession.CurrentPanel.UserIdVisibleDigits)
                    {
                        ConfigurationParameter param = new ConfigurationParameter();
                        param.Name = ConfigurationParameters.UserIdVisibleDigits;
                        param.Type = ConfigurationParameterTypes.IntegerType;
                        param.Value = ValmemexSession.CurrentPanel.UserIdVisibleDigits.ToString();
                        response = m_Connection.UserDBSocket.SetConfigurationParameter(param);
                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyUserIdVisibleDigits"), response), false);
                        }
                        else
                        {
                            AddStatus(Program.ResourceManager.GetString("StatusModifiedUserIdVisibleDigits"), false);
                        }
                        dbDirty = true;
                    }

                    // Same pattern for the duress PIN offset.
                    if (panelUserDatabase.DuressPinOffset != ValmemexSession.CurrentPanel.DuressPinOffset)
                    {
                        ConfigurationParameter param = new ConfigurationParameter();
                        param.Name = ConfigurationParameters.DuressPinOffset;
                        param.Type = ConfigurationParameterTypes.IntegerType;
                        param.Value = ValmemexSession.CurrentPanel.DuressPinOffset.ToString();
                        response = m_Connection.UserDBSocket.SetConfigurationParameter(param);
                        if (response != ResponseTypes.Success)
                        {
                            m_DbFailureOccured = true;
                            AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyDuressPinOffset"), response), false);
                        }
                        else
                        {
                            AddStatus(Program.ResourceManager.GetString("StatusModifiedDuressPinOffset"), false);
                        }
                        dbDirty = true;
                    }

                    // Batch mode is turned off before the final steps so the upload, batch run and
                    // timestamp calls are not themselves recorded.
                    m_Connection.UserDBSocket.BatchMode = false;

                    // Nothing is finalised on the panel unless at least one write was attempted.
                    if (dbDirty)
                    {
                        // With the override on, the recorded commands are uploaded as a file and
                        // executed on the panel in one go.
                        if (Program.ApplicationOverrides.ExecuteRPCFile == true)
                        {
                            exception = null;
                            string rpcFilePath = string.Empty;

                            // A new protocol instance is used for the upload; the download
                            // instance was disposed earlier.
                            protocol = new FileReconciliationProtocol(m_Connection);
                            protocol.OnError += (sender, ex) =>
                                {
                                    exception = ex;
                                };
                            protocol.OnStatus += (sender, e) =>
                                {
                                    if (e != null)
                                    {
                                        AddStatus(e.Message, false);
                                    }
                                };
                            // The protocol reports the remote path of the uploaded file through
                            // this event, and that path is handed to ExecuteRPCFile. If the event
                            // never fires, the path stays empty.
                            protocol.OnCustomUploadComplete += (sender, remoteFilePath) =>
                                {
                                    rpcFilePath = remoteFilePath;
                                };
                            // Uploads the recorded command events as the RPCCommands file, using
                            // the same timeout.
                            protocol.Upload(RPCLogger.Events, "RPCCommands", timeout);
                            protocol.Dispose();

                            // An upload error aborts before execution; the catch block then
                            // unlocks and closes.
                            if (exception != null)
                            {
                                throw exception;
                            }

                            // The bar title changes here because executing the batch is the
                            // lengthy step of this path.
                            ShowProgressBar(true, Program.ResourceManager.GetString("TitleProcessingUserOperations"));
                            AddStatus(Program.ResourceManager.GetString("StatusDatabaseBatchInProgress"), false);
                            // Runs the uploaded command file on the panel; a non-success reply is
                            // reported and counted as a failure.
                            response = m_Connection.UserDBSocket.ExecuteRPCFile(rpcFilePath);
                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusDatabaseBatchFailed"), response), false);
                            }
                            else
                            {
                                AddStatus(Program.ResourceManager.GetString("StatusDatabaseBatchSucceeded"), false);
                                dbDirty = true;
                            }

                            // #35474, We must tell the CHUI after we process the batch now.
                            m_Connection.RealTimeSocket.ConfigurationFileTransferComplete(ConfigurationWrittenTypes.Succeeded);
                            // The timestamp is re-read after the batch so the stored value matches
                            // what the panel now reports.
                            lastModifiedTimestamp = m_Connection.UserDBSocket.GetLastModifiedTimestamp();
                        }
                        else
                        {
                            // Without the batch, the writes were applied one by one, so only the
                            // panel's last-modified timestamp is bumped and re-read. On failure
                            // the timestamp read at the start is kept.
                            response = m_Connection.UserDBSocket.UpdateLastModifiedTimestamp();
                            if (response != ResponseTypes.Success)
                            {
                                m_DbFailureOccured = true;
                                AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToUpdateLastModifiedTimestamp"), response), false);
                            }
                            else
                            {
                                AddStatus(Program.ResourceManager.GetString("StatusUpdatedLastModifiedTimestamp"), false);
                                lastModifiedTimestamp = m_Connection.UserDBSocket.GetLastModifiedTimestamp();
                            }
                        }
                    }

                    // Saves the panel's timestamp locally in its own NHibernate session and
                    // transaction, so the next send can tell whether the panel has changed. When
                    // nothing was written, this still records a panel-side change that happened
                    // since the last send.
                    if (ValmemexSession.CurrentPanel.LastModifiedUsersTime != lastModifiedTimestamp)
                    {
                        ValmemexSession.CurrentPanel.LastModifiedUsersTime = lastModifiedTimestamp;
                        IDaoFactory daoFactory = new NHibernateDaoFactory();
                        IPanelDao panelDao = daoFactory.GetPanelDao();
                        using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            using (ITransaction transaction = session.BeginTransaction())
                            {
                                panelDao.ChangeLastModifiedUsersTime(session, ValmemexSession.CurrentPanel);
                                transaction.Commit();
                            }
                        }
                    }

                    // The dirty flag is cleared, in memory and in the local database, only when
                    // every write succeeded. After a failure, the next send reconciles again even
                    // if the timestamps match.
                    if (((UserStorage)ValmemexSession.CurrentPanel).UserDatabaseObjectsDirty && !m_DbFailureOccured)
                    {
                        ((UserStorage)ValmemexSession.CurrentPanel).UserDatabaseObjectsDirty = false;
                        IDaoFactory daoFactory = new NHibernateDaoFactory();
                        IPanelDao panelDao = daoFactory.GetPanelDao();
                        using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            using (ITransaction transaction = session.BeginTransaction())
                            {
                                panelDao.ChangeUserDatabaseObjectsDirty(session, ValmemexSession.CurrentPanel);
                                transaction.Commit();
                            }
                        }
                    }

                    // Cleared before the unlock call so that, if unlocking throws, the catch block
                    // does not try a second time.
                    lockDatabase = false;
                    m_Connection.UserDBSocket.UnlockDatabase(uniqueSenderId, uniqueSenderId);
                }

                // Reached both after a full reconciliation and when the timestamp check skipped
                // it.
                ShowProgressBar(false, string.Empty);

                // The user database is closed only when something was written. Success or failure
                // is reported only when there was something to write or a failure occurred.
                if (dbDirty == true || m_DbFailureOccured == true)
                {
                    if (dbDirty == true)
                    {
                        m_Connection.CloseUserDatabase();
                    }

                    if (m_DbFailureOccured == true)
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusDatabaseSendUnsuccessful"), false);
                    }
                    else
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusDatabaseSendSuccessful"), false);
                    }
                }
                else
                {
                    AddStatus(Program.ResourceManager.GetString("StatusNoDatabaseChangesDetected"), false);
                }
            }
            catch (Exception ex)
            {
                // A missing connection or an interrupted or aborted thread ends the method at
                // once, with no cleanup, status line or history step.
                if (m_Connection == null ||
                    ex is System.Threading.ThreadInterruptedException ||
                    ex is System.Threading.ThreadAbortException)
                {
                    return;
                }

                // If anything went wrong, make sure to release all the resources.
                try
                {
                    // Each cleanup call has its own try, so a failed unlock does not prevent the
                    // close.
                    if (lockDatabase == true)
                    {
                        m_Connection.UserDBSocket.UnlockDatabase(uniqueSenderId, uniqueSenderId);
                    }
                }
                catch
                {
                    // Silently fail.
                }

                // Closes only if a write was attempted, matching the normal path.
                try
                {
                    if (dbDirty == true)
                    {
                        m_Connection.CloseUserDatabase();
                    }
                }
                catch
                {
                    // Silently fail.
                }

                // The full exception goes to the log, while the user sees only its message.
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Users Database send failed", ex);

                // Status and message box are guarded too; control then continues to the history
                // configuration.
                try
                {
                    AddStatus(Program.ResourceManager.GetString("UserDatabaseSendFailed"), false);
                    ShowErrorMessageBox(ex.Message);
                }
                catch
                {
                    // Silently fail.
                }
            }


            // Send History Configuration - Begin
            try
            {
                // Open the history database when neccessary, close the history database when finished...
                m_Connection.OpenHistoryDatabase("VALMEMEX", timeout); // Lock the database as early as possible
                // History settings are sent even when the user database send failed above. The
                // history database is opened with the same timeout, and its current settings are
                // read first.
                m_Connection.HistoryDBSocket.Timeout = timeout;

                HistoryConfig hc = m_Connection.HistoryDBSocket.GetHistoryConfig();
                // Only a difference in capacity or threshold triggers a write.
                if (hc.HistoryLogCapacity != ValmemexSession.CurrentPanel.HistoryLogCapacity ||
                    hc.ThresholdPercentage != ValmemexSession.CurrentPanel.HistoryThresholdPercentage)
                {
                    // The local values are narrowed to the 16-bit capacity and 8-bit threshold
                    // fields of the config object before sending.
                    hc.HistoryLogCapacity = (UInt16)ValmemexSession.CurrentPanel.HistoryLogCapacity;
                    hc.ThresholdPercentage = (Byte)ValmemexSession.CurrentPanel.HistoryThresholdPercentage;
                    ResponseTypes response = m_Connection.HistoryDBSocket.SetHistoryConfig(hc);

                    // Missing permission ends this block in the catch below with a message box. A
                    // security rejection or any other failure is only reported as a status line.
                    if (response == ResponseTypes.FailedDueToInvalidPermissions)
                    {
                        throw new Exception(Program.ResourceManager.GetString("ManufacturerUserNotAuthorized"));
                    }
                    else if (response == ResponseTypes.CommandRejectedBecauseOfSecurity)
                    {
                        AddStatus(String.Format(Program.ResourceManager.GetString("CannotLockUserDatabase"), response), false);
                    }
                    else if (response != ResponseTypes.Success)
                    {
                        AddStatus(String.Format(Program.ResourceManager.GetString("StatusFailedToModifyHistoryConfigParameters"), response), false);
                    }
                    else
                    {
                        AddStatus(Program.ResourceManager.GetString("StatusModifiedHistoryConfigParameters"), false);
                        // A successful change marks that the panel needs a reboot; the flag is
                        // only set here.
                        m_PanelRebootRequired = true;
                    }
                }


            }
            catch (Exception ex)
            {
                // As above, a missing connection or a thread interrupt or abort ends the method
                // without any report.
                if (m_Connection == null ||
                    ex is System.Threading.ThreadInterruptedException ||
                    ex is System.Threading.ThreadAbortException)
                {
                    return;
                }

                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Database send failed", ex);

                // History failures get their own status text and message box, separate from the
                // user database ones.
                AddStatus(Program.ResourceManager.GetString("HistoryDatabaseSendFailed"), false);
                ShowErrorMessageBox(ex.Message);
            }
        }
    }
}
