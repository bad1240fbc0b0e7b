/*
 * Creates the AreaTimeModel table as migration 9 and drops it, with its rows, on rollback. Besides
 * the shared identity columns, each row holds five integer ids that may be left empty.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(9)]
  public class CreateTableAreaTimeModel : Migration
  {
    public override void Up()
    {
      // No foreign keys are declared, so the database does not check any of these id columns
      // against another table. Guid alone gets a value from the database through its newId()
      // default.
      this.Database.AddTable("AreaTimeModel", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                              new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                              new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                              new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                                              new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                                              new Column("AlwaysAllowedOperationSetId", DbType.Int32, ColumnProperty.Null),
                                              new Column("RestrictedByAreaOperationSetId", DbType.Int32, ColumnProperty.Null),
                                              new Column("RestrictedByTimeOperationSetId", DbType.Int32, ColumnProperty.Null),
                                              new Column("RestrictedByAreaAndTimeOperationSetId", DbType.Int32, ColumnProperty.Null),
                                              new Column("TimeModelId", DbType.Int32, ColumnProperty.Null));
    }

    public override void Down()
    {
      this.Database.RemoveTable("AreaTimeModel");
    }
  }
}
