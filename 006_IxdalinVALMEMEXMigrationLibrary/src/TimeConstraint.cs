using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  /// <summary>
  /// This is the database migration that will set the
  /// TimeConstraintRunOnRefDateTime field in the database.
  /// </summary>
  [Migration(63)]
  public class TimeConstraint : Migration
  {
    /// <summary>
    /// Adds the reference time a scheduled action's time constraint runs from.
    /// </summary>
    public override void Up()
    {
      if (!this.Database.ColumnExists("ScheduledAction", "TimeConstraintRunOnRefDateTime"))
      {
        // Existing rows get the server's UTC time at the moment the column is added, as a database
        // default expression rather than a fixed value.
        this.Database.AddColumn("ScheduledAction", new Column("TimeConstraintRunOnRefDateTime", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()"));
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("ScheduledAction", "TimeConstraintRunOnRefDateTime"))
      {
        this.Database.RemoveColumn("ScheduledAction", "TimeConstraintRunOnRefDateTime");
      }
    }
  }
}
