/*
 * Builds the time-services configuration package for one panel by reading that panel's
 * start-of-day offset and time zone from the Panel table and storing them as two config items. The
 * parameterless constructor skips the database and leaves the package empty. The panelId
 * constructor opens a connection and runs one parameterized query, and its finally block then
 * closes the reader and the connection.
 */
using System.Data.Common;
using Ixdalin.Utilities;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class TimeServicesCoordinatorPackage : ConfigPackage
    {
        public TimeServicesCoordinatorPackage()
            : base("TimeServicesCoordinator", "Time Services Coordinator", "0.1.1") { }

        public TimeServicesCoordinatorPackage(int panelId)
            : base("TimeServicesCoordinator", "Time Services Coordinator", "0.1.1")
        {
            DbDataReader reader = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = DatabaseManager.CreateConnection();
                conn.Open();


                string sql = @"SELECT [StartOfDayOffset] ,[Timezone]  FROM [VALMEMEX].[dbo].[Panel] WHERE PanelId = @panelId";

                cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                DbParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = "@panelId";
                cmd.Parameters.Add(parameter);
                cmd.Parameters["@panelId"].Value = panelId;
                reader = cmd.ExecuteReader();

                // When no panel row matches, nothing is added, so the package stays empty and no
                // error is raised.
                if (reader.HasRows)
                {
                    reader.Read();

                    // Column values are stored as text through ToString, so a database NULL
                    // becomes an empty string.
                    AddItem(new ConfigItem("StartOfDayOffset", reader["StartOfDayOffset"].ToString()));
                    AddItem(new ConfigItem("TimeZone", reader["Timezone"].ToString()));
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                // conn is null if CreateConnection threw, which would raise a
                // NullReferenceException here and hide the original error.
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
            }

        }
    }
}
