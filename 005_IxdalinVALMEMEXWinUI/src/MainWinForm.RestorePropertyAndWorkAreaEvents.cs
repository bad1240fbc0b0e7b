/*
 * Handles two parts of the main window: resetting one property-grid row to its default value, and
 * the events of the work-area list view. A reset runs only after a Yes/No confirmation. It loads
 * the default through DomainObject.LoadDefaultValues with the current panel's
 * DefaultValuesResourceManager, applies fixed overrides for certain object and property
 * combinations, and then rebuilds and refreshes the grid. The work-area handlers share m_WorkArea,
 * m_PanelExplorerView and m_ColumnWidth. They record column widths per shown object type, forward
 * focus and double-click to selection and navigation, and compute the drag cursor and target
 * highlight while items are dragged over the list.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Communication;
using Ixdalin.VALMEMEX.Reporting;
using CrystalDecisions.Shared;
using Ixdalin.MAP.Communication.Common;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using static Ixdalin.VALMEMEX.Win.UI.SolutionExplorerView;
using ComponentFactory.Krypton.Toolkit;
using System.Linq;
using Ixdalin.VALMEMEX.MigrationLibrary;
using ICSharpCode.SharpZipLib.Zip;
using Ixdalin.MAP.Core;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;
namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Main form of VALMEMEX.
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Restores the property's default enum from the Reset toolbar's button click event.
        /// </summary>
        /// <param name="sender">ToolStrip button.</param>
        /// <param name="e">Args.</param>
        private void OnRestorePropertyClick(object sender, EventArgs e)
        {
            // The clicked toolbar item's Tag carries the PropertyEnumerator of the grid row being
            // reset, and every later step reads the property, its parent and its target object
            // from it.
            PropertyEnumerator enumerator = (sender as ToolStripItem).Tag as PropertyEnumerator;

            // The property's display name is formatted into the resource question text. Button2
            // (No) is the default, so pressing Enter does not reset anything.
            DialogResult dialogResult = ShowMessageBox(String.Format(Program.ResourceManager.GetString("RestoreSinglePropertiesQuestionText"), enumerator.Property.DisplayName),
                                                        Program.ResourceManager.GetString("RestoreSinglePropertiesQuestionCaption"),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2);

            // Any answer other than Yes leaves the property and the cursor untouched.
            if (dialogResult == DialogResult.Yes)
            {
                // The wait cursor is put back to Default only at the end of this Yes branch.
                this.Cursor = Cursors.WaitCursor;

                // save property name because enumerator's will change
                string propertyName = enumerator.Property.Name;

                // get parent name
                string parentName = "";
                // A top-level row has a parent without a Property, so parentName stays empty. A
                // nested row passes its parent property's name, and every LoadDefaultValues call
                // below receives it together with the property name.
                if (enumerator.Parent.Property != null)
                {
                    parentName = enumerator.Parent.Property.Name;
                }

                // Rows whose target is a CategoryOperationSet are not reset generically. Only the
                // specific combinations below change a value; any other property of such a set
                // keeps its current value, although the row is still recreated further down.
                if (enumerator.Property.Value.TargetInstance is CategoryOperationSet)
                {
                    // The parent row's target is read as the owning OperationSet; the as-cast
                    // yields null if the parent holds something else.
                    OperationSet operationSet = enumerator.Parent.Property.Value.TargetInstance as OperationSet;

                    // For an installer operation set the reset does not read stored defaults at
                    // all; it grants the permission by writing true.
                    if (IsOperationSetForInstaller(operationSet))
                    {
                        // The property is looked up by name on the target's type. If no public
                        // property of that name exists, propertyInfo stays null and nothing is
                        // written. Example: resetting a permission on an installer set always ends
                        // with that permission set to true.
                        Type type = Reflection.GetType(enumerator.Property.Value.TargetInstance);
                        PropertyInfo propertyInfo = null;

                        propertyInfo = type.GetProperty(enumerator.Property.Name);
                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(enumerator.Property.Value.TargetInstance, true, null);
                        }
                    }
                    else if (enumerator.Property.Value.TargetInstance is EventCategoryOperationSet &&
                        (enumerator.Property.Name == "MayAckNonFireTamper" ||
                        enumerator.Property.Name == "MayClearBatteryTrouble" ||
                        enumerator.Property.Name == "MayAckNonFireTrouble"))
                    {
                        // On an event category set only these three permissions are loaded from
                        // the defaults; any other event permission falls through every branch
                        // unchanged.
                        DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                    }
                    else if (enumerator.Property.Value.TargetInstance is MaintenanceCategoryOperationSet &&
                       (enumerator.Property.Name == "MaySetDateTime" ||
                       enumerator.Property.Name == "MayTestMotionDetectors" ||
                       enumerator.Property.Name=="MayChangeNetworkSetting"))
                    {
                        // On a maintenance category set only date/time, motion detector test and
                        // network setting permissions are restored from the defaults.
                        DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                    }
                    else if (enumerator.Property.Value.TargetInstance is OperationsCategoryOperationSet &&
                        enumerator.Property.Name == "MayBlockDevice")
                    {
                        // On an operations category set only MayBlockDevice is restored; the type
                        // and name must both match.
                        DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                    }
                    else if (enumerator.Property.Value.TargetInstance is StatusCategoryOperationSet &&
                        (enumerator.Property.Name == "MayViewAlarmCount" ||
                        enumerator.Property.Name == "MayViewPanelHistory"))
                    {
                        // On a status category set only the alarm count and panel history view
                        // permissions get their defaults back.
                        DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                    }
                     else if (enumerator.Property.Value.TargetInstance is ArmCategoryOperationSet &&
                        (enumerator.Property.Name == "MayBypassDetectorsInArea" ||
                        enumerator.Property.Name == "MayBypassDetector"))
                    {
                        // On an arm category set only the two bypass permissions are restored;
                        // other arm permissions keep their current values.
                        DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                    }

                }
                else
                {
                    // else only the respective property value or subproperty value will be restored 
                    DomainObject.LoadDefaultValues(enumerator.Property.Value.TargetInstance, enumerator.Property.Name, parentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                }


                // On a LevelX panel this runs after the default load and overrides it. Resetting
                // WalkTestCategoryString on a conventional smoke or photoelectric heat point
                // always ends with OneMinuteTest, whatever the stored default was. Other point
                // types keep the loaded value.
                if(ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.LevelX &&
                   enumerator != null && enumerator.Property != null && enumerator.Property.Value != null &&
                   enumerator.Property.Value.TargetInstance != null &&
                   enumerator.Property.Value.TargetInstance is PointDevice &&
                   enumerator.Property.Name == "WalkTestCategoryString")
                {
                    // The is-check above guarantees the cast succeeds, so the null test cannot
                    // fail here.
                    PointDevice pointDevice = enumerator.Property.Value.TargetInstance as PointDevice;
                    if (pointDevice != null)
                    {
                        if (pointDevice.PointType == PointTypes.ConventionalSmokePoint ||
                        pointDevice.PointType == PointTypes.PhotoelectricHeatPoint)
                        {
                            pointDevice.WalkTestCategory = PointWalktestCategoryTypes.OneMinuteTest;
                        }
                    }

                }


                #region For logging event

                // These overrides key on the grid's selected object, not on the row's target
                // instance. They apply after the default load, so for the listed event types the
                // forced value replaces whatever the defaults held.
                if (enumerator.Property != null &&
                    enumerator.Property.ParentGrid.SelectedObject != null &&
                    enumerator.Property.ParentGrid.SelectedObject is LoggingEvent)
                {
                    // Resetting IsPrinted on any of the listed door, access, smartkey and
                    // click-to-enter event types always yields false; other event types keep the
                    // loaded default. The two int-cast comparisons compare underlying numeric
                    // values.
                    if (propertyName.Equals("IsPrinted"))
                    {
                        if ((enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.AccessEnabled ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorForcedOpen ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.SmartkeyAccepted ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RightOrLeftIn ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TxDoorCommunicationFailure ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorEvent130 ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.NoCredentialReaderFeature ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.SmartkeyIssue ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RxDoorCommunicationFailure ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TxDoorCommunicationOk ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RxDoorCommunicationOk ||
                            (int)(enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.DoorDominant ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorPartitionEnabled ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorMorningUnlocked ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorWarningHeld ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorDelayHeld ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorTimeSliceAccepted ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorTimeSliceDenied ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorEvent126 ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.ClickToEnter ||
                            (int)(enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.SmartkeyAccepted_non_required_type_code                           
                            )
                        {
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).IsPrinted = false;
                        }
                        

                    }

                    // Resetting IsEnabledForAlarmCounting on power, battery, missing-installation
                    // and slave-lost events forces true over the loaded default.
                    if (propertyName.Equals("IsEnabledForAlarmCounting") &&
                            ((enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.ACPowerTroubleTime ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.BatteryOutOfRange ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.LowBackupBatteryCleared ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DeviceInstallationMissing ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.SlaveLost ||
                   (int)(enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.Grade1ACPowerTroubleTime))
                    {
                        (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).IsEnabledForAlarmCounting = true;
                    }

                    // Every event type in this list also appears in the IsPrinted list above, so a
                    // reset leaves these door events neither printed nor logged.
                    if (propertyName.Equals("IsLogged"))
                    {
                        if ((enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RightOrLeftIn ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TxDoorCommunicationFailure ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RxDoorCommunicationFailure ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TxDoorCommunicationOk ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RxDoorCommunicationOk ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorPartitionEnabled ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorMorningUnlocked ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorWarningHeld ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorDelayHeld ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorTimeSliceAccepted ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorTimeSliceDenied ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.DoorEvent126 ||
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.ClickToEnter ||
                            (int)(enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.DoorDominant)
                            
                        {
                            (enumerator.Property.ParentGrid.SelectedObject as LoggingEvent).IsLogged = false;
                        }

                    }
                }
                #endregion

                // display values depending upon EntryString

                if (enumerator != null && enumerator.Property != null && enumerator.Property.Value != null &&
                    enumerator.Property.Value.TargetInstance is PointDevice && propertyName == "EntryString")
                {
                    // Runs after the default is loaded, so visibility is recomputed from the
                    // restored EntryString value.
                    SetPointDevicePropertyVisible(enumerator);
                }

                // Resetting AcknowledgementTimer under a non-Regular agency standard sets it to 20
                // instead of the loaded default. The write goes to the current panel's
                // IPCommunicator, not to the row's target object.
                if (enumerator != null && enumerator.Property != null && enumerator.Property.Value != null &&
                         enumerator.Property.Value.TargetInstance is IPCommunicator && ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType != AgencyStandardTypes.Regular &&
                         propertyName == "AcknowledgementTimer")
                {
                    ValmemexSession.CurrentPanel.IPCommunicator.AcknowledgementTimer = 20;
                }
                    // Rebuilds the row from its target object, so the grid shows the restored and
                    // overridden value before the refreshes below.
                    m_PropertyPageView.PropGrid.RecreateProperty(enumerator);

                // For these names the whole grid's properties are refreshed, not only the reset
                // row.
                if (propertyName.Equals("Enabled") || propertyName.Equals("AllowDialInConnection") ||
                    propertyName.Equals("BISProgramming") || propertyName.Equals("EnableOutputsOnHoldUp") ||
                    propertyName.Equals("IsInternalTamperAlarmReported") || propertyName.Equals("AreMandatoryEventsSupported") ||
                    propertyName.Equals("AuthConnection") || propertyName.Equals("AllowBypassUnbypassEvenIfAreaArmed") || 
                    propertyName.Equals("EnableOII") || propertyName.Equals("UserCodeTamperEnabledForOII") ||
                    propertyName.Equals("EnableForwardSecrecy") || propertyName.Equals("EnableSpeakerOnAmokAlarm"))
                {

                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
                // IPC reporting flags get the same full refresh.
                if (propertyName.Equals("IsReportedForIPC") || propertyName.Equals("ParallelReporting"))
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
                // The OII user flag and the IPC protocol format also trigger a full grid refresh.
                if (propertyName.Equals("IsOIIUser") || propertyName.Equals("IPCProtocolFormatString"))
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
                // Every confirmed reset ends the same way: the row is rebuilt again and all
                // properties are refreshed.
                m_PropertyPageView.PropGrid.RecreateProperty(enumerator);
                m_PropertyPageView.PropGrid.RefreshProperties();
                // Focus returns to the grid before the cursor is restored, so keyboard input goes
                // back to the property list.
                m_PropertyPageView.PropGrid.Select();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// event handling for column width changed in ListView
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="e">Args</param>
        private void OnWorkAreaColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Widths are stored per object type in m_ColumnWidth. A width is recorded only when
            // the explorer's selected node and the work area hold objects of the same type,
            // meaning the list shows that node's content, and only for types that already have an
            // entry. Example: widening column 2 to 150 px while objects of type T are shown stores
            // 150 at index 2 of m_ColumnWidth[T]. The list must already have an element at that
            // index.
            if (m_PanelExplorerView.SelectedNode != null)
            {
                Type type1 = Reflection.GetType(m_PanelExplorerView.SelectedNode.Tag);
                Type type2 = Reflection.GetType(m_WorkArea.Tag);

                if (type1 == type2 && m_ColumnWidth.ContainsKey(type1))
                {
                    List<int> columnWidthList = m_ColumnWidth[type1];
                    columnWidthList[e.ColumnIndex] = m_WorkArea.Columns[e.ColumnIndex].Width;
                }
            }
        }

        /// <summary>
        /// sets the property when listView is selected by mouse.
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="e">Args</param>
        private void OnWorkAreaGotFocus(object sender, EventArgs e)
        {
            // When the list regains focus with a selection, the selection handler runs again so
            // the property grid shows that item. An empty selection does nothing.
            if (m_WorkArea.SelectedItems.Count > 0)
            {
                // Synthetic arguments pass the first selected item, its index and selected=true.
                // With a multi-selection only the first item is forwarded.
                OnWorkAreaItemSelectionChanged(m_WorkArea, new ListViewItemSelectionChangedEventArgs(m_WorkArea.SelectedItems[0],
                                                                                                    m_WorkArea.SelectedIndices[0],
                                                                                                    true));
            }
        }

        /// <summary>
        /// Event when an item in the working area is double clicked, call program of the explorer panel based on the selected item.
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="e">Args</param>
        private void OnWorkAreaDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking navigates the explorer to the first selected item's object, passing
            // the current tree node as context. Nothing happens without a selection.
            if (m_WorkArea.SelectedItems.Count > 0)
            {
                m_PanelExplorerView.SelectObject(m_WorkArea.SelectedItems[0].Tag, m_PanelExplorerView.SelectedNode);
            }
        }

        /// <summary>
        /// Event when drag operation enters the client area.
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="dragEventArgs">Args</param>
        private void OnWorkAreaDragEnter(object sender, DragEventArgs dragEventArgs)
        {
            // Each drag starts with no highlighted item and single selection. DragOver may later
            // switch MultiSelect on to highlight several ports.
            m_WorkArea.SelectedItems.Clear();
            m_WorkArea.MultiSelect = false;

            // Only payloads stored as List<ListViewItem> get the copy cursor; any other data shows
            // the no-drop cursor.
            if (dragEventArgs.Data.GetDataPresent(typeof(List<ListViewItem>)))
                dragEventArgs.Effect = DragDropEffects.Copy;
            else
                dragEventArgs.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Event when drag operation leaves the client area.
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="e">Args</param>
        private void OnWorkAreaDragLeave(object sender, EventArgs e)
        {
            // Leaving the list resets the same state as entering, so highlights made during
            // drag-over do not remain after the pointer moves away.
            m_WorkArea.SelectedItems.Clear();
            m_WorkArea.MultiSelect = false;
        }

        /// <summary>
        /// Event when the drag changes position in the client area.
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="dragEventArgs">Args</param>
        private void OnWorkAreaDragOver(object sender, DragEventArgs dragEventArgs)
        {
            // The effect is recomputed from None on every move, and the loop below only ever
            // raises it to Copy. If any dragged item finds a valid target, the cursor shows Copy.
            dragEventArgs.Effect = DragDropEffects.None;
            if (dragEventArgs.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                // The payload is a list of dragged rows; each row's Tag is either an existing
                // Device or a ToolboxItem, and each kind has its own target rules.
                List<ListViewItem> listViewItems = (List<ListViewItem>)dragEventArgs.Data.GetData(typeof(List<ListViewItem>));
                if (listViewItems != null)
                {
                    foreach (ListViewItem listViewItem in listViewItems)
                    {
                        // An existing device is handled in two situations: connecting it to a port
                        // in the Devices group, or assigning it to an area in the Areas group.
                        if (listViewItem.Tag is Device) //The draged object is a device from the WorkArea
                        {
                            Device device = listViewItem.Tag as Device;
                            if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Devices) //The workarea selected tree node is a device
                            {
                                // DragEventArgs gives screen coordinates, so they are converted to
                                // list-client coordinates before hit-testing. GetItemAt returns
                                // null over empty space.
                                Point mouseLocation = m_WorkArea.PointToClient(new Point(dragEventArgs.X, dragEventArgs.Y));
                                ListViewItem selectedItem = m_WorkArea.GetItemAt(mouseLocation.X, mouseLocation.Y);

                                // Hovering a port accepts the drop only for a device that is not
                                // yet connected and whose type constraints allow that port; the
                                // port row is then highlighted.
                                if (selectedItem != null && selectedItem.Tag is Port && device.ConnectedTo == null && device.CanConnectTo(selectedItem.Tag as IHasDeviceTypeConstraints))
                                {
                                    selectedItem.Selected = true;
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else if (selectedItem == null && m_PanelExplorerView.SelectedNode.Tag is PortedDevice &&
                                         ((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()).Count == 1 && //If there is only one peripheral bus port, then selecting OK is assigned automatically
                                         device.CanConnectTo((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()[0] as IHasDeviceTypeConstraints))
                                {
                                    // Over empty space, a ported-device node with exactly one
                                    // peripheral bus port makes that port the implied target, so
                                    // no row is highlighted.
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    // No valid target for this device clears any highlight, and
                                    // the effect stays None unless another dragged item sets it.
                                    m_WorkArea.SelectedItems.Clear();
                                }
                            }
                                //handling for third level area
                            else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas &&
                                      m_PanelExplorerView.SelectedNode != null &&
                                      m_PanelExplorerView.SelectedNode.Tag is Area &&
                                    (device.ConnectedTo != null || (device is VirtualPointDevice) || (device is VirtualOutputDevice) || (device is VirtualKeySwitchDevice)) && device.Area == null)
                            {
                                //just set the cursor
                                dragEventArgs.Effect = DragDropEffects.Copy;
                                // Over an Area node, a device is accepted only if it has no area
                                // yet and is either connected or one of the three virtual device
                                // kinds. The tree node is the target, so no row is highlighted.
                                continue;
                            }
                        }
                        else if (listViewItem.Tag is ToolboxItem) //The draged object is a toolbox item
                        {
                            // For a toolbox item the checks run from the hovered row to the tree
                            // node to the explorer group, and the first matching branch decides
                            // the highlight.
                            ToolboxItem toolboxItem = listViewItem.Tag as ToolboxItem;
                            Point mouseLocation = m_WorkArea.PointToClient(new Point(dragEventArgs.X, dragEventArgs.Y));
                            ListViewItem selectedItem = m_WorkArea.GetItemAt(mouseLocation.X, mouseLocation.Y);

                            // A hovered port accepts the item when the item's type constraints
                            // allow it; the port row is highlighted.
                            if (selectedItem != null && selectedItem.Tag is Port && toolboxItem.CanConnectTo(selectedItem.Tag as IHasDeviceTypeConstraints))
                            {
                                selectedItem.Selected = true;
                                m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                dragEventArgs.Effect = DragDropEffects.Copy;
                            }
                            else if (selectedItem == null && m_PanelExplorerView.SelectedNode.Tag is PortedDevice &&
                                    ((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()).Count == 1 && //If there is only one peripheral bus port, then selecting OK is assigned automatically
                                    toolboxItem.CanConnectTo((m_PanelExplorerView.SelectedNode.Tag as PortedDevice).GetPeripheralBusPortList()[0] as IHasDeviceTypeConstraints))
                            {
                                // As with devices, a single peripheral bus port on the selected
                                // ported device is an implied target over empty space.
                                m_WorkArea.SelectedItems.Clear();
                                m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                dragEventArgs.Effect = DragDropEffects.Copy;
                            }
                            else if (selectedItem != null && selectedItem.Tag is IHasDeviceTypeConstraints &&
                                     toolboxItem.CanConnectTo(selectedItem.Tag as IHasDeviceTypeConstraints))
                            {
                                // Any other hovered row whose object carries type constraints, for
                                // example a device, accepts the item if the constraints allow its
                                // type.
                                selectedItem.Selected = true;
                                m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                dragEventArgs.Effect = DragDropEffects.Copy;
                            }
                            else if (selectedItem == null && toolboxItem.CanConnectTo(m_PanelExplorerView.SelectedNode.Tag as IHasDeviceTypeConstraints))
                            {
                                // Over empty space, when the selected node itself accepts the
                                // item, several rows may be highlighted, so multi-select is
                                // switched on.
                                m_WorkArea.MultiSelect = true;

                                CALDELIOExtendedCoupler caldelioExtendedCoupler = m_PanelExplorerView.SelectedNode.Tag as CALDELIOExtendedCoupler;
                                // For a CALDELIOExtendedCoupler node, every port suited to the
                                // toolbox type is highlighted. Rows are matched to ports by row
                                // text equal to the port name, taking the first match per port.
                                if (caldelioExtendedCoupler != null)
                                {
                                    foreach (Port port in caldelioExtendedCoupler.GetPortsForDeviceContainerType(toolboxItem.Type))
                                    {
                                        foreach (ListViewItem item in m_WorkArea.Items)
                                        {
                                            if (item.Text == port.Name)
                                            {
                                                item.Selected = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                dragEventArgs.Effect = DragDropEffects.Copy;
                            }
                            else
                            {
                                if (selectedItem != null)
                                {
                                    // Hovering a collection row, such as the list of day models,
                                    // accepts a toolbox item of exactly that element type. The
                                    // continue skips the group-based checks below for this dragged
                                    // item.
                                    if ((selectedItem.Tag is List<OperationSet> && toolboxItem.Type == typeof(OperationSet)) ||
                                        (selectedItem.Tag is List<DayModel> && toolboxItem.Type == typeof(DayModel)) ||
                                        (selectedItem.Tag is List<TimeModel> && toolboxItem.Type == typeof(TimeModel)) ||
                                        (selectedItem.Tag is List<Holiday> && toolboxItem.Type == typeof(Holiday)) ||
                                        (selectedItem.Tag is List<AreaTimeModel> && toolboxItem.Type == typeof(AreaTimeModel)) ||
                                        (selectedItem.Tag is List<AccessProfile> && toolboxItem.Type == typeof(AccessProfile)) ||
                                        (selectedItem.Tag is List<SmartkeyProfile> && toolboxItem.Type == typeof(SmartkeyProfile)) ||
                                        (selectedItem.Tag is List<PanelUser> && toolboxItem.Type == typeof(PanelUser)))
                                    {
                                        selectedItem.Selected = true;
                                        m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                        dragEventArgs.Effect = DragDropEffects.Copy;
                                        continue;
                                    }
                                }

                                // A Level2Area is accepted over empty space when the tree node is
                                // the area list or another Level2Area.
                                if (selectedItem == null && toolboxItem.Type == typeof(Level2Area))
                                {
                                    if (m_PanelExplorerView.SelectedNode.Tag is List<Area> || m_PanelExplorerView.SelectedNode.Tag is Level2Area)
                                    {
                                        m_WorkArea.SelectedItems.Clear();
                                        m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                        dragEventArgs.Effect = DragDropEffects.Copy;
                                        continue;
                                    }
                                }

                                // These branches accept drops over empty space by explorer group.
                                // The Points group takes the three point kinds by exact type, and
                                // the Schedules group takes ScheduledAction.
                                if (selectedItem == null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points &&
                                    toolboxItem.Type == typeof(PointDevice))
                                {
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else if (selectedItem == null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points &&
                                    toolboxItem.Type == typeof(VirtualPointDevice))
                                {
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else if (selectedItem == null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points &&
                                       toolboxItem.Type == typeof(VirtualKeySwitchDevice))
                                {
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else if (selectedItem == null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs &&
                                         toolboxItem.Type.BaseType == typeof(OutputDevice))
                                {
                                    // The Outputs check compares the direct base type only. An
                                    // item whose type derives from OutputDevice through an
                                    // intermediate class does not match here and falls through to
                                    // the last check.
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else if (selectedItem == null && m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Schedules &&
                                        toolboxItem.Type == typeof(ScheduledAction))
                                {
                                    m_WorkArea.SelectedItems.Clear();
                                    m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                    dragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    // Fallback: the item must match the type the work area
                                    // currently shows. When the work area's Tag is a list, its
                                    // first generic argument gives the element type; for example,
                                    // a List<Holiday> yields Holiday.
                                    Type type = Reflection.GetType(m_WorkArea.Tag);
                                    if (m_WorkArea.Tag is IList)
                                    {
                                        type = type.GetGenericArguments()[0];
                                    }

                                    // An item of the shown type dropped over empty space is
                                    // accepted with no row highlighted.
                                    if (selectedItem == null && toolboxItem.Type == type)
                                    {
                                        m_WorkArea.SelectedItems.Clear();
                                        m_WorkArea.Select(); //Workaround for weird selection highlighted bug
                                        dragEventArgs.Effect = DragDropEffects.Copy;
                                    }
                                    else
                                    {
                                        // Nothing matched, so the highlight is cleared and this
                                        // item adds no Copy effect.
                                        m_WorkArea.SelectedItems.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
