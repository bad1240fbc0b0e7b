/*
 * Adds network-authentication and key-related columns to MapPanel, IPReceiver and ValmemexOperator
 * as migration 145, and Down drops the same ten columns. Every add and every removal is guarded by
 * ColumnExists, so a step is skipped when the schema already matches, and a run that stopped
 * partway can be repeated without hitting a duplicate or missing column.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// The number is the version the migrator records once Up succeeds and uses to order this
    /// migration among the others, so it must stay unique.
    /// </summary>
    [Migration(145)]
    public class AppendNetworkAuthentication : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "NetworkAuthEnable"))
            {
                // Nullable, so existing rows need no value; the 0 is only the default, which a
                // boolean column holds as false.
                Database.AddColumn("MapPanel", new Column("NetworkAuthEnable", DbType.Boolean, ColumnProperty.Null, 0));
            }

            if (!Database.ColumnExists("MapPanel", "NetworkAuthType"))
            {
                // A NotNull column added to a table that may already hold rows needs this default
                // of 0 to fill those rows.
                Database.AddColumn("MapPanel", new Column("NetworkAuthType", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("MapPanel", "NetworkAuthUserName"))
            {
                // Capped at 50 characters with no default, so existing panels get null here and in
                // the passcode column below.
                Database.AddColumn("MapPanel", new Column("NetworkAuthUserName", DbType.String, 50, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("MapPanel", "NetworkAuthPasscode"))
            {
                Database.AddColumn("MapPanel", new Column("NetworkAuthPasscode", DbType.String, 50, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("MapPanel", "TLSVersions"))
            {
                // Existing panels get 1 here, the only MapPanel column in this migration whose
                // default is not 0.
                Database.AddColumn("MapPanel", new Column("TLSVersions", DbType.Int32, ColumnProperty.NotNull, 1));
            }

            if (!Database.ColumnExists("IPReceiver", "SessionKeyLength"))
            {
                Database.AddColumn("IPReceiver", new Column("SessionKeyLength", DbType.Int32, ColumnProperty.NotNull, 1));
            }

            if (!Database.ColumnExists("IPReceiver", "InitialKey"))
            {
                // InitialKey allows 256 characters, the two columns after it 100 each, and all
                // three start null.
                Database.AddColumn("IPReceiver", new Column("InitialKey", DbType.String, 256, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("IPReceiver", "DeviceIdentifier"))
            {
                Database.AddColumn("IPReceiver", new Column("DeviceIdentifier", DbType.String, 100, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("IPReceiver", "InitialKeyChecksum"))
            {
                Database.AddColumn("IPReceiver", new Column("InitialKeyChecksum", DbType.String, 100, ColumnProperty.Null));
            }
			if (!Database.ColumnExists("ValmemexOperator", "Layout"))
			{
				Database.AddColumn("ValmemexOperator", new Column("Layout", DbType.Int32, ColumnProperty.NotNull, 0));
			}
		}

        /// <summary>
        /// Dropping a column discards what it stored, so running Down and then Up again leaves the
        /// defaults, not the earlier values.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "NetworkAuthEnable"))
            {
                Database.RemoveColumn("MapPanel", "NetworkAuthEnable");
            }

            if (Database.ColumnExists("MapPanel", "NetworkAuthType"))
            {
                Database.RemoveColumn("MapPanel", "NetworkAuthType");
            }

            if (Database.ColumnExists("MapPanel", "NetworkAuthUserName"))
            {
                Database.RemoveColumn("MapPanel", "NetworkAuthUserName");
            }

            if (Database.ColumnExists("MapPanel", "NetworkAuthPasscode"))
            {
                Database.RemoveColumn("MapPanel", "NetworkAuthPasscode");
            }

            if (Database.ColumnExists("MapPanel", "TLSVersions"))
            {
                Database.RemoveColumn("MapPanel", "TLSVersions");
            }

            if (Database.ColumnExists("IPReceiver", "SessionKeyLength"))
            {
                Database.RemoveColumn("IPReceiver", "SessionKeyLength");
            }

            if (Database.ColumnExists("IPReceiver", "InitialKey"))
            {
                Database.RemoveColumn("IPReceiver", "InitialKey");
            }

            if (Database.ColumnExists("IPReceiver", "DeviceIdentifier"))
            {
                Database.RemoveColumn("IPReceiver", "DeviceIdentifier");
            }

            if (Database.ColumnExists("IPReceiver", "InitialKeyChecksum"))
            {
                Database.RemoveColumn("IPReceiver", "InitialKeyChecksum");
            }

			if (Database.ColumnExists("ValmemexOperator", "Layout"))
			{
				Database.RemoveColumn("ValmemexOperator", "Layout");
			}
		}
    }
}
