/*
 * Creates the TimeModel table as migration 10 and drops it on rollback. In run order it falls
 * between AreaTimeModel (9) and DayModel (11).
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(10)]
  public class CreateTableTimeModel : Migration
  {
    public override void Up()
    {
      this.Database.AddTable("TimeModel", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                          new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                          new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                          new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                                          new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                                          new Column("IgnoreSpecialDays", DbType.Boolean, ColumnProperty.NotNull, false),
                                          new Column("ReferenceDate", DbType.Date, ColumnProperty.NotNull),
                                          new Column("TimeGroupId", DbType.Int32, ColumnProperty.NotNull));
    }

    public override void Down()
    {
      this.Database.RemoveTable("TimeModel");
    }
  }
}
