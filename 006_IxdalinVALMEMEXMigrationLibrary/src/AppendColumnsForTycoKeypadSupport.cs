/*
 * Holds two migrations. Version 131 adds the Device flags SplitArmingMenu (default false) and
 * SupportArmDisarmAll (default true), and version 134 adds MapPanel.KeypadLogoPersit (default
 * true). All of these columns are non-nullable booleans, each guarded by ColumnExists in both Up
 * and Down. The runner orders migrations by their attribute number, not by their position in this
 * file, so versions 132 and 133 from other files apply between these two.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(131)]
    public class AppendColumnsForTycoKeypadSupport : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "SplitArmingMenu"))
            {
                Database.AddColumn("Device",
                 new Column("SplitArmingMenu", DbType.Boolean, ColumnProperty.NotNull,false));
            }

            if (!Database.ColumnExists("Device", "SupportArmDisarmAll"))
            {
                Database.AddColumn("Device",
                 new Column("SupportArmDisarmAll", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "SplitArmingMenu"))
            {
                Database.RemoveColumn("Device", "SplitArmingMenu");
            }
            if (Database.ColumnExists("Device", "SupportArmDisarmAll"))
            {
                Database.RemoveColumn("Device", "SupportArmDisarmAll");
            }
        }
    }
    [Migration(134)]
    public class AppendColumnsForKeypadLogoPersist : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "KeypadLogoPersit"))
            {
                // Existing MapPanel rows receive true, so this setting starts enabled for every
                // stored panel.
                Database.AddColumn("MapPanel",
                 new Column("KeypadLogoPersit", DbType.Boolean, ColumnProperty.NotNull, true));
            }

        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "KeypadLogoPersit"))
            {
                Database.RemoveColumn("MapPanel", "KeypadLogoPersit");
            }

        }
    }
}
