/*
 * Migration 148 adds four boolean permission columns to OperationSet, a threshold integer to
 * MapPanel and a boolean to PanelUser, and Down drops the same six. Each column is NotNull with a
 * default, so rows present when it is added take that default: true for MayClearMainPowerFailure
 * and MayClearATS, false for MayClearCPURestart, IsInstallerPermissionSet and IsNewUserCreated,
 * and 80 for PanelMemoryThreshold. Every step checks ColumnExists first, so a rerun skips work
 * already done.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(148)]
    public class MayClearMainPowerFailure : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OperationSet", "MayClearMainPowerFailure"))
            {
                // Existing operation sets get this permission, and MayClearATS below, as true,
                // while MayClearCPURestart starts as false.
                Database.AddColumn("OperationSet", new Column("MayClearMainPowerFailure", DbType.Boolean, ColumnProperty.NotNull, true));
            }
            if (!Database.ColumnExists("OperationSet", "MayClearATS"))
            {
                Database.AddColumn("OperationSet", new Column("MayClearATS", DbType.Boolean, ColumnProperty.NotNull, true));
            }
            if (!Database.ColumnExists("MapPanel", "PanelMemoryThreshold"))
            {
                // Every existing panel starts with 80, and the NotNull rule keeps any later row
                // from leaving it empty.
                Database.AddColumn("MapPanel", new Column("PanelMemoryThreshold", DbType.Int32, ColumnProperty.NotNull, 80));
            }
            if (!Database.ColumnExists("PanelUser", "IsNewUserCreated"))
            {
                // Existing panel users are all set to false here.
                Database.AddColumn("PanelUser", new Column("IsNewUserCreated", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("OperationSet", "MayClearCPURestart"))
            {
                Database.AddColumn("OperationSet", new Column("MayClearCPURestart", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("OperationSet", "IsInstallerPermissionSet"))
            {
                Database.AddColumn("OperationSet", new Column("IsInstallerPermissionSet", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        /// <summary>
        /// Each column is dropped only if present, so Down also runs on a schema where Up stopped
        /// partway; values stored in these columns are lost.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("OperationSet", "MayClearMainPowerFailure"))
            {
                Database.RemoveColumn("OperationSet", "MayClearMainPowerFailure");
            }
            if (Database.ColumnExists("OperationSet", "MayClearATS"))
            {
                Database.RemoveColumn("OperationSet", "MayClearATS");
            }
            if (Database.ColumnExists("MapPanel", "PanelMemoryThreshold"))
            {
                Database.RemoveColumn("MapPanel", "PanelMemoryThreshold");
            }
            if (Database.ColumnExists("PanelUser", "IsNewUserCreated"))
            {
                Database.RemoveColumn("PanelUser", "IsNewUserCreated");
            }
            if (Database.ColumnExists("OperationSet", "MayClearCPURestart"))
            {
                Database.RemoveColumn("OperationSet", "MayClearCPURestart");
            }
            if (Database.ColumnExists("OperationSet", "IsInstallerPermissionSet"))
            {
                Database.RemoveColumn("OperationSet", "IsInstallerPermissionSet");
            }
        }
    }
}
