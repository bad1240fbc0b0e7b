using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  /// <summary>
  /// This is the database migration to increase the size(from 32 to 64) of the PanelEvent EventName column.
  /// </summary>
  [Migration(75)]
  public class PanelEventNameIncrease : Migration
  {
    /// <summary>
    /// Existing names of up to 32 characters keep their values when the column widens to 64.
    /// </summary>
    public override void Up()
    {
      // Raw SQL in SQL Server syntax, since the framework calls here have no way to resize a
      // column.
      this.Database.ExecuteNonQuery("alter table PanelEvent alter COLUMN EventName nvarchar(64)");
    }

    /// <summary>
    /// Narrowing back could cut off names longer than 32 characters, so Down leaves the column at
    /// 64.
    /// </summary>
    public override void Down()
    {
      // Not able to push backwards
    }
  }
}
