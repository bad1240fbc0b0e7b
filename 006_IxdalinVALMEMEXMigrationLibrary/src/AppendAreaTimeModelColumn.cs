/*
 * Migration 81 adds a nullable integer Area.TimeModelId and a non-nullable boolean
 * OperationSet.MayEditBlockingTime, and Down removes both. Each step first checks ColumnExists, so
 * either direction can run on a schema where the column is already present or already gone.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(81)]
    public class AppendAreaTimeModelColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Area", "TimeModelId"))
            {
                Database.AddColumn("Area",
                 new Column("TimeModelId", DbType.Int32, ColumnProperty.Null, 0));
            }           

            if (!Database.ColumnExists("OperationSet", "MayEditBlockingTime"))
            {
                // NotNull with a default of false lets the column be added to a table that already
                // has rows, and those rows get false.
                Database.AddColumn("OperationSet",
                 new Column("MayEditBlockingTime", DbType.Boolean, ColumnProperty.NotNull, false));
            }

        }

        public override void Down()
        {
            if (Database.ColumnExists("Area", "TimeModelId"))
            {
                Database.RemoveColumn("Area", "TimeModelId");
            }

            if (Database.ColumnExists("OperationSet", "MayEditBlockingTime"))
            {
                Database.RemoveColumn("OperationSet", "MayEditBlockingTime");
            }
        }
    }
}
