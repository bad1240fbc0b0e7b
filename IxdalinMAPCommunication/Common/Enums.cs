// Codes of the panel protocol; the panel stand-in and this client read them by name.
namespace Ixdalin.MAP.Communication.Common
{
    /// <summary>
    /// Success is 0, so an AckTypes field nobody has set already reads Success, for example a fresh
    /// SystemUserPasscodeReceivedEventArgs.AckType.
    /// </summary>
    public enum AckTypes
    {
        Success = 0,
        Failure = 1
    }

    /// <summary>
    /// Numbering starts at 1, so an unset field of this type holds 0, which names no member.
    /// Enum.IsDefined returns false for it and ToString prints "0". The same holds for every enum
    /// here whose lowest member is 1.
    /// </summary>
    public enum ActiveStateTypes
    {
        Active = 1,
        Inactive = 2
    }

    public enum ArmConditionTypes
    {
        Firebell = 1,
        NoAlarm = 2
    }

    /// <summary>
    /// Codes run without gaps from 1 to 28 and none is 0. An
    /// AuthenticationResponseReceivedEventArgs whose code was never set therefore holds a value
    /// outside this list.
    /// </summary>
    public enum AuthenticationErrorCodeTypes
    {
        AreaArmed = 1,
        InvalidLogin = 2,
        InvalidTimeModelID = 3,
        InvalidUserType = 4,
        LoginFailed = 5,
        NoCentralStationConnection = 6,
        NoTimeModelAssigned = 7,
        NotAuthorized = 8,
        OperationFailed = 9,
        PanelBusy = 10,
        PasscodeLengthExceeded = 11,
        PasscodeLengthZero = 12,
        PasscodeNotFound = 13,
        PasscodeNotNumeric = 14,
        PasscodeNotUnique = 15,
        TooManyInvalidLoginAttempts = 16,
        UserAlreadyLoggedIn = 17,
        UserDatabaseAlreadyLocked = 18,
        UserDatabaseEmpty = 19,
        UserDatabaseOperationFailed = 20,
        UserExpired = 21,
        UserIDLengthExceeded = 22,
        UserIDLengthZero = 23,
        UserLoginnotallowedatthistime = 24,
        UserNotFound = 25,
        VisibleNumber = 26,
        VisibleNumbersExceeded = 27,
        KeypadAuthorizationFailed = 28
    }

