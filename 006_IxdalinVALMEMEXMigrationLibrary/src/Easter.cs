using System;
using System.Data;
using Migrator.Framework;


namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
	/// Add field to mark national holidays are offsets from easter.
	/// </summary>
	[Migration(69)]
    public class Easter : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
			// Existing holiday rows get 0 through the default, so adding a non-null column to a
			// populated table succeeds.
			if (!Database.ColumnExists("Holiday", "OffsetFromEaster"))
				Database.AddColumn("Holiday",
				                   new Column("OffsetFromEaster", DbType.Int32, ColumnProperty.NotNull, 0)
					);
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
			// Guarded so rollback succeeds even if the column was never added; stored offsets are
			// lost.
			if (Database.ColumnExists("Holiday", "OffsetFromEaster"))
				Database.RemoveColumn("Holiday", "OffsetFromEaster");
		}
	}
}
