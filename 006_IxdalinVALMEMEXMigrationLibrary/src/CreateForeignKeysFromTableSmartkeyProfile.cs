/*
 * Migration 51 links SmartkeyProfile to its owning MapPanel and to the TimeModel named by
 * LimitedByTimeModelId. Down removes both keys by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(51)]
	public class CreateForeignKeysFromTableSmartkeyProfile: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_SmartkeyProfile_MapPanel", "SmartkeyProfile", "BelongsToId", "MapPanel", "Id");
			Database.AddForeignKey("FK_SmartkeyProfile_TimeModel", "SmartkeyProfile", "LimitedByTimeModelId", "TimeModel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("SmartkeyProfile", "FK_SmartkeyProfile_MapPanel");
			Database.RemoveForeignKey("SmartkeyProfile", "FK_SmartkeyProfile_TimeModel");
		}
	}
}
