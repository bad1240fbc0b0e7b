/*
 * Panel data access built on the generic session-scoped operations for MapSecurityPanel keyed by
 * int. Most update methods come in pairs: one overload takes a whole entity, the other a panel id
 * plus the new values, so a caller without a loaded entity can still write a single field. Locking
 * binds a panel to an operator id, a machine string and a session Guid, and lock state reads back
 * as PanelLockInfo by entity or by id.
 */
using System;
using NHibernate;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	public interface IPanelDao : IGenericDao<MapSecurityPanel, int>
	{
		void DeletePanelAndEventHistory(ISession session, MapSecurityPanel entity);

		void SavePanelStatistics(ISession session, MapSecurityPanel entity);

		/// <summary>
		/// All four timestamps travel in one call, and no overload writes a single timestamp on its
		/// own.
		/// </summary>
		void SavePanelStatistics(ISession session, int panelId, DateTime lastConnectedTime,
			DateTime lastDisconnectedTime, DateTime lastGetHistoryTime, DateTime lastGetUsersTime);

		void SavePanelFirmwareVersion(ISession session, int panelId, string firmwareVersion);

		void SavePanelFirmwareVersion(ISession session, MapSecurityPanel entity);

		///<summary>This function will only update panel type in DataBase</summary>
		void SaveMapPanelType(ISession session, int panelId, int paneltype);

		///<summary>This function will only update panel type in DataBase</summary>
		void SaveMapPanelType(ISession session, MapSecurityPanel entity);

		void SaveIsIPCEnabled(ISession session, int panelId, bool isIPCEnalbed);

		void SaveIsIPCEnabled(ISession session, MapSecurityPanel entity);

		void SavePanelFingerPrint(ISession session, MapSecurityPanel entity);

		void SavePanelFingerPrint(ISession session, int panelId, string fingerPrint);

		void ChangeValmemexPasscode(ISession session, MapSecurityPanel entity);

		void ChangeLastModifiedUsersTime(ISession session, MapSecurityPanel entity);

		void LockPanel(ISession session, MapSecurityPanel entity, int operatorId, string machine, Guid sessionGuid);

		void UnlockPanel(ISession session, MapSecurityPanel entity);

		PanelLockInfo GetPanelLockInfo(ISession session, MapSecurityPanel entity);

		PanelLockInfo GetPanelLockInfo(ISession session, int panelId);

		void ChangeUserDatabaseObjectsDirty(ISession session, MapSecurityPanel entity);

		void UpdateConfigurationName(ISession session, int panelId, string name);

		void ChangeManifestChecksums(ISession session, MapSecurityPanel entity);

		bool DoesPanelExists(ISession session, int panelId);
	}
}
