using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
    /// Drop column PanelPortNumber from Map Panel.
	/// </summary>
	[Migration(59)]
    public class DropColPanelPortNumberFromMapPanel : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
            // Guarded so Up succeeds on databases where the column is already gone; any port
            // numbers stored in it are lost.
            if (Database.ColumnExists("MapPanel", "PanelPortNumber"))
                Database.RemoveColumn("MapPanel", "PanelPortNumber");
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
            // Rollback restores the column empty and nullable; values dropped in Up are not
            // recovered.
            if (!Database.ColumnExists("MapPanel", "PanelPortNumber"))
				Database.AddColumn("MapPanel",
                    new Column("PanelPortNumber", DbType.String, 50, ColumnProperty.Null)
							   );
		}
	}
}
