/*
 * Reads and writes security panel rows in the MapPanel table, building on the generic NHibernate
 * data access class for ordinary loads, saves and deletes. Most methods build a parameterized SQL
 * command on the session's own connection, enlist it in the session's current transaction, log the
 * statement and its parameter values when debug logging is on, and run it. Each raw update
 * therefore commits or rolls back together with whatever else the caller does in that session.
 * GetById and SaveOrUpdate wrap the base versions and then read or write extra columns by hand,
 * decrypting the passcode on load and encrypting it on save. The lock methods record which
 * operator, machine and guid hold a panel, and GetPanelLockInfo reads these back along with the
 * database's current time.
 */
using System;
using System.Data;
using SqlParameter = Npgsql.NpgsqlParameter;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.Utilities.Cryptography;
using log4net;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;

namespace Ixdalin.VALMEMEX.Persistence
{
	/// <summary>
	/// Adds panel-specific SQL on top of the generic DAO. This class declares no instance fields;
	/// the only state it holds is the static logger at the bottom, which every method shares.
	/// </summary>
	public class PanelDao : GenericDao<MapSecurityPanel, int>, IPanelDao
	{
		/// <summary>
		/// Removes the panel's event history and then the panel itself, both through the caller's
		/// session, so both deletions share its transaction. Any failure is logged with the panel
		/// id and rethrown, which leaves commit or rollback to the caller.
		/// </summary>
		public void DeletePanelAndEventHistory(ISession session, MapSecurityPanel entity)
		{
			try
			{
				// first clear out the event history.
				IDaoFactory daoFactory = new NHibernateDaoFactory();
				// A new factory is built on each call and is used only to reach the event DAO; the
				// session passed in is the one that does the work.
				IPanelEventDao panelEventDao = daoFactory.GetPanelEventDao();
				panelEventDao.DeletePanelsEventsForPanel(session, entity.Id);

				// then delete the panel.
				Delete(session, entity);
			}
			catch (Exception ex)
			{
				// Building the message is skipped when error logging is off; the exception is
				// rethrown either way.
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error deleting panelId {0}", entity.Id), ex);
				}
				// A bare throw keeps the original exception and its stack trace for the caller.
				throw;
			}
		}

		/// <summary>
		/// Writes four connection timestamps to one MapPanel row in a single update. If no row has
		/// that id, the update touches zero rows and raises no error; only the debug log shows Rows
		/// affected: 0. Failures are logged with the panel id and rethrown.
		/// </summary>
		public void SavePanelStatistics(ISession session, int panelId, DateTime lastConnectedTime, DateTime lastDisconnectedTime, DateTime lastGetHistoryTime, DateTime lastGetUsersTime)
		{
			try
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				// Parameters are input only and are matched to the placeholders in the command
				// text by name, so each name here must appear spelled the same way in the
				// statement.
				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = panelId;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmLastConnectedTime = new SqlParameter("@LastConnectedTime", SqlDbType.DateTime);
				prmLastConnectedTime.Value = lastConnectedTime;
				prmLastConnectedTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastConnectedTime);

