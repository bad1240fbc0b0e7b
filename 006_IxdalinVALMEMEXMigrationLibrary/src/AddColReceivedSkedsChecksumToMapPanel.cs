using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
	/// Add columns to MapPanel for SKED validation.
	/// </summary>
	[Migration(60)]
    public class AddColReceivedSkedsChecksumToMapPanel : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
			// Both checksum columns are already in the MapPanel definition from migration 1, so
			// each is checked separately and only the missing one is added.
			if (!Database.ColumnExists("MapPanel", "ReceivedSkedsPanelChecksum"))
				Database.AddColumn("MapPanel",
							   new Column("ReceivedSkedsPanelChecksum", DbType.String, 32, ColumnProperty.Null)
							   );

			// Checked on its own so a database that has only one of the two columns still ends up
			// with both.
			if (!Database.ColumnExists("MapPanel", "ReceivedSkedsValmemexChecksum"))
				Database.AddColumn("MapPanel",
							   new Column("ReceivedSkedsValmemexChecksum", DbType.String, 32, ColumnProperty.Null)
							   );
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
			// Each column is removed only if present, so rollback tolerates a partial earlier
			// state.
			if (Database.ColumnExists("MapPanel", "ReceivedSkedsPanelChecksum"))
				Database.RemoveColumn("MapPanel", "ReceivedSkedsPanelChecksum");

			// Removed independently of the panel checksum column above.
			if (Database.ColumnExists("MapPanel", "ReceivedSkedsValmemexChecksum"))
				Database.RemoveColumn("MapPanel", "ReceivedSkedsValmemexChecksum");
		}
	}
}
