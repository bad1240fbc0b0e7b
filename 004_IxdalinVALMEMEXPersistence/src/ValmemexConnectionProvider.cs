using System.Collections.Generic;
using Ixdalin.Utilities;
using NHibernate.Connection;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// NHibernate's connections (hibernate.cfg.xml) go to the program's database: the connection
    /// string is the setting that DatabaseManager reads and writes (ValmemexDatabase).
    /// </summary>
    public class ValmemexConnectionProvider : DriverConnectionProvider
    {
        protected override string GetNamedConnectionString(IDictionary<string, string> settings)
        {
            return DatabaseManager.CreateConnection().ConnectionString;
        }
    }
}
