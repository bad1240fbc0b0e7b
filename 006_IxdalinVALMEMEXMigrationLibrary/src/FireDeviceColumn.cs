/*
 * Adds seven columns across three tables: three nullable fire-device settings and a non-nullable
 * Feedback flag on Device, two nullable integer columns on tblLPRMiscOptions, and a non-nullable
 * RequirePasscodeForDisarming flag on Area. Down removes the same seven in the same order. Each
 * add and removal is guarded by its own existence check, so the migration can run against a schema
 * holding any subset of these columns.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Version 97 puts this step between migrations 96 and 98 in run order.
    /// </summary>
    [Migration(97)]
    public class FireDeviceColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "SensitivityAlternative"))
            {
                // A nullable column without a default leaves existing rows null, so no default is
                // needed here or for the two indicator flags that follow.
                this.Database.AddColumn("Device", new Column("SensitivityAlternative", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "OperatingIndicator"))
            {
                this.Database.AddColumn("Device", new Column("OperatingIndicator", DbType.Boolean, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "RemoteAlarmIndicator"))
            {
                this.Database.AddColumn("Device", new Column("RemoteAlarmIndicator", DbType.Boolean, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("tblLPRMiscOptions", "ReportingEvents8Id"))
            {
                // ReportingEvents8Id and ReportingOutputSet6Id are plain nullable integers; no
                // foreign key is added for them here.
                this.Database.AddColumn("tblLPRMiscOptions", new Column("ReportingEvents8Id", DbType.Int32, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("tblLPRMiscOptions", "ReportingOutputSet6Id"))
            {
                this.Database.AddColumn("tblLPRMiscOptions", new Column("ReportingOutputSet6Id", DbType.Int32, ColumnProperty.Null));
            }
            if(!Database.ColumnExists("Device", "Feedback"))
            {
                // Feedback and RequirePasscodeForDisarming are NotNull, so their false default is
                // what existing Device and Area rows receive.
                this.Database.AddColumn("Device", new Column("Feedback", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("Area", "RequirePasscodeForDisarming"))
            {
                this.Database.AddColumn("Area", new Column("RequirePasscodeForDisarming", DbType.Boolean, ColumnProperty.NotNull, false));
            }

        }

        public override void Down()
        {
            // Removal goes column by column and skips any column that is already gone.
            if (Database.ColumnExists("Device", "SensitivityAlternative"))
            {
                this.Database.RemoveColumn("Device", "SensitivityAlternative");
            }
            if (Database.ColumnExists("Device", "OperatingIndicator"))
            {
                this.Database.RemoveColumn("Device", "OperatingIndicator");
            }
            if (Database.ColumnExists("Device", "RemoteAlarmIndicator"))
            {
                this.Database.RemoveColumn("Device", "RemoteAlarmIndicator");
            }
            if (Database.ColumnExists("tblLPRMiscOptions", "ReportingEvents8Id"))
            {
                this.Database.RemoveColumn("tblLPRMiscOptions", "ReportingEvents8Id");
            }
            if (Database.ColumnExists("tblLPRMiscOptions", "ReportingOutputSet6Id"))
            {
                this.Database.RemoveColumn("tblLPRMiscOptions", "ReportingOutputSet6Id");
            }
            if (Database.ColumnExists("Device", "Feedback"))
            {
                this.Database.RemoveColumn("Device", "Feedback");
            }
            if (Database.ColumnExists("Area", "RequirePasscodeForDisarming"))
            {
                this.Database.RemoveColumn("Area", "RequirePasscodeForDisarming");
            }
        }
    }
}
