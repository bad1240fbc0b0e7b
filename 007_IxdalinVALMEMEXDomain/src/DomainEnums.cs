using System;
using System.Resources;

namespace Ixdalin.VALMEMEX.Domain
{
    #region Panel Enums

    public enum CommunicationProtocolFormatTypes
    {
        TCP_IP = 0,
        UDP_IP = 1,
    }


    #endregion Panel Enums
    /// <summary>
    /// The values are spaced apart, such as 10 and 99, probably so that visibility can be compared
    /// as ordered levels where a higher level reveals more. New levels should keep that order.
    /// </summary>
    public enum BrowsableLevelTypes
	{
		Normal = 0,
		Troubleshoot = 1,
		Engineering = 10,
		Development = 99,

		// Names that lines written for other versions compare against; no value of this version has them.
		IntegratorServiceMsg = -1
	}

	public enum AgencyStandardTypes
	{
		VDS2465s2 = 0,
		ENGrade3 = 1,
		AFNOR = 2, /*Added for AFNOR Compliance*/
		INCERT = 3,
        /// <summary>
        /// The numbers are stored values, so new standards must be added at the end without
        /// renumbering.
        /// </summary>
        VDSSecureIP = 4,

		// Names that lines written for other versions compare against; no value of this version has them.
		None = -1,
		ENGrade2b = -2,
		VDS = -3,
		ANSI = -4,
		Regular = -5
	}

	#region Back end connection
	public enum ConnectToReceiverTypes
	{
		ConnectViaIP = 0,
		ConnectViaHost = 1
	}
	#endregion


	public enum AreaParentTypes
	{
		None = 0,
		Master = 1,
		Shared = 2,
		Bank = 3,
		PassThruDoor = 4,

		// Names that lines written for other versions compare against; no value of this version has them.
		Master_None = -1
	}

	// For support of unified binding (LEDs as well as Button behavior item) for indications 
	[Flags]
	public enum BinaryStateMaskBits
	{
		None = 0,
		WalkTest = 0x2,
		ExternalArmed = 0x4,
		InternalArmed = 0x8,
		Blink = 0x10,
		ExternalAlarm = 0x20,
		/// <summary>
		/// Values marked as internal behavior describe internal state rather than a visible
		/// indication.
		/// </summary>
		Active = 0x40,//Internal Behavior
		AlternativeSensitivity = 0x80,
		Bypassed = 0x100,
		Maintenance = 0x200, 
		InternalAlarm = 0x400,
        ReadyToArmConsiderOnly = 0x800,//Internal Behavior
        ReadyToArmDoNotConsider = 0x1000, //Internal Behavior
        ResetOnAckAlarm = 0x2000,
	}

	public enum ActionCommandTypes
	{
		AllArmInstant = 0,
		AllArmDelay = 1,
		DisarmAll = 2,
		OutputOn = 3,
		OutputOff = 4,
		InternalProgramOn = 5,
		InternalProgramOff = 6
	}

	public enum AreaToCpaArmingRelationshipTypes
	{
		None = 0,
		Manual = 1,
		HardForce = 2,
		SoftForce = 3
	}

	public enum AreaToCpaDisarmingRelationshipTypes
	{
		None = 0,
		Manual = 1,
		HardForce = 2,
		SoftForce = 3
	}

	public enum AutoArmingTypes
	{
		AutoAnd = 0,
		AutoOr = 1
	}

	public enum CodedArmingDeviceSignalLevelTypes
	{
		High = 0,
		Low = 1,
		No = 2,

		// Names that lines written for other versions compare against; no value of this version has them.
		On = -1
	}

   
	/// <summary>
	/// The numeric values are written to the panel program project file, so they must not change.
	/// </summary>
	public enum ArmingDisarmingRelationshipTypes
	{
        // This is kind of a bad name looking at VALMEMEX logic. However, for backwards compatibility , 
        // we'll keep this as such since the panel program project file uses these values (NOT TEXT MARKUP) 
        // to configure arming & disarming relationships.
		Normal = 0,
		Shared = 1
	}

