/*
 * Migration 43 links each Holiday to its owning MapPanel and to the DayModel it uses. Down removes
 * both keys by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(43)]
	public class CreateForeignKeysFromTableHoliday: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_Holiday_MapPanel", "Holiday", "BelongsToId", "MapPanel", "Id");
			Database.AddForeignKey("FK_Holiday_DayModel", "Holiday", "DayModelId", "DayModel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("Holiday", "FK_Holiday_MapPanel");
			Database.RemoveForeignKey("Holiday", "FK_Holiday_DayModel");
		}
	}
}
