/*
 * Builds a DeviceInfo configuration package for one logical device from its row in the
 * LogicalDeviceInfo table. The int constructor opens a connection from DatabaseManager and runs a
 * parameterised query. It copies the first matching row's columns into the package as named
 * ConfigItems through AddItem, then closes the reader and the connection in finally. The
 * parameterless constructor leaves the package empty.
 */
using System;
using System.Data;
using System.Data.Common;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class DeviceInfoPackage : ConfigPackage
    {
        /// <summary>
        /// Creates a package to hold the logical device’s information.
        /// </summary>
        public DeviceInfoPackage()
            : base("DeviceInfo", "DeviceInfo", "0.1.1")
        {
        }
        /// <summary>
        /// Creates a package to hold the logical device’s information.
        /// </summary>
        /// <param name="logicalDeviceId">The Id of the logical device that owns the file.</param>
        public DeviceInfoPackage(int logicalDeviceId)
            : base("DeviceInfo", "DeviceInfo", "0.1.1")
        {
            DbDataReader theReader = null;

            DbConnection myConnection = null;
            DbCommand myCommand = null;

            try
            {
                myConnection = DatabaseManager.CreateConnection();
                myConnection.Open();

                string sqlQuery = "SELECT Type, SubType, ReportingNumber, SerialNumber, ErrorPriorityThreshold\n" +
                                  "  FROM [VALMEMEX].[dbo].[LogicalDeviceInfo] as ldi\n" +
                                  " WHERE ldi.LogicalDeviceId = @deviceId";

                myCommand = myConnection.CreateCommand();
                myCommand.CommandText = sqlQuery;

                // The parameter name must match the @deviceId placeholder in the query text; its
                // value is set after adding, through the collection's lookup by name.
                DbParameter parameter = myCommand.CreateParameter();
                parameter.ParameterName = "@deviceId";
                myCommand.Parameters.Add(parameter);
                myCommand.Parameters["@deviceId"].Value = logicalDeviceId;

                theReader = myCommand.ExecuteReader();

                // When no row matches the id, the package keeps no items and no exception is
                // raised; only the first matching row is read.
                if (theReader.HasRows)
                {
                    theReader.Read();
                    
                    // A database NULL gives an empty string from ToString, so these four items are
                    // still added, with an empty value.
                    this.AddItem(new ConfigItem("Type", theReader["Type"].ToString()));

                    this.AddItem(new ConfigItem("SubType", theReader["SubType"].ToString()));

                    this.AddItem(new ConfigItem("Reporting Number", theReader["ReportingNumber"].ToString()));
                    this.AddItem(new ConfigItem("Serial Number", theReader["SerialNumber"].ToString()));
                    // ErrorPriorityThreshold is the one optional item: a NULL or empty column
                    // leaves it out of the package.
                    if (theReader["ErrorPriorityThreshold"].ToString() != "")
                    {
                        this.AddItem(new ConfigItem("ErrorPriorityThreshold", theReader["ErrorPriorityThreshold"].ToString()));
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (theReader != null) theReader.Close();
                // If CreateConnection throws, myConnection is still null here and
                // this line throws in its place.
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

    }
}
