/*
 * Creates, as version 4, the table of output functions, separated by a discriminator column and
 * covered by a unique index led by it. Down drops the table, and the index goes with it.
 */
namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    using Migrator.Framework;
    using System.Data;

    [Migration(4)]
    public class CreateTableOutputFunction : Migration
    {
        public override void Up()
        {
            // Apart from Id and Guid, every NOT NULL column here lacks a default. Inserts must
            // therefore supply OutputFunctionDiscriminator, Hash, Name, FunctionTypeName,
            // SilentRule, OffTimerPeriod, OutputPattern and SingleRingEnabled. CollectionId,
            // Priority, DeviceId and InternalProgramsBitMask may be left NULL.
            this.Database.AddTable("OutputFunction",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                new Column("OutputFunctionDiscriminator", DbType.String, 20, ColumnProperty.NotNull),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
                new Column("FunctionTypeName", DbType.String, 50, ColumnProperty.NotNull),
                new Column("SilentRule", DbType.Int16, ColumnProperty.NotNull),
                new Column("OffTimerPeriod", DbType.Int32, ColumnProperty.NotNull),
                new Column("OutputPattern", DbType.Int16, ColumnProperty.NotNull),
                new Column("CollectionId", DbType.Int32, ColumnProperty.Null),
                new Column("Priority", DbType.Int16, ColumnProperty.Null),
                new Column("SingleRingEnabled", DbType.Int16, ColumnProperty.NotNull),
                new Column("DeviceId", DbType.Int32, ColumnProperty.Null),
                new Column("InternalProgramsBitMask", DbType.Int32, ColumnProperty.Null)
            );

            // Since Id is unique on its own, this index adds ordering by discriminator rather than
            // any further constraint on the data.
            this.Database.ExecuteNonQuery(@"
CREATE UNIQUE NONCLUSTERED INDEX UI_OutputFunction$Discriminator ON dbo.OutputFunction
	(
	OutputFunctionDiscriminator,
	Id
	) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ");
        }

        public override void Down()
        {
            this.Database.RemoveTable("OutputFunction");
        }
    }
}
