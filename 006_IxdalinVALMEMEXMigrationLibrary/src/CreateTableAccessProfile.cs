/*
 * Creates the AccessProfile table as schema version 8 and removes it on rollback. The Migrator
 * runner calls Up and Down in version order, so this runs after PanelUser (7) and before
 * AreaTimeModel (9). Its first five columns match those of AreaTimeModel, TimeModel, DayModel and
 * OperationSet.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(8)]
  public class CreateTableAccessProfile : Migration
  {
    public override void Up()
    {
      this.Database.AddTable("AccessProfile", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                              new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                              new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                              new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                                              new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                                              new Column("AccessProfileLevel", DbType.Int16, ColumnProperty.NotNull));
    }

    public override void Down()
    {
      this.Database.RemoveTable("AccessProfile");
    }
  }
}
