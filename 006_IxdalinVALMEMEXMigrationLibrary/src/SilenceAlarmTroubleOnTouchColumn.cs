/*
 * Adds a non-nullable boolean SilenceAlarmTroubleOnTouch column to MapPanel and drops it on
 * rollback, with an existence check before each step.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(94)]
    public class SilenceAlarmTroubleOnTouchColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "SilenceAlarmTroubleOnTouch"))
            {
                // Default true is required by NotNull and turns the flag on for MapPanel rows
                // already present.
                this.Database.AddColumn("MapPanel", new Column("SilenceAlarmTroubleOnTouch", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "SilenceAlarmTroubleOnTouch"))
            {
                this.Database.RemoveColumn("MapPanel", "SilenceAlarmTroubleOnTouch");
            }
        }
    }
}
