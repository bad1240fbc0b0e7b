using System;
using Ixdalin.VALMEMEX.Domain;
using NHibernate;
using NHibernate.Type;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Stamps the CreatedDate (on insert) and UpdatedDate (on insert and update) of an
    /// ITimeStampable entity with the current UTC time as the session writes it.
    /// </summary>
    public class TimestampInterceptor : EmptyInterceptor
    {
        public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, IType[] types)
        {
            return entity is ITimeStampable && SetState(propertyNames, state, "CreatedDate") | SetState(propertyNames, state, "UpdatedDate");
        }

        public override bool OnFlushDirty(object entity, object id, object[] currentState, object[] previousState, string[] propertyNames, IType[] types)
        {
            return entity is ITimeStampable && SetState(propertyNames, currentState, "UpdatedDate");
        }

        private static bool SetState(string[] propertyNames, object[] state, string propertyName)
        {
            int index = Array.IndexOf(propertyNames, propertyName);
            if (index < 0)
            {
                return false;
            }
            state[index] = DateTime.UtcNow;
            return true;
        }
    }
}