    /// <summary>
    /// Members up to 64 use underscore spellings. The later names either alias one of those or take
    /// new values from 65 to 82.
    /// </summary>
    public enum CaldelioDiagnosticDeviceTypes
    {
        ATB_420 = 1,
        ATG_420 = 2,
        ATX_100 = 3,
        DS_840 = 4,
        DS_935 = 5,
        EMIL_120 = 6,
        FAHT_420 = 7,
        FAPOC_520 = 8,
        FAPOTC_420 = 9,
        FAPOT_420 = 10,
        FAPO_420 = 11,
        FAPO_520 = 12,
        FLM_420_I8R1 = 13,
        FLM_420_NAC = 14,
        FLM_420_O8_I2 = 15,
        FLM_420_RHV = 16,
        FLM_420_RLV8 = 17,
        FMC_210 = 18,
        FNB_420_AB = 19,
        FNB_420_BS = 20,
        FNB_420_UAB = 21,
        FNB_420_UBS = 22,
        FNS_420_R = 23,
        GBS_2036 = 24,
        GM_570 = 25,
        GM_580 = 26,
        IC_400 = 27,
        IC_400_1 = 28,
        IF_100 = 29,
        IR_200 = 30,
        IR_210 = 31,
        IR_250 = 32,
        IR_270 = 33,
        KD_55 = 34,
        KD_55_1 = 35,
        LSNPRO_WA16K = 36,
        LSNPRO_WA18K = 37,
        ND_100 = 38,
        ND_200 = 39,
        NEV_300 = 40,
        NKK_100 = 41,
        NKS_100 = 42,
        NNK_100 = 43,
        NTK_100 = 44,
        NVK_100 = 45,
        O420_1 = 46,
        O420_5 = 47,
        O420_C5 = 48,
        SE0x0_APPL = 49,
        SE1x0_APPL = 50,
        SE1x0_SPRK = 51,
        SE2x0_APPL = 52,
        SE2x0_SPRK = 53,
        SE3x0_APPL = 54,
        SKI_100 = 55,
        STDINTR_50 = 56,
        STDINTR_51 = 57,
        STDINTR_52 = 58,
        STDINTR_53 = 59,
        STDINTR_54 = 60,
        STDINTR_55 = 61,
        STDINTR_56 = 62,
        UP_350 = 63,
        UP_370 = 64,
        /// <summary>
        /// Each alias shares its number with the spelling it names, so ATB420 == ATB_420 is true
        /// and both parse to 1. ToString on such a value returns one of the names that share it, so
        /// compare values rather than name text.
        /// </summary>
        ATB420 = ATB_420,
        ATG420 = ATG_420,
        ATx100 = ATX_100,
        CALDELIOProWA16K = 65,
        CALDELIOProWA18K = 66,
        DS840 = DS_840,
        DS935 = DS_935,
        EMIL120 = EMIL_120,
        EMK36 = 67,
        EMK36S = 68,
        EV435 = 69,
        FAHT420 = FAHT_420,
        FAPO420 = FAPO_420,
        FAPO500 = 70,
        FAPO520 = FAPO_520,
        FAPOC500 = 71,
        FAPOC520 = FAPOC_520,
        FAPOT420 = FAPOT_420,
        FAPOTC420 = FAPOTC_420,
        FLM420I8R1 = FLM_420_I8R1,
        FLM420NAC = FLM_420_NAC,
        FLM420O8I2 = FLM_420_O8_I2,
        FLM420RHV = FLM_420_RHV,
        FLM420RLV8 = FLM_420_RLV8,
        FMC210 = FMC_210,
        FNB420AB = FNB_420_AB,
        FNB420BS = FNB_420_BS,
        FNB420UAB = FNB_420_UAB,
        FNB420UBS = FNB_420_UBS,
        FNS420R = FNS_420_R,
        GBS2036 = GBS_2036,
        GM570 = GM_570,
        GM580 = GM_580,
        /// <summary>
        /// IC400 aliases IC_400 (27), but IC_400_1 (28) has no second spelling here, while KD551
        /// does alias KD_55_1.
        /// </summary>
        IC400 = IC_400,
        IF100 = IF_100,
        IR200 = IR_200,
        IR210 = IR_210,
        IR250 = IR_250,
        IR270 = IR_270,
        KD55 = KD_55,
        KD551 = KD_55_1,
        ND100 = ND_100,
        ND200 = ND_200,
        NEV300 = NEV_300,
        NKK100 = NKK_100,
        NKS100 = NKS_100,
        NNK100 = NNK_100,
        NTK100 = NTK_100,
        NVK100 = NVK_100,
        O400 = 72,
        OC410 = 73,
        OT400 = 74,
        OTC410 = 75,
        /// <summary>
        /// SE0x0 and the other SE names from 76 on are new values, not aliases of SE0x0_APPL,
        /// SE1x0_SPRK and the like, so they compare unequal to them.
        /// </summary>
        SE0x0 = 76,
        SE1x0 = 77,
        SE1x0New = 78,
        SE2x0 = 79,
        SE2x0New = 80,
        SE3x0 = 81,
        SKI100 = SKI_100,
        StdIntr50 = STDINTR_50,
        StdIntr51 = STDINTR_51,
        StdIntr52 = STDINTR_52,
        StdIntr53 = STDINTR_53,
        StdIntr54 = STDINTR_54,
        StdIntr55 = STDINTR_55,
        StdIntr56 = STDINTR_56,
        T400 = 82,
        UP350 = UP_350,
        UP370 = UP_370,
        /// <summary>
        /// Every other member is at most 82, so ANDing any of them with this value (the low 16 bits
        /// set) leaves it unchanged.
        /// </summary>
        STDINTR_MASK = 0xFFFF
    }

    /// <summary>
    /// Carried by DiagnosticFunction.FunctionID. Values run from 1 to 8 with no zero member.
    /// </summary>
    public enum CaldelioDiagnosticFunctionID
    {
        CancelSE3x0BSMD = 1,
        Default = 2,
        DischoCaldelioCommand = 3,
        DischoSmartKeyCommand = 4,
        DiscoveryCaldelioCommand = 5,
        GetBypassStateRecord = 6,
        Led1RemoteSignalReceiptChkBox = 7,
        StopDiagnosticFunctionCommand = 8
    }

    /// <summary>
    /// Read from CALDELIODiagnosticDataReceivedEventArgs.Status. The diagnostic status event args
    /// carry no field of this type.
    /// </summary>
    public enum CaldelioDiagnosticStatusTypes
    {
        BufferReady = 1,
        DiagnosticsStopped = 2
    }

