/*
 * Builds and wires the main ribbon window when it is created. It first records application start,
 * puts the product and database versions on the session and loads default value overrides, then
 * creates the designer controls. After that it links each dockable view to the toolbar check box
 * or menu item that toggles it, in both directions through the Tag property, and ticks the
 * language entry that matches the current UI culture. Most of the body subscribes handlers so that
 * explorer commands, work-area input, property-grid events, list selections, docking changes and
 * ribbon menus all route into methods of this form. The error-list and find-result handlers share
 * m_PropertyToSelect, m_ValidationError and m_FindResult: they clear or set them, trigger a
 * selection, read back whatever the selection produced and then clear them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management.Instrumentation;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.Exceptions;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using log4net;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using VisualHint.SmartPropertyGrid;
using Ixdalin.MAP.Core;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using SmartkeyDevice = Ixdalin.VALMEMEX.Domain.SmartkeyDevice;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        public MainWinForm()
        {
            // The IsInfoEnabled check avoids building the log call when info logging is off; the
            // same pattern is used for every log call in this constructor.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Starting MainWinForm");
            }
            // The localized template gets the product name formatted into it, so the splash screen
            // shows progress before the slower UI construction starts.
            Splash.Status = String.Format(Program.ResourceManager.GetString("Starting APP_NAME"), ApplicationDetails.ProductName);

            // Activity logging and the session's version and database revision are set before any
            // control exists, so anything created later can read them from ValmemexSession.
            ActivityLogger.ApplicationStart();
            ValmemexSession.ApplicationVersion = ApplicationDetails.ProductVersion;
            ValmemexSession.DatabaseRevision = ApplicationDetails.DatabaseVersion;

            // Default value overrides are loaded before InitializeComponent, so they are already
            // in place when the designer controls are created.
            LoadDefaultValueOverrides();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Initializing Components");
            }

            Splash.Status = Program.ResourceManager.GetString("Initializing GUI");
            // Every m_ control field used below is assigned here. Moving any wiring above this
            // call would dereference null fields.
            InitializeComponent();

            // Adds a printer button to the property grid's own toolbar. Clicking it shows the
            // panel details report for whatever the grid is showing.
            ToolStripButton button = new ToolStripButton(Resources.printer_icon) { Name = "spg_printTextbox" };
            button.Click += delegate
            {
                ShowPanelDetailsReport();
            };
            m_PropertyPageView.PropGrid.Toolbar.Items.Add(button);

            // The forward links tell each toggle control which docking view it shows or hides. The
            // reverse links set further down let the DockVisibilityChanged handler find the
            // control whose check state must follow the view.
            m_PanelExplorerToolStripCheckBox.Tag = m_PanelExplorerView;
            m_ToolboxToolStripCheckBox.Tag = m_ToolBoxView;
            m_PropertiesToolStripCheckBox.Tag = m_PropertyPageView;
            m_AreaArmingToolStripCheckBox.Tag = m_AreaArmingView;

            m_HistoryListToolStripMenuItem.Tag = m_PanelHistoryView;
            m_ActivityListToolStripMenuItem.Tag = m_ActivityListView;
            m_ErrorListToolStripMenuItem.Tag = m_ErrorListView;
            m_FindResultsToolStripMenuItem.Tag = m_FindResultsView;
            m_OutputToolStripMenuItem.Tag = m_OutputView;

            // Reverse links from view to toggle control. The diagnostics and action-button views
            // get only this direction here, pointing at the diagnostics menu items.
            m_PanelExplorerView.Tag = m_PanelExplorerToolStripCheckBox;
            m_ToolBoxView.Tag = m_ToolboxToolStripCheckBox;
            m_PropertyPageView.Tag = m_PropertiesToolStripCheckBox;
            m_AreaArmingView.Tag = m_AreaArmingToolStripCheckBox;

            m_PanelHistoryView.Tag = m_HistoryListToolStripMenuItem;
            m_ActivityListView.Tag = m_ActivityListToolStripMenuItem;
            m_ErrorListView.Tag = m_ErrorListToolStripMenuItem;
            m_FindResultsView.Tag = m_FindResultsToolStripMenuItem;
            m_DiagnosticsView.Tag = m_DiagDetailsToolStripMenuItem;
            m_ActionButtonView.Tag = m_DiagActionsToolStripMenuItem;
            m_OutputView.Tag = m_OutputToolStripMenuItem;

            // Each language menu item carries the ISO 639-2 code string for its language, so a
            // click handler can read the language straight from Tag.
            m_EnglishToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.English);
            m_GermanToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.German);
            m_FrenchToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.French);
            m_DutchToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.Dutch);
            m_HungarianToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.Hungarian);
            m_PolishToolStripMenuItem.Tag = LanguageOptions.ConvertToIso639_2CodeString(LanguageTypes.Polish);

            // Every drop-down item is cast to ToolStripMenuItem and its Tag read, so the drop-down
            // may hold only menu items with a non-null Tag. An item is ticked only when its tag
            // string exactly equals the current UI culture name.
            foreach (ToolStripMenuItem item in m_LanguagesToolStripDropDownButton.DropDownItems)
            {
                item.Checked = item.Tag.ToString() == Thread.CurrentThread.CurrentUICulture.Name;
            }

            // F1 help. The FileNotFoundException catch has to come before the general one so that
            // a missing help file gets a message naming the file. Any other failure is logged and
            // shown with its exception message.
            HelpRequested += delegate(object sender, HelpEventArgs hlpevent)
            {
                try
                {
                    HelpHelper.ShowHelp(this);
                }
                catch (FileNotFoundException ex1)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), ex1.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error diplaying help", ex);
                    }
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            };

            // The title-bar help button gets the same handling as F1, with the same two message
            // paths.
            HelpButtonClicked += delegate
            {
                try
                {
                    HelpHelper.ShowHelp(this);
                }
                catch (FileNotFoundException ex1)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), ex1.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("Error diplaying help", ex);
                    }
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            };

            // Explorer tree selection and structure changes go to named handlers. The command
            // events below are forwarded one to one to the matching methods of this form.
            m_PanelExplorerView.GroupSelected += OnPanelExplorerViewGroupSelected;
            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
            m_PanelExplorerView.NodeRemoved += OnPanelExplorerViewNodeRemoved;
            m_PanelExplorerView.NodeAdded += OnPanelExplorerViewNodeAdded;

            m_PanelExplorerView.DisconnectDevice += delegate(object sender, Device e)
            {
                DisconnectDevice(e);
            };

            m_PanelExplorerView.DeleteDevice += delegate(object sender, Device e)
            {
                DeleteDevice(e);
            };

            m_PanelExplorerView.DeletePointType += delegate(object sender, LSPointTypes e)
            {
                DeletePointType(e);
            };

            // Deleting an area from the explorer passes true as the second argument of DeleteArea.
            m_PanelExplorerView.DeleteArea += delegate(object sender, Level2Area e)
            {
                DeleteArea(e, true);
            };

            // AreaDevice carries both ends of the assignment, and they are unpacked into the two
            // parameters of AssignDeviceToArea.
            m_PanelExplorerView.AssignDeviceToArea += delegate(object sender, AreaDevice e)
            {
                AssignDeviceToArea(e.Device, e.Area);
            };

            m_PanelExplorerView.CreateOperationSet += delegate(object sender, EventArgs e)
            {
                CreateOperationSet();
            };

            m_PanelExplorerView.CopyOperationSet += delegate(object sender, OperationSet e)
            {
                CopyOperationSet(e);
            };

            m_PanelExplorerView.DeleteOperationSet += delegate(object sender, OperationSet e)
            {
                DeleteOperationSet(e);
            };

            m_PanelExplorerView.CreateDayModel += delegate(object sender, EventArgs e)
            {
                CreateDayModel();
            };

            m_PanelExplorerView.DeleteDayModel += delegate(object sender, DayModel e)
            {
                DeleteDayModel(e);
            };

            m_PanelExplorerView.CreateTimeModel += delegate(object sender, EventArgs e)
            {
                CreateTimeModel();
            };

            m_PanelExplorerView.DeleteTimeModel += delegate(object sender, TimeModel e)
            {
                DeleteTimeModel(e);
            };

            m_PanelExplorerView.CreateHoliday += delegate(object sender, EventArgs e)
            {
                CreateHoliday();
            };

            m_PanelExplorerView.DeleteHoliday += delegate(object sender, Holiday e)
            {
                DeleteHoliday(e);
            };

            m_PanelExplorerView.CreateAreaTimeModel += delegate(object sender, EventArgs e)
            {
                CreateAreaTimeModel();
            };

            m_PanelExplorerView.DeleteAreaTimeModel += delegate(object sender, AreaTimeModel e)
            {
                DeleteAreaTimeModel(e);
            };

            m_PanelExplorerView.CreateAccessProfile += delegate(object sender, EventArgs e)
            {
                CreateAccessProfile();
            };

            m_PanelExplorerView.DeleteAccessProfile += delegate(object sender, AccessProfile e)
            {
                DeleteAccessProfile(e);
            };

            m_PanelExplorerView.CreateSmartkeyProfile += delegate(object sender, EventArgs e)
            {
                CreateSmartkeyProfile();
            };

            m_PanelExplorerView.DeleteSmartkeyProfile += delegate(object sender, SmartkeyProfile e)
            {
                DeleteSmartkeyProfile(e);
            };

            m_PanelExplorerView.CreateUser += delegate(object sender, EventArgs e)
            {
                CreateUser();
            };

            m_PanelExplorerView.CopyUser += delegate(object sender, PanelUser e)
            {
                CopyUser(e);
            };

            // As with areas, user deletion from the explorer passes true as the second argument.
            m_PanelExplorerView.DeleteUser += delegate(object sender, PanelUser e)
            {
                DeleteUser(e, true);
            };

            m_PanelExplorerView.CreateSchedule += delegate(object sender, EventArgs e)
            {
                CreateSchedule();
            };

            m_PanelExplorerView.DeleteSchedule += delegate(object sender, ScheduledAction e)
            {
                DeleteSchedule(e);
            };

            m_PanelExplorerView.CreateIPReceiver += delegate(object sender, EventArgs e)
            {
                CreateIPReceiver();
            };

            m_PanelExplorerView.DeleteIPReceiver += delegate(object sender, IPReceiver e)
            {
                DeleteIPReceiver(e);
            };

            // Pasting an IP receiver in the explorer supplies the copied receiver, whereas
            // CreateIPReceiver takes no source object.
            m_PanelExplorerView.CreateIPReceiverOnPaste += delegate(object sender, IPReceiver e)
            {
                CreateIPReceiverOnPaste(e);
            };

            m_PanelExplorerView.CreateLSPointTypes += delegate(object sender, EventArgs e)
            {
                this.CreateLSPointTypes();
            };

            // Mouse, keyboard, help, drag-and-drop, double-click and focus events of the central
            // work-area list are all handled by named methods of this form.
            m_WorkArea.ItemSelectionChanged += OnWorkAreaItemSelectionChanged;
            m_WorkArea.MouseUp += OnWorkAreaMouseUp;
            m_WorkArea.KeyDown += OnWorkAreaKeyDown;
            m_WorkArea.HelpRequested += OnWorkAreaHelpRequested;
            m_WorkArea.DragEnter += OnWorkAreaDragEnter;
            m_WorkArea.DragLeave += OnWorkAreaDragLeave;
            m_WorkArea.DragOver += OnWorkAreaDragOver;
            m_WorkArea.DragDrop += OnWorkAreaDragDrop;
            m_WorkArea.DoubleClick += OnWorkAreaDoubleClick;
            m_WorkArea.GotFocus += OnWorkAreaGotFocus;

            // Column width changes are routed separately from the input events above.
            m_WorkArea.ColumnWidthChanged += OnWorkAreaColumnWidthChanged;

            // When the toolbox reports a removed device, the same device is removed from the
            // explorer tree so the two views stay in step.
            m_ToolBoxView.DeviceRemoved += delegate(object sender, Device e)
            {
                m_PanelExplorerView.RemoveDevice(e);
            };


            // Property creation, change, selection, in-place editor and button events of the main
            // property grid are handled by this form.
            m_PropertyPageView.PropGrid.PropertyCreated += OnPropertyGridPropertyCreated;
            m_PropertyPageView.PropGrid.PropertyChanging += OnPropertyGridPropertyChanging;
            m_PropertyPageView.PropGrid.PropertyChanged += OnPropertyGridPropertyChanged;
            m_PropertyPageView.PropGrid.PropertySelected += OnPropertyGridPropertySelected;
            m_PropertyPageView.PropGrid.InPlaceCtrlVisible += OnPropertyGridInPlaceCtrlVisible;
            m_PropertyPageView.PropGrid.PropertyButtonClicked += OnPropertyButtonClicked;

            m_PropertyPageView.PropGrid.MouseClick += OnPropertyGridMouseClick;

            // The diagnostics grid shares only the PropertyCreated handler with the main grid.
            m_DiagnosticsView.PropGrid.PropertyCreated += OnPropertyGridPropertyCreated;

            m_ActionButtonView.ActionButtonClick += OnActionButtonClick;

            // Selecting a history or activity entry puts that entry into the selection, which the
            // property page then shows.
            m_PanelHistoryView.PanelEventSelected += delegate(object sender, PanelEvent e)
            {
                SetSelectedObject(e);
            };

            m_ActivityListView.ActivityEventSelected += delegate(object sender, ActivityEvent e)
            {
                SetSelectedObject(e);
            };

            // Chooses one of four actions from the error code: a smartkey user report, the
            // passcode change flow, the BIS passcode dialog, or navigation to the object and
            // property that caused the error.
            m_ErrorListView.ErrorSelected += delegate(object sender, ValidationError e)
            {
                if (e.ErrorCode == ValidationErrorCodeTypes.EntryTagSmartKeyUserNameCannotBeMitBureauSignSchemeOpType)
                {
                    // Builds a one-element list from the error object. If that object is not an
                    // Area, the `as` cast yields null and the list holds a single null entry.
                    List<Area> areaList = new List<Area> {e.ErrorObject as Area};
                    ShowSmartkeyUserSummaryReport(areaList);
                }
                else if (e.ErrorCode == ValidationErrorCodeTypes.ValmemexPasscodeOnlyForAdminPermission && ValmemexSession.Connected)
                {
                    if (ValmemexSession.Operator.CanChangeValmemexPasscode())
                        OnChangePasscodeToolStripButtonClick(null, null);
                    else
                        ShowMessageBox(GlobalizedResourceManager.GetString("UserPermissionVALMEMEXPasscodeMessage"), GlobalizedResourceManager.GetString(
                                    "MapSecurityPanel.VALMEMEXPasscode.DisplayName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e.ErrorCode == ValidationErrorCodeTypes.BISPasscodeSpecificValidation || e.ErrorCode == ValidationErrorCodeTypes.BISPasscodeNumericValidation
                    || e.ErrorCode == ValidationErrorCodeTypes.BISPasscodeSpecificValidation151)
                {
                    // Any of the three BIS passcode codes opens the BIS dialog pre-filled with the
                    // panel's current BIS passcode. The using block disposes the form when the
                    // block ends.
                    using (m_ChangePasscodeFormBIS = new ChangePasscodeFormBIS())
                    {
                        m_ChangePasscodeFormBIS.CurrentPasscode = ValmemexSession.CurrentPanel.BISPasscode;
                        if (m_ChangePasscodeFormBIS.ShowDialog(this) == DialogResult.OK)
                        {
                            // The panel's BIS passcode changes only when the dialog returns OK;
                            // cancelling leaves it as it was.
                            ValmemexSession.CurrentPanel.BISPasscode = m_ChangePasscodeFormBIS.NewPasscode;
                        }
                    }
                }
                else
                {
                    // The error is stored and m_PropertyToSelect cleared before the selection
                    // changes. Code that runs while the object is being selected can then use
                    // m_ValidationError to fill m_PropertyToSelect, which is checked afterwards.
                    m_ValidationError = e;
                    m_PropertyToSelect = null;

                    // Clearing the selection first makes selecting the error object a real change,
                    // even when that object was already selected.
                    SetSelectedObject(null);
                    // Errors reported against the IP receivers reporting section are navigated to
                    // the communicator's IPReceiverListPP. If the error object is not an
                    // IPCommunicator, nothing is selected in the explorer.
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

                    // Device containers are shown as work-area items, so the matching item is also
                    // focused.
                    if (e.ErrorObject is IDeviceContainer)
                    {
                        ListViewItem item = FindWorkAreaObject(e.ErrorObject);
                        FocusItem(item);
                    }
                    else
                    {
                        // For SE2x0 and SE3x0 devices with a connected smartkey, ExitDelayString
                        // and AlarmOverride errors focus the connected smartkey's work-area item
                        // instead.
                        if (e.ErrorObject is SE2x0Device || e.ErrorObject is SE3x0Device)
                        {
                            if (((SmartkeyDevice) e.ErrorObject).ConnectedSmartkey != null)
                            {
                                //ExitDelayString and AlarmOverride, need to focus the LS connected to the Smartkey
                                if (e.PropertyName == "ExitDelayString" || e.PropertyName == "AlarmOverride")
                                {
                                    ListViewItem item = FindWorkAreaObject(((SmartkeyDevice) e.ErrorObject).ConnectedSmartkey);
                                    FocusItem(item);
                                }
                            }
                        }

                        if (e.ErrorObject is EMIL120Device || e.ErrorObject is NVK100Device)
                        {
                            // EMIL120 and NVK100 devices are treated as CALDELIOExtendedCoupler.
                            // The three listed properties focus the container they are connected
                            // to, and only when that container is not null.
                            if (((CALDELIOExtendedCoupler) e.ErrorObject).ConnectedDeviceContainer != null)
                            {
                                //CodedArmingDeviceListPP and ExitDelayString and AlarmOverride, need to focus the LS connected to the EMIL120/NVK100
                                if (e.PropertyName == "CodedArmingDeviceListPP" || e.PropertyName == "ExitDelayString" || e.PropertyName == "AlarmOverride")
                                {
                                    ListViewItem item = FindWorkAreaObject(((CALDELIOExtendedCoupler) e.ErrorObject).ConnectedDeviceContainer);
                                    FocusItem(item);
                                }
                            }
                        }

                    }

                    // If no property was matched yet, every property is expanded. The next check
                    // is a separate if, so an expansion that creates the target property can still
                    // set m_PropertyToSelect and get it highlighted.
                    if (m_PropertyToSelect == null)
                    {
                        m_PropertyPageView.PropGrid.ExpandAllProperties(true);
                    }

                    if (m_PropertyToSelect != null)
                    {
                        // Colors the error property by severity: Critical light red (255,128,128),
                        // Warning yellow, Info and Start light sky blue, Done orange. Any other
                        // severity keeps the existing color.
                        switch (m_ValidationError.Severity)
                        {
                            case ValidationErrorLevelTypes.Critical:
                                m_PropertyToSelect.Property.BackColor = Color.FromArgb(255, 128, 128);
                                break;
                            case ValidationErrorLevelTypes.Warning:
                                m_PropertyToSelect.Property.BackColor = Color.Yellow;
                                break;
                            case ValidationErrorLevelTypes.Info:
                            case ValidationErrorLevelTypes.Start:
                                m_PropertyToSelect.Property.BackColor = Color.LightSkyBlue;
                                break;
                            case ValidationErrorLevelTypes.Done:
                                m_PropertyToSelect.Property.BackColor = Color.Orange;
                                break;
                        }
                        // Any exception from EnsureVisible is swallowed, so scrolling failures
                        // never stop the docking manager from activating the property page below.
                        try
                        {
                            m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToSelect);
                        }
                        catch
                        {
                        }

                        //Need to ensure the property page is the active window in the drop down view
                        //so that the user can see the error property
                        m_DockingManager.ActivateControl(m_PropertyPageView);
                    }

                    // Both fields are cleared so that later property creation is not matched
                    // against an error the user has already left.
                    m_PropertyToSelect = null;
                    m_ValidationError = null;
                }
            };

            // Same pattern as the error list. The find result is stored and the selection cleared,
            // so selecting the found object can fill m_PropertyToSelect for highlighting.
            m_FindResultsView.ResultSelected += delegate(object sender, FindResult e)
            {
                m_FindResult = e;
                m_PropertyToSelect = null;
                SetSelectedObject(null);

                // A found device container is located through what it is connected to in the
                // explorer. Its own work-area item is then selected, focused, scrolled into view
                // and given input focus, but only if the item exists.
                if (e.FoundObject is IDeviceContainer)
                {
                    m_PanelExplorerView.SelectObject((e.FoundObject as IDeviceContainer).ConnectedTo);
                    ListViewItem item = FindWorkAreaObject(e.FoundObject);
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
                    // A found time-model day is not selected on its own; its parent TimeModel is
                    // selected instead.
                    m_PanelExplorerView.SelectObject((e.FoundObject as TimeModelDay).TimeModel);
                }
                else
                {
                    m_PanelExplorerView.SelectObject(e.FoundObject);
                }

                m_DockingManager.ActivateControl(m_PropertyPageView);
                // First tries to highlight the matched property directly. If there was no match or
                // highlighting fails, every property is expanded and, if a property is now known,
                // highlighting is tried once more.
                if (m_PropertyToSelect == null || !HighlightProperty(m_PropertyToSelect, m_FindResult))
                {
                    m_PropertyPageView.PropGrid.ExpandAllProperties(true);
                    if (m_PropertyToSelect != null)
                    {
                        HighlightProperty(m_PropertyToSelect, m_FindResult);
                    }
                }
                m_PropertyToSelect = null;
                m_FindResult = null;
            };

            // Only mouse-driven visibility changes are mirrored. The two diagnostics menu items
            // and the area-arming check box are matched by identity first; any other view falls
            // back to the type of its Tag.
            m_DockingManager.DockVisibilityChanged += delegate(object sender, DockVisibilityChangedEventArgs arg)
            {
                if (arg.Action == DockingAction.MouseClicked)
                {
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
                    else if (arg.Control.Tag is ToolStripMenuItem)
                    {
                        (arg.Control.Tag as ToolStripMenuItem).Checked = m_DockingManager.GetDockVisibility(arg.Control);
                    }
                }
            };

            // Localizes the docking context menu by matching its English item texts, and hides the
            // MDI Child entry.
            m_DockingManager.DockContextMenu += delegate(object sender, DockContextMenuEventArgs arg)
            {
                Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu = arg.ContextMenu;
                foreach (BarItem barItem in popupMenu.ParentBarItem.Items)
                {
                    if (barItem.Text == "&Floating")
                    {
                        barItem.Text = Program.ResourceManager.GetString("FloatingMenuItemText");
                    }
                    else if (barItem.Text == "Doc&kable")
                    {
                        barItem.Text = Program.ResourceManager.GetString("DockableMenuItemText");
                    }
                    else if (barItem.Text == "&MDI Child")
                    {
                        barItem.Visible = false;
                    }
                    else if (barItem.Text == "&Auto-Hide")
                    {
                        barItem.Text = Program.ResourceManager.GetString("AutoHideMenuItemText");
                    }
                    else if (barItem.Text == "&Hide")
                    {
                        barItem.Text = Program.ResourceManager.GetString("HideMenuItemText");
                    }
                    else if (barItem.Text == "Dock to")
                    {
                        // The Dock to submenu is assumed to hold exactly four items in left,
                        // right, top, bottom order; a shorter list would throw on the index.
                        barItem.Text = Program.ResourceManager.GetString("MenuItemDockTo");
                        ParentBarItem pBarItem = barItem as ParentBarItem;
                        pBarItem.Items[0].Text = Program.ResourceManager.GetString("MenuItemDockToLeft");
                        pBarItem.Items[1].Text = Program.ResourceManager.GetString("MenuItemDockToRight");
                        pBarItem.Items[2].Text = Program.ResourceManager.GetString("MenuItemDockToTop");
                        pBarItem.Items[3].Text = Program.ResourceManager.GetString("MenuItemDockToBottom");
                    }
                }
            };

            // Admin tab visibility is copied as a bool into the Tags of the operators strip and
            // its two buttons, so code reading those Tags sees the current state.
            m_AdminStripTab.VisibleChanged += delegate(object sender, EventArgs e)
            {
                m_OperatorsToolStrip.Tag = m_AdminStripTab.Visible;
                m_OperatorsToolStripButton.Tag = m_AdminStripTab.Visible;
                m_RolesToolStripButton.Tag = m_AdminStripTab.Visible;
            };

            // Hides the minimize-ribbon entry in the quick-access drop-down, plus the separator
            // right before it so no dangling separator remains. The loop stops at the first match.
            m_MainRibbon.BeforeCustomizeDropDownPopup += delegate(object sender, DropDownEventArgs e)
            {
                for (int indx = 0; indx < e.DropDown.Items.Count; indx++)
                {
                    if (e.DropDown.Items[indx].Text == Program.ResourceManager.GetString("QuickAccessMinimizeRibbon"))
                    {
                        e.DropDown.Items[indx].Visible = false;
                        if (indx > 0 && e.DropDown.Items[indx - 1] is ToolStripSeparator)
                        {
                            e.DropDown.Items[indx - 1].Visible = false;
                            break;
                        }
                        break;
                    }
                }
            };

            // Same hiding for the ribbon context menu. The match uses the localized text, so it
            // only works when the resource string equals the menu's text.
            m_MainRibbon.BeforeContextMenuOpen += delegate(object sender, ContextMenuEventArgs e)
            {
                for (int indx = 0; indx < e.ContextMenuItems.Count; indx++)
                {
                    if (e.ContextMenuItems[indx].Text == Program.ResourceManager.GetString("QuickAccessMinimizeRibbon"))
                    {
                        e.ContextMenuItems[indx].Visible = false;
                        if (indx > 0 && e.ContextMenuItems[indx - 1] is ToolStripSeparator)
                        {
                            e.ContextMenuItems[indx - 1].Visible = false;
                            break;
                        }
                        break;
                    }
                }
            };

            // Keeps the operator name and logout labels at a fixed Top of 35 after every ribbon
            // layout pass and every resize.
            m_MainRibbon.Layout += delegate
            {
                m_OperatorNameLabel.Top = 35;
                m_LogoutLabel.Top = 35;
            };

            m_MainRibbon.SizeChanged += delegate
            {
                m_OperatorNameLabel.Top = 35;
                m_LogoutLabel.Top = 35;
            };

            // Adding an item to the quick-access bar refreshes the quick items.
            m_MainRibbon.Header.QuickItemAdded += delegate
            {
                RefreshQuickItems();
            };


            // A click on the Tools or New-predefined split button while it is not pressed sets a
            // flag. Closing then cancels exactly one close and resets the flag, so the office menu
            // stays open while the drop-down shows.
            m_MainRibbon.OfficeMenu.ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
            {
                m_StopOfficeMenuFromClosing = !e.ClickedItem.Pressed && (e.ClickedItem == m_ToolsSplitButton || e.ClickedItem == m_NewPredefinedSplitButton);
            };

            m_MainRibbon.OfficeMenu.Closing += delegate(object sender, ToolStripDropDownClosingEventArgs e)
            {
                if (m_StopOfficeMenuFromClosing)
                {
                    m_StopOfficeMenuFromClosing = false;
                    e.Cancel = true;
                }
            };

            // The office menu is brought up to date on every opening, not just once at startup.
            m_MainRibbon.OfficeMenu.Opening += delegate(object sender, CancelEventArgs e)
            {
                UpdateOfficeMenu();
            };

            // Clicking the main part of either split button opens its drop-down rather than
            // running a default action.
            m_ToolsSplitButton.ButtonClick += delegate(object sender, EventArgs e)
            {
                m_ToolsSplitButton.ShowDropDown();
            };

            m_NewPredefinedSplitButton.ButtonClick += delegate(object sender, EventArgs e)
            {
                m_NewPredefinedSplitButton.ShowDropDown();
            };

            // History, activity, error, find and output views start auto-hidden when the docking
            // layout loads.
            m_DockingManager.SetAutoHideOnLoad(m_PanelHistoryView, true);
            m_DockingManager.SetAutoHideOnLoad(m_ActivityListView, true);
            m_DockingManager.SetAutoHideOnLoad(m_ErrorListView, true);
            m_DockingManager.SetAutoHideOnLoad(m_FindResultsView, true);
            m_DockingManager.SetAutoHideOnLoad(m_OutputView, true);

            // The output view is capped at 500 lines.
            m_OutputView.MaxOutputLines = 500;

            // The admin tab starts hidden, and the communication tab is selected as the initial
            // ribbon tab.
            m_AdminStripTab.Visible = false;
            m_CommStripTab.PerformClick();

            // The office menu and the controls are put into their initial state after all handlers
            // are attached, so changes made here already fire the new handlers.
            UpdateOfficeMenu();
            ClearControls();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Ending MainWinForm");
            }
            // The certificate timer gets its Elapsed handler here but is not started in this
            // constructor.
            certificateTimer.Elapsed += new ElapsedEventHandler(certificateTimer_Elapsed);
            // GetTempPath returns a path that ends with a directory separator, so plain
            // concatenation gives a full file path in the user's temp folder.
            tempFilePath = Path.GetTempPath() + @"MAPCertificate.txt";
        }
    }
}
