using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Turns a list of objects into a table for grids: one column per public property, one row per item.
    /// </summary>
    public static class DataTableUtility
    {
        /// <summary>
        /// Builds a table whose columns are named after T's public properties; null values become DBNull.
        /// </summary>
        public static DataTable ListToDataTable<T>(List<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            List<PropertyInfo> properties = new List<PropertyInfo>();

            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    properties.Add(property);
                    table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
            }

            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }

            return table;
        }
    }
}
