/*
 * Three type converters give a property grid its lists of LoggingEvent choices when the edited
 * object is an EventGroups. The first lists every event in the group. The second lists only the
 * seven alarm types it accepts for alarm counting, and the third lists only events that
 * ReportingValidations marks as IPC-reportable. Each converter walks AllEvent in order, so the
 * list keeps the group's order.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain {
    internal class AllLoggingEventCollectionConverter : IxdalinCollectionConverter {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            List<LoggingEvent> standardValues = new List<LoggingEvent>();

            // If the instance is null or is not an EventGroups, the result is an empty list rather
            // than an exception. A null context would still throw.
            if (context.Instance is EventGroups) {
                foreach (LoggingEvent loggingEvent in (context.Instance as EventGroups).AllEvent) {
                    standardValues.Add(loggingEvent);
                }
            }

            return new StandardValuesCollection(standardValues);
        }
    }

    internal class EnabledForAlarmCountingCollectionConverter : IxdalinCollectionConverter {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            List<LoggingEvent> standardValues = new List<LoggingEvent>();

            if (context.Instance is EventGroups) {
                foreach (LoggingEvent loggingEvent in (context.Instance as EventGroups).AllEvent) {
                    // This list also accepts ExternalSystemAlarm and ExternalFireAlarm, which the
                    // alarm-counting checks in LoggingEvent do not cover.
                    if ((loggingEvent.LoggingEventType == LoggingEventTypes.ExternalIntrusionAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.ExternalTamperAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.HoldupAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.DuressAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.ExternalSystemAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.ExternalFireAlarm) ||
                        (loggingEvent.LoggingEventType == LoggingEventTypes.AmokAlarm)) {
                        standardValues.Add(loggingEvent);
                    }
                }
            }

            return new StandardValuesCollection(standardValues);
        }
    }

    internal class IsReportedForIPCCollectionConverter : IxdalinCollectionConverter {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            List<LoggingEvent> standardValues = new List<LoggingEvent>();

            if (context.Instance is EventGroups) {
                foreach (LoggingEvent loggingEvent in (context.Instance as EventGroups).AllEvent) {
                    // Whether an event is kept depends only on its type, as decided by
                    // ReportingValidations.
                    if (ReportingValidations.IsEventIsReportingForIPC(loggingEvent.LoggingEventType)) {
                        standardValues.Add(loggingEvent);
                    }
                }
            }

            return new StandardValuesCollection(standardValues);
        }
    }
}
