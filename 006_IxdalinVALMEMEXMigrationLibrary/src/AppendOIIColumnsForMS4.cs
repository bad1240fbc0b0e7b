using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append the forward secrecy column 
    /// </summary>
    [Migration(123)]
    public class AppendOIIColumnsForMS4 : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {
            // Migration 123 runs between 122 and 124 by its number, not by file name. Existing
            // panels get false for this setting.
            if (!Database.ColumnExists("MapPanel", "EnableForwardSecrecy"))
            {
                Database.AddColumn("MapPanel", new Column("EnableForwardSecrecy", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // The check makes Down harmless when the column is absent; removing it drops the
            // per-panel setting.
            if (Database.ColumnExists("MapPanel", "EnableForwardSecrecy"))
            {
                Database.RemoveColumn("MapPanel", "EnableForwardSecrecy");
            }
        }
    }
}
