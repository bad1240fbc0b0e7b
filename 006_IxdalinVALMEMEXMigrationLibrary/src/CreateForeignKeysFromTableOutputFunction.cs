/*
 * Migration 46 requires each OutputFunction row to refer to an existing OutputFunctionCollection
 * and an existing Device. Down drops both keys by name.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(46)]
	public class CreateForeignKeysFromTableOutputFunction: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_OutputFunction_Collection", "OutputFunction", "CollectionId", "OutputFunctionCollection", "Id");
			Database.AddForeignKey("FK_OutputFunction_Device", "OutputFunction", "DeviceId", "Device", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("OutputFunction", "FK_OutputFunction_Collection");
			Database.RemoveForeignKey("OutputFunction", "FK_OutputFunction_Device");
		}
	}
}
