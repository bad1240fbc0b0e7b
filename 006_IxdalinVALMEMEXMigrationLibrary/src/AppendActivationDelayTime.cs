/*
 * Migration 86 adds a nullable integer ActivationDelayTime column, default 0, to Device and drops
 * it on Down. Both directions check for the column first, so running either again does nothing.
 */
using System.Data;

using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(86)]
  public class AppendActivationDelayTime : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("Device", "ActivationDelayTime"))
      {
        this.Database.AddColumn("Device", new Column("ActivationDelayTime", DbType.Int32, ColumnProperty.Null, 0));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("Device", "ActivationDelayTime"))
      {
        this.Database.RemoveColumn("Device", "ActivationDelayTime");
      }
    }
  }
}
