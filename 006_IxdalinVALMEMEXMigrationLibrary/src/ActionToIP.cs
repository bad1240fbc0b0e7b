using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// This migration creates a new table that links actions to IPs.
    /// </summary>
    [Migration(66)]
    public class ActionToIP : Migration
    {
        /// <summary>
        /// Doing the change ie adding the stuff
        /// </summary>
        public override void Up()
        {
            // Pure link table: each row pairs one action with one IP entry.
            Database.AddTable("Action2IP",
               new Column("ActionId", DbType.Int32, ColumnProperty.NotNull),
               new Column("IPId", DbType.Int32, ColumnProperty.NotNull)
            );

            //fk to action
            Database.AddPrimaryKey("PK_Action2IP", "Action2IP", new [] {"ActionId", "IPId"});
            // Only ActionId gets a foreign key; IPId is not tied to any table by this migration.
            // The Action table must already exist when this runs.
            Database.AddForeignKey("FK_Action2IP_Action", "Action2IP", "ActionId", "Action", "Id");
        }

        /// <summary>
        /// Undoing the change ie removing the stuff
        /// </summary>
        public override void Down()
        {
            // Dropping the table removes its primary and foreign keys with it.
            Database.RemoveTable("Action2IP");
        }
    }
}
