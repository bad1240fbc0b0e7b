using System;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Helpers for values put into SQL.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Escapes the like wildcards (% and _) and the escape text itself with the escape text.
        /// </summary>
        public static string EscapeSqlString(string value, string escape)
        {
            return value.Replace(escape, escape + escape).Replace("%", escape + "%").Replace("_", escape + "_");
        }
    }
}