    /// <summary>
    /// The first four members share names with the structure classes in Diagnostics.cs. The last
    /// three are aliases, so a block tagged DIAGNOSTIC_VALUE or DiagnosticValue tests equal to
    /// Value, and one tagged AUTODETECTION_ELEMENT equals Auto_Detection_Element_Classic.
    /// </summary>
    public enum CaldelioDiagnosticStructureTypes
    {
        Value = 1,
        ComplexValue = 2,
        DiagnosticFunction = 3,
        Auto_Detection_Element_Classic = 4,
        DiagnosticValue = Value,
        DIAGNOSTIC_VALUE = Value,
        AUTODETECTION_ELEMENT = Auto_Detection_Element_Classic
    }

    /// <summary>
    /// Used for both DiagnosticValue.ValueID and DiagnosticComplexValue.ComplexValueID, so single
    /// and complex values draw their identifiers from one numbering.
    /// </summary>
    public enum CaldelioDiagnosticValueID
    {
        BusType = 1,
        NewTypeTopology = 2,
        PreviousCommunicationAddress = 3
    }

    /// <summary>
    /// NoUnit is the lone member. Any other number placed in DiagnosticValue.Unit still fits the
    /// field but names nothing.
    /// </summary>
    public enum CaldelioDiagnosticValueUnitTypes
    {
        NoUnit = 1
    }

    public enum ConditionTypes
    {
        Alarm = 1,
        NoAlarm = 2
    }

    public enum ConfigurationParameterTypes
    {
        IntegerType = 1
    }

    public enum ConfigurationWrittenTypes
    {
        Succeeded = 1
    }

    /// <summary>
    /// Types DeviceStatus.DeactivateCondition. A new DeviceStatus holds 0 there, which is not
    /// Deactivated.
    /// </summary>
    public enum DeactivateConditionTypes
    {
        Deactivated = 1
    }

    /// <summary>
    /// As a const of the enum type it can appear in case labels and attribute arguments. It equals
    /// PreviousCommunicationAddress, value 3.
    /// </summary>
    public static class DiagnosticValueIDs
    {
        public const CaldelioDiagnosticValueID PREVIOUS_COMMUNICATION_ADDRESS = CaldelioDiagnosticValueID.PreviousCommunicationAddress;
    }

    /// <summary>
    /// Carried by EventMessageNoSiidReceivedEventArgs, the event form that names no SIID.
    /// </summary>
    public enum EventMessageNoSiidTypes
    {
        ManufactureUserLoginLogState = 1,
        PanelPrivilegedCondition = 2
    }

    /// <summary>
    /// Shared by the one-SIID and the two-SIID event message args. Names such as
    /// IillegalDeviceInGroup must keep their exact spelling, since renaming breaks lookups by name
    /// such as Enum.Parse.
    /// </summary>
    public enum EventMessageTypes
    {
        Alarm = 1,
        AlarmActive = 2,
        AreaHasArmingDeviceConfigError = 3,
        ArmingDeviceCondition = 4,
        Bypass = 5,
        Deactivate = 6,
        DeviceConfigMismatch = 7,
        DeviceConfigurationLevel = 8,
        DeviceFirmwareMismatch = 9,
        DeviceIncorrectType = 10,
        DeviceInternalFault = 11,
        DeviceMissing = 12,
        DevicePresent = 13,
        Disable = 14,
        EntryExitDelay = 15,
        FireAlarmActive = 16,
        FireSupervisoryActive = 17,
        FireTroubleActive = 18,
        FireVerifiedAlarmActive = 19,
        IillegalDeviceInGroup = 20,
        InputOpen = 21,
        InputShort = 22,
        InputSignal = 23,
        IntrusionAlarmActive = 24,
        IntrusionMissingActive = 25,
        IntrusionTamperActive = 26,
        IntrusionTroubleActive = 27,
        IntrusionVerifiedAlarmActive = 28,
        InvestigationMode = 29,
        MaintenanceMode = 30,
        MemberOfAreaInAlarm = 31,
        MemberOfAreaInAlarmOrBypassMissing = 32,
        MemberOfAreaInFireAlarm = 33,
        MemberOfAreaInFireSupervisory = 34,
        MemberOfAreaInFireTrouble = 35,
        MemberOfAreaInFireVerifiedAlarm = 36,
        MemberOfAreaInIntrusionAlarm = 37,
        MemberOfAreaInIntrusionMissing = 38,
        MemberOfAreaInIntrusionTamper = 39,
        MemberOfAreaInIntrusionTrouble = 40,
        MemberOfAreaInIntrusionVerifiedAlarm = 41,
        MissingActive = 42,
        MonitorMode = 43,
        OutputPattern = 44,
        SwingerActive = 45,
        SyncGroupMissing = 46,
        TamperActive = 47,
        TroubleActive = 48,
        Walktest = 49,
        WatchMode = 50
    }

    public enum FileUpdateResponseTypes
    {
        StatusCodeArmed = 1
    }

