/*
 * Holds one immutable validation finding about an IValidatable object: the object, the property
 * name, an error code, a severity, a category and an optional custom message, all fixed by a
 * constructor because no property has a setter. Display code reads it through properties that turn
 * the raw values into text. DisplayName resolves the property name to a localized label through
 * GlobalizedObjectConverter and falls back to the raw name, logging a warning when the lookup
 * fails. ErrorMessage returns the stored custom message for a fixed set of error codes and
 * otherwise asks ValidationErrorCodeOptions for the standard text of the code. SeverityString and
 * CategoryString do the same job for severity and category through their option classes.
 */
using System;
using log4net;
using System.ComponentModel;
using System.Resources;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// This class stores information about specific errors of an IValidatable object.
	/// </summary>
	public class ValidationError
	{
		#region Private variables

		/// <summary>
		/// One log4net logger shared by every instance, named after the declaring type found
		/// through reflection. In this class only DisplayName writes to it, and only at warning
		/// level.
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Object the error was found on. It may be null: ErrorObjectString checks for that, but
		/// DisplayName passes it on unchecked to GlobalizedObjectConverter.GetProperties.
		/// </summary>
		private IValidatable m_ErrorObject;
		/// <summary>
		/// Property the error refers to. The four-argument constructor stores string.Empty here, so
		/// an error about a whole object has an empty name rather than null.
		/// </summary>
		private string m_PropertyName;
		/// <summary>
		/// Code that identifies the kind of error. ErrorMessage uses it both to choose between the
		/// custom text and the standard text and to look up that standard text.
		/// </summary>
		private ValidationErrorCodeTypes m_ErrorCode;
		/// <summary>
		/// Severity level of the error. It is exposed raw through Severity and as text through
		/// SeverityString.
		/// </summary>
		private ValidationErrorLevelTypes m_Severity;
		/// <summary>
		/// Category of the error. It is exposed raw through Category and as text through
		/// CategoryString.
		/// </summary>
		private ValidationCategoryTypes m_Category;
		/// <summary>
		/// Free text for codes whose message depends on context. Only the six-argument constructor
		/// assigns it; after either of the other constructors it stays null.
		/// </summary>
		private string m_CustomMessage;

		#endregion Private variables

		#region Constructor

		/// <summary>
		/// Create a ValidationError with the specified message.
		/// </summary>
		/// <param name="errorObject">The object that the error occurred on.</param>
		/// <param name="errorCode">The error code.</param>
		/// <param name="severity">The error severity.</param>
		public ValidationError(IValidatable errorObject, ValidationErrorCodeTypes errorCode, ValidationErrorLevelTypes severity, ValidationCategoryTypes category)
			: this(errorObject, string.Empty, errorCode, severity, category)
		{
		}

		/// <summary>
		/// Create a ValidationError with the specified message.
		/// </summary>
		/// <param name="errorObject">The object that the error occurred on.</param>
		/// <param name="propertyName">The name of the property the error occurred on.</param>
		/// <param name="errorCode">The error code.</param>
		/// <param name="severity">The error severity.</param>
		public ValidationError(IValidatable errorObject, string propertyName, ValidationErrorCodeTypes errorCode, ValidationErrorLevelTypes severity, ValidationCategoryTypes category)
		{
			// This constructor never assigns m_CustomMessage, so for a code in the ErrorMessage
			// list an error built here yields a null message.
			m_ErrorObject = errorObject;
			m_PropertyName = propertyName;
			m_ErrorCode = errorCode;
			m_Severity = severity;
			m_Category = category;
		}


		/// <summary>
		/// Create a ValidationError with the specified message.
		/// </summary>
		/// <param name="errorObject">The object that the error occurred on.</param>
		/// <param name="propertyName">The name of the property the error occurred on.</param>
		/// <param name="customMessage">The Custom message for validation.</param>
		/// <param name="errorCode">The error code.</param>
		/// <param name="severity">The error severity.</param>
		public ValidationError(IValidatable errorObject, string propertyName,string customMessage, ValidationErrorCodeTypes errorCode, ValidationErrorLevelTypes severity, ValidationCategoryTypes category)
		{
			// Same assignments as the five-argument constructor plus the custom message. Keep the
			// two in step when adding a field, because neither chains to the other.
			m_ErrorObject = errorObject;
			m_PropertyName = propertyName;
			// The text stored here is what ErrorMessage returns, but only for the error codes
			// listed in that property. For any other code it is kept and exposed through
			// CustomMessage yet never shown as the message.
			m_CustomMessage = customMessage;
			m_ErrorCode = errorCode;
			m_Severity = severity;
			m_Category = category;

		}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Browsable(false) keeps the raw object out of property grids and similar component-model
		/// views; ErrorObjectString gives those views a text form of it instead.
		/// </summary>
		[Browsable(false)]
		public IValidatable ErrorObject
		{
			get { return m_ErrorObject; }
		}

		/// <summary>
		/// Text form of the error object for display. An error without an object shows as an empty
		/// string rather than throwing.
		/// </summary>
		public string ErrorObjectString
		{
			get
			{
				// Null guard: without it, ToString on a null object would throw a
				// NullReferenceException.
				if (m_ErrorObject == null) return string.Empty;
				return m_ErrorObject.ToString();
			}
		}

		/// <summary>
		/// Raw property name as given to the constructor, which is string.Empty for the
		/// four-argument form. DisplayName derives the user-facing label from it.
		/// </summary>
		public string PropertyName
		{
			get { return m_PropertyName; }
		}

		/// <summary>
		/// User-facing label for the property. It is recomputed on every read by creating a new
		/// GlobalizedObjectConverter, so it always reflects the converter's current descriptors.
		/// </summary>
		public string DisplayName
		{
			get
			{

				// Looks up the descriptor by the stored name among the properties the converter
				// reports for the error object. A null result means no property with that name is
				// known for the object.
				PropertyDescriptor propertyDescriptor = (new GlobalizedObjectConverter()).GetProperties(m_ErrorObject)[m_PropertyName];

				// Starts empty, but both branches below overwrite it, so the empty value itself is
				// never returned.
				String displayName = string.Empty;

				// When the lookup fails, the raw name is used as the label. For example, an
				// unknown name "ExitDelay" logs one warning and shows "ExitDelay", while an empty
				// name shows an empty label with no warning.
				if (propertyDescriptor == null)
				{
                    // Warns only for a non-empty name without spaces. A C# identifier cannot
                    // contain a space, so a name such as "Exit delay" is shown as it stands
                    // without logging. IsWarnEnabled is checked last, so the string tests run
                    // first on every failed lookup.
                    if(!string.IsNullOrEmpty(m_PropertyName) && !m_PropertyName.Contains(" ") && m_Logger.IsWarnEnabled)
                                    m_Logger.WarnFormat("Unable to find property descriptor for property name {0}. Using property name.", m_PropertyName);

					// Fallback label: the name exactly as stored, which is never a localized
					// string.
					displayName = m_PropertyName;
				}
				else
				{
					// The converter's descriptor supplies the display name, which may differ from
					// the raw property name.
					displayName = propertyDescriptor.DisplayName;
				}

				// Whichever branch ran, the returned label is never null unless the stored
				// property name itself is null.
				return displayName;
			}
		}

		/// <summary>
		/// Raw error code. ErrorMessage reads it through this getter rather than through the field.
		/// </summary>
		public ValidationErrorCodeTypes ErrorCode
		{
			get { return m_ErrorCode; }
		}
		/// <summary>
		/// Chooses the message source by error code. Each code listed in the condition returns
		/// CustomMessage, and every other code gets the standard text for the code from
		/// ValidationErrorCodeOptions. A new code whose text must come from the constructor has to
		/// be added to the list, or its custom message will never be shown here.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
                // Each comparison is against a single enum member, joined with ||, so evaluation
                // stops at the first match. A code matches whichever way it was built, so an error
                // created without a custom message returns null for these codes.
                if (ErrorCode == ValidationErrorCodeTypes.OnlyOFFOutputpatternSupportedInMapOldFirmware	||
                    ErrorCode == ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapNewFirmware		||
                    ErrorCode == ValidationErrorCodeTypes.ReportFailuresNotSupportedInMapOldFirmware		||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeOneFirmware				||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelAllowConnectionIfArmed					||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelArmIfUnableToBypass						||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelDeviceBypassCount							||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelMaximumTimesADeviceMayBeBypassed			||
                    ErrorCode == ValidationErrorCodeTypes.VdSPointEntry										||
                    ErrorCode == ValidationErrorCodeTypes.VdSPointExit										||
                    ErrorCode == ValidationErrorCodeTypes.VdSPointType										||
                    ErrorCode == ValidationErrorCodeTypes.VdSPointWalkTestCategory							||
                    ErrorCode == ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm							||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioLoopFailureIndication						||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterDisarmAllInScopeOnLogin			||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterDisarmLocalAreaOnLogin			||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterExitDelay							||
                    ErrorCode == ValidationErrorCodeTypes.VdSAreaCanArmOnlyIfCpaArmed						||
                    ErrorCode == ValidationErrorCodeTypes.VdSCpaToAllAreaDisarmRelationship					||
                    ErrorCode == ValidationErrorCodeTypes.VdSCpaAllowDisarmIfPendingSystemSummaryAlarm		||
                    ErrorCode == ValidationErrorCodeTypes.VdSEventGroupPrintInSilentMode					||
                    ErrorCode == ValidationErrorCodeTypes.VdSEventGroupLogCapacity							||
                    ErrorCode == ValidationErrorCodeTypes.VdSEventGroupPrintevenIfAreaArmed					||
                    ErrorCode == ValidationErrorCodeTypes.VdSLoggingEventIsEnabledForAlarmCounting			||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioNVKEMILDeviceCodedArmingDeviceListPP		||
                    ErrorCode == ValidationErrorCodeTypes.VdSSECaldelioDeviceRequirePasscodeForDisarming			||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode						||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay							||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched					||
                    ErrorCode == ValidationErrorCodeTypes.VdSPowerSupplyACFailTime							||
                    ErrorCode == ValidationErrorCodeTypes.VdSPowerSupplyMonitored							||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioAlarmOverride								||
                    ErrorCode == ValidationErrorCodeTypes.VdSIR270AntimaskSensitivity						||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterScopeofIndications				||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelBISProgrammingEnabled						||
                    ErrorCode == ValidationErrorCodeTypes.VdSAllowAccessOutsideScope						||
                    ErrorCode == ValidationErrorCodeTypes.VdSIR270Sensitivity								||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioHardwareConfiguration						||
                    ErrorCode == ValidationErrorCodeTypes.KeySwitchNotAllowedDueToArea						||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeFiveFirmware				||
                    ErrorCode == ValidationErrorCodeTypes.VdSOutputFunctionWatchChime						||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeSixFirmware				||
                    ErrorCode == ValidationErrorCodeTypes.DeviceNotInControlPanelArea						||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearTamper						||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMaySetDateTime						||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayTestMotionDetectors				||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayDisableDevice					||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewAlarmCount					||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayViewPanelHistory				||
                    ErrorCode == ValidationErrorCodeTypes.InvalidTimeForAutomaticArming						||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearBatteryTrouble				||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelSilenceAlarmTroubleOnTouch				||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelWideLD									||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelClearEventsInArmedState					||
                    ErrorCode == ValidationErrorCodeTypes.SharedVirtualPointInBehaviorandVPList				||
                    ErrorCode == ValidationErrorCodeTypes.SKIIntrusionPointTypeNotSupported					||
                    ErrorCode == ValidationErrorCodeTypes.VdSPointDelayForAlarmDetection					||
                    ErrorCode == ValidationErrorCodeTypes.ExternalFireAlarmNotSupported						||
                    ErrorCode == ValidationErrorCodeTypes.CheckUserArmableWithRequirePasscodeForDisarming	||
                    ErrorCode == ValidationErrorCodeTypes.VdSTamperNotSupportedinFireCouplers				||
                    ErrorCode == ValidationErrorCodeTypes.FirePointTypeNotSupported							||
                    ErrorCode == ValidationErrorCodeTypes.VdSBatteryMissinginPowerSupply					||
                    ErrorCode == ValidationErrorCodeTypes.BatteryMissinginPowerSupply						||
                    ErrorCode == ValidationErrorCodeTypes.FLM420RHVFeedbackPointNotAssigned					||
                    ErrorCode == ValidationErrorCodeTypes.FLM420RHVExtraFeedbackPoint						||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryConsiderReadyToARM	||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelInterfaceSupervisoryLatchable				||
                    ErrorCode == ValidationErrorCodeTypes.VdSDeviceSupportsDelayedTransmission				||
                    ErrorCode == ValidationErrorCodeTypes.VdSKeyswitchArmDisarmNotSupported					||
                    ErrorCode == ValidationErrorCodeTypes.VdSPanelAuthConnection							||
                    ErrorCode == ValidationErrorCodeTypes.VdSAreaTimeForAutomaticArming						||
                    ErrorCode == ValidationErrorCodeTypes.VdSAreaUserArmable								||
                    ErrorCode == ValidationErrorCodeTypes.VdSLoggingEventLogging							||
                    ErrorCode == ValidationErrorCodeTypes.VdSReportableEventTransmissionDelay				||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterDirectlyCommandableOutputListPP	||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayBypassDetectorsInArea			||
                    ErrorCode == ValidationErrorCodeTypes.VdSOutputActivationDelayTime						||
                    ErrorCode == ValidationErrorCodeTypes.VdSControlCenterIdleTimeoutSecs					||
                    ErrorCode == ValidationErrorCodeTypes.VdSAreaBellTestOnTime								||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioConsiderLoopFailureasTamper					||
                    ErrorCode == ValidationErrorCodeTypes.VdSCaldelioIsLoopFailureReportableEvent				||
                    ErrorCode == ValidationErrorCodeTypes.VdSReportableEventDetectReportedTriggerAction		||
                    ErrorCode == ValidationErrorCodeTypes.IsReportedWhenCommunicatorNotAvailable			||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFirmware			||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeSevenFiveFirmware		||
                    ErrorCode == ValidationErrorCodeTypes.VdSBISProgrammingWithBlockCommandsFromBISValidation||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapTycoRelease							||
                    ErrorCode == ValidationErrorCodeTypes.ReportableEventNotSupportedLineRestoral			||
                    ErrorCode == ValidationErrorCodeTypes.HoldupNonSilentTypeNotSupported					||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionReportingEventsValidation			||
                    ErrorCode == ValidationErrorCodeTypes.IsReportedValidation								||
                    ErrorCode == ValidationErrorCodeTypes.IsReportedPropertyCheck							||
                    ErrorCode == ValidationErrorCodeTypes.HeartbeatPanelTimeoutRangeWithOldPanelWarning		||
                    ErrorCode == ValidationErrorCodeTypes.SystemAlarmReportingNotSupported					||
                    ErrorCode == ValidationErrorCodeTypes.SystemAlarmLoggingNotSupported					||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3EnableUserPasscodeTamper					||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3LockoutMinutes							||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3MaxIncorrectAttempts						||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3ControlCenterIdleTimeoutSecs				||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3FirstDelayTime							||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3SecondDelayTime							||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3OperationSetMayBypassDetectorsInArea		||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayClearTrouble					||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3OperationSetMayClearTrouble				||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3AllowDialInConnection						||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3ChangeArmingAtExitDelay					||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3PointExit									||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3SWUpdateWithManufacturerUserActive		||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotThreeNineFirmware				||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionReportableTamperDisarmedValidation	||
                    ErrorCode == ValidationErrorCodeTypes.Engrade3ExternalTamperAlarmDisarmed				||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3AreMandatoryEventsSupported				||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3IsInternalTamperAlarmReported				||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3OnboardTamperTobeReported					||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3ForceArmingWithAlarm						||
                    ErrorCode == ValidationErrorCodeTypes.Battery2ConnectedBattery1MissinginPowerSupply		||
                    ErrorCode == ValidationErrorCodeTypes.VdSOperationSetMayBypassDetector					||
                    ErrorCode == ValidationErrorCodeTypes.ExternalPanelAlarmEventbasedValidation			||
                    ErrorCode == ValidationErrorCodeTypes.VdSAreMandatoryEventsSupported					||
                    ErrorCode == ValidationErrorCodeTypes.IPCommunicatorDuplicateReceiversConfigured		||
                    ErrorCode == ValidationErrorCodeTypes.IPCommunicatorPrimaryReceiverNotConfigured		||
                    ErrorCode == ValidationErrorCodeTypes.IPReceiverNotSupportedWhenEventReportingIsNotIP	||
                    ErrorCode == ValidationErrorCodeTypes.IPReceiverMustConfigureWhenEventReportingIsIP		||
                    ErrorCode == ValidationErrorCodeTypes.CommunicatorNotSupportedWhenEventReportingIsNotAT2000		||
                    ErrorCode == ValidationErrorCodeTypes.CommunicatorMustConfigureWhenEventReportingIsAT2000		||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotFourFirmware							||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionOfTransmissionPathTroubleNotSupported		||
                    ErrorCode == ValidationErrorCodeTypes.DEModuleMustConfigureWhenEventReportingIsAT2000			||
                    ErrorCode == ValidationErrorCodeTypes.IPConfigNotSentWhenEventReportingIsNotIP					||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsNotIP		||
                    ErrorCode == ValidationErrorCodeTypes.MaximumConnectedDeviceCountExceeded						||
                    ErrorCode == ValidationErrorCodeTypes.DEModuleMustConfigureForWirelessPathIPReceiver			||
                    ErrorCode == ValidationErrorCodeTypes.IPCParallelReportingDestination4IsNullValidation			||
                    ErrorCode == ValidationErrorCodeTypes.IPCParallelReportingDestination3IsNullValidation			||
                    ErrorCode == ValidationErrorCodeTypes.IPCParallelReportingDestination2IsNullValidation			||
                    ErrorCode == ValidationErrorCodeTypes.ReportingViaIPNotSupportedValidation						||
                    ErrorCode == ValidationErrorCodeTypes.IPCProcedureTypesVDS2465s2NonCompliance					||
                    ErrorCode == ValidationErrorCodeTypes.IPCDestinationIPReceiverShouldBeConfigured				||
                    ErrorCode == ValidationErrorCodeTypes.IPReceiverForShutdownReportingNotSupported				||
                    ErrorCode == ValidationErrorCodeTypes.IPReceiversWithDuplicateAccountNumber						||
                    ErrorCode == ValidationErrorCodeTypes.IPReceiverWithDiscardEventAckYes							||
                    ErrorCode == ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed				||
                    ErrorCode == ValidationErrorCodeTypes.BehaviorItemWithIPCDeviceNotSupported						||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionNotSupportedWhenEventReportingIsIP			||
                    ErrorCode == ValidationErrorCodeTypes.ReportingViaAT3000NotSupportedValidation					||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionSupportedOnlyForS1S							||
                    ErrorCode == ValidationErrorCodeTypes.EventReportingNotSupportedWithS1S							||
                    ErrorCode == ValidationErrorCodeTypes.VdSAllowBypassUnbypassEvenIfAreaArmed						||
                    ErrorCode == ValidationErrorCodeTypes.SupportedInMapOneDotFourTwoFirmware						||
                    ErrorCode == ValidationErrorCodeTypes.DuplicateUserAssignedforLDValidation						||
                    ErrorCode == ValidationErrorCodeTypes.OIIUserCannotBeAssignedToKeyswitch						||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionUserSupervisionWithoutOIIUser				||
                    ErrorCode == ValidationErrorCodeTypes.ForcePasscodeChangeOnFirstLoginIsNotAllowed				||
                    ErrorCode == ValidationErrorCodeTypes.IsOIIUserIsNotAllowed										||
                    ErrorCode == ValidationErrorCodeTypes.TemporaryUserInactivateAfterDateValidation				||
                    ErrorCode == ValidationErrorCodeTypes.IsOIIUserWithAllPermissionValidation						||
                    ErrorCode == ValidationErrorCodeTypes.ENCommItemSupportedWithPanel								||
                    ErrorCode == ValidationErrorCodeTypes.ENCommItemNotSupportedWithExistingItem					||
                    ErrorCode == ValidationErrorCodeTypes.IPCEncryptionKeyValidation								||
                    ErrorCode == ValidationErrorCodeTypes.ENCommItemSupportedWithExistingItem						||
                    ErrorCode == ValidationErrorCodeTypes.WirelessModemAPNValidation								||
                    ErrorCode == ValidationErrorCodeTypes.ENCommReceiverItemNotSupportedWithIPCItem					||
                    ErrorCode == ValidationErrorCodeTypes.ENCommARNNotSupportedValidation							||
                    ErrorCode == ValidationErrorCodeTypes.ENCommACKTimerValidation									||
                    ErrorCode == ValidationErrorCodeTypes.ENCommReactionTimeWithSupportsDelayed						||
                    ErrorCode == ValidationErrorCodeTypes.ENCommHeartbeatValidation									||
                    ErrorCode == ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidation						||
                    ErrorCode == ValidationErrorCodeTypes.ENCommHeartbeatAndLinefaultValidation						||
                    ErrorCode == ValidationErrorCodeTypes.ENCommSimultaneousSupervisionValidation					||
                    ErrorCode == ValidationErrorCodeTypes.ENCommParallelReportingValidation							||
                    ErrorCode == ValidationErrorCodeTypes.PanelUserActiveOnValidation								||
                    ErrorCode == ValidationErrorCodeTypes.AllowDialUPConnectionValidation							||
                    ErrorCode == ValidationErrorCodeTypes.UserPasscodeLockoutTimeValidation							||
                    ErrorCode == ValidationErrorCodeTypes.VALMEMEXPasscodeValidationForENComm							||
                    ErrorCode == ValidationErrorCodeTypes.VALMEMEXUserPasscodeValidationForENComm						||
                    ErrorCode == ValidationErrorCodeTypes.OutputFunctionDisableNotSupported							||
                    ErrorCode == ValidationErrorCodeTypes.KeySwitchNotSupportedWithIPAction							||
                    ErrorCode == ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationForENComm					||
                    ErrorCode == ValidationErrorCodeTypes.ENCommACKTimerValidationForVds							||
                    ErrorCode == ValidationErrorCodeTypes.ENCommMaxTimeFaultDetectionValidationForVds				||
                    ErrorCode == ValidationErrorCodeTypes.ENCommAccountNumberZeroValidation							||
                    ErrorCode == ValidationErrorCodeTypes.ENCommDRNNotSupportedValidation							||
                    ErrorCode == ValidationErrorCodeTypes.SpeakerDefaultBehaviorItemsValidation						||
                    ErrorCode == ValidationErrorCodeTypes.ConettixIPARNandDRNValidation								||
                    ErrorCode == ValidationErrorCodeTypes.DuplicateArnDrn											||
                    ErrorCode == ValidationErrorCodeTypes.PowerSupplyArmDisarmValidation							||
                    ErrorCode == ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation						||
                    ErrorCode == ValidationErrorCodeTypes.VdSKeypadAlarmTroubleVolumeValidation_Touble				||
                    ErrorCode == ValidationErrorCodeTypes.AmokNonSilentTypeNotSupported								||
                    ErrorCode == ValidationErrorCodeTypes.AmokSilentTypeNotSupportedForThisPoint					||
                    ErrorCode == ValidationErrorCodeTypes.AmokAlarmNotSupportedForThisLine							||
                    ErrorCode == ValidationErrorCodeTypes.VALMEMEXUserPasscodeValidationGeneral							||
                    ErrorCode == ValidationErrorCodeTypes.VALMEMEXPasscodeSpecificValidationGeneral						||
                    ErrorCode == ValidationErrorCodeTypes.BISPasscodeSpecificValidation								||
                    ErrorCode == ValidationErrorCodeTypes.BISPasscodeNumericValidation								||
                    ErrorCode == ValidationErrorCodeTypes.TimeZoneNotSupportedValidation							||
                    ErrorCode == ValidationErrorCodeTypes.BISPasscodeSpecificValidation151							||
                    ErrorCode == ValidationErrorCodeTypes.NetworkAuthCredentialValidationUname						||
                    ErrorCode == ValidationErrorCodeTypes.NetworkAuthCredentialValidationPasscode					||
                    ErrorCode == ValidationErrorCodeTypes.VdsSecureIPValidation										||
                    ErrorCode == ValidationErrorCodeTypes.OIIUserNameValidation										||
                    ErrorCode == ValidationErrorCodeTypes.OIIPasscodeValidation										||
                    ErrorCode == ValidationErrorCodeTypes.MUMStartEndValueValidation								||
                    ErrorCode == ValidationErrorCodeTypes.MUMStartEndValueIncorrectValidation						||
                    ErrorCode == ValidationErrorCodeTypes.OIIUserNamePasswordEmptyValidation						||
                    ErrorCode == ValidationErrorCodeTypes.EnGrade3EventCountValidation                              ||
                    ErrorCode == ValidationErrorCodeTypes.UserPasscodeRetryCountValidation                          ||
                    ErrorCode == ValidationErrorCodeTypes.UserPasscodeLockoutTimeKPValidation                       ||
                    ErrorCode == ValidationErrorCodeTypes.UserPasscodeLockoutMinBackCompatibility                   ||
                    ErrorCode == ValidationErrorCodeTypes.HistoryLogCapacityValidation
                    )

                    return CustomMessage;

				// Default path for codes not in the list: the text comes from the error code
				// alone, and any custom message is ignored.
				return ValidationErrorCodeOptions.ConvertToString(m_ErrorCode);
			}
        }

        /// <summary>
        /// Raw severity for logic that compares or filters errors; SeverityString gives the display
        /// text.
        /// </summary>
        public ValidationErrorLevelTypes Severity
		{
			get { return m_Severity; }
		}

		/// <summary>
		/// DisplayName sets the column or grid label to "Severity", and the TypeConverter attribute
		/// names ValidationErrorLevelConverter as the converter component-model views use for this
		/// property.
		/// </summary>
		[DisplayName("Severity")]
		[TypeConverter(typeof(ValidationErrorLevelConverter))]
		public virtual string SeverityString
		{
			// Converts the stored severity to text on each read, so a change in the option class's
			// text shows up without rebuilding the error.
			get { return ValidationErrorLevelOptions.ConvertToString(m_Severity); }
		}

		/// <summary>
		/// Raw category for logic that groups or filters errors; CategoryString gives the display
		/// text.
		/// </summary>
		public ValidationCategoryTypes Category
		{
			get { return m_Category; }
		}

		/// <summary>
		/// Custom text as stored: null unless the six-argument constructor was used. ErrorMessage
		/// returns it only for the listed codes.
		/// </summary>
		public string CustomMessage
		{
			get { return m_CustomMessage; }
		}
		/// <summary>
		/// Mirrors SeverityString: "Category" becomes the label, and ValidationCategoryConverter is
		/// the converter that component-model views use for this property.
		/// </summary>
		[DisplayName("Category")]
		[TypeConverter(typeof(ValidationCategoryConverter))]
		public virtual string CategoryString
		{
			// Text for the stored category, looked up on each read through
			// ValidationCategoryOptions.
			get { return ValidationCategoryOptions.ConvertToString(m_Category); }
		}
		#endregion Properties
	}
}
