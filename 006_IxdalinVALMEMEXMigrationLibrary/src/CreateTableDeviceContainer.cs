/*
 * Creates, as version 3, the table for device containers, with a discriminator column separating
 * container kinds and a unique index led by it. It drops the table again when migrating down.
 */
namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    using Migrator.Framework;
    using System.Data;

    /// <summary>
    /// This is the lowest version among these four table migrations, so it runs first going up and
    /// last going down.
    /// </summary>
    [Migration(3)]
    public class CreateTableDeviceContainer : Migration
    {
        public override void Up()
        {
            // Guid and ArmingGroupGuid both default to newId(), so a row inserted without them
            // gets two independent server-generated values. Unlike in Device, PanelId here may be
            // NULL. Hash and Name must be supplied on every insert.
            this.Database.AddTable("DeviceContainer",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("DeviceContainerDiscriminator", DbType.String, 20, ColumnProperty.NotNull),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
                new Column("ConnectedToDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("PanelId", DbType.Int32, ColumnProperty.Null),
                new Column("ArmingGroupGuid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("ForceUnlock", DbType.Boolean),
                new Column("PanelUserId", DbType.Int32),
                new Column("ExitDelay", DbType.Int16),
                new Column("ArmOnSignalLevel", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("DisarmOnSignalLevel", DbType.Int16, ColumnProperty.NotNull, 0),
                new Column("AlarmOverride", DbType.Boolean),
                new Column("AlarmOverrideDelay", DbType.Int16)
            );

            this.Database.ExecuteNonQuery(@"
CREATE UNIQUE NONCLUSTERED INDEX UI_DeviceContainer$Discriminator ON dbo.DeviceContainer
	(
	DeviceContainerDiscriminator,
	Id
	) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ");
        }

        public override void Down()
        {
            this.Database.RemoveTable("DeviceContainer");
        }
    }
}
