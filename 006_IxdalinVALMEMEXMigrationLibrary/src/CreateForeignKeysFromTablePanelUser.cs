/*
 * Migration 48 links PanelUser to its MapPanel and to two PanelUserPasscode rows through PinId and
 * DuressPinId.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(48)]
	public class CreateForeignKeysFromTablePanelUser: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_PanelUser_MapPanel", "PanelUser", "BelongsToId", "MapPanel", "Id");
			// PanelUserPasscode.PanelUserId has referenced PanelUser since migration 21, so these
			// two keys create a reference loop between the tables.
			Database.AddForeignKey("FK_PanelUser_Pin", "PanelUser", "PinId", "PanelUserPasscode", "Id");
			Database.AddForeignKey("FK_PanelUser_DuressPin", "PanelUser", "DuressPinId", "PanelUserPasscode", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("PanelUser", "FK_PanelUser_MapPanel");
			Database.RemoveForeignKey("PanelUser", "FK_PanelUser_Pin");
			Database.RemoveForeignKey("PanelUser", "FK_PanelUser_DuressPin");
		}
	}
}
