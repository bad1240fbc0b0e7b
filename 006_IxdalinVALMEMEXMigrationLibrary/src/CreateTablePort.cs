/*
 * Creates, as version 5, the table of ports, with a discriminator column and a unique index led by
 * it, and drops it when migrating down. It runs before the Device table migration and after the
 * container and output function ones.
 */
namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    using Migrator.Framework;
    using System.Data;

    [Migration(5)]
    public class CreateTablePort : Migration
    {
        public override void Up()
        {
            // DelimitedAllowedDeviceTypeString is given no length, so its size is left to the
            // framework's default for strings. EnforceParentAreaAssignment, Locked and Visible are
            // NOT NULL with no default, so each insert must state them. ParentDeviceId is
            // nullable.
            this.Database.AddTable("Port",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("PortDiscriminator", DbType.String, 20, ColumnProperty.NotNull),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
                new Column("ParentDeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("SIType", DbType.String, 50, ColumnProperty.NotNull),
                new Column("StaticIdentifier", DbType.String, 50, ColumnProperty.NotNull),
                new Column("StaticPosition", DbType.Int32, ColumnProperty.NotNull),
                new Column("EnforceParentAreaAssignment", DbType.Boolean, ColumnProperty.NotNull),
                new Column("Locked", DbType.Boolean, ColumnProperty.NotNull),
                new Column("Visible", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DelimitedAllowedDeviceTypeString", DbType.String)
            );

            this.Database.ExecuteNonQuery(@"
CREATE UNIQUE NONCLUSTERED INDEX UI_Port$Discriminator ON dbo.Port
	(
	PortDiscriminator,
	Id
	) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ");
        }

        public override void Down()
        {
            this.Database.RemoveTable("Port");
        }
    }
}
