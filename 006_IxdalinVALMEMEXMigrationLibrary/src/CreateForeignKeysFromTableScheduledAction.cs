/*
 * Migration 50 ties ScheduledAction.PanelId to MapPanel.Id. PanelId was created nullable in
 * migration 28.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(50)]
	public class CreateForeignKeysFromTableScheduledAction: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_ScheduledAction_MapPanel", "ScheduledAction", "PanelId", "MapPanel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("ScheduledAction", "FK_ScheduledAction_MapPanel");
		}
	}
}
