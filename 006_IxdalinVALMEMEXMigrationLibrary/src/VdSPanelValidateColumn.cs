/*
 * Migration 79 adds a nullable boolean VdSPanelValidate column to MapPanel with default false and
 * removes it on Down. Each step is guarded by an existence check, so it can be repeated safely.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  /// <summary>
  /// This is the database migration to add Panel Variable Validate.
  /// </summary>
  [Migration(79)]
  public class VdSPanelValidateColumn : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("MapPanel", "VdSPanelValidate"))
      {
        this.Database.AddColumn("MapPanel", new Column("VdSPanelValidate", DbType.Boolean, ColumnProperty.Null, false));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("MapPanel", "VdSPanelValidate"))
      {
        this.Database.RemoveColumn("MapPanel", "VdSPanelValidate");
      }
    }
  }
}
