/*
 * Adds two non-nullable integer feedback-timeout columns, for input 1 and input 2, to Device and
 * removes them on rollback. Each column is checked and handled on its own, so a table that already
 * has one of them still gets the other.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(102)]
    public class AddFLM420RHVCouplerColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "Input1FeedbackTimeout"))
            {
                // Default 8 fills the Device rows already present, because a NotNull column cannot
                // be added to a populated table without one.
                this.Database.AddColumn("Device", new Column("Input1FeedbackTimeout", DbType.Int32, ColumnProperty.NotNull, 8));
            }
            if (!Database.ColumnExists("Device", "Input2FeedbackTimeout"))
            {
                this.Database.AddColumn("Device", new Column("Input2FeedbackTimeout", DbType.Int32, ColumnProperty.NotNull, 8));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "Input1FeedbackTimeout"))
            {
                this.Database.RemoveColumn("Device", "Input1FeedbackTimeout");
            }
            if (Database.ColumnExists("Device", "Input2FeedbackTimeout"))
            {
                this.Database.RemoveColumn("Device", "Input2FeedbackTimeout");
            }
        }
    }
}