				SqlParameter prmLastDisconnectedTime = new SqlParameter("@LastDisconnectedTime", SqlDbType.DateTime);
				prmLastDisconnectedTime.Value = lastDisconnectedTime;
				prmLastDisconnectedTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastDisconnectedTime);

				SqlParameter prmLastGetHistoryTime = new SqlParameter("@LastGetHistoryTime", SqlDbType.DateTime);
				prmLastGetHistoryTime.Value = lastGetHistoryTime;
				prmLastGetHistoryTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastGetHistoryTime);

				SqlParameter prmLastGetUsersTime = new SqlParameter("@LastGetUsersTime", SqlDbType.DateTime);
				prmLastGetUsersTime.Value = lastGetUsersTime;
				prmLastGetUsersTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastGetUsersTime);

				// Joins the six fragments with newline characters, which gives a six-line update
				// whose placeholders match the four time parameters and the id added above.
				cmd.CommandText = String.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",
				                                "update MapPanel",
				                                "   set LastConnectedTime = @LastConnectedTime,",
				                                "       LastDisconnectedTime = @LastDisconnectedTime,",
				                                "       LastGetHistoryTime = @LastGetHistoryTime,",
				                                "       LastGetUsersTime = @LastGetUsersTime",
				                                " where Id = @PanelId");

				// The command was created directly from session.Connection, so it has to be
				// enlisted for it to run inside the session's NHibernate transaction rather than
				// apart from it.
				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					// Builds one name=value; pair for each parameter in the order it was added,
					// for example @PanelId=7; followed by the four times. This work is done only
					// when debug logging is on.
					foreach (IDataParameter param in cmd.Parameters)
					{
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				// ExecuteNonQuery returns the count of updated rows: 1 for an existing panel, 0
				// for an unknown id.
				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error updating panelStatistics for panelId {0}", panelId), ex);
				}
				throw;
			}
		}

		/// <summary>
		/// Copies only the four connection timestamps from the entity; no other field of the entity
		/// is written.
		/// </summary>
		public void SavePanelStatistics(ISession session, MapSecurityPanel entity)
		{
			SavePanelStatistics(session, entity.Id, entity.LastConnectedTime, entity.LastDisconnectedTime, entity.LastGetHistoryTime, entity.LastGetUsersTime);
		}

		/// <summary>
		/// Follows the same pattern as SavePanelStatistics but sets only the FingerPrint column of
		/// the row with that id.
		/// </summary>
		public void SavePanelFingerPrint(ISession session, int panelId, string fingerPrint)
		{
			try
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = panelId;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmFingerPrint = new SqlParameter("@FingerPrint", SqlDbType.Text);
				prmFingerPrint.Value = fingerPrint;
				prmFingerPrint.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmFingerPrint);

				// The verbatim string keeps its leading newline and indentation, and these show up
				// as they are in the debug log.
				cmd.CommandText = @"
                update MapPanel
                   set FingerPrint = @FingerPrint
                 where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					foreach (IDataParameter param in cmd.Parameters)
					{
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error updating SavePanelFingerPrint for panelId {0}", panelId), ex);
				}
				throw;
			}
		}

		/// <summary>
		/// Passes the entity's id and FingerPrint through to the overload above.
		/// </summary>
		public void SavePanelFingerPrint( ISession session, MapSecurityPanel entity )
		{
			SavePanelFingerPrint(session, entity.Id, entity.FingerPrint);
		}

		
		/// <summary>
		/// Sets only the PanelFirmwareVersion column for the given id. Failures are logged with the
		/// panel id and rethrown.
		/// </summary>
		public void SavePanelFirmwareVersion(ISession session, int panelId, string firmwareVersion)
		{
			try
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = panelId;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmFirmwareVersion = new SqlParameter("@PanelFirmwareVersion", SqlDbType.Text);
				prmFirmwareVersion.Value = firmwareVersion;
				prmFirmwareVersion.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmFirmwareVersion);

				cmd.CommandText = @"
update MapPanel
   set PanelFirmwareVersion = @PanelFirmwareVersion
 where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					foreach (IDataParameter param in cmd.Parameters)
					{
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error updating PanelFirmwareVersion for panelId {0}", panelId), ex);
				}
				throw;
			}
		}

		public void SavePanelFirmwareVersion(ISession session, MapSecurityPanel entity)
		{
			// Passes the entity's id and PanelFirmwareVersion through to the overload above.
			SavePanelFirmwareVersion(session, entity.Id, entity.PanelFirmwareVersion);
		}
		
		/// <summary>
		/// Stores the panel type as a plain integer in the MapPanelType column. The entity overload
		/// casts its enum value, so the column holds that enum's numeric value.
		/// </summary>
		public void SaveMapPanelType(ISession session, int panelId, int paneltype)
		{
			try
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = panelId;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmFirmwareVersion = new SqlParameter("@MapPanelType", SqlDbType.Int);
				prmFirmwareVersion.Value = paneltype;
				prmFirmwareVersion.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmFirmwareVersion);

				cmd.CommandText = @"
