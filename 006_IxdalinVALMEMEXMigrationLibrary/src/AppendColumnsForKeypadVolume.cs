/*
 * Migration 136 adds two non-nullable integer columns to Device, KeypadAlarmVolume and
 * KeypadTroubleVolume, each defaulting to 7, and Down removes them. Each column is checked and
 * handled on its own, so a schema that holds only one of them still ends in the expected state.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(136)]
    public class AppendColumnsForKeypadVolume : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "KeypadAlarmVolume"))
            {
                // The default of 7 is the value existing Device rows receive, which the NotNull
                // constraint requires.
                Database.AddColumn("Device",
                 new Column("KeypadAlarmVolume", DbType.Int32, ColumnProperty.NotNull, 7));
            }

            if (!Database.ColumnExists("Device", "KeypadTroubleVolume"))
            {
                Database.AddColumn("Device",
                 new Column("KeypadTroubleVolume", DbType.Int32, ColumnProperty.NotNull, 7));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "KeypadAlarmVolume"))
            {
                Database.RemoveColumn("Device", "KeypadAlarmVolume");
            }

            if (Database.ColumnExists("Device", "KeypadTroubleVolume"))
            {
                Database.RemoveColumn("Device", "KeypadTroubleVolume");
            }
        }
    }
}
