/*
 * Migration 52 requires each TimeModelDay row to reference an existing TimeModel and an existing
 * DayModel. Down drops both keys by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(52)]
	public class CreateForeignKeysFromTableTimeModelDay: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_TimeModelDay_TimeModel", "TimeModelDay", "TimeModelId", "TimeModel", "Id");
			Database.AddForeignKey("FK_TimeModelDay_DayModel", "TimeModelDay", "DayModelId", "DayModel", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("TimeModelDay", "FK_TimeModelDay_TimeModel");
			Database.RemoveForeignKey("TimeModelDay", "FK_TimeModelDay_DayModel");
		}
	}
}