update MapPanel
   set MapPanelType = @MapPanelType
 where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					foreach (IDataParameter param in cmd.Parameters)
					{
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error updating MapPanelType for panelId {0}", panelId), ex);
				}
				throw;
			}
		}

		public void SaveMapPanelType(ISession session, MapSecurityPanel entity)
		{
			// The cast turns the enum into its underlying number, so changing the enum's numeric
			// values would change what is stored for existing panels.
			SaveMapPanelType(session, entity.Id, (int)entity.MapPanelType);
		}

		/// <summary>
		/// Sets only the IPCEnabled column, bound as a bit parameter from the boolean.
		/// </summary>
		public void SaveIsIPCEnabled(ISession session, int panelId, bool isIPCEnabled)
		{
			try
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = panelId;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmFirmwareVersion = new SqlParameter("@IsIPCEnabled", SqlDbType.Bit);
				prmFirmwareVersion.Value = isIPCEnabled;
				prmFirmwareVersion.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmFirmwareVersion);

				cmd.CommandText = @"
update MapPanel
   set IPCEnabled = @IsIPCEnabled
 where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					foreach (IDataParameter param in cmd.Parameters)
					{
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(String.Format("Error updating Panel IPCEnbled for panelId {0}", panelId), ex);
				}
				throw;
			}
		}

		public void SaveIsIPCEnabled(ISession session, MapSecurityPanel entity)
		{
			// Only YesNoTypes.Yes maps to true; every other value of the enum is stored as false.
			SaveIsIPCEnabled(session, entity.Id, entity.IsIPCEnabled == YesNoTypes.Yes ? true : false);
		}

		/// <summary>
		/// Encrypts the entity's passcode with CryptoHelper before binding it, so the column holds
		/// the encrypted text that GetById decrypts on load. This method has no catch block, so
		/// failures reach the caller without an error log entry. The same holds for every method
		/// below it.
		/// </summary>
		public void ChangeValmemexPasscode(ISession session, MapSecurityPanel panel)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = panel.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter prmPasscode = new SqlParameter("@Passcode", SqlDbType.NVarChar);
			// Encryption happens here, once per call, so callers must pass the plain passcode on
			// the entity.
			prmPasscode.Value = CryptoHelper.Encrypt(panel.VALMEMEXPasscode);
			prmPasscode.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPasscode);

			cmd.CommandText =
				@"update MapPanel set VALMEMEXPasscode = @Passcode where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			if (m_Logger.IsDebugEnabled)
			{
				String sqlString = String.Empty;
				foreach (IDataParameter param in cmd.Parameters)
				{
					// The passcode parameter is printed as **** so that neither the plain nor the
					// encrypted value reaches the debug log; every other parameter prints its
					// value.
					sqlString += String.Format("{0}={1}; ", param.ParameterName, param.ParameterName == "@Passcode" ? "****" : param.Value);
				}
				m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
			}

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}

		/// <summary>
		/// Writes only LastModifiedUsersTime for the entity's id. GetById reads the same column
		/// back into the entity.
		/// </summary>
		public void ChangeLastModifiedUsersTime(ISession session, MapSecurityPanel entity)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = entity.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter lastModifiedUsersTime = new SqlParameter("@LastModifiedUsersTime", SqlDbType.DateTime);
			lastModifiedUsersTime.Value = entity.LastModifiedUsersTime;
			lastModifiedUsersTime.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(lastModifiedUsersTime);

			cmd.CommandText =
				@"update MapPanel set LastModifiedUsersTime = @LastModifiedUsersTime where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			if (m_Logger.IsDebugEnabled)
			{
				String sqlString = String.Empty;
				foreach (IDataParameter param in cmd.Parameters)
				{
					sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
				}
				m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
			}

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}
		
		/// <summary>
		/// Records the operator, machine and session guid that hold the panel and stamps
		/// LockTimestamp with the database's own clock. GetPanelLockInfo can then compare it with a
		/// server time taken from the same clock. The update overwrites whatever lock values the
		/// row already held.
		/// </summary>
		public void LockPanel(ISession session, MapSecurityPanel entity, int operatorId, string machineName, Guid sessionGuid)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = entity.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter prmOpId = new SqlParameter("@OperatorId", SqlDbType.Int);
			prmOpId.Value = operatorId;
			prmOpId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmOpId);

			SqlParameter prmMachineName = new SqlParameter("@MachineName", SqlDbType.NVarChar);
			prmMachineName.Value = machineName;
			prmMachineName.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmMachineName);

			SqlParameter prmSessionGuid = new SqlParameter("@LockGuid", SqlDbType.NVarChar);
			// The guid is sent as a guid, the type of the LockGuid column.
			prmSessionGuid.Value = sessionGuid;
			prmSessionGuid.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmSessionGuid);

			cmd.CommandText = @"
