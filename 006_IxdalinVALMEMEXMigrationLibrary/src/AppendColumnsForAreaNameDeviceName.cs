/*
 * Migration 130 defines empty Up and Down methods, so it makes no schema change in either
 * direction.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(130)]
    public class AppendColumnsForAreaNameDeviceName : Migration
    {
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }

}
