/*
 * Migration 38 adds two foreign keys to Area: one to MapPanel and one back to Area itself. Down
 * removes both by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(38)]
	public class CreateForeignKeysFromTableArea: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_Area_MapPanel", "Area", "PanelId", "MapPanel", "Id");
			// This is a self-reference, so any non-null ParentAreaId must match an existing Area
			// row.
			Database.AddForeignKey("FK_Area_ParentArea", "Area", "ParentAreaId", "Area", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("Area", "FK_Area_MapPanel");
			Database.RemoveForeignKey("Area", "FK_Area_ParentArea");
		}
	}
}
