/*
 * Migration 70 creates four tables: EventGroups, Events, LSPointType and LogicalStateTrigger. Each
 * has an identity Id, a Guid defaulting to newId() and a Hash, and they are linked by foreign keys
 * to MapPanel and to each other. It also gives Device a nullable LSPointTypesId column tied to
 * LSPointType, and a Latchable flag that is switched on for existing rows. Up creates all tables
 * before adding any key, because each key needs both of its ends to exist. Down removes the keys
 * before the columns and tables they join.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(70)]
  public class CreateTabelsLineStatus:Migration
  {
    public override void Up()
    {

      #region Create EventGroups table

      // The Guid default is passed as the SQL expression newId(), so the server fills in a fresh
      // GUID for each inserted row. PanelId ties each group to a panel through
      // FK_EventGroups_MapPanel below.
      Database.AddTable("EventGroups", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("PanelId", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("GroupType", DbType.Int32, ColumnProperty.NotNull));

      #endregion Create EventGroups table

      #region Create Events table

      // The boolean flags are NOT NULL with no default, so every insert must supply them.
      // EventGroupId must name an existing EventGroups row once FK_Events_EventGroup is in place.
      Database.AddTable("Events", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("EventType", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("EventGroupId", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("Logging", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("Printing", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("Reporting", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("EnabledForAlarmCounting", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("InstallerModeReporting", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("DetectReportedTriggerActionOn", DbType.Int32, ColumnProperty.NotNull));

      #endregion Create Events table

      #region Create LSPointType table

      // Name is limited to 100 characters. The four Trigger columns are the only nullable ones
      // here, so a point type may leave them unset.
      Database.AddTable("LSPointType", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("Name", DbType.String,100, ColumnProperty.NotNull),
                                       new Column("LSBaseName", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("Custom", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("ByPass", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("Latch", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("ReadyToArm", DbType.Boolean, ColumnProperty.NotNull),
                                       new Column("PanelId", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("TriggerMonitorNotUserControl", DbType.Int32,ColumnProperty.Null),
                                       new Column("TriggerMonitorUserControl", DbType.Int32,ColumnProperty.Null),
                                       new Column("TriggerLDInactivity", DbType.Int32,ColumnProperty.Null),
                                       new Column("TriggerUnvacatedPremise", DbType.Int32,ColumnProperty.Null));

      #endregion Create LSPointType table

      #region Create LogicalStateTrigger

      // All columns apart from Id and Guid are required with no default. LSPointTypeId must match
      // an LSPointType row once its key is added below.
      Database.AddTable("LogicalStateTrigger", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("LogicalState", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ArmedResponse", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("DisarmedResponse", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("IParmedResponse", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("LSPointTypeId", DbType.Int32, ColumnProperty.NotNull));

      #endregion Create LogicalStateTrigger

      #region Add FKs

      // Keys are added only after all four tables exist, because each key names both the
      // referencing and the referenced table.
      Database.AddForeignKey("FK_EventGroups_MapPanel", "EventGroups", "PanelId", "MapPanel", "Id");

      Database.AddForeignKey("FK_Events_EventGroup", "Events", "EventGroupId", "EventGroups", "Id");

      Database.AddForeignKey("FK_LSPointType_MapPanel", "LSPointType", "PanelId", "MapPanel", "Id");

      Database.AddForeignKey("FK_LogicalStateTrigger_LSPointType", "LogicalStateTrigger", "LSPointTypeId", "LSPointType", "Id");
      
      // The column is checked for first so that Up still works when Device already has it. The key
      // below is added in either case.
      if (!this.Database.ColumnExists("Device", "LSPointTypesId"))
      {
        this.Database.AddColumn("Device", new Column("LSPointTypesId", DbType.Int32, ColumnProperty.Null));
      }

      // This key ties Device.LSPointTypesId to LSPointType.Id. Because the column is nullable, a
      // device may have no point type.
      Database.AddForeignKey("FK_MapPanel_LSPointTypes", "Device", "LSPointTypesId", "LSPointType", "Id");
      
      if (!this.Database.ColumnExists("Device", "Latchable"))
      {
        this.Database.AddColumn("Device", new Column("Latchable", DbType.Boolean, ColumnProperty.Null, 0));
        // New rows default to 0, but this update sets every row that already existed to 1. It runs
        // only when the column was just added, so values set later are not overwritten.
        this.Database.ExecuteNonQuery("update Device set Latchable = 1");
      }

      #endregion Add FKs
    }

    public override void Down()
    {
      // Keys are dropped first so that no constraint still refers to a column or table being
      // removed. These names must match the ones given in Up.
      Database.RemoveForeignKey("EventGroups", "FK_EventGroups_MapPanel");

      Database.RemoveForeignKey("Events", "FK_Events_EventGroup");

      Database.RemoveForeignKey("LSPointType", "FK_LSPointType_MapPanel");
      
      Database.RemoveForeignKey("LogicalStateTrigger", "FK_LogicalStateTrigger_LSPointType");
      
      Database.RemoveForeignKey("Device", "FK_MapPanel_LSPointTypes");
      
      // Each Device column is removed only if present, so Down tolerates a partly applied state.
      if (this.Database.ColumnExists("Device", "LSPointTypesId"))
      {
        this.Database.RemoveColumn("Device", "LSPointTypesId");
      }

      if (this.Database.ColumnExists("Device", "Latchable"))
      {
        this.Database.RemoveColumn("Device", "Latchable");
      }

      // Every key between these tables is already gone at this point, so the order of the four
      // drops does not matter.
      Database.RemoveTable("EventGroups");

      Database.RemoveTable("Events");

      Database.RemoveTable("LSPointType");

      Database.RemoveTable("LogicalStateTrigger");
    }
  }
}
