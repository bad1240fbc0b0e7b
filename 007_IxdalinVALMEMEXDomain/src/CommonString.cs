/*
 * Keeps the property-name strings used by the business rules as compile-time constants, so that
 * every place using a constant gets the same spelling. Because they are const, each value is
 * copied into every assembly that references it when that assembly is built, so changing a value
 * takes effect there only after those assemblies are rebuilt. Only the string value takes part in
 * a match; renaming a constant leaves matching unchanged, but editing its text changes which rows
 * match.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Property names that the business rules compare against the grid's rows.
    /// </summary>
    public static class CommonString
    {
        /// <summary>
        /// A row matches only on this exact text, so the value must stay the same on the rules'
        /// side and the grid's side.
        /// </summary>
        public const string PropActivationDuringInsatallerMode = "ActivationDuringInsatallerMode";
        public const string PropAllowBypassUnbypassEvenIfAreaArmed = "AllowBypassUnbypassEvenIfAreaArmed";
        public const string PropAllowTLSv10 = "AllowTLSv10";
        public const string PropAllowUnbypassEvenIfResultsInEvent = "AllowUnbypassEvenIfResultsInEvent";
        public const string PropAreaReportingNumber = "AreaReportingNumber";
        public const string PropCIDCode = "CIDCode";
        public const string PropConettixNNCAccNumber = "ConettixNNCAccNumber";
        /// <summary>
        /// Destination1 to Destination4 differ only in their digit, one constant for each receiver
        /// destination.
        /// </summary>
        public const string PropDestination1IPReceiver = "Destination1IPReceiver";
        public const string PropDestination2IPReceiver = "Destination2IPReceiver";
        public const string PropDestination3IPReceiver = "Destination3IPReceiver";
        public const string PropDestination4IPReceiver = "Destination4IPReceiver";
        public const string PropDeviceReportingNumber = "DeviceReportingNumber";
        public const string PropEnableEventSuspension = "EnableEventSuspension";
        public const string PropEnableForwardSecrecy = "EnableForwardSecrecy";
        public const string PropEnableOII = "EnableOII";
        public const string PropForceArmFromKeyswitch = "ForceArmFromKeyswitch";
        public const string PropFrameTypeString = "FrameTypeString";
        public const string PropHeartbeatRate = "HeartbeatRate";
        public const string PropIsInstallerModeReportingForIPC = "IsInstallerModeReportingForIPC";
        public const string PropIsKeypadLoginAllowed = "IsKeypadLoginAllowed";
        public const string PropIsOIIUser = "IsOIIUser";
        public const string PropIsReportedForIPC = "IsReportedForIPC";
        public const string PropKeypadAlarmVolume = "KeypadAlarmVolume";
        public const string PropKeypadTroubleVolume = "KeypadTroubleVolume";
        public const string PropLineNumber = "LineNumber";
        public const string PropLockoutMinutesForOII = "LockoutMinutesForOII";
        public const string PropMaxIncorrectAttemptsForOII = "MaxIncorrectAttemptsForOII";
        public const string PropMayChangeNetworkSetting = "MayChangeNetworkSetting";
        public const string PropMayViewPanelStatus = "MayViewPanelStatus";
        public const string PropModifyBehaviorItems = "ModifyBehaviorItems";
        /// <summary>
        /// The PropName constants drop the Name prefix in their values: PropNameEncryptionKey holds
        /// "EncryptionKey" and PropNameName holds "Name", so a row is matched on the value, not on
        /// the constant's name.
        /// </summary>
        public const string PropNameAllowPanelEventReportingString = "AllowPanelEventReportingString";
        public const string PropNameEncryptionKey = "EncryptionKey";
        public const string PropNameIPCProtocolFormatString = "IPCProtocolFormatString";
        public const string PropNameName = "Name";
        public const string PropParallelReporting = "ParallelReporting";
        public const string PropPrinterMonitored = "PrinterMonitored";
        public const string PropReactionlessInterface = "ReactionlessInterface";
        public const string PropReportLineNumber = "ReportLineNumber";
        public const string PropReportToAllFailedDestinations = "ReportToAllFailedDestinations";
        public const string PropReportWhenArmed = "ReportWhenArmed";
        /// <summary>
        /// The value keeps the capital A of DisArmed, and a case-sensitive comparison treats any
        /// other casing as a different property.
        /// </summary>
        public const string PropReportWhenDisArmed = "ReportWhenDisArmed";
        /// <summary>
        /// ReportingEventForIPCPP follows the ReportWhen entries because the constants are in
        /// ordinal order of their names, where capital W sorts before lower-case i.
        /// </summary>
        public const string PropReportingEventForIPCPP = "ReportingEventForIPCPP";
        public const string PropSimultaneousSupervision = "SimultaneousSupervision";
        public const string PropSplitArmingMenu = "SplitArmingMenu";
        public const string PropSupportArmDisarmAll = "SupportArmDisarmAll";
        public const string PropTransmissionDelayForIPCDisplay = "TransmissionDelayForIPCDisplay";
        public const string PropUseConettixNNCAccNumber = "UseConettixNNCAccNumber";
        public const string PropUseTamperSwitch = "UseTamperSwitch";
        public const string PropUserCodeTamperEnabledForOII = "UserCodeTamperEnabledForOII";
        /// <summary>
        /// The ordinal order also puts UseTamperSwitch before UserCodeTamperEnabledForOII, since
        /// capital T sorts before lower-case r.
        /// </summary>
        public const string PropVDSCode = "VDSCode";
    }
}
