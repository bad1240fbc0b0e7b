using System.Data;
using System.Data.Common;
using NHibernate;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Lets the DAOs enlist the commands they make on the session's connection (held as IDbCommand)
    /// in the session's transaction; NHibernate takes the command as DbCommand.
    /// </summary>
    public static class TransactionExtensions
    {
        public static void Enlist(this ITransaction transaction, IDbCommand command)
        {
            transaction.Enlist((DbCommand)command);
        }
    }
}
