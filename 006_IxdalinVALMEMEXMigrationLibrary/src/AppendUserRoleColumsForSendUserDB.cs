/*
 * Migration 138 adds two ValmemexRole permission flags, AddChangeDeleteUsers and
 * AddChangeDeleteUsersAndProfiles, both defaulting to true. It also adds a MapPanel flag,
 * AllowSendingUserDBEvenIfArmed, defaulting to false. All three are non-nullable booleans, and
 * each is added only when missing.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(138)]
    public class AppendUserRoleColumsForSendUserDB : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("ValmemexRole", "AddChangeDeleteUsers"))
            {
                // A default of true means every existing role is granted this permission when the
                // column is created.
                Database.AddColumn("ValmemexRole",
                 new Column("AddChangeDeleteUsers", DbType.Boolean, ColumnProperty.NotNull, true));
            }

            if (!Database.ColumnExists("ValmemexRole", "AddChangeDeleteUsersAndProfiles"))
            {
                Database.AddColumn("ValmemexRole",
                 new Column("AddChangeDeleteUsersAndProfiles", DbType.Boolean, ColumnProperty.NotNull, true));
            }

            if (!Database.ColumnExists("MapPanel", "AllowSendingUserDBEvenIfArmed"))
            {
                // Existing panels get false for this flag.
                Database.AddColumn("MapPanel",
                 new Column("AllowSendingUserDBEvenIfArmed", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        /// <summary>
        /// Down only covers the two ValmemexRole columns.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("ValmemexRole", "AddChangeDeleteUsers"))
            {
                Database.RemoveColumn("ValmemexRole", "AddChangeDeleteUsers");
            }

            if (Database.ColumnExists("ValmemexRole", "AddChangeDeleteUsersAndProfiles"))
            {
                Database.RemoveColumn("ValmemexRole", "AddChangeDeleteUsersAndProfiles");
            }
        }
    }
}
