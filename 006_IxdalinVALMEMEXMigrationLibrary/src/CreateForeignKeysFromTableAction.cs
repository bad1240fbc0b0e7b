/*
 * Migration 37 ties Action.ScheduledActionId to ScheduledAction.Id. The column was created
 * nullable, so an action with no schedule still satisfies the key.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(37)]
	public class CreateForeignKeysFromTableAction: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_Action_ScheduledAction", "Action", "ScheduledActionId", "ScheduledAction", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("Action", "FK_Action_ScheduledAction");
		}
	}
}
