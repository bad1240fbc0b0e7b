/*
 * Creates the PanelUser table as migration 7, the lowest version among these migrations, so it
 * runs before the other tables are created, and drops it on rollback. Unlike the other tables, it
 * names its Guid column UserGuid and gives that column no default, so every insert must supply it.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(7)]
  public class CreateTablePanelUser : Migration
  {
    public override void Up()
    {
      // The login id, first name and last name are each non-null text of up to 50 characters. An
      // unknown name must be stored as a string rather than left empty.
      this.Database.AddTable("PanelUser", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                          new Column("UserGuid", DbType.Guid, ColumnProperty.NotNull),
                                          new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                          new Column("UserLoginId", DbType.String, 50, ColumnProperty.NotNull),
                                          new Column("FirstName", DbType.String, 50, ColumnProperty.NotNull),
                                          new Column("LastName", DbType.String, 50, ColumnProperty.NotNull),
                                          new Column("UserType", DbType.Int16, ColumnProperty.NotNull),
                                          new Column("Language", DbType.Int16, ColumnProperty.NotNull),
                                          new Column("Active", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("AutoActivateDate", DbType.DateTime),
                                          new Column("AutoInactivateDate", DbType.DateTime),
                                          new Column("InactivateOnNextLogin", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("ForcePasscodeChangeOnNextLogin", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("UseExit2Delay", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("IsDeadman", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("Deleted", DbType.Boolean, ColumnProperty.NotNull),
                                          new Column("BelongsToId", DbType.Int32),
                                          new Column("CurrentAccessProfileId", DbType.Int32),
                                          new Column("PinId", DbType.Int32),
                                          new Column("DuressPinId", DbType.Int32),
                                          new Column("SmartkeyAccessType", DbType.Int16, ColumnProperty.NotNull),
                                          new Column("CurrentSmartkeyProfileId", DbType.Int32, ColumnProperty.Null),
                                          new Column("UserSmartkeyTagNumber", DbType.String, 50, ColumnProperty.Null));
    }

    public override void Down()
    {
      this.Database.RemoveTable("PanelUser");
    }
  }
}
