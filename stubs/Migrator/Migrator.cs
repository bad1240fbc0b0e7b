// Stand-in for Migrator.NET's Migrator and ProviderFactory (not served here), written from the
// calls in 005 Program.GetMigrator/MigrateDatabase. It finds the [Migration(n)] classes of an
// assembly and applies those not yet applied, in ascending order, each version inside one
// transaction, and records each applied version in its own table SchemaInfo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Migrator.Framework;

namespace Migrator
{
    public static class ProviderFactory
    {
        /// <summary>
        /// PostgreSQL stands in for every provider name (the program asks for "SqlServer").
        /// </summary>
        public static TransformationProvider Create(string providerName, string connectionString)
        {
            return new TransformationProvider(connectionString);
        }
    }

    public class Migrator
    {
        private const string VersionTable = "SchemaInfo";
        private readonly TransformationProvider m_Provider;
        private readonly bool m_Trace;
        private readonly List<Type> m_Migrations;

        public Migrator(TransformationProvider provider, Assembly assembly, bool trace)
        {
            m_Provider = provider;
            m_Trace = trace;
            // Several classes may carry one number; they are applied together, ordered by name.
            m_Migrations = assembly.GetTypes()
                .Where(t => typeof(Migration).IsAssignableFrom(t) && !t.IsAbstract && VersionOf(t) > 0)
                .OrderBy(VersionOf).ThenBy(t => t.FullName, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// The highest version applied so far, 0 for an empty database.
        /// </summary>
        public int CurrentVersion
        {
            get { return AppliedVersions().DefaultIfEmpty(0).Max(); }
        }

        public void MigrateToLastVersion()
        {
            var applied = AppliedVersions();
            foreach (var step in m_Migrations.GroupBy(VersionOf).Where(g => !applied.Contains(g.Key)))
            {
                m_Provider.BeginTransaction();
                try
                {
                    foreach (var type in step)
                    {
                        if (m_Trace) Console.WriteLine("Migrating to {0}: {1}", step.Key, type.Name);
                        var migration = (Migration)Activator.CreateInstance(type);
                        migration.Database = m_Provider;
                        migration.Up();
                    }
                    m_Provider.Insert(VersionTable, new[] { "Version" }, new[] { step.Key.ToString() });
                    m_Provider.Commit();
                }
                catch
                {
                    m_Provider.Rollback();
                    throw;
                }
            }
        }

        private static int VersionOf(Type type)
        {
            var attribute = (MigrationAttribute)Attribute.GetCustomAttribute(type, typeof(MigrationAttribute));
            return attribute == null ? 0 : attribute.Version;
        }

        private List<int> AppliedVersions()
        {
            if (!m_Provider.TableExists(VersionTable))
            {
                m_Provider.AddTable(VersionTable, new Column("Version", System.Data.DbType.Int32, ColumnProperty.PrimaryKey));
            }
            var versions = new List<int>();
            using (var reader = m_Provider.Select("Version", VersionTable, "1 = 1"))
            {
                while (reader.Read()) versions.Add(Convert.ToInt32(reader[0]));
            }
            return versions;
        }
    }
}
