/*
 * Migration 28 creates the ScheduledAction table. Its arm constraint and time constraint settings
 * are stored as flat groups of columns on the same row.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(28)]
   	public class CreateTableScheduledAction : Migration
	{
		public override void Up()
		{
			// IsEnabled, MayBeEditedAtKeypad and ProcessIfMissed are NotNull and default to true,
			// so an insert that omits them stores true. Hash and Name have no default and must
			// always be supplied. The ArmConstraint and TimeConstraint columns carry no NotNull
			// flag. PanelId gets its MapPanel foreign key in migration 50.
			Database.AddTable("ScheduledAction",
				new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
				new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
				new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
				new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
				new Column("PanelId", DbType.Int32, ColumnProperty.Null),
				new Column("IsEnabled", DbType.Boolean, ColumnProperty.NotNull, true),
				new Column("MayBeEditedAtKeypad", DbType.Boolean, ColumnProperty.NotNull, true),
				
				new Column("ArmConstraintAreaId", DbType.Int32),
				new Column("ArmConstraintArmedAllOnDelay", DbType.Boolean),
				new Column("ArmConstraintArmedAllOnInstant", DbType.Boolean),
				new Column("ArmConstraintDisarmAll", DbType.Boolean),
				new Column("ArmConstraintEnabled", DbType.Boolean),

				new Column("TimeConstraintDayOfMonth", DbType.Int32),
				new Column("TimeConstraintFrequency", DbType.Int16),
				new Column("TimeConstraintRunOnDateTime", DbType.DateTime),
				new Column("TimeConstraintRunOnMinute", DbType.Int32),
				new Column("TimeConstraintRunOnWeekdays", DbType.Int16),
				new Column("TimeConstraintTimeOfDay", DbType.DateTime),
				new Column("HolidayUsage", DbType.Int16),

				new Column("ProcessIfMissed", DbType.Boolean, ColumnProperty.NotNull, true)
			);
		}

		public override void Down()
		{
			// Action rows reference this table through the key added in migration 37. That
			// migration is undone before this one on rollback.
			Database.RemoveTable("ScheduledAction");
		}		
	}
}
