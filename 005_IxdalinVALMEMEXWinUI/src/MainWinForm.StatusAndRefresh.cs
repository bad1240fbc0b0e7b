#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI;
using Ixdalin.VALMEMEX.Win.UI.Views;
using Ixdalin.Utilities;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using MessageBox = Ixdalin.VALMEMEX.Domain.MessageBox;

#endregion Using Directives

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Application's Main Form
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        #region Private Methods

        /// <summary>
        /// Displays the appropriate view depending on what type the selected object is.
        /// </summary>
        /// <param name="selectedObject">The selected object</param>
        private void SetSelectedObject(object selectedObject)
        {
            // Callers clear m_OkToSelectObject to suppress reselection, for example while the tree
            // is being rebuilt; the grids then keep their current object.
            if (!m_OkToSelectObject)
            {
                return;
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("Start SetSelectedObject ({0})", selectedObject == null ? "null" : selectedObject.ToString()); }
            object stat = null;
            try
            {
                // Ported-device wrappers and multi-selections are shown as an empty grid; clearing
                // them here also sends the null path below, which resets the label and disables
                // toolbar item 3.
                if ((selectedObject is Ixdalin.VALMEMEX.Application.PortedDeviceUI) || (selectedObject is System.Collections.IList))
                {
                    selectedObject = null;
                }

                // Reassigning only on change keeps the grid's state when the same object is
                // reselected; the area-arming view is reloaded only on a real change, so
                // m_AllowAreaArmingView keeps its previous value otherwise.
                if (m_PropertyPageView.PropGrid.SelectedObject != selectedObject)
                {
                    m_PropertyPageView.PropGrid.SelectedObject = selectedObject;
                    // Reset first so that any non-area object, or an area with no visible arming
                    // devices, hides the area-arming pane at the end of the method.
                    m_AllowAreaArmingView = false;
                    if (selectedObject is Area)
                    {
                        Area area = selectedObject as Area;
                        if (area.GetArmingRelationshipVisibleDeviceList().Count > 0)
                        {
                            m_AllowAreaArmingView = true;
                            m_AreaArmingView.LoadArea(area);
                            m_DockingManager.SetDockLabel(m_AreaArmingView, string.Format("{0}: {1}", Program.ResourceManager.GetString("Area Arming"), selectedObject).Trim());
                        }
                    }
                }
                else
                {
                    // Required to handle properties with events (e.g., NACDevice.NACModelTypeID)
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
                if (selectedObject == null)
                {
                    m_DockingManager.SetDockLabel(m_PropertyPageView, Program.ResourceManager.GetString("Properties"));
                }
                else
                {
                    m_DockingManager.SetDockLabel(m_PropertyPageView, string.Format("{0}: {1}", Program.ResourceManager.GetString("Properties"), selectedObject).Trim());
                    // Set the selected device to the paired device if the selected object is an Input/Output expander,
                    // but only if the device is a LSNx Input/Output expander paired to a SmartKeypad.
                    if (selectedObject is CaldelioArmingUnit
                        && (selectedObject as CaldelioArmingUnit).ArmingDevice != null
                        && (selectedObject as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.ExpanderInputOutput)
                    {
                        // From here on selectedObject is the paired expander, not the arming unit
                        // shown in the property grid, so the status lookup and the toolbar enable
                        // below use the paired device's SIID.
                        selectedObject = (selectedObject as CaldelioArmingUnit).ArmingDevice;
                    }
                    try
                    {
                        // SIID is read by reflection, so any selected type without a public string
                        // SIID property throws here; the empty catch then leaves stat null and the
                        // diagnostics pane is cleared instead of failing the selection.
                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase((string)Ixdalin.Utilities.Reflection.Reflection.GetType(selectedObject).GetProperty("SIID").GetValue(selectedObject, null));

                        if (m_Status.ContainsKey(siid))
                        {
                            stat = m_Status[siid];
                        }
                    }
                    catch
                    {
                    }
                }
                // Toolbar item 3 is tied to having a selection; its index must match the grid
                // toolbar's layout.
                m_PropertyPageView.PropGrid.Toolbar.Items[3].Enabled = (selectedObject != null);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled) { m_Logger.Error("Error setting selected object", ex); }
                throw new ApplicationException(string.Format("Error setting selected object", ex));
            }
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("End SetSelectedObject"); }
            // Runs outside the try so diagnostics are updated only after the selection succeeded;
            // when the selection fails the exception is rethrown above and this is skipped.
            SetDiagnosticsObject(stat);

            // The pane is shown only when both the user's toggle is checked and the selected area
            // has visible arming devices.
            m_DockingManager.SetDockVisibility(m_AreaArmingView, (m_AreaArmingToolStripCheckBox.Checked && m_AllowAreaArmingView));
        }

        /// <summary>
        /// Displays the appropriate view depending on what type the selected object is.
        /// </summary>
        /// <param name="selectedObject">The selected object</param>
        private void SetDiagnosticsObject(object selectedObject)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetDiagnosticsObjectHandler(SetDiagnosticsObject), new object[] { selectedObject });
                return;
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("Start SetDiagnosticsObject ({0})", selectedObject == null ? "null" : selectedObject.ToString()); }
            try
            {
                bool hideActionButton = true;
                bool refreshDiagnostics = false;
                // A point device that serves as the arming device of a SmartKeypad shows no
                // diagnostics of its own, so the status passed in is dropped and the pane is
                // cleared.
                if (m_PropertyPageView != null
                    && m_PropertyPageView.PropGrid != null
                    && m_PropertyPageView.PropGrid.SelectedObject != null
                    && m_PropertyPageView.PropGrid.SelectedObject is PointDevice
                    && IsArmingDeviceOnSmartKey(m_PropertyPageView.PropGrid.SelectedObject as Device))
                {
                    selectedObject = null;
                }

                // Computed before the assignment so it reflects whether the diagnostics object
                // actually changed; action buttons are rebuilt only on a change.
                refreshDiagnostics = !(m_DiagnosticsView.PropGrid.SelectedObject == selectedObject);
                m_DiagnosticsView.PropGrid.SelectedObject = selectedObject;

                // Diagnostics are hidden when there is nothing to show, no panel connection, or
                // the operator lacks diagnostic rights; refreshDiagnostics is forced true so the
                // action pane is hidden as well.
                if (selectedObject == null || m_Connection == null || !ValmemexSession.Operator.CanRunPanelDiagnostics())
                {
                    m_DockingManager.SetDockLabel(m_DiagnosticsView, Program.ResourceManager.GetString("Diagnostics"));
                    m_DockingManager.SetDockVisibility(m_DiagnosticsView, false);
                    m_AllowDiagnosticsView = false;
                    m_AllowActionButtonView = false;
                    refreshDiagnostics = true;
                }
                else
                {
                    m_DockingManager.SetDockLabel(m_DiagnosticsView, string.Format("{0}: {1}",
                        Program.ResourceManager.GetString("Diagnostics"), selectedObject).Trim());
                    // Visibility follows the menu toggle, but m_AllowDiagnosticsView records that
                    // the pane may be shown if the user turns it on later.
                    m_DockingManager.SetDockVisibility(m_DiagnosticsView, m_DiagDetailsToolStripMenuItem.Checked);
                    m_AllowDiagnosticsView = true;

                    if (refreshDiagnostics)
                    {
                        m_AllowActionButtonView = false;
                        if (selectedObject is AreaStatus)
                        {
                            AreaStatus areaStatus = selectedObject as AreaStatus;
                            RefreshAvailableDiagnosticActions(ValmemexSession.CurrentPanel.GetSiidForDatabase(areaStatus.AreaSiid), areaStatus.AreaName);
                            hideActionButton = false;
                        }
                        else if (selectedObject is DeviceStatusBase)
                        {
                            DeviceStatusBase deviceStatus = selectedObject as DeviceStatusBase;
                            RefreshAvailableDiagnosticActions(ValmemexSession.CurrentPanel.GetSiidForDatabase(deviceStatus.DeviceSiid), deviceStatus.DeviceName);
                            hideActionButton = false;
                        }
                    }
                }

                // Clear ActionButtonView
                if (refreshDiagnostics)
                {
                    // hideActionButton stays true for status objects that are neither area nor
                    // device status, and for the no-diagnostics path, so the action pane is hidden
                    // in those cases.
                    if (hideActionButton)
                    {
                        m_DockingManager.SetDockVisibility(m_ActionButtonView, false);
                    }
                }
            }
            catch
            {
            }
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("End SetDiagnosticsObject"); }
        }

        /// <summary>
        /// Shows or hides the Action Button View control
        /// depending on the existence of available diagnostics
        /// actions for the specified siid of a particular area or device.
        /// </summary>
        private void RefreshAvailableDiagnosticActions(string siid, string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new RefreshAvailableDiagnosticActionsHandler(RefreshAvailableDiagnosticActions), new object[] { siid, name });
                return;
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("Start RefreshAvailableDiagnosticActions ({0} {1})", siid, name); }
            bool showActionButtonView = false;
            // Actions are offered only for objects that currently have a status entry; with no
            // entry the pane is always hidden.
            if (m_Status.ContainsKey(siid))
            {
                Area area = ValmemexSession.CurrentPanel.FindAreaBySiid(siid);
                // An area and a diagnostic object can share a SIID; when both have actions, the
                // second CreateButtons call replaces the area's buttons.
                if (area != null && area.AvailableDiagnosticActions.Count > 0)
                {
                    bool enabled = true;
                    if (m_RefreshDiagToolStripButton != null)
                    {
                        // Buttons inherit the refresh button's enabled state so actions stay
                        // disabled while a diagnostics refresh is running.
                        enabled = m_RefreshDiagToolStripButton.Enabled;
                    }
                    m_ActionButtonView.CreateButtons(area.AvailableDiagnosticActions, siid, enabled);
                    m_DockingManager.SetDockLabel(m_ActionButtonView, string.Format("{0}: {1}", Program.ResourceManager.GetString("Actions"), name));
                    // The pane is only shown when the user's Actions toggle is checked;
                    // m_AllowActionButtonView still records that actions exist.
                    showActionButtonView = m_DiagActionsToolStripMenuItem.Checked;
                    m_AllowActionButtonView = true;
                }

                DiagnosticObject diagnosticObject = PanelHelper.FindDiagnosticObject(siid);
                if (diagnosticObject != null && diagnosticObject.AvailableDiagnosticActions.Count > 0)
                {
                    bool enabled = true;
                    if (m_RefreshDiagToolStripButton != null)
                    {
                        enabled = m_RefreshDiagToolStripButton.Enabled;
                    }
                    m_ActionButtonView.CreateButtons(diagnosticObject.AvailableDiagnosticActions, siid, enabled);
                    m_DockingManager.SetDockLabel(m_ActionButtonView, string.Format("{0}: {1}", Program.ResourceManager.GetString("Actions"), name));
                    showActionButtonView = m_DiagActionsToolStripMenuItem.Checked;
                    m_AllowActionButtonView = true;
                }
            }
            m_DockingManager.SetDockVisibility(m_ActionButtonView, showActionButtonView);
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.InfoFormat("End RefreshAvailableDiagnosticActions"); }
        }

        /// <summary>
        /// Updates the color of the connected status.
        /// </summary>
        /// <param name="text">The text to show in the connected status panel.</param>
        /// <param name="color">The background color of the connected status panel.</param>
        private void UpdateConnectedStatus(string text, Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateConnectedStatusHandler(UpdateConnectedStatus), new object[] { text, color });
                return;
            }
            m_ConnectedStatusBarPanel.Text = text;
            m_ConnectedStatusBarPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(color);
        }

        /// <summary>
        /// Updates the general status on the status bar.
        /// </summary>
        /// <param name="text">The text to place on the status bar.</param>
        /// <param name="color">The color of the text.</param>
        internal void UpdateGeneralStatus(string text, Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateGeneralStatusHandler(UpdateGeneralStatus), new object[] { text, color });
                return;
            }
            // The timestamp is baked into the panel text, which is then copied to the output view
            // without a second timestamp.
            m_GeneralStatusBarPanel.Text = string.Format("[{0}]: {1}", DateTime.Now.ToString(), text);
            m_GeneralStatusBarPanel.ForeColor = color;
            AddOutputMessage(m_GeneralStatusBarPanel.Text, false);

            // Pumps messages so the new status paints during long UI-thread operations such as
            // validation.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Updates the specified view with the specified special message, timestamp is prepended by default.
        /// </summary>
        /// <param name="text">The message text to add to the output view.</param>
        private void AddOutputMessage(string text, bool includeTimestamp)
        {
            AddOutputMessage(text, includeTimestamp, true);
        }

        /// <summary>
        /// Updates the specified view with the specified special message i.e. prepend timestamp etc.
        /// </summary>
        /// <param name="text">The message text to add to the output view.</param>
        private void AddOutputMessage(string text, bool includeTimestamp, bool doEvents)
        {
            if (this.InvokeRequired)
            {
                // The marshalled call always passes doEvents false, so a background caller never
                // pumps messages on the UI thread through this path.
                this.Invoke(new AddOutputMessageHandler(AddOutputMessage), new object[] { text, includeTimestamp, false });
                return;
            }

            if (includeTimestamp)
            {
                m_OutputView.AddMessage(string.Format("[{0}]: {1}", DateTime.Now.ToString(), text));
            }
            else
            {
                m_OutputView.AddMessage(text);
            }
            if (doEvents)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Hides the progress bar
        /// </summary>
        private void HideProgressBar()
        {
            // Range 0 to 100 with value 0 keeps Value within Maximum while hidden.
            UpdateProgressStatus(false, ProgressBarStyles.WaitingGradient, 0, 100);
        }

        /// <summary>
        /// Updates the progress bar with the specified value and style.
        /// </summary>
        /// <param name="value">The value to set the progress bar to.</param>
        private void UpdateProgressBar(int value, int maxValue)
        {
            UpdateProgressStatus(true, ProgressBarStyles.Tube, value, maxValue);
        }

        private void ShowWaitingGradientProgressBar()
        {
            UpdateProgressStatus(true, ProgressBarStyles.WaitingGradient, 0, 100);
        }

        /// <summary>
        /// Updates the status of the progress bar on the status bar.
        /// </summary>
        /// <param name="value">The value to set the progress bar to.</param>
        /// <param name="style">The style of the progress bar.</param>
        private void UpdateProgressStatus(bool visible, ProgressBarStyles style, int value, int maxValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateProgressStatusHandler(UpdateProgressStatus), new object[] { visible, style, value, maxValue });
                return;
            }
            m_ProgressBar.ProgressStyle = style;
            // Maximum is set before Value so a new value above the old maximum is accepted.
            m_ProgressBar.Maximum = maxValue;
            m_ProgressBar.Value = value;
            // The waiting animation runs only while visible and in the waiting style, so hiding
            // the bar also stops it.
            m_ProgressBar.WaitingGradientEnabled = visible && (style == ProgressBarStyles.WaitingGradient);
            m_ProgressBar.Visible = visible;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Enables or disables the specified tool strip item.
        /// </summary>
        /// <param name="item">The tool strip item to enable or disable.</param>
        /// <param name="enable">True if item should be enabled; false if not.</param>
        private void EnableToolStipItem(ToolStripItem item, bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EnableToolStipItemHandler(EnableToolStipItem), new object[] { item, enable });
                return;
            }
            item.Enabled = enable;
        }

        /// <summary>
        /// Sets the visibility of the specified control.
        /// </summary>
        /// <param name="control">The control to set the visibility of.</param>
        /// <param name="visible">True if the control should be shown; false if not.</param>
        private void SetControlVisibility(Control control, bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetControlVisibilityHandler(SetControlVisibility), new object[] { control, visible });
                return;
            }
            control.Visible = visible;
        }

        /// <summary>
        /// Creates and displays a message box with the specified parameters.
        /// </summary>
        /// <param name="text">The text to display in the message box.</param>
        /// <param name="caption">The caption to display in the message box.</param>
        /// <param name="buttons">One of the MessageBoxButtons values that specifies which buttons to display in the message box.</param>
        /// <param name="icon">One of the MessageBoxIcon values that specifies which icon to display in the message box.</param>
        /// <param name="defaultButton">One of the MessageBoxDefaultButton values that specifies the default button for the message box.</param>
        /// <returns>One of the DialogResult values.</returns>
        private System.Windows.Forms.DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (this.InvokeRequired)
            {
                // The dialog result comes back through Invoke, so background callers block until
                // the user answers.
                return (System.Windows.Forms.DialogResult)this.Invoke(new ShowMessageBoxHandler(ShowMessageBox), new object[] { text, caption, buttons, icon, defaultButton });
            }

            // Tree selection events are detached while the dialog is open so node selection cannot
            // change the selected object underneath it; the finally block always reattaches them.
            m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
            try
            {
                MessageBox messageBox = new MessageBox();
                // Each box is recorded in m_MessageBoxList so other code in the form can reach
                // open boxes.
                m_MessageBoxList.Add(messageBox);
                return messageBox.Show(this, text, caption, buttons, icon, defaultButton);
            }
            finally
            {
                m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(OnPanelExplorerViewNodeSelected);
            }
        }

        /// <summary>
        /// The nonblocking message box is created on a separate thread
        /// that will keep the UI free to be worked with while the message
        /// box is still open.
        /// </summary>
        /// <param name="text">The text to show in the message box.</param>
        /// <param name="caption">The message box caption.</param>
        /// <param name="buttons">The buttons to show in the message box.</param>
        /// <param name="icon">The image to have in the message box.</param>
        /// <param name="defaultButton">The default action of the return key.</param>
        private void ShowNonBlockingMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Create and start the thread passing in the text, caption, buttons, icon, and defaultButton
            Thread messageBoxThread = new Thread(() => ShowMessageBox(text, caption, buttons, icon, defaultButton));
            // The thread's ShowMessageBox call marshals itself back to the UI thread with Invoke,
            // so the dialog is still owned by the form while this thread waits on the result.
            messageBoxThread.Start();
        }

        /// <summary>
        /// Validates the uniqueness of all names in the panel.
        /// </summary>
        private void ValidatePanelUniqueNames()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke can throw ObjectDisposedException when the form closes during
                    // validation; that case is caught below and ignored.
                    this.Invoke(new MethodInvoker(ValidatePanelUniqueNames));
                    return;
                }
                // Logger
                if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start ValidatePanelUniqueNames"); }
                // Runs only when the last validation chosen was the duplicate-name check;
                // ValidatePanel handles the opposite case, so exactly one of the two does work.
                if ((ValmemexSession.CurrentPanel != null) && (m_LastClickedDuplicateValidate))
                {
                    // Update the status bar
                    UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelDuplicateNamesValidationStartStatusMessage"), Color.Black);
                    // The error list is replaced, not appended, so it holds only the
                    // duplicate-name results.
                    m_ErrorListView.LoadErrors(ValmemexSession.CurrentPanel.ValidateAllUniqueNames());
                    UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelDuplicateNamesValidationFinishedStatusMessage"), Color.Black);
                }
                // Logger
                if (m_Logger.IsInfoEnabled) { m_Logger.Info("End ValidatePanelUniqueNames"); }
            }
            catch (ObjectDisposedException)
            {
                // Doesn't seem worthy of logging since it was cancelled.
            }
        }

        /// <summary>
        /// Validates the panel.
        /// </summary>
        private void ValidatePanel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(ValidatePanel));
                    return;
                }
                // Logger
                if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start ValidatePanel"); }
                if ((ValmemexSession.CurrentPanel != null) && (!m_LastClickedDuplicateValidate))
                {
                    // Update the status bar
                    UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelValidationStartStatusMessage"), Color.Black);
                    // The error list is replaced with the full validation results.
                    m_ErrorListView.LoadErrors(ValmemexSession.CurrentPanel.ValidateAll());
                    UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelValidationFinishedStatusMessage"), Color.Black);
                }
                // Logger
                if (m_Logger.IsInfoEnabled) { m_Logger.Info("End ValidatePanel"); }
            }
            catch (ObjectDisposedException)
            {
                // Doesn't seem worthy of logging since it was cancelled.
            }
        }

        private void RefreshDevice(Device device)
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshDevice"); }
            // Unlike the other marshalling helpers this logs on both threads, so a marshalled call
            // writes its Start and End entries twice.
            if (this.InvokeRequired)
            {
                this.Invoke(new RefreshDeviceHandler(RefreshDevice), new object[] { device });
            }
            else
            {
                m_PanelExplorerView.RefreshDevice(device);
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshDevice"); }
        }

        private void RefreshHardware()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshHardware"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshHardware));
            }
            else
            {
                m_PanelExplorerView.RefreshHardware();
                // The property grid is refreshed only when the hardware group is showing, since
                // only then can it display hardware objects.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Hardware)
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshHardware"); }
        }

        private void RefreshAreas()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshAreas"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshAreas));
            }
            else
            {
                m_PanelExplorerView.RefreshAreas();
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshAreas"); }
        }

        private void RefreshInputs()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshInputs"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshInputs));
            }
            else
            {
                m_PanelExplorerView.RefreshInputs();
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshInputs"); }
        }

        private void RefreshOutputs()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshOutputs"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshOutputs));
            }
            else
            {
                m_PanelExplorerView.RefreshOutputs();
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshOutputs"); }
        }

        private void RefreshUsers()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshUsers"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshUsers));
            }
            else
            {
                m_PanelExplorerView.RefreshUsers();
                // Controls are reloaded only if the users group is the one on screen.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Users)
                {
                    RefreshControls();
                }
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshUsers"); }
        }

        private void RefreshSchedules()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshSchedules"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshSchedules));
            }
            else
            {
                m_PanelExplorerView.RefreshSchedules();
                // Controls are reloaded only if the schedules group is the one on screen.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Schedules)
                {
                    RefreshControls();
                }
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshSchedules"); }
        }

        private void RefreshLPR()
        {
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("Start RefreshLPR"); }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshLPR));
            }
            else
            {
                m_PanelExplorerView.RefreshLPR();
                // Controls are reloaded only if the LPR group is the one on screen.
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.LPR)
                {
                    RefreshControls();
                }
            }
            // Logger
            if (m_Logger.IsInfoEnabled) { m_Logger.Info("End RefreshLPR"); }
        }

        /// <summary>
        /// Refreshes the quick items tool tip information on mouse hover.
        /// </summary>
        private void RefreshQuickItems()
        {
            string tooltipText;
            foreach (ToolStripItem item in m_MainRibbon.Header.QuickItems)
            {
                tooltipText = item.ToolTipText;
                if (item is QuickButtonReflectable)
                {
                    // A reflected button's Tag holds its visibility as a bool, and a null Tag
                    // means visible; any other Tag type makes this cast throw.
                    item.Visible = ((QuickButtonReflectable)item).ReflectedButton.Tag == null ? true : (bool)((QuickButtonReflectable)item).ReflectedButton.Tag;
                    // The tooltip shows the reflected button's text so it follows any text change
                    // on the ribbon button.
                    tooltipText = ((QuickButtonReflectable)item).ReflectedButton.Text;
                }
                else if (item is QuickToolstripReflectable)
                {
                    // Same rule as for buttons: a null Tag means visible, otherwise the Tag must
                    // be a bool.
                    item.Visible = ((QuickToolstripReflectable)item).ReflectedToolStrip.Tag == null ? true : (bool)(((QuickToolstripReflectable)item).ReflectedToolStrip.Tag);
                    tooltipText = ((QuickToolstripReflectable)item).ReflectedToolStrip.Text;
                }
                else if (item is QuickDropDownButtonReflectable)
                {
                    // Drop-down quick items keep their visibility and only take the text from the
                    // reflected button.
                    tooltipText = ((QuickDropDownButtonReflectable)item).ReflectedDropDownButton.Text;
                }
                // A new tooltip is built for every item on each call, replacing any earlier one.
                ToolTipInfo info = new ToolTipInfo() { BackColor = SystemColors.Info };
                info.Header.Text = tooltipText;
                m_SuperToolTip.SetToolTip(item, info);
            }
        }

        /// <summary>
        /// Creates a List View Item SubItem.
        /// </summary>
        /// <param name="key">The fully qualified key name of the property.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns>ListViewItem.ListViewSubItem</returns>
        private ListViewItem.ListViewSubItem CreateSubItem(string key, string value)
        {
            ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
            subItem.Name = key;
            subItem.Text = value;
            return subItem;
        }

        private void RefreshControls()
        {
            RefreshControls(null);
        }

        private bool IsArmingDeviceOnSmartKey(Device obj)
        {
            if (obj is PointDevice)
            {
                PointDevice pointDevice = obj as PointDevice;
                // Check if the point device is connected to a SmartKeypad Annunciator CALDELIO port.
                if (pointDevice != null
                    && pointDevice.ConnectedTo != null
                    && pointDevice.ConnectedTo is CALDELIOPointPort
                    && pointDevice.ConnectedTo.ParentDevice != null
                    && pointDevice.ConnectedTo.ParentDevice is SmartkeyDevice
                    && pointDevice.ConnectedTo.StaticPosition == (pointDevice.ConnectedTo.ParentDevice as SmartkeyDevice).ArmingDeviceStaticPosition)
                {
                    return true;
                }
            }
            // Null and any non-point device return false.
            return false;
        }

        #endregion Private Methods
    }
}
