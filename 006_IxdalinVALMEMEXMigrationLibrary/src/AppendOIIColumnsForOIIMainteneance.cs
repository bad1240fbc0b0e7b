using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Migration 127 adds two flags that both default to false, so existing panels do not allow TLS
    /// 1.0 and existing devices keep magnetic supervision.
    /// </summary>
    [Migration(127)]
    public class AppendOIIColumnsForOIIMainteneance : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("MapPanel", "AllowTLSv10"))
            {
                Database.AddColumn("MapPanel", new Column("AllowTLSv10", DbType.Boolean, ColumnProperty.NotNull, false));
            }

            if(!Database.ColumnExists("Device", "IgnoreMagneticSupervision"))
            {
                Database.AddColumn("Device", new Column("IgnoreMagneticSupervision", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        /// <summary>
        /// Each removal is guarded, so rolling back twice does nothing.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "AllowTLSv10"))
            {
                Database.RemoveColumn("MapPanel", "AllowTLSv10");
            }

            if (Database.ColumnExists("Device", "IgnoreMagneticSupervision"))
            {
                Database.RemoveColumn("Device", "IgnoreMagneticSupervision");
            }
        }
    }
}
