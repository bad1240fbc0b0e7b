using System.Data.SqlClient;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class TimeServicesCoordinatorPackage : ConfigPackage
    {
        public TimeServicesCoordinatorPackage()
            : base("TimeServicesCoordinator", "Time Services Coordinator", "0.1.1") { }

        /// <summary>
        /// Reads StartOfDayOffset and Timezone for the panel; if no row matches, the package gets
        /// no items.
        /// </summary>
        public TimeServicesCoordinatorPackage(int panelId)
            : base("TimeServicesCoordinator", "Time Services Coordinator", "0.1.1")
        {
            SqlDataReader reader = null;
            SqlConnection conn = null;
            SqlCommand cmd = null;
            try
            {
                // Uses a fixed connection string rather than the DataSource setting.
                conn = new SqlConnection("data source=sqlserver.example\\sqlexpress;initial catalog=VALMEMEX;Trusted_Connection=yes");
                conn.Open();


                string sql = @"SELECT [StartOfDayOffset] ,[Timezone]  FROM [VALMEMEX].[dbo].[Panel] WHERE PanelId = @panelId";

                cmd = new SqlCommand(sql);
                cmd.Connection = conn;
                // Parameterised as Int so panelId is never concatenated into the SQL.
                cmd.Parameters.Add(new SqlParameter("@panelId", System.Data.SqlDbType.Int));
                cmd.Parameters["@panelId"].Value = panelId;
                reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    // Only the first row is used; PanelId is expected to match at most one.
                    reader.Read();

                    // ToString turns a DBNull column into an empty string instead of throwing.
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
                // conn is null if the SqlConnection constructor threw, which would raise a
                // NullReferenceException here and hide the original error.
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
            }

        }
    }
}
