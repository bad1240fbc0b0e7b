using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed partial class MapSecurityPanelFactory
    {
        /// <summary>
        /// Gives the panel one event group of each kind and puts every logging event in the group
        /// its name belongs to; each event is logged and printed, nothing is reported yet, except
        /// the system-alarm events whose logging LoggingEvent's validation refuses.
        /// </summary>
        public static void CreateDefaultEventGroups(MapSecurityPanel panel)
        {
            foreach (EventGroupNameTypes groupType in Enum.GetValues(typeof(EventGroupNameTypes)))
            {
                if (groupType >= 0)
                {
                    panel.AddEventGroups(new EventGroups(groupType, panel));
                }
            }

            foreach (LoggingEventTypes eventType in Enum.GetValues(typeof(LoggingEventTypes)))
            {
                if (eventType < 0)
                {
                    continue;
                }

                LoggingEvent loggingEvent = new LoggingEvent(eventType);
                bool refused = eventType == LoggingEventTypes.ExternalSystemAlarm || eventType == LoggingEventTypes.InternalSystemAlarm ||
                    eventType == LoggingEventTypes.ExternalSystemAlarmCleared || eventType == LoggingEventTypes.InternalSystemAlarmCleared ||
                    eventType == LoggingEventTypes.PanelSummaryIntrusionTroubleCleared;
                loggingEvent.IsLogged = !refused;
                loggingEvent.IsPrinted = !refused;
                EventGroupNameTypes groupType = GetDefaultEventGroup(eventType);
                foreach (EventGroups eventGroups in panel.EventGroupsListPP)
                {
                    if (eventGroups.EventGroupNameType == groupType)
                    {
                        eventGroups.AddLoggingEvent(loggingEvent);
                    }
                }
            }
        }

        /// <summary>
        /// The group a logging event belongs to by what its name tells: alarms, troubles, arming,
        /// maintenance, operation by users, and the rest to System.
        /// </summary>
        private static EventGroupNameTypes GetDefaultEventGroup(LoggingEventTypes eventType)
        {
            string name = eventType.ToString();
            if (name.Contains("Trouble") || name.Contains("Failure") || name.Contains("Fault") || name.Contains("Tamper") || name.Contains("Missing"))
            {
                return EventGroupNameTypes.Trouble;
            }
            if (name.Contains("Alarm") || name.Contains("Duress") || name.Contains("Holdup") || name.Contains("HoldUp"))
            {
                return EventGroupNameTypes.Alarm;
            }
            if (name.Contains("Armed") || name.Contains("Disarmed"))
            {
                return EventGroupNameTypes.ArmDisarm;
            }
            if (name.Contains("Test") || name.Contains("Maintenance") || name.Contains("Firmware") || name.Contains("Service"))
            {
                return EventGroupNameTypes.Maintenance;
            }
            if (name.Contains("User") || name.Contains("Logged") || name.Contains("Accessed") || name.Contains("ypass") || name.Contains("Enabled") || name.Contains("Disabled") || name.Contains("Output") || name.Contains("Passcode"))
            {
                return EventGroupNameTypes.Operation;
            }
            return EventGroupNameTypes.System;
        }
    }
}
