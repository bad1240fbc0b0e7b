using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Npgsql;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// The program's database: its connection string (a setting in the application's config file,
    /// entry "ValmemexDatabase" of connectionStrings), whether it exists, and creating, backing up
    /// and restoring it. Stand-in: the database server is PostgreSQL (Npgsql) instead of SQL Server;
    /// backup and restore use its pg_dump / pg_restore tools.
    /// </summary>
    public class DatabaseManager
    {
        #region Fields
        /// <summary>
        /// Name of the connection string setting.
        /// </summary>
        public const string ConnectionStringName = "ValmemexDatabase";
        private const string DefaultConnectionString = "Host=127.0.0.1;Port=5432;Database=valmemex;Username=valmemex;Password=valmemex";
        private readonly NpgsqlConnectionStringBuilder m_Builder;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DatabaseManager class for a connection string.
        /// </summary>
        /// <param name="connectionString">Connection string, in PostgreSQL or in SQL Server form.</param>
        public DatabaseManager(string connectionString)
        {
            m_Builder = ToServerForm(connectionString);
        }
        #endregion

        #region Settings

        /// <summary>
        /// Gets the connection string from the settings; without a setting the database
        /// "valmemex" on this machine (127.0.0.1) is used.
        /// </summary>
        public static string GetConnectionString()
        {
            // Read from the file each time, so a string stored by SetConnectionString is seen at once.
            ConnectionStringSettings setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                .ConnectionStrings.ConnectionStrings[ConnectionStringName];
            return setting == null || string.IsNullOrEmpty(setting.ConnectionString) ? DefaultConnectionString : setting.ConnectionString;
        }

        /// <summary>
        /// Stores the connection string in the settings, with the database name put into it.
        /// </summary>
        /// <param name="connectionString">Connection string to store (the Options page writes the SQL Server form).</param>
        /// <param name="databaseName">Database name; empty keeps the one in the string.</param>
        public static void SetConnectionString(string connectionString, string databaseName)
        {
            NpgsqlConnectionStringBuilder builder = ToServerForm(connectionString);
            if (!string.IsNullOrEmpty(databaseName))
            {
                builder.Database = databaseName;
            }

            System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.ConnectionStrings.ConnectionStrings.Remove(ConnectionStringName);
            configuration.ConnectionStrings.ConnectionStrings.Add(
                new ConnectionStringSettings(ConnectionStringName, builder.ConnectionString, "Npgsql"));
            configuration.Save(ConfigurationSaveMode.Modified);
        }
        /// <summary>
        /// Makes a (closed) connection to the configured database, for code that sends its own SQL.
        /// </summary>
        public static System.Data.Common.DbConnection CreateConnection()
        {
            return CreateConnection(GetConnectionString());
        }

        /// <summary>
        /// Makes a (closed) connection for a connection string.
        /// </summary>
        public static System.Data.Common.DbConnection CreateConnection(string connectionString)
        {
            return new NpgsqlConnection(ToServerForm(connectionString).ConnectionString);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        public string DatabaseName
        {
            get { return m_Builder.Database; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Tells whether the database exists on the server.
        /// </summary>
        public bool DatabaseExists()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(m_Builder.ConnectionString))
            {
                try
                {
                    connection.Open();
                    return true;
                }
                catch (PostgresException ex) when (ex.SqlState == "3D000")
                {
                    // invalid_catalog_name: the server is there, the database is not.
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the server's version, e.g. "15.3".
        /// </summary>
        public string DatabaseVersion()
        {
            using (NpgsqlConnection connection = OpenServerConnection())
            using (NpgsqlCommand command = new NpgsqlCommand("SHOW server_version", connection))
            {
                return (string)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Creates the (empty) database. The server keeps its own data folder, so the folder a
        /// SQL Server database file would go to is not used.
        /// </summary>
        /// <param name="path">Folder chosen for the database file.</param>
        public void CreateSqlServerDatabase(string path)
        {
            using (NpgsqlConnection connection = OpenServerConnection())
            using (NpgsqlCommand command = new NpgsqlCommand(
                string.Format("CREATE DATABASE \"{0}\"", DatabaseName.Replace("\"", "\"\"")), connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes a backup of the database to a file.
        /// </summary>
        public void Backup(string fileName)
        {
            RunTool("pg_dump", string.Format("--format=custom --file=\"{0}\" {1}", fileName, ToolConnectionArguments()));
        }

        /// <summary>
        /// Replaces the database's content with a backup file.
        /// </summary>
        public void Restore(string fileName)
        {
            RunTool("pg_restore", string.Format("--clean --if-exists --no-owner {0} \"{1}\"", ToolConnectionArguments(), fileName));
        }

        /// <summary>
        /// Tells whether a backup file was made from a database of this name.
        /// </summary>
        public bool CheckDatabaseNameForRestoral(string fileName)
        {
            string list = RunTool("pg_restore", string.Format("--list \"{0}\"", fileName));

            foreach (string line in list.Split('\n'))
            {
                int index = line.IndexOf("dbname:", StringComparison.Ordinal);
                if (index >= 0)
                {
                    return line.Substring(index + "dbname:".Length).Trim() == DatabaseName;
                }
            }

            return false;
        }

        /// <summary>
        /// Shows the server and database, e.g. "127.0.0.1/valmemex".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}/{1}", m_Builder.Host, DatabaseName);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads a connection string in either form; the SQL Server keys the Options page writes
        /// (Data Source, Initial Catalog, Uid, Pwd, Integrated Security) become PostgreSQL's.
        /// </summary>
        private static NpgsqlConnectionStringBuilder ToServerForm(string connectionString)
        {
            System.Data.Common.DbConnectionStringBuilder source = new System.Data.Common.DbConnectionStringBuilder();
            source.ConnectionString = connectionString;
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();

            foreach (string key in source.Keys)
            {
                string value = System.Convert.ToString(source[key]);
                switch (key.ToLowerInvariant())
                {
                    case "data source":
                        // "server\INSTANCE" or "server,port" of SQL Server: the host is the part before.
                        builder.Host = value.Split('\\', ',')[0];
                        break;
                    case "initial catalog":
                        builder.Database = value;
                        break;
                    case "uid":
                    case "user id":
                        builder.Username = value;
                        break;
                    case "pwd":
                        builder.Password = value;
                        break;
                    case "integrated security":
                        builder.IntegratedSecurity = value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("sspi", StringComparison.OrdinalIgnoreCase);
                        break;
                    default:
                        builder[key] = value;
                        break;
                }
            }

            return builder;
        }

        /// <summary>
        /// Opens a connection to the server's maintenance database (the program's may not exist yet).
        /// </summary>
        private NpgsqlConnection OpenServerConnection()
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(m_Builder.ConnectionString);
            builder.Database = "postgres";

            NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        private string ToolConnectionArguments()
        {
            return string.Format("--host={0} --port={1} --username=\"{2}\" --no-password --dbname=\"{3}\"",
                m_Builder.Host, m_Builder.Port, m_Builder.Username, DatabaseName);
        }

        private string RunTool(string tool, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(tool, arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;
            startInfo.EnvironmentVariables["PGPASSWORD"] = m_Builder.Password ?? string.Empty;

            using (Process process = Process.Start(startInfo))
            {
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new IOException(string.Format("{0} failed: {1}", tool, error.Result.Trim()));
                }

                return output;
            }
        }
        #endregion
    }
}
