using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using System.Data;
using SqlParameter = Npgsql.NpgsqlParameter;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Every query method here takes the caller's session and relies on a named query defined in
    /// the mappings, so a renamed query or parameter fails only at run time.
    /// </summary>
    public class PanelEventDao : GenericDao<PanelEvent, int>, IPanelEventDao
    {
        /// <summary>
        /// Gets a collection of Panel Event objects after a given date.
        /// </summary>
        /// <param name="session">The session object.</param>
        /// <param name="startDate">The start date.</param>
        /// <returns>A list of Panel Events.</returns>
        public List<PanelEvent> GetAllPanelEventsAfterDate(ISession session, DateTime startDate)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetAllAfterDate");
            query.SetDateTime("StartDate", startDate);
            // The as cast yields null if NHibernate returns an IList that is not a List; callers
            // that index or count the result would then throw.
            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Gets a collection of Panel Event objects by serial number.
        /// </summary>
        /// <param name="session">The session object.</param>
        /// <param name="panelSerialNumber">The panel serial number.</param>
        /// <returns>A list of Panel Events.</returns>
        public List<PanelEvent> GetAllPanelEventsBySerialNumber(ISession session, string panelSerialNumber)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetBySerialNumber");
            query.SetString("PanelSerialNumber", panelSerialNumber);
            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Gets the panel events for panel.
        /// </summary>
        /// <param name="session">The session object.</param>
        /// <param name="panelId">The panel id.</param>
        /// <returns>A list of Panel Events.</returns>
        public List<PanelEvent> GetAllPanelEventsForPanel(ISession session, int panelId)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetByPanelId");
            query.SetInt32("FindPanelId", panelId);
            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Gets the panel events for panel.
        /// </summary>
        /// <param name="session">The session object.</param>
        /// <param name="panel">The panel.</param>
        /// <returns>A list of Panel Events.</returns>
        public List<PanelEvent> GetAllPanelEventsForPanel(ISession session, MapSecurityPanel panel)
        {
            // Only panel.Id is used, so a panel that was never saved is searched with its unsaved
            // id and finds no events.
            return GetAllPanelEventsForPanel(session, panel.Id);
        }

        /// <summary>
        /// Uses an Query to retrieve the list of Panel Event objects.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="panelId">Panel Id to filter by.</param>
        /// <param name="panelEventId">Panel Event Id, greater than, to filter by.</param>
        /// <returns>Object containing the Panel Event objects.</returns>
        public List<PanelEvent> GetOnePanelsEventsAfterPanelEventId(ISession session, int panelId, int panelEventId)
        {
            // Events with an id above panelEventId are returned, so passing the last id a caller
            // has seen fetches only newer events; 0 fetches all.
            IQuery query = session.GetNamedQuery("PanelEvent.GetByPanelIdAfterEventId");
            query.SetInt32("FindPanelId", panelId);
            query.SetInt32("PanelEventId", panelEventId);            

            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Uses the PanelEvent.GetbyPanelIdAfterEventId.
        /// </summary>
        /// <param name="session">The NHibernate session.</param>
        /// <param name="panel">The panel to search for events.</param>
        /// <param name="panelEventId">The panel event ID to search from.</param>
        /// <returns></returns>
        public List<PanelEvent> GetOnePanelsEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId)
        {
            return GetOnePanelsEventsAfterPanelEventId(session, panel.Id, panelEventId);
        }

        /// <summary>
        /// Uses an Query to retrieve the list of Panel Event objects.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="panelId">Panel Id to filter by.</param>
        /// <param name="panelEventId">Panel Event Id, greater than, to filter by.</param>
        /// <returns>Object containing the Panel Event objects.</returns>
        public List<PanelEvent> GetOnePanelsIPCEventsAfterPanelEventId(ISession session, int panelId, int panelEventId)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetByIPCPanelIdAfterEventId");
            query.SetInt32("FindPanelId", panelId);
            query.SetInt32("PanelEventId", panelEventId);
            // Same named query as the all-events method below; only the IsIPC flag differs, true
            // here and false there.
            query.SetBoolean("IsIPC", true);

            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Uses the PanelEvent.GetByIPCPanelIdAfterEventId.
        /// </summary>
        /// <param name="session">The NHibernate session.</param>
        /// <param name="panel">The panel to search for events.</param>
        /// <param name="panelEventId">The panel event ID to search from.</param>
        /// <returns></returns>
        public List<PanelEvent> GetOnePanelsIPCEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId)
        {
            return GetOnePanelsIPCEventsAfterPanelEventId(session, panel.Id, panelEventId);
        }

         /// <summary>
        /// Uses an Query to retrieve the list of Panel Event objects.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="panelId">Panel Id to filter by.</param>
        /// <param name="panelEventId">Panel Event Id, greater than, to filter by.</param>
        /// <returns>Object containing the Panel Event objects.</returns>
        public List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventId(ISession session, int panelId, int panelEventId)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetByIPCPanelIdAfterEventId");
            query.SetInt32("FindPanelId", panelId);
            query.SetInt32("PanelEventId", panelEventId);
            // With IsIPC false the shared query is expected to return the non-IPC history rather
            // than every event, despite the method name.
            query.SetBoolean("IsIPC", false);

            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Uses the PanelEvent.GetByIPCPanelIdAfterEventId.
        /// </summary>
        /// <param name="session">The NHibernate session.</param>
        /// <param name="panel">The panel to search for events.</param>
        /// <param name="panelEventId">The panel event ID to search from.</param>
        /// <returns></returns>
        public List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventId(ISession session, MapSecurityPanel panel, int panelEventId)
        {
            return GetOnePanelsAllEventsAfterPanelEventId(session, panel.Id, panelEventId);
        }

         /// <summary>
        /// Uses an Query to retrieve the list of Panel Event objects.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="panelId">Panel Id to filter by.</param>
        /// <param name="panelEventId">Panel Event Id, greater than, to filter by.</param>
        /// <returns>Object containing the Panel Event objects.</returns>
        public List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventIdWalkTest(ISession session, int panelId, int panelEventId)
        {
            // Uses a separate named query for walk-test events, filtered by the same panel id and
            // event id threshold.
            IQuery query = session.GetNamedQuery("PanelEvent.GetByPanelIdAfterEventIdWalkTest");
            query.SetInt32("FindPanelId", panelId);
            query.SetInt32("PanelEventId", panelEventId);          

            return query.List<PanelEvent>() as List<PanelEvent>;
        }

        /// <summary>
        /// Uses the PanelEvent.GetByPanelIdAfterEventIdWalkTest.
        /// </summary>
        /// <param name="session">The NHibernate session.</param>
        /// <param name="panel">The panel to search for events.</param>
        /// <param name="panelEventId">The panel event ID to search from.</param>
        /// <returns></returns>
        public List<PanelEvent> GetOnePanelsAllEventsAfterPanelEventIdWalkTest(ISession session, MapSecurityPanel panel, int panelEventId)
        {
            return GetOnePanelsAllEventsAfterPanelEventIdWalkTest(session, panel.Id, panelEventId);
        }

        /// <summary>
        /// Uses an Query to retrieve the list of Panel Event objects.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="panelId">Panel Id to filter by.</param>
        /// <param name="startDate">Start date to filter by.</param>
        /// <returns>Object containing the Panel Event objects.</returns>
        public List<PanelEvent> GetOnePanelsEventsAfterDate(ISession session, int panelId, DateTime startDate)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetByPanelIdAfterDate");
            query.SetInt32("FindPanelId", panelId);
            query.SetDateTime("StartDate", startDate);

            return query.List<PanelEvent>() as List<PanelEvent>;
        }
        /// <summary>
        /// Uses the PanelEvent.GetbyPanelIdAfterDate.
        /// </summary>
        /// <param name="session">The NHibernate session.</param>
        /// <param name="panel">The panel to search for events.</param>
        /// <param name="startDate">The start date to search from.</param>
        /// <returns></returns>
        public  List<PanelEvent> GetOnePanelsEventsAfterDate(ISession session, MapSecurityPanel panel, DateTime startDate)
        {
            return GetOnePanelsEventsAfterDate(session, panel.Id, startDate);
        }

        /// <summary>
        /// The serial number, panel id and IPC flag all go to the query; the first row is taken as
        /// the last event, so the named query must order newest first.
        /// </summary>
        public PanelEvent GetLastEventForPanel(ISession session, string serialNumber, int panelId, bool isIPCHistory)
        {
            IQuery query = session.GetNamedQuery("PanelEvent.GetLastEventForPanel");
            query.SetString("PanelSerialNumber", serialNumber);
            query.SetInt32("PanelId", panelId);
            query.SetBoolean("IsIPC", isIPCHistory);
            List<PanelEvent> panelEventList = query.List<PanelEvent>() as List<PanelEvent>;

            // An empty result gives null instead of throwing, so a panel with no history is a
            // normal case for callers.
            if (panelEventList.Count == 0)
                return null;

            return panelEventList[0];
        }

        public PanelEvent GetLastEventForPanel(ISession session, MapSecurityPanel panel, bool isIPCHistory)
        {
            return GetLastEventForPanel(session, panel.SerialNumber, panel.Id, isIPCHistory);
        }

        /// <summary>
        /// Raw SQL runs on the session's connection and bypasses NHibernate, so loaded PanelEvent
        /// objects in this session are not updated and may be stale afterwards.
        /// </summary>
        public void DeletePanelsEventsForPanel(ISession session, int panelId)
        {
            IDbCommand cmd = session.Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;

            // One parameter object serves both statements because the command and its parameter
            // list are reused.
            SqlParameter paramSqlDB = new SqlParameter("@DeletePanelId", SqlDbType.Int);
            paramSqlDB.Value = panelId;
            paramSqlDB.Direction = ParameterDirection.Input;
            //add the parameter values to the command
            cmd.Parameters.Add(paramSqlDB);

            // delete the panel's event parameters
            cmd.CommandText =
               "delete from PanelEventParameter " +
               "where exists " +
               "(select 0 from PanelEvent as pe " +
               "where pe.PanelId = @DeletePanelId " +
               "and pe.Id = PanelEventParameter.PanelEventId)";
            // Enlisting puts the command in the session's open transaction; with no transaction
            // begun this call fails, so callers must begin one first, and both deletes then commit
            // or roll back together.
            session.Transaction.Enlist(cmd);
            cmd.ExecuteNonQuery();

            // delete the panel's events
            cmd.CommandText =
               "delete from PanelEvent " +
               "where PanelId = @DeletePanelId";
            // Parameters go before events so rows referencing PanelEvent are removed first and any
            // foreign key from PanelEventParameter is not violated.
            cmd.ExecuteNonQuery();
        }

        public void DeletePanelsEventsForPanel(ISession session, MapSecurityPanel panel)
        {
            DeletePanelsEventsForPanel(session, panel.Id);
        }
    }
}
