/*
 * Adds reference columns and foreign keys to the Event and ForGiven tables, and links Device to
 * Area, for versions 30 to 37. Each table goes through three steps in version order: create it (30
 * Event, 31 ForGiven), add nullable Int32 id columns (32, 34), then add foreign keys on those
 * columns (33, 35). That order is required, because a key needs both its column and the table it
 * references to exist. Rollback runs Down in reverse, removing keys before the columns they sit
 * on. Every added column is nullable, so existing rows hold null and the new keys do not check
 * them.
 */
using System;
using System.Data;
using Ixdalin.Utilities.DataUtilities;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(37)]
    public class CreateForeignKeysFromTableDevice : Migration
    {
        public override void Up()
        {
            // Device.AreaId and Area must already exist when version 37 runs. The key then rejects
            // any AreaId value that is not an existing Area.Id.
            Database.AddForeignKey("FK_Device_Area", "Device", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveForeignKey("Device", "FK_Device_Area");
        }
    }

    [Migration(36)]
    public class AlterTableDevice : Migration
    {
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }
    
    [Migration(35)]
    public class CreateForeignKeysFromTableEvents : Migration
    {
        public override void Up()
        {
            // Three different columns point at AreaCollection, and each may name its own
            // collection or the same one. A null in any of them leaves that key unchecked for the
            // row.
            Database.AddForeignKey("FK_Event_MapArea", "Event", "MapAreaId", "Area", "Id");
            Database.AddForeignKey("FK_Event_DisplayInAreaCollection", "Event", "DisplayInAreaCollectionId", "AreaCollection", "Id");
            Database.AddForeignKey("FK_Event_MapDevice", "Event", "MapDeviceId", "Device", "Id");
            Database.AddForeignKey("FK_Event_PlaySoundAreaCollection", "Event", "PlaySoundAreaCollectionId", "AreaCollection", "Id");
            Database.AddForeignKey("FK_Event_SendEmailAreaCollection", "Event", "SendEmailAreaCollectionId", "AreaCollection", "Id");
            Database.AddForeignKey("FK_Event_OutputFunction", "Event", "OutputFunctionId", "OutputFunction", "Id");
            Database.AddForeignKey("FK_Event_SmartkeyProfile", "Event", "SmartkeyProfileId", "SmartkeyProfile", "Id");
        }

        public override void Down()
        {
            // The keys have to go before version 34's Down drops their columns, because SQL Server
            // refuses to drop a column that a constraint still uses. Running rollback in reverse
            // version order ensures this.
            Database.RemoveForeignKey("Event", "FK_Event_MapArea");
            Database.RemoveForeignKey("Event", "FK_Event_DisplayInAreaCollection");
            Database.RemoveForeignKey("Event", "FK_Event_MapDevice");
            Database.RemoveForeignKey("Event", "FK_Event_PlaySoundAreaCollection");
            Database.RemoveForeignKey("Event", "FK_Event_SendEmailAreaCollection");
            Database.RemoveForeignKey("Event", "FK_Event_OutputFunction");
            Database.RemoveForeignKey("Event", "FK_Event_SmartkeyProfile");
        }
    }

    [Migration(34)]
    public class AlterTableEventAddForeignKeyColumns : Migration
    {
        public override void Up()
        {
            // Nullable, so the columns can be added even when Event already holds rows. Those rows
            // then carry null and pass the keys that version 35 adds.
            Database.AddColumn("Event", "MapAreaId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "DisplayInAreaCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "MapDeviceId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "PlaySoundAreaCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "SendEmailAreaCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "OutputFunctionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("Event", "SmartkeyProfileId", DbType.Int32, ColumnProperty.Null);
        }

        public override void Down()
        {
            // Dropping these columns discards the references stored in them. It works only after
            // 35's Down has removed the keys on them.
            Database.RemoveColumn("Event", "MapAreaId");
            Database.RemoveColumn("Event", "DisplayInAreaCollectionId");
            Database.RemoveColumn("Event", "MapDeviceId");
            Database.RemoveColumn("Event", "PlaySoundAreaCollectionId");
            Database.RemoveColumn("Event", "SendEmailAreaCollectionId");
            Database.RemoveColumn("Event", "OutputFunctionId");
            Database.RemoveColumn("Event", "SmartkeyProfileId");
        }
    }

    [Migration(33)]
    public class CreateForGivenTableForeignKeys : Migration
    {
        public override void Up()
        {
            // One key for each column added in version 32. OutputFunctionCollection comes from
            // version 17 and SmartkeyProfile from 15, while DayModel, AreaCollection and
            // DeviceCollection must exist when 33 runs.
            Database.AddForeignKey("FK_ForGiven_AreaCollection", "ForGiven", "AreaCollectionId", "AreaCollection", "Id");
            Database.AddForeignKey("FK_ForGiven_DayModel", "ForGiven", "DayModelId", "DayModel", "Id");
            Database.AddForeignKey("FK_ForGiven_DeviceCollection", "ForGiven", "DeviceCollectionId", "DeviceCollection", "Id");
            Database.AddForeignKey("FK_ForGiven_OutputFunctionCollection", "ForGiven", "OutputFunctionCollectionId", "OutputFunctionCollection", "Id");
            Database.AddForeignKey("FK_ForGiven_SmartkeyProfile", "ForGiven", "SmartkeyProfileId", "SmartkeyProfile", "Id");
        }

        public override void Down()
        {
            // Runs before version 32's Down removes the columns, for the same reason as the Event
            // keys: a column cannot be dropped while a key still uses it.
            Database.RemoveForeignKey("ForGiven", "FK_ForGiven_AreaCollection");
            Database.RemoveForeignKey("ForGiven", "FK_ForGiven_DayModel");
            Database.RemoveForeignKey("ForGiven", "FK_ForGiven_DeviceCollection");
            Database.RemoveForeignKey("ForGiven", "FK_ForGiven_OutputFunctionCollection");
            Database.RemoveForeignKey("ForGiven", "FK_ForGiven_SmartkeyProfile");
        }
    }

    [Migration(32)]
    public class AlterTableForGivenAddForeignKeyColumns : Migration
    {
        public override void Up()
        {
            // Nullable for the same reason as the Event columns: existing ForGiven rows get null,
            // which the keys of version 33 accept.
            Database.AddColumn("ForGiven", "AreaCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("ForGiven", "DayModelId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("ForGiven", "DeviceCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("ForGiven", "OutputFunctionCollectionId", DbType.Int32, ColumnProperty.Null);
            Database.AddColumn("ForGiven", "SmartkeyProfileId", DbType.Int32, ColumnProperty.Null);
        }

        public override void Down()
        {
            Database.RemoveColumn("ForGiven", "AreaCollectionId");
            Database.RemoveColumn("ForGiven", "DayModelId");
            Database.RemoveColumn("ForGiven", "DeviceCollectionId");
            Database.RemoveColumn("ForGiven", "OutputFunctionCollectionId");
            Database.RemoveColumn("ForGiven", "SmartkeyProfileId");
        }
    }

    [Migration(31)]
    public class CreateTableForGiven : Migration
    {
        public override void Up()
        {
            // ForGiven starts with only Id and GivenProperty. Its reference columns follow in
            // version 32 and their keys in 33.
            Database.AddTable("ForGiven",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("GivenProperty", DbType.Int16, ColumnProperty.NotNull)
            );
        }

        public override void Down()
        {
            Database.RemoveTable("ForGiven");
        }
    }

    [Migration(30)]
    public class CreateTableEvent : Migration
    {
        public override void Up()
        {
            // Every column except ActionInfo and SoundFile is NOT NULL, and only Guid has a
            // default, so an insert must supply all the others. The Boolean MapArea and MapDevice
            // columns are separate from the MapAreaId and MapDeviceId columns that version 34
            // adds.
            Database.AddTable("Event",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                // non-key values:
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("ActionTriggerMaskMap", DbType.Int32, ColumnProperty.NotNull),
                new Column("ReportFilter", DbType.Int32, ColumnProperty.NotNull),
                new Column("Priority", DbType.Int16, ColumnProperty.NotNull),
                new Column("AlarmDeviceFilter", DbType.Int16, ColumnProperty.NotNull),
                new Column("SendEmail", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DisplayOnMap", DbType.Boolean, ColumnProperty.NotNull),
                new Column("MapArea", DbType.Boolean, ColumnProperty.NotNull),
                new Column("MapDevice", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DisplayIn", DbType.Boolean, ColumnProperty.NotNull),
                new Column("PlaySound", DbType.Boolean, ColumnProperty.NotNull),
                new Column("SetOutput", DbType.Boolean, ColumnProperty.NotNull),
                new Column("SoundPriority", DbType.Int16, ColumnProperty.NotNull),
                new Column("ActionInfo", DbType.String, 500, ColumnProperty.Null),
                new Column("SoundEndActionApplied", DbType.Int16, ColumnProperty.NotNull),
                new Column("ReportIpNames", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DelayInMin", DbType.Int32, ColumnProperty.NotNull),
                new Column("InDeviceSetOutput", DbType.Boolean, ColumnProperty.NotNull),
                new Column("OnlyAtNight", DbType.Boolean, ColumnProperty.NotNull),
                new Column("OrGroupRelation", DbType.Boolean, ColumnProperty.NotNull),
                new Column("ClearAllTriggersEvent", DbType.Boolean, ColumnProperty.NotNull),
                new Column("EntryGroupId", DbType.Int16, ColumnProperty.NotNull),
                new Column("EntryFunction", DbType.Int16, ColumnProperty.NotNull),
                new Column("UseParentEntryAlarm", DbType.Boolean, ColumnProperty.NotNull),
                new Column("FinalGroupId", DbType.Int16, ColumnProperty.NotNull),
                new Column("FinalFunction", DbType.Int16, ColumnProperty.NotNull),
                new Column("ReFinalWhileInPortalGroup", DbType.Boolean, ColumnProperty.NotNull),
                new Column("SoundFile", DbType.String, 200, ColumnProperty.Null),
                new Column("TwoStageAlarm", DbType.Boolean, ColumnProperty.NotNull),
                new Column("ResetSmartkeyProfile", DbType.Int32, ColumnProperty.NotNull),
                new Column("SendRestoreEmail", DbType.Boolean, ColumnProperty.NotNull),
                new Column("AlarmDisplayPriority", DbType.Int16, ColumnProperty.NotNull),
                new Column("AreaPresentationGroup", DbType.Int16, ColumnProperty.NotNull)
            );
        }

        public override void Down()
        {
            // In a rollback this runs after 35 and 34 have removed Event's keys and added columns,
            // so only the table itself is left to drop.
            Database.RemoveTable("Event");
        }
    }
}
