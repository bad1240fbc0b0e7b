using NHibernate;
using System;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
    /// <summary>
    ///   Data Access Object for ActivityEvent objects
    /// </summary>
    public interface IActivityLogDao
    {
        /// <summary>
        ///   Reads all the instances of ActivityEvent from
        ///   the database
        /// </summary>
        /// <param name="session"> session </param>
        /// <returns> List of activity </returns>
        List<ActivityEvent> GetAllActivity(ISession session);

        /// <summary>
        /// To Getting the activity log for Panel Serial number
        /// </summary>
        /// <param name="session"></param>
        /// <param name="panelSerialNumber"> Panel Serial Number </param>
        /// <returns> List of activity </returns>
        List<ActivityEvent> GetAllActivityForPanel(ISession session, string panelSerialNumber);
        /// <summary>
        /// To Getting the activity log for Panel Serial number , and starting date
        /// </summary>
        /// <param name="session"></param>
        /// <param name="panelSerialNumber">SN of the panel</param>
        /// <param name="startDate">Start Date</param>
        /// <returns></returns>
        List<ActivityEvent> GetPanelActivityForDate(ISession session, string panelSerialNumber, DateTime startDate);
        /// <summary>
        /// Get the activity log for Panel Serial number , start date and  end date.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="panelSerialNumber">SN of the panel</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <returns></returns>
        List<ActivityEvent> GetPanelActivityForDate(ISession session, string panelSerialNumber, DateTime startDate, DateTime endDate);
        /// <summary>
        /// To Getting the activity log for Panel Serial number and specific id.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="panelSerialNumber">SN of the panel</param>
        /// <param name="activityId">Starting Activity reference Id</param>
        /// <returns></returns>
        List<ActivityEvent> GetAllActivityForPanelAfterActivityId(ISession session, string panelSerialNumber, int activityId);
        /// <summary>
        /// To Getting all the activity log for Panel with specific id.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="activityId">Starting Activity reference Id</param>
        /// <returns></returns>
        List<ActivityEvent> GetAllActivityAfterActivityId(ISession session, int activityId);
    }
}
