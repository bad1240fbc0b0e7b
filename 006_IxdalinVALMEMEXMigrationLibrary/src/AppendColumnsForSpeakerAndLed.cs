/*
 * Migration 133 adds the non-nullable boolean Device.ModifyBehaviorItems, defaulting to false so
 * existing devices get false, and Down drops it. Both steps check ColumnExists first.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(133)]
    public class AppendColumnsForSpeakerAndLed : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "ModifyBehaviorItems"))
            {
                Database.AddColumn("Device",
                 new Column("ModifyBehaviorItems", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "ModifyBehaviorItems"))
            {
                Database.RemoveColumn("Device", "ModifyBehaviorItems");
            }
        }
    }

}