update MapPanel
   set LockedByOperatorId = @OperatorId, 
       LockedByMachine = @MachineName, 
       LockGuid = @LockGuid, 
       LockTimestamp = GetDate()
where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			// Unlike the other updates, the statement and its parameters are not logged here, only
			// the row count.
			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}

		}

		/// <summary>
		/// Clears only LockGuid and LockTimestamp. LockedByOperatorId and LockedByMachine keep
		/// their last values, so a later GetPanelLockInfo still returns that operator and machine,
		/// paired with Guid.Empty and DateTime.MinValue.
		/// </summary>
		public void UnlockPanel(ISession session, MapSecurityPanel entity)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = entity.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			cmd.CommandText = @"
update MapPanel
   set LockGuid = null, 
       LockTimestamp = null
where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}

		public PanelLockInfo GetPanelLockInfo(ISession session, MapSecurityPanel entity)
		{
			// Passes the entity's id through to the id-based overload below.
			return GetPanelLockInfo(session, entity.Id);
		}

		/// <summary>
		/// Reports whether a MapPanel row with that id exists. The selected Name is never read;
		/// only whether Read returns a row matters.
		/// </summary>
		public bool DoesPanelExists(ISession session, int panelId)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = panelId;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			cmd.CommandText = "select Name from MapPanel where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			IDataReader rdr = cmd.ExecuteReader();

			bool exists = rdr.Read();
			// The reader is closed before returning so that no open reader is left on the
			// session's connection for the next command.
			rdr.Close();
			return exists;
		}
		
		/// <summary>
		/// Reads the lock columns and the database's current time in one query, so LockTimestamp
		/// and ServerTimestamp come from the same clock. For example, a lock stamped at 10:00 and a
		/// server time of 10:05 give an age of five minutes, whatever the client clock says.
		/// </summary>
		public PanelLockInfo GetPanelLockInfo(ISession session, int panelId)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = panelId;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			cmd.CommandText = @"
