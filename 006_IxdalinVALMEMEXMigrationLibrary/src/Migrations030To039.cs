/*
 * Creates the MapPanel and Translation tables for versions 39 and 38, each with a unique
 * constraint besides its identity key. MapPanel's reference columns get their foreign keys later,
 * in version 44, so version 39 only builds the table. On rollback, 44's Down removes those keys
 * before 39's Down drops the table.
 */
using System;
using System.Data;
using Ixdalin.Utilities.DataUtilities;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(39)]
    public class CreateTableMapPanel : Migration
    {
        public override void Up()
        {
            // CreationTime defaults to the UTC time of the insert through GetUtcDate(). The
            // Locked* columns are all nullable, so an unlocked panel leaves them null.
            Database.AddTable("MapPanel",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                // non-key properties
                new Column("ControlPanelSerialNumber", DbType.String, 20, ColumnProperty.NotNull),
                new Column("ControlPanelName", DbType.String, 20, ColumnProperty.NotNull),
                new Column("PanelRootDeviceId", DbType.Int32, ColumnProperty.NotNull),
                new Column("CreationTime", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()"),
                new Column("LockedTime", DbType.DateTime, ColumnProperty.Null),
                new Column("LockedByAccountName", DbType.String, 50, ColumnProperty.Null),
                new Column("LockedByFullName", DbType.String, 50, ColumnProperty.Null),
                new Column("LockedByOperatorId", DbType.Int32, ColumnProperty.Null),
                new Column("ManagedPanelId", DbType.Int32, ColumnProperty.Null),
                new Column("InstallerControlCenterId", DbType.Int32, ColumnProperty.NotNull),
                new Column("ControlPanelSystemVersion", DbType.String, 10, ColumnProperty.NotNull),
                new Column("ControlPanelSystemType", DbType.Int16, ColumnProperty.NotNull),
                new Column("MdDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("PlinkDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("GplusDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("PpaDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("ControlPanelAreaId", DbType.Int32, ColumnProperty.Null));

            // Rejects a second MapPanel row with a ControlPanelSerialNumber that is already
            // stored, so each serial number maps to one panel row.
            Database.AddUniqueConstraint("AK_MapPanel_ControlPanelSerialNumber", "MapPanel", "ControlPanelSerialNumber");
        }

        public override void Down()
        {
            Database.RemoveTable("MapPanel");
        }
    }
    
    [Migration(38)]
    public class CreateTableTranslation : Migration
    {
        public override void Up()
        {
            Database.AddTable("Translation",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("CultureKey", DbType.String, 8, ColumnProperty.NotNull),
                new Column("MessageKey", DbType.String, 1000, ColumnProperty.NotNull),
                new Column("MessageParameters", DbType.String, 10000, ColumnProperty.NotNull),
                new Column("Translation", DbType.String, 20000, ColumnProperty.NotNull));

            // Uniqueness covers CultureKey, MessageKey and MessageParameters together. The same
            // message key may appear under several cultures or with different parameters, but not
            // twice with all three values equal.
            Database.AddUniqueConstraint("AK_Translation_Messages", "Translation", "CultureKey", "MessageKey", "MessageParameters");
        }

        public override void Down()
        {
            Database.RemoveTable("Translation");
        }
    }
}
