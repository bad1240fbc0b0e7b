// Stand-in for Migrator.NET's transformation provider. The program was written for SQL Server;
// PostgreSQL stands in for it here, so every call becomes PostgreSQL DDL/SQL whatever provider name
// is asked for. Names are folded to lower case, as PostgreSQL does for the unquoted names in the
// program's own SQL. The T-SQL forms that the migrations hand to ExecuteNonQuery are turned into
// PostgreSQL's before they run (see Translate).
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace Migrator.Framework
{
    public class TransformationProvider : IDisposable
    {
        private readonly NpgsqlConnection m_Connection;
        private NpgsqlTransaction m_Transaction;

        public TransformationProvider(string connectionString)
        {
            m_Connection = new NpgsqlConnection(connectionString);
        }

        #region Transactions (used by the migrator)

        internal void BeginTransaction()
        {
            if (m_Connection.State != ConnectionState.Open) m_Connection.Open();
            m_Transaction = m_Connection.BeginTransaction();
        }

        internal void Commit()
        {
            m_Transaction.Commit();
            m_Transaction = null;
        }

        internal void Rollback()
        {
            if (m_Transaction != null) m_Transaction.Rollback();
            m_Transaction = null;
        }

        public void Dispose()
        {
            Rollback();
            m_Connection.Dispose();
        }

        #endregion

        #region Schema

        public void AddTable(string name, params Column[] columns)
        {
            var parts = columns.Select(ColumnSql).ToList();
            var keys = columns.Where(c => (c.ColumnProperty & ColumnProperty.PrimaryKey) != 0).Select(c => Quote(c.Name)).ToList();
            if (keys.Count > 0) parts.Add("PRIMARY KEY (" + string.Join(", ", keys) + ")");
            ExecuteSql("CREATE TABLE " + Quote(name) + " (" + string.Join(", ", parts) + ")");
        }

        public void AddColumn(string table, Column column)
        {
            ExecuteSql("ALTER TABLE " + Quote(table) + " ADD " + ColumnSql(column));
        }

        public void AddColumn(string table, string column, DbType type, ColumnProperty property)
        {
            AddColumn(table, new Column(column, type, property));
        }

        public void AddForeignKey(string name, string table, string column, string refTable, string refColumn)
        {
            ExecuteSql(string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4})",
                Quote(table), Quote(name), Quote(column), Quote(refTable), Quote(refColumn)));
        }

        public void AddPrimaryKey(string name, string table, params string[] columns)
        {
            AddConstraint(name, table, "PRIMARY KEY", columns);
        }

        public void AddUniqueConstraint(string name, string table, params string[] columns)
        {
            AddConstraint(name, table, "UNIQUE", columns);
        }

        public void RemoveTable(string name)
        {
            ExecuteSql("DROP TABLE " + Quote(name));
        }

        public void RemoveColumn(string table, string column)
        {
            ExecuteSql("ALTER TABLE " + Quote(table) + " DROP COLUMN " + Quote(column));
        }

        /// <summary>
        /// A key that is gone already, or whose table is, is passed over.
        /// </summary>
        public void RemoveForeignKey(string table, string name)
        {
            ExecuteSql("ALTER TABLE IF EXISTS " + Quote(table) + " DROP CONSTRAINT IF EXISTS " + Quote(name));
        }

        public bool TableExists(string table)
        {
            return Scalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = current_schema() AND table_name = @t",
                table.ToLowerInvariant()) > 0;
        }

        /// <summary>
        /// Blanks around the table name are ignored, as SQL Server's comparison ignores trailing ones.
        /// </summary>
        public bool ColumnExists(string table, string column)
        {
            return Scalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = @t AND column_name = @p0",
                table.Trim().ToLowerInvariant(), column.ToLowerInvariant()) > 0;
        }

        #endregion

        #region Data

        /// <summary>
        /// Column names are SQL as given; the values go as parameters that the server types by column.
        /// </summary>
        public int Insert(string table, string[] columns, string[] values)
        {
            return Execute("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" +
                string.Join(", ", values.Select((v, i) => "@p" + i)) + ")", values);
        }

        public int Update(string table, string[] columns, string[] values, string where)
        {
            return Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i)) +
                " WHERE " + where, values);
        }

        public IDataReader Select(string what, string from, string where)
        {
            return Command("SELECT " + what + " FROM " + from + " WHERE " + where).ExecuteReader();
        }

        /// <summary>
        /// Runs SQL Server SQL as given, after turning its T-SQL forms into PostgreSQL's.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            return ExecuteSql(Translate(sql));
        }

        #endregion

        #region PostgreSQL

        /// <summary>
        /// The T-SQL forms the migrations use: index options and filegroups, the dbo schema, an index
        /// existence check, ALTER COLUMN to nvarchar(n), { fn Now() }, and 0/1 assigned to a bit (boolean) column.
        /// </summary>
        internal string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bNONCLUSTERED\s+", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\)\s*WITH\s*\([^)]*\)\s*ON\s*\[PRIMARY\]", ")", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            // The lazy match stops at the first "))" after sys.indexes, and those two brackets
            // must close the subquery and the IF NOT EXISTS together.
            sql = Regex.Replace(sql, @"\bIF\s+NOT\s+EXISTS\s*\(\s*SELECT\b.*?\bsys\.indexes\b.*?\)\)\s*CREATE\s+INDEX\b", "CREATE INDEX IF NOT EXISTS", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"\bALTER\s+COLUMN\s+(\w+)\s+n?varchar\s*\(\s*(\d+)\s*\)", "ALTER COLUMN $1 TYPE varchar($2)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\{\s*fn\s+Now\(\)\s*\}", "localtimestamp", RegexOptions.IgnoreCase);
            // The dbo. prefix has already been stripped above, so "update dbo.Users set Active =
            // 1" matches here; if users.active is boolean, it becomes "UPDATE Users SET Active =
            // True", because a bool formats as True, which PostgreSQL reads as a boolean. For any
            // other column type the statement is left as it was.
            var update = Regex.Match(sql, @"^\s*update\s+(\w+)\s+set\s+(\w+)\s*=\s*([01])\s*$", RegexOptions.IgnoreCase);
            if (update.Success && IsBoolean(update.Groups[1].Value, update.Groups[2].Value))
            {
                sql = string.Format("UPDATE {0} SET {1} = {2}", update.Groups[1].Value, update.Groups[2].Value, update.Groups[3].Value == "1");
            }
            return sql;
        }

        private bool IsBoolean(string table, string column)
        {
            return Scalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = @t AND column_name = @p0 AND data_type = 'boolean'",
                table.ToLowerInvariant(), column.ToLowerInvariant()) > 0;
        }

        private void AddConstraint(string name, string table, string kind, string[] columns)
        {
            ExecuteSql(string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} {2} ({3})",
                Quote(table), Quote(name), kind, string.Join(", ", columns.Select(Quote))));
        }

        private static string Quote(string name)
        {
            return "\"" + name.Trim().ToLowerInvariant() + "\"";
        }

        private static string ColumnSql(Column column)
        {
            var sql = Quote(column.Name) + " ";
            var identity = (column.ColumnProperty & ColumnProperty.Identity) != 0;
            switch (column.Type)
            {
                case DbType.Boolean: sql += "boolean"; break;
                case DbType.Byte:
                case DbType.Int16: sql += "smallint"; break;
                // Identity only has an effect on Int32 and Int64, as serial or bigserial; on any
                // other type it is dropped without an error.
                case DbType.Int32: sql += identity ? "serial" : "integer"; break;
                case DbType.Int64: sql += identity ? "bigserial" : "bigint"; break;
                case DbType.Decimal: sql += "numeric(19,5)"; break;
                case DbType.Guid: sql += "uuid"; break;
                // Migrator.NET's SQL Server provider makes DbType.Date a datetime, with the time of day.
                case DbType.Date:
                case DbType.DateTime: sql += "timestamp"; break;
                case DbType.String: sql += "varchar(" + (column.Size > 0 ? column.Size : 255) + ")"; break;
                default: throw new NotSupportedException("Column type " + column.Type);
            }
            // A primary key column is made NOT NULL even when only PrimaryKey is set.
            if ((column.ColumnProperty & (ColumnProperty.NotNull | ColumnProperty.PrimaryKey)) != 0) sql += " NOT NULL";
            if (column.DefaultValue != null) sql += " DEFAULT " + DefaultSql(column);
            return sql;
        }

        private static string DefaultSql(Column column)
        {
            var value = column.DefaultValue;
            if (value is string)
            {
                // A default is rewritten only when it is wholly one of these three calls; any
                // other string goes in as SQL unchanged.
                var expression = Regex.Replace((string)value, @"^\s*newId\(\)\s*$", "gen_random_uuid()", RegexOptions.IgnoreCase);
                expression = Regex.Replace(expression, @"^\s*GetUtcDate\(\)\s*$", "(now() at time zone 'utc')", RegexOptions.IgnoreCase);
                return Regex.Replace(expression, @"^\s*GetDate\(\)\s*$", "localtimestamp", RegexOptions.IgnoreCase);
            }
            var number = Convert.ToDecimal(value);
            // A boolean default comes from its numeric value, so true or 1 gives "true" and 0
            // gives "false"; other numbers use the invariant culture, so 2.5m is written as "2.5".
            if (column.Type == DbType.Boolean) return number != 0 ? "true" : "false";
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private NpgsqlCommand Command(string sql)
        {
            if (m_Connection.State != ConnectionState.Open) m_Connection.Open();
            // Outside a migration step m_Transaction is null, so the command runs on its own and
            // commits at once.
            return new NpgsqlCommand(sql, m_Connection, m_Transaction);
        }

        private int ExecuteSql(string sql)
        {
            using (var command = Command(sql))
            {
                return command.ExecuteNonQuery();
            }
        }

        private int Execute(string sql, string[] values)
        {
            using (var command = Command(sql))
            {
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.Add(new NpgsqlParameter("p" + i, NpgsqlDbType.Unknown) { Value = values[i] });
                }
                return command.ExecuteNonQuery();
            }
        }

        private long Scalar(string sql, string table, params string[] values)
        {
            using (var command = Command(sql))
            {
                command.Parameters.AddWithValue("t", table);
                for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        #endregion
    }
}
