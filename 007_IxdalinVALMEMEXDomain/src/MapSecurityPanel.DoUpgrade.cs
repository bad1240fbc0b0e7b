/*
 * Migrates a stored MapSecurityPanel configuration from the upgrade version it was saved at to the
 * current account version, all within one DoUpgrade call. The stored PanelUpgradeVersion is both
 * the cursor and the guard. Each numbered block runs only when the cursor equals its number, then
 * advances it, so the blocks chain from the saved version to the last one and none runs twice for
 * the same configuration. The blocks add missing ports, devices and keypad output functions, add
 * or move logging events between the panel's event groups, reassign reporting numbers and rewrite
 * single settings. Many blocks act on ValmemexSession.CurrentPanel rather than on this instance,
 * so their results land on the session's current panel. Later blocks rely on earlier ones: the
 * IPCommunicator is created in step 11 and used in steps 15 and 17, and the walk-test event added
 * in step 19 is moved in step 21.
 */
using AMS.Profile;
using System;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
	public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
	{
		/// <summary>
		/// Brings a stored panel configuration up to m_CurrentVALMEMEXAccountVersion by running each
		/// upgrade step in turn, starting from the stored PanelUpgradeVersion. Each step ends by
		/// setting PanelUpgradeVersion to the next number, so the following "if" matches and the
		/// steps run in sequence within one call. A configuration stored at version 5, for example,
		/// runs the steps for 5, 6, 7 and so on up to 26. New steps must go at the end, in the same
		/// pattern, so that configurations at every older version pass through them.
		/// </summary>
		public virtual void DoUpgrade()
		{
			// When the stored version already equals m_CurrentVALMEMEXAccountVersion, nothing is
			// touched, so a second call after a finished upgrade does nothing. Any other value,
			// including one above the current number, enters this block and ends at the final
			// stamp at its bottom.
			if (PanelUpgradeVersion != m_CurrentVALMEMEXAccountVersion)
			{
				// Version 0 marks a configuration that has never been upgraded. Each keypad gets
				// default output functions on three ports, but only where the port holds an output
				// device whose function list exists and is empty, so functions that are already
				// set up are kept.
				if (PanelUpgradeVersion == 0)
				{
					// GetConnectedControlCenterList can yield null entries. They are skipped
					// rather than dereferenced, and every later keypad loop repeats the same
					// check.
					foreach (SystemKeypadDevice systemKeypadDevice in GetConnectedControlCenterList())
					{
						if (systemKeypadDevice == null)
						{
							continue;
						}
						// The explicit cast expects the speaker port's device to be an
						// OutputDevice or null. Null is caught by the check below, while a device
						// of another type would raise InvalidCastException here.
						OutputDevice outputDevice = (OutputDevice)systemKeypadDevice.SpeakerPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null
							&& outputDevice.OutputFunctions.OutputFunctionList.Count == 0)
						{
							// This runs only for an empty list. A speaker that already has even
							// one function keeps it and gets no defaults.
							systemKeypadDevice.CreateDefaultOutputFunctionsForSpeaker(outputDevice);
						}
						// The second LED port gets its own default set under the same empty-list
						// rule.
						outputDevice = (OutputDevice)systemKeypadDevice.SecondLedPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null
							&& outputDevice.OutputFunctions.OutputFunctionList.Count == 0)
						{
							systemKeypadDevice.CreateDefaultOutputFunctionsForSecondLed(outputDevice);
						}
						// The three ports are checked independently, so one keypad may receive
						// defaults on some ports and not on others.
						outputDevice = (OutputDevice)systemKeypadDevice.ThirdLedPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null
							&& outputDevice.OutputFunctions.OutputFunctionList.Count == 0)
						{
							systemKeypadDevice.CreateDefaultOutputFunctionsForThirdLed(outputDevice);
						}
					}
					// Setting 1 here lets the step-1 block below run in this same call, so a
					// never-upgraded configuration passes through every later step.
					PanelUpgradeVersion = 1;
				}
				// This check is not tied to one version. It runs for configurations entering at 0
				// or 1. It adds the BIS port and then the BIS device to the session panel's
				// onboard DDIF, but only when no BIS port exists yet. It does not advance the
				// version, so step 1 still follows.
				if (PanelUpgradeVersion <= 1 && ValmemexSession.CurrentPanel.OnboardDDIF.BISPort == null)
				{
					ValmemexSession.CurrentPanel.OnboardDDIF.AddBISPort();
					ValmemexSession.CurrentPanel.OnboardDDIF.AddBISDevice();
				}
				if (PanelUpgradeVersion == 1)
				{
					// Step 1 adds the logging events of AddLoggingEventsofMAP131. Step 2 follows
					// at once with AddLoggingEventsofMAP135, so a version-1 configuration passes
					// through both in one call.
					AddLoggingEventsofMAP131();
					PanelUpgradeVersion = 2;
				}
				if (PanelUpgradeVersion == 2)
				{
					AddLoggingEventsofMAP135();
					PanelUpgradeVersion = 3;
				}
				if (PanelUpgradeVersion == 3)
				{
					// Steps 3 and 4 each make one call and move the cursor on immediately, so each
					// call happens once per configuration.
					SetEnforceParentAreaAssignmentToFalse();
					PanelUpgradeVersion = 4;
				}
				if (PanelUpgradeVersion == 4)
				{
					SetSmartKeyDevicePortsVisible();
					PanelUpgradeVersion = 5;
				}
				if (PanelUpgradeVersion == 5)
				{
					// Step 5 adds fire logging events, fire point types and the fire reporting
					// event and output, and unlocks the power-supply battery ports. The keypad
					// loop that follows then adds fire output functions.
					AddLoggingEventsforFire();
					AddPointTypesForFire();
					AddReportingEventAndOutputForFire();
					UnlockPowerSupplyBatteryPorts();
					foreach (SystemKeypadDevice systemKeypadDevice in GetConnectedControlCenterList())
					{
						if (systemKeypadDevice == null)
						{
							continue;
						}

						OutputDevice outputDevice = (OutputDevice)systemKeypadDevice.SpeakerPort.ConnectedDevice;
						// Unlike step 0, this loop does not need an empty list. It adds the fire
						// function only when no function of the matching type is present yet, so
						// existing functions stay and the fire function is not added a second
						// time.
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null)
						{
							//fire alarm only for speaker output
							if (outputDevice.OutputFunctions.OutputFunctions.FindAll(
								delegate (OutputFunction op) { return op.FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType; }).Count <= 0)
							{
								// This creates the speaker's fire functions from the keypad,
								// passing the speaker's output device that was just checked.
								systemKeypadDevice.CreateFireOutputFunctionsForSpeaker(outputDevice);
							}
						}
						// The second LED port is tested for the external fire trouble type, not
						// the fire alarm type used on the speaker and third LED ports.
						outputDevice = (OutputDevice)systemKeypadDevice.SecondLedPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null)
						{
							//fire trouble only for 2nd led output
							if (outputDevice.OutputFunctions.OutputFunctions.FindAll(
								delegate (OutputFunction op) { return op.FunctionType == OutputFunctionType.ExternalFireTroubleFunctionType; }).Count <= 0)
							{
								systemKeypadDevice.CreateFireOutputFunctionsForSecondLed(outputDevice);
							}
						}
						// The third LED port uses the same presence test as the speaker, on the
						// external fire alarm type.
						outputDevice = (OutputDevice)systemKeypadDevice.ThirdLedPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null)
						{
							//fire alarm only for 3rd led output
							if (outputDevice.OutputFunctions.OutputFunctions.FindAll(
								delegate (OutputFunction op) { return op.FunctionType == OutputFunctionType.ExternalFireAlarmFunctionType; }).Count <= 0)
							{
								systemKeypadDevice.CreateFireOutputFunctionsForThirdLed(outputDevice);
							}
						}
					}

					// Version 6 is set only after every keypad in the list has had all three ports
					// handled.
					PanelUpgradeVersion = 6;
				}
				if (PanelUpgradeVersion == 6)
				{
					// Step 6 clears BlockCommandsFromBIS only when BIS programming is off. With
					// BISProgramming false and blocking true, blocking becomes false. With
					// BISProgramming true, the blocking flag is left as stored.
					if (ValmemexSession.CurrentPanel.BISProgramming == false && ValmemexSession.CurrentPanel.BlockCommandsFromBIS == true)
					{
						ValmemexSession.CurrentPanel.BlockCommandsFromBIS = false;
					}
					PanelUpgradeVersion = 7;

				}
				if (PanelUpgradeVersion == 7)
				{
					// Step 7 first adds the hold-up non-silent point types. It then adds a hold-up
					// alarm function to each keypad speaker that has none, and finally the MAP1379
					// logging events. The LED ports are not touched here.
					AddHolupNonSilentPointTypes();
					foreach (SystemKeypadDevice systemKeypadDevice in GetConnectedControlCenterList())
					{
						if (systemKeypadDevice == null)
						{
							continue;
						}

						OutputDevice outputDevice = (OutputDevice)systemKeypadDevice.SpeakerPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null)
						{
							//hold up alarm output for speaker output
							if (outputDevice.OutputFunctions.OutputFunctions.FindAll(
								delegate (OutputFunction op) { return op.FunctionType == OutputFunctionType.HoldUpAlarmFunctionType; }).Count <= 0)
							{
								systemKeypadDevice.CreateHoldupOutputFunctionForSpeaker(outputDevice);
							}
						}
					}
					AddLoggingEventsOfMAP1379();
					PanelUpgradeVersion = 8;
				}
				if (PanelUpgradeVersion == 8)
				{
					// Steps 8 and 9 each make one call, to UpdateSystemAlarms and to
					// AddLoggingEventsOfMAP139, and advance the version right after.
					UpdateSystemAlarms();
					PanelUpgradeVersion = 9;
				}
				if (PanelUpgradeVersion == 9)
				{
					AddLoggingEventsOfMAP139();
					PanelUpgradeVersion = 10;
				}
				if (PanelUpgradeVersion == 10)
				{
					// Step 10 walks every point and sets the antimask sensitivity of each
					// CALDELIOProWA16KDevice and CALDELIOProWA18KDevice to Standard, overwriting
					// any stored value. Other point types are skipped.
					foreach (PointDevice pointDevice in GetAllPointsList())
					{
						if (pointDevice is CALDELIOProWA16KDevice)
						{
							CALDELIOProWA16KDevice CALDELIOProWA16KDevice = pointDevice as CALDELIOProWA16KDevice;
							if (CALDELIOProWA16KDevice != null)
							{
								CALDELIOProWA16KDevice.AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;
							}
						}
						if (pointDevice is CALDELIOProWA18KDevice)
						{
							CALDELIOProWA18KDevice CALDELIOProWA18KDevice = pointDevice as CALDELIOProWA18KDevice;
							if (CALDELIOProWA18KDevice != null)
							{
								CALDELIOProWA18KDevice.AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;
							}
						}
					}
					// After the point loop, the SE devices are set to evaluate VU and PL1/PL2 for
					// arming. These two calls run whatever the loop found.
					SetSEDeviceEvaluateVUToArm();
					SetSEDeviceEvaluatePL1PL2ToArm();
					PanelUpgradeVersion = 11;
				}
				if (PanelUpgradeVersion == 11)
				{
					// Step 11 creates the IP communicator when the stored configuration has none.
					// Steps 15 and 17 dereference IPCommunicator, so this creation has to come
					// first in the chain.
					if (IPCommunicator == null)
					{
						IPCommunicator = new IPCommunicator(this);
					}
					// The Ethernet and modem devices on the root device are initialized only when
					// missing, so existing ones keep their settings.
					if (PanelRootDevice.EthernetDevice == null)
					{
						PanelRootDevice.InitializeEthernetDevice(this);
					}
					if (PanelRootDevice.ModemDevice == null)
					{
						PanelRootDevice.InitializeModemDevice(this);
					}
					AddLoggingEventsforIPC();
					// Every area is renumbered, and stored numbers are overwritten. A
					// ControlPanelArea always gets 1. Each other area gets whatever
					// GenerateFirstAvaiableAreaReportingNumber returns at that moment, taken one
					// at a time in list order, so the result depends on the order of
					// GetAllAreaList.
					foreach (Area area in GetAllAreaList())
					{
						if (area is ControlPanelArea)
						{
							area.AreaReportingNumber = 1;
						}
						else
						{
							area.AreaReportingNumber = GenerateFirstAvaiableAreaReportingNumber();
						}
					}
					PanelUpgradeVersion = 12;
				}
				if (PanelUpgradeVersion == 12)
				{
					// Step 12 regenerates identifiers for SmartKey door-opener devices with PL2.
					// It then sets PIR mode to Yes on every StdIntr54Device in DeviceListPP,
					// connected or not.
					SetDeviceIdentifiersForSmartkeyDoorOpenerDeviceWithPL2();
					foreach (Device device in DeviceListPP.FindAll(delegate (Device d) { return d is StdIntr54Device; }))
					{
						((StdIntr54Device)device).PIRMode = YesNoTypes.Yes;
					}
					PanelUpgradeVersion = 13;
				}
				if (PanelUpgradeVersion == 13)
				{
					// Step 13 initializes the user-supervision devices on the root device. It then
					// grants every operation set that IsOperationSetForInstaller accepts the right
					// to change network settings and to view panel status. The other sets are left
					// as stored.
					PanelRootDevice.InitializeUserSupervisionDevices(this);
					foreach (OperationSet operationSet in ValmemexSession.CurrentPanel.OperationSetListPP)
					{
						if (IsOperationSetForInstaller(operationSet))
						{
							operationSet.MaintenanceCategoryOperations.MayChangeNetworkSetting = true;
							operationSet.StatusCategoryOperations.MayViewPanelStatus = true;
						}
					}
					PanelUpgradeVersion = 14;
				}
				if (PanelUpgradeVersion == 14)
				{
					// Step 14 raises a DiagnosticTime of 0 to 1 on each user-supervision device
					// and keeps any other value, so 0 becomes 1 while 5 stays 5. The as-cast
					// expects the list to hold only UserSupervisionDevice entries.
					foreach (Device device in ValmemexSession.CurrentPanel.GetUserSupervisionDeviceList())
					{
						UserSupervisionDevice userSupervisionDevice = device as UserSupervisionDevice;
						if (userSupervisionDevice.DiagnosticTime == 0)
						{
							userSupervisionDevice.DiagnosticTime = 1;
						}
					}
					// Forward secrecy is turned off for every configuration passing this step,
					// whatever it was set to before.
					EnableForwardSecrecy = false;
					PanelUpgradeVersion = 15;
				}
				if (PanelUpgradeVersion == 15)
				{
					// Step 15 moves restore events out of the Operation group. These first ten
					// join Alarm, and the twenty-three after them join Trouble. Each call names
					// the event type, the group it leaves and the group it joins.
					ReGroupLoggingEvents(LoggingEventTypes.DuressAlarmRestored, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalIntrusionAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalTamperAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.InternalTamperAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.HoldUpAlarmRestored, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.InternalIntrusionAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.InternalTechnicalAlarmRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);
					ReGroupLoggingEvents(LoggingEventTypes.UserCodeTamperRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Alarm);

					// From here on, the restorals of trouble and failure conditions join the
					// Trouble group.
					ReGroupLoggingEvents(LoggingEventTypes.AlarmReportingFailureRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.AntimaskTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.BatterySelfTestFailedRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireSupervisoryTrbRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireTrbChemicalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireTrbThermalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireTroubleOpticalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalFireTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalIntrusionTrbRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalSystemTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ExternalTechnicalTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.HistoryLoggingFailureRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireSupervisoryTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireTroubleChemicalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireTroubleOpticalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireTroubleThermalRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalFireTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalIntrusionTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.InternalSystemTroubleRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.MainPowerFailureRestored, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ManagementSystemTroubleRestoral, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.PrintingFailureRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					ReGroupLoggingEvents(LoggingEventTypes.ReportingFailureRest, EventGroupNameTypes.Operation, EventGroupNameTypes.Trouble);
					// Reporting numbers are reassigned to each connected device that
					// ConfigBusinessRules.IncludeDeviceReportingNumberInLD accepts, drawn one at a
					// time in list order. Devices the rule rejects keep their numbers.
					foreach (Device device in GetConnectedDeviceList())
					{
						if (ConfigBusinessRules.IncludeDeviceReportingNumberInLD(device))
						{
							device.DeviceReportingNumber = GenerateFirstAvaiableDeviceReportingNumber();
						}
					}
					// This writes a fixed string over any stored NNCAccountNumber. It relies on
					// IPCommunicator having been created in step 11.
					IPCommunicator.NNCAccountNumber = "FFFFFFFF";
					// Most events added by this method share one pattern: logged and printed, not
					// reported, not counted toward alarms, no installer-mode reporting and no
					// trigger action. This one also turns off the IPC reporting fields and sets
					// the CID and VDS codes to the text "0".
					LoggingEvent outputControlRequestLoggingEvent = new LoggingEvent(LoggingEventTypes.OutputControlRequest);
					outputControlRequestLoggingEvent.IsLogged = true;
					outputControlRequestLoggingEvent.IsPrinted = true;
					outputControlRequestLoggingEvent.IsReported = false;
					outputControlRequestLoggingEvent.IsEnabledForAlarmCounting = false;
					outputControlRequestLoggingEvent.IsInstallerModeReporting = false;
					outputControlRequestLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					outputControlRequestLoggingEvent.IsReportedForIPC = false;
					outputControlRequestLoggingEvent.IsInstallerModeReportingForIPC = false;
					outputControlRequestLoggingEvent.TransmissionDelayForIPC = 0;
					// 0.ToString with the invariant culture yields "0" whatever the machine's
					// regional settings are.
					outputControlRequestLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					outputControlRequestLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					// The Operation group is found once here and reused for the five battery
					// events added at the end of this step.
					EventGroups operationEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Operation; });
					operationEventGroups.AddLoggingEvent(outputControlRequestLoggingEvent);

					// TimeChangedbyReceiver goes to Maintenance. It sets only the common flags and
					// leaves the IPC fields and the CID and VDS codes as its constructor made
					// them.
					LoggingEvent timeChangedLoggingEvent = new LoggingEvent(LoggingEventTypes.TimeChangedbyReceiver);
					timeChangedLoggingEvent.IsLogged = true;
					timeChangedLoggingEvent.IsPrinted = true;
					timeChangedLoggingEvent.IsReported = false;
					timeChangedLoggingEvent.IsEnabledForAlarmCounting = false;
					timeChangedLoggingEvent.IsInstallerModeReporting = false;
					timeChangedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					EventGroups maintenanceEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Maintenance; });
					maintenanceEventGroups.AddLoggingEvent(timeChangedLoggingEvent);

					// Seven battery-power events are built here with identical flags. Below they
					// are split between the Trouble and Operation groups.
					LoggingEvent burPowerFailureSwitchedLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailed);
					burPowerFailureSwitchedLoggingEvent.IsLogged = true;
					burPowerFailureSwitchedLoggingEvent.IsPrinted = true;
					burPowerFailureSwitchedLoggingEvent.IsReported = false;
					burPowerFailureSwitchedLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureSwitchedLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureSwitchedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureRNackLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedRNack);
					burPowerFailureRNackLoggingEvent.IsLogged = true;
					burPowerFailureRNackLoggingEvent.IsPrinted = true;
					burPowerFailureRNackLoggingEvent.IsReported = false;
					burPowerFailureRNackLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureRNackLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureRNackLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureNoResLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedNoRes);
					burPowerFailureNoResLoggingEvent.IsLogged = true;
					burPowerFailureNoResLoggingEvent.IsPrinted = true;
					burPowerFailureNoResLoggingEvent.IsReported = false;
					burPowerFailureNoResLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureNoResLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureNoResLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureEvtTRLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedEvtTR);
					burPowerFailureEvtTRLoggingEvent.IsLogged = true;
					burPowerFailureEvtTRLoggingEvent.IsPrinted = true;
					burPowerFailureEvtTRLoggingEvent.IsReported = false;
					burPowerFailureEvtTRLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureEvtTRLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureEvtTRLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureEvtTFLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedEvtTF);
					burPowerFailureEvtTFLoggingEvent.IsLogged = true;
					burPowerFailureEvtTFLoggingEvent.IsPrinted = true;
					burPowerFailureEvtTFLoggingEvent.IsReported = false;
					burPowerFailureEvtTFLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureEvtTFLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureEvtTFLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureRcvAckLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedRcvAck);
					burPowerFailureRcvAckLoggingEvent.IsLogged = true;
					burPowerFailureRcvAckLoggingEvent.IsPrinted = true;
					burPowerFailureRcvAckLoggingEvent.IsReported = false;
					burPowerFailureRcvAckLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureRcvAckLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureRcvAckLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					LoggingEvent burPowerFailureRestoredLoggingEvent = new LoggingEvent(LoggingEventTypes.BatteryPowerFailedRest);
					burPowerFailureRestoredLoggingEvent.IsLogged = true;
					burPowerFailureRestoredLoggingEvent.IsPrinted = true;
					burPowerFailureRestoredLoggingEvent.IsReported = false;
					burPowerFailureRestoredLoggingEvent.IsEnabledForAlarmCounting = false;
					burPowerFailureRestoredLoggingEvent.IsInstallerModeReporting = false;
					burPowerFailureRestoredLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					// Only the failure event and its restoral go to Trouble. The other five
					// battery events go to the Operation group found earlier.
					EventGroups troubleEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Trouble; });
					troubleEventGroups.AddLoggingEvent(burPowerFailureSwitchedLoggingEvent);
					troubleEventGroups.AddLoggingEvent(burPowerFailureRestoredLoggingEvent);


					operationEventGroups.AddLoggingEvent(burPowerFailureRNackLoggingEvent);
					operationEventGroups.AddLoggingEvent(burPowerFailureNoResLoggingEvent);
					operationEventGroups.AddLoggingEvent(burPowerFailureEvtTRLoggingEvent);
					operationEventGroups.AddLoggingEvent(burPowerFailureEvtTFLoggingEvent);
					operationEventGroups.AddLoggingEvent(burPowerFailureRcvAckLoggingEvent);

					// The first BISDevice in the session panel's device list, if there is one, is
					// renamed from the localized resource OnboardBISPortName. With no BIS device,
					// nothing is renamed.
					Device blsDevice = ValmemexSession.CurrentPanel.DeviceListPP.Find(delegate (Device d) { return d is BISDevice; });
					if (blsDevice != null)
					{
						blsDevice.Name = GlobalizedResourceManager.GetString("OnboardBISPortName");
					}

					PanelUpgradeVersion = 16;
				}

				if (PanelUpgradeVersion == 16)
				{
					// Step 16 forces the PPP modem type to AT2000. The comparison only skips the
					// write when that value is already stored.
					if (PPPModemType != ModemTypes.AT2000)
					{
						PPPModemType = ModemTypes.AT2000;
					}
                    // Device identifiers are regenerated for connected key switches that sit
                    // behind an CALDELIO gateway. When the key switch's parent is the gateway itself,
                    // that gateway generates them. When the parent is another CALDELIO device, the
                    // generation goes to that device's own parent, cast to a gateway.
                    foreach (Device device in (GetConnectedDeviceList().FindAll(delegate (Device d) { return d is KeySwitchDevice; })))
                    {
                        // The two branches differ only in the test for an identifier that starts
                        // with "0x", and their bodies match. So every key switch connected to a
                        // ZalnoNex device with a non-null ConnectedTo is processed, whatever its
                        // identifier looks like.
                        if ((device is KeySwitchDevice) && !(device.DeviceIdentifier.StartsWith("0x")) && device.IsConnectedToZalnoNex && (device.ConnectedTo) != null)
                        {
                            KeySwitchDevice KeySwitchDevice = device as KeySwitchDevice;
                            if ((KeySwitchDevice.ConnectedTo) != null && (KeySwitchDevice.ConnectedTo.ParentDevice) != null && KeySwitchDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
                            {
                                (KeySwitchDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(KeySwitchDevice);
                            }
                            else if ((KeySwitchDevice.ConnectedTo) != null && (KeySwitchDevice.ConnectedTo.ParentDevice) != null && KeySwitchDevice.ConnectedTo.ParentDevice is ILSNDevice)
                            {
                                (KeySwitchDevice.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(KeySwitchDevice);
                            }
                        }
                        else if ((device is KeySwitchDevice) && device.IsConnectedToZalnoNex && (device.ConnectedTo) != null)
                        {
                            KeySwitchDevice KeySwitchDevice = device as KeySwitchDevice;

                            if ((KeySwitchDevice.ConnectedTo) != null && (KeySwitchDevice.ConnectedTo.ParentDevice) != null && KeySwitchDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
                            {
                                (KeySwitchDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(KeySwitchDevice);
                            }
                            else if ((KeySwitchDevice.ConnectedTo) != null && (KeySwitchDevice.ConnectedTo.ParentDevice) != null && KeySwitchDevice.ConnectedTo.ParentDevice is ILSNDevice)
                            {
                                (KeySwitchDevice.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(KeySwitchDevice);
                            }
                        }
                    }

                    // The version advances once every key switch in the list has been visited,
                    // whether or not identifiers were generated for it.
                    PanelUpgradeVersion = 17;
				}
				if (PanelUpgradeVersion == 17)
				{
					// Step 17 keeps ENGrade2b and ENGrade3 as they are and moves any other stored
					// agency standard to ENGrade3. This reads IPCommunicator, which step 11
					// guaranteed.
					if (((IPCommunicator.AgencyStandardType) != AgencyStandardTypes.ENGrade2b) && ((IPCommunicator.AgencyStandardType) != AgencyStandardTypes.ENGrade3))
					{
						IPCommunicator.AgencyStandardType = AgencyStandardTypes.ENGrade3;
					}

					PanelUpgradeVersion = 18;
				}

				if (PanelUpgradeVersion == 18)
				{
					foreach (Device device in GetConnectedDeviceList())
					{
						// Step 18 gives each connected BlocklockPoint device a newly generated
						// reporting number, in list order. Other devices keep theirs.
						if (device.ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
						{
							device.DeviceReportingNumber = GenerateFirstAvaiableDeviceReportingNumber();
						}
					}
					PanelUpgradeVersion = 19;
				}
				if (PanelUpgradeVersion == 19)
				{
					// Step 19 adds DeviceWalkTest to Operation. Step 21 then moves it to
					// Maintenance, so a configuration starting below 19 ends this call with the
					// event in Maintenance.
					LoggingEvent walkTestDeviceLoggingEvent = new LoggingEvent(LoggingEventTypes.DeviceWalkTest);
					walkTestDeviceLoggingEvent.IsLogged = true;
					walkTestDeviceLoggingEvent.IsPrinted = true;
					walkTestDeviceLoggingEvent.IsReported = false;
					walkTestDeviceLoggingEvent.IsEnabledForAlarmCounting = false;
					walkTestDeviceLoggingEvent.IsInstallerModeReporting = false;
					walkTestDeviceLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					EventGroups operationEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Operation; });
					operationEventGroups.AddLoggingEvent(walkTestDeviceLoggingEvent);
					PanelUpgradeVersion = 20;
				}

				if (PanelUpgradeVersion == 20)
				{
					// Step 20 adds AreaArmingFailed to the ArmDisarm group. Unlike most events
					// added here, it is logged but not printed.
					LoggingEvent areaArmingFailedLoggingEvent = new LoggingEvent(LoggingEventTypes.AreaArmingFailed);
					areaArmingFailedLoggingEvent.IsLogged = true;
					areaArmingFailedLoggingEvent.IsPrinted = false;
					areaArmingFailedLoggingEvent.IsReported = false;
					areaArmingFailedLoggingEvent.IsEnabledForAlarmCounting = false;
					areaArmingFailedLoggingEvent.IsInstallerModeReporting = false;
					areaArmingFailedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					EventGroups armDisarmEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.ArmDisarm; });
					armDisarmEventGroups.AddLoggingEvent(areaArmingFailedLoggingEvent);
					PanelUpgradeVersion = 21;
				}

				if (PanelUpgradeVersion == 21)
				{
					// Step 21 moves the walk-test start, end and per-device events from Operation
					// to Maintenance, including the DeviceWalkTest event that step 19 may just
					// have added.
					ReGroupLoggingEvents(LoggingEventTypes.WalkTestStarted, EventGroupNameTypes.Operation, EventGroupNameTypes.Maintenance);
					ReGroupLoggingEvents(LoggingEventTypes.WalkTestEnded, EventGroupNameTypes.Operation, EventGroupNameTypes.Maintenance);
					ReGroupLoggingEvents(LoggingEventTypes.DeviceWalkTest, EventGroupNameTypes.Operation, EventGroupNameTypes.Maintenance);

					EventGroups maintenanceEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Maintenance; });
					LoggingEvent walkTestDeviceLoggingEvent = maintenanceEventGroups.LoggingEventPP.Find(delegate (LoggingEvent le) { return le.LoggingEventType == LoggingEventTypes.DeviceWalkTest; });

					PanelUpgradeVersion = 22;
				}

				if (PanelUpgradeVersion == 22)
				{
					// Step 22 raises a keypad alarm or trouble volume stored as Loud to Loudest.
					// The two volumes are checked separately and other levels are kept, so a
					// keypad with a Loud alarm and a different trouble level changes only its
					// alarm volume.
					foreach (Device device in GetConnectedDeviceList())
					{
						if (device is SystemKeypadDevice)
						{
							SystemKeypadDevice SKD = device as SystemKeypadDevice;
							// The volumes are stored as int, so the enum members are cast both for
							// the test and for the assignment.
							if (SKD.KeypadAlarmVolume == (int)KeypadVolumeTypes.Loud)
							{
								SKD.KeypadAlarmVolume = (int)KeypadVolumeTypes.Loudest;
							}
							if (SKD.KeypadTroubleVolume == (int)KeypadVolumeTypes.Loud)
							{
								SKD.KeypadTroubleVolume = (int)KeypadVolumeTypes.Loudest;
							}
						}
					}

					PanelUpgradeVersion = 23;
				}
				if (PanelUpgradeVersion == 23)
				{

					// Step 23 adds the Amok silent and non-silent point types, then an Amok alarm
					// function on each keypad speaker that has none. The LED ports are not
					// touched.
					AddAmokSilent_AmokNonSilentPointTypes();
					foreach (SystemKeypadDevice systemKeypadDevice in GetConnectedControlCenterList())
					{
						if (systemKeypadDevice == null)
						{
							continue;
						}

						OutputDevice outputDevice = (OutputDevice)systemKeypadDevice.SpeakerPort.ConnectedDevice;
						if (outputDevice != null && outputDevice.OutputFunctions != null && outputDevice.OutputFunctions.OutputFunctionList != null)
						{
							//Amok alarm output for speaker output
							if (outputDevice.OutputFunctions.OutputFunctions.FindAll(
								delegate (OutputFunction op) { return op.FunctionType == OutputFunctionType.AmokAlarmFunctionType; }).Count <= 0)
							{
								systemKeypadDevice.CreateAmokOutputFunctionForSpeaker(outputDevice);
							}
						}
					}

					// AmokAlarm is the only event in this step counted toward alarms. The eight
					// other events built below leave that off.
					LoggingEvent amokAlarmLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarm);
					amokAlarmLoggingEvent.IsLogged = true;
					amokAlarmLoggingEvent.IsPrinted = true;
					amokAlarmLoggingEvent.IsReported = false;
					amokAlarmLoggingEvent.IsEnabledForAlarmCounting = true;
					amokAlarmLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmLoggingEvent.IsReportedForIPC = false;
					amokAlarmLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmAcknowledgeLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmAcknowledge);
					amokAlarmAcknowledgeLoggingEvent.IsLogged = true;
					amokAlarmAcknowledgeLoggingEvent.IsPrinted = true;
					amokAlarmAcknowledgeLoggingEvent.IsReported = false;
					amokAlarmAcknowledgeLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmAcknowledgeLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmAcknowledgeLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmAcknowledgeLoggingEvent.IsReportedForIPC = false;
					amokAlarmAcknowledgeLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmAcknowledgeLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmAcknowledgeLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmAcknowledgeLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmRestoredLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmRestoral);
					amokAlarmRestoredLoggingEvent.IsLogged = true;
					amokAlarmRestoredLoggingEvent.IsPrinted = true;
					amokAlarmRestoredLoggingEvent.IsReported = false;
					amokAlarmRestoredLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmRestoredLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmRestoredLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmRestoredLoggingEvent.IsReportedForIPC = false;
					amokAlarmRestoredLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmRestoredLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmRestoredLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmRestoredLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmReportNegLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmRNack);
					amokAlarmReportNegLoggingEvent.IsLogged = true;
					amokAlarmReportNegLoggingEvent.IsPrinted = true;
					amokAlarmReportNegLoggingEvent.IsReported = false;
					amokAlarmReportNegLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmReportNegLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmReportNegLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmReportNegLoggingEvent.IsReportedForIPC = false;
					amokAlarmReportNegLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmReportNegLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmReportNegLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmReportNegLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmNoResponseLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmNoRes);
					amokAlarmNoResponseLoggingEvent.IsLogged = true;
					amokAlarmNoResponseLoggingEvent.IsPrinted = true;
					amokAlarmNoResponseLoggingEvent.IsReported = false;
					amokAlarmNoResponseLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmNoResponseLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmNoResponseLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmNoResponseLoggingEvent.IsReportedForIPC = false;
					amokAlarmNoResponseLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmNoResponseLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmNoResponseLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmNoResponseLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmClosingEventTRLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmEvtTR);
					amokAlarmClosingEventTRLoggingEvent.IsLogged = true;
					amokAlarmClosingEventTRLoggingEvent.IsPrinted = true;
					amokAlarmClosingEventTRLoggingEvent.IsReported = false;
					amokAlarmClosingEventTRLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmClosingEventTRLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmClosingEventTRLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmClosingEventTRLoggingEvent.IsReportedForIPC = false;
					amokAlarmClosingEventTRLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmClosingEventTRLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmClosingEventTRLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmClosingEventTRLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmClosingEventTFLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmEvtTF);
					amokAlarmClosingEventTFLoggingEvent.IsLogged = true;
					amokAlarmClosingEventTFLoggingEvent.IsPrinted = true;
					amokAlarmClosingEventTFLoggingEvent.IsReported = false;
					amokAlarmClosingEventTFLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmClosingEventTFLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmClosingEventTFLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmClosingEventTFLoggingEvent.IsReportedForIPC = false;
					amokAlarmClosingEventTFLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmClosingEventTFLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmClosingEventTFLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmClosingEventTFLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent amokAlarmAckReceivedLoggingEvent = new LoggingEvent(LoggingEventTypes.AmokAlarmRcvAck);
					amokAlarmAckReceivedLoggingEvent.IsLogged = true;
					amokAlarmAckReceivedLoggingEvent.IsPrinted = true;
					amokAlarmAckReceivedLoggingEvent.IsReported = false;
					amokAlarmAckReceivedLoggingEvent.IsEnabledForAlarmCounting = false;
					amokAlarmAckReceivedLoggingEvent.IsInstallerModeReporting = false;
					amokAlarmAckReceivedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					amokAlarmAckReceivedLoggingEvent.IsReportedForIPC = false;
					amokAlarmAckReceivedLoggingEvent.IsInstallerModeReportingForIPC = false;
					amokAlarmAckReceivedLoggingEvent.TransmissionDelayForIPC = 0;
					amokAlarmAckReceivedLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					amokAlarmAckReceivedLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					// The panel summary Amok restoral is set the other way round: not logged or
					// printed, but reported, also in installer mode. It sets no IPC fields or
					// codes and goes to the System group.
					LoggingEvent summarySignalPanelAmokAlarmRestoredLoggingEvent = new LoggingEvent(LoggingEventTypes.PanelSummaryAmokAlarmRestoral);
					summarySignalPanelAmokAlarmRestoredLoggingEvent.IsLogged = false;
					summarySignalPanelAmokAlarmRestoredLoggingEvent.IsPrinted = false;
					summarySignalPanelAmokAlarmRestoredLoggingEvent.IsReported = true;
					summarySignalPanelAmokAlarmRestoredLoggingEvent.IsEnabledForAlarmCounting = false;
					summarySignalPanelAmokAlarmRestoredLoggingEvent.IsInstallerModeReporting = true;
					summarySignalPanelAmokAlarmRestoredLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;

					// The alarm and its restoral join Alarm. The acknowledge, no-response,
					// negative-report, TR, TF and ack-received events join Operation.
					EventGroups alarmEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Alarm; });
					alarmEventGroups.AddLoggingEvent(amokAlarmLoggingEvent);
					alarmEventGroups.AddLoggingEvent(amokAlarmRestoredLoggingEvent);

					EventGroups operationEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Operation; });
					operationEventGroups.AddLoggingEvent(amokAlarmAcknowledgeLoggingEvent);
					operationEventGroups.AddLoggingEvent(amokAlarmNoResponseLoggingEvent);
					operationEventGroups.AddLoggingEvent(amokAlarmReportNegLoggingEvent);
					operationEventGroups.AddLoggingEvent(amokAlarmClosingEventTRLoggingEvent);
					operationEventGroups.AddLoggingEvent(amokAlarmClosingEventTFLoggingEvent);
					operationEventGroups.AddLoggingEvent(amokAlarmAckReceivedLoggingEvent);

					EventGroups systemEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.System; });
					systemEventGroups.AddLoggingEvent(summarySignalPanelAmokAlarmRestoredLoggingEvent);

					PanelUpgradeVersion = 24;

				}
				if (PanelUpgradeVersion == 24)
				{
					// Step 24 adds the motion-detector test start and end events to Maintenance.
					// Only the start event counts toward alarms.
					LoggingEvent motionDetectorTestStartedLoggingEvent = new LoggingEvent(LoggingEventTypes.MotionDetectorTestStarted);
					motionDetectorTestStartedLoggingEvent.IsLogged = true;
					motionDetectorTestStartedLoggingEvent.IsPrinted = true;
					motionDetectorTestStartedLoggingEvent.IsReported = false;
					motionDetectorTestStartedLoggingEvent.IsEnabledForAlarmCounting = true;
					motionDetectorTestStartedLoggingEvent.IsInstallerModeReporting = false;
					motionDetectorTestStartedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					motionDetectorTestStartedLoggingEvent.IsReportedForIPC = false;
					motionDetectorTestStartedLoggingEvent.IsInstallerModeReportingForIPC = false;
					motionDetectorTestStartedLoggingEvent.TransmissionDelayForIPC = 0;
					motionDetectorTestStartedLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					motionDetectorTestStartedLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					LoggingEvent motionDetectorTestEndedLoggingEvent = new LoggingEvent(LoggingEventTypes.MotionDetectorTestEnded);
					motionDetectorTestEndedLoggingEvent.IsLogged = true;
					motionDetectorTestEndedLoggingEvent.IsPrinted = true;
					motionDetectorTestEndedLoggingEvent.IsReported = false;
					motionDetectorTestEndedLoggingEvent.IsEnabledForAlarmCounting = false;
					motionDetectorTestEndedLoggingEvent.IsInstallerModeReporting = false;
					motionDetectorTestEndedLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					motionDetectorTestEndedLoggingEvent.IsReportedForIPC = false;
					motionDetectorTestEndedLoggingEvent.IsInstallerModeReportingForIPC = false;
					motionDetectorTestEndedLoggingEvent.TransmissionDelayForIPC = 0;
					motionDetectorTestEndedLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					motionDetectorTestEndedLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					EventGroups maintenanceEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Maintenance; });
					maintenanceEventGroups.AddLoggingEvent(motionDetectorTestStartedLoggingEvent);
					maintenanceEventGroups.AddLoggingEvent(motionDetectorTestEndedLoggingEvent);

					PanelUpgradeVersion = 25;
				}

				if (PanelUpgradeVersion == 25)
				{
					// This reads the zone stored on the session's current panel. The range test
					// below compares the enum's underlying values, so it depends on TimeZoneTypes
					// declaring the mapped zones one after another between US_Eastern and
					// Asia_Kolkata.
					TimeZoneTypes oldTimeZone = ValmemexSession.CurrentPanel.TimeZone;
					TimeZoneTypesNew newTimeZone = TimeZoneTypesNew.UTC_p_1_00_1; // Default timezone
					// Only old zones from US_Eastern to Asia_Kolkata go through
					// TimezoneMapping. Any other value falls back to
					// the UTC_p_1_00_1 default. The old TimeZone value is kept, and only
					// TimeZoneNew is written.
					if (oldTimeZone >= TimeZoneTypes.US_Eastern && oldTimeZone <= TimeZoneTypes.Asia_Kolkata)
					{
						newTimeZone = TimezoneMapping(oldTimeZone);
					}
					// The result is written to the session's current panel, matching where the old
					// zone was read from.
					ValmemexSession.CurrentPanel.TimeZoneNew = newTimeZone;
					PanelUpgradeVersion = 26;
				}

				if (PanelUpgradeVersion == 26)
				{
					// Step 26 adds InvalidPINCode to Maintenance with the common flags, the IPC
					// fields off and the CID and VDS codes set to "0".
					LoggingEvent invalidPINLoggingEvent = new LoggingEvent(LoggingEventTypes.InvalidPINCode);
					invalidPINLoggingEvent.IsLogged = true;
					invalidPINLoggingEvent.IsPrinted = true;
					invalidPINLoggingEvent.IsReported = false;
					invalidPINLoggingEvent.IsEnabledForAlarmCounting = false;
					invalidPINLoggingEvent.IsInstallerModeReporting = false;
					invalidPINLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					invalidPINLoggingEvent.IsReportedForIPC = false;
					invalidPINLoggingEvent.IsInstallerModeReportingForIPC = false;
					invalidPINLoggingEvent.TransmissionDelayForIPC = 0;
					invalidPINLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					invalidPINLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);

					EventGroups maintenanceEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Maintenance; });
					maintenanceEventGroups.AddLoggingEvent(invalidPINLoggingEvent);

					// Each connected keypad's user-tamper lockout value is multiplied by 60, so 5
					// becomes 300 and 0 stays 0. Running this twice would give 18000 from 5. The
					// version guard is what keeps it to one pass.
					foreach (Device device in GetConnectedDeviceList())
					{
						int tamperLockoutTime = 0;
						if (device is SystemKeypadDevice)
						{
							SystemKeypadDevice SKD = device as SystemKeypadDevice;
							tamperLockoutTime = SKD.UserTamper.LockoutMinutes;
							SKD.UserTamper.LockoutMinutes = tamperLockoutTime * 60;
						}
					}
					// MAPCPUTrouble and its restoral join Trouble, both with the common flags and
					// cleared IPC fields.
					LoggingEvent panelCPUTroubleLoggingEvent = new LoggingEvent(LoggingEventTypes.MAPCPUTrouble);
					panelCPUTroubleLoggingEvent.IsLogged = true;
					panelCPUTroubleLoggingEvent.IsPrinted = true;
					panelCPUTroubleLoggingEvent.IsReported = false;
					panelCPUTroubleLoggingEvent.IsEnabledForAlarmCounting = false;
					panelCPUTroubleLoggingEvent.IsInstallerModeReporting = false;
					panelCPUTroubleLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					panelCPUTroubleLoggingEvent.IsReportedForIPC = false;
					panelCPUTroubleLoggingEvent.IsInstallerModeReportingForIPC = false;
					panelCPUTroubleLoggingEvent.TransmissionDelayForIPC = 0;
					panelCPUTroubleLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					panelCPUTroubleLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					EventGroups troubleEventGroups = ValmemexSession.CurrentPanel.EventGroupsListPP.Find(delegate (EventGroups eg) { return eg.EventGroupNameType == EventGroupNameTypes.Trouble; });
					troubleEventGroups.AddLoggingEvent(panelCPUTroubleLoggingEvent);
					LoggingEvent panelCPUTroubleRestoredLoggingEvent = new LoggingEvent(LoggingEventTypes.MAPCPUTroubleRestoral);
					panelCPUTroubleRestoredLoggingEvent.IsLogged = true;
					panelCPUTroubleRestoredLoggingEvent.IsPrinted = true;
					panelCPUTroubleRestoredLoggingEvent.IsReported = false;
					panelCPUTroubleRestoredLoggingEvent.IsEnabledForAlarmCounting = false;
					panelCPUTroubleRestoredLoggingEvent.IsInstallerModeReporting = false;
					panelCPUTroubleRestoredLoggingEvent.DetectReportedTriggerActionOn = DetectReportedTriggerActionOnTypes.None;
					panelCPUTroubleRestoredLoggingEvent.IsReportedForIPC = false;
					panelCPUTroubleRestoredLoggingEvent.IsInstallerModeReportingForIPC = false;
					panelCPUTroubleRestoredLoggingEvent.TransmissionDelayForIPC = 0;
					panelCPUTroubleRestoredLoggingEvent.CIDCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					panelCPUTroubleRestoredLoggingEvent.VDSCode = 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
					troubleEventGroups.AddLoggingEvent(panelCPUTroubleRestoredLoggingEvent);
					// ClearPanelCPURestart leaves Operation for Maintenance, next to the other
					// events of this step.
					ReGroupLoggingEvents(LoggingEventTypes.ClearPanelCPURestart, EventGroupNameTypes.Operation, EventGroupNameTypes.Maintenance);
					// Operation sets are matched by exact, case-sensitive name against the seven
					// names listed. A set whose name was changed does not match and keeps its
					// flags. Each match is marked as the installer permission set and allowed to
					// clear a CPU restart.
					foreach (OperationSet operationSet in OperationSetListPP)
					{
											if ((operationSet.Name == "Errichter-Berechtigung") ||   //German
												(operationSet.Name == "Autorisation Installateur") || //French
												(operationSet.Name == "Telepítő Engedély") ||         //Hungarian
												(operationSet.Name == "Install. Toestemming") ||      //Dutch
												(operationSet.Name == "Uprawnienia instalatora") ||   //Polish
												(operationSet.Name == "Разрешение установщика") ||    //Russian
												(operationSet.Name == "Installer Permission"))        //English
											{ 
												operationSet.IsInstallerPermissionSet = true;
												operationSet.EventCategoryOperations.MayClearCPURestart = true;
											}
					}
					// Step 26 jumps straight to m_CurrentVALMEMEXAccountVersion rather than to 27,
					// so no block below could match in this call.
					PanelUpgradeVersion = m_CurrentVALMEMEXAccountVersion;
				}
				// This runs after whatever steps matched, so the configuration always leaves this
				// method stamped with the current version, even if its stored value matched none
				// of the blocks above.
				PanelUpgradeVersion = m_CurrentVALMEMEXAccountVersion;
			}
		}
	}
}
