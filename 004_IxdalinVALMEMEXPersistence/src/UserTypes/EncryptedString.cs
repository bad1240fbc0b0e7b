using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using System.Data.SqlClient;

using Ixdalin.Utilities.Cryptography;

namespace Ixdalin.VALMEMEX.Persistence.UserTypes
{
    //A custom UserType which simply encrypts string that is stored in the DB
    public class EncryptedString : IUserType
    {
        #region IUserType Members

        /// <summary>
        /// Compare two instances of the class mapped by this type for persistence "equality". Equality 
        /// of the persistent state.
        /// </summary>
        public new bool Equals(object x, object y)
        {
            // object.Equals compares decrypted strings by value and treats two nulls as equal, so
            // unchanged text is not seen as dirty.
            return object.Equals(x, y);
        }

        /// <summary>
        /// Get a hashcode for the instance, consistent with persistence "equality".
        /// </summary>
        public int GetHashCode(object x)
        {
            // Throws on null; NHibernate is expected to call it only for non-null values.
            return x.GetHashCode();
        }

        /// <summary>
        /// Retrieve an instance of the mapped class from a ADO.NET IDataReader.
        /// </summary>
        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object value = rs[names[0]];
            if (value == DBNull.Value)
                return null;
            // Values are decrypted on every read, so a column holding plain text or text encrypted
            // with another key fails here.
            return CryptoHelper.Decrypt((string)value);
        }

        /// <summary>
        /// Writes an instance of the mapped class to a ADO.NET IDbCommand, by 
        /// making a tuple of column values. Implementors should handle possibility of null 
        /// values.
        /// </summary>
        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            //The default value is set to DBNull
            //If a value is provided, the default value is replaced
            object paramValue = DBNull.Value;
          

            if (value != null) {
                // Encryption happens at write time only; the entity always holds plain text, and
                // null stays a database null rather than an encrypted empty value.
                paramValue = CryptoHelper.Encrypt(value.ToString());
            }
            ((IDataParameter) ((IList) cmd.Parameters)[index]).Value = paramValue;
        }

        /// <summary>
        /// Return a deep copy of the persistent state, stopping at entities and at collections.
        /// </summary>
        public object DeepCopy(object value)
        {
            // Strings are immutable, so returning the same reference is a valid copy; this relies
            // on IsMutable being false.
            return value;
        }

        /// <summary>
        /// During merge, replace the existing (target) value in the entity we are merging to 
        /// with a new (original) value from the detached entity we are merging.
        /// </summary>
        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        /// <summary>
        /// Reconstruct an object from the cacheable representation.
        /// </summary>
        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        /// <summary>
        /// Transform the object into its cacheable representation.
        /// </summary>
        public object Disassemble(object value)
        {
            return value;
        }

        /// <summary>
        /// The SQL types for the columns mapped by this type.
        /// </summary>
        public SqlType[] SqlTypes
        {
            // Reports a plain string column; the column must be wide enough for the encrypted
            // form, which is longer than the input.
            get { return new SqlType[] { new StringSqlType() }; }
        }

        /// <summary>
        /// The type returned by <tt>NullSafeGet()</tt>.
        /// </summary>
        /// <returns></returns>
        public Type ReturnedType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// Are objects of this type mutable?
        /// </summary>
        public bool IsMutable
        {
            get { return false; }
        }

        #endregion IUserType Members
    }
}
