/*
 * Runs SQL through one lazily created ADO.NET connection built from the connection string that
 * DatabaseManager supplies, with an optional transaction held in m_Tx. Commands come from
 * GetCommand, which binds them to the current transaction when one is active. Each Execute method
 * opens the connection if it is closed and closes it afterwards only when no transaction owns it,
 * so work done inside BeginTransaction keeps one open connection. The dictionary helpers build an
 * INSERT statement and its parameters from the same keys. Dispose rolls back any transaction that
 * is still pending and then closes the connection.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Persistence
{
    public class DataSource : IDisposable
    {
        /// <summary>
        /// Read once, when the instance is created, and reused for the lifetime of the connection.
        /// </summary>
        string m_ConnectionString = DatabaseManager.GetConnectionString();
        IDbConnection m_Connection;
        IDbTransaction m_Tx;
		
        /// <summary>
        /// Creates the connection on first use. If the held transaction has already been committed
        /// or rolled back, it is dropped, because such a transaction reports a null Connection.
        /// </summary>
        IDbConnection GetConnection()
        {
            if(m_Connection == null)
            {
                m_Connection = DatabaseManager.CreateConnection(m_ConnectionString);
                m_Tx = null;
            }
            if(m_Tx != null && m_Tx.Connection == null)
            {
                m_Tx = null;
            }
            if(m_Tx != null)
            {
                return m_Tx.Connection;
            }
            return m_Connection;
        }

        /// <summary>
        /// A temporary command on the current connection is used only as a factory, so the
        /// parameter type matches the provider.
        /// </summary>
        IDataParameter GetParameter(string name, object value)
        {
            IDataParameter parameter = GetConnection().CreateCommand().CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        IDbCommand GetCommand(string commandText)
        {
            return GetCommand(commandText, new IDataParameter[]{});
        }
        
        IDbCommand GetCommand(string commandText, params IDataParameter [] parameters)
        {
            IDbCommand command = GetConnection().CreateCommand();
            // Without this, the command would run outside the open transaction.
            if(m_Tx != null)
            {
                command.Transaction = m_Tx;
            }
            if(parameters != null)
            {
                foreach (IDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            command.CommandText = commandText;
            return command;
        }

        string GetSelectIdentityCommand()
        {
            return "SELECT scope_identity() as id;";
        }

        public IDataParameter[] ConvertDictionaryToParams(Dictionary<string, object> dictionary)
        {
            IDataParameter[] parameters = new IDataParameter[dictionary.Count];
            string[] keys = new string[dictionary.Count];
            dictionary.Keys.CopyTo(keys, 0);
            for (int i = 0; i < dictionary.Count; ++i)
            {
                string name = keys[i].StartsWith("@")? keys[i]: "@" + keys[i];
                object val = dictionary[keys[i]];
                parameters[i] =  GetParameter(name, val);
            }
            return parameters;
        }
        
        public string ConvertDictionaryToInsertQuery(Dictionary<string, object> dictionary, string table)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.AppendFormat(table);
            sb.AppendFormat("(");
            foreach(string key in dictionary.Keys)
            {
                sb.AppendFormat("{0},", key);
            }
            // Drops the trailing comma left by the loop.
            sb = sb.Remove(sb.Length -1 , 1);
            sb.Append(") VALUES(");
            foreach(string key in dictionary.Keys)
            {
                sb.AppendFormat("@{0},", key);
            }
            sb = sb.Remove(sb.Length -1, 1);
            sb.Append("); ");
            sb.Append(GetSelectIdentityCommand());
            return sb.ToString();
        }

        public int ExecuteDictionaryToInsertCommand(Dictionary<string, object> dictionary, string table)
        {
            string query = ConvertDictionaryToInsertQuery(dictionary, table);
            IDataParameter [] parameters = ConvertDictionaryToParams(dictionary);
            using(IDbCommand command = GetCommand(query, parameters))
            {
                // The connection may already be open because a transaction is using it.
                if(command.Connection.State == System.Data.ConnectionState.Closed)
                {
                    command.Connection.Open();
                }
                // The scalar is the id returned by the appended scope_identity select.
                int id = System.Convert.ToInt32(command.ExecuteScalar());
                // A transaction's connection stays open until the transaction ends.
                if(command.Transaction == null)
                {
                    command.Connection.Close();
                }
                return id;
            }
        }

        public object ExecuteQuery(string query)
        {
            return ExecuteQuery(query, new IDataParameter[]{});
        }
        
        public object ExecuteQuery(string query, params IDataParameter [] parameters)
        {
            object obj = null;
            // The command is built without parameters, and the parameters are added below after
            // the connection is opened.
            using(IDbCommand command = GetCommand(query))
            {
                if(command.Connection.State == System.Data.ConnectionState.Closed)
                {
                    command.Connection.Open();
                }
                foreach (IDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
                obj = command.ExecuteScalar();
                if(command.Transaction == null)
                {
                    command.Connection.Close();
                }
            }
            return obj;
        }

        public IDataReader ExecuteReader(string query, params IDataParameter [] parameters)
        {
            IDataReader reader = null;
            using(IDbCommand command = GetCommand(query))
            {
                if(command.Connection.State == System.Data.ConnectionState.Closed)
                {
                    command.Connection.Open();
                }
                foreach (IDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
                reader = command.ExecuteReader();
                // While the reader is open it still needs the connection, so the connection is
                // closed here only if the reader is already closed.
                if(command.Transaction == null && reader.IsClosed)
                {
                    command.Connection.Close();
                }
            }
            return reader;
        }

        /// <summary>
        /// Repeated calls return the same transaction, so nested callers share it.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            if(m_Tx != null)
            {
                return m_Tx;
            }
            IDbConnection connection = GetConnection();
            connection.Open();
            m_Tx = connection.BeginTransaction();
            return m_Tx; 
        }

        public void Dispose() 
        {
            // A transaction whose Connection is still set has not been committed, so it is rolled
            // back.
            if(m_Tx != null)
            {
                if(m_Tx.Connection != null)
                {
                    m_Tx.Rollback();
                }
                m_Tx.Dispose();
            }
            if(m_Connection != null)
            {
                if(m_Connection.State == ConnectionState.Open)
                {
                    m_Connection.Close();
                }
                m_Connection.Dispose();
            }
        }
    }
}
