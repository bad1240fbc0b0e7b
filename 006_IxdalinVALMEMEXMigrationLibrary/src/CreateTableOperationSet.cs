/*
 * Creates the OperationSet table as migration 12, the highest version among these migrations, and
 * drops it on rollback. Each row holds the identity columns shared with the other tables, followed
 * by 99 boolean permission flags. Every flag is non-null and defaults to false, so a row inserted
 * without naming a flag leaves that flag off. The flags are independent columns: the schema links
 * none of them, so any combination can be stored.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(12)]
  public class CreateTableOperationSet : Migration
  {
    /// <summary>
    /// Up makes a single AddTable call, so every column is created at once. A database that already
    /// records version 12 will not run this Up again. To add a flag later, write a new migration
    /// with a higher number rather than editing this list.
    /// </summary>
    public override void Up()
    {
      // Id is an identity primary key, so the database assigns it and inserts leave it out.
      this.Database.AddTable("OperationSet", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                             new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                             new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                             new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                                             new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                                             new Column("MayAddNDInstallerUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAddEndUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAddBlocklockUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAddAccessOnlyUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDeleteNDInstallerUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDeleteEndUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDeleteBlocklockUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDeleteAccessOnlyUsers", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeVALMEMEXUserPasscode", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeBISUserPasscode", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeNDInstallerPasscode", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeEndUserPasscode", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeAccessOnlyUserPasscode", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeManufactureUserState", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeBISUserState", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayResetUserAreaCounts", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmAllInstant", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmAllDelay", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmPartialInstant", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmPartialDelay", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmCustomInstant", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmCustomDelay", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayArmWithActiveTamper", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDisarmArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayDisarmOnlyFromAlarm", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySwitchInternalProgramOnOff", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBypassDetectorsInArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBypassDZ", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBypassDetector", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnbypassDetectorsInArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnbypassDetectorsInDZ", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnbypassDetector", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySilenceBuzzer", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySilenceNonFire", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySilenceFire", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckNonInternalNonFireAlarm", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckInternalAlarm", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckFireAlarm", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckNonFireTrouble", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckFireTrouble", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckNonFireTamper", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAckFireTamper", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayResetNonFire", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayResetFire", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewPanelVersion", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewPanelHistory", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayPrintPanelHistory", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewAlarmMemory", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewAlarmCount", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewPanelStatus", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewAreaStatus", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewDZStatus", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewDeviceStatus", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayEditInternalProgram", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewInternalProgram", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayEditCustomArmArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayViewCustomArmArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBlockArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBlockDZ", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayBlockDevice", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnblockArea", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnblockDZ", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnblockDevice", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTurnWatchOnOff", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTurnMonitorOnOff", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayExtendAutoOn", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayExtendAutoClose", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeSchedule", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayCallForward", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAuthorizeNDInstaller", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUpdateFirmware", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySetWatchTone", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySetWatchPoints", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayWalkTestControlledPoints", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayWalkTest24HrPoints", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayWalkTestDuressPoints", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayWalkTestAutomaticPoints", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayWalkTestFireAndWaterflow", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTestMotionDetectors", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTestBell", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayChangeOutputState", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTestOutput", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTestBattery", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySendTestReport", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySendStatusReport", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySetDateTime", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTestKeypadDisplay", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAdjustKeypadVolumeBacklight", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayEnableVALMEMEX", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayCallVALMEMEX", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAuthorizeManufactureUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAuthorizeBISUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayAuthorizeVALMEMEXUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayTemporarilyUnlock", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayUnlockDoor", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MaySecureDoor", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayLockDoor", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayLocateUser", DbType.Boolean, ColumnProperty.NotNull, false),
                                             new Column("MayClearAntiPassback", DbType.Boolean, ColumnProperty.NotNull, false));
    }

    /// <summary>
    /// Down drops the whole table along with every stored operation set, so rolling back below
    /// version 12 loses that data. When a rollback spans several versions, the runner reverts them
    /// highest first.
    /// </summary>
    public override void Down()
    {
      this.Database.RemoveTable("OperationSet");
    }
  }
}
