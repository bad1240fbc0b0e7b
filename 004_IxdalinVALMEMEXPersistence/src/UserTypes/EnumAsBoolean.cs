/*
 * Maps a two-valued enum property to a boolean column for NHibernate. Reading gives the member
 * whose underlying value is 1 for true, and 0 for false or NULL. Writing sends whether the
 * member's numeric value is non-zero, or NULL for a null property. The type reports itself
 * immutable, so the copy, cache and merge members pass values through unchanged.
 */
using System;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace Ixdalin.VALMEMEX.Persistence.UserTypes
{
    //A custom UserType which stores a two-valued setting enum (No/Yes, Unmonitored/Monitored...) in a boolean
    //column, the type the migrations give those device settings: the first value is false, the second true
    public class EnumAsBoolean<TEnum> : IUserType where TEnum : struct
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
            // A NULL column becomes the member with value 0, so for No/Yes it reads as No;
            // Enum.ToObject does not check that 0 or 1 is a defined member of TEnum.
            return Enum.ToObject(typeof(TEnum), value != DBNull.Value && (bool)value ? 1 : 0);
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            // Convert.ToInt32 takes the enum's underlying number, so any member other than 0 is
            // written as true, not only the member valued 1.
            cmd.Parameters[index].Value = value == null ? (object)DBNull.Value : System.Convert.ToInt32(value) != 0;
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
            get { return new SqlType[] { SqlTypeFactory.Boolean }; }
        }

        public Type ReturnedType
        {
            get { return typeof(TEnum); }
        }

        public bool IsMutable
        {
            get { return false; }
        }

        #endregion IUserType Members
    }
}
