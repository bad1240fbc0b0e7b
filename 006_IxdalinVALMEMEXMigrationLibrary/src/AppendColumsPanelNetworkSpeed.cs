/*
 * Migration 140 adds a non-nullable integer MapPanel.PanelNetworkSpeed that defaults to 0, which
 * fills existing panels with 0, and Down drops it. ColumnExists guards make both directions
 * repeatable.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(140)]
    public class AppendColumsPanelNetworkSpeed : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "PanelNetworkSpeed"))
            {
                Database.AddColumn("MapPanel",
                 new Column("PanelNetworkSpeed", DbType.Int32, ColumnProperty.NotNull, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "PanelNetworkSpeed"))
            {
                Database.RemoveColumn("MapPanel", "PanelNetworkSpeed");
            }
        }
    }
}
