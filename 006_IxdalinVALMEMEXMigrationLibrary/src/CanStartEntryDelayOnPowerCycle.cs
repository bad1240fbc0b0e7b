/*
 * Migration 74 adds a nullable boolean CanStartEntryDelayOnPowerCycle column to MapPanel with
 * default 0 and drops it on Down. The existence checks make each direction a no-op once it has
 * been applied.
 */
using System.Data;

using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(74)]
  public class CanStartEntryDelayOnPowerCycle : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("MapPanel", "CanStartEntryDelayOnPowerCycle"))
      {
        this.Database.AddColumn("MapPanel", new Column("CanStartEntryDelayOnPowerCycle", DbType.Boolean, ColumnProperty.Null, 0));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("MapPanel", "CanStartEntryDelayOnPowerCycle"))
      {
        this.Database.RemoveColumn("MapPanel", "CanStartEntryDelayOnPowerCycle");
      }
    }
  }
}
