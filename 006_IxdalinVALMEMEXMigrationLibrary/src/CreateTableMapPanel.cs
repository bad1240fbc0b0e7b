/*
 * Creates the MapPanel table as migration 1, the lowest version in the schema, and removes it on
 * rollback. Up first marks the run as building a new database, then creates the table, and finally
 * adds a unique constraint on Name. The table already holds LastManifestChecksum,
 * ReceivedSkedsPanelChecksum and ReceivedSkedsValmemexChecksum. Migrations 58 and 60 add those
 * columns only when ColumnExists is false, so they do nothing on a database built from here, while
 * older databases gain the columns through them. PanelPortNumber is also created here and is then
 * dropped by migration 59. InstallerModeTimeOut is not in this list; migration 65 adds it with a
 * default of 3.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{

    /// <summary>
    /// The panel entity.
    /// </summary>
    [Migration(1)]
    public class CreateTableMapPanel : Migration
    {
	    /// <summary>
	    /// Carries out the migration to add a new table to the database.
	    /// </summary>
	    public override void Up()
	    {
            // The flag is set before any table exists, each time this Up runs. The migrator runs
            // it only when the database has not yet reached version 1, and Down leaves the flag as
            // it is. In the table, Guid defaults to newId(), and CreatedDate and UpdatedDate
            // default to GetUtcDate(), so they hold the server's UTC time.
            // TeleserviceAuthorizedSeconds defaults to 30. The many other NotNull columns have no
            // default and must be given on every insert, for example the connection and PPP
            // timeout seconds, DatabaseRevision, ApplicationVersion and TimeZone.
            State.IsNewDatabase = true;
		    // -------------------------------------------------------------------------------------------------------
		    #region create the base table
		    Database.AddTable("MapPanel", 
			    new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity)
			    ,new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()")
			    ,new Column("Hash", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("Name", DbType.String, 4000, ColumnProperty.NotNull)
			    ,new Column("SerialNumber", DbType.String, 20, ColumnProperty.Null)
			    ,new Column("PanelRootDeviceId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("ControlPanelAreaId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("CreatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()")
			    ,new Column("UpdatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()")
			    ,new Column("ContractNumber", DbType.String, 20, ColumnProperty.Null)
			    ,new Column("FirstAddressLine", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("SecondAddressLine", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("ThirdAddressLine", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("City", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("State", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("PostalCode", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("Country", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("ContactName", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("ContactPhoneNumber", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("ContactEmailAddress", DbType.String, 60, ColumnProperty.Null)
			    ,new Column("Description", DbType.String, ColumnProperty.Null)
			    ,new Column("AccountNotes", DbType.String, ColumnProperty.Null)
			    ,new Column("EnableTracking", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("ChangeArmingAtExitDelay", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("UnvacatedPremises", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("ArmIfUnableToBypass", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("DeviceBypassCount", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("LocalProgramming", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("VALMEMEXPasscode", DbType.String, 200, ColumnProperty.Null)
			    ,new Column("RequireCallback", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("AuthConnection", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("TeleserviceAuthorizedSeconds", DbType.Int32, ColumnProperty.NotNull, 30)
			    ,new Column("AllowDialInConnection", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("VALMEMEXPhoneNumber", DbType.String, 50, ColumnProperty.Null)
			    ,new Column("ValmemexIpAddress", DbType.String, 500, ColumnProperty.Null)
			    ,new Column("BisIpAdress", DbType.String, 500, ColumnProperty.Null)
			    ,new Column("InstallerControlCenterId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("LastRetrievedHistoryEventId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("PanelIpAddress", DbType.String, 500, ColumnProperty.Null)
                ,new Column("PanelPortNumber", DbType.String, 50, ColumnProperty.Null)
			    ,new Column("LastConnectedTime", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("LastGetHistoryTime", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("LastGetUsersTime", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("LastDisconnectedTime", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("DefaultSettingsSet", DbType.Int16, ColumnProperty.Null)
			    ,new Column("AllowConnectionIfArmed", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("ConnectionTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("DatabaseTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("ConfigUpdateTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("FirmwareUpdateTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("HeartbeatTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PPPConnectionTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PPPDatabaseTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PPPConfigUpdateTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PPPFirmwareUpdateTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PPPHeartbeatTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PanelFirmwareVersion", DbType.String, 255, ColumnProperty.Null)
			    ,new Column("WaitToBypassTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("SendClosingReports", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("MaximumTimesADeviceMayBeBypassed", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("DatabaseRevision", DbType.String, 10, ColumnProperty.NotNull)
			    ,new Column("ApplicationVersion", DbType.String, 20, ColumnProperty.NotNull)
			    ,new Column("TimeZone", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("LockedByOperatorId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("LockedByMachine", DbType.String, 255, ColumnProperty.Null)
			    ,new Column("LockGuid", DbType.Guid, ColumnProperty.Null)
			    ,new Column("LockTimestamp", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("LastModifiedUsersTime", DbType.DateTime, ColumnProperty.Null)
			    ,new Column("UserPasscodeLength", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("UserIdVisibleDigits", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("HistoryLogCapacity", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("HistoryThresholdPercentage", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("UserDatabaseObjectsDirty", DbType.Boolean, ColumnProperty.NotNull)
			    ,new Column("PPPPanelIpAddress", DbType.String, 500, ColumnProperty.Null)
			    ,new Column("PPPModemType", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("PPPModemPhoneNumber", DbType.String, 50, ColumnProperty.Null)
			    ,new Column("PPPUseOnboardTTY", DbType.Boolean, ColumnProperty.NotNull)
			    ,new Column("PPPBaudRate", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("LastAreaNumber", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("BISPasscode", DbType.String, 200, ColumnProperty.Null)
			    ,new Column("BISProgramming", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("DuressPinOffset", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("LastManifestChecksum", DbType.String, 32, ColumnProperty.Null)
                ,new Column("ReceivedSkedsPanelChecksum", DbType.String, 32, ColumnProperty.Null)
                ,new Column("ReceivedSkedsValmemexChecksum", DbType.String, 32, ColumnProperty.Null)
                );
		    #endregion
            // The constraint can only be added once the table exists, so it follows AddTable. It
            // makes Name unique across all panels. For example, once a row named North exists,
            // inserting a second row named North fails at the database. Because Name is also
            // NotNull, every row must carry its own distinct value.
            Database.AddUniqueConstraint("UC_MapPanel$Name", "MapPanel", "Name");
	    }

	    /// <summary>
	    /// Rollback changes to the database.
	    /// </summary>
	    public override void Down()
	    {
		    // Dropping the table takes the unique constraint and every panel row with it. It also
		    // removes any columns that later migrations added, such as InstallerModeTimeOut from
		    // migration 65. The migrator rolls back in descending version order, so this runs
		    // after the Down of each higher-numbered migration, such as migration 2, which removes
		    // Area.
		    Database.RemoveTable("MapPanel");
	    }
    }
}
