/*
 * Handles putting devices into and taking them out of areas, and restoring the current panel's
 * property defaults. Each change is followed by updates to the panel explorer, the work-area list
 * and the property grid. The restore-all path runs in this order: confirm with the user, reload
 * the panel defaults, apply operation-set rules, reset logging-event flags, adjust EN50131
 * walk-test categories, then rebuild the grid node taken from the clicked menu item's Tag.
 * Operation sets get different rules depending on whether an installer-type user's access profile
 * refers to them. Every step works on the shared ValmemexSession.CurrentPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Core;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using log4net;
using ColumnHeader = System.Windows.Forms.ColumnHeader;
using ComboBox = System.Windows.Forms.ComboBox;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using ListViewItem = System.Windows.Forms.ListViewItem;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using UserControl = System.Windows.Forms.UserControl;
using DataTable = System.Data.DataTable;
using System.Data.Common;
using Ixdalin.VALMEMEX.MigrationLibrary;
using System.Resources;
using System.Data;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Private Methods
        /// <summary>
        /// Does nothing but log unless the device, its ConnectedTo and the area are all non-null,
        /// so a device with no connection is ignored without a message.
        /// </summary>
        private void AssignDeviceToArea(Device device, Area area)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("Start AssignDeviceToArea - device: {0}; area: {1}", device,area);

            if (device != null && device.ConnectedTo != null && area != null)
            {
                try
                {
                    area.AddDevice(device);
                }
                catch (Exception ex)
                {
                    // If AddDevice throws, its exception text is shown and the method returns
                    // before any view update, so the explorer, grid and work-area list keep their
                    // previous state.
                    ShowMessageBox(ex.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // After a successful add, the explorer's area nodes are cleared and the grid is
                // refreshed so the device's area shows the new value.
                m_PanelExplorerView.ClearAreas();
                m_PropertyPageView.PropGrid.RefreshProperties(); 
                // Updates the "Area" column of the device's row in the work-area list; if the
                // device has no row there, FindWorkAreaObject returns null and only this update is
                // skipped.
                ListViewItem item = FindWorkAreaObject(device);
                if (item != null)
                {
                    item.SubItems["Area"].Text = area.ToString();
                }
            }
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("End AssignDeviceToArea - device: {0}; area: {1}", device, area);
        }
        /// <summary>
        /// A null list does nothing; devices whose Area is null are skipped.
        /// </summary>
        private void UnassignDevicesFromArea(List<Device> devices)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("Start UnassignDevicesFromArea");
            if (devices != null)
            {
                // Set once at least one device is removed, so the controls are refreshed and focus
                // moved a single time. For example, with three devices of which one has an area,
                // there is one removal and one refresh; with none, nothing is refreshed.
                bool success = false;
                foreach (Device device in devices)
                {
                    if (device.Area != null)
                    {
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.InfoFormat("UnassignDevicesFromArea device: {0}", device);
                        m_PanelExplorerView.RemoveDevice(device);
                        // device.Area is what identifies the area to remove the device from.
                        device.Area.RemoveDevice(device);
                        success = true;
                    }
                }
                if (success)
                {
                    RefreshControls();
                    // Focus goes to the work-area list if it still has rows, otherwise to the
                    // explorer.
                    if (m_WorkArea.Items.Count > 0)
                        m_WorkArea.Select();
                    else
                        m_PanelExplorerView.Select();
                }
            }
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("End UnassignDevicesFromArea");
        }
        /// <summary>
        /// Restore-all menu handler; the Yes/No question has No as its default button, so pressing
        /// Enter keeps the current values.
        /// </summary>
        private void OnRestoreAllClick(object sender, EventArgs e)
		{
			if (ShowMessageBox(Program.ResourceManager.GetString("RestoreAllPropertiesQuestionText"), Program.ResourceManager.GetString("RestoreAllPropertiesQuestionCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				Cursor = Cursors.WaitCursor;

				// The clicked ToolStripItem's Tag carries the grid node (PropertyEnumerator) that
				// is recreated at the end.
				PropertyEnumerator bff = ((ToolStripItem) sender).Tag as PropertyEnumerator;

				// Reloads the whole panel's defaults from its DefaultValuesResourceManager; the
				// steps below then override specific values on top of those defaults.
				DomainObject.LoadDefaultValues(ValmemexSession.CurrentPanel, ValmemexSession.CurrentPanel.DefaultValuesResourceManager, true);

				// A node without a property ends the handler right after the reload, skipping the
				// event, operation-set and grid updates; the cursor is restored first.
				if (bff.Property == null)
				{
					Cursor = Cursors.Default;
					return;
				}

				// For Instance or ReadOnlyInstance nodes, the handler moves up to the parent when
				// one exists at depth above zero, so the owning object's node is the one rebuilt.
				if (bff.Property.Name == "Instance" || bff.Property.Name == "ReadOnlyInstance")
				{
					if (bff.HasParent && bff.Depth > 0)
					{
						bff = bff.Parent;
					}
				}

				SetDefaultsForAllOperationSetValues();
				if (ValmemexSession.CurrentPanel != null)
				{
					foreach (EventGroups evgrp in ValmemexSession.CurrentPanel.EventGroupsList)
					{
						foreach (LoggingEvent loevs in evgrp.AllEvent)
						{
							// Alarm counting is switched on only for the six listed event types,
							// and only inside AlarmCountEvents groups; other events keep their
							// reloaded value.
							if (evgrp.EventGroupNameType == EventGroupNameTypes.AlarmCountEvents)
							{
								if (loevs.LoggingEventType == LoggingEventTypes.Fire
									|| loevs.LoggingEventType == LoggingEventTypes.FireConfirmation
									|| loevs.LoggingEventType == LoggingEventTypes.ResidentialAlarm
									|| loevs.LoggingEventType == LoggingEventTypes.MedicalAlarm
									|| loevs.LoggingEventType == LoggingEventTypes.NonResidentialAlarm
                                    || loevs.LoggingEventType == LoggingEventTypes.VideoIvaAlarm) 
								{
									loevs.IsEnabledForAlarmCounting = true;
								}
							}
							// Printing is switched off for these event types in every group.
							if (loevs.LoggingEventType == LoggingEventTypes.ExternalAlarm
								|| loevs.LoggingEventType == LoggingEventTypes.ResetSounder
								|| loevs.LoggingEventType == LoggingEventTypes.GasAlarm
								|| loevs.LoggingEventType == LoggingEventTypes.Tear || loevs.LoggingEventType == LoggingEventTypes.Panic
								|| loevs.LoggingEventType == LoggingEventTypes.Duress
								|| loevs.LoggingEventType == LoggingEventTypes.Technical
								|| loevs.LoggingEventType == LoggingEventTypes.Security
								|| loevs.LoggingEventType == LoggingEventTypes.Opening || loevs.LoggingEventType == LoggingEventTypes.Masking
                                || loevs.LoggingEventType == LoggingEventTypes.Fault
								|| loevs.LoggingEventType == LoggingEventTypes.BypassArea 
								|| loevs.LoggingEventType == LoggingEventTypes.ArmedPart
								|| loevs.LoggingEventType == LoggingEventTypes.ArmedPart2
								|| loevs.LoggingEventType == LoggingEventTypes.NotArmed
								|| loevs.LoggingEventType == LoggingEventTypes.StepwiseArm || loevs.LoggingEventType == LoggingEventTypes.DualAlarm
								|| loevs.LoggingEventType == LoggingEventTypes.BypassGroup || loevs.LoggingEventType == LoggingEventTypes.UnbypassGroup
								|| loevs.LoggingEventType == LoggingEventTypes.ForceArm
								|| loevs.LoggingEventType == LoggingEventTypes.VideoIvaTrouble
							)
							{
								loevs.IsPrinted = false;
							}

							// Logging is switched off for a subset of the printed list;
							// ExternalAlarm, ResetSounder, GasAlarm, Duress, Technical, Security
							// and VideoIvaTrouble lose printing but keep their reloaded IsLogged
							// value.
							if (loevs.LoggingEventType == LoggingEventTypes.ArmedPart
								|| loevs.LoggingEventType == LoggingEventTypes.ArmedPart2
								|| loevs.LoggingEventType == LoggingEventTypes.NotArmed
								|| loevs.LoggingEventType == LoggingEventTypes.StepwiseArm || loevs.LoggingEventType == LoggingEventTypes.DualAlarm
								|| loevs.LoggingEventType == LoggingEventTypes.BypassGroup
								|| loevs.LoggingEventType == LoggingEventTypes.UnbypassGroup
								|| loevs.LoggingEventType == LoggingEventTypes.Tear || loevs.LoggingEventType == LoggingEventTypes.Panic
								|| loevs.LoggingEventType == LoggingEventTypes.Opening || loevs.LoggingEventType == LoggingEventTypes.Masking
                                || loevs.LoggingEventType == LoggingEventTypes.Fault
								|| loevs.LoggingEventType == LoggingEventTypes.BypassArea
								|| loevs.LoggingEventType == LoggingEventTypes.ForceArm)
							{
								loevs.IsLogged = false;
							}
						}
					}

					// Only under EN50131, wired and wireless presence points get the Alarm
					// walk-test category.
					if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.EN50131)
					{
						// The type test in FindAll means every element of lstDev is a PointDevice,
						// so the foreach cast below succeeds.
						List<Device> lstDev = ValmemexSession.CurrentPanel.DeviceListPP.FindAll(delegate(Device d)
						{
							return d is PointDevice;
						});
						foreach (PointDevice pd in lstDev)
						{
							if (pd.PointType == PointTypes.Presence || pd.PointType == PointTypes.PresenceWireless)
								pd.WalkTestCategory = PointWalktestCategoryTypes.Alarm;
						}
					}
				}
				// For a PointDevice or IPCommunicator target, property visibility is re-evaluated
				// before the node is recreated, so the rebuilt node reflects the restored values.
				if (bff != null && bff.Property != null && bff.Property.Value != null && bff.Property.Value.TargetInstance is PointDevice)
				{
					SetPointDevicePropertyVisible(bff);
				}
                if (bff != null && bff.Property != null && bff.Property.Value != null && bff.Property.Value.TargetInstance is IPCommunicator)
                {
                    SetIPCPropertyVisible(bff);
                }
                // The node is recreated first and then the grid is refreshed and focused.
                m_PropertyPageView.PropGrid.RecreateProperty(bff);
				m_PropertyPageView.PropGrid.RefreshProperties();

				m_PropertyPageView.PropGrid.Select();
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Applies the installer or non-installer rules to each operation set of the current panel.
		/// </summary>
		private void SetDefaultsForAllOperationSetValues()
		{
			foreach (OperationSet operationSet in ValmemexSession.CurrentPanel.OperationSetListPP)
			{
				SetDefaultsForOperationSetValues(operationSet);
			}
		}
		/// <summary>
		/// Installer sets are granted every operation in all seven categories through each
		/// category's All flag.
		/// </summary>
		private void SetDefaultsForInstallerOperationSetValues(OperationSet operationSet)
		{
			operationSet.EventCategoryOperations.All = true;
			operationSet.ArmCategoryOperations.All = true;
			operationSet.MaintenanceCategoryOperations.All = true;
			operationSet.OperationsCategoryOperations.All = true;
			operationSet.RemoteServiceCategoryOperations.All = true;
			operationSet.StatusCategoryOperations.All = true;
			operationSet.UserCategoryOperations.All = true;
		}

		/// <summary>
		/// Under EN, five permissions are granted. EN50131 and VdS first revoke four of them and
		/// grant MayAckNonFireTrouble. VdS then reverses two of those: MayBypassDetectorsInArea
		/// becomes true and MayAckNonFireTrouble false. Any other settings set leaves these five
		/// flags at their reloaded values.
		/// </summary>
		private void SetDefaultsForNonInstallerOperationSetValues(OperationSet operationSet)
		{
			if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.EN)
			{
				operationSet.EventCategoryOperations.MayAckNonFireTamper = true;
				operationSet.EventCategoryOperations.MayClearBatteryTrouble = true;
				operationSet.ArmCategoryOperations.MayBypassDetectorsInArea = true;
				operationSet.EventCategoryOperations.MayAckNonFireTrouble = true;
				operationSet.ArmCategoryOperations.MayBypassDetector = true;
			}
            else if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.EN50131 || ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
			{
				operationSet.EventCategoryOperations.MayAckNonFireTamper = false;
				operationSet.EventCategoryOperations.MayClearBatteryTrouble = false;
				operationSet.ArmCategoryOperations.MayBypassDetectorsInArea = false;
				operationSet.EventCategoryOperations.MayAckNonFireTrouble = true;
				operationSet.ArmCategoryOperations.MayBypassDetector = false;
                if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    operationSet.ArmCategoryOperations.MayBypassDetectorsInArea = true;
                    operationSet.EventCategoryOperations.MayAckNonFireTrouble = false;
                }
            }

			// These five flags are set the same way for every non-installer set, whatever the
			// standard.
			operationSet.MaintenanceCategoryOperations.MaySetDateTime = false;
			operationSet.MaintenanceCategoryOperations.MayTestMotionDetectors = true;
			operationSet.OperationsCategoryOperations.MayBlockDevice = false;
			operationSet.StatusCategoryOperations.MayViewAlarmCount = true;
			operationSet.StatusCategoryOperations.MayViewPanelHistory = true;
		}

		private void SetDefaultsForOperationSetValues(OperationSet operationSet)
		{
			// A null set is ignored.
			if (operationSet == null)
				return;

			if (IsOperationSetForInstaller(operationSet))
			{
				SetDefaultsForInstallerOperationSetValues(operationSet);
			}
			else
			{
				SetDefaultsForNonInstallerOperationSetValues(operationSet);
			}
		}

		/// <summary>
		/// Returns true if any user of type Installer, ServiceTechnician or ProductionTester refers
		/// to opSet in any of the four operation-set slots of any area-time model in their current
		/// access profile. For example, a user-type profile that uses the set only as
		/// RestrictedByTimeOperationSet still makes this true.
		/// </summary>
		private bool IsOperationSetForInstaller(OperationSet opSet)
		{
			bool isForInstaller = false;
			foreach (PanelUser user in ValmemexSession.CurrentPanel.PanelUserListPP)
			{
				if (user.UserType == UserTypes.Installer || user.UserType == UserTypes.ServiceTechnician || user.UserType == UserTypes.ProductionTester)
				{
					foreach (AreaTimeModel areaTime in user.CurrentAccessProfile.AreaTimeModelListPP)
					{
						if ((areaTime.AlwaysAllowedOperationSet != null && areaTime.AlwaysAllowedOperationSet == opSet)
							|| 
							(areaTime.RestrictedByAreaOperationSet != null && areaTime.RestrictedByAreaOperationSet == opSet)
							|| 
							(areaTime.RestrictedByTimeOperationSet != null && areaTime.RestrictedByTimeOperationSet == opSet)
							|| 
							(areaTime.RestrictedByAreaAndTimeOperationSet != null && areaTime.RestrictedByAreaAndTimeOperationSet == opSet)
						   )
						{
							isForInstaller = true;
							// The break exits only the inner loop; later users are still scanned,
							// but the result cannot change back to false.
							break;
						}
					}
				}

			}
			return isForInstaller;
		}

		/// <summary>
		/// Convenience overload that uses the first button as the default.
		/// </summary>
		private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }
		#endregion
    }
}
