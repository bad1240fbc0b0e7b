/*
 * Migration 45 ties OperationSet.BelongsToId to MapPanel.Id, and Down drops that key by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(45)]
	public class CreateForeignKeysFromTableOperationSet: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_OperationSet_MapPanel", "OperationSet", "BelongsToId", "MapPanel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("OperationSet", "FK_OperationSet_MapPanel");
		}
	}
}
