using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Add column InstallerModeTimeOut to MapPanel.
    /// </summary>
    [Migration(65)]
    public class InstallerModeTimeOut : Migration
    {
        /// <summary>
        /// Carries out the migration.
        /// </summary>
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "InstallerModeTimeOut"))
            {
                // Existing panels receive 3 through the default, which lets the column be non-null
                // on a table that already has rows.
                Database.AddColumn("MapPanel", new Column("InstallerModeTimeOut", DbType.Int32, ColumnProperty.NotNull, 3));
            }
        }

        /// <summary>
        /// Rollback changes to the database.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "InstallerModeTimeOut"))
            {
                // Rollback discards each panel's stored timeout; running Up again resets them all
                // to 3.
                Database.RemoveColumn("MapPanel", "InstallerModeTimeOut");
            }
        }
    }
}
