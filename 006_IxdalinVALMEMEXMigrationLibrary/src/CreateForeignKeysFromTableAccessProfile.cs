/*
 * Migration 36 ties AccessProfile.BelongsToId to MapPanel.Id with a named foreign key, and Down
 * drops that key by the same name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(36)]
	public class CreateForeignKeysFromTableAccessProfile: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_AccessProfile_MapPanel", "AccessProfile", "BelongsToId", "MapPanel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("AccessProfile", "FK_AccessProfile_MapPanel");
		}
	}
}
