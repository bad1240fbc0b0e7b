/*
 * Migration 80 adds the nullable Int16 columns KeySwitchType and KeySwitchUserId to Device, both
 * with default 0. It then creates KeySwitchAction and the link table KeySwitchAction2Area, which
 * has a composite primary key and two foreign keys. Down reverses this: it drops the Device
 * columns, removes the link table's foreign keys and the link table, and finally drops
 * KeySwitchAction. The foreign keys require that KeySwitchAction and Area exist when Up runs.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(80)]
    public class CreateKeySwitchTables : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "KeySwitchType"))
            {
                Database.AddColumn("Device",
                 new Column("KeySwitchType", DbType.Int16, ColumnProperty.Null, 0));
            }

            if (!Database.ColumnExists("Device", "KeySwitchUserId"))
            {
                Database.AddColumn("Device",
                 new Column("KeySwitchUserId", DbType.Int16, ColumnProperty.Null, 0));
            }

            // Id is an identity primary key filled in by the database. Guid defaults to newId(),
            // so the database also assigns a fresh GUID to each inserted row. Columns marked Null
            // are optional for each row.
            Database.AddTable("KeySwitchAction",
             new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
             new Column("ActionDiscriminator", DbType.String, 220, ColumnProperty.NotNull),
             new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
             new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
             new Column("KeySwitchDeviceId", DbType.Int32, ColumnProperty.NotNull),
             new Column("OperationType", DbType.Int32, ColumnProperty.Null),
             new Column("ExitDelay", DbType.Int32, ColumnProperty.Null),
             new Column("TimeoutForAutomicDisable", DbType.Int32, ColumnProperty.Null),
             new Column("EnableSystemKeypadDeviceId", DbType.Int32, ColumnProperty.Null),
             new Column("LoginSystemKeypadDeviceId", DbType.Int32, ColumnProperty.Null)
             );

            // Each row pairs one key switch action with one area.
            Database.AddTable("KeySwitchAction2Area",
             new Column("KeySwitchActionId", DbType.Int32, ColumnProperty.NotNull),
             new Column("AreaId", DbType.Int32, ColumnProperty.NotNull)
            );
            // The composite key on both columns lets one action be tied to many areas and one area
            // to many actions, but each pair can appear only once.
            Database.AddPrimaryKey("PK_KeySwitchAction2Area", "KeySwitchAction2Area", "KeySwitchActionId", "AreaId");
            Database.AddForeignKey("FK_KeySwitchAction2Area_Area", "KeySwitchAction2Area", "KeySwitchActionId", "KeySwitchAction", "Id");
            Database.AddForeignKey("FK_KeySwitchAction2Area_KeySwitchAction", "KeySwitchAction2Area", "AreaId", "Area", "Id");
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "KeySwitchType"))
            {
                Database.RemoveColumn("Device", "KeySwitchType");
            }
            if (Database.ColumnExists("Device", "KeySwitchUserId"))
            {
                Database.RemoveColumn( "Device", "KeySwitchUserId");
            }

            if (Database.TableExists("KeySwitchAction2Area"))
            {
                // The foreign keys are removed before the table is dropped. The link table is
                // dropped before KeySwitchAction because its rows reference KeySwitchAction.
                Database.RemoveForeignKey("KeySwitchAction2Area", "FK_KeySwitchAction2Area_Area");
                Database.RemoveForeignKey("KeySwitchAction2Area", "FK_KeySwitchAction2Area_KeySwitchAction");
                Database.RemoveTable("KeySwitchAction2Area");
            }
            if (Database.TableExists("KeySwitchAction"))
            {
                Database.RemoveTable("KeySwitchAction");
            }
        }
    }
}
