/*
 * Declares the form's private delegate signatures and state enums, and implements the event
 * handlers that connect the ribbon, docking windows, explorer and editors to the rest of the form.
 * Most handlers forward their argument to a single form method. The validation-error and
 * find-result handlers share three fields: they set m_ValidationError or m_FindResult first, reset
 * m_PropertyToSelect, navigate to the object (FindWorkAreaObject may set m_PropertyToSelect along
 * the way), highlight the property, and then clear all of them. The Office menu keeps a one-shot
 * flag that is set in the item-click handler and consumed in the closing handler. Docking and
 * ribbon menu handlers localize, hide or sync menu entries as those menus appear.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AMS.Profile;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.MigrationLibrary;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities.Reflection;
using ComponentFactory.Krypton.Toolkit;
using Migrator;
using VisualHint.SmartPropertyGrid;
using Skybound.VisualTips;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using log4net;
using Action = Ixdalin.VALMEMEX.Domain.Action;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using MessageBox = System.Windows.Forms.MessageBox;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using SmartkeyDevice = Ixdalin.VALMEMEX.Domain.SmartkeyDevice;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// One static logger shared by every instance of the form, named after the declaring type
        /// found through reflection; the handlers below check IsErrorEnabled before building a log
        /// call.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each delegate fixes the signature of one UI operation so that the operation can be held
        /// as a typed delegate; the handlers in this part of the class do not use them.
        /// </summary>
        private delegate void AddOutputMessageHandler(string text, bool includeTimestamp, bool doEvents);
        private delegate void CertificateFailureMessageHandler(string text);
        private delegate void CertificateSuccessMessageHandler();
        private delegate void CheckForUpdateCompletedEventArgsParameterDelegate(CheckForUpdateCompletedEventArgs value);
        /// <summary>
        /// Returns the DialogResult, so whoever invokes this delegate gets back the user's answer
        /// along with the device-type conversion.
        /// </summary>
        private delegate DialogResult ConvertCaldelioDeviceTypesHandler(DiagnosticBlockCollection blocks, string siid);
        private delegate void DisconnectFromPanelHandler(DisconnectTypes disconnectType);
        private delegate void EnableDisableToolStripButtonsForOperatorHandler();
        private delegate void EnablePanelCommunicationHandler(bool enable);
        private delegate void EnableToolStipItemHandler(ToolStripItem item, bool enable);
        private delegate void RefreshAvailableDiagnosticActionsHandler(string siid, string name);
        private delegate void RefreshControlsHandler(object selectedObject);
        private delegate void RefreshDeviceHandler(Device device);
        private delegate void RefreshCaldelioDiagnosticsHandler(List<DiagnosticBlock> diagBlocks);
        private delegate void RestartTimerHandler(Timer timer);
        private delegate void SetControlVisibilityHandler(Control control, bool visible);
        private delegate void SetDiagnosticsObjectHandler(object selectedObject);
        /// <summary>
        /// Returns the SaveFileDialog itself rather than a path, so the caller reads the chosen
        /// file from the dialog.
        /// </summary>
        private delegate SaveFileDialog ShowCertificatePathHandler();
        private delegate void ShowDefaultCursorHandler();
        private delegate void ShowWaitCursorHandler();
        private delegate void UpdateConnectedStatusHandler(string text, Color color);
        private delegate void UpdateDeviceFirmwareHandler(string configPath);
        private delegate void UpdateGeneralStatusHandler(string text, Color color);
        /// <summary>
        /// Carries the full progress state in one call: visibility, bar style, current value and
        /// maximum value.
        /// </summary>
        private delegate void UpdateProgressStatusHandler(bool visible, ProgressBarStyles style, int value, int maxValue);

        /// <summary>
        /// Connection modes; Normal, Local and PPP are 0 to 2, and NOT_DEFINED is set to -1 so it
        /// cannot be confused with any real mode.
        /// </summary>
        private enum ConnectTypes
        {
            Normal = 0,
            Local = 1,
            PPP = 2,
            // no connection made yet
            NOT_DEFINED = -1
        }

        /// <summary>
        /// Ways of ending a panel session; the two reboot variants differ only by the NoPersist
        /// suffix.
        /// </summary>
        private enum DisconnectTypes
        {
            Disconnect = 0,
            DisconnectTimeout = 1,
            DisconnectWithReboot = 2,
            DisconnectWithRebootNoPersist = 3
        }

        /// <summary>
        /// Login state of the manufacture user; NotReceived stands apart from LoggedIn and
        /// LoggedOut as a third value.
        /// </summary>
        private enum ManufactureUserStatusType
        {
            LoggedIn = 0,
            LoggedOut = 1,
            NotReceived = 2
        }

        private void OnPanelDetailsToolStripMenuItemClicked(object sender, EventArgs e)
        {
            // Opens the panel details report directly; the sender and arguments are not used.
            ShowPanelDetailsReport();
        }

        private void RibbonControlAdvHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // A missing help file is reported with the file name taken from the exception, and any
            // other error is logged and then shown with its message, so no exception leaves this
            // handler.
            try
            {
                HelpHelper.ShowHelp(this);
            }
            catch (FileNotFoundException fnex)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnex.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", ex);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        ///  Handle CancelEvent while on Help button.
        /// </summary>
        private void MainWinFrm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same help flow as the ribbon's help request; e.Cancel is never set, so the
            // caption-bar help click goes on with its default handling after help is shown.
            try
            {
                HelpHelper.ShowHelp(this);
            }
            catch (FileNotFoundException fnex)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnex.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", ex);
                }
                ShowMessageBox(String.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// An event handler to disconnect a device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDisconnectDevice(object sender, Device e)
        {
            DisconnectDevice(e);
        }

        /// <summary>
        /// An event handler to delete a device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteDevice(object sender, Device e)
        {
            DeleteDevice(e);
        }

        /// <summary>
        /// An event handler to delete a point type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeletePointType(object sender, LSPointTypes e)
        {
            DeletePointType(e);
        }

        void OnDeleteArea(object sender, Level2Area e)
        {
            // Passes true as DeleteArea's second argument, in the same way OnDeleteUser passes
            // true to DeleteUser.
            DeleteArea(e, true);
        }

        /// <summary>
        /// Removing a device from an area goes through UnassignDevicesFromArea, as the work area's
        /// unassign does.
        /// </summary>
        void OnDeleteDeviceFromArea(object sender, AreaDevice e)
        {
            // The single device is wrapped in a one-element list because UnassignDevicesFromArea
            // takes a list.
            UnassignDevicesFromArea(new List<Device> { e.Device });
        }


        /// <summary>
        /// An event handler to create an operationSet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateOperationSet(object sender, EventArgs e)
        {
            CreateOperationSet();
        }

        /// <summary>
        /// An event handler to copy an operationSet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCopyOperationSet(object sender, OperationSet e)
        {
            CopyOperationSet(e);
        }

        /// <summary>
        /// An event handler to delete an operationSet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteOperationSet(object sender, OperationSet e)
        {
            DeleteOperationSet(e);
        }

        /// <summary>
        /// An event handler to create a day model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateDayModel(object sender, EventArgs e)
        {
            CreateDayModel();
        }

        /// <summary>
        /// An event handler to delete a day model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteDayModel(object sender, DayModel e)
        {
            DeleteDayModel(e);
        }


        /// <summary>
        /// An event handler to create a time model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateTimeModel(object sender, EventArgs e)
        {
            CreateTimeModel();
        }

        /// <summary>
        /// An event handler to delete a time model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteTimeModel(object sender, TimeModel e)
        {
            DeleteTimeModel(e);
        }


        /// <summary>
        /// An event handler to create a holiday
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateHoliday(object sender, EventArgs e)
        {
            CreateHoliday();
        }

        /// <summary>
        /// An event handler to delete a holiday
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteHoliday(object sender, Holiday e)
        {
            DeleteHoliday(e);
        }

        /// <summary>
        /// An event handler to create an area time model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateAreaTimeModel(object sender, EventArgs e)
        {
            CreateAreaTimeModel();
        }

        /// <summary>
        /// An event handler to delete an area time model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteAreaTimeModel(object sender, AreaTimeModel e)
        {
            DeleteAreaTimeModel(e);
        }

        /// <summary>
        /// An event handler to create an access profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateAccessProfile(object sender, EventArgs e)
        {
            CreateAccessProfile();
        }

        /// <summary>
        /// An event handler to delete an access profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteAccessProfile(object sender, AccessProfile e)
        {
            DeleteAccessProfile(e);
        }

        /// <summary>
        /// An event handler to Create SmartkeyProfile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateSmartkeyProfile(object sender, EventArgs e)
        {
            CreateSmartkeyProfile();
        }

        /// <summary>
        /// An event handler to Delete SmartkeyProfile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteSmartkeyProfile(object sender, SmartkeyProfile e)
        {
            DeleteSmartkeyProfile(e);
        }

        /// <summary>
        /// An event handler to create a user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCreateUser(object sender, EventArgs e)
        {
            CreateUser();
        }

        /// <summary>
        /// An event handler to copy a user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCopyUser(object sender, PanelUser e)
        {
            CopyUser(e);
        }

        /// <summary>
        /// An event handler to delete a user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteUser(object sender, PanelUser e)
        {
            DeleteUser(e, true);
        }

        // Create a Schedule
        void OnCreateScheduleEvent(object sender, EventArgs e)
        {
            CreateSchedule();
        }

        void OnDeleteScheduleEvent(object sender, ScheduledAction e)
        {
            // Forwards the scheduled action chosen in the view to DeleteSchedule.
            DeleteSchedule(e);
        }

        // Create an IP Receiver
        void OnCreateIPReceiverViaMenu(object sender, EventArgs e)
        {
            CreateIPReceiver();
        }

        // Delete the selected IP Receiver
        void OnDeleteIPReceiver(object sender, IPReceiver e)
        {
            DeleteIPReceiver(e);
        }

        void OnCreateIPReceiverOnPaste(object sender, IPReceiver e)
        {
            // On paste the sender supplies an IPReceiver, and CreateIPReceiverOnPaste receives it,
            // whereas the menu path creates a receiver without input.
            CreateIPReceiverOnPaste(e);
        }

        // Create LS point types
        void OnCreateLSPointTypes(object sender, EventArgs e)
        {
            // Forwards to CreateLSPointTypes; the event arguments carry nothing that is needed.
            this.CreateLSPointTypes();
        }

        void OnRemoveDevice(object sender, Device e)
        {
            // Only the explorer view's RemoveDevice is called here, unlike OnDeleteDevice, which
            // goes through the form's DeleteDevice.
            m_PanelExplorerView.RemoveDevice(e);
        }

        void OnEventEditorFocused(object sender, PanelEvent e)
        {
            // Focusing an event editor makes its PanelEvent the form's selected object.
            SetSelectedObject(e);
        }

        void OnActivityEditorFocused(object sender, Domain.ActivityEvent e)
        {
            // Same as the event editor, for activity events.
            SetSelectedObject(e);
        }

        private void OnValidationErrorClosed(object sender, ValidationError e)
        {
            // The first three branches each handle one error code in its own way; every other
            // error goes to the last branch, which navigates to the faulty object and highlights
            // its property.
            List<Area> areas;
            if (e.ErrorCode == ValidationErrorCodeTypes.IPCommunicatorHasNoIPAddress)
            {
                // The list has a single entry made with an "as" cast, so it holds null when the
                // error object is not an Area.
                areas = new List<Area> {e.ErrorObject as Area};
                ShowSmartkeyUserSummaryReport(areas);
            }
            else if ((e.ErrorCode == ValidationErrorCodeTypes.RSAKEYIsTooLow) && ValmemexSession.Connected)
            {
                // Operators allowed to change the passcode get the passcode dialog; everyone else
                // gets only an error message box.
                if (ValmemexSession.Operator.CanChangeValmemexPasscode())
                {
                    // The toolbar button's click handler is reused with null sender and arguments
                    // to open the passcode change.
                    OnChangePasscodeToolStripButtonClick(null, null);
                }
                else
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("UserPermissionVALMEMEXPasscodeMessage"),
                                   GlobalizedResourceManager.GetString("MapSecurityPanel.VALMEMEXPasscode.DisplayName"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (e.ErrorCode == ValidationErrorCodeTypes.BISPasscodeMissing)
            {
                // The modal BIS dialog starts from the panel's current passcode, and the panel
                // changes only when the dialog returns OK; the using block disposes the form on
                // both paths.
                using (m_ChangePasscodeFormBIS = new ChangePasscodeFormBIS())
                {
                    m_ChangePasscodeFormBIS.CurrentPasscode = ValmemexSession.CurrentPanel.BISPasscode;
                    if (m_ChangePasscodeFormBIS.ShowDialog(this) == DialogResult.OK)
                    {
                        ValmemexSession.CurrentPanel.BISPasscode = m_ChangePasscodeFormBIS.NewPasscode;
                    }
                }
            }
            else
            {
                // The error is kept in a field while the explorer and work area are navigated, the
                // property target is reset, and the selection is cleared so the property grid is
                // rebuilt for the new object.
                m_ValidationError = e;
                m_PropertyToSelect = null;
                SetSelectedObject(null);
                // The property name is compared with a localized resource string, so a
                // receivers-section error selects the communicator's IPReceiverListPP; if the
                // error object is not an IPCommunicator, nothing is selected in the explorer.
                if (e.PropertyName.Equals(GlobalizedResourceManager.GetString("IPReceiversReportingSectionName")))
                {
                    if (e.ErrorObject is IPCommunicator)
                    {
                        m_PanelExplorerView.SelectObject((e.ErrorObject as IPCommunicator).IPReceiverListPP);
                    }
                }
                else
                {
                    m_PanelExplorerView.SelectObject(e.ErrorObject);
                }

                // Device containers are found in the work area and focused directly; the
                // device-specific rules below apply only to other objects.
                if (e.ErrorObject is IDeviceContainer)
                {
                    var item = FindWorkAreaObject(e.ErrorObject);
                    FocusItem(item);
                }
                else
                {
                    // For SE2x0 or SE3x0 devices with a connected smartkey, the smartkey is
                    // focused only for ExitDelayString and AlarmOverride errors; other properties
                    // of these devices leave the work area alone.
                    if (e.ErrorObject is SE2x0Device || e.ErrorObject is SE3x0Device)
                    {
                        if ((e.ErrorObject as SmartkeyDevice).ConnectedSmartkey != null)
                        {
                            if (e.PropertyName == "ExitDelayString" ||
                                e.PropertyName == "AlarmOverride")
                            {
                                var item = FindWorkAreaObject((e.ErrorObject as SmartkeyDevice).ConnectedSmartkey);
                                FocusItem(item);
                            }
                        }
                    }
                    // EMIL120 and NVK100 couplers follow the same pattern through their connected
                    // device container, with CodedArmingDeviceListPP as a third property that
                    // triggers focusing.
                    if (e.ErrorObject is EMIL120Device || e.ErrorObject is NVK100Device)
                    {
                        if ((e.ErrorObject as CALDELIOExtendedCoupler).ConnectedDeviceContainer != null)
                        {
                            if (e.PropertyName == "CodedArmingDeviceListPP" ||
                                e.PropertyName == "ExitDelayString" ||
                                e.PropertyName == "AlarmOverride")
                            {
                                var item = FindWorkAreaObject((e.ErrorObject as CALDELIOExtendedCoupler).ConnectedDeviceContainer);
                                FocusItem(item);
                            }
                        }
                    }
                }

                if (m_PropertyToSelect == null) // check again, because FindWorkAreaObject can set m_PropertyToSelect
                {
                    // With no specific property known, every property is expanded so the grid
                    // shows everything.
                    m_PropertyPageView.PropGrid.ExpandAllProperties(true);
                }
                if (m_PropertyToSelect != null)
                {
                    // Tints the property by severity: Fault gets light red (255,128,128), Warning
                    // yellow, Information and Syntax light sky blue, Critical orange; any other
                    // severity keeps the current color.
                    switch (m_ValidationError.Severity)
                    {
                        case ValidationErrorLevelTypes.Fault:
                            m_PropertyToSelect.Property.BackColor = Color.FromArgb(255, 128, 128);
                            break;
                        case ValidationErrorLevelTypes.Warning:
                            m_PropertyToSelect.Property.BackColor = Color.Yellow;
                            break;
                        case ValidationErrorLevelTypes.Information:
                        case ValidationErrorLevelTypes.Syntax:
                            m_PropertyToSelect.Property.BackColor = Color.LightSkyBlue;
                            break;
                        case ValidationErrorLevelTypes.Critical:
                            m_PropertyToSelect.Property.BackColor = Color.Orange;
                            break;
                    }
                    try
                    {
                        m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToSelect);
                    }
                    catch
                    {
                        //Just ignore it ==> error lists are not always refreshed together with the property page view
                        //--> when selecting an error in the list, the property page view might not know the property
                    }

                    // The property page is activated only when there is a property to show.
                    m_DockingManager.ActivateControl(m_PropertyPageView);
                }
                // Both fields are cleared so that the next navigation does not pick up this
                // error's property or severity.
                m_PropertyToSelect = null;
                m_ValidationError = null; // clean the last error marking
            }
        }

        private void OnFindClosed(object sender, FindResult e)
        {
            // The find result is kept in a field during navigation, in the same way the validation
            // handler keeps its error.
            m_FindResult = e;
            m_PropertyToSelect = null;
            SetSelectedObject(null);
            if (e.FoundObject is IDeviceContainer)
            {
                // For a device container, the explorer selects the object it is connected to, and
                // the container itself is then selected, focused and scrolled into view in the
                // work area; a null item leaves the work area unchanged.
                m_PanelExplorerView.SelectObject((e.FoundObject as IDeviceContainer).ConnectedTo);
                var item = FindWorkAreaObject(e.FoundObject);
                if (item != null)
                {
                    item.Selected = true;
                    item.Focused = true;
                    item.EnsureVisible();
                    m_WorkArea.Select();
                }
            }
            else if (e.FoundObject is TimeModelDay)
            {
                // A found time model day cannot be selected by itself, so its parent time model is
                // selected instead.
                m_PanelExplorerView.SelectObject((e.FoundObject as TimeModelDay).TimeModel);
            }
            else
            {
                m_PanelExplorerView.SelectObject(e.FoundObject);
            }
            // The property page is activated on every path, whether or not a property is found.
            m_DockingManager.ActivateControl(m_PropertyPageView);

            // Highlighting is tried first without expanding; only when no property is known or the
            // first try fails is the grid expanded, and then one retry is made if there is a
            // property. For example, null skips straight to expanding, while a first try that
            // returns false expands and then retries.
            if (m_PropertyToSelect == null || !HighlightProperty(m_PropertyToSelect, m_FindResult))
            {
                m_PropertyPageView.PropGrid.ExpandAllProperties(true);
                if (m_PropertyToSelect != null)
                {
                    HighlightProperty(m_PropertyToSelect, m_FindResult);
                }
            }
            m_PropertyToSelect = null;
            // Clears the shared state in the same way as the validation handler.
            m_FindResult = null;
        }

        private void OnDockVisibilityChanged(object sender, DockVisibilityChangedEventArgs arg)
        {
            // Only Show actions are handled, and the checked state of the item stored in the
            // control's Tag is synced to the docking manager's visibility; hide actions leave the
            // items as they are.
            if (arg.Action == DockingAction.Show)
            {
                // The three known items are tested first by reference, followed by a generic
                // fallback for any ToolStripButton or ToolStripMenuItem in Tag; a Tag of any other
                // type is ignored.
                if (arg.Control.Tag == m_DiagDetailsToolStripMenuItem)
                {
                    m_DiagDetailsToolStripMenuItem.Checked = m_DockingManager.GetDockVisibility(arg.Control);
                }
                else if (arg.Control.Tag == m_DiagActionsToolStripMenuItem)
                {
                    m_DiagActionsToolStripMenuItem.Checked = m_DockingManager.GetDockVisibility(arg.Control);
                }
                else if (arg.Control.Tag == m_AreaArmingToolStripCheckBox)
                {
                    m_AreaArmingToolStripCheckBox.Checked = m_DockingManager.GetDockVisibility(arg.Control);
                }
                else if (arg.Control.Tag is ToolStripButton)
                {
                    (arg.Control.Tag as ToolStripButton).Checked = m_DockingManager.GetDockVisibility(arg.Control);
                }
                else if (arg.Control.Tag is System.Windows.Forms.ToolStripMenuItem)
                {
                    (arg.Control.Tag as System.Windows.Forms.ToolStripMenuItem).Checked = m_DockingManager.GetDockVisibility(arg.Control);
                }
            }
        }

        private static void OnContextMenu(object sender, DockContextMenuEventArgs arg)
        {
            // The docking context menu is built by the library with English captions, so items are
            // matched by their default text, including the ampersand accelerators, and then given
            // localized text; the MDI Child entry is hidden.
            PopupMenu popupMenu = arg.ContextMenu;
            foreach (BarItem item in popupMenu.ParentBarItem.Items)
            {
                if (item.Text == "&Floating")
                {
                    item.Text = Program.ResourceManager.GetString("FloatingMenuItemText");
                }
                else if (item.Text == "Doc&kable")
                {
                    item.Text = Program.ResourceManager.GetString("DockableMenuItemText");
                }
                else if (item.Text == "&MDI Child")
                {
                    item.Visible = false;
                }
                else if (item.Text == "&Auto-Hide")
                {
                    item.Text = Program.ResourceManager.GetString("AutoHideMenuItemText");
                }
                else if (item.Text == "&Hide")
                {
                    item.Text = Program.ResourceManager.GetString("HideMenuItemText");
                }
                else if (item.Text == "Dock to")
                {
                    item.Text = Program.ResourceManager.GetString("MenuItemDockTo");
                    // The Dock to submenu is renamed by position, so items 0 to 3 must be left,
                    // right, top and bottom in that order, and the submenu needs at least four
                    // items.
                    ParentBarItem docktoMenu = (BarItem)item as ParentBarItem;
                    docktoMenu.Items[0].Text = Program.ResourceManager.GetString("MenuItemDockToLeft");
                    docktoMenu.Items[1].Text = Program.ResourceManager.GetString("MenuItemDockToRight");
                    docktoMenu.Items[2].Text = Program.ResourceManager.GetString("MenuItemDockToTop");
                    docktoMenu.Items[3].Text = Program.ResourceManager.GetString("MenuItemDockToBottom");
                }
            }
        }

        private void OnToolStripTabItemAdminVisibleChanged(object sender, EventArgs e)
        {
            // Each Tag is set to the admin tab's current visibility as a boxed bool, which keeps
            // the three controls in step with the tab.
            m_OperatorsToolStrip.Tag = m_AdminStripTab.Visible;
            m_OperatorsToolStripButton.Tag = m_AdminStripTab.Visible;
            m_RolesToolStripButton.Tag = m_AdminStripTab.Visible;
        }

        private static void OnRibbonDropDown(object sender, DropDownEventArgs e)
        {
            // The minimize-ribbon entry is matched by its localized text and hidden, together with
            // a separator directly before it; the loop stops at the first match, so only one entry
            // is hidden.
            for (int i = 0; i < e.DropDown.Items.Count; i++)
            {
                if (e.DropDown.Items[i].Text == Program.ResourceManager.GetString("QuickAccessMinimizeRibbon"))
                {
                    e.DropDown.Items[i].Visible = false;
                    // The i > 0 check keeps the previous-item lookup inside the list when the
                    // match is the first item.
                    if (i > 0 && e.DropDown.Items[i - 1] is System.Windows.Forms.ToolStripSeparator)
                    {
                        e.DropDown.Items[i - 1].Visible = false;
                    }
                    break;
                }
            }
        }

        private static void MainWinFrm_ContextMenuPopup(object sender, ContextMenuEventArgs e)
        {
            // Same hiding rule as OnRibbonDropDown, applied to the ribbon's context menu items.
            for (int i = 0; i < e.ContextMenuItems.Count; i++)
            {
                if (e.ContextMenuItems[i].Text == Program.ResourceManager.GetString("QuickAccessMinimizeRibbon"))
                {
                    e.ContextMenuItems[i].Visible = false;
                    if (i > 0 && e.ContextMenuItems[i - 1] is System.Windows.Forms.ToolStripSeparator)
                    {
                        e.ContextMenuItems[i - 1].Visible = false;
                    }
                    break;
                }
            }
        }
        
        private void OnStatusStripLayout(object sender, LayoutEventArgs e)
        {
            // Both labels are pinned at Top 35 on every status strip layout pass.
            m_OperatorNameLabel.Top = 35;
            m_LogoutLabel.Top = 35;
        }

        private void OnRibbonControlAdvTextChanged(object sender, EventArgs e)
        {
            // Workaround bug in syncfusion that make disapear the status ribbon item when forcing re-layout
            m_OperatorNameLabel.Top = 35;
            m_LogoutLabel.Top = 35;
        }

        private void QuickItemVisibleChanged(object sender, ToolStripItemEventArgs e)
        {
            // Any change in a quick-access item's visibility rebuilds the quick items.
            RefreshQuickItems();
        }

        private void OfficeMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The flag is true only when the clicked item is one of the two split buttons and is
            // not pressed; any other click clears it, so a later close is not blocked.
            m_StopOfficeMenuFromClosing = !e.ClickedItem.Pressed &&
                (e.ClickedItem == m_ToolsSplitButton || e.ClickedItem == m_NewPredefinedSplitButton);
        }

        private void OfficeMenuClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // The flag blocks one close: it is reset before cancelling, so the next close request
            // goes through.
            if (m_StopOfficeMenuFromClosing)
            {
                m_StopOfficeMenuFromClosing = false;
                e.Cancel = true;
            }
        }

        private void ContextMenuPopup(object sender, CancelEventArgs e)
        {
            // The Office menu is refreshed each time it is about to open.
            UpdateOfficeMenu();
        }

        private void OnBtnDefaultsClick(object sender, EventArgs e)
        {
            // Clicking the button opens the split button's drop-down, so the items are reached
            // without using the arrow.
            m_ToolsSplitButton.ShowDropDown();
        }

        private void OnBtnPreDefinedClick(object sender, EventArgs e)
        {
            // Same drop-down behavior for the predefined split button.
            m_NewPredefinedSplitButton.ShowDropDown();
        }

        private void OnFailedVdSValidationHandler(object sender2, ref bool bContinue)
        {
            //Tell statusbar that validation of vds failed
            UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPanelVdSValidationFailed"),
                                Color.Red);

            // The question defaults to Yes; the answer controls both the error-list display and
            // whether the caller continues.
            DialogResult dr = ShowMessageBox(Program.ResourceManager.GetString("ValidationVdSFailedErrorText"),
                             Program.ResourceManager.GetString("ValidationFailedErrorCaption"),
                             MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question,
                             MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.No )
            {
                // Answering No brings up the error list so the user can see why VdS validation
                // failed.
                ShowDockableControl(m_ErrorListView);
            }

            // The caller goes on only when the user answers Yes; No sets the flag to false.
            bContinue = (dr == DialogResult.Yes ? true : false);
        }

    }
}
