/*
 * Migration 39 gives AreaTimeModel six named foreign keys: one to the owning MapPanel, one to a
 * TimeModel and four to OperationSet. Down drops each constraint by the exact name used in Up, so
 * a renamed key must be changed in both methods.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(39)]
	public class CreateForeignKeysFromTableAreaTimeModel: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_AreaTimeModel_MapPanel", "AreaTimeModel", "BelongsToId", "MapPanel", "Id");
			Database.AddForeignKey("FK_AreaTimeModel_TimeModel", "AreaTimeModel", "TimeModelId", "TimeModel", "Id");
			// These four keys all target OperationSet.Id. One OperationSet row can therefore fill
			// several of these roles at once, and it cannot be deleted while any of them still
			// points to it.
			Database.AddForeignKey("FK_AreaTimeModel_AlwaysAllowedOperationSet", "AreaTimeModel", "AlwaysAllowedOperationSetId", "OperationSet", "Id");
			Database.AddForeignKey("FK_AreaTimeModel_RestrictedByAreaAndTimeOperationSet", "AreaTimeModel", "RestrictedByAreaAndTimeOperationSetId", "OperationSet", "Id");
			Database.AddForeignKey("FK_AreaTimeModel_RestrictedByAreaOperationSet", "AreaTimeModel", "RestrictedByAreaOperationSetId", "OperationSet", "Id");
			Database.AddForeignKey("FK_AreaTimeModel_RestrictedByTimeOperationSet", "AreaTimeModel", "RestrictedByTimeOperationSetId", "OperationSet", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_MapPanel");
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_TimeModel");
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_AlwaysAllowedOperationSet");
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_RestrictedByAreaAndTimeOperationSet");
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_RestrictedByAreaOperationSet");
			Database.RemoveForeignKey("AreaTimeModel", "FK_AreaTimeModel_RestrictedByTimeOperationSet");
		}
	}
}
