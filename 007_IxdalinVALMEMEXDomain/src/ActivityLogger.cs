/*
 * Turns application activities into structured log4net entries that ActivityEvent can later read
 * back. Each public method fixes a category, group, severity and, where needed, a message key and
 * message parameters, then calls one of the private Log overloads. The short overloads fill in
 * panel details from ValmemexSession.CurrentPanel; the long overloads take panel details from the
 * caller. Every path ends in the eight-argument Log, which stores all fields in
 * log4net.GlobalContext.Properties before calling Info. Those global properties are the only state
 * shared between calls, so each call must set all of them before Info runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// static class for logging activity events
    /// </summary>
    public static class ActivityLogger
    {
        #region Fields

        /// <summary>
        /// The logger is named after ActivityLogger itself, found through reflection on the current
        /// method's declaring type. Whether anything is written depends on how log4net is
        /// configured for that name.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region private methods

        /// <summary>
        /// handles logging the event
        /// </summary>
        static private void Log(ActivityCategoryTypes category, ActivityCategoryGroupTypes group, ActivitySeverityTypes severity)
        {
            // Used for events with no details text. The empty message key makes
            // ActivityEvent.Details return an empty string.
            Log(category, group, severity, string.Empty);
        }
       
        /// <summary>
        /// handles logging the event
        /// </summary>
        static private void Log(ActivityCategoryTypes category, ActivityCategoryGroupTypes group, ActivitySeverityTypes severity, string messageKey)
        {
            // A new empty list is passed rather than null because the foreach in the final
            // overload would throw on null. An empty list turns into an empty MessageParameters
            // string.
            Log(category, group, severity, messageKey, new List<string>());
        }

        /// <summary>
        /// handles logging the event
        /// </summary>
        static private void Log(ActivityCategoryTypes category, ActivityCategoryGroupTypes group, ActivitySeverityTypes severity, string messageKey, List<string> messageParameters)
        {
            // These defaults are kept when no panel is open, so the event is stored as not
            // applicable and ActivityEvent.PanelName shows the localized not-applicable text.
            string panelName = string.Empty;
            string serialNumber = string.Empty;
            PanelTypes panelType = PanelTypes.NotApplicable;

            // get the panel info from the current panel (if any)
            if (ValmemexSession.CurrentPanel != null)
            {
                panelName = ValmemexSession.CurrentPanel.PanelConfigurationName;
                panelType = PanelTypes.Map5000; // currently every panel is a Map5000
                serialNumber = ValmemexSession.CurrentPanel.SerialNumber;
            }

            // Panel details gathered from the session go through the same final overload that
            // callers with explicit panel details use.
            Log(panelName, serialNumber, panelType, category, group, severity, messageKey, messageParameters);
        }

        /// <summary>
        /// Used by events that name their own panel, such as a deleted or exported one, or that
        /// force PanelTypes.NotApplicable, such as login and application start. Panel details from
        /// the session are ignored on this path.
        /// </summary>
        static private void Log(string panelName, string serialNumber, PanelTypes panelType, ActivityCategoryTypes category, ActivityCategoryGroupTypes group, ActivitySeverityTypes severity)
        {
            Log(panelName, serialNumber, panelType, category, group, severity, string.Empty, new List<string>());
        }
        
        /// <summary>
        /// All event fields reach log4net through GlobalContext.Properties and not as method
        /// arguments, so every property must be set before the Info call at the end. Anything left
        /// unset would still hold the value from the previous event.
        /// </summary>
        static private void Log(string panelName, string serialNumber, PanelTypes panelType, ActivityCategoryTypes category, ActivityCategoryGroupTypes group, ActivitySeverityTypes severity, string messageKey, List<string> messageParameters)
        {
            // Enum values are cast to short before they are stored. ActivityEvent turns them back
            // into its enum types and then into display strings.
            log4net.GlobalContext.Properties["CategoryGroup"] = (short)group;
            log4net.GlobalContext.Properties["Severity"] = (short)severity;
            log4net.GlobalContext.Properties["ActivityCategory"] = (short)category;
            log4net.GlobalContext.Properties["PanelName"] = panelName;
            log4net.GlobalContext.Properties["PanelType"] = (short)panelType;
            log4net.GlobalContext.Properties["PanelSerialNumber"] = serialNumber;

            // combine the operator ID and login name into the field
            if (ValmemexSession.Operator != null)
            {
                // Stored as "id;loginName", for example "12;jsmith". ActivityEvent.ValmemexUserName
                // splits on ';' and treats id "0" as an unknown user.
                log4net.GlobalContext.Properties["ValmemexUserData"] = string.Format("{0};{1}",ValmemexSession.Operator.OperatorId, ValmemexSession.Operator.LoginName);
            }
            else
            {
                // "0;" keeps the two-token shape, so the Split in ValmemexUserName still yields an
                // index 1, and the "0" marks the user as unknown.
                log4net.GlobalContext.Properties["ValmemexUserData"] = "0;";
            }

            // combine the pieces of the parameter list together
            StringBuilder sb = new StringBuilder();
            // Parameters are joined in order, and ActivityEvent.Details passes the pieces to
            // string.Format, so list position i fills placeholder {i} in the resource text. For
            // example, { "Old", "New" } is stored as "Old", then char 5, then "New". A parameter
            // must not itself contain char 5, or it is split into extra pieces when read back.
            foreach(string msgParam in messageParameters)
            {
                if (sb.Length > 0)
                {
                    // The separator goes only between items, so one parameter is stored unchanged
                    // and an empty list becomes an empty string.
                    sb.Append((char)5);
                }
                sb.Append(msgParam);
            }
            // An empty string here makes ActivityEvent.Details skip string.Format and show the raw
            // resource text.
            log4net.GlobalContext.Properties["MessageParameters"] = sb.ToString();

            // log the event
            if (m_Logger.IsInfoEnabled)
            {
                // The message key is the logged message text, and ActivityEvent treats it as a
                // resource key. If Info is disabled, the global properties are still overwritten
                // but no entry is written.
                m_Logger.Info(messageKey);
            }
        }

      
        #endregion

        #region Logging Events

        /// <summary>
        /// logs the PanelCreated event
        /// </summary>
        static public void PanelCreated()
        {
            // Uses the session's current panel, so this should be called while the new panel is
            // the current panel.
            Log(ActivityCategoryTypes.PanelCreated,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the PanelOpened event
        /// </summary>
        static public void PanelOpened(string lockedBy, string lockedByOperatorName, bool viewOnly)
        {
            // Four outcomes: a lock without viewOnly is recorded as a lock override, and a lock
            // with viewOnly as a view-only open. With no lock, viewOnly means the user has no
            // update rights. With neither, a plain open with no details is recorded.
            if (!string.IsNullOrEmpty(lockedBy))
            {
                if (!viewOnly)
                {
                    // Both lock messages take the lock holder as {0} and the lock holder's
                    // operator name as {1}.
                    Log(ActivityCategoryTypes.PanelOpened,
                        ActivityCategoryGroupTypes.AccountEvents,
                        ActivitySeverityTypes.Info,
                        "ActivityMessage.PanelOpenedLockOverride",
                        new List<string>(new string[] { lockedBy, lockedByOperatorName }));
                }
                else
                {
                    // Same parameters as the lock-override case. Only the message key differs.
                    Log(ActivityCategoryTypes.PanelOpened,
                        ActivityCategoryGroupTypes.AccountEvents,
                        ActivitySeverityTypes.Info,
                        "ActivityMessage.PanelOpenedViewOnly",
                        new List<string>(new string[] { lockedBy, lockedByOperatorName }));
                }
            }
            else if (viewOnly)
            {
                // No parameters are sent, so the resource text is shown without formatting.
                Log(ActivityCategoryTypes.PanelOpened,
                    ActivityCategoryGroupTypes.AccountEvents,
                    ActivitySeverityTypes.Info,
                    "ActivityMessage.PanelOpenedNoUpdateRights"); 
            }
            else
            {
                // Neither locked nor view-only: only category, group and severity are recorded.
                Log(ActivityCategoryTypes.PanelOpened,
                    ActivityCategoryGroupTypes.AccountEvents,
                    ActivitySeverityTypes.Info);
            }
        }

        /// <summary>
        /// logs the PanelSaved event
        /// </summary>
        static public void PanelSaved()
        {
            Log(ActivityCategoryTypes.PanelSaved,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the PanelRenamed event
        /// </summary>
        static public void PanelRenamed(string originalName, string newName)
        {
            // Both names are passed as parameters because the session panel name reflects only one
            // of them.
            Log(ActivityCategoryTypes.PanelRenamed,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.PanelRenamed",
                new List<string>(new string[] {originalName, newName}));
        }

        /// <summary>
        /// logs the PanelDeleted event
        /// </summary>
        static public void PanelDeleted(string deletedPanelName, string deletedPanelSerialNumber)
        {
            // Panel details are passed explicitly with PanelTypes.Map5000, so the entry keeps the
            // deleted panel's name and serial number. It does not depend on what
            // ValmemexSession.CurrentPanel holds at this point.
            Log(deletedPanelName, 
                deletedPanelSerialNumber, 
                PanelTypes.Map5000, 
                ActivityCategoryTypes.PanelDeleted,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Warning);
        }

        /// <summary>
        /// logs the ConnectedToPanel event
        /// </summary>
        static public void PanelConnect()
        {
            Log(
                ActivityCategoryTypes.ConnectedToPanel,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the DisconnectedFromPanel event
        /// </summary>
        static public void PanelDisconnect(bool reboot)
        {
            // The reboot flag only selects the message key. Neither message takes parameters.
            Log(
                ActivityCategoryTypes.DisconnectedFromPanel,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info,
                reboot ? "ActivityMessage.PanelRebooted" : "ActivityMessage.PanelNotRebooted");
        }

        /// <summary>
        /// logs the PanelSend event
        /// </summary>
        static public void PanelSend()
        {
            Log(
                ActivityCategoryTypes.PanelSend,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the PanelFirmwareUpdateCompleted event
        /// </summary>
        static public void PanelFirmwareUpdateCompleted()
        {
            Log(
                ActivityCategoryTypes.PanelFirmwareUpdateCompleted,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the PanelFirmwareUpdateFailed event
        /// </summary>
        static public void PanelFirmwareUpdateFailed()
        {
            // This failure is logged at Critical severity, while the history failures below are
            // logged at Info.
            Log(
                ActivityCategoryTypes.PanelFirmwareUpdateFailed,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Critical);
        }

        /// <summary>
        /// logs the ZeroExitDelay event
        /// </summary>
        static public void PanelImportZeroExitDelay()
        {
            // Uses a message key with no parameters, so the details text is the plain resource
            // string.
            Log(
                ActivityCategoryTypes.ZeroExitDelay,
                ActivityCategoryGroupTypes.AccountEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.ZeroExitDelay");
        }


        /// <summary>
        /// logs the GetHistoryInitiated event
        /// </summary>
        static public void GetHistoryInitiated()
        {
            Log(ActivityCategoryTypes.GetHistoryStarted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the GetHistoryCompleted event
        /// </summary>
        static public void GetHistoryCompleted(int recordCount)
        {
            // The count is turned into text with the current culture at logging time. It fills
            // placeholder {0} of the message.
            Log(ActivityCategoryTypes.GetHistoryCompleted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.GetHistoryCompleted",
                new List<string>(new string[] { recordCount.ToString() }));
        }

        /// <summary>
        /// logs the GetHistoryFailed event
        /// </summary>
        static public void GetHistoryFailed()
        {
            // Only category, group and severity are recorded. No reason text is passed.
            Log(ActivityCategoryTypes.GetHistoryFailed, 
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info); 
        }

        /// <summary>
        /// logs the HistoryDeleted event
        /// </summary>
        static public void GetHistoryDeleted()
        {
            Log(ActivityCategoryTypes.HistoryDeleted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Warning);
        }

        /// <summary>
        /// logs the GetMandatoryHistoryInitiated event
        /// </summary>
        static public void GetMandatoryHistoryInitiated()
        {
            Log(ActivityCategoryTypes.GetMandatoryHistoryStarted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the GetMandatoryHistoryCompleted event
        /// </summary>
        static public void GetMandatoryHistoryCompleted(int recordCount)
        {
            // Uses the same message key as GetHistoryCompleted, so both events show the same
            // details text and differ only by category.
            Log(ActivityCategoryTypes.GetMandatoryHistoryCompleted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.GetHistoryCompleted",
                new List<string>(new string[] { recordCount.ToString() }));
        }

        /// <summary>
        /// logs the GetMandatoryHistoryFailed event
        /// </summary>
        static public void GetMandatoryHistoryFailed()
        {
            Log(ActivityCategoryTypes.GetMandatoryHistoryFailed,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the MandatoryHistoryDeleted event
        /// </summary>
        static public void GetMandatoryHistoryDeleted()
        {
            Log(ActivityCategoryTypes.MandatoryHistoryDeleted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Warning);
        }


        /// <summary>
        /// logs the GetIPCEventsHistoryInitiated event
        /// </summary>
        static public void GetIPCEventsHistoryInitiated()
        {
            Log(ActivityCategoryTypes.GetIPCEventsHistoryStarted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the GetIPCEventsHistoryCompleted event
        /// </summary>
        static public void GetIPCEventsHistoryCompleted(int recordCount)
        {
            // Same pattern as GetHistoryCompleted, but with its own message key for IPC event
            // history.
            Log(ActivityCategoryTypes.GetIPCEventsHistoryCompleted,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.GetIPCEventsHistoryCompleted",
                new List<string>(new string[] { recordCount.ToString() }));
        }

        /// <summary>
        /// logs the GetIPCEventsHistoryFailed event
        /// </summary>
        static public void GetIPCEventsHistoryFailed()
        {
            Log(ActivityCategoryTypes.GetIPCEventsHistoryFailed,
                ActivityCategoryGroupTypes.HistoryEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the PanelImported event
        /// </summary>
        static public void PanelImported(string importedPanelName, string importedPanelSerialNumber, string originalPanelName)
        {
            // Ordinary string comparison, so a difference in letter case also counts as a renamed
            // import. For example, importing "Main" as "Main 2" records "Main" as parameter {0}.
            if (importedPanelName != originalPanelName)
            {
                Log(importedPanelName,
                    importedPanelSerialNumber,
                    PanelTypes.Map5000,
                    ActivityCategoryTypes.PanelImported,
                    ActivityCategoryGroupTypes.ImportExportEvents,
                    ActivitySeverityTypes.Info,
                    "ActivityMessage.PanelImported",
                    new List<string>(new string[] { originalPanelName }));
            }
            else
            {
                // The name did not change, so no message key or parameters are stored.
                Log(importedPanelName,
                    importedPanelSerialNumber,
                    PanelTypes.Map5000,
                    ActivityCategoryTypes.PanelImported,
                    ActivityCategoryGroupTypes.ImportExportEvents,
                    ActivitySeverityTypes.Info);
            }
        }

         /// <summary>
        /// logs the PanelExported event
        /// </summary>
        static public void PanelExported(string exportedPanelName, string exportedPanelSerialNumber)
        {
            Log(exportedPanelName,
                exportedPanelSerialNumber,
                PanelTypes.Map5000,
                ActivityCategoryTypes.PanelExported,
                ActivityCategoryGroupTypes.ImportExportEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the login event
        /// </summary>
        static public void UserLogin()
        {
            // PanelTypes.NotApplicable is passed even if a panel is open, so the entry shows the
            // not-applicable panel text. The operator field is still filled from
            // ValmemexSession.Operator, and "0;" is stored when no operator is set.
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.Login,
                ActivityCategoryGroupTypes.OperatorEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// logs the logout event
        /// </summary>
        static public void UserLogout()
        {
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.Logout,
                ActivityCategoryGroupTypes.OperatorEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// Logs the invalid login event
        /// </summary>
        static public void InvalidUserLogin(string invalidOperatorName)
        {
            // The rejected operator name is stored only as message parameter {0}. The user field
            // is filled from ValmemexSession.Operator like any other event.
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.InvalidLogin,
                ActivityCategoryGroupTypes.OperatorEvents,
                ActivitySeverityTypes.Warning,
                "ActivityMessage.InvalidLogin",
                new List<string>(new string[] { invalidOperatorName }));
        }

         /// <summary>
        /// Logs the application start event
        /// </summary>
        static public void ApplicationStart()
        {
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.ApplicationStart,
                ActivityCategoryGroupTypes.SystemEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// Logs the application end event
        /// </summary>
        static public void ApplicationEnd()
        {
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.ApplicationEnd,
                ActivityCategoryGroupTypes.SystemEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// Logs the database migration event
        /// </summary>
        static public void DatabaseMigration(string oldRevision, string newRevision)
        {
            // The old and new revision strings become parameters {0} and {1}, in that order.
            Log(string.Empty,
                string.Empty,
                PanelTypes.NotApplicable,
                ActivityCategoryTypes.DatabaseMigrationOccured,
                ActivityCategoryGroupTypes.SystemEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.DatabaseMigration",
                new List<string>(new string[]{oldRevision,newRevision}));
        }

        /// <summary>
        /// Logs the PanelTimeSet event
        /// </summary>
        static public void PanelTimeSet(DateTime newTime)
        {
            // DateTime.ToString() formats with the culture active at logging time. The stored text
            // is kept as it is and is not reformatted when the entry is shown.
            Log(ActivityCategoryTypes.PanelTimeSet,
                ActivityCategoryGroupTypes.DiagnosticEvents,
                ActivitySeverityTypes.Info,
                "ActivityMessage.PanelTimeSet",
                 new List<string>(new string[] { newTime.ToString() }));
        }


        #region Unattended Mode
        /// <summary>
        /// Logs the event that unattended communication has successfully initialized.
        /// </summary>
        static public void UnattendedCommunicationInitiated()
        {
            Log(ActivityCategoryTypes.UnattendedCommunicationInitiated,
                ActivityCategoryGroupTypes.UnattendedEvents,
                ActivitySeverityTypes.Info);
        }

        /// <summary>
        /// Logs the event that unattended communication has failed.
        /// </summary>
        /// <param name="errorMessage">Reason for communication failure.</param>
        static public void UnattendedCommunicationFailure(string errorMessage)
        {
            // The error text is stored as a parameter. Because parameters are joined with char 5,
            // an error message containing that character would be split into more pieces when
            // ActivityEvent reads it back.
            Log(ActivityCategoryTypes.UnattendedCommFailure,
                ActivityCategoryGroupTypes.UnattendedEvents,
                ActivitySeverityTypes.Critical,
                "ActivityMessage.UnattendedCommunicationFailure",
                new List<string>(new string[] { errorMessage }));
        }

        /// <summary>
        /// Logs the event that the unattended operation has started.
        /// </summary>
        static public void UnattendedOperationStart()
        {
            Log(ActivityCategoryTypes.UnattendedOperationStarted,
                ActivityCategoryGroupTypes.UnattendedEvents,
                ActivitySeverityTypes.Info);
        }
        #endregion
        #endregion
    }
}