select LockedByOperatorId, LockedByMachine, LockGuid, LockTimestamp, GetDate() as ServerTimestamp
from MapPanel 
 where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			// These defaults describe an unlocked panel and are kept when no row matches the id:
			// operator -1, empty machine name, Guid.Empty and DateTime.MinValue for both times.
			int lockedByOperatorId = -1;
			string lockedByMachineName = String.Empty;
			Guid lockGuid = Guid.Empty;
			DateTime lockTimestamp = DateTime.MinValue;
			DateTime serverTimestamp = DateTime.MinValue;

			IDataReader rdr = cmd.ExecuteReader();
			if (rdr.Read())
			{
				// Each column is checked for DBNull, so a cleared or never-set lock falls back to
				// the matching default instead of throwing.
				lockedByOperatorId = rdr.IsDBNull(0) ? -1 : rdr.GetInt32(0);
				lockedByMachineName = rdr.IsDBNull(1) ? String.Empty : rdr.GetString(1);
				lockGuid = rdr.IsDBNull(2) ? Guid.Empty : rdr.GetGuid(2);
				lockTimestamp = rdr.IsDBNull(3) ? DateTime.MinValue : rdr.GetDateTime(3);
				serverTimestamp = rdr.IsDBNull(4) ? DateTime.MinValue : rdr.GetDateTime(4);
			}
			// The reader is closed before the operator lookup, so the connection has no open
			// reader when that lookup runs its own query.
			rdr.Close();

			ValmemexOperator valmemexLockOperator = null;
			// The test is >= 0, so an operator id of 0 is still looked up. Only the -1 default,
			// from a missing row or a NULL column, skips the lookup and leaves the operator null.
			if (lockedByOperatorId >= 0)
			{
				IDaoFactory daoFactory = new NHibernateDaoFactory();
				IValmemexOperatorDao operatorDao = daoFactory.GetValmemexOperatorDao();
				// The operator is loaded through the same session, and false is passed for its
				// lock flag.
				valmemexLockOperator = operatorDao.GetById(session, lockedByOperatorId, false);
			}

			return new PanelLockInfo(valmemexLockOperator, lockedByMachineName, lockGuid, lockTimestamp, serverTimestamp);
		}

		/// <summary>
		/// Loads the entity through the generic DAO and then fills in columns read by raw SQL. The
		/// shouldLock argument is not passed on: the base load always receives false. A null result
		/// from the base load is returned as is, without running the query.
		/// </summary>
		public override MapSecurityPanel GetById(ISession session, int id, bool shouldLock)
		{
			MapSecurityPanel entity = base.GetById(session, id, false);
			if( entity != null )
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter param = new SqlParameter("@PanelId", SqlDbType.Int);
				param.Value = entity.Id;
				param.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(param);

				// These are the same columns that SaveOrUpdate writes in its second update, so the
				// two lists should change together.
				cmd.CommandText = @"
select LastConnectedTime, LastDisconnectedTime, LastGetHistoryTime, LastGetUsersTime, LastModifiedUsersTime, VALMEMEXPasscode, LastManifestChecksum, ReceivedSkedsPanelChecksum, ReceivedSkedsValmemexChecksum
  from MapPanel 
 where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				IDataReader rdr = cmd.ExecuteReader();
				if (rdr.Read())
				{
					// The five time columns are cast directly, so a NULL in any of them throws
					// InvalidCastException. The text columns below use as String, which turns NULL
					// into null instead.
					DateTime lastConnectedTime = (DateTime)rdr[0];
					DateTime lastDisconnectedTime = (DateTime)rdr[1];
					DateTime lastGetHistoryTime = (DateTime)rdr[2];
					DateTime lastGetUsersTime = (DateTime)rdr[3];
					DateTime lastModifiedUsersTime = (DateTime)rdr[4];
					String encryptedPasscode = rdr[5] as String;
					String lastManifestChecksum = rdr[6] as String;
					String receivedSkedsPanelChecksum = rdr[7] as String;
					String receivedSkedsValmemexChecksum = rdr[8] as String;
					// The reader is closed as soon as all values are copied out, before the entity
					// is touched.
					rdr.Close();

					entity.LastConnectedTime = lastConnectedTime;
					entity.LastDisconnectedTime = lastDisconnectedTime;
					entity.LastGetHistoryTime = lastGetHistoryTime;
					entity.LastGetUsersTime = lastGetUsersTime;
					entity.LastModifiedUsersTime = lastModifiedUsersTime;
					// A NULL text column leaves whatever value the base load put on the entity.
					// The passcode is decrypted only when present.
					if( encryptedPasscode != null )
					{
						entity.VALMEMEXPasscode = CryptoHelper.Decrypt(encryptedPasscode);
					}
					if( lastManifestChecksum != null )
					{
						entity.LastManifestChecksum = lastManifestChecksum;
					}
					if( receivedSkedsPanelChecksum != null )
					{
						entity.ReceivedSkedsPanelChecksum = receivedSkedsPanelChecksum;
					}
					if( receivedSkedsValmemexChecksum != null )
					{
						entity.ReceivedSkedsValmemexChecksum = receivedSkedsValmemexChecksum;
					}
				}
				else
				{
					// The base load found the entity but the raw query found no row. The reader is
					// closed first so the connection is released before the exception leaves.
					rdr.Close();
					throw new ApplicationException("Error retrieving Panel by Id");
				}
			}
			return entity;
		}

		/// <summary>
		/// Saves through the generic DAO and then writes the hand-managed columns in a second
		/// update inside the same transaction. The Id check skips that update when the id is still
		/// 0 after the base save. The passcode is encrypted the same way as in
		/// ChangeValmemexPasscode, which matches the decrypt in GetById.
		/// </summary>
		public override MapSecurityPanel SaveOrUpdate(ISession session, MapSecurityPanel entity)
		{
			base.SaveOrUpdate(session, entity);
			if( entity.Id != 0 )
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
				prmPanelId.Value = entity.Id;
				prmPanelId.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPanelId);

				SqlParameter prmLastConnectedTime = new SqlParameter("@LastConnectedTime", SqlDbType.DateTime);
				prmLastConnectedTime.Value = entity.LastConnectedTime;
				prmLastConnectedTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastConnectedTime);

				SqlParameter prmLastDisconnectedTime = new SqlParameter("@LastDisconnectedTime", SqlDbType.DateTime);
				prmLastDisconnectedTime.Value = entity.LastDisconnectedTime;
				prmLastDisconnectedTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastDisconnectedTime);

				SqlParameter prmLastGetHistoryTime = new SqlParameter("@LastGetHistoryTime", SqlDbType.DateTime);
				prmLastGetHistoryTime.Value = entity.LastGetHistoryTime;
				prmLastGetHistoryTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastGetHistoryTime);

				SqlParameter prmLastGetUsersTime = new SqlParameter("@LastGetUsersTime", SqlDbType.DateTime);
				prmLastGetUsersTime.Value = entity.LastGetUsersTime;
				prmLastGetUsersTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastGetUsersTime);

				SqlParameter prmLastModifiedUsersTime = new SqlParameter("@LastModifiedUsersTime", SqlDbType.DateTime);
				prmLastModifiedUsersTime.Value = entity.LastModifiedUsersTime;
				prmLastModifiedUsersTime.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastModifiedUsersTime);

				SqlParameter prmPasscode = new SqlParameter("@Passcode", SqlDbType.NVarChar);
				// The entity keeps the plain passcode; only the bound value is encrypted.
				prmPasscode.Value = CryptoHelper.Encrypt(entity.VALMEMEXPasscode);
				prmPasscode.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmPasscode);

				SqlParameter prmLastManifestChecksum = new SqlParameter("@LastManifestChecksum", SqlDbType.NVarChar);
				prmLastManifestChecksum.Value = entity.LastManifestChecksum;
				prmLastManifestChecksum.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmLastManifestChecksum);

				SqlParameter prmReceivedSkedsPanelChecksum = new SqlParameter("@ReceivedSkedsPanelChecksum", SqlDbType.NVarChar);
				prmReceivedSkedsPanelChecksum.Value = entity.ReceivedSkedsPanelChecksum;
				prmReceivedSkedsPanelChecksum.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmReceivedSkedsPanelChecksum);

				SqlParameter prmReceivedSkedsValmemexChecksum = new SqlParameter("@ReceivedSkedsValmemexChecksum", SqlDbType.NVarChar);
				prmReceivedSkedsValmemexChecksum.Value = entity.ReceivedSkedsValmemexChecksum;
				prmReceivedSkedsValmemexChecksum.Direction = ParameterDirection.Input;
				cmd.Parameters.Add(prmReceivedSkedsValmemexChecksum);

				cmd.CommandText = @"
