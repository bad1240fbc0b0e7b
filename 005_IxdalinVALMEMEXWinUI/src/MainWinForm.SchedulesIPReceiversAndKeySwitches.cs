/*
 * Handles the main form's work of deleting panel users, creating and deleting schedules and IP
 * receivers, and building key switch devices, some of them virtual. Most operations follow the
 * same path: check a rule on ValmemexSession.CurrentPanel, ask the user to confirm, change the
 * domain object and the m_PanelExplorerView tree, then call RefreshControls and select m_WorkArea.
 * During tree removal the NodeSelected handler is detached so selection changes do not fire
 * OnPanelExplorerViewNodeSelected. When a user or IP receiver is still referenced, the references
 * go to m_FindResultsView instead of being deleted. Panel validation after some deletions runs on
 * a new background thread.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Reflection;

using CrystalDecisions.CrystalReports.Engine;

using Syncfusion.Drawing;

using Syncfusion.Windows.Forms.Tools;

using Syncfusion.Windows.Forms.Grid;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.MAP.Communication;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.MigrationLibrary;

using System.Collections.Generic;
using log4net;
using System.Security.Principal;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{   /// <summary>
    ///  This is the VALMEMEX Main form for the VALMEMEX application.
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        #region - Delete User -

        /// <summary>
        /// Deletes a panel user only when no reference to it is found from the current panel. If a
        /// reference exists, a Yes answer only lists the references in m_FindResultsView, and the
        /// user is kept. A null user only produces the start and end log lines. When
        /// confirmDeletion is false, the final confirmation prompt is skipped, and so are
        /// RefreshControls and the work area selection.
        /// </summary>
        private void DeleteUser(PanelUser user, bool confirmDeletion)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteUser {0}", user);
            }

            if (user != null)
            {
                // Confirm deletion by checking for references.
                bool bDeleteUser = true;

                // The DebugSolutionExplorer override takes a separate branch. That branch skips
                // the CreatableUserTypes check and shows the raw references without remapping them
                // to owning devices.
                if (Program.ApplicationOverrides.DebugSolutionExplorer)
                {
                    Cursor = Cursors.WaitCursor;

                    // The search roots start with one entry, the panel's PanelUserList property.
                    // The same list is passed to both ReferenceExists and FindAllReferences so
                    // that both searches start from the same place.
                    List<FindResult> startingRoots = new List<FindResult>();
                    startingRoots.Add(new FindResult(ValmemexSession.CurrentPanel, "PanelUserList"));

                    // bDeleteUser becomes false as soon as the reference search reports that the
                    // user is reachable from the current panel, and that blocks the deletion
                    // further down.
                    bDeleteUser = !Reflection.ReferenceExists(ValmemexSession.CurrentPanel, user, true, startingRoots);

                    Cursor = Cursors.Default;

                    // The prompt appears only when the user is in use. Answering Yes shows where
                    // the user is referenced and does not delete it, because bDeleteUser stays
                    // false.
                    if (!bDeleteUser &&
                        (ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("CannotDeleteUserInfoText"), user),
                            Program.ResourceManager.GetString("In Use"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                    {
                        Cursor = Cursors.WaitCursor;

                        List<FindResult> refs = Reflection.FindAllReferences(ValmemexSession.CurrentPanel, user, true, startingRoots);
                        foreach (FindResult result in refs)
                        {
                            // Replaces the display text of each result with the localized property
                            // name, looked up by PropertyName in the GlobalizedObjectConverter
                            // descriptors. PropertyName must therefore match a property that the
                            // converter exposes for FoundObject.
                            PropertyDescriptor pd =
                                new GlobalizedObjectConverter().GetProperties(result.FoundObject)[result.PropertyName];

                            result.DisplayName = pd.DisplayName;
                        }

                        // The wait cursor stays on while the results load, and the dockable view
                        // is shown only after the cursor is reset.
                        m_FindResultsView.LoadResults(refs);
                        Cursor = Cursors.Default;
                        ShowDockableControl(m_FindResultsView);
                    }
                }
                else
                {
                    // User types missing from CreatableUserTypes can never be deleted here. The
                    // user gets an error box, and no reference search is run.
                    if (!PanelUserOptions.CreatableUserTypes.Contains(user.UserType))
                    {
                        bDeleteUser = false;

                        ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("UserCannotBeDeletedErrorText"), user),
                            Program.ResourceManager.GetString("UserCannotBeDeletedErrorCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        Cursor = Cursors.WaitCursor;

                        List<FindResult> startingRoots = new List<FindResult>();
                        startingRoots.Add(new FindResult(ValmemexSession.CurrentPanel, "PanelUserList"));
                        // This is the same reference test as in the debug branch. Here, though,
                        // the found references are later remapped to their owning devices before
                        // display.
                        bDeleteUser = !Reflection.ReferenceExists(ValmemexSession.CurrentPanel, user, true, startingRoots);

                        Cursor = Cursors.Default;

                        if (!bDeleteUser &&
                            (ShowMessageBox(
                                string.Format(Program.ResourceManager.GetString("CannotDeleteUserInfoText"), user),
                                Program.ResourceManager.GetString("In Use"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                        {
                            Cursor = Cursors.WaitCursor;

                            List<FindResult> refs = Reflection.FindAllReferences(ValmemexSession.CurrentPanel, user, true, startingRoots);

                            foreach (FindResult result in refs)
                            {
                                PropertyDescriptor pd =
                                    new GlobalizedObjectConverter().GetProperties(result.FoundObject)[result.PropertyName];

                                result.DisplayName = pd.DisplayName;

                                // Here we want to find out the owning KeySwitch which has this pin
                                if (result.FoundObject is KeySwitchAction)
                                {
                                    foreach (Device device in ValmemexSession.CurrentPanel.DeviceListPP)
                                    {
                                        if (device is KeySwitchDevice)
                                        {
                                            if ((device as KeySwitchDevice).KeySwitchActionListPP.Contains((result.FoundObject as KeySwitchAction)))
                                            {

                                                result.DisplayName = string.Format("{0}: {1}", result.FoundObject, result.DisplayName);
                                                result.FoundObject = device;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // This runs after the key switch remap and before the output
                                // function remap. A key switch device reached from an action is
                                // therefore checked for connection, while an output device reached
                                // from an output function is not. For example, an action on an
                                // unconnected key switch shows as "{action}: {property}
                                // ({Unconnected text})".
                                if (result.FoundObject is Device && !(result.FoundObject as Device).IsConnectedToPanel)
                                {
                                    result.DisplayName = string.Format("{0} ({1})", result.DisplayName, Program.ResourceManager.GetString("Unconnected"));
                                }
                                // Here we want to find the owning device which has this output functions
                                if (result.FoundObject is OutputFunction)
                                {
                                    foreach (Device device in ValmemexSession.CurrentPanel.DeviceListPP)
                                    {
                                        if (device is OutputDevice)
                                        {
                                            if ((device as OutputDevice).OutputFunctions.OutputFunctions.Contains((result.FoundObject as OutputFunction)))
                                            {
                                                result.DisplayName = string.Format("{0}: {1}", result.FoundObject, result.DisplayName);
                                                result.FoundObject = device;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            m_FindResultsView.LoadResults(refs);
                            Cursor = Cursors.Default;
                            ShowDockableControl(m_FindResultsView);
                        }
                    }
                }

                // Reached only when no reference blocked the deletion. With confirmDeletion true,
                // the user must answer Yes to a prompt that shows UserLoginId.
                if (bDeleteUser)
                {
                    if (!confirmDeletion ||
                        (ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("DeleteUserConfirmText"), user.UserLoginId),
                            Program.ResourceManager.GetString("DeleteConfirmCaption"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                        {
                        try
                        {
                            // Detaches the selection handler while the node is removed, so the
                            // tree's selection change does not run OnPanelExplorerViewNodeSelected
                            // on a node that is going away. The finally block reattaches the
                            // handler even if RemoveUser throws.
                            m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                            m_PanelExplorerView.RemoveUser(user);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                        }
                        // The domain object is destroyed only after its tree node is gone. The
                        // local is then cleared, so the end log line prints an empty value after a
                        // successful delete.
                        user.Destroy();
                        user = null;
                        if (confirmDeletion)
                        {
                            RefreshControls();
                            m_WorkArea.Select();
                        }
                        // Panel validation runs on a separate thread so the UI is not held up. It
                        // starts only after an actual deletion.
                        new Thread(() => ValidatePanel()).Start();
                    }
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteUser {0}", user);
            }
        }

        #endregion

        #region - Schedule -

        /// <summary>
        /// Adds a new schedule when the panel has room for another scheduled action. A wizard,
        /// pre-filled with a generated unique name, collects the details. The schedule is added to
        /// the panel first and then to the tree. Controls are refreshed for it only if the tree
        /// returns a node. Any exception is logged at Info level and shown in an error box instead
        /// of escaping.
        /// </summary>
        private void CreateSchedule()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateSchedule");
            }

            try
            {
                // When the panel is at its limit, an informational box is shown and nothing is
                // created.
                if (ValmemexSession.CurrentPanel.CanAddAnotherScheduledAction())
                {
                    string newSkedName = ValmemexSession.CurrentPanel.GenerateNewScheduleName(Program.ResourceManager.GetString("Schedule"));
                    // The using block disposes the wizard after the dialog closes. The Schedule
                    // result is read inside it, before disposal.
                    using (ScheduleWizard sw = new ScheduleWizard(newSkedName))
                    {
                        if (sw.ShowDialog(this) == DialogResult.OK)
                        {
                            ScheduledAction newSkedAction = sw.Schedule;

                            // The schedule joins the panel before the tree is asked for a node. A
                            // null node leaves the schedule on the panel but neither selected nor
                            // refreshed.
                            ValmemexSession.CurrentPanel.AddScheduledAction(newSkedAction);

                            if (m_PanelExplorerView.AddSchedule(newSkedAction) != null)
                            {
                                RefreshControls(newSkedAction);
                                m_WorkArea.Select();
                            }
                        }
                    }
                }
                else
                {
                    ShowMessageBox(
                        GlobalizedResourceManager.GetString("CannotAddSkedsInfoText"),
                        Program.ResourceManager.GetString("CannotAddCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                // The failure is written only when Info logging is enabled. The message box
                // appears either way.
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Schedule Create Failed", ex);
                }

                ShowMessageBox(
                    ex.Message,
                    Program.ResourceManager.GetString("ErrorMessageCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateSchedule");
            }
        }

        /// <summary>
        /// Deletes a schedule after a Yes confirmation that shows its name. A null schedule only
        /// logs. Answering No leaves everything unchanged.
        /// </summary>
        private void DeleteSchedule(ScheduledAction sked)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteSchedule {0}", sked);
            }
            // The action list is captured before the schedule is destroyed, because the firmware
            // check below inspects it after the tree node has been removed.
            IList<Ixdalin.VALMEMEX.Domain.Action> actions = sked != null ? sked.ActionList : null;

            if (sked != null &&
                (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteScheduleConfirmText"), sked.Name),
                                Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
            {
                try
                {
                    // The handler is detached around the tree removal for the same reason as in
                    // DeleteUser.
                    m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                    m_PanelExplorerView.RemoveSchedule(sked);
                }
                finally
                {
                    m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                }

                // The enum values are compared as integers, so this relies on firmware types being
                // numbered in ascending order. The check applies only to panels below Version4
                // while connected, and only when the schedule had actions. One ValidatePanel
                // thread starts for each OnIPAction in the list.
                if (((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType < (int)PanelFirmwareVersionTypes.Version4) &&
                    ValmemexSession.Connected && actions != null && actions.Count > 0)
                {
                    foreach (Ixdalin.VALMEMEX.Domain.Action action in actions)
                    {
                        if (action is OnIPAction)
                        {
                            new Thread(() => ValidatePanel()).Start();
                        }
                    }
                }

                // The captured list is dropped before Destroy, and the refresh and work area
                // selection follow the destruction.
                actions = null;
                sked.Destroy();
                sked = null;

                RefreshControls();
                m_WorkArea.Select();
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteSchedule {0}", sked);
            }
        }

        #endregion

        #region - IPReceiver -

        /// <summary>
        /// Creates an IP receiver directly, without a wizard. It uses a generated unique name and
        /// is limited by the communicator's capacity check. The receiver is added to the
        /// communicator before the tree, and controls are refreshed for it only when the tree
        /// returns a node. Failures are logged at Info level and shown to the user.
        /// </summary>
        private void CreateIPReceiver()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateIPReceiver");
            }

            try
            {
                if (ValmemexSession.CurrentPanel.IPCommunicator.CanAddAnotherIPReceiver())
                {
                    string IPReceiverName = ValmemexSession.CurrentPanel.GenerateNewIPReceiverName(Program.ResourceManager.GetString("IPReceiverName"));
                    IPReceiver ipReceiver = new IPReceiver(IPReceiverName);

                    ValmemexSession.CurrentPanel.IPCommunicator.AddIPReceiver(ipReceiver, true);

                    if (m_PanelExplorerView.AddIPReceiver(ipReceiver) != null)
                    {
                        RefreshControls(ipReceiver);
                        m_WorkArea.Select();
                    }
                }
                else
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("CannotAddIPReceiversInfoText"),
                                   Program.ResourceManager.GetString("CannotAddCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("IP Receiver Create Failed", ex);
                }

                ShowMessageBox(ex.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateIPReceiver");
            }
        }

        /// <summary>
        /// Adds an already built IP receiver, such as a pasted copy, after renaming it to a freshly
        /// generated unique name so it does not keep the name of its source. When the capacity
        /// check fails, the receiver is neither renamed nor added. Errors are handled the same way
        /// as in CreateIPReceiver.
        /// </summary>
        private void CreateIPReceiverOnPaste(IPReceiver ipReceiver)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateIPReceiverOnPaste");
            }

            try
            {
                if (ValmemexSession.CurrentPanel.IPCommunicator.CanAddAnotherIPReceiver())
                {
                    // The rename happens before AddIPReceiver, so the communicator and the tree
                    // both see only the new name.
                    ipReceiver.Name = ValmemexSession.CurrentPanel.GenerateNewIPReceiverName(Program.ResourceManager.GetString("IPReceiverName"));

                    ValmemexSession.CurrentPanel.IPCommunicator.AddIPReceiver(ipReceiver, true);

                    if (m_PanelExplorerView.AddIPReceiver(ipReceiver) != null)
                    {
                        RefreshControls(ipReceiver);
                        m_WorkArea.Select();
                    }
                }
                else
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("CannotAddIPReceiversInfoText"),
                                   Program.ResourceManager.GetString("CannotAddCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("IP Receiver Paste Failed", ex);
                }

                ShowMessageBox(ex.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateIPReceiverOnPaste");
            }
        }

        /// <summary>
        /// Deletes an IP receiver unless it fills a role on the panel or in an event group. In that
        /// case the user can open a list of those roles instead, and the receiver is kept. A null
        /// receiver only logs.
        /// </summary>
        private void DeleteIPReceiver(IPReceiver ipReceiver)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteIPReceiver {0}", ipReceiver);
            }

            if (ipReceiver != null)
            {
                // Confirm deletion by checking for references.
                bool bDeleteIPReceiver = true;
                // bStartFindReferences records whether at least one role slot matched.
                // startingRoots collects one FindResult per matching slot for display.
                bool bStartFindReferences = false;
                List<FindResult> startingRoots = new List<FindResult>();
                IPCommunicator IPColn = ValmemexSession.CurrentPanel.IPCommunicator;
                // The in-use check runs when the panel is offline, or when it is connected with IP
                // communication enabled. A connected panel with IPC disabled skips straight to the
                // plain delete confirmation.
                if ((ValmemexSession.Connected && ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes) || (!ValmemexSession.Connected))
                {
                    // Find all the references and bring up the FindResults screen to show the user the 
                    // reference(s) to this IPR before deleting it.
                    if (ValmemexSession.CurrentPanel.IPCommunicator.PrimaryIPReceiver == ipReceiver || ValmemexSession.CurrentPanel.IPCommunicator.BackupIPReceiver == ipReceiver ||
                        ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting == ipReceiver ||
                        ValmemexSession.CurrentPanel.IsIPReceiverConnectedToEventGroup(ipReceiver))
                    {
                        string deleteInfoText = string.Empty;
                        // The wording of the in-use message depends on whether
                        // AllowPanelEventReporting is TWO.
                        if (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.TWO)
                        {
                            deleteInfoText = Program.ResourceManager.GetString("CannotDeleteDeviceInfoText");
                        }
                        else
                        {
                            deleteInfoText = Program.ResourceManager.GetString("CannotDeleteDeviceInfoTextForNonIP");
                        }
                        // Once the receiver is in use, the final delete prompt never appears in
                        // this call, whatever the user answers next.
                        bDeleteIPReceiver = false;
                        // bStartFindReferences is still false at this point, so the condition
                        // comes down to whether the user answers Yes to the in-use prompt.
                        if (
                              bStartFindReferences ||
                              (!bStartFindReferences &&
                              ShowMessageBox(string.Format(deleteInfoText, ipReceiver),
                                Program.ResourceManager.GetString("In Use"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                        {
                            // Unlike DeleteUser, no reflection search runs here. Each known slot
                            // holding the receiver becomes one FindResult with its localized
                            // property name. For example, a receiver set as primary and as
                            // Destination2 of one event group produces two entries.
                            if (ValmemexSession.CurrentPanel.IPCommunicator.PrimaryIPReceiver == ipReceiver)
                            {
                                bStartFindReferences = true;
                                FindResult findResult = new FindResult(IPColn, "PrimaryIPReceiver");
                                PropertyDescriptor pd =
                                    new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                findResult.DisplayName = pd.DisplayName;
                                startingRoots.Add(findResult);
                            }

                            if (ValmemexSession.CurrentPanel.IPCommunicator.BackupIPReceiver == ipReceiver)
                            {
                                bStartFindReferences = true;
                                FindResult findResult = new FindResult(IPColn, "BackupIPReceiver");
                                PropertyDescriptor pd =
                                    new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                findResult.DisplayName = pd.DisplayName;
                                startingRoots.Add(findResult);
                            }
                            if (ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverForShutdownReporting == ipReceiver)
                            {
                                bStartFindReferences = true;
                                FindResult findResult = new FindResult(IPColn, "IPReceiverForShutdownReporting");
                                PropertyDescriptor pd =
                                    new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                findResult.DisplayName = pd.DisplayName;
                                startingRoots.Add(findResult);
                            }
                            // Every event group's four destination slots are checked separately,
                            // so a receiver can add up to four entries per group.
                            foreach (EventGroups eventGroup in ValmemexSession.CurrentPanel.EventGroupsListPP)
                            {
                                // First Destination
                                if (eventGroup.Destination1IPReceiver == ipReceiver)
                                {
                                    bStartFindReferences = true;
                                    FindResult findResult = new FindResult(eventGroup, "Destination1IPReceiver");
                                    PropertyDescriptor pd =
                                        new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    findResult.DisplayName = pd.DisplayName;
                                    startingRoots.Add(findResult);
                                }
                                // Second Destination
                                if (eventGroup.Destination2IPReceiver == ipReceiver)
                                {
                                    bStartFindReferences = true;
                                    FindResult findResult = new FindResult(eventGroup, "Destination2IPReceiver");
                                    PropertyDescriptor pd =
                                        new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    findResult.DisplayName = pd.DisplayName;
                                    startingRoots.Add(findResult);
                                }
                                // Third Destination
                                if (eventGroup.Destination3IPReceiver == ipReceiver)
                                {
                                    bStartFindReferences = true;
                                    FindResult findResult = new FindResult(eventGroup, "Destination3IPReceiver");
                                    PropertyDescriptor pd =
                                        new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    findResult.DisplayName = pd.DisplayName;
                                    startingRoots.Add(findResult);
                                }
                                // Fouth Destination
                                if (eventGroup.Destination4IPReceiver == ipReceiver)
                                {
                                    bStartFindReferences = true;
                                    FindResult findResult = new FindResult(eventGroup, "Destination4IPReceiver");
                                    PropertyDescriptor pd =
                                        new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];

                                    findResult.DisplayName = pd.DisplayName;
                                    startingRoots.Add(findResult);
                                }
                            }

                            // If none of the checked slots matched, the list stays empty and the
                            // results view is not shown.
                            if (bStartFindReferences)
                            {
                                m_FindResultsView.LoadResults(startingRoots);
                                ShowDockableControl(m_FindResultsView);
                            }
                        }
                    }
                }
                // Reached when no role blocked the deletion. The prompt shows the receiver's Name,
                // and only Yes removes it.
                if (bDeleteIPReceiver &&
                    (ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("DeleteIPReceiverConfirmText"), ipReceiver.Name),
                            Program.ResourceManager.GetString("DeleteConfirmCaption"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                {
                    try
                    {
                        // The selection handler is detached around the tree removal and always
                        // reattached in finally. After that, the receiver is destroyed and the
                        // controls are refreshed.
                        m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                        m_PanelExplorerView.RemoveIPReceiver(ipReceiver);
                    }
                    finally
                    {
                        m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
                    }
                    ipReceiver.Destroy();
                    ipReceiver = null;

                    RefreshControls();
                    m_WorkArea.Select();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteIPReceiver {0}", ipReceiver);
            }
        }

        #endregion

        #region - Virtual Devices -

        /// <summary>
        /// Builds a VirtualKeySwitchDevice from a KeySwitchDevice. The copy gets its own Guid,
        /// keeps the source Name and gets a fresh action list in which each action is rebuilt
        /// according to its operation type. Area-based actions get new lists that refer to the same
        /// Area objects. An unsupported operation type throws InvalidOperationException.
        /// </summary>
        private static VirtualKeySwitchDevice KeySwitchCopy(KeySwitchDevice From)
        {
            // The device is created through Activator with an empty name and the source's Panel as
            // constructor arguments, so a constructor taking those two arguments must exist.
            object obj = Activator.CreateInstance(typeof(VirtualKeySwitchDevice), new object[] { string.Empty, From.Panel });
            // The bulk property copy comes first. Guid, Name and the action list are then
            // overwritten, so whatever the copy placed in KeySwitchActionList is replaced and not
            // shared with the source.
            ObjectCopy.Copy(From, obj);
            (obj as DomainObject).Guid = Guid.NewGuid();
            (obj as Device).Name = From.Name;
            (obj as VirtualKeySwitchDevice).KeySwitchActionList = new List<KeySwitchAction>();
            foreach (KeySwitchAction keySwitchAction in From.KeySwitchActionListPP)
            {
                // Make returns a new action for the operation type, and the switch below fills in
                // its type-specific data.
                KeySwitchAction keySwitchActionCopy = KeySwitchDevice.Make(keySwitchAction.KeySwitchOperationType);
                switch (keySwitchAction.KeySwitchOperationType)
                {
                    // Arm actions copy each area through AddArea into a new list and also carry
                    // over ExitDelay.
                    case KeySwitchOperationTypes.ArmArea:
                        (keySwitchActionCopy as KeySwitchArmAreaAction).AreaList = new List<Area>();
                        foreach (Area area in (keySwitchAction as KeySwitchArmAreaAction).AreaList)
                        {
                            (keySwitchActionCopy as KeySwitchArmAreaAction).AddArea(area);
                        }
                        (keySwitchActionCopy as KeySwitchArmAreaAction).ExitDelay = (keySwitchAction as KeySwitchArmAreaAction).ExitDelay;
                        break;
                    // Disarm and silence actions have no list handling here and rely entirely on
                    // the property copy.
                    case KeySwitchOperationTypes.DisarmArea:
                    case KeySwitchOperationTypes.SilenceAlarms:
                        Ixdalin.Utilities.ObjectCopy.Copy(keySwitchAction, keySwitchActionCopy);
                        break;
                    // Reset, motion detector test and silent-key actions copy only their area
                    // lists, each into a new list through AddArea.
                    case KeySwitchOperationTypes.ResetCommand:
                        (keySwitchActionCopy as KeySwitchResetCommandAction).AreaList = new List<Area>();
                        foreach (Area area in (keySwitchAction as KeySwitchResetCommandAction).AreaList)
                        {
                            (keySwitchActionCopy as KeySwitchResetCommandAction).AddArea(area);
                        }
                        break;
                    case KeySwitchOperationTypes.MotionDetectorTest:
                        (keySwitchActionCopy as KeySwitchMotionDetectorTestAction).AreaList = new List<Area>();
                        foreach (Area area in (keySwitchAction as KeySwitchMotionDetectorTestAction).AreaList)
                        {
                            (keySwitchActionCopy as KeySwitchMotionDetectorTestAction).AddArea(area);
                        }
                        break;
                    case KeySwitchOperationTypes.InternalProgramOn:
                        // Walks the enum range InternalProgram1 to InternalProgram14, reading flag
                        // index i-1 for each value. Only true flags are set on the copy, and false
                        // ones keep the new action's default.
                        for (int i = (int)InternalProgramTypes.InternalProgram1; i <= (int)InternalProgramTypes.InternalProgram14; i++) 
                        {
                            if ((keySwitchAction as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i-1]) 
                            {
                                (keySwitchActionCopy as KeySwitchIPOnOffAction).InternalProgramsOnOff.InternalProgram[i-1] = true;
                            }
                        }
                        break;
                    case KeySwitchOperationTypes.InternalProgramOff:
                        // Same flag copy as above for the off-only variant, using
                        // InternalProgramsOnlyOff.
                        for (int i = (int)InternalProgramTypes.InternalProgram1; i <= (int)InternalProgramTypes.InternalProgram14; i++) 
                        {
                            if ((keySwitchAction as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i-1]) 
                            {
                                (keySwitchActionCopy as KeySwitchIPOnlyOffAction).InternalProgramsOnlyOff.InternalProgram[i-1] = true;
                            }
                        }
                        break;
                    case KeySwitchOperationTypes.SilentKey:
                        (keySwitchActionCopy as KeySwitchSilentAction).AreaList = new List<Area>();
                        foreach (Area area in (keySwitchAction as KeySwitchSilentAction).AreaList)
                        {
                            (keySwitchActionCopy as KeySwitchSilentAction).AddArea(area);
                        }
                        break;
                    // Any other operation type aborts the copy. When called from
                    // CreateKeySwitchDevice, the exception ends up in that method's error box.
                    default:
                        throw new InvalidOperationException("No keyswitch of this type defined");
                }
                (obj as VirtualKeySwitchDevice).AddKeySwitchAction(keySwitchActionCopy);
            }
            return obj as VirtualKeySwitchDevice;
        }

        /// <summary>
        /// Runs the key switch wizard with a generated name and, on OK, places either the wizard's
        /// device or a virtual copy of it in obj, then returns true. On cancel or error it returns
        /// false and leaves obj unchanged. Being static, it shows the wizard without an owner and
        /// reports errors through the domain MessageBox.
        /// </summary>
        public static bool CreateKeySwitchDevice(ref object obj, bool bIsVirtual)
        {
            try
            {
                string newDeviceName = ValmemexSession.CurrentPanel.GenerateNewKeySwitchDeviceName(bIsVirtual);
                using (KeySwitchWizard ksw = new KeySwitchWizard(newDeviceName))
                {
                    if (ksw.ShowDialog() == DialogResult.OK)
                    {
                        if (bIsVirtual)
                        {
                            // For the virtual case, the copy is made and given its post-creation
                            // step first. The wizard's own device is destroyed and cleared
                            // afterwards, because KeySwitchCopy reads from it.
                            obj = MainWinForm.KeySwitchCopy(ksw.KeySwitch);
                            (obj as Device).AfterVirtualDeviceCreated();
                            ksw.KeySwitch.Destroy();
                            ksw.KeySwitch = null;
                        }
                        else
                        {
                            // For a physical device, the wizard's object itself is handed back, so
                            // it is not destroyed.
                            obj = ksw.KeySwitch;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // No form instance is available in a static method, so the domain MessageBox is
                // shown with a null owner.
                Ixdalin.VALMEMEX.Domain.MessageBox messageBox = new Ixdalin.VALMEMEX.Domain.MessageBox();
                messageBox.Show(null, ex.Message, GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
        #endregion
    }
}
