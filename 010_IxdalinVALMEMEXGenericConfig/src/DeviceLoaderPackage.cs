/*
 * Builds a Device Loader configuration package listing the physical devices on one panel. The int
 * constructor queries PhysicalDevice by PanelId through a DatabaseManager connection, adds one
 * ConfigItem per returned row, then closes the reader and the connection in finally. The
 * parameterless constructor leaves the package empty.
 */
using System;
using System.Data;
using System.Data.Common;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class DeviceLoaderPackage : ConfigPackage
    {
        public DeviceLoaderPackage() : 
            base("DeviceLoader", "Device Loader", "0.1.1")
        {
         
        }

        public DeviceLoaderPackage(int panelId) : 
            base ("DeviceLoader", "Device Loader", "0.1.1")
        {
            DbDataReader theReader = null;

            DbConnection myConnection = null;
            DbCommand myCommand = null;

            try 
            {
                myConnection = DatabaseManager.CreateConnection();  
                myConnection.Open();

                string sqlQuery = 
                    @"SELECT DeviceSiid" + 
                    @"  FROM [VALMEMEX].[dbo].[PhysicalDevice] as d " + 
                    @"WHERE d.PanelId = @panelId";

                myCommand = myConnection.CreateCommand();
                myCommand.CommandText = sqlQuery;

                DbParameter parameter = myCommand.CreateParameter();
                parameter.ParameterName = "@panelId";
                myCommand.Parameters.Add(parameter);
                myCommand.Parameters["@panelId"].Value = panelId;

                theReader = myCommand.ExecuteReader();

                // Sequence number for each device, starting at 1 and following the order in which
                // the reader returns rows, since the query has no ORDER BY; three rows give ids
                // "1", "2", "3".
                int i = 1;
                // A panel with no devices yields a package with no items.
                if (theReader.HasRows)
                {
                    while (theReader.Read())
                    {
                        String type = "Device";
                        // Each item takes the fixed type "Device", the row's DeviceSiid as key and
                        // the sequence number as id.
                        String key = theReader["DeviceSiid"].ToString();
                        String id = i++.ToString();
                        this.AddItem(new ConfigItem(type, key, id));
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (theReader != null) theReader.Close();
                // If CreateConnection throws, myConnection is still null here and
                // this line throws in its place.
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }
    }
}