	#region Logging Enums
	public enum ActivityCategoryGroupTypes
	{
		AccountEvents = 0,
		DiagnosticEvents = 1,
		OperatorEvents = 2,
		SystemEvents = 3,
		// Make new log category type for History so that when either history or mandatory history is obtained, a corresponding log activity type will be logged.
		HistoryEvents = 4,
        // Added new log category type for report
        ReportEvents = 5,
        //Added new Activity category group type for ImportExportEvents
        ImportExportEvents = 6,
        // Added new Activity category group type for unattended user operation events
        UnattendedEvents = 7,

		/// <summary>
		/// This is used for deleted activities log category
		/// </summary>
		Unknown = 8,
	}

	public enum ActivityCategoryTypes
	{
		/// <summary>
		/// The values are grouped in hundreds by kind, panel at 100, history at 200, import and
		/// export at 300, and so on. New types should fall inside their group's range.
		/// </summary>
		Unknown						= 0,
		// Panel Activity Types
		PanelCreated				= 100,
		PanelOpened					= 101,
		PanelSaved					= 102,
		PanelRenamed				= 103,
		PanelDeleted				= 104,
		ConnectedToPanel			= 105,
		DisconnectedFromPanel		= 106,
		PanelSend					= 107,
        PanelFirmwareUpdateCompleted= 108,
        PanelFirmwareUpdateFailed   = 109,
	
		// History Activity Types - add & update enum in ActivityCategoryOptions.cs also!
		GetHistoryStarted			= 200,
		GetHistoryCompleted			= 201,
		GetHistoryFailed			= 202,
        // Added new Activity category type for Delete history
        HistoryDeleted = 203,

        // New Activity types for MandatoryHistory
        GetMandatoryHistoryStarted = 204,
        GetMandatoryHistoryCompleted = 205,
        GetMandatoryHistoryFailed = 206,
        MandatoryHistoryDeleted = 207,
        // added to incorporate the changes for back end connection
        GetIPCEventsHistoryStarted = 208,
        GetIPCEventsHistoryCompleted = 209,
        GetIPCEventsHistoryFailed = 210,
        IPCEventsHistoryDeleted = 211,

		// Import \ Export Types
		PanelImported				= 300,
		PanelExported				= 301,
		/// <summary>
		/// ZeroExitDelay sits inside the import and export range even though its name does not
		/// suggest it.
		/// </summary>
		ZeroExitDelay				= 302,
		
		// Operator Types
		Login						= 400,
		Logout						= 401,
		InvalidLogin				= 402,

		// System Activity Types
		ApplicationStart			= 500,
		ApplicationEnd				= 501,
		DatabaseMigrationOccured	= 502,
		/// <summary>
		/// PanelTimeSet at 600 stands alone outside the 500 system range.
		/// </summary>
		PanelTimeSet				= 600,

		// received log category type for unattended user log reporting
		UnattendedCommunicationInitiated = 700,
        UnattendedCommFailure   = 701,
        UnattendedOperationStarted = 702
	}

	public enum ActivitySeverityTypes
	{
		Critical,
		Warning,
		Info
	}
	#endregion Logging Enums

	// Added below enum for LCD to Speaker behavior items supervision.
	public enum AllowedDisallowedTypes
	{
		Disallowed = 0,
		Allowed = 1
	}

	public enum AndOrTypes
	{
		OR = 0,
		AND = 1
	}

	public enum BaudRateTypes
	{
		/// <summary>
		/// The values start at 1, not 0, so default(BaudRateTypes) is not a named rate.
		/// </summary>
		TwelveHundred = 1,
		TwentyFourHundred = 2,
		FortyEightHundred = 3,
		NinetySixHundred = 4,
		NineteenTwo = 5,
		ThirtyEightFour = 6,
		FiftySevenSix = 7,
		ElevenFiftyTwo = 8
	}

    // TTP - 251690 CAN DDIF speed is new feature started with firmware 1.60.
    // Enum is defined to get CAN DDIF port speed from panel.
    public enum CanDDIFPortSpeedTypes
    {
        /// <summary>
        /// The values start at 3 because they are the speed codes read from the panel, not a
        /// zero-based index.
        /// </summary>
        FiftyK = 3,
        EightyK = 4,
        OneHundredTwentyFiveK = 5,
    }

    //Added the new Green Red Yellow LED(ATG420) for Indications.
    //This enum stores the LED State
    public enum ATG420LEDTypes
    {
        red = 0,
        green = 1,
        yellow = 2,
    }
}
