/*
 * Migration 120 adds a non-null Boolean ForceArmFromKeyswitch column to MapPanel and a
 * nonclustered index on PanelEventParameter.PanelEventId. Down removes only the column.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(120)]
    public class AppendColumnsForAT3000 : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("MapPanel", "ForceArmFromKeyswitch"))
            {
                // Existing panel rows receive false, which lets a NOT NULL column be added to a
                // table that already holds data.
                Database.AddColumn("MapPanel", new Column("ForceArmFromKeyswitch", DbType.Boolean, ColumnProperty.NotNull,false));
            }
            
            // This statement checks for the index first, so running Up again leaves the existing
            // index in place.
            Database.ExecuteNonQuery(@"
            IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'UI_PanelEventParameter$EventId' AND object_id = OBJECT_ID('dbo.PanelEventParameter'))
            CREATE NONCLUSTERED INDEX UI_PanelEventParameter$EventId ON dbo.PanelEventParameter
	        (	        
	            PanelEventId
	        ) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
            ");
            
        }

        public override void Down()
        {
            // The existence check lets Down run without error on a database where the column is
            // already gone.
            if(Database.ColumnExists("MapPanel", "ForceArmFromKeyswitch"))
            {
                Database.RemoveColumn("MapPanel", "ForceArmFromKeyswitch");
            }

        }
    }
}
