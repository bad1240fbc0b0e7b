using System;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Reads and writes the application version and the schema tag kept in the Version table, on
    /// a connection of its own (it is used to check the database before NHibernate reads it).
    /// </summary>
    public class DatabaseVersionDao : IDatabaseVersionDao
    {
        public Version GetApplicationVersionOfDatabase()
        {
            using (DataSource dataSource = new DataSource())
            {
                return new Version((string)dataSource.ExecuteQuery("select CurrentVersion from Version"));
            }
        }

        public void SetApplicationVersionOfDatabase(Version applicationVersion)
        {
            using (DataSource dataSource = new DataSource())
            {
                dataSource.ExecuteQuery("update Version set CurrentVersion = @CurrentVersion",
                    dataSource.ConvertDictionaryToParams(new System.Collections.Generic.Dictionary<string, object> { { "CurrentVersion", applicationVersion.ToString() } }));
            }
        }

        public string GetDatabaseTag()
        {
            using (DataSource dataSource = new DataSource())
            {
                return (string)dataSource.ExecuteQuery("select DatabaseTag from Version");
            }
        }
    }
}
