/*
 * Maps a bool property to a smallint column for NHibernate. Reading turns any non-zero value into
 * true and NULL into false. Writing stores true as 1, false as 0 and a null property as NULL. The
 * type reports itself immutable, so the copy, cache and merge members pass values through
 * unchanged.
 */
using System;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace Ixdalin.VALMEMEX.Persistence.UserTypes
{
    //A custom UserType which stores a flag in a smallint column (0 or 1), the type the migrations give
    //the panel's and areas' yes/no settings
    public class BooleanAsInt16 : IUserType
    {
        #region IUserType Members

        public new bool Equals(object x, object y)
        {
            return object.Equals(x, y);
        }

        public int GetHashCode(object x)
        {
            return x.GetHashCode();
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object value = rs[names[0]];
            // A NULL column yields false rather than null, so an entity loaded from NULL and saved
            // again writes 0; a stored 2 or -1 also reads as true.
            return value != DBNull.Value && System.Convert.ToInt16(value) != 0;
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            // The value is boxed as short so that it matches the Int16 SqlType declared in
            // SqlTypes.
            cmd.Parameters[index].Value = value == null ? (object)DBNull.Value : (short)((bool)value ? 1 : 0);
        }

        public object DeepCopy(object value)
        {
            return value;
        }

        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        public object Disassemble(object value)
        {
            return value;
        }

        public SqlType[] SqlTypes
        {
            get { return new SqlType[] { SqlTypeFactory.Int16 }; }
        }

        public Type ReturnedType
        {
            get { return typeof(bool); }
        }

        public bool IsMutable
        {
            get { return false; }
        }

        #endregion IUserType Members
    }
}
