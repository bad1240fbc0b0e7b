/*
 * Creates the DayModel table as migration 11 and drops it on rollback. Each row stores three time
 * intervals, and each interval has separate hour, minute and second columns for its start and its
 * stop.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(11)]
  public class CreateTableDayModel : Migration
  {
    public override void Up()
    {
      // Guid defaults to the database expression newId(), so inserts may omit it. Hash, Name and
      // BelongsToId have no default and must be supplied.
      this.Database.AddTable("DayModel", new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
                                         new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                                         new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                                         new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
                                         new Column("BelongsToId", DbType.Int32, ColumnProperty.NotNull),
                                         new Column("FirstIntervalStartHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("FirstIntervalStartMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("FirstIntervalStartSecond", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("FirstIntervalStopHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("FirstIntervalStopMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("FirstIntervalStopSecond", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStartHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStartMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStartSecond", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStopHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStopMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("SecondIntervalStopSecond", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStartHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStartMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStartSecond", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStopHour", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStopMinute", DbType.Int16, ColumnProperty.NotNull, 0),
                                         new Column("ThirdIntervalStopSecond", DbType.Int16, ColumnProperty.NotNull, 0));
    }

    public override void Down()
    {
      this.Database.RemoveTable("DayModel");
    }
  }
}
