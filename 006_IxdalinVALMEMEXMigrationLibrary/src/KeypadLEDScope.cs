/*
 * Migration 76 adds KeypadLEDScope as a required small integer with default 0, so every existing
 * Device row starts at 0. Down drops the column. Both directions skip the work when it has already
 * been done.
 */
using System.Data;

using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  /// <summary>
  /// This is the database migration to add KeypadLEDScope to device(zone).
  /// </summary>
  [Migration(76)]
  public class KeypadLEDScope : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("Device", "KeypadLEDScope"))
      {
        this.Database.AddColumn("Device", new Column("KeypadLEDScope", DbType.Int16, ColumnProperty.NotNull, 0));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("Device", "KeypadLEDScope"))
      {
        this.Database.RemoveColumn("Device", "KeypadLEDScope");
      }
    }
  }
}