update MapPanel
   set LastConnectedTime = @LastConnectedTime,
       LastDisconnectedTime = @LastDisconnectedTime,
       LastGetHistoryTime = @LastGetHistoryTime,
       LastGetUsersTime = @LastGetUsersTime,
       LastModifiedUsersTime = @LastModifiedUsersTime,
       VALMEMEXPasscode = @Passcode,
       LastManifestChecksum = @LastManifestChecksum,
       ReceivedSkedsPanelChecksum = @ReceivedSkedsPanelChecksum,
       ReceivedSkedsValmemexChecksum = @ReceivedSkedsValmemexChecksum
where Id = @PanelId";

				session.Transaction.Enlist(cmd);
				if (m_Logger.IsDebugEnabled)
				{
					String sqlString = String.Empty;
					foreach (IDataParameter param in cmd.Parameters)
					{
						// Masks the passcode in debug output the same way ChangeValmemexPasscode does.
						sqlString += String.Format("{0}={1}; ", param.ParameterName, param.ParameterName == "@Passcode" ? "****" : param.Value);
					}
					m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
				}

				int rowsAffected = cmd.ExecuteNonQuery();
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
				}
			}
			// Returns the same instance that was passed in; the base call's return value is not
			// used.
			return entity;
		}

		/// <summary>
		/// Writes only the UserDatabaseObjectsDirty flag for the entity's id, bound from the
		/// entity's current value.
		/// </summary>
		public void ChangeUserDatabaseObjectsDirty(ISession session, MapSecurityPanel entity)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = entity.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter prmUserDatabaseObjectsDirty = new SqlParameter("@UserDatabaseObjectsDirty", DbType.Boolean);
			prmUserDatabaseObjectsDirty.Value = entity.UserDatabaseObjectsDirty;
			prmUserDatabaseObjectsDirty.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmUserDatabaseObjectsDirty);

			cmd.CommandText =
				@"update MapPanel set UserDatabaseObjectsDirty = @UserDatabaseObjectsDirty where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			if (m_Logger.IsDebugEnabled)
			{
				String sqlString = String.Empty;
				foreach (IDataParameter param in cmd.Parameters)
				{
					sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
				}
				m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
			}

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}

		/// <summary>
		/// Renames the panel row with that id by setting only its Name column. An unknown id
		/// updates zero rows without error.
		/// </summary>
		public void UpdateConfigurationName( ISession session, int panelId, string name )
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = panelId;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter prmPanelName = new SqlParameter("@Name", SqlDbType.NVarChar);
			prmPanelName.Value = name;
			prmPanelName.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelName);

			cmd.CommandText =
				@"update MapPanel set Name = @Name where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			if (m_Logger.IsDebugEnabled)
			{
				String sqlString = String.Empty;
				foreach (IDataParameter param in cmd.Parameters)
				{
					sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
				}
				m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
			}

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}

		/// <summary>
		/// Writes the manifest checksum and both received schedule checksums in one update. These
		/// are the same three columns that GetById reads and SaveOrUpdate also writes.
		/// </summary>
		public void ChangeManifestChecksums(ISession session, MapSecurityPanel entity)
		{
			IDbCommand cmd = session.Connection.CreateCommand();
			cmd.CommandType = CommandType.Text;

			SqlParameter prmPanelId = new SqlParameter("@PanelId", SqlDbType.Int);
			prmPanelId.Value = entity.Id;
			prmPanelId.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmPanelId);

			SqlParameter prmManifestChecksum = new SqlParameter("@LastManifestChecksum", DbType.String);
			prmManifestChecksum.Value = entity.LastManifestChecksum;
			prmManifestChecksum.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmManifestChecksum);

			SqlParameter prmSkedPanelChecksum = new SqlParameter("@ReceivedSkedsPanelChecksum", DbType.String);
			prmSkedPanelChecksum.Value = entity.ReceivedSkedsPanelChecksum;
			prmSkedPanelChecksum.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmSkedPanelChecksum);

			SqlParameter prmSkedValmemexChecksum = new SqlParameter("@ReceivedSkedsValmemexChecksum", DbType.String);
			prmSkedValmemexChecksum.Value = entity.ReceivedSkedsValmemexChecksum;
			prmSkedValmemexChecksum.Direction = ParameterDirection.Input;
			cmd.Parameters.Add(prmSkedValmemexChecksum);

			// All three columns are set from the entity at once, so a null checksum on the entity
			// is written over the stored value.
			cmd.CommandText =
				@"update MapPanel set LastManifestChecksum = @LastManifestChecksum, ReceivedSkedsPanelChecksum = @ReceivedSkedsPanelChecksum, ReceivedSkedsValmemexChecksum = @ReceivedSkedsValmemexChecksum where Id = @PanelId";

			session.Transaction.Enlist(cmd);

			if (m_Logger.IsDebugEnabled)
			{
				String sqlString = String.Empty;
				foreach (IDataParameter param in cmd.Parameters)
				{
					sqlString += String.Format("{0}={1}; ", param.ParameterName, param.Value);
				}
				m_Logger.DebugFormat("Running sql: \n{0}\n{1}", cmd.CommandText, sqlString);
			}

			int rowsAffected = cmd.ExecuteNonQuery();
			if (m_Logger.IsDebugEnabled)
			{
				m_Logger.DebugFormat("Rows affected: {0}", rowsAffected);
			}
		}

		#region System.LifeCycle

		/// <summary>
		/// A single static logger, named after the declaring type found through reflection when the
		/// type initializes, is shared by every method and instance of this class.
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion
	}
}
