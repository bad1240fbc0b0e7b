/*
 * Migration 62 has empty Up and Down methods, so neither direction changes the schema.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(62)]
    public class PanelLanguages : Migration
    {
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }
}
