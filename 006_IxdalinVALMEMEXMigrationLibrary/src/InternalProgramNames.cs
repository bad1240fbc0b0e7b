/*
 * Migration 67 adds fourteen string columns, InternalProgram01 to InternalProgram14, to MapPanel.
 * Each is at most 32 characters, NOT NULL, and defaults to the text 'Internal Program NN' carrying
 * its own number. Every column is added or removed under its own existence check, so a database
 * that holds only some of them is still brought fully up or down without error.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(67)]
    public class InternalProgramNames : Migration
    {
        public override void Up()
        {
            // The check and add are written out once per column instead of in a loop. When adding
            // another column, change both the name and the default text.
            if (!Database.ColumnExists("MapPanel", "InternalProgram01"))
            {
                // The default carries its own single quotes so the database reads it as a string
                // literal. Because the column is NOT NULL, every existing panel row receives this
                // text.
                Database.AddColumn("MapPanel", new Column("InternalProgram01", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 01'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram02"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram02", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 02'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram03"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram03", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 03'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram04"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram04", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 04'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram05"))
            {
                // The defaults fit the 32-character limit: 'Internal Program 05' is 8 + 1 + 7 + 1
                // + 2 = 19 characters.
                Database.AddColumn("MapPanel", new Column("InternalProgram05", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 05'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram06"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram06", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 06'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram07"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram07", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 07'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram08"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram08", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 08'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram09"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram09", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 09'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram10"))
            {
                // From 10 onward the number in the name already has two digits, so the pattern of
                // name and default stays the same as for 01 to 09.
                Database.AddColumn("MapPanel", new Column("InternalProgram10", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 10'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram11"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram11", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 11'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram12"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram12", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 12'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram13"))
            {
                Database.AddColumn("MapPanel", new Column("InternalProgram13", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 13'"));
            }

            if (!Database.ColumnExists("MapPanel", "InternalProgram14"))
            {
                // This is the last of the fourteen. Down removes exactly these names.
                Database.AddColumn("MapPanel", new Column("InternalProgram14", DbType.String, 32, ColumnProperty.NotNull, "'Internal Program 14'"));
            }
        }

        public override void Down()
        {
            // Removal follows the same order as Up, and each step is guarded so that a missing
            // column is skipped instead of raising an error.
            if (Database.ColumnExists("MapPanel", "InternalProgram01"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram01");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram02"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram02");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram03"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram03");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram04"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram04");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram05"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram05");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram06"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram06");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram07"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram07");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram08"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram08");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram09"))
            {
                // As in Up, each guard and removal names only its own column, so a mismatch
                // between the two names would leave a column behind.
                Database.RemoveColumn("MapPanel", "InternalProgram09");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram10"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram10");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram11"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram11");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram12"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram12");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram13"))
            {
                Database.RemoveColumn("MapPanel", "InternalProgram13");
            }

            if (Database.ColumnExists("MapPanel", "InternalProgram14"))
            {
                // Once this runs, none of the fourteen columns remain on MapPanel.
                Database.RemoveColumn("MapPanel", "InternalProgram14");
            }
        }
    }
}
