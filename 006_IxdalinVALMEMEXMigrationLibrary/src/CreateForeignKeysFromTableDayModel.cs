/*
 * Migration 40 ties DayModel.BelongsToId to MapPanel.Id, and Down drops that key by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(40)]
	public class CreateForeignKeysFromTableDayModel: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_DayModel_MapPanel", "DayModel", "BelongsToId", "MapPanel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("DayModel", "FK_DayModel_MapPanel");
		}
	}
}
