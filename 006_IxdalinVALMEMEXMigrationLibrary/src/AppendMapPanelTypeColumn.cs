using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Migration 115 adds the panel type as a small integer that defaults to 0, and IPC as disabled
    /// for existing panels.
    /// </summary>
    [Migration(115)]
    public class AppendMapPanelTypeColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "MapPanelType"))
            {
                Database.AddColumn("MapPanel", new Column("MapPanelType", DbType.Int16, ColumnProperty.NotNull, 0));
            }
            if(!Database.ColumnExists("MapPanel", "IPCEnabled"))
            {
                Database.AddColumn("MapPanel", new Column("IPCEnabled", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        /// <summary>
        /// Each column is checked on its own, so Down can be run again safely.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "MapPanelType"))
            {
                Database.RemoveColumn("MapPanel", "MapPanelType");
            }
            if(Database.ColumnExists("MapPanel", "IPCEnabled"))
            {
                Database.RemoveColumn("MapPanel", "IPCEnabled");
            }
        }
    }
}
