/*
 * Wraps a single PrintIndex item, the decimal text of the given index, in a
 * LoggingPrintingAndReportingNotificationOptions package; for example index 3 is written as 3.
 */
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class LoggingPrintingAndReportingNotificationOptionsPackage : ConfigPackage
    {
        public LoggingPrintingAndReportingNotificationOptionsPackage()
        {
        }

        public LoggingPrintingAndReportingNotificationOptionsPackage(int printIndex)
            : base("LoggingPrintingAndReportingNotificationOptions", "Cancel Option")
        {
            AddItem(new ConfigItem(
                "PrintIndex",
                printIndex.ToString()));
        }
    }
}