    /// <summary>
    /// Active (1) is the lone member, while InternalProgramReceivedEventArgs.Condition starts at 0
    /// until set.
    /// </summary>
    public enum InternalProgramConditionTypes
    {
        Active = 1
    }

    /// <summary>
    /// Off is 0, so a new OutputStatus reads Off until a pattern is assigned.
    /// </summary>
    public enum OutputPatternTypes
    {
        Off = 0,
        On = 1,
        Output4Hz = 2,
        EVAC = 3,
        DelayTime = 4,
        Coded1Time = 5,
        Coded2Time = 6,
        Trouble = 7,
        DelayedSmoke = 8,
        EmergenceLight = 9,
        ExitDelay = 10,
        VDS2390 = 11,
        VDS2095 = 12,
        VDS2100 = 13,
        Dutch = 14,
        Italian = 15,
        /// <summary>
        /// From here on, each WLS905 member's number equals its suffix; for example WLS905_33 is
        /// 33, so (OutputPatternTypes)n for n from 16 to 50 gives WLS905_n.
        /// </summary>
        WLS905_16 = 16,
        WLS905_17 = 17,
        WLS905_18 = 18,
        WLS905_19 = 19,
        WLS905_20 = 20,
        WLS905_21 = 21,
        WLS905_22 = 22,
        WLS905_23 = 23,
        WLS905_24 = 24,
        WLS905_25 = 25,
        WLS905_26 = 26,
        WLS905_27 = 27,
        WLS905_28 = 28,
        WLS905_29 = 29,
        WLS905_30 = 30,
        WLS905_31 = 31,
        WLS905_32 = 32,
        WLS905_33 = 33,
        WLS905_34 = 34,
        WLS905_35 = 35,
        WLS905_36 = 36,
        WLS905_37 = 37,
        WLS905_38 = 38,
        WLS905_39 = 39,
        WLS905_40 = 40,
        WLS905_41 = 41,
        WLS905_42 = 42,
        WLS905_43 = 43,
        WLS905_44 = 44,
        WLS905_45 = 45,
        WLS905_46 = 46,
        WLS905_47 = 47,
        WLS905_48 = 48,
        WLS905_49 = 49,
        WLS905_50 = 50
    }

    /// <summary>
    /// Carried by PanelStatusReceivedEventArgs.Status. It is separate from the text field
    /// PanelStatus.Status in Types.cs.
    /// </summary>
    public enum PanelStatusTypes
    {
        RefreshBusy = 1,
        RefreshReqAccepted = 2,
        RefreshReqCompleted = 3,
        RefreshReqInProgress = 4
    }

    /// <summary>
    /// NoError and Response_OK have the same value as Success (0), so all three test equal and an
    /// unset ResponseTypes reads as success. ToString of 0 yields one of those three names.
    /// </summary>
    public enum ResponseTypes
    {
        Success = 0,
        CommandRejectedBecauseOfSecurity = 1,
        ErrorLockNoAccessRights = 2,
        FailedDueToInvalidPermissions = 3,
        Failure = 4,
        NoError = Success,
        Response_OK = Success
    }

    public enum RunStopActionTypes
    {
        Start = 1,
        Stop = 2
    }

    /// <summary>
    /// These are the keys of ConnectionInfo's port table, which holds one port per socket type.
    /// </summary>
    public enum SocketTypes
    {
        Acs = 1,
        Authentication = 2,
        CertificateInstallation = 3,
        DataSocket = 4,
        File = 5,
        Firmware = 6,
        Logging = 7,
        Maintenance = 8,
        MapPath = 9,
        RealTime = 10,
        Rest = 11,
        Udp = 12,
        Xmodem = 13
    }

    public enum SystemUserTypes
    {
        SystemBISUser = 1,
        VALMEMEX = 2
    }

    /// <summary>
    /// Carried in TestAlarmRequestStatus.TestAlarmRequestStatusTypes. Accepted is 1, so a new
    /// record holds no named status.
    /// </summary>
    public enum TestAlarmRequestStatusTypes
    {
        Accepted = 1,
        CommunicationFailed = 2,
        ConnectionTimeout = 3,
        ResponseTimeout = 4,
        UnknownIPReceiver = 5
    }

    public enum UserDatabaseValueThreshTypes
    {
        OverThreshold = 1
    }

    /// <summary>
    /// Inactive is 0, so an unset UserStateTypes reads Inactive.
    /// </summary>
    public enum UserStateTypes
    {
        Inactive = 0,
        ActiveProgrammingEnabled = 1
    }

    [System.Flags]
    public enum NetworkConfigurationActionBits : byte
    {
    }
}
