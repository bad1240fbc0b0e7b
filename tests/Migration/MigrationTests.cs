/*
 * Builds one PostgreSQL database per test class with a unique name, migrates it from empty to the
 * last version, and drops it when the class finishes. xUnit creates MigratedDatabase once and
 * passes it to every MigrationTests constructor, so all tests work on the same schema. Helper
 * methods open a short-lived connection for each query. Some tests run a single migration's Down
 * directly against this shared database; two of them then call Up again.
 */
using System;
using System.Linq;
using Ixdalin.VALMEMEX.MigrationLibrary;
using Migrator;
using Migrator.Framework;
using Npgsql;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Migration
{
    /// <summary>
    /// A scratch database on the PostgreSQL stand-in (.ci/db-up), migrated the way Program.GetMigrator
    /// and MigrateDatabase do it, and dropped afterwards.
    /// </summary>
    public class MigratedDatabase : IDisposable
    {
        /// <summary>
        /// The maintenance database "postgres" is used for CREATE and DROP, because a database
        /// cannot be created or dropped over a connection to itself. Pooling is off, so closed
        /// connections really end.
        /// </summary>
        public const string Server = "Host=127.0.0.1;Username=valmemex;Password=valmemex;Database=postgres;Pooling=false";
        /// <summary>
        /// The "N" format writes 32 hex digits without hyphens, so the name is a valid unquoted
        /// identifier. It has 14 + 32 = 46 characters, under PostgreSQL's 63-character limit.
        /// </summary>
        public readonly string Name = "valmemex_test_" + Guid.NewGuid().ToString("N");
        public readonly string ConnectionString;
        public readonly int VersionBefore;

        public MigratedDatabase()
        {
            // CREATE DATABASE has to come first; the connection string and migrator below point at
            // the database it makes.
            Admin("CREATE DATABASE " + Name);
            // Only Database is replaced, so the test database keeps the server's credentials and
            // Pooling=false.
            ConnectionString = new NpgsqlConnectionStringBuilder(Server) { Database = Name }.ToString();
            var migrator = NewMigrator();
            // The version is read before migrating, so tests can check that the migration started
            // from an empty database.
            VersionBefore = migrator.CurrentVersion;
            migrator.MigrateToLastVersion();
        }

        /// <summary>
        /// Each call returns a new migrator over the same connection string, so its CurrentVersion
        /// is read fresh from the database.
        /// </summary>
        public Migrator.Migrator NewMigrator()
        {
            // Migrations are found in the assembly that holds State.
            return new Migrator.Migrator(ProviderFactory.Create("SqlServer", ConnectionString), typeof(State).Assembly, true);
        }

        /// <summary>
        /// PostgreSQL's count(*) returns bigint, which Npgsql gives back as Int64, so the cast
        /// holds. A query returning another type would throw InvalidCastException.
        /// </summary>
        public long Count(string sql)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                return (long)new NpgsqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// PostgreSQL stores unquoted names in lower case, so callers pass lower-case table names.
        /// The result is true only when exactly one public table matches.
        /// </summary>
        public bool TableExists(string table)
        {
            return Count("select count(*) from information_schema.tables where table_schema = 'public' and table_name = '" + table + "'") == 1;
        }

        /// <summary>
        /// IF EXISTS keeps Dispose from failing when the database is already gone. FORCE ends any
        /// open sessions that would otherwise block the drop.
        /// </summary>
        public void Dispose()
        {
            Admin("DROP DATABASE IF EXISTS " + Name + " WITH (FORCE)");
        }

        private static void Admin(string sql)
        {
            using (var connection = new NpgsqlConnection(Server))
            {
                connection.Open();
                new NpgsqlCommand(sql, connection).ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// The fixture is shared by the whole class, so a test that changes the schema affects what
    /// later tests in the class see.
    /// </summary>
    public class MigrationTests : IClassFixture<MigratedDatabase>
    {
        private readonly MigratedDatabase m_Db;

        public MigrationTests(MigratedDatabase db)
        {
            m_Db = db;
        }

        [Fact]
        public void EmptyDatabaseIsMigratedToTheLastVersionWithTheTablesTheDaosUse()
        {
            // The expected last version is the highest MigrationAttribute version in the
            // migrations assembly; Max throws if no type carries the attribute.
            var last = typeof(State).Assembly.GetTypes()
                .Select(t => (MigrationAttribute)Attribute.GetCustomAttribute(t, typeof(MigrationAttribute)))
                .Where(a => a != null).Max(a => a.Version);

            Assert.Equal(0, m_Db.VersionBefore);
            Assert.Equal(last, m_Db.NewMigrator().CurrentVersion);
            foreach (var table in new[] { "mappanel", "device", "area", "panelevent", "paneleventparameter", "valmemexoperator",
                                          "valmemexrole", "version", "activitylog", "panelsummary", "paneleventsummary" })
            {
                Assert.True(m_Db.TableExists(table), table);
            }
            // The seed operator must exist exactly once and be joined to the seeded role.
            Assert.Equal(1, m_Db.Count("select count(*) from valmemexoperator o join valmemexrole r on r.id = o.valmemexroleid where o.loginname = 'ACMSUser' and r.name = 'ACMSRole'"));
            Assert.Equal(1, m_Db.Count("select count(*) from version where databasetag = 'RPSforMAP'"));
        }

        [Fact]
        public void MigratingAgainDoesNothing()
        {
            var migrator = m_Db.NewMigrator();
            var version = migrator.CurrentVersion;
            var roles = m_Db.Count("select count(*) from valmemexrole");

            migrator.MigrateToLastVersion();

            Assert.Equal(version, migrator.CurrentVersion);
            Assert.Equal(roles, m_Db.Count("select count(*) from valmemexrole"));
        }

        [Fact]
        public void DownOfOneMigrationUndoesIt()
        {
            var provider = ProviderFactory.Create("SqlServer", m_Db.ConnectionString);
            // This precondition shows the column exists before Down, so the later check proves
            // Down removed it.
            Assert.True(provider.ColumnExists("PanelUser", "OIIUserName"));

            // Down is run directly on one migration instance, without the migrator, against the
            // shared database.
            new CreateTableMUMUser { Database = provider }.Down();

            Assert.False(m_Db.TableExists("mumuser"));
            Assert.False(provider.ColumnExists("PanelUser", "OIIUserName"));
        }

        [Fact]
        public void DownOfTheKeySwitchMigrationRemovesItsTablesAndColumns()
        {
            var provider = ProviderFactory.Create("SqlServer", m_Db.ConnectionString);

            // One Down must remove both key switch tables and the column it added to Device.
            new CreateKeySwitchTables { Database = provider }.Down();

            Assert.False(m_Db.TableExists("keyswitchaction"));
            Assert.False(m_Db.TableExists("keyswitchaction2area"));
            Assert.False(provider.ColumnExists("Device", "KeySwitchType"));
        }

        [Fact]
        public void DownOfThePanelSummaryRecreationBringsBackTheEarlierView()
        {
            var provider = ProviderFactory.Create("SqlServer", m_Db.ConnectionString);
            var migration = new ReCreateViewPanelSummary { Database = provider };

            // After Down the view must still exist, but without the firmware version column.
            migration.Down();

            Assert.True(m_Db.TableExists("panelsummary"));
            Assert.Equal(0, m_Db.Count("select count(*) from information_schema.columns where table_name = 'panelsummary' and column_name = 'panelfirmwareversion'"));
            // Up runs after the assertions, so the later view returns for the other tests on the
            // shared database.
            migration.Up();
        }

        [Fact]
        public void MigrationWithAnIndexCanBeAppliedAgainAfterItsDown()
        {
            var provider = ProviderFactory.Create("SqlServer", m_Db.ConnectionString);
            var migration = new AppendColumnsForAT3000 { Database = provider };

            // Down then Up must run without error; the restored column shows that Up completed.
            migration.Down();
            migration.Up();

            Assert.True(provider.ColumnExists("MapPanel", "ForceArmFromKeyswitch"));
        }
    }
}
