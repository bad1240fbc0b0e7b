using System;
using System.Data;
using Migrator.Framework;
namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
	/// Add a new column to MapPanel.
	/// </summary>
    [Migration(58)]
	public class AddColLastManifestChecksumToMapPanel : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
			// MapPanel as created by migration 1 already has this column, so the existence check
			// lets this step pass on a new database and add the column only where the table
			// predates it.
			if (!Database.ColumnExists("MapPanel", "LastManifestChecksum"))
				Database.AddColumn("MapPanel",
							   new Column("LastManifestChecksum", DbType.String, 32, ColumnProperty.Null)
							   );
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
			// Guarded so that rollback succeeds whether or not Up actually added the column.
			if (Database.ColumnExists("MapPanel", "LastManifestChecksum"))
				Database.RemoveColumn("MapPanel", "LastManifestChecksum");
		}
	}
}
