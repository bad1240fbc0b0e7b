/*
 * Panel event queries and deletes over a caller's ISession, extending the generic operations for
 * PanelEvent keyed by int. Most queries come in two overloads, one taking a MapSecurityPanel and
 * one a panel id. Results can be narrowed by start date, by a panelEventId cursor or by panel
 * serial number, and separate variants cover IPC events, all events and walk-test events.
 */
using System;
using System.Collections.Generic;
using NHibernate;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	/// <summary>Data interface for working with Panel Events.</summary>
	public interface IPanelEventDao : IGenericDao<PanelEvent, int>
	{
		List<PanelEvent> GetAllPanelEventsAfterDate(ISession session, DateTime startDate);

		List<PanelEvent> GetAllPanelEventsForPanel(ISession session, MapSecurityPanel panel);

		List<PanelEvent> GetAllPanelEventsForPanel(ISession session, int panelId);

		/// <summary>
		/// The panelEventId is a cursor, so a caller can pass the last id it already holds and
		/// fetch only the events after it.
		/// </summary>
		List<PanelEvent> GetOnePanelsEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId);

		List<PanelEvent> GetOnePanelsEventsAfterPanelEventId(ISession session, int panelId, int panelEventId);

		List<PanelEvent> GetOnePanelsIPCEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId);

		List<PanelEvent> GetOnePanelsIPCEventsAfterPanelEventId(ISession session, int panelId, int panelEventId);

		List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId);

		List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventIdWalkTest(ISession session, MapSecurityPanel panel, int panelEventId);

		List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventIdWalkTest(ISession session, int panelId, int panelEventId);

		List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventId(ISession session, int panelId, int panelEventId);

		List<PanelEvent> GetOnePanelsEventsAfterDate(ISession session, MapSecurityPanel panel, DateTime startDate);

		List<PanelEvent> GetOnePanelsEventsAfterDate(ISession session, int panelId, DateTime startDate);

		List<PanelEvent> GetAllPanelEventsBySerialNumber(ISession session, string panelSerialNumber);

		PanelEvent GetLastEventForPanel(ISession session, MapSecurityPanel panel, bool isIPCHistory);

		/// <summary>
		/// Without an entity, both the serial number and the panel id are supplied, and
		/// isIPCHistory selects which history the last event is taken from.
		/// </summary>
		PanelEvent GetLastEventForPanel(ISession session, string serialNumber, int panelId, bool isIPCHistory);

		void DeletePanelsEventsForPanel(ISession session, MapSecurityPanel panel);

		void DeletePanelsEventsForPanel(ISession session, int panelId);
	}
}
