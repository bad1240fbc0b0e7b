/*
 * Migration 73 adds a nullable 64-bit PanelUpgradeVersion column to MapPanel with default 0 and
 * drops it on Down. The existence checks let either direction run again without error.
 */
using System.Data;

using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(73)]
  public class MAPUpgrade : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("MapPanel", "PanelUpgradeVersion"))
      {
        this.Database.AddColumn("MapPanel", new Column("PanelUpgradeVersion", DbType.Int64, ColumnProperty.Null, 0));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("MapPanel", "PanelUpgradeVersion"))
      {
        this.Database.RemoveColumn("MapPanel", "PanelUpgradeVersion");
      }
    }
  }
}
