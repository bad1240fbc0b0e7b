/*
 * Each query method turns its arguments into NHibernate criteria and hands them to Find, which
 * ANDs them on ActivityEvent and sorts by Id ascending. A panel is matched on
 * UnformattedPanelSerialNumber, and dates are matched on LogDate.
 */
using System;
using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Reads the activity log (written by ActivityLogger), oldest entry first.
    /// </summary>
    public class ActivityLogDao : IActivityLogDao
    {
        public List<ActivityEvent> GetAllActivity(ISession session)
        {
            return Find(session);
        }

        public List<ActivityEvent> GetAllActivityForPanel(ISession session, string panelSerialNumber)
        {
            return Find(session, Restrictions.Eq("UnformattedPanelSerialNumber", panelSerialNumber));
        }

        public List<ActivityEvent> GetPanelActivityForDate(ISession session, string panelSerialNumber, DateTime startDate)
        {
            // Ge keeps entries logged exactly at startDate and sets no upper limit.
            return Find(session, Restrictions.Eq("UnformattedPanelSerialNumber", panelSerialNumber), Restrictions.Ge("LogDate", startDate));
        }

        public List<ActivityEvent> GetPanelActivityForDate(ISession session, string panelSerialNumber, DateTime startDate, DateTime endDate)
        {
            // Between includes both ends, so an endDate at midnight leaves out the rest of that
            // day.
            return Find(session, Restrictions.Eq("UnformattedPanelSerialNumber", panelSerialNumber), Restrictions.Between("LogDate", startDate, endDate));
        }

        public List<ActivityEvent> GetAllActivityForPanelAfterActivityId(ISession session, string panelSerialNumber, int activityId)
        {
            // Gt excludes the given Id: passing 10 returns 11 onward. Passing back the last Id
            // seen therefore fetches only newer entries.
            return Find(session, Restrictions.Eq("UnformattedPanelSerialNumber", panelSerialNumber), Restrictions.Gt("Id", activityId));
        }

        public List<ActivityEvent> GetAllActivityAfterActivityId(ISession session, int activityId)
        {
            return Find(session, Restrictions.Gt("Id", activityId));
        }

        /// <summary>
        /// With no criterion, as from GetAllActivity, the whole log is returned. The result is
        /// copied into a new List.
        /// </summary>
        private static List<ActivityEvent> Find(ISession session, params ICriterion[] criterion)
        {
            ICriteria criteria = session.CreateCriteria(typeof(ActivityEvent));
            foreach (ICriterion criterium in criterion)
            {
                criteria.Add(criterium);
            }
            return new List<ActivityEvent>(criteria.AddOrder(Order.Asc("Id")).List<ActivityEvent>());
        }
    }
}
