/*
 * Creates the tables for versions 13 to 29. These are stand-alone tables such as Holiday,
 * TimeModelDay, SmartkeyProfile and ActivityLog, the PanelEvent and PanelEventParameter pair, two
 * legacy-id side tables, and several junction tables that pair two ids under a composite primary
 * key. Each class adds its table in Up and drops it in Down. The migration runner applies classes
 * by the number in their Migration attribute, so their descending order in the file has no effect.
 * A foreign key here can only point at a table that exists by the time its version runs, such as
 * SmartkeyProfile from 15 or PanelEvent from 18. Dropping a table also drops the keys it owns, so
 * no Down removes a foreign key on its own.
 */
using System;
using System.Data;
using System.Linq;
using Ixdalin.Utilities.DataUtilities;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Both flags default to false at the database, so an insert that leaves them out stores a row
    /// with neither flag set. This migration adds no keys beyond the identity Id.
    /// </summary>
    [Migration(29)]
    public class CreateTableAccessProfileCollection : Migration
    {
        public override void Up()
        {
            Database.AddTable("AccessProfileCollection",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("IncludeChildAreas", DbType.Boolean, ColumnProperty.NotNull, false),
                new Column("IncludeSmartkeyProfiles", DbType.Boolean, ColumnProperty.NotNull, false));
        }

        public override void Down()
        {
            // Dropping the table discards every stored collection row, so rolling back below 29
            // loses that data.
            Database.RemoveTable("AccessProfileCollection");
        }
    }
    
    [Migration(28)]
    public class CreateTableSmartkeyProfileDevice : Migration
    {
        public override void Up()
        {
            // The Collection default is CollectionType.One2One cast to int, stored in a 16-bit
            // column. DeviceId is nullable and gets no foreign key here, so no constraint in this
            // migration checks its value.
            Database.AddTable("SmartkeyProfileDevice",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("SmartkeyProfileId", DbType.Int32, ColumnProperty.NotNull),
                new Column("Collection", DbType.Int16, ColumnProperty.NotNull, ((int)CollectionType.One2One)),
                new Column("DeviceId", DbType.Int32, ColumnProperty.Null));

            // Added after AddTable because the column must exist first. It also needs
            // SmartkeyProfile, created by version 15, which is already applied when 28 runs.
            Database.AddForeignKey("FK_SmartkeyProfileDevice_SmartkeyProfile", "SmartkeyProfileDevice", "SmartkeyProfileId", "SmartkeyProfile", "Id");
        }

        public override void Down()
        {
            // Dropping the table removes FK_SmartkeyProfileDevice_SmartkeyProfile with it, so no
            // separate RemoveForeignKey call is needed.
            Database.RemoveTable("SmartkeyProfileDevice");
        }
    }

    [Migration(27)]
    public class CreateTableAreaTimeModel2AccessProfile : Migration
    {
        public override void Up()
        {
            Database.AddTable("AreaTimeModel2AccessProfile",
                new Column("AreaTimeModelId", DbType.Int32, ColumnProperty.NotNull),
                new Column("AccessProfileId", DbType.Int32, ColumnProperty.NotNull));

            // The composite key lets each (AreaTimeModelId, AccessProfileId) pair appear once. For
            // example, inserting (3, 7) a second time fails.
            Database.AddPrimaryKey("PK_AreaTimeModel2AccessProfile", "AreaTimeModel2AccessProfile", "AreaTimeModelId", "AccessProfileId");
            // AreaTimeModel and AccessProfile must already exist when version 27 runs, or
            // AddForeignKey fails.
            Database.AddForeignKey("FK_AreaTimeModel2AccessProfile_AreaTimeModel", "AreaTimeModel2AccessProfile", "AreaTimeModelId", "AreaTimeModel", "Id");
            Database.AddForeignKey("FK_AreaTimeModel2AccessProfile_AccessProfile", "AreaTimeModel2AccessProfile", "AccessProfileId", "AccessProfile", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("AreaTimeModel2AccessProfile");
        }
    }
    
    [Migration(26)]
    public class CreateTableSmartkeyProfile2Area : Migration
    {
        public override void Up()
        {
            // create junction table from SmartkeyProfile => Area(s)
            Database.AddTable("SmartkeyProfile2Area",
                new Column("SmartkeyProfileId", DbType.Int32, ColumnProperty.NotNull),
                new Column("AreaId", DbType.Int32, ColumnProperty.NotNull));

            // Same pair key as the other junction tables: at most one row for each SmartkeyProfile
            // and Area combination.
            Database.AddPrimaryKey("PK_SmartkeyProfile2Area", "SmartkeyProfile2Area", "SmartkeyProfileId", "AreaId");
            // References SmartkeyProfile.Id, which version 15 creates before this migration runs.
            Database.AddForeignKey("FK_SmartkeyProfile2Area_Device", "SmartkeyProfile2Area", "SmartkeyProfileId", "SmartkeyProfile", "Id");
            Database.AddForeignKey("FK_SmartkeyProfile2Area_Area", "SmartkeyProfile2Area", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("SmartkeyProfile2Area");
        }
    }

    [Migration(25)]
    public class CreateTableOutputFunction2Area : Migration
    {
        public override void Up()
        {
            // junction table: OutputFunction => Area(s)
            Database.AddTable("OutputFunction2Area",
                new Column("OutputFunctionId", DbType.Int32, ColumnProperty.NotNull),
                new Column("AreaId", DbType.Int32, ColumnProperty.NotNull));

            // At most one row for each OutputFunction and Area pair. Dropping the table in Down
            // removes this key and both foreign keys.
            Database.AddPrimaryKey("PK_OutputFunction2Area", "OutputFunction2Area", "OutputFunctionId", "AreaId");
            // OutputFunction must exist when version 25 runs for this key to be created.
            Database.AddForeignKey("FK_OutputFunction2Area_Device", "OutputFunction2Area", "OutputFunctionId", "OutputFunction", "Id");
            Database.AddForeignKey("FK_OutputFunction2Area_Area", "OutputFunction2Area", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("OutputFunction2Area");
        }
    }

    [Migration(24)]
    public class CreateTableControlCenter2Output : Migration
    {
        public override void Up()
        {
            Database.AddTable("ControlCenter2Output",
                new Column("ControlCenterDeviceId", DbType.Int32, ColumnProperty.NotNull),
                new Column("OutputDeviceId", DbType.Int32, ColumnProperty.NotNull));

            // Both ids reference Device.Id, so a control center and an output are both Device
            // rows. The pair key stops the same link from being stored twice.
            Database.AddPrimaryKey("PK_ControlCenter2Output", "ControlCenter2Output", "ControlCenterDeviceId", "OutputDeviceId");
            Database.AddForeignKey("FK_ControlCenter2Output_ControlCenter", "ControlCenter2Output", "ControlCenterDeviceId", "Device", "Id");
            Database.AddForeignKey("FK_ControlCenter2Output_Output", "ControlCenter2Output", "OutputDeviceId", "Device", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("ControlCenter2Output");
        }
    }
    
    [Migration(23)]
    public class CreateTableControlCenter2Area : Migration
    {
        public override void Up()
        {
            Database.AddTable("ControlCenter2Area",
                new Column("DeviceId", DbType.Int32, ColumnProperty.NotNull),
                new Column("AreaId", DbType.Int32, ColumnProperty.NotNull));

            // Links a Device row to an Area row. The pair key allows many areas per device and
            // many devices per area, but no duplicate pair.
            Database.AddPrimaryKey("PK_ControlCenter2Area", "ControlCenter2Area", "DeviceId", "AreaId");
            Database.AddForeignKey("FK_ControlCenter2Area_Device", "ControlCenter2Area", "DeviceId", "Device", "Id");
            Database.AddForeignKey("FK_ControlCenter2Area_Area", "ControlCenter2Area", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("ControlCenter2Area");
        }
    }

    [Migration(22)]
    public class CreateTableAreaTimeModel2Area : Migration
    {
        public override void Up()
        {
            Database.AddTable("AreaTimeModel2Area",
                new Column("AreaTimeModelId", DbType.Int32, ColumnProperty.NotNull),
                new Column("AreaId", DbType.Int32, ColumnProperty.NotNull));

            // At most one row for each AreaTimeModel and Area pair. Both referenced tables must
            // exist when version 22 runs.
            Database.AddPrimaryKey("PK_AreaTimeModel2Area", "AreaTimeModel2Area", "AreaTimeModelId", "AreaId");
            Database.AddForeignKey("FK_AreaTimeModel2Area_AreaTimeModel", "AreaTimeModel2Area", "AreaTimeModelId", "AreaTimeModel", "Id");
            Database.AddForeignKey("FK_AreaTimeModel2Area_Area", "AreaTimeModel2Area", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("AreaTimeModel2Area");
        }
    }

    [Migration(21)]
    public class CreateTableDeviceLegacyId : Migration
    {
        public override void Up()
        {
            // DeviceId is a primary key without identity, so each insert supplies its value.
            // Through the key below it must be an existing Device.Id, which gives each device at
            // most one legacy id. Value is required and holds up to 300 characters.
            Database.AddTable("DeviceLegacyId",
                new Column("DeviceId", DbType.Int32, ColumnProperty.PrimaryKey),
                new Column("Value", DbType.String, 300, ColumnProperty.NotNull));

            Database.AddForeignKey("FK_DeviceLegacyId_Device", "DeviceLegacyId", "DeviceId", "Device", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("DeviceLegacyId");
        }
    }

    [Migration(20)]
    public class CreateTableAreaLegacyId : Migration
    {
        public override void Up()
        {
            // Same shape as DeviceLegacyId but keyed by Area: each Area.Id can have at most one
            // required legacy value of up to 300 characters.
            Database.AddTable("AreaLegacyId",
                new Column("AreaId", DbType.Int32, ColumnProperty.PrimaryKey),
                new Column("Value", DbType.String, 300, ColumnProperty.NotNull));

            Database.AddForeignKey("FK_AreaLegacyId_Area", "AreaLegacyId", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("AreaLegacyId");
        }
    }
    
    [Migration(19)]
    public class CreateTablePanelEventParameter : Migration
    {
        public override void Up()
        {
            // Every parameter row must name its PanelEvent, a ParameterNumber and a Name. Only
            // Value may be null.
            Database.AddTable("PanelEventParameter",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("PanelEventId", DbType.Int32, ColumnProperty.NotNull),
                new Column("ParameterNumber", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
                new Column("Value", DbType.String, 50, ColumnProperty.Null));

            // This works because PanelEvent is created by version 18, which runs first. On
            // rollback, 19's Down drops this table before 18's Down removes PanelEvent, so
            // PanelEvent is no longer referenced when it goes.
            Database.AddForeignKey("FK_PanelEventParameter_PanelEvent", "PanelEventParameter", "PanelEventId", "PanelEvent", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("PanelEventParameter");
        }
    }

    [Migration(18)]
    public class CreateTablePanelEvent : Migration
    {
        public override void Up()
        {
            // PanelId, PanelSerialNumber (up to 20 characters) and EventId are required but get no
            // foreign key here. The remaining event details are optional: a time and text of up to
            // 50 characters each.
            Database.AddTable("PanelEvent", 
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("PanelId", DbType.Int32, ColumnProperty.NotNull),
                new Column("PanelSerialNumber", DbType.String, 20, ColumnProperty.NotNull),
                new Column("EventId", DbType.Int32, ColumnProperty.NotNull),
                new Column("EventName", DbType.String, 50, ColumnProperty.Null),
                new Column("EventTime", DbType.DateTime, ColumnProperty.Null),
                new Column("SourceSiid", DbType.String, 50, ColumnProperty.Null),
                new Column("TriggerName", DbType.String, 50, ColumnProperty.Null),
                new Column("TriggerAction", DbType.String, 50, ColumnProperty.Null),
                new Column("TriggerModifier", DbType.String, 50, ColumnProperty.Null),
                new Column("TriggerResponse", DbType.String, 50, ColumnProperty.Null),
                new Column("TriggerResponseModifier", DbType.String, 50, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("PanelEvent");
        }
    }

    [Migration(17)]
    public class CreateTableOutputFunctionCollection : Migration
    {
        public override void Up()
        {
            // IncludeBellTest is NOT NULL with no default, so every insert must set it, while
            // LogicLevelDefinition falls back to 0. OutputDeviceId is nullable and gets no foreign
            // key in this migration.
            Database.AddTable("OutputFunctionCollection",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("IncludeBellTest", DbType.Boolean, ColumnProperty.NotNull),
                new Column("LogicLevelDefinition", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("OutputDeviceId", DbType.Int32, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("OutputFunctionCollection");
        }
    }

    /// <summary>
    /// Apart from LogDate, the required columns CategoryGroup, Severity, ActivityCategory and
    /// PanelType have no default and must be set on each insert. Panel and message text may be
    /// null, and MessageParameters holds up to 10000 characters.
    /// </summary>
    [Migration(16)]
    public class CreateTableActivityLog : Migration
    {
        public override void Up()
        {
            // LogDate is filled by the SQL Server GetUtcDate() default; the provider creates a Date
            // column as datetime, so it keeps the UTC day and time of day.
            Database.AddTable("ActivityLog",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("LogDate", DbType.Date, ColumnProperty.NotNull, "GetUtcDate()"),
                new Column("CategoryGroup", DbType.Int16, ColumnProperty.NotNull),
                new Column("Severity", DbType.Int16, ColumnProperty.NotNull),
                new Column("ActivityCategory", DbType.Int16, ColumnProperty.NotNull),
                new Column("PanelName", DbType.String, 50, ColumnProperty.Null),
                new Column("PanelType", DbType.Int16, ColumnProperty.NotNull),
                new Column("PanelSerialNumber", DbType.String, 50, ColumnProperty.Null),
                new Column("ValmemexUserData", DbType.String, 50, ColumnProperty.Null),
                new Column("MessageKey", DbType.String, 1000, ColumnProperty.Null),
                new Column("MessageParameters", DbType.String, 10000, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("ActivityLog");
        }
    }

    [Migration(15)]
    public class CreateTableSmartkeyProfile : Migration
    {
        public override void Up()
        {
            // Guid defaults to SQL Server's newId(), which gives each inserted row a new
            // uniqueidentifier unless one is supplied. Hash, Name, BelongsToId and both authority
            // columns have no default and must be set. LimitedByTimeModelId is nullable and gets
            // no foreign key here.
            Database.AddTable("SmartkeyProfile",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                new Column("ArmAuthority", DbType.Int16, ColumnProperty.NotNull),
                new Column("DisarmAuthority", DbType.Int16, ColumnProperty.NotNull),
                new Column("LimitedByTimeModelId", DbType.Int32, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("SmartkeyProfile");
        }
    }

    [Migration(14)]
    public class CreateTableTimeModelDay : Migration
    {
        public override void Up()
        {
            // Apart from Id, Guid and Hash, every column is nullable. No foreign keys are added,
            // so this migration does not check TimeModelId or DayModelId against other tables.
            Database.AddTable("TimeModelDay",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("DayIndex", DbType.Int16, ColumnProperty.Null),
                new Column("Priority", DbType.Int16, ColumnProperty.Null),
                new Column("TimeModelId", DbType.Int32, ColumnProperty.Null),
                new Column("DayModelId", DbType.Int32, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("TimeModelDay");
        }
    }

    [Migration(13)]
    public class CreateTableHoliday : Migration
    {
        public override void Up()
        {
            // Among the required columns only Hash lacks a default, since Guid comes from newId().
            // All other columns, including the ValidFrom and ValidThru range, may be null.
            Database.AddTable("Holiday",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 64, ColumnProperty.Null),
                new Column("Priority", DbType.Int16, ColumnProperty.Null),
                new Column("BelongsToId", DbType.Int32, ColumnProperty.Null),
                new Column("DayModelId", DbType.Int32, ColumnProperty.Null),
                new Column("Frequency", DbType.Int16, ColumnProperty.Null),
                new Column("EarliestDate", DbType.DateTime, ColumnProperty.Null),
                new Column("OccursOnWeekday", DbType.Int16, ColumnProperty.Null),
                new Column("ValidFrom", DbType.DateTime, ColumnProperty.Null),
                new Column("ValidThru", DbType.DateTime, ColumnProperty.Null));
        }

        public override void Down()
        {
            Database.RemoveTable("Holiday");
        }
    }
}
