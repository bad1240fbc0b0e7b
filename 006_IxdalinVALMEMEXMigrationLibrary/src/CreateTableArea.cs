/*
 * Creates the Area table as migration 2 and removes it on rollback. Up builds the table in one
 * AddTable call, then runs raw T-SQL for a unique nonclustered index on (AreaDiscriminator, Id).
 * The index has to follow the table because it names dbo.Area, and its syntax (the dbo schema, the
 * WITH options and ON [PRIMARY]) ties this step to SQL Server. Id is an identity primary key, and
 * the server fills Guid through newId() when no value is given. Most other NotNull columns have no
 * default, so every insert must supply them, for example AreaDiscriminator (at most 20
 * characters), Name (at most 50), SIID, and the delay and bell times. Columns declared with only a
 * type, such as ParentAreaId or AreaType, take whatever nullability the migration library applies
 * by default.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
	/// The area object.
	/// </summary>
	[Migration(2)]
	public class CreateTableArea : Migration
	{
		/// <summary>
		/// Carries out the migration to add a new table to the database.
		/// </summary>
		public override void Up()
		{
			// ---------------------------------------------------------------------------------------
			#region create the revised area table
			Database.AddTable("Area",
			     new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity)
			    ,new Column("AreaDiscriminator", DbType.String, 20, ColumnProperty.NotNull)
			    ,new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()")
			    ,new Column("Hash", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("Name", DbType.String, 50, ColumnProperty.NotNull)
			    ,new Column("SIID", DbType.String, 200, ColumnProperty.NotNull)
			    ,new Column("Visible", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("UserArmable", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("BellTestOnClose", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("BellTestOnTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("FirstEntryDelayTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("SecondEntryDelayTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("FirstExitDelayTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("SecondExitDelayTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("AccountNumber", DbType.String, 50, ColumnProperty.Null)
			    ,new Column("BellTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("AbortTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("AbortTimeUnit", DbType.Int16, ColumnProperty.NotNull)
			    ,new Column("CancelTime", DbType.Int32, ColumnProperty.NotNull)
			    ,new Column("PanelId", DbType.Int32, ColumnProperty.Null)
			    ,new Column("ParentAreaId", DbType.Int32)
			    ,new Column("SwingerBypassTime", DbType.Int32)
			    ,new Column("AutoChimeMode", DbType.Int16)
			    ,new Column("ForceArmBypassMax", DbType.Int16)
			    ,new Column("MaxBypassCount", DbType.Int32)
			    ,new Column("AttemptToArmCpaWhenArming", DbType.Boolean)
			    ,new Column("CanArmOnlyIfCpaArmed", DbType.Boolean)
			    ,new Column("AttemptToDisarmCpaWhenDisarming", DbType.Boolean)
			    ,new Column("CanDisarmOnlyIfCpaDisarmed", DbType.Boolean)
			    ,new Column("CanArmOnlyIfChildAreasArmed", DbType.Int16)
			    ,new Column("AttemptToArmChildAreasWhenArming", DbType.Int16)
				,new Column("AreaType", DbType.Int16)
				,new Column("AllowDisarmIfPendingSystemSummaryAlarm", DbType.Int16)
				,new Column("CpaToAllAreaArmRelationship", DbType.Int16)
				,new Column("CpaToAllAreaDisarmRelationship", DbType.Int16)
				,new Column("AutoDisarmWhenAllAreasDisarmed", DbType.Int16)
			   );
			#endregion
			// ---------------------------------------------------------------------------------------
			#region create indexes
			Database.ExecuteNonQuery(@"
CREATE UNIQUE NONCLUSTERED INDEX UI_Area$Discriminator ON dbo.Area
	(
	AreaDiscriminator,
	Id
	) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ");
			#endregion
			// ---------------------------------------------------------------------------------------
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
			// Dropping the table also drops the unique index built in Up, so no separate step
			// removes it. Every Area row is lost, and running Up again starts from an empty table.
			Database.RemoveTable("Area");
		}
	}
}
