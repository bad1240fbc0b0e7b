/*
 * Migration 71 creates tblLPRMiscOptions, tblReportingOutputSet and tblReportingEvents, and adds a
 * nullable LPRMiscOptionsId column to MapPanel. Each table has an identity Id, a Guid defaulting
 * to newId() and a Hash. No foreign keys are declared here, so the database does not check any of
 * the integer Id columns against another table. Down drops the three tables and then the MapPanel
 * column.
 */
using System.Data;

using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(71)]
  public class CreateTableMiscOptions : Migration
  {
    public override void Up()
    {
      #region Create LPRMiscOptions table

      // Every column except Guid is NOT NULL with no default, so inserts must supply all of them.
      // PrintInSilentMode and PrintevenIfAreaArmed are stored as integers, not booleans.
      Database.AddTable("tblLPRMiscOptions", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet1Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet2Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet3Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet4Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet5Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingOutputSet7Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents1Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents2Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents3Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents4Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents5Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents6Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportingEvents7Id", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("PrintInSilentMode", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("PrintevenIfAreaArmed", DbType.Int32, ColumnProperty.NotNull));
      #endregion Create LPRMiscOptions table
      #region Create tblReportingOutputSet table

      // Apart from the shared Id, Guid and Hash columns, each row holds four required integers
      // with no defaults.
      Database.AddTable("tblReportingOutputSet", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("ReportableEvent", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("DefaultState", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("LineStatusRestoral", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("LineRestoralEvent", DbType.Int32, ColumnProperty.NotNull));
      
      #endregion Create tblReportingOutputSet table
      #region Create tblReportingEvents table
      
      // Like tblReportingOutputSet, this table holds four required integers besides Id, Guid and
      // Hash, with no defaults.
      Database.AddTable("tblReportingEvents", new Column("Id", DbType.Int32, ColumnProperty.Unsigned | ColumnProperty.PrimaryKeyWithIdentity),
                                       new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                       new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("IsReported", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("InstallerReport", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("DetectReportedTriggerAction", DbType.Int32, ColumnProperty.NotNull),
                                       new Column("LoggingEventType", DbType.Int32, ColumnProperty.NotNull));
      
      #endregion Create tblReportingEvents table

      // The column is nullable with no default, so existing panels get NULL. The check lets Up run
      // again without error.
      if (!this.Database.ColumnExists("MapPanel", "LPRMiscOptionsId"))
      {
        this.Database.AddColumn("MapPanel", new Column("LPRMiscOptionsId", DbType.Int32, ColumnProperty.Null));
      }
    }

    public override void Down()
    {
      // This migration creates no keys on these tables, so they are dropped in any order and
      // before the column is removed.
      Database.RemoveTable("tblLPRMiscOptions");
      Database.RemoveTable("tblReportingOutputSet");
      Database.RemoveTable("tblReportingEvents");
      // The guard skips the removal when the column is already gone.
      if (this.Database.ColumnExists("MapPanel", "LPRMiscOptionsId"))
      {
        this.Database.RemoveColumn("MapPanel", "LPRMiscOptionsId");
      }
    }
  }
}
