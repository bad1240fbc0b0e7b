/*
 * Restores default values for the property chosen from a grid context menu item, then rebuilds
 * that property in the page's grid so it shows the new values. The handler reads the target
 * PropertyEnumerator from the clicked item's Tag and asks the user to confirm. It then resets the
 * underlying object, either through operation-set default handling or by loading defaults from a
 * resource manager. After that it applies type-specific corrections for point devices, logging
 * events and event groups. Several steps replace the item's Tag with a parent or sibling
 * enumerator, and the final RecreateProperty call rebuilds whatever Tag holds at that point, so
 * the order of those steps decides which rows are redrawn.
 */
using System;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

using VisualHint.SmartPropertyGrid;
using Syncfusion.Windows.Forms.Tools;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// The main form in VALMEMEX.
	/// </summary>
	public partial class MainWinForm : RibbonForm
	{
		#region OnRestorePropertyPageClick

		/// <summary>
		/// Handles a click on a ToolStripItem whose Tag carries the PropertyEnumerator of the grid
		/// row to restore. The sender must be a ToolStripItem and the Tag must be a
		/// PropertyEnumerator, otherwise the cast or the null result from the as-cast throws before
		/// any reset happens.
		/// </summary>
		private void OnRestorePropertyPageClick(Object sender, EventArgs e)
		{
			PropertyEnumerator penum = ((ToolStripItem)sender).Tag as PropertyEnumerator;

			// A row with no property has nothing to restore, so the handler exits without
			// prompting and without changing the cursor.
			if (penum.Property == null)
			{
				return;
			}
			// Category rows carry no value of their own, so the walk descends through Children
			// until it reaches a node with a value or one with no children left. The object found
			// this way is the one whose defaults are loaded and whose name appears in the prompt.
			while (penum.Property.Value == null && penum.Children.Count > 0)
			{
				penum = penum.Children;
			}

			// The prompt names the object through its TargetInstance ToString. Button2 makes No
			// the default button, so pressing Enter restores nothing, and any answer other than
			// Yes leaves the data untouched.
			if (ShowMessageBox(
				String.Format(Program.ResourceManager.GetString("RestoreObjectPropertiesQuestionText"),
				(penum.Property.Value.TargetInstance).ToString()),
				Program.ResourceManager.GetString("RestoreObjectPropertiesQuestionCaption"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{
				Cursor = Cursors.WaitCursor;
				// Since we added the "reported event" and "line restoral" strings and put them in the
				// PointAddress object (an attempt to organize the display by ungrouping the properties,
				// the properties are found in the PointAddress object, not the LPRMiscOptions object.
				// Therefore, for restoring defaults, we need to navigate appropriately
				string prop = penum.Property.Name;
				// Records that penum was moved up to the LPRMiscOptions level, which later
				// triggers an extra rebuild of the parent row before the final recreate.
				bool blnMiscProps = false;
				// These names are shown in the PointAddress row. Only when the grid's selected
				// object is an LPRMiscOptions is the restore redirected to the parent node; for
				// any other selected object penum stays on the clicked row.
				if ((prop == "ReportableEventString")
					|| (prop == "LineStatusRestoralString")
					|| (prop == "DefaultStateString")
					|| (prop == "IsReported")
					|| (prop == "InstallerReport")
					|| (prop == "DetectReportedTriggerActionString")
					|| (prop == "EventGroupName")
					|| (prop == "TransmissionDelayDisplay"))
				{
					// The parent check keeps the redirect from leaving penum without a node,
					// because every later step reads penum.Property.
					if (penum != null && penum.Parent != null && penum.Property != null)
					{
						if (penum.Property.ParentGrid.SelectedObject != null
							&& penum.Property.ParentGrid.SelectedObject is LPRMiscOptions)
						{
							penum = penum.Parent; //This will refer to the LPRMiscOptions object
							blnMiscProps = true;
						}
					}
				}


				// A CategoryOperationSet row hands its parent row's target, cast to OperationSet,
				// to SetDefaultsForOperationSetValues. An OperationSet row is passed directly.
				// Every other target loads defaults from the current panel's
				// DefaultValuesResourceManager.
				if (penum.Property.Value.TargetInstance is CategoryOperationSet)
				{
					SetDefaultsForOperationSetValues(penum.Parent.Property.Value.TargetInstance as OperationSet);
				}
				else if (penum.Property.Value.TargetInstance is OperationSet)
				{
					SetDefaultsForOperationSetValues(penum.Property.Value.TargetInstance as OperationSet);
				}
				else
				{
					DomainObject.LoadDefaultValues(penum.Property.Value.TargetInstance, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);
				}

				//Set as False the Base Point Category Type is True when Default Settings Set is set to Business Type
				if (penum.Property.Value.TargetInstance is PointDevice && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.Business)
				{
					PointDevice _pointDvc = penum.Property.Value.TargetInstance as PointDevice;

					if (_pointDvc != null)
					{
						// Under the Business default settings set, a smoke detector or input point
						// ends with WalkTestCategory None. Because this runs after defaults are
						// loaded, it overrides whatever LoadDefaultValues assigned; other point
						// types and other settings sets keep the loaded value.
						if (_pointDvc.PointType == PointTypes.SmokeDetector || _pointDvc.PointType == PointTypes.Input)
						{
							_pointDvc.WalkTestCategory = PointWalktestCategoryTypes.None;
						}
					}

				}

				// If they restored the Instance property, need to give it the property to execute, not just the point.
				if (penum.Property.Name == "Instance" || penum.Property.Name == "ReadOnlyInstance")
				{
					// Tag is replaced with the parent so the final RecreateProperty rebuilds the
					// parent row rather than only the instance field. penum itself is not moved,
					// so later checks still see the Instance row. A root-level node (Depth 0)
					// keeps its own Tag.
					if (penum.HasParent && penum.Depth > 0)
					{
						((ToolStripItem)sender).Tag = penum.Parent;
					}
				}
				// Recreating the parent of the Tag enumerator redraws the ungrouped LPRMiscOptions
				// values. This happens in addition to the final recreate of Tag at the end of the
				// handler.
				if ((blnMiscProps) && (penum.Property != null && penum.Property.ParentGrid.SelectedObject != null && penum.Property.ParentGrid.SelectedObject is LPRMiscOptions))
				{
					// If we restored the property from the parent Misc Options "ungrouped" location,
					// then we have to recreate the property so that it picks up the new default values
					// If not, it shows the old values.
					m_PropertyPageView.PropGrid.RecreateProperty((((ToolStripItem)sender).Tag as PropertyEnumerator).Parent);
					m_PropertyPageView.PropGrid.RefreshProperties();
				}

				//Reset the IsLogged property if the user has modified the logging DispatchType.
				if (penum.Property != null && penum.Property.ParentGrid.SelectedObject != null
					&& penum.Property.ParentGrid.SelectedObject is LoggingEvent)
				{
					// These overrides go to the grid's selected LoggingEvent after defaults were
					// loaded, so they take precedence over the defaults. Every type in the
					// IsLogged list below also appears in this IsPrinted list. For example,
					// TEST_INITIATION ends with both IsPrinted and IsLogged false, while
					// BUILDING_SHUTDOWN ends with only IsPrinted false.
					if ((penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.BUILDING_SHUTDOWN ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISION_CANCEL ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISION_RESTORE ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISIONORY ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RECEIVER_SWITCHOVER ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.STOP_RUN_ACKNOWLEDGEMENT ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.COMMUNICATION_TECHNOLOGY_FAILED_TO_CONNECT ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.LAN_GATEWAY_CONNECTION_TERMINATED_BEFORE_RESPONSE ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_INITIATION ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_SUCCESSFUL ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_TERMINATION ||
						(int)(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.ACCESS_ROUTER_REBOOT ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_INITIATE ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_TEST_SUCCESS ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_TERMINATION ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INPUT_POINT_ACTIVATION ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INPUT_POINT_RESTORAL ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.CONTROL_POINT_ACTIVATE ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.CONTROL_POINT_RESTORAL
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.BROADBAND_GATEWAY_RESPONSE_TIMED_OUT_AUXILIARY
						|| (int)(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.LAN_GATEWAY_GEM_TEST_COMPLETE)
					{
						//Set printed flag to false if event type cannot be printed. 
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).IsPrinted = false;
					}

					// This list is a subset of the IsPrinted list above. A type cleared here is
					// therefore never left printed but unlogged by this handler.
					if ((penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISIONORY ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.RECEIVER_SWITCHOVER ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_INITIATION ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_SUCCESSFUL ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.TEST_TERMINATION ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_INITIATE ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_TEST_SUCCESS
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.WALKTEST_TERMINATION
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INPUT_POINT_ACTIVATION
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INPUT_POINT_RESTORAL
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.CONTROL_POINT_ACTIVATE
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.CONTROL_POINT_RESTORAL
						|| (penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.BROADBAND_GATEWAY_RESPONSE_TIMED_OUT_AUXILIARY
						|| (int)(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.ACCESS_ROUTER_REBOOT)
					{
						//Set logged flag to false if the event cannot be logged
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).IsLogged = false;
					}

					// This list shares no type with the two lists above. These events keep their
					// printed and logged defaults, and only IsEnabledForAlarmCounting is forced
					// on.
					if ((penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INVESTIGATIVE_ECDOH ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.INVESTIGATIVE_ECDPAWY ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.EXTERNAL_POWER_ON_RESET ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.SHUTDOWN ||
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == LoggingEventTypes.CELL_RADIO_GEM_MESSAGE_SENT
						|| (int)(penum.Property.ParentGrid.SelectedObject as LoggingEvent).LoggingEventType == (int)LoggingEventTypes.WATCHDOG_RESET)
					{
						//Set enable counting flag to true for non alarm group events as by default this flag should be true always.
						(penum.Property.ParentGrid.SelectedObject as LoggingEvent).IsEnabledForAlarmCounting = true;
					}
				}
				// This happens when the Event Group is selected.  All it's events are affected
				// This includes resetting the logging option which should no longer be loggable or displayable.
				if (penum.Property != null && penum.Property.ParentGrid.SelectedObject != null
					&& penum.Property.ParentGrid.SelectedObject is EventGroups)
				{
					// Selecting an event group resets every LoggingEvent in AllEvent one by one,
					// then applies the same per-type overrides used for a single selected event.
					// An empty AllEvent changes nothing here.
					foreach (LoggingEvent logEvent in (penum.Property.ParentGrid.SelectedObject as EventGroups).AllEvent)
					{
						DomainObject.LoadDefaultValues(logEvent, ValmemexSession.CurrentPanel.DefaultValuesResourceManager);

						//To enable IsEnabledForAlarmCounting flag to enable while resetting for default value
						//when logging type is not logged.
						if ((penum.Property.ParentGrid.SelectedObject as EventGroups).EventGroupNameType == EventGroupNameTypes.NonGroupEvent)
						{
							// Unlike the single-event path, alarm counting is forced on only when
							// the group is the NonGroupEvent group. In any other group these types
							// keep whatever value LoadDefaultValues gave them.
							if (logEvent.LoggingEventType == LoggingEventTypes.INVESTIGATIVE_ECDOH ||
							logEvent.LoggingEventType == LoggingEventTypes.INVESTIGATIVE_ECDPAWY ||
							logEvent.LoggingEventType == LoggingEventTypes.EXTERNAL_POWER_ON_RESET ||
							logEvent.LoggingEventType == LoggingEventTypes.SHUTDOWN ||
							logEvent.LoggingEventType == LoggingEventTypes.CELL_RADIO_GEM_MESSAGE_SENT
							|| (int)logEvent.LoggingEventType == (int)LoggingEventTypes.WATCHDOG_RESET)
							{
								logEvent.IsEnabledForAlarmCounting = true;
							}
						}

						if (logEvent.LoggingEventType == LoggingEventTypes.BUILDING_SHUTDOWN ||
						logEvent.LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISION_CANCEL ||
						logEvent.LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISION_RESTORE ||
						logEvent.LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISIONORY ||
						logEvent.LoggingEventType == LoggingEventTypes.RECEIVER_SWITCHOVER ||
						logEvent.LoggingEventType == LoggingEventTypes.STOP_RUN_ACKNOWLEDGEMENT ||
						logEvent.LoggingEventType == LoggingEventTypes.COMMUNICATION_TECHNOLOGY_FAILED_TO_CONNECT ||
						logEvent.LoggingEventType == LoggingEventTypes.LAN_GATEWAY_CONNECTION_TERMINATED_BEFORE_RESPONSE ||
						logEvent.LoggingEventType == LoggingEventTypes.TEST_INITIATION ||
						logEvent.LoggingEventType == LoggingEventTypes.TEST_SUCCESSFUL ||
						logEvent.LoggingEventType == LoggingEventTypes.TEST_TERMINATION ||
						(int)logEvent.LoggingEventType == (int)LoggingEventTypes.ACCESS_ROUTER_REBOOT ||
						logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_INITIATE ||
						logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_TEST_SUCCESS ||
						logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_TERMINATION ||
						logEvent.LoggingEventType == LoggingEventTypes.INPUT_POINT_ACTIVATION ||
						logEvent.LoggingEventType == LoggingEventTypes.INPUT_POINT_RESTORAL ||
						logEvent.LoggingEventType == LoggingEventTypes.CONTROL_POINT_ACTIVATE ||
						logEvent.LoggingEventType == LoggingEventTypes.CONTROL_POINT_RESTORAL ||
						logEvent.LoggingEventType == LoggingEventTypes.BROADBAND_GATEWAY_RESPONSE_TIMED_OUT_AUXILIARY ||
						(int)logEvent.LoggingEventType == (int)LoggingEventTypes.LAN_GATEWAY_GEM_TEST_COMPLETE)
						{
							// The printed flag is cleared first, and the logged check is nested
							// here. Every type it tests is also in this outer list, matching the
							// single-event behaviour.
							logEvent.IsPrinted = false;
							if (logEvent.LoggingEventType == LoggingEventTypes.PROCESS_SUPERVISIONORY ||
								logEvent.LoggingEventType == LoggingEventTypes.RECEIVER_SWITCHOVER ||
								logEvent.LoggingEventType == LoggingEventTypes.TEST_INITIATION ||
								logEvent.LoggingEventType == LoggingEventTypes.TEST_SUCCESSFUL ||
								logEvent.LoggingEventType == LoggingEventTypes.TEST_TERMINATION ||
								logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_INITIATE ||
								logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_TEST_SUCCESS ||
								logEvent.LoggingEventType == LoggingEventTypes.WALKTEST_TERMINATION ||
								logEvent.LoggingEventType == LoggingEventTypes.INPUT_POINT_ACTIVATION ||
								logEvent.LoggingEventType == LoggingEventTypes.INPUT_POINT_RESTORAL ||
								logEvent.LoggingEventType == LoggingEventTypes.CONTROL_POINT_ACTIVATE ||
								logEvent.LoggingEventType == LoggingEventTypes.CONTROL_POINT_RESTORAL ||
								logEvent.LoggingEventType == LoggingEventTypes.BROADBAND_GATEWAY_RESPONSE_TIMED_OUT_AUXILIARY ||
								(int)logEvent.LoggingEventType == (int)LoggingEventTypes.ACCESS_ROUTER_REBOOT)
							{
								logEvent.IsLogged = false;
							}
						}
					}
				}
				//added for instance name change
				if (penum != null && penum.Property != null && penum.Property.Value != null && penum.Property.Value.TargetInstance is PointDevice)
				{
					// Runs after defaults are loaded, so the visibility of point device rows
					// follows the restored values. It receives penum, which may differ from the
					// enumerator held in Tag.
					SetPointDevicePropertyVisible(penum);
				}

				if (penum != null && penum.Property != null)
				{
					// For these names Tag moves to the first visible sibling, so the final
					// recreate starts from the top of that sibling group instead of the clicked
					// row.
					if (penum.Property.Name == "NNCAccountNumber" ||
					penum.Property.Name == "EncryptionKey" ||
					penum.Property.Name == "EncryptionKeyLengthString" ||
					penum.Property.Name == "EncryptionModeString" ||
					penum.Property.Name == "EncryptionNameString" ||
					penum.Property.Name == "EncryptionKeyNumber")
					{
						((ToolStripItem)sender).Tag = penum.GetVisibleSiblingEnumerator().MoveFirst();
					}
				}

				if (penum != null && penum.Property != null)
				{
					// For these names Tag moves to the last visible sibling instead, so the final
					// recreate targets the end of the group.
					if (penum.Property.Name == "UseConettixNNCAccNumberString" ||
					penum.Property.Name == "ConettixNNCAccNumber" ||
					penum.Property.Name == "FrameTypeString")
					{
						((ToolStripItem)sender).Tag = penum.GetVisibleSiblingEnumerator().MoveLast();
					}
				}

				if (penum != null && penum.Property != null && penum.Property.Value != null && penum.Property.Value.TargetInstance is IPCommunicator)
				{
					// Runs after the Tag moves above and works on penum, not Tag, so the
					// visibility update and the recreated row can refer to different nodes.
					SetIPCPropertyVisible(penum); //Visibility of last hidden property in the group
				}

				// Next, recreate the property (deletes then creates the referenced property)
				m_PropertyPageView.PropGrid.RecreateProperty((((ToolStripItem)sender).Tag as PropertyEnumerator));
				// The refresh follows RecreateProperty so the grid displays the rebuilt rows.
				// Select then returns keyboard focus to the grid.
				m_PropertyPageView.PropGrid.RefreshProperties();
				m_PropertyPageView.PropGrid.Select();
				// The cursor is restored only on the confirmed path, which is the only path that
				// set the wait cursor; a declined prompt never changes it.
				Cursor = Cursors.Default;
			}
		}
		#endregion
	}
}
