using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(112)]
    public class AppendEnGrade3Columns : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("MapPanel", "AreMandatoryEventsSupported"))
            {
                Database.AddColumn("MapPanel", new Column("AreMandatoryEventsSupported", DbType.Boolean, ColumnProperty.NotNull, false));
            }

            if (!Database.ColumnExists("MapPanel", "IsInternalTamperAlarmReported"))
            {
                Database.AddColumn("MapPanel", new Column("IsInternalTamperAlarmReported", DbType.Boolean, ColumnProperty.NotNull, false));
            }

            if(!Database.ColumnExists("MapPanel", "EnGrade3EventCount"))
            {
                // A default of 0 gives every existing panel row a count that satisfies NOT NULL,
                // with no separate data fill needed.
                Database.AddColumn("MapPanel", new Column("EnGrade3EventCount", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("MapPanel", "OnboardTamperTobeReported"))
            {
                Database.AddColumn("MapPanel", new Column("OnboardTamperTobeReported", DbType.Boolean, ColumnProperty.NotNull, false));
            }


        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "AreMandatoryEventsSupported"))
            {
                Database.RemoveColumn("MapPanel", "AreMandatoryEventsSupported");
            }

            if (Database.ColumnExists("MapPanel", "IsInternalTamperAlarmReported"))
            {
                Database.RemoveColumn("MapPanel", "IsInternalTamperAlarmReported");
            }

            if (Database.ColumnExists("MapPanel", "EnGrade3EventCount"))
            {
                Database.RemoveColumn("MapPanel", "EnGrade3EventCount");
            }

            if (Database.ColumnExists("MapPanel", "OnboardTamperTobeReported"))
            {
                Database.RemoveColumn("MapPanel", "OnboardTamperTobeReported");
            }
        }
    }
}
