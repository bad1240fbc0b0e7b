/*
 * Drives the property grid for the selected domain object. It decides which point device
 * properties are shown and which values are drawn in bold, and it configures in-place buttons and
 * trackbars. It also reacts to in-place button clicks and builds the right-click menu of
 * restore-default entries. SetPointDevicePropertyVisible and SetFontStyle take a
 * PropertyEnumerator and change the grid in place. The button handler opens a wizard for holidays,
 * area time models, schedules and key switches, then pushes the result back into the panel tree,
 * the work area list and the grid, and may start panel validation on a separate thread. It also
 * passes panel addresses to Ping and sends IP receiver test alarms, and the shared field
 * m_PropertyToExpand holds the clicked property only while the grid is refreshed and re-expanded.
 */
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.MAP.Core;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using NHibernate.Mapping;
using NHibernate.Util;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// This class represents the main form which is used by VALMEMEX.  It extends the
    /// RibbonForm.
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {	
		/// <summary>
		/// This method modifies the property grid to show or hide properties.
		/// </summary>
		/// <param name="propEnum">The property enumerator for the active point device</param>
		private void SetPointDevicePropertyVisible(PropertyEnumerator propEnum)
		{
			// The target is cast to PointDevice, and both visibility rules below read its
			// PointType and Entry.
			PointDevice objPointDevice = propEnum.Property.Value.TargetInstance as PointDevice;
			// A deep enumerator is used so the walk can reach nested properties below propEnum,
			// not just the first level.
			PropertyEnumerator propEnumPointDevice = propEnum.GetDeepEnumerator();
			PropertyEnumerator propChileEnum = null;

			if (propEnumPointDevice != null)
			{
				// The walk only starts when a deep enumerator was obtained; otherwise
				// propChileEnum stays null and the loop body never runs.
				propChileEnum = propEnumPointDevice.MoveFirst();
			}

			// The loop stops as soon as the enumerator, its property or that property's parent
			// grid is null; properties with other names are passed over unchanged.
			while (propChileEnum != null && propChileEnum.Property != null && propChileEnum.Property.ParentGrid != null)
			{
				if (propChileEnum.Property.Name == "SupportsDelayedTransmissionString")
				{
					// SupportsDelayedTransmissionString is hidden only for a smoke detector whose
					// Entry is anything but None; e.g. a smoke detector with Entry Confirmed hides
					// it, while one with Entry None, or any thermal detector, shows it.
					if (objPointDevice.PointType == PointTypes.SmokeDetector && objPointDevice.Entry != PointEntryDelayTypes.None)
					{
						propChileEnum.Property.ParentGrid.ShowProperty(propChileEnum, false);
					}
					else
					{
						propChileEnum.Property.ParentGrid.ShowProperty(propChileEnum, true);
					}
				}
				else if (propChileEnum.Property.Name == "DelayForAlarmDetection")
				{
					// DelayForAlarmDetection starts hidden and is shown only for smoke or thermal
					// detectors whose Entry is None or Confirmed; e.g. a thermal detector with
					// Entry None shows it, and any other point type hides it.
					bool isVisible = false;
					if (objPointDevice.PointType == PointTypes.SmokeDetector || objPointDevice.PointType == PointTypes.ThermalDetector)
					{
						if (objPointDevice.Entry == PointEntryDelayTypes.None || objPointDevice.Entry == PointEntryDelayTypes.Confirmed)
						{
							isVisible = true;
						}
					}
					propChileEnum.Property.ParentGrid.ShowProperty(propChileEnum, isVisible);
				}

				propChileEnum = propEnumPointDevice.MoveNext();
			}
		}

		/// <summary>
		/// This method rules when the property values of the PropertyEnumerator 
		/// parameter will be highlighted in bold font format.
		/// </summary>
		/// <param name="propertyEnumerator">the property enumerator to evaluate whether its value will be 
		/// highlighted in bold font format.</param>
		private void SetFontStyle(PropertyEnumerator propertyEnumerator)
		{
            // This first block applies only to virtual points and skips PointTypeString; a value
            // is bold when its selected displayed index differs from that property's default
            // index.
            if (propertyEnumerator.Property.Name != ("PointTypeString") &&
				propertyEnumerator.Property.Value != null &&
				propertyEnumerator.Property.Value.TargetInstance != null &&
				propertyEnumerator.Property.Value.TargetInstance is VirtualPointDevice)
			{
				//This code makes bold the non-standard settings of the virtual points:
				var defaultValueIndex = 0;

                if (propertyEnumerator.Property.Name == "WalkTestCategoryString")
				{
					defaultValueIndex = 1;
				}
                else if (propertyEnumerator.Property.Name == "SilentAlarmRuleString")
				{
					defaultValueIndex = 3;
				}

				if (propertyEnumerator.Property.Value.SelectedDisplayedValueIndex == defaultValueIndex)
				{
					// Each font is rebuilt from the current one with only the style changed, so
					// family and size are kept.
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Regular);
				}
				else
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Bold);
				}
			}
			
			// The second chain runs for every target, so for a name it covers, its font choice
			// replaces the one set above. These two are regular only when the first displayed
			// value (index 0) is selected.
			if (propertyEnumerator.Property.Name == "SupportsDelayedTransmissionString" ||
                propertyEnumerator.Property.Name == "OutputTurnOnLogicString")
			{
				if (propertyEnumerator.Property.Value.SelectedDisplayedValueIndex == 0)
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Regular);
				}
				else
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Bold);
				}

			}
            else if (propertyEnumerator.Property.Name == "ActivationDelayTimeDisplay")
			{
                // The delay value itself decides here: 0 is regular and any other value is bold. A
                // target that is not an OutputDevice also falls to the bold branch.
                OutputDevice device = propertyEnumerator.Property.Value.TargetInstance as OutputDevice;
                if (device != null && device.ActivationDelayTime == 0)
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Regular);
				}
				else
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Bold);
				}
			}
            else if (propertyEnumerator.Property.Name == "DelayForAlarmDetection")
			{
                // As above, a zero DelayForAlarmDetection is regular and anything else is bold,
                // including a target that is not a PointDevice.
                PointDevice device = propertyEnumerator.Property.Value.TargetInstance as PointDevice;
                if (device != null && device.DelayForAlarmDetection == 0)
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Regular);
				}
				else
				{
					propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Bold);
				}
			}

            else if (propertyEnumerator.Property.Name == "WalkTestCategoryString" &&
             propertyEnumerator.Property != null &&
            propertyEnumerator.Property.Value != null &&
            propertyEnumerator.Property.Value.TargetInstance != null &&
            propertyEnumerator.Property.Value.TargetInstance is ICaldelioFire)
            {
                // For walk test categories the rule follows the device's WalkTestCategory, not the
                // index: NonWalkTest is regular and any other category is bold. When the target is
                // not a PointDevice, the null-conditional yields null, which is not NonWalkTest,
                // so the value is bold.
                PointDevice pointDevice = propertyEnumerator.Property.Value.TargetInstance as PointDevice;

                if (pointDevice?.WalkTestCategory == PointWalktestCategoryTypes.NonWalkTest)
                {
                    propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Regular);
                }
                else
                {
                    propertyEnumerator.Property.Value.Font = new Font(propertyEnumerator.Property.Value.Font, FontStyle.Bold);
                }
            }

        }

		/// <summary>
		/// This method occurs when the property button are pressed or run wizard is on.
		/// </summary>
		/// <param name="sender">The property grid sender</param>
		/// <param name="e">The property button event argurments</param>
		private void OnPropertyGridInPlaceCtrlVisible(object sender, InPlaceCtrlVisibleEventArgs e)
		{
            // Because && binds tighter than ||, this matches a MapSecurityPanel showing either
            // PanelIpAddress or VALMEMEXIpAddress; both buttons get the localized Test label.
            if (e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel && e.PropertyEnum.Property.Name == ("PanelIpAddress") || e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel && e.PropertyEnum.Property.Name == "VALMEMEXIpAddress")
			{
				((e.InPlaceCtrl as PropInPlaceButton)).ButtonText = Program.ResourceManager.GetString("Test");
			}
            else if (e.PropertyEnum.Property.Value.TargetInstance is Holiday ||
			e.PropertyEnum.Property.Value.TargetInstance is AreaTimeModel || 
			e.PropertyEnum.Property.Value.TargetInstance is KeySwitchDevice ||
                e.PropertyEnum.Property.Value.TargetInstance is ScheduledAction)
			{
				// For these four types only the Instance property gets a button, labelled to
				// launch the wizard that OnPropertyButtonClicked opens.
				if (e.PropertyEnum.Property.Name == "Instance")
				{
					((e.InPlaceCtrl as PropInPlaceButton)).ButtonText = Program.ResourceManager.GetString("Run Wizard");
				}
			}
			else if (e.PropertyEnum.Property.Value.TargetInstance is SystemKeypadDevice)
			{
                // RealtimeChange is switched on for these two trackbars only; other keypad
                // properties keep the grid's default.
                if (e.PropertyEnum.Property.Name == "WalktestTimeoutMinutes" ||
                    e.PropertyEnum.Property.Name == "WalktestWarningMinutesBeforeEnd")
				{
					((e.InPlaceCtrl as PropInPlaceTrackbar)).RealtimeChange = true;
				}
			}
			else if (e.PropertyEnum.Property.Value.TargetInstance is EntryExitDelay)
			{
                // Only the first and second delay trackbars of an entry/exit delay get
                // RealtimeChange.
                if (e.PropertyEnum.Property.Name == "FirstDelayTime" || e.PropertyEnum.Property.Name == "SecondDelayTime")
				{
					((e.InPlaceCtrl as PropInPlaceTrackbar)).RealtimeChange = true;
				}
			}
			else if (e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel)
			{
                // This branch is reached only for MapSecurityPanel properties other than the two
                // IP addresses, because those were taken by the first branch.
                if (e.PropertyEnum.Property.Name == "HeartbeatTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "HeartbeatPanelTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "HeartbeatIntervalSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPHeartbeatTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPHeartbeatPanelTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPHeartbeatIntervalSeconds" ||
                    e.PropertyEnum.Property.Name == "DatabaseTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPDatabaseTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "ConnectionTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPConnectionTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "FirmwareUpdateTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPFirmwareUpdateTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "ConfigUpdateTimeoutSeconds" ||
                    e.PropertyEnum.Property.Name == "PPPConfigUpdateTimeoutSeconds")

				{
					((e.InPlaceCtrl as PropInPlaceTrackbar)).RealtimeChange = true;
				}
			}

            // This check sits outside the chain above, so it applies to an IPReceiver whatever the
            // earlier branches did; the button is labelled for the test alarm that
            // OnPropertyButtonClicked sends.
            if (e.PropertyEnum.Property.Value.TargetInstance is IPReceiver && e.PropertyEnum.Property.Name == "DestinationAddress")
            {
                ((e.InPlaceCtrl as PropInPlaceButton)).ButtonText = Program.ResourceManager.GetString("TestAlarm");
            }
        }

        /// <summary>
        /// This method occurs when the property button is clicked.
        /// </summary>
        /// <param name="sender">The property grid sender</param>
        /// <param name="e">The property button event argurments</param>
        private void OnPropertyButtonClicked(object sender, PropertyButtonClickedEventArgs e)
		{
            // This is the same pair of panel address properties labelled Test in
            // OnPropertyGridInPlaceCtrlVisible.
            if (e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel && e.PropertyEnum.Property.Name == ("PanelIpAddress") || e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel && e.PropertyEnum.Property.Name == "VALMEMEXIpAddress")
			{
				string ipAddress = e.PropertyEnum.Property.Value.GetValue().ToString();
				// An empty address shows an error box instead of calling Ping.
				if (ipAddress.Length == 0)
				{
					ShowMessageBox(Program.ResourceManager.GetString("IpMissingErrorText"), Program.ResourceManager.GetString("IpMissingCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				else
				{
					Ping(ipAddress);
				}
			}
            else if (e.PropertyEnum.Property.Value.TargetInstance is Holiday && e.PropertyEnum.Property.Name == "Instance")
			{
				Holiday holiday = e.PropertyEnum.Property.Value.TargetInstance as Holiday;
				// The frequency is read before the wizard runs, so a change from Yearly to another
				// frequency can be detected after OK.
				HolidayFrequencyTypes oldHolidayFrequency = holiday.Frequency;
				// The wizard edits a SpecialDay built from the holiday. On OK, UpdateHoliday
				// applies it to the holiday before the tree node, work area item and holiday view
				// are redrawn from it.
				Ixdalin.VALMEMEX.Domain.SpecialDay specialDay = new Ixdalin.VALMEMEX.Domain.SpecialDay(holiday);
				Ixdalin.VALMEMEX.Domain.HolidayWizard holidayWizard = new Ixdalin.VALMEMEX.Domain.HolidayWizard(specialDay);
				using (holidayWizard)
				{
					if (holidayWizard.ShowDialog(this) == DialogResult.OK)
					{
						specialDay.UpdateHoliday(holiday);

						// Tree node and work area item are each updated only when one exists for
						// this holiday.
						TreeNode selectedNode = m_PanelExplorerView.FindObject(holiday);
						if (selectedNode != null)
						{
							selectedNode.Text = holiday.ToString();
						}

						ListViewItem item = FindWorkAreaObject(holiday);
						if (item != null)
						{
							item.Text = holiday.ToString();
						}

						// The view is reloaded only when the docking panel's first control is a
						// HolidayView.
						HolidayView holidayView = m_DockingClientPanel.Controls[0] as HolidayView;
						if (holidayView != null)
						{
							holidayView.LoadHoliday(holiday);
						}

                        // m_PropertyToExpand holds the clicked property while the grid is
                        // refreshed, re-expanded and scrolled to it, and is then cleared; the same
                        // sequence closes each wizard branch.
                        m_PropertyToExpand = e.PropertyEnum;
                        m_PropertyPageView.PropGrid.RefreshProperties();
						m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
						m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);
						m_PropertyToExpand = null;

						// Validation starts only for panels below Gen6_V4_xx firmware, while
						// connected, when the frequency moved away from Yearly. E.g. Yearly to any
						// other frequency triggers it, while a move to Yearly or between two
						// non-yearly frequencies does not.
						if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Gen6_V4_xx) &&
							ValmemexSession.Connected && oldHolidayFrequency == HolidayFrequencyTypes.Yearly &&
							holiday.Frequency != HolidayFrequencyTypes.Yearly)
						{
							ThreadStart threadStart = delegate
							{
								this.ValidatePanel();
							};
							// ValidatePanel runs on a new thread, so this handler returns without
							// waiting for it.
							Thread thread = new Thread(threadStart);
							thread.Start();
						}
					}
				}
			}
            else if (e.PropertyEnum.Property.Value.TargetInstance is AreaTimeModel && e.PropertyEnum.Property.Name == "Instance")
			{
				// Unlike the holiday branch, the wizard receives the area time model itself, and
				// only the tree, list and grid are refreshed afterwards.
				AreaTimeModel areaTimeModel = e.PropertyEnum.Property.Value.TargetInstance as AreaTimeModel;
				AreaTimeModelWizard areaTimeModelWizard = new AreaTimeModelWizard(areaTimeModel);

				using (areaTimeModelWizard)
				{
					if (areaTimeModelWizard.ShowDialog(this) == DialogResult.OK)
					{
						TreeNode selectedNode = m_PanelExplorerView.FindObject(areaTimeModel);
						if (selectedNode != null)
						{
							selectedNode.Text = areaTimeModel.ToString();
						}

						ListViewItem item = FindWorkAreaObject(areaTimeModel);
						if (item != null)
						{
							item.Text = areaTimeModel.ToString();
						}

                        m_PropertyToExpand = e.PropertyEnum;
                        m_PropertyPageView.PropGrid.RefreshProperties();
						m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
						m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);
						m_PropertyToExpand = null;
					}
				}
			}
            else if (e.PropertyEnum.Property.Value.TargetInstance is ScheduledAction && e.PropertyEnum.Property.Name == "Instance")
			{
				ScheduledAction scheduledAction = e.PropertyEnum.Property.Value.TargetInstance as ScheduledAction;

				// The frequency type and the area arm constraint are captured before the wizard,
				// so the grid can be rebuilt when either changed.
				ScheduleFrequencyTypes oldScheduleFrequency = scheduledAction.TimeConstraint.FrequencyType;
				ScheduledActionAreaArmConstraint oldLocalAreaArmConstraint = scheduledAction.AreaArmConstraint;

                var oldConstraintActionList = scheduledAction.ActionList;

                // capture the improper constraints for the old IP-Addressing action existence
                bool isScheduledActionActionListPrevJSONCompatible = false;

                // The flag records whether, before editing, a connected older-firmware panel's
                // schedule held at least one OnIPAction; the scan stops at the first one found.
                if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Gen6_V4_xx) &&
                ValmemexSession.Connected)
                {
                    if (scheduledAction != null && scheduledAction.ActionList != null && scheduledAction.ActionList.Count > 0)
                    {
                        foreach (Ixdalin.VALMEMEX.Domain.Action constraintItem in scheduledAction.ActionList)
                        {
                            if (constraintItem is Ixdalin.VALMEMEX.Domain.OnIPAction)
                            {
                                isScheduledActionActionListPrevJSONCompatible = true;
                                break; 
                            }
                        }
                    }
                }


                ScheduleWizard scheduleWizard = new ScheduleWizard(scheduledAction);

				using (scheduleWizard)
				{
					if (scheduleWizard.ShowDialog(this) == DialogResult.OK)
					{
						// validate the new constraints choice to see if rules have been broken for previous P-A Panel JSON Size restrictions
						if ((ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Gen6_V4_xx) &&
						    ValmemexSession.Connected)
						{
							// After OK, the same firmware and connection test applies and the list
							// is scanned again; validation starts only when the schedule had an
							// OnIPAction before and has none now. E.g. [OnIPAction, other] edited
							// to [other] starts ValidatePanel, while keeping any OnIPAction does
							// not.
							if (isScheduledActionActionListPrevJSONCompatible)
							{
                                bool areScheduledActionListIPActionsStillJSONestrictionCompatible = false;
                                if (scheduledAction.ActionList != null && scheduledAction.ActionList.Count > 0)
                                {
                                    foreach (Ixdalin.VALMEMEX.Domain.Action constraintItem in scheduledAction.ActionList)
                                    {
                                        if (constraintItem is Ixdalin.VALMEMEX.Domain.OnIPAction)
                                        {
                                            areScheduledActionListIPActionsStillJSONestrictionCompatible = true;
											break;
                                        }
                                    }
                                }

								if( false == areScheduledActionListIPActionsStillJSONestrictionCompatible)
								{
									ThreadStart threadStart = delegate
									{
										this.ValidatePanel();
									};
									Thread thread = new Thread(threadStart);
									thread.Start();
								}
							}
						}

						// update icons
						TreeNode selectedNode = m_PanelExplorerView.FindObject(scheduledAction);
						if (selectedNode != null)
						{
							selectedNode.Text = scheduledAction.ToString();
						}

						ListViewItem item = FindWorkAreaObject(scheduledAction);
						if (item != null)
						{
							item.Text = scheduledAction.ToString();
						}

						// update the VALMEMEX UI
						m_PropertyToExpand = e.PropertyEnum;
						// A changed frequency type or a toggled Enabled flag on the area arm
						// constraint resets the selected object to null and back, so the grid is
						// built anew; otherwise its properties are only refreshed.
						if (oldScheduleFrequency != scheduledAction.TimeConstraint.FrequencyType ||
							oldLocalAreaArmConstraint.Enabled != scheduledAction.AreaArmConstraint.Enabled)
						{
							this.SetSelectedObject(null);
							this.SetSelectedObject(scheduledAction);
						}
						else
						{
							m_PropertyPageView.PropGrid.RefreshProperties();
						}
						m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
						m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);
						m_PropertyToExpand = null;
                    }
				}
			}
			else if (e.PropertyEnum.Property.Value.TargetInstance is KeySwitchDevice && e.PropertyEnum.Property.Name == "Instance")
			{
				KeySwitchDevice keySwitch = e.PropertyEnum.Property.Value.TargetInstance as KeySwitchDevice;
				KeySwitchWizard keySwitchWizard = new KeySwitchWizard(keySwitch);

				using (keySwitchWizard)
				{
					if (keySwitchWizard.ShowDialog(this) == DialogResult.OK)
					{
						// The panel tree and the other controls are updated from the wizard's
						// KeySwitch before the grid is redrawn.
						m_PanelExplorerView.UpdateDevice(keySwitchWizard.KeySwitch);
						RefreshControls(keySwitchWizard.KeySwitch);
						m_PropertyToExpand = e.PropertyEnum;
						// The grid is rebuilt by reselecting when the first action is Arm, Disarm
						// or SilenceAlarms; for any other first action, or an empty action list,
						// it is only refreshed.
						if (keySwitchWizard.KeySwitch.KeySwitchActionListPP.Count > 0)
						{
							if (keySwitchWizard.KeySwitch.KeySwitchActionListPP[0].KeySwitchOperationType == KeySwitchOperationTypes.Arm ||
								keySwitchWizard.KeySwitch.KeySwitchActionListPP[0].KeySwitchOperationType == KeySwitchOperationTypes.Disarm ||
								keySwitchWizard.KeySwitch.KeySwitchActionListPP[0].KeySwitchOperationType == KeySwitchOperationTypes.SilenceAlarms)
							{
								this.SetSelectedObject(null);
								this.SetSelectedObject(keySwitchWizard.KeySwitch);
							}
							else
							{
								m_PropertyPageView.PropGrid.RefreshProperties();
							}
						}
						else
						{
							m_PropertyPageView.PropGrid.RefreshProperties();
						}
						m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
						m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);
						m_PropertyToExpand = null;
					}
				}
			}

            // IP Receiver test function

            if (e.PropertyEnum.Property.Value.TargetInstance is IPReceiver && e.PropertyEnum.Property.Name == "DestinationAddress")
            {
                // A test alarm needs an open connection; without one, a warning is shown and
                // nothing is sent.
                if (m_Connection == null)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("MustBeConnectedWarningText"), Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                IPReceiver ipReceiver = e.PropertyEnum.Property.Value.TargetInstance as IPReceiver;
                SentTestAlarmtoPanel(ipReceiver);
            }
        }

        #region Property grid events

        /// <summary>
        /// This method is called when the smart property grid detects that the mouse has been clicked.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event properties, such as button clicked, etc.</param>
        private void OnPropertyGridMouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens only on a right click, with a property selected, while the current
            // panel is editable.
            if (e.Button == MouseButtons.Right && m_PropertyPageView.PropGrid.SelectedPropertyEnumerator != null && ValmemexSession.CurrentPanel.IsEditable)
            {
                PropertyEnumerator propertyEnumerator = m_PropertyPageView.PropGrid.SelectedPropertyEnumerator;
                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

                // enabled decides whether the menu can be used, and addRestoreAllByPageMenu
                // whether it offers restoring every default. Both start true and stay so when the
                // operator has neither user right checked below.
                bool enabled = true;
                bool addRestoreAllByPageMenu = true;
                // An operator who may manage users but not profiles gets a usable menu without
                // restore-all on PanelUser pages, and a disabled menu elsewhere.
                if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null &&
                    ValmemexSession.Operator.CanAddChangeDeleteUsers() && !ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    if (propertyEnumerator != null && propertyEnumerator.Property != null && propertyEnumerator.Property.Value != null &&
                        propertyEnumerator.Property.Value.TargetInstance is PanelUser)
                    {
                        addRestoreAllByPageMenu = false;
                    }
                    else
                    {
                        enabled = false;
                    }
                }
                else if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null &&
                         ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles())
                {
                    // An operator who may manage users and profiles gets the same treatment for
                    // the listed operation sets, day and time models, holidays, profiles and
                    // users; any other object gets a disabled menu.
                    if (propertyEnumerator != null && propertyEnumerator.Property != null && propertyEnumerator.Property.Value != null &&
                        (propertyEnumerator.Property.Value.TargetInstance is ArmCategoryOperationSet || propertyEnumerator.Property.Value.TargetInstance is EventCategoryOperationSet ||
                        propertyEnumerator.Property.Value.TargetInstance is MaintenanceCategoryOperationSet || propertyEnumerator.Property.Value.TargetInstance is OperationsCategoryOperationSet ||
                        propertyEnumerator.Property.Value.TargetInstance is RemoteServiceCategoryOperationSet || propertyEnumerator.Property.Value.TargetInstance is StatusCategoryOperationSet ||
                        propertyEnumerator.Property.Value.TargetInstance is UserCategoryOperationSet || propertyEnumerator.Property.Value.TargetInstance is DayModel ||
                        propertyEnumerator.Property.Value.TargetInstance is TimeModel || propertyEnumerator.Property.Value.TargetInstance is Holiday ||
                        propertyEnumerator.Property.Value.TargetInstance is AreaTimeModel || propertyEnumerator.Property.Value.TargetInstance is AccessProfile ||
                        propertyEnumerator.Property.Value.TargetInstance is SmartkeyProfile ||
                        propertyEnumerator.Property.Value.TargetInstance is PanelUser))
                    {
                        addRestoreAllByPageMenu = false;
                    }
                    else
                    {
                        enabled = false;
                    }
                }

                if (addRestoreAllByPageMenu)
                {
                    // The menu text is filled with the panel's default settings set name, so the
                    // operator sees which defaults would be restored.
                    ToolStripMenuItem item1 = new ToolStripMenuItem(String.Format(Program.ResourceManager.GetString("RestoreAllDefaultValuesMenuText"), ValmemexSession.CurrentPanel.DefaultSettingsSetString), null, new EventHandler(OnRestoreAllClick));
                    // Each item's Tag carries the selected enumerator, so its click handler knows
                    // which property or page to restore.
                    item1.Tag = propertyEnumerator;
                    contextMenuStrip.Items.Add(item1);
                }

                // The page-level restore item is offered whenever the grid shows an object,
                // regardless of the operator checks above.
                if (m_PropertyPageView.PropGrid.SelectedObject != null)
                {
                    ToolStripMenuItem item2 = new ToolStripMenuItem(String.Format(Program.ResourceManager.GetString("RestorePropertyPageDefaultValuesMenuText"), ValmemexSession.CurrentPanel.DefaultSettingsSetString), null, new EventHandler(OnRestorePropertyPageClick));
                    item2.Tag = propertyEnumerator;
                    contextMenuStrip.Items.Add(item2);
                }

                // A single-property restore is considered only for enabled, writable properties
                // whose current value is not an IList.
                if (propertyEnumerator.Property != null && propertyEnumerator.Property.Enabled && propertyEnumerator.Property.Value != null && (propertyEnumerator.Property.Value.ReadOnly == false))
                {
                    object objTarget = propertyEnumerator.Property.Value.TargetInstance;
                    object objValue = propertyEnumerator.Property.Value.PropertyDescriptor.GetValue(objTarget);

                    if (objValue is IList == false)
                    {
                        // The parent's name is passed to the default lookup and stays empty when
                        // the parent has no property.
                        string strParentName = "";
                        if (propertyEnumerator.Parent.Property != null)
                        {
                            strParentName = propertyEnumerator.Parent.Property.Name;
                        }

                        object objDefaultValue = DomainObject.GetDefaultValue(objTarget, propertyEnumerator.Property.Name, strParentName, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
                        // A found default yields a clickable item; a null default yields a
                        // disabled item naming the property as unavailable.
                        if (objDefaultValue != null)
                        {
                            ToolStripMenuItem item3 = new ToolStripMenuItem(String.Format(Program.ResourceManager.GetString("RestorePropertyDefaultValuesMenuText"), propertyEnumerator.Property.DisplayName, ValmemexSession.CurrentPanel.DefaultSettingsSetString), null, new EventHandler(OnRestorePropertyClick));
                            item3.Tag = propertyEnumerator;
                            contextMenuStrip.Items.Add(item3);
                        }
                        else
                        {
                            ToolStripItem item = contextMenuStrip.Items.Add(String.Format(Program.ResourceManager.GetString("RestorePropertyDefaultValuesUnavailableMenuText"), propertyEnumerator.Property.DisplayName, ValmemexSession.CurrentPanel.DefaultSettingsSetString));
                            item.Enabled = false;
                        }
                    }
                }

                contextMenuStrip.RenderMode = ToolStripRenderMode.Professional;
                contextMenuStrip.Show(this.m_PropertyPageView.PropGrid, e.Location);

                // When the operator checks ruled out this object, the whole menu is disabled after
                // it is shown.
                if (!enabled)
                {
                    contextMenuStrip.Enabled = false;
                }
            }
        }
		#endregion
		
		/// <summary>
		/// This method is called when the Ping button gets clicked in the toolstrip at the bottom of the screen.
		/// </summary>
		/// <param name="sender">The sender of this event</param>
		/// <param name="e">The event of this event</param>
		private void OnPingToolStripButtonClick(object sender, EventArgs e)
		{
			// The toolstrip button uses the current panel's configured address; an empty one shows
			// a not-configured error instead of calling Ping.
			string ipAddress = ValmemexSession.CurrentPanel.PanelIpAddress;
			if (ipAddress.Length == 0)
			{
				ShowMessageBox(Program.ResourceManager.GetString("IpNotConfiguredErrorText"), Program.ResourceManager.GetString("IpMissingCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			else
			{
				Ping(ipAddress);
			}
		}
    }
}
