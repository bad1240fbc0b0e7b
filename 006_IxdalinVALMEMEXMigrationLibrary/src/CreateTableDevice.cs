/*
 * Creates, as schema version 6, the SQL Server table that holds devices of different kinds in one
 * wide table, with a string discriminator column telling the kinds apart. Migrating down removes
 * the table again. Up first builds the table through the migration framework's column model, then
 * runs raw T-SQL to add a unique index led by the discriminator. Down drops the table, and the
 * index goes with it. Columns pointing at panels, ports, areas, containers and output function
 * collections are plain Int32 values, and this migration declares no foreign key constraints on
 * them.
 */
namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    using Migrator.Framework;
    using System.Data;

    /// <summary>
    /// The framework applies migrations in ascending version order. Going up, this one runs after
    /// versions 3, 4 and 5 (the container, output function and port tables). Going down, it is
    /// undone before them. The number must stay unique among the library's migrations.
    /// </summary>
    [Migration(6)]
    public class CreateTableDevice : Migration
    {
        /// <summary>
        /// The two steps run in sequence, and the second depends on the first. The index SQL names
        /// dbo.Device and the DeviceDiscriminator and Id columns as plain text, so it fails if the
        /// table was not created. Renaming the table or either column in AddTable means editing
        /// that statement too, because nothing checks it against the column list.
        /// </summary>
        public override void Up()
        {
            // Id is an identity primary key, so the database assigns it. Guid defaults to the SQL
            // Server expression newId(), so an insert that omits it gets a fresh server-generated
            // value. DeviceDiscriminator, Hash, Name, DeviceType, PanelId, IsConnectedToPanel,
            // DeviceIdentifier and ContainedDeviceType are NOT NULL with no default, so every
            // insert must supply them. Columns marked Null with default 0, such as PortOrder and
            // the condition columns, accept NULL but get 0 when omitted. NOT NULL columns
            // defaulting to 0 or false, such as ActivationDelay and PrintLanguage, never hold
            // NULL. Lengths cap text, e.g. the discriminator at 20 characters.
            this.Database.AddTable("Device",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("DeviceDiscriminator", DbType.String, 20, ColumnProperty.NotNull),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 100, ColumnProperty.NotNull),
                new Column("DeviceType", DbType.Int16, ColumnProperty.NotNull),
                new Column("PanelId", DbType.Int32, ColumnProperty.NotNull),
                new Column("SerialNumber", DbType.String, 20, ColumnProperty.Null),
                new Column("PortId", DbType.Int32, ColumnProperty.Null),
                new Column("PortOrder", DbType.Int32, ColumnProperty.Null, 0),
                new Column("SIID", DbType.String, 200, ColumnProperty.Null),
                new Column("AreaId", DbType.Int32, ColumnProperty.Null),
                new Column("IsConnectedToPanel", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DeviceIdentifier", DbType.String, 50, ColumnProperty.NotNull),
                new Column("ContainedDeviceType", DbType.Int16, ColumnProperty.NotNull),
                new Column("SIType", DbType.String, 50, ColumnProperty.Null),
                new Column("DeviceContainerId", DbType.Int32, ColumnProperty.Null),
                new Column("TypeSubType", DbType.Int16),
                new Column("BuzzerActivity", DbType.Int16),
                new Column("PortSpeed", DbType.Int16),
                new Column("DeviceFile", DbType.String, 50),
                new Column("PortInterface", DbType.String, 50),
                new Column("Sensitivity", DbType.Int16),
                new Column("AntimaskSensitivity", DbType.Int16),
                new Column("AntimaskLatched", DbType.Int16),
                new Column("DisarmedAlarmIndicator", DbType.Int16),
                new Column("TemperatureSupervision", DbType.Int16),
                new Column("InstallationPlace", DbType.Int16),
                new Column("RemoteSensitivity", DbType.Int16),
                new Column("UpIntegration", DbType.Int16),
                new Column("DownIntegration", DbType.Int16),
                new Column("ReactionTimeSeconds", DbType.Int16),
                new Column("BusMode", DbType.Int16),
                new Column("Topology", DbType.Int16),
                new Column("CreepingDetectionShortAndOpen", DbType.Int16),
                new Column("IntrusionFunctionality", DbType.Int16),
                new Column("ActivationSeconds", DbType.Int16, ColumnProperty.Null, 0),
                new Column("WalktestCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("MaintenanceCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("ResetCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("SelftestCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("InternalArmedCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("ExternalArmedCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("InternalAlarmCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("ExternalAlarmCondition", DbType.Int16, ColumnProperty.Null, 0),
                new Column("IntegrationType", DbType.Int16),
                new Column("LeadTime", DbType.Int16),
                new Column("AttackCounter", DbType.Int16),
                new Column("UseBlocklockBoltContact", DbType.Boolean),
                new Column("OnboardPoint1", DbType.Int16),
                new Column("OnboardPoint2", DbType.Int16),
                new Column("OnboardPoint3", DbType.Int16),
                new Column("OnboardPoint4", DbType.Int16),
                new Column("OnboardPoint5", DbType.Int16),
                new Column("OnboardPoint6", DbType.Int16),
                new Column("OnboardPoint7", DbType.Int16),
                new Column("OnboardPoint8", DbType.Int16),
                new Column("DefaultActivation", DbType.Int16),
                new Column("OffTimerPeriod", DbType.Int16),
                new Column("SilentAlarmRule", DbType.Int16),
                new Column("OutputFunctionCollectionId", DbType.Int32),
                new Column("ActivationDelay", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("DetectOutputTrigger", DbType.Boolean, ColumnProperty.NotNull, false),
                new Column("RestPosition", DbType.Int16),
                new Column("PointEntryDelay", DbType.Int16),
                new Column("PointExitDelay", DbType.Int16),
                new Column("InactivityHours", DbType.Int32),
                new Column("InternalProgram1", DbType.Int16),
                new Column("InternalProgram2", DbType.Int16),
                new Column("InternalProgram3", DbType.Int16),
                new Column("InternalProgram4", DbType.Int16),
                new Column("InternalProgram5", DbType.Int16),
                new Column("InternalProgram6", DbType.Int16),
                new Column("InternalProgram7", DbType.Int16),
                new Column("InternalProgram8", DbType.Int16),
                new Column("InternalProgram9", DbType.Int16),
                new Column("InternalProgram10", DbType.Int16),
                new Column("InternalProgram11", DbType.Int16),
                new Column("InternalProgram12", DbType.Int16),
                new Column("InternalProgram13", DbType.Int16),
                new Column("InternalProgram14", DbType.Int16),
                new Column("KeyswitchDelay", DbType.Int32),
                new Column("ResetVerify", DbType.Int16),
                new Column("Verify", DbType.Int16),
                new Column("WalkTestCategory", DbType.Int16),
                new Column("Watch", DbType.Int16),
                new Column("Bypassable", DbType.Boolean),
                new Column("PointType", DbType.Int16),
                new Column("TriggerFrequency", DbType.Int16),
                new Column("ACFailTime", DbType.Int32),
                new Column("UseSmartkeyBoltContact", DbType.Boolean),
                new Column("EvaluateVUToArm", DbType.Boolean),
                new Column("EvaluatePL1ToArm", DbType.Boolean),
                new Column("EvaluatePL2ToArm", DbType.Boolean),
                new Column("AlarmDisplayOnReader", DbType.Boolean),
                new Column("KeyRegistrationPoint", DbType.Int16),
                new Column("RequirePasscodeForArming", DbType.Boolean),
                new Column("RequirePasscodeForDisarming", DbType.Boolean),
                new Column("PasscodeLength", DbType.Int16),
                new Column("HardwareConfiguration", DbType.Int16),
                new Column("KeypadUsedOnlyForDooropener", DbType.Int16),
                new Column("MagneticSwitchMode", DbType.Int16),
                new Column("MicrowaveUltrasonicMode", DbType.Int16),
                new Column("PIRMode", DbType.Int16),
                new Column("AntimaskMode", DbType.Int16),
                new Column("CaldelioChipCurrent", DbType.Decimal, 4),
                new Column("IdleTimeoutSecs", DbType.Int32),
                new Column("MessageDelaySecs", DbType.Int32),
                new Column("SuccessDelaySecs", DbType.Int32),
                new Column("PublicKeypad", DbType.Int16),
                new Column("DefaultLanguage", DbType.Int16),
                new Column("SecondInstalledLanguage", DbType.Int16),
                new Column("ThirdInstalledLanguage", DbType.Int16),
                new Column("DisarmLocalAreaOnLogin", DbType.Boolean),
                new Column("DisarmAllInScopeOnLogin", DbType.Boolean),
                new Column("ManufacturerHoursAuthorized", DbType.Int32),
                new Column("LogicalModifierDuress", DbType.Int32),
                new Column("LogicalModifierUserTamper", DbType.Int32),
                new Column("DefaultPrinterId", DbType.Int32),
                new Column("ExitDelay", DbType.Int16),
                new Column("UserTamperEnabled", DbType.Boolean),
                new Column("UserTamperMaxAttempts", DbType.Int16),
                new Column("UserTamperLockoutMinutes", DbType.Int16),
                new Column("WalktestTimeoutMinutes", DbType.Int16),
                new Column("WalktestWarningMinutesBeforeEnd", DbType.Int16),
                new Column("AllowAccessOutsideScope", DbType.Boolean),
                new Column("PL1Mode", DbType.Int16, ColumnProperty.Null),
                new Column("PL2Mode", DbType.Int16, ColumnProperty.Null),
                new Column("PL3Mode", DbType.Int16, ColumnProperty.Null),
                new Column("PL4Mode", DbType.Int16, ColumnProperty.Null),
                new Column("PL5Mode", DbType.Int16, ColumnProperty.Null),
                new Column("PL6Mode", DbType.Int16, ColumnProperty.Null),
                new Column("ActivateFirstOutputOnFirstInputAlarm", DbType.Boolean),
                new Column("ActivateSecondOutputOnSecondInputAlarm", DbType.Boolean),
                new Column("ActivateThirdOutputOnThirdInputAlarm", DbType.Boolean),
                new Column("ActivateFourthOutputOnFourthInputAlarm", DbType.Boolean),
                new Column("BuzzerActivityOnAlarm", DbType.Boolean),
                new Column("ActivationDelayOnAlarm", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("ActivationTime", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("DoorOpenerWithPL2", DbType.Boolean, ColumnProperty.NotNull, false),
                new Column("DoorOpenerOnlyWithKeypad", DbType.Boolean, ColumnProperty.NotNull, false),
                new Column("UseReducedDoorOpenerPasscodeLength", DbType.Boolean, ColumnProperty.NotNull, false),
                new Column("PrintLanguage", DbType.Int16, ColumnProperty.NotNull, 0)
            );

            // Id is already unique, so no two rows can share the pair (DeviceDiscriminator, Id),
            // and this index rejects nothing the primary key would accept. What it adds is an
            // index ordered first by discriminator, which SQL Server can use for queries that pick
            // rows of one device kind. IGNORE_DUP_KEY = OFF makes a duplicate insert fail instead
            // of being skipped. The dbo schema and the [PRIMARY] filegroup tie the statement to
            // SQL Server.
            this.Database.ExecuteNonQuery(@"
CREATE UNIQUE NONCLUSTERED INDEX UI_Device$Discriminator ON dbo.Device
	(
	DeviceDiscriminator,
	Id
	) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ");
        }

        /// <summary>
        /// Reverses Up by dropping the whole table, so every stored device row is lost. Nothing is
        /// copied elsewhere first.
        /// </summary>
        public override void Down()
        {
            // In SQL Server, dropping a table drops its indexes with it, so the unique index
            // created in Up needs no separate removal step here.
            this.Database.RemoveTable("Device");
        }
    }
}
